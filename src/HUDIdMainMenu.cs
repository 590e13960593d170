/// <summary>
/// An entry of the main menu; its text is the message "MainMenu_&lt;content&gt;".
/// </summary>
public class HUDIdMainMenu : HUDId
{
    public enum eContent
    {
        bag,
        pictureBook,
        npc,
        quest,
        map,
        animal,
        option,
        saveLoad,
        credit,
        toTitle,
    };

    public eContent m_content;

    public static HUDIdMainMenu create(eContent in_content)
    {
        return new HUDIdMainMenu() { m_content = in_content };
    }

    public override string getKey()
    {
        return m_content.ToString();
    }

    public override string getText()
    {
        return MessageData.GetLocal("MainMenu_" + m_content);
    }
}
