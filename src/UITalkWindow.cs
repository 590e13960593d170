using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The talk window: the speaker's name, the line, the heart meter and the bust-ups. A line waits
/// for the decide key. Status: 0 closed, 1 open, 3 opening, 4 closing, 5 event wait,
/// 6 waiting for decide, 8 line read.
/// </summary>
public class UITalkWindow : MonoBehaviour
{
    private const int STATUS_CLOSED = 0;
    private const int STATUS_OPEN = 1;
    private const int STATUS_OPENING = 3;
    private const int STATUS_CLOSING = 4;
    private const int STATUS_EVENT_WAIT = 5;
    private const int STATUS_WAIT_DECIDE = 6;
    private const int STATUS_READ = 8;
    private const int HEART_MAX_VALUE = 1000;

    /// <summary>The item name that "{item}" in a message stands for.</summary>
    public static string itemname = "";

    private static UITalkWindow s_instance;

    private GameObject m_window;
    private Text m_name;
    private Text m_message;
    private Text m_heart;
    private GameObject m_bustUp;
    private Image[] m_bustUpChara = new Image[2];
    private int m_status = STATUS_CLOSED;
    private bool m_isMessage;
    private float m_wait;
    private int m_talkSE;
    private Dictionary<int, string> m_tagWords = new Dictionary<int, string>();

    public static UITalkWindow GetInstance()
    {
        if (s_instance == null)
        {
            new GameObject("UITalkWindow").AddComponent<UITalkWindow>();
        }
        return s_instance;
    }

    private void Awake()
    {
        s_instance = this;
        m_window = child(gameObject, "TalkWindow");
        m_name = child(m_window, "TalkName").AddComponent<Text>();
        m_message = child(m_window, "TalkMessage").AddComponent<Text>();
        m_heart = child(m_window, "TalkHeart").AddComponent<Text>();
        m_bustUp = child(gameObject, "BustUp");
        m_bustUpChara[0] = child(m_bustUp, "BustUpL").AddComponent<Image>();
        m_bustUpChara[1] = child(m_bustUp, "BustUpR").AddComponent<Image>();
        m_window.SetActive(false);
        m_bustUp.SetActive(false);
    }

    private static GameObject child(GameObject in_parent, string in_name)
    {
        GameObject go = new GameObject(in_name);
        go.transform.SetParent(in_parent.transform, false);
        return go;
    }

    private void Update()
    {
        switch (m_status)
        {
            case STATUS_OPENING:
                m_window.SetActive(true);
                m_status = m_isMessage ? STATUS_WAIT_DECIDE : STATUS_OPEN;
                break;
            case STATUS_CLOSING:
                m_window.SetActive(false);
                m_status = STATUS_CLOSED;
                break;
            case STATUS_EVENT_WAIT:
                m_wait -= Time.deltaTime;
                if (m_wait <= 0f)
                {
                    m_status = m_isMessage ? STATUS_WAIT_DECIDE : STATUS_OPEN;
                }
                break;
            case STATUS_WAIT_DECIDE:
                if (InputController.GetInstance().getButtonState(InputController.ButtonType.Action).m_trigger)
                {
                    m_isMessage = false;
                    m_status = STATUS_READ;
                }
                break;
        }
    }

    public int GetStatus()
    {
        return m_status;
    }

    public void SetTWStatus(int in_status)
    {
        m_status = in_status;
    }

    public void TalkWindowOpen()
    {
        m_status = STATUS_OPENING;
    }

    public void TalkWindowClose()
    {
        m_status = STATUS_CLOSING;
    }

    /// <summary>
    /// Shows the line under the speaker's name; it waits for decide once the window is open.
    /// </summary>
    public void SetMainMessage(string in_message, string in_name)
    {
        m_name.text = in_name;
        m_message.text = MessageFix(in_message);
        m_isMessage = true;
        if (m_window.activeSelf)
        {
            m_status = STATUS_WAIT_DECIDE;
        }
    }

    public void SetEventWait(float in_wait)
    {
        m_wait = in_wait;
        m_status = STATUS_EVENT_WAIT;
    }

    public void SetTalkSE(int in_se)
    {
        m_talkSE = in_se;
    }

    /// <summary>
    /// Hearts out of in_max for the affection.
    /// </summary>
    public void SetHartMeter(int in_havorable, int in_max)
    {
        int hearts = Mathf.Clamp(in_havorable * in_max / HEART_MAX_VALUE, 0, in_max);
        m_heart.text = new string('♥', hearts) + new string('♡', in_max - hearts);
    }

    public void ResetHartMeter()
    {
        m_heart.text = "";
    }

    //---------- bust-ups

    public void StartBustUp()
    {
        m_bustUp.SetActive(true);
    }

    public void EndBustUp()
    {
        m_bustUp.SetActive(false);
    }

    /// <summary>
    /// The left and right bust-ups: a character id (0 for none), its face, motion and effect.
    /// </summary>
    public void SetBustUpChara(int in_idL, int in_faceL, int in_motionL, int in_effectL, int in_idR, int in_faceR, int in_motionR, int in_effectR)
    {
        setBustUp(m_bustUpChara[0], in_idL, in_faceL);
        setBustUp(m_bustUpChara[1], in_idR, in_faceR);
    }

    private static void setBustUp(Image in_image, int in_id, int in_face)
    {
        in_image.gameObject.SetActive(in_id != 0);
        in_image.sprite = in_id != 0 ? Resources.Load<Sprite>("BustUp/" + in_id + "_" + in_face) : null;
    }

    //---------- tag words

    /// <summary>
    /// The word that {Wn} in a line is replaced with.
    /// </summary>
    public void TW_SetTagWord(int in_tag, string in_word, int in_option = 0)
    {
        m_tagWords[in_tag] = in_word;
    }

    /// <summary>
    /// The text with its tag words filled in.
    /// </summary>
    public string MessageFix(string in_text)
    {
        foreach (KeyValuePair<int, string> tag in m_tagWords)
        {
            in_text = in_text.Replace("{W" + tag.Key + "}", tag.Value);
        }
        return in_text.Replace("{item}", itemname);
    }
}
