// Common helpers: read a file, gunzip, the item lists of the config tables, the loaded level version.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

/// <summary>
/// 通用工具: 读文件, 解压, 配置表道具串
/// </summary>
public class GameCommon
{
    /// <summary> 当前加载的关卡数据版本 </summary>
    public static float LOAD_DATA_VERSION;

    public static byte[] ReadByteToFile(string p_path)
    {
        return File.ReadAllBytes(p_path);
    }

    public static byte[] UnGZip(byte[] p_bytes)
    {
        using (GZipStream l_gzip = new GZipStream(new MemoryStream(p_bytes), CompressionMode.Decompress))
        using (MemoryStream l_out = new MemoryStream())
        {
            l_gzip.CopyTo(l_out);
            return l_out.ToArray();
        }
    }

    /// <summary>
    /// 由配置表的道具id串和数量串("101;102", "10;20")得到道具列表
    /// </summary>
    public static List<GameItem> GetItemListByConf(string p_ids, string p_counts)
    {
        List<GameItem> l_list = new List<GameItem>();
        string[] l_ids = p_ids.Split(';');
        string[] l_counts = p_counts.Split(';');
        for (int i = 0; i < l_ids.Length && l_ids[i] != "-1"; i++)
        {
            GameItem l_item = new GameItem();
            l_item.itemid = int.Parse(l_ids[i]);
            l_item.count = int.Parse(l_counts[i]);
            l_list.Add(l_item);
        }
        return l_list;
    }
}
