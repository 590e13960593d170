/*
 * Computes the shader parameters for a prebaked light map from the map size, the map renderer's
 * position, the game clock and the weather. create builds an instance, and init then sets the map
 * scale, reads the weather ratio once and calls update. update recomputes the time-of-day blend
 * and the map offset on each call, while the getters return the latest values unchanged.
 */
using UnityEngine;



// 描画プリベイクライトマップの現在概要情報
public class PrebakeLightMapParams
{
    // 概要シェーダに渡すパラメータ -------------------------
    private Vector4 m_vertToMap;     // xy:オフセット量
    Vector4 m_mapToPLM;		// xy:サイズ

    // ビルボードシェーダに渡すパラメータ ----------------
    private float m_weatherRatio;
    private timeBlendParams m_timeBlendPrms;

    // InSceneCharShaderシェーダに渡すパラメータ ---------
    Vector4 m_adjUVPLM;		// xy:ずらし量 wz:ブレンド比率

    private float m_blendRatio;



    /// <summary>
    /// Pairs a UV shift/blend vector with a blend ratio, so update can publish both in one
    /// assignment.
    /// </summary>
    public struct timeBlendParams
    {		// quad用 フレームブレンド
        public Vector4 m_adjUVPLM;	// xy:ずらし量 wz:ブレンド比率
        public float m_blendRatio;
    }

    // 24時間を6個で分割
    const int MINUTE_MIDNIGHT = 60 * 5;
    const int MINUTE_MORNING = 60 * 6;
    const int MINUTE_NOON = 60 * 12;
    const int MINUTE_EVENING = 60 * 17;
    const int MINUTE_NIGHT = 60 * 18;

    // コンストラクタ
    public PrebakeLightMapParams()
    {

    }

    // ファクトリ。初期化済みのMAP描画概要情報の作成
    public static PrebakeLightMapParams create(int in_widthH, int in_widthV)
    {
        PrebakeLightMapParams newPlmp = new PrebakeLightMapParams();

        newPlmp.init(in_widthH, in_widthV);

        return newPlmp;
    }

    // 描画プリベイクライトマップのパラメータ更新
    public void update()
    {
        // 時間帯の更新
        int minute = GameTimeController.GetInstance().GetTime().GetTime();

        timeBlendParams newTimePms = new timeBlendParams();

        // Minutes run from midnight. Before 300 and from 1080 on, the ratio is fixed at 1 with the
        // same vector; the other bands ramp from 0 toward 1 across their span. For example, minute
        // 450 falls in 360–719, giving (450 - 360) / 360 = 0.25.
        if (minute < MINUTE_MIDNIGHT)
        {       // 深夜前
            newTimePms.m_adjUVPLM = new Vector4(0, 1.0f / 2.0f, 0, 1.0f / 2.0f);// ブレンド先情報
            newTimePms.m_blendRatio = 1;// ブレンド比率
        }
        else if (minute < MINUTE_MORNING)
        {	// 朝
            newTimePms.m_adjUVPLM = new Vector4(0, 1.0f / 2.0f, 1.0f / 2.0f, 1.0f / 2.0f);// ブレンド先情報
            newTimePms.m_blendRatio = (minute - MINUTE_MIDNIGHT) / 60.0f;	// ブレンド比率
        }
        else if (minute < MINUTE_NOON)
        {	// 昼
            newTimePms.m_adjUVPLM = new Vector4(1.0f / 2.0f, 1.0f / 2.0f, 0, 0);// ブレンド先情報
            newTimePms.m_blendRatio = (minute - MINUTE_MORNING) / (float)((MINUTE_NOON) - (MINUTE_MORNING));			// ブレンド比率
        }
        else if (minute < MINUTE_EVENING)
        {	// 夕方
            newTimePms.m_adjUVPLM = new Vector4(0, 0, 1.0f / 2.0f, 0);// ブレンド先情報
            newTimePms.m_blendRatio = (minute - MINUTE_NOON) / (float)((MINUTE_EVENING) - (MINUTE_NOON));			// ブレンド比率
        }
        else if (minute < MINUTE_NIGHT)
        {	// 夜
            newTimePms.m_adjUVPLM = new Vector4(1.0f / 2.0f, 0, 0, 1.0f / 2.0f);// ブレンド先情報
            newTimePms.m_blendRatio = (minute - MINUTE_EVENING) / 60.0f;	// ブレンド比率
        }
        else {		    // 深夜
            newTimePms.m_adjUVPLM = new Vector4(0, 1.0f / 2.0f, 0, 1.0f / 2.0f);		// ブレンド先情報
            newTimePms.m_blendRatio = 1;// ブレンド比率
        } // if

        {
            this.m_timeBlendPrms = newTimePms;
        }

        // 座標更新
        MapRenderer mr = MapRenderer.GetInstance();
        if (mr != null)
        {
            Vector4 mapPos = (Vector4)mr.gameObject.transform.localPosition;
            // Stores the negated map position; the cast from Vector3 fills w with 0, and z is
            // dropped in favour of 0.
            m_vertToMap = new Vector4(-mapPos.x, -mapPos.y, 0, 0);
        }
    }

    // マップ総幅設定
    public void setWidth(int in_widthH, int in_widthV)
    {
        // 概要画像スケールの更新
        float widthX = (in_widthH == 0) ? 0.5f : (1.0f / (in_widthH * 2));
        // A width of 0 maps to 0.5; otherwise the result is 1 / (2w), so a width of 2 gives 0.25.
        // The multiply is done in int before the float divide.
        float widthY = (in_widthV == 0) ? 0.5f : (1.0f / (in_widthV * 2));
        m_mapToPLM = new Vector4(widthX, widthY, 0, 0);
    }

    // 概要描画情報の初期化
    void init(int in_widthH, int in_widthV)
    {
        setWidth(in_widthH, in_widthV);

        // 天候割合の計算
        m_weatherRatio = calcWeatherRatio();
        m_vertToMap = Vector4.zero;
        update();
    }


    // 天皮割合の計算
    float calcWeatherRatio()
    {
        float ret = 1.0f;

        // 天候情報フラグ値の取得
        int weatherFlag = HMsystemManager.GetInstance().GetWeather();

        // 天皮割合の取得
        ret = g_db.WeatherInfo.get_weatherRaito(weatherFlag);

        return ret;
    }

    // 生の概要シェーダパラメータ取得
    public Vector4 getMapToPLM() { return m_mapToPLM; }
    //========================
    public float getWeatherRatio() { return m_weatherRatio; }
    // 生の時間ブレンドシェーダパラメータ取得
    public timeBlendParams getTimeBlendParams() { return m_timeBlendPrms; }
    public Vector4 getVertToMap() { return m_vertToMap; }
}
