/// <summary>
/// Result of the mine's floor list: the floor chosen.
/// </summary>
public class HUDRsltWndDlgNormalScrollListMazeLevel : HUDRsltWndDlgNormalScrollList
{
    public int m_targetLevel;
}
