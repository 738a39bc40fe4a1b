// Server addresses and HTTP paths; HOST comes from the HIDESEEK_HOST environment variable.
/// <summary>
/// 服务器地址与HTTP路径 (HOST 取环境变量 HIDESEEK_HOST, 未设置时为默认地址)
/// </summary>
public class NetProtocols
{
    public static string HOST
    {
        get
        {
            string host = System.Environment.GetEnvironmentVariable("HIDESEEK_HOST");
            return string.IsNullOrEmpty(host) ? "203.0.113.10" : host;
        }
    }

    /// <summary> 关卡文件列表 </summary>
    public static string LEVELDATA_INFOPATH
    {
        get { return "http://" + HOST + "/hideseek/leveldata/filelist.php"; }
    }

    /// <summary> 配置表文件夹 </summary>
    public static string CONFIGDATA_PATH
    {
        get { return "http://" + HOST + "/hideseek/config/"; }
    }

    /// <summary> 配置表文件列表 </summary>
    public static string CONFIGDATA_INFOPATH
    {
        get { return CONFIGDATA_PATH + "filelist.php"; }
    }

    /// <summary> 房间服地址(由GetServerIP返回) </summary>
    public static string SERVER_ADDRESS = "203.0.113.10";
    public static int SERVER_PORT = 9000;
}
