// Downloads a file into a folder; the callback comes from the download thread.
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// 下载文件并写入本地文件夹, 回调在下载线程
/// </summary>
public class HttpDownloadConnection
{
    /// <summary>
    /// One client serves every download.
    /// </summary>
    private static readonly HttpClient _client = new HttpClient();

    public static void StartDownload(string p_url, string p_path, string p_name, System.Action<bool> p_callback)
    {
        // StartDownload returns at once, and the work runs on a thread-pool task.
        Task.Run(async () =>
        {
            bool l_success = false;
            try
            {
                byte[] l_bytes = await _client.GetByteArrayAsync(p_url);
                Directory.CreateDirectory(p_path);
                // The folder and name are joined as they are, so p_path needs its own trailing
                // separator.
                File.WriteAllBytes(p_path + p_name, l_bytes);
                l_success = true;
            }
            catch (System.Exception e)
            {
                Debug.LogError("下载失败:" + p_url + " " + e.Message);
            }
            // Any failure in fetching, creating the folder or writing leads here with false.
            p_callback(l_success);
        });
    }
}
