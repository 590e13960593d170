/*
 * Drives one character on the map from its Update, once Setup has been called with its definition
 * and model. Unless CharManager's m_isSystemUpdate is off, each frame advances up to four
 * activities side by side: a walk toward a target, a timed move between two points, a delayed
 * turn, and a motion timer. Each activity's callback is cleared before it is called, so the
 * callback can start the next activity of the same kind. ChangeFace, GetCharaAnimeId, SetAnime and
 * ClearTool read what Setup stored. Release takes the character out of CharManager, lets go of any
 * held sprite and destroys its object.
 */
using System;
using ModelRender;
using UnityEngine;

/// <summary>
/// Controller of one character on the map: placed, walked, turned and animated over frames, each
/// calling back when done.
/// </summary>
public class BlgCharController : MonoBehaviour
{
    /// <summary>
    /// Facing as an angle: 0 up (back), 90 left, 180 down (front), 270 right.
    /// </summary>
    public enum CharDirection
    {
        back = 0,
        left = 90,
        front = 180,
        right = 270,
    };

    public enum EffectPrio
    {
        Back,
        Front,
    };

    public enum CharStatus
    {
        stay,
        walk,
    };

    public enum StayMode
    {
        stand,
        sit,
    };

    // How long a motion plays before its callback (seconds).
    private const float ANIME_TIME = 0.5f;

    public int m_charId;
    private CharDefine m_def;
    private CharData m_charData;
    private CharSchedule m_schedule = new CharSchedule();
    private Vector2 m_pos;
    private CharDirection m_dir = CharDirection.front;
    private int m_anime;
    private int m_iconEffect;
    private bool m_isHide;
    private bool m_isShadow = true;
    private bool m_isCollision = true;
    private Vector2 m_scale = Vector2.one;
    private float m_runThreshold;
    private CharStatus m_status = CharStatus.stay;
    private BlgSprite m_attachSprite;

    // Walk
    private bool m_isWalk;
    private Vector2 m_targetPos;
    private float m_speed;
    private Action<BlgCharController, bool, float> m_moveCallback;

    // Lerp move
    private bool m_isLerp;
    private Vector2 m_lerpFrom;
    private Vector2 m_lerpTo;
    private float m_lerpTime;
    private float m_lerpElapsed;

    // Turn
    private bool m_isTurn;
    private BlgCharController m_turnTarget;
    private CharDirection m_turnDir;
    private float m_turnTime;
    private Action<BlgCharController> m_turnCallback;

    // Motion
    private float m_animeTime;
    private Action<BlgCharController> m_animeCallback;

    /// <summary>
    /// Stops or restarts every character (they stand still while a talk window is open).
    /// </summary>
    public static void SetSystemUpdate(bool in_isUpdate)
    {
        CharManager.GetInstance().m_isSystemUpdate = in_isUpdate;
    }

    public void Setup(CharDefine in_def, CharData in_charData)
    {
        m_def = in_def;
        m_charId = in_def.id;
        m_charData = in_charData;
    }

    private void Update()
    {
        // While updates are off, no time is counted, so walks, moves, turns and motions carry on
        // from where they were when updates come back.
        if (!CharManager.GetInstance().m_isSystemUpdate)
        {
            return;
        }
        float dt = Time.deltaTime;
        if (m_isWalk)
        {
            // The step is the speed in cells a second times the cell size times the frame time.
            // MoveTowards never passes the target, so the last step lands on it exactly and the
            // equality test below can end the walk.
            Vector2 next = Vector2.MoveTowards(m_pos, m_targetPos, m_speed * MapRenderer.CELL_SIZE * dt);
            SetPos(next);
            if (next == m_targetPos)
            {
                m_isWalk = false;
                m_status = CharStatus.stay;
                // The walk callback always gets false and 0 from here. StopWalk clears the
                // callback, so a stopped walk calls nothing.
                invoke(ref m_moveCallback);
            }
        }
        if (m_isLerp)
        {
            m_lerpElapsed += dt;
            // Clamp01 makes the last frame land on m_lerpTo exactly. For example, with a time of 1
            // and 1.05 elapsed, the ratio clamps to 1. With a time of 0 and a frame time above
            // zero, the ratio is infinite, clamps to 1, and the move ends in one frame.
            SetPos(Vector2.Lerp(m_lerpFrom, m_lerpTo, Mathf.Clamp01(m_lerpElapsed / m_lerpTime)));
            m_isLerp = m_lerpElapsed < m_lerpTime;
        }
        if (m_isTurn)
        {
            m_turnTime -= dt;
            if (m_turnTime <= 0f)
            {
                m_isTurn = false;
                // The facing toward another character uses both positions at the moment the turn
                // ends, not when it was asked for.
                if (m_turnTarget != null)
                {
                    SetDirection(m_turnTarget, false);
                }
                else
                {
                    SetDirection(m_turnDir, false);
                }
                // The callback is read and cleared before the call, so the callback can start a
                // new turn without losing it.
                Action<BlgCharController> cb = m_turnCallback;
                m_turnCallback = null;
                if (cb != null)
                {
                    cb(this);
                }
            }
        }
        // A callback that is waiting keeps this running even when no motion was set. Its timer
        // drops to zero or below on the next frame, so the callback comes at once.
        if (m_animeTime > 0f || m_animeCallback != null)
        {
            m_animeTime -= dt;
            if (m_animeTime <= 0f)
            {
                // Only the tool of the motion set last is looked at, and it is hidden only when
                // AnimationManager.isHideOnEnd says so for that motion.
                ToolData tool = getTool(m_anime);
                if (tool != null && AnimationManager.isHideOnEnd(m_anime))
                {
                    tool.m_tool.SetActive(false);
                }
                Action<BlgCharController> cb = m_animeCallback;
                m_animeCallback = null;
                if (cb != null)
                {
                    cb(this);
                }
            }
        }
    }

    /// <summary>
    /// The field is passed by ref so that this method can clear it before calling what it held.
    /// </summary>
    private void invoke(ref Action<BlgCharController, bool, float> io_cb)
    {
        Action<BlgCharController, bool, float> cb = io_cb;
        io_cb = null;
        if (cb != null)
        {
            cb(this, false, 0f);
        }
    }

    public void Release()
    {
        // CharManager removes the entry only when it still points to this controller.
        CharManager.GetInstance().Remove(this);
        if (m_attachSprite != null)
        {
            DettachSprite();
        }
        Destroy(gameObject);
    }

    //---------- position and facing

    public Vector2 GetPos()
    {
        return m_pos;
    }

    public void SetPos(Vector2 in_pos, bool in_isSnap = false)
    {
        m_pos = in_pos;
        transform.localPosition = new Vector3(in_pos.x, in_pos.y, 0f);
    }

    public void SetPos(Vector3 in_pos)
    {
        SetPos(new Vector2(in_pos.x, in_pos.y));
    }

    /// <summary>
    /// Any angle is taken, -90 being 270.
    /// </summary>
    public void SetDirection(CharDirection in_dir, bool in_isAnime)
    {
        // Both modulos bring any angle into 0 to 359. For example, -90 gives -90, then 270, then
        // 270, and 450 gives 90.
        m_dir = (CharDirection)((((int)in_dir % 360) + 360) % 360);
    }

    /// <summary>
    /// Faces the other character along the axis where it is farther away.
    /// </summary>
    public void SetDirection(BlgCharController in_target, bool in_isAnime)
    {
        Vector2 d = in_target.GetPos() - m_pos;
        // On a tie the horizontal axis wins. For example, an offset of (3, -3) faces right. A
        // lower y faces front (down).
        if (Mathf.Abs(d.x) >= Mathf.Abs(d.y))
        {
            m_dir = d.x < 0 ? CharDirection.left : CharDirection.right;
        }
        else
        {
            m_dir = d.y < 0 ? CharDirection.front : CharDirection.back;
        }
    }

    /// <summary>
    /// The turn is not gradual: the facing changes all at once after in_time seconds, then in_cb is
    /// called.
    /// </summary>
    public void SetRotation(CharDirection in_dir, float in_time, Action<BlgCharController> in_cb)
    {
        startTurn(null, in_dir, in_time, in_cb);
    }

    public void SetRotation(BlgCharController in_target, float in_time, Action<BlgCharController> in_cb)
    {
        startTurn(in_target, m_dir, in_time, in_cb);
    }

    /// <summary>
    /// A new turn replaces any pending one, and the earlier callback is dropped without being
    /// called.
    /// </summary>
    private void startTurn(BlgCharController in_target, CharDirection in_dir, float in_time, Action<BlgCharController> in_cb)
    {
        m_isTurn = true;
        m_turnTarget = in_target;
        m_turnDir = in_dir;
        m_turnTime = in_time;
        m_turnCallback = in_cb;
    }

    //---------- moving

    public void SetRunAnimeThreshold(float in_speed)
    {
        m_runThreshold = in_speed;
    }

    /// <summary>
    /// Walks to the map position at in_speed cells a second; in_cb(this, cancelled, distance left)
    /// when it gets there.
    /// </summary>
    public void SetTargetPos(Vector3 in_pos, float in_speed, Action<BlgCharController, bool, float> in_cb)
    {
        // The z of the position is dropped.
        m_targetPos = new Vector2(in_pos.x, in_pos.y);
        m_speed = in_speed;
        // A walk that is already under way is replaced, and its callback is not called.
        m_moveCallback = in_cb;
        m_isWalk = true;
        m_status = CharStatus.walk;
    }

    public void StopWalk()
    {
        m_isWalk = false;
        m_moveCallback = null;
        m_status = CharStatus.stay;
    }

    /// <summary>
    /// This runs alongside a walk. Update applies it after the walk in the same frame, so its
    /// position is the one that stays.
    /// </summary>
    public void SetLerpMove(Vector2 in_from, Vector2 in_to, float in_time, float in_height, Action<BlgCharController> in_cb, int in_type, float in_delay)
    {
        m_lerpFrom = in_from;
        m_lerpTo = in_to;
        m_lerpTime = in_time;
        m_lerpElapsed = 0f;
        m_isLerp = true;
    }

    public void SetMapCollision(bool in_isCollision)
    {
        m_isCollision = in_isCollision;
    }

    //---------- look

    public void SetScale(Vector2 in_scale)
    {
        m_scale = in_scale;
        transform.localScale = new Vector3(in_scale.x, in_scale.y, 1f);
    }

    public void DispShadow(bool in_isDisp)
    {
        m_isShadow = in_isDisp;
    }

    public void SetHide(bool in_isHide)
    {
        m_isHide = in_isHide;
    }

    public void ChangeFace(int in_face)
    {
        // The int is cast straight to FaceEnum and passed to the model's accessor.
        m_charData.m_accessor.setFace(m_charData.m_model, (FaceEnum)in_face);
    }

    public void ResetIconEffect()
    {
        m_iconEffect = 0;
    }

    public void SetIconEffect(int in_effect)
    {
        m_iconEffect = in_effect;
    }

    public void AttachIconEffect(int in_effect, bool in_isLoop)
    {
        m_iconEffect = in_effect;
    }

    public void SetEffect(int in_effect, EffectPrio in_prio)
    {
        EffectManager.GetInstance().SetEffect(m_pos, in_effect, transform.parent != null ? transform.parent.gameObject : null, -1, in_prio == EffectPrio.Front ? -1f : 1f);
    }

    //---------- motions

    public int GetCharaAnimeId()
    {
        return m_def.data.Value.charAnimeId;
    }

    /// <summary>
    /// Plays the motion (AnimeSetName row) with its tool shown; a callback set with
    /// SetAnimeCallback comes when it has played.
    /// </summary>
    public void SetAnime(int in_animeId, int in_frame, bool in_isOnce, bool in_isReset)
    {
        // Each call restarts the half-second timer, whatever the frame and once flags are. The
        // tool of any earlier motion is not hidden here.
        m_anime = in_animeId;
        m_animeTime = ANIME_TIME;
        ToolData tool = getTool(in_animeId);
        if (tool != null)
        {
            tool.m_tool.SetActive(true);
        }
    }

    private ToolData getTool(int in_animeId)
    {
        ToolData tool;
        // Gives null when the character holds no tool for that motion.
        m_charData.m_tools.TryGetValue(in_animeId, out tool);
        return tool;
    }

    public void SetAnimeCallback(Action<BlgCharController> in_cb)
    {
        m_animeCallback = in_cb;
    }

    public void SetStatus(CharStatus in_status, StayMode in_mode)
    {
        m_status = in_status;
    }

    public void ClearTool()
    {
        // Lets go of the held sprite, then hides every tool of the model.
        DettachSprite();
        foreach (ToolData tool in m_charData.m_tools.Values)
        {
            tool.m_tool.SetActive(false);
        }
    }

    public void AttachSprite(int in_itemId, BlgSprite in_sprite, float in_rateRL, string in_rightBone, string in_leftBone)
    {
        // The sprite is parented to the character's root and keeps its local placement. Only the
        // latest sprite is remembered.
        m_attachSprite = in_sprite;
        in_sprite.transform.SetParent(transform, false);
    }

    public void DettachSprite()
    {
        if (m_attachSprite != null)
        {
            // Parenting to null moves the sprite to the scene root.
            m_attachSprite.transform.SetParent(null, false);
        }
        m_attachSprite = null;
    }

    //---------- data

    public CharDefine GetCharDef()
    {
        return m_def;
    }

    public CharSchedule GetSchedule()
    {
        return m_schedule;
    }
}
