using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Maps the keyboard to the game's buttons. The state of a button is read from Input once a frame.
/// </summary>
public class InputController
{
    public enum ButtonType
    {
        Action,
        Cancel,
        Up,
        Down,
        Left,
        Right,
        TabLeft,
        TabRight,
        BagMenu,
        MapMenu,
        QuestMenu,
        Info,
    };

    /// <summary>
    /// Who takes the input now: the field (the player walks), a message window or nobody.
    /// </summary>
    public enum Level
    {
        None,
        Field,
        MessageWin,
    };

    public class ButtonState
    {
        public bool m_pressed;
        public bool m_trigger;
        public bool m_repeat;
        public bool m_released;
    }

    // Frames a button must be held before it repeats, and frames between repeats.
    private const int REPEAT_START = 30;
    private const int REPEAT_INTERVAL = 6;

    private static readonly KeyCode[][] s_keys = new KeyCode[][]
    {
        new KeyCode[] { KeyCode.Return, KeyCode.Z },
        new KeyCode[] { KeyCode.Escape, KeyCode.X },
        new KeyCode[] { KeyCode.UpArrow },
        new KeyCode[] { KeyCode.DownArrow },
        new KeyCode[] { KeyCode.LeftArrow },
        new KeyCode[] { KeyCode.RightArrow },
        new KeyCode[] { KeyCode.Q },
        new KeyCode[] { KeyCode.E },
        new KeyCode[] { KeyCode.B },
        new KeyCode[] { KeyCode.M },
        new KeyCode[] { KeyCode.J },
        new KeyCode[] { KeyCode.I },
    };

    private static InputController s_instance;

    private ButtonState[] m_states = new ButtonState[s_keys.Length];
    private int[] m_heldFrames = new int[s_keys.Length];
    private int m_frame = -1;
    private List<Level> m_levels = new List<Level>() { Level.Field };
    private int m_levelPopRequest;
    private float m_zoomRatio = 0.5f;

    // Zoom: cells shown across the screen, between the min and max (an event may zoom in closer).
    private const float ZOOM_DEFAULT = 10f;
    private const float ZOOM_MIN = 6f;
    private const float ZOOM_MIN_EVENT = 3f;
    private const float ZOOM_MAX = 16f;
    private float m_zoomCell = ZOOM_DEFAULT;
    private bool m_isEventZoomMin = false;

    public static InputController GetInstance()
    {
        if (s_instance == null)
        {
            s_instance = new InputController();
        }
        return s_instance;
    }

    public ButtonState getButtonState(ButtonType in_button)
    {
        if (m_frame != Time.frameCount)
        {
            m_frame = Time.frameCount;
            readInput();
        }
        return m_states[(int)in_button];
    }

    /// <summary>
    /// Gives the input to in_level until LevelPop; returns the level that had it.
    /// </summary>
    public Level LevelPush(Level in_level, bool in_clearInput, string in_name)
    {
        Level before = m_levels[m_levels.Count - 1];
        m_levels.Add(in_level);
        return before;
    }

    /// <summary>
    /// The top level leaves at the next frame (until then a pop request is stacked).
    /// </summary>
    public void LevelPop(Level in_level)
    {
        m_levelPopRequest++;
    }

    public bool IsStackedLevelPopRequest()
    {
        return m_levelPopRequest > 0;
    }

    public bool IsCheckLevel(Level in_level)
    {
        return m_levels[m_levels.Count - 1] == in_level;
    }

    /// <summary>
    /// The field camera's zoom, 0 to 1.
    /// </summary>
    public float GetZoomRatio()
    {
        return m_zoomRatio;
    }

    public void SetZoomRatio(float in_ratio)
    {
        m_zoomRatio = Mathf.Clamp01(in_ratio);
    }

    /// <summary>
    /// True when the camera zoom can be changed (it always can with keys and mouse).
    /// </summary>
    public bool IsPinchi()
    {
        return true;
    }

    private void readInput()
    {
        for (; m_levelPopRequest > 0 && m_levels.Count > 1; m_levelPopRequest--)
        {
            m_levels.RemoveAt(m_levels.Count - 1);
        }
        m_levelPopRequest = 0;
        for (int i = 0; i < s_keys.Length; i++)
        {
            ButtonState state = new ButtonState();
            foreach (KeyCode key in s_keys[i])
            {
                state.m_pressed |= Input.GetKey(key);
                state.m_trigger |= Input.GetKeyDown(key);
                state.m_released |= Input.GetKeyUp(key);
            }
            m_heldFrames[i] = state.m_pressed ? m_heldFrames[i] + 1 : 0;
            int held = m_heldFrames[i] - REPEAT_START;
            state.m_repeat = state.m_trigger || (held >= 0 && held % REPEAT_INTERVAL == 0);
            m_states[i] = state;
        }
    }

    //---------- zoom

    public float GetZoomCell()
    {
        return m_zoomCell;
    }

    public void SetZoomCell(float in_cell)
    {
        m_zoomCell = GetZoomMaxMinCell(in_cell);
    }

    public void SetResizeEventZoomMinCell(bool in_isEvent)
    {
        m_isEventZoomMin = in_isEvent;
    }

    /// <summary>
    /// The zoom clamped to what is allowed now.
    /// </summary>
    public float GetZoomMaxMinCell(float in_cell)
    {
        return Mathf.Clamp(in_cell, m_isEventZoomMin ? ZOOM_MIN_EVENT : ZOOM_MIN, ZOOM_MAX);
    }
}
