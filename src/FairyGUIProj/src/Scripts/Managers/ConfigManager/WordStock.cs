// The word table (texts by id) and the banned words.
using UnityEngine;
using System.Collections.Generic;

public class word
{
    public string id;
    public string text;
}

public class ban_word
{
    public string word;
}

/// <summary>
/// 文字库: 按id取文字, 屏蔽词
/// </summary>
public class WordStock
{
    /// <summary>
    /// Maps id to text. It is filled by Load, where a repeated id keeps the last row's text.
    /// </summary>
    private Dictionary<string, string> dic = new Dictionary<string, string>();
    private List<string> banWords = new List<string>();

    public void Load()
    {
        dic.Clear();
        banWords.Clear();
        List<word> datas = ConfigManager.Load<word>();
        for (int i = 0; i < datas.Count; i++)
        {
            dic[datas[i].id] = datas[i].text;
        }
        List<ban_word> bans = ConfigManager.Load<ban_word>();
        for (int i = 0; i < bans.Count; i++)
        {
            banWords.Add(bans[i].word);
        }
    }

    /// <summary>
    /// 取文字, 没有时为"none"
    /// </summary>
    public string GetString(string p_id)
    {
        string text;
        // A null id and an unknown id both give "none", never null.
        if (p_id != null && dic.TryGetValue(p_id, out text))
            return text;
        return "none";
    }

    public string GetGameModeName(GameModel p_model)
    {
        // Uses the enum member's name, so a member named X is looked up as "mode_X".
        return GetString("mode_" + p_model);
    }

    public bool ExistBanMaskWork(string p_str)
    {
        for (int i = 0; i < banWords.Count; i++)
        {
            if (p_str.Contains(banWords[i]))
                return true;
        }
        return false;
    }

    public string BanMaskWork(string p_str)
    {
        for (int i = 0; i < banWords.Count; i++)
        {
            // Each banned word becomes as many stars as it has characters, applied in table order.
            // With the ban word "bad", "so bad" becomes "so ***".
            p_str = p_str.Replace(banWords[i], new string('*', banWords[i].Length));
        }
        return p_str;
    }
}
