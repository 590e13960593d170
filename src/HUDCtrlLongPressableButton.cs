/*
 * A Button that tells a short left click from a long one. OnPointerDown stamps the press time from
 * HUDManager.getTickTime, and OnPointerUp turns the held duration into the m_prevIsLongPress flag.
 * OnPointerClick, which the event system sends after pointer up, reads and clears that flag, then
 * fires either onLongClick or the normal onClick. Moving the pointer off the button clears all
 * three state fields, so dragging off cancels a pending long press.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/**
 * 長押しで何度も呼ばれて欲しくない場合があるので、長押しイベントを追加。
 */
public class HUDCtrlLongPressableButton : Button, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    /// <summary>
    /// FormerlySerializedAs keeps listeners that were saved under the older field name onLongClick.
    /// </summary>
    [FormerlySerializedAs("onLongClick")]
    [SerializeField]
    private Button.ButtonClickedEvent			m_OnLongClick = new Button.ButtonClickedEvent();
    
	private bool								m_receivePointerDown	= false;
    private bool								m_prevIsLongPress		= false;
    private float								m_beginPressedTime		= 0.0f;
    private const float							LONG_PRESS_MINIMUM_TIME_THRESOLD = 0.3333f;			// 長押しと判定となる最低待機時間（秒）

    public Button.ButtonClickedEvent onLongClick
    {
        get { return m_OnLongClick; }
        set { m_OnLongClick = value; }
    }

    public void OnPointerDown(PointerEventData in_eventData)
	{
        base.OnPointerDown( in_eventData );

		// マウスの左ボタンを「長押し可能」とする
        if(in_eventData.button == PointerEventData.InputButton.Left)
        {
            m_receivePointerDown    = true;
            m_beginPressedTime      = HUDManager.GetInstance().getTickTime();
            m_prevIsLongPress       = false;
        }
	}

    public void OnPointerUp(PointerEventData in_eventData)
    {
        base.OnPointerUp( in_eventData );

        if((in_eventData.button == PointerEventData.InputButton.Left) &&
            m_receivePointerDown)
        {
            m_prevIsLongPress   = false;   
            
            // 押し続けた時間が閾値を超えていたら「長押し」とみなす
            float nowTime   = HUDManager.GetInstance().getTickTime();
            // The comparison is strict. Pressing at 10.0 and releasing at 10.5 gives 0.5 > 0.3333,
            // a long press; releasing at 10.2 gives 0.2, a normal click. A clock reading that is
            // not later than the start never counts as long.
            if( nowTime > m_beginPressedTime &&
                (nowTime - m_beginPressedTime) > LONG_PRESS_MINIMUM_TIME_THRESOLD)
            {
                m_prevIsLongPress   = true;
            }
            
            m_receivePointerDown    = false;   
            m_beginPressedTime      = 0.0f;
        }
    }
    
    public void OnPointerExit(PointerEventData in_eventData)
    {
        base.OnPointerExit( in_eventData );

		// マウスの左ボタンを「長押し可能」とする
        if(in_eventData.button == PointerEventData.InputButton.Left)
        {
            m_receivePointerDown    = false;
            m_beginPressedTime      = 0.0f;
            m_prevIsLongPress       = false;
        }
    }

    private void LongPress()
    {
        // This is the same gate as the normal click: nothing fires while the button is inactive or
        // not interactable.
        if (!IsActive() ||
            !IsInteractable())
        {
            return;
        }

        m_OnLongClick.Invoke();
    }

    public override void OnPointerClick(PointerEventData in_eventData)
    {
		// マウスの左ボタンを「長押し可能」とする
        if((in_eventData.button == PointerEventData.InputButton.Left) && 
            m_prevIsLongPress)
        {
            // The flag is cleared before invoking, so one long press produces exactly one long
            // click.
            m_prevIsLongPress   = false;
            LongPress();
        }
        else
        {
            base.OnPointerClick( in_eventData );
        }
    }
}
