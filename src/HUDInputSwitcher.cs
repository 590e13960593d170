using System.Collections.Generic;

/// <summary>
/// Routes a frame's buttons to the open windows, top window first. A window that uses a button
/// marks it in the UseResponse, and the windows below see it as not pressed.
/// </summary>
public class HUDInputSwitcher
{
    public class UseResponse
    {
        private HashSet<InputController.ButtonType> m_used = new HashSet<InputController.ButtonType>();
        private bool m_usedAll;

        public void useButton(InputController.ButtonType in_button)
        {
            m_used.Add(in_button);
        }

        public void useButtonAll()
        {
            m_usedAll = true;
        }

        public bool isUsed(InputController.ButtonType in_button)
        {
            return m_usedAll || m_used.Contains(in_button);
        }
    }

    public class InputState
    {
        private UseResponse m_response;

        public InputState(UseResponse in_response)
        {
            m_response = in_response;
        }

        public InputController.ButtonState getButtonState(InputController.ButtonType in_button)
        {
            if (m_response.isUsed(in_button))
            {
                return new InputController.ButtonState();
            }
            return InputController.GetInstance().getButtonState(in_button);
        }

        /// <summary>
        /// True when a button of the field (any button) is pressed this frame and not used.
        /// </summary>
        public bool isUseFieldKey()
        {
            foreach (InputController.ButtonType button in System.Enum.GetValues(typeof(InputController.ButtonType)))
            {
                if (getButtonState(button).m_trigger)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Hands this frame's buttons to the windows, top first; returns what they used.
    /// </summary>
    public UseResponse dispatch(List<HUDWndBase> in_windows)
    {
        UseResponse response = new UseResponse();
        InputState state = new InputState(response);
        for (int i = in_windows.Count - 1; i >= 0; i--)
        {
            HUDWndBase window = in_windows[i];
            if (window != null)
            {
                window.receiveInput(response, state);
            }
        }
        return response;
    }
}
