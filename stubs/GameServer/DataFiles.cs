// Stand-in for the game's config, level and notice download server: the file lists and the files of Data/config, Data/leveldata and Data/notice.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text.Json;

namespace GameServer
{
    public static class DataFiles
    {
        // URL folder (as NetProtocols builds it after "http://host") and the folder under Data/ it serves.
        private static readonly string[,] Folders = { { "/hideseek/config/", "config" }, { "/hideseek/leveldata/", "leveldata" }, { "/hideseek/backstage/resource/notice/", "notice" } };
        private const string ListName = "filelist.php";

        public static bool TryServe(string path, out byte[] body)
        {
            body = null;
            path = path.Split('?')[0];
            for (int i = 0; i < Folders.GetLength(0); i++)
            {
                if (!path.StartsWith(Folders[i, 0], StringComparison.Ordinal))
                {
                    continue;
                }
                string dir = Path.Combine(AppContext.BaseDirectory, "Data", Folders[i, 1]);
                string name = Uri.UnescapeDataString(path.Substring(Folders[i, 0].Length));
                if (name == ListName)
                {
                    body = List(dir);
                    return true;
                }
                if (name.Length == 0 || name.IndexOfAny(new[] { '/', '\\' }) >= 0 || name.StartsWith(".") || !File.Exists(Path.Combine(dir, name)))
                {
                    return false;
                }
                body = File.ReadAllBytes(Path.Combine(dir, name));
                return true;
            }
            return false;
        }

        // [{"name":..., "size":..., "md5":...}] of the folder's files.
        private static byte[] List(string dir)
        {
            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
            string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir) : new string[0];
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                byte[] bytes = File.ReadAllBytes(file);
                rows.Add(new Dictionary<string, object>
                {
                    { "name", Path.GetFileName(file) },
                    { "size", bytes.Length },
                    { "md5", Convert.ToHexStringLower(MD5.HashData(bytes)) },
                });
            }
            return JsonSerializer.SerializeToUtf8Bytes(rows);
        }
    }
}
