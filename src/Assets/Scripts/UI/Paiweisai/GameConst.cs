// The game's fixed ids: which items (config item.json) are coins and diamonds.
public class GameConst
{
    /// <summary>金币ID</summary>
    public const int coinID = 102;
    /// <summary>钻石ID</summary>
    public const int diamondID = 101;
}
