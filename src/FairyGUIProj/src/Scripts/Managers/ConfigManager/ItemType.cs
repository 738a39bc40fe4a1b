// Kinds of item (item.function_type) that ItemManager sorts.
/// <summary>
/// 道具功能类型 (item.function_type)
/// </summary>
public enum ItemType
{
    NameColor = 4,
    FacePic = 5,
    Avatar = 6,
    ShopBox = 8,
}
