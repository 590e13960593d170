/*
 * Bundles the chip set, object set and map data read by Serialize with the textures they need.
 * Init, or the coroutine InitAsync, first releases any earlier textures. It then loads by
 * Resources path, in order, the chip texture, three chip lighting maps and one object lighting map
 * for the current season, and the object texture, and finally builds the chip and object sets from
 * their textures. Release unloads every texture. Clone copies texture references but clones the
 * data sets.
 */
using System;
using System.Collections;
using UnityEngine;

public class MapDataSet
{
	//--------
	// Field
	//--------
	Texture2D m_chipTexture;
	Texture2D m_objTexture;
	public ChipDataSet m_chipSet;
	public ObjDataSet m_objSet;
	public MapData m_mapData;

	/// <summary>
	/// Index is the layer, 0 to 2, matching layerNum in Init.
	/// </summary>
	Texture2D[] m_chipPrebakeLightingMapTextureAry;
	Texture2D m_objPrebakeLightingMapTexture;

	/// <summary>
	/// (非同期無し)
	/// </summary>
	public void Init(string dataPath, string repTexTag)
	{
		// Unloads textures from any earlier Init before the fields are overwritten.
		Release();

		//マップチップテクスチャ作成
		string texPath = dataPath + "/" + m_chipSet.m_header.m_chipTextureFile;
		// The extension is stripped because Resources.Load takes paths without one. For example,
		// "Map/Town" and "chip.png" give "Map/Town/chip". With a tag, the result of StrUtil.Strip
		// gets repTexTag appended.
		texPath = StrUtil.StripExt( texPath );
		if (repTexTag != null) {
			texPath = StrUtil.Strip( texPath, "_" );
			texPath += repTexTag;
		}
		m_chipTexture = Resources.Load( texPath ) as Texture2D;
		// Only the chip texture is asserted. The object texture may be missing and is checked
		// before use.
		Assert.Message( m_chipTexture != null, "マップチップテクスチャが見つかりません[" + texPath + "]" );


		int layerNum = 3;
		// The season is read once, at load time. Lighting maps for other seasons are not loaded.
		int season = (int)GameTimeController.GetInstance().GetTime().GetSeason();

		m_chipPrebakeLightingMapTextureAry = new Texture2D[ layerNum ];;

		//マップチップのベイク済みライティングマップテクスチャ作成
		for( int i = 0; i < layerNum; i++ ) {
			string layerText = i.ToString();
			string seasonText = season.ToString();
			// For example, layer 1 in season 2 gives dataPath + "/chipover1_2".
			string path = dataPath + "/chipover" + layerText + "_" + seasonText;
			// Resources.Load returns null when nothing is found, so entries may be null.
			m_chipPrebakeLightingMapTextureAry[i] = Resources.Load( path ) as Texture2D;
		}

		//オブジェクトテクスチャ作成
		texPath = dataPath + "/" + m_objSet.m_header.m_objTextureFile;
		texPath = StrUtil.StripExt( texPath );
		if (repTexTag != null) {
			texPath = StrUtil.Strip(texPath, "_");
			texPath += repTexTag;
		}
		m_objTexture = Resources.Load( texPath ) as Texture2D;

		//オブジェクトのベイク済みライティングマップテクスチャーを作成
		{
			string seasonText = season.ToString();
			string path = dataPath + "/objover_" + seasonText;
			m_objPrebakeLightingMapTexture = Resources.Load( path ) as Texture2D;
		}

		//マップチップのデータ取得
		m_chipSet.Create( m_chipTexture );

		// The object set is built only when its texture loaded.
		if (m_objTexture != null) {
			//オブジェクトのデータ取得
			m_objSet.Create(m_objTexture);
		}
	}

	/// <summary>
	/// (非同期)
	/// </summary>
	public IEnumerator InitAsync(string dataPath, string repTexTag)
	{
		Release();

		// Lets one frame pass after Release before loading starts.
		yield return null;

		string texPath;

		//マップチップテクスチャ作成
		{
			texPath = dataPath + "/" + m_chipSet.m_header.m_chipTextureFile;
			texPath = StrUtil.StripExt(texPath);
			if (repTexTag != null) {
				texPath = StrUtil.Strip(texPath, "_");
				texPath += repTexTag;
			}

			// Polls isDone once per frame until the asset has loaded.
			ResourceRequest rr = Resources.LoadAsync( texPath );
			while(!rr.isDone) {
				yield return null;
			}
			m_chipTexture = rr.asset as Texture2D;
		}
		Assert.Message(m_chipTexture != null, "マップチップテクスチャが見つかりません[" + texPath + "]" );

		int layerNum = 3;
		int season = (int)GameTimeController.GetInstance().GetTime().GetSeason();

		m_chipPrebakeLightingMapTextureAry = new Texture2D[ layerNum ];;

		//マップチップのベイク済みライティングマップテクスチャ作成
		for( int i = 0; i < layerNum; i++ ) {
			string layerText = i.ToString();
			string seasonText = season.ToString();
			string path = dataPath + "/chipover" + layerText + "_" + seasonText;
			ResourceRequest rr = Resources.LoadAsync( path );
			while( !rr.isDone ) {
				yield return null;
			}
			m_chipPrebakeLightingMapTextureAry[i] = rr.asset as Texture2D;
		}

		//オブジェクトテクスチャ作成
		{
			texPath = dataPath + "/" + m_objSet.m_header.m_objTextureFile;
			texPath = StrUtil.StripExt(texPath);
			if (repTexTag != null) {
				texPath = StrUtil.Strip(texPath, "_");
				texPath += repTexTag;
			}

			ResourceRequest rr = Resources.LoadAsync( texPath );
			while(!rr.isDone) {
				yield return null;
			}
			m_objTexture = rr.asset as Texture2D;
		}

		//オブジェクトのベイク済みライティングマップテクスチャーを作成
		{
			string seasonText = season.ToString();
			string path = dataPath + "/objover_" + seasonText;
			ResourceRequest rr = Resources.LoadAsync( path );
			while(!rr.isDone) {
				yield return null;
			}
			m_objPrebakeLightingMapTexture = rr.asset as Texture2D;
		}

		//1フレームに納まらなさそうなので分割する

		//マップチップのデータ取得
		m_chipSet.Create( m_chipTexture );
		// Each Create is followed by its own yield, so each runs in a separate frame.
		yield return null;

		if (m_objTexture != null) {
			//オブジェクトのデータ取得
			m_objSet.Create(m_objTexture);
			yield return null;
		}
	}

	public void Release()
	{
		if (m_chipTexture != null) {
			Resources.UnloadAsset(m_chipTexture);
			m_chipTexture = null;
		}
		if (m_objTexture != null) {
			Resources.UnloadAsset(m_objTexture);
			m_objTexture = null;
		}

		// Fields already null are skipped, so a second call does nothing more.
		if ( m_chipPrebakeLightingMapTextureAry != null ) {
			for ( int i = 0; i < m_chipPrebakeLightingMapTextureAry.Length; i++ ) {
				if ( m_chipPrebakeLightingMapTextureAry[ i ] != null ) {
					Resources.UnloadAsset( m_chipPrebakeLightingMapTextureAry[ i ] );
				}
				m_chipPrebakeLightingMapTextureAry[ i ] = null;
			}
			m_chipPrebakeLightingMapTextureAry = null;
		}
		if ( m_objPrebakeLightingMapTexture != null ) {
			Resources.UnloadAsset( m_objPrebakeLightingMapTexture );
			m_objPrebakeLightingMapTexture = null;
		}
	}

	public Texture2D GetChipTexture()
	{
		return m_chipTexture;
	}

	public Texture2D GetChipPrebakeLightingMapTexture( int in_layer )
	{
		// An index outside 0 to 2 returns null. The array must exist, which requires Init or
		// InitAsync to have run without a later Release.
		if ( 0 > in_layer ) {

			return null;
		}
		if ( m_chipPrebakeLightingMapTextureAry.Length <= in_layer ) {

			return null;
		}
		return m_chipPrebakeLightingMapTextureAry[ in_layer ];
	}

	public Texture2D GetObjTexture()
	{
		return m_objTexture;
	}

	public Texture2D GetObjPrebakeLightingMapTexture()
	{
		return m_objPrebakeLightingMapTexture;
	}

	/// <summary>
	/// 複製
	/// </summary>
	public MapDataSet Clone()
	{
		MapDataSet rvData = new MapDataSet();
		if (rvData != null) {
			// Clone and original share the same Texture2D objects. Release on either unloads
			// textures the other still references.
			rvData.m_chipTexture = m_chipTexture;
			rvData.m_objTexture = m_objTexture;

			if ( m_chipPrebakeLightingMapTextureAry != null ) {
				rvData.m_chipPrebakeLightingMapTextureAry = new Texture2D[ m_chipPrebakeLightingMapTextureAry.Length ];
				for (int i = 0; i < m_chipPrebakeLightingMapTextureAry.Length; i++) {
					rvData.m_chipPrebakeLightingMapTextureAry[ i ] = m_chipPrebakeLightingMapTextureAry[ i ];
				}
			}
			rvData.m_objPrebakeLightingMapTexture = m_objPrebakeLightingMapTexture;

			// The data sets and map data are cloned in depth, so a null member throws here.
			rvData.m_chipSet = m_chipSet.Clone();
			rvData.m_objSet = m_objSet.Clone();
			rvData.m_mapData = m_mapData.Clone();
		}
		return rvData;
	}

	/// <summary>
	/// シリアライズ
	/// </summary>
	public void Serialize(BinParse.Object obj)
	{
		// Only data is read here. Textures come from Init or InitAsync afterwards.
		m_chipSet = obj.Serialize<ChipDataSet>("m_chipSet");
		m_objSet = obj.Serialize<ObjDataSet>("m_objSet");
		m_mapData = obj.Serialize<MapData>("m_mapData");
	}
}
