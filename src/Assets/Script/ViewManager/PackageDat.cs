/// <summary>
/// 界面包信息: 包名, 主组件名, 需要加载的包路径
/// </summary>
public class PackageDat
{
    public string packageName { get; private set; }
    public string componentName { get; private set; }
    public string[] paths { get; private set; }

    /// <summary>
    /// With params, the paths are extra arguments; ViewGamePrompt passes only "UI/Game", and none
    /// gives an empty array.
    /// </summary>
    public PackageDat(string p_packageName, string p_componentName, params string[] p_paths)
    {
        packageName = p_packageName;
        componentName = p_componentName;
        paths = p_paths;
    }
}
