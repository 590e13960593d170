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
    };

    private static InputController s_instance;

    private ButtonState[] m_states = new ButtonState[s_keys.Length];
    private int[] m_heldFrames = new int[s_keys.Length];
    private int m_frame = -1;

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

    private void readInput()
    {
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
}
