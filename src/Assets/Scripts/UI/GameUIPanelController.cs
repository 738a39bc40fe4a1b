/// <summary>
/// 游戏界面层级: 界面以此为基准设置排序
/// </summary>
public class GameUIPanelController : Singleton<GameUIPanelController>
{
    private const int BASE_SORTING_ORDER = 100;

    public int sortingOrder = BASE_SORTING_ORDER;

    /// <summary> 还原界面层级 </summary>
    public void ResetPanelZorder()
    {
        // Back to 100, the base every panel's order is set from.
        sortingOrder = BASE_SORTING_ORDER;
    }
}
