// The player's local settings and records (SetDat, SaveDat), kept as JSON in PlayerPrefs.
using LitJson;
using UnityEngine;

public class GameDataManager : Singleton<GameDataManager>
{
    public class GameData
    {
        public SetDat setDat = new SetDat();
        public SaveDat saveDat = new SaveDat();
    }

    private const string KEY = "gameData";

    /// <summary>
    /// Filled from PlayerPrefs on the first read of gameData and kept in memory afterwards; edits
    /// reach storage only through Save.
    /// </summary>
    private static GameData _gameData;
    public static GameData gameData
    {
        get
        {
            if (_gameData == null)
            {
                string t_json = PlayerPrefs.GetString(KEY, string.Empty);
                // A missing or empty stored string gives default settings; anything else is parsed
                // as JSON into GameData.
                _gameData = t_json == string.Empty ? new GameData() : JsonMapper.ToObject<GameData>(t_json);
            }
            return _gameData;
        }
    }

    public static GameDataManager GetInstance()
    {
        return Instance;
    }

    public void Save()
    {
        PlayerPrefs.SetString(KEY, JsonMapper.ToJson(gameData));
        // Forces the newly written JSON to disk now.
        PlayerPrefs.Save();
    }
}
