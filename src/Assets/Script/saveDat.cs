/*
 * Holds locally saved data, here only the friend chat record string.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class SaveDat
{
	private string _friendChatRead = string.Empty;//好友聊天记录


	public SaveDat()
	{
        // JsonMapper writes the empty dictionary as "{}", so the default value can be read back as
        // an empty string-to-string map.
        _friendChatRead = JsonMapper.ToJson(new Dictionary<string, string>());
	}

    /// <summary>
    /// 与所有好友的聊天记录
    /// </summary>
    public string friendChatRead
    {
        get
        {
            return _friendChatRead;
        }
        set
        {
            _friendChatRead = value;
        }
    }
}
