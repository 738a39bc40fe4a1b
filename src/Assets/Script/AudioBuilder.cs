/*
 * Plays one looping background track on the AudioSource attached to this object, and spawns child
 * objects for one-off sound effects; both load clips from Resources under "Audio/". Init must run
 * before any playback call, because it creates the "Audios" parent and fetches the source. Init
 * also subscribes to music-volume changes, and that subscription applies the stored music volume
 * at once. Awake keeps a single static instance.
 */
using UnityEngine;

public class AudioBuilder : GlobalBase
{

	private Transform _audioParent;

    private AudioSource _audioSource;

    private static AudioBuilder instance;

	public override void Init()
	{
        _audioParent = new GameObject("Audios").transform;
        _audioSource = GetComponent<AudioSource>();
        _audioSource.mute = false;
        _audioSource.loop = true;
        GameDataManager .gameData.setDat.AddMusicVolumeChangeEvent(OnMusciVolumeChange);
    }

    public static AudioBuilder Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        if (instance != null && instance != this)
        {
            // Destroy(this) removes only this duplicate component, not its GameObject.
            Destroy(this);
        } else
        {
        instance = this;
    }
    }

    /// <summary>
    /// 播放背景音乐
    /// </summary>
    /// <param name="p_audio"></param>
    public void BuildBg(string p_audio)
	{
        _audioSource.pitch = 1;
        // If no clip exists at this path, clip becomes null and Play produces no sound.
        _audioSource.clip = Resources.Load( "Audio/" + p_audio)as AudioClip;
        _audioSource.Play();
    }

    public void SetBgPitch(float p_value)
    {
        _audioSource.pitch = p_value;
    }

    /// <summary>
    /// 暂停声音
    /// </summary>
    public void Pause()
    {
        // Muting rather than stopping lets the track keep advancing, so Resume continues from the
        // current point.
        _audioSource.mute = true;
    }

    /// <summary>
    /// 恢复声音
    /// </summary>
    public void Resume()
    {
        _audioSource.mute = false;
    }

    /// <summary>
    /// 生成音乐
    /// </summary>
    /// <param name="p_audio"></param>
    /// <returns></returns>
    public GameObject  Build(string p_audio,bool p_loop = false)
	{
        GameObject _audio = new GameObject("Audio:" + p_audio);
        _audio.transform.parent = _audioParent;
        AudioSource l_source = _audio.AddComponent<AudioSource>();

        l_source.clip = Resources.Load("Audio/" + p_audio) as AudioClip;
        // A missing clip makes Build return null, so callers must check the result before using
        // it.
        if (l_source.clip == null)
        {
            return null;
        }
        l_source.volume = GameDataManager .gameData.setDat.audioVolume;
        l_source.loop = p_loop;
        l_source.Play();

        // One-shot effects destroy themselves after the clip's length; looping ones stay until the
        // caller destroys the returned object.
        if (!p_loop)
            Destroy(_audio, l_source.clip.length);
        return _audio;
    }

    /// <summary>
    /// 背景音乐音量变化
    /// </summary>
    private void OnMusciVolumeChange()
    {
        _audioSource.volume = GameDataManager .gameData.setDat.musicVolume;
    }
}
