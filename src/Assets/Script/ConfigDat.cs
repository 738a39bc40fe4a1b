// One row of a server file list (config tables, level files): name, size, md5, and the check against the local copy.
using System.IO;
using LitJson;

/// <summary>
/// 服务器文件列表的一行: 文件名, 大小, md5
/// </summary>
public class ConfigDat
{
    public string name;
    public int size;
    public string md5;

    public ConfigDat(JsonData p_jd)
    {
        name = (string)p_jd["name"];
        size = (int)p_jd["size"];
        md5 = (string)p_jd["md5"];
    }

    /// <summary>
    /// 本地文件存在且内容与服务器一致
    /// </summary>
    public bool Compare(string p_path)
    {
        string l_file = p_path + name;
        if (!File.Exists(l_file))
        {
            return false;
        }
        byte[] l_bytes = File.ReadAllBytes(l_file);
        return l_bytes.Length == size && System.Convert.ToHexStringLower(System.Security.Cryptography.MD5.HashData(l_bytes)) == md5;
    }
}
