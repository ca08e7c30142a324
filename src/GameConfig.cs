/*
 * Applies start-up settings from PlayerPrefs. InitSetting computes and stores a top inset once per
 * install, then sets the frame rate, then creates persistent audio objects. Those audio objects
 * start looping background music and set the music and sound volumes.
 */
using FairyGUI;
using UnityEngine;
public class GameConfig
{
    public static void InitSetting()
    {
        InitTopSize();

        //强行限制60帧开启
        int openHighFrame = 1;

        // The "highFrame" key defaults to 1 when absent, so a fresh install runs at 60 fps. Only a
        // stored value of 0 or below drops it to 30.
        if (PlayerPrefs.HasKey("highFrame"))
            openHighFrame = PlayerPrefs.GetInt("highFrame");

        if (openHighFrame > 0)
            Application.targetFrameRate = 60;
        else
            Application.targetFrameRate = 30;

        InitBgm();
    }

    public static int TOP_SIZE
    {
        get
        {
            // PlayerPrefs.GetInt returns 0 when the key is missing, so this reads 0 until
            // InitTopSize stores a value.
            return PlayerPrefs.GetInt("TOP_SIZE");
        }
        set
        {
            PlayerPrefs.SetInt("TOP_SIZE", value);
        }
    }

    /// <summary>
    /// The key is written only when a case below matches. A device with no match, a zero safe-area
    /// y and a ratio of 16:9 or wider stores nothing, so the check runs again on the next launch.
    /// </summary>
    public static void InitTopSize()
    {

        //首次数据初始化
        if (PlayerPrefs.HasKey("TOP_SIZE"))
            return;

        if (SystemInfo.deviceModel.Contains("iPhone10,3") || SystemInfo.deviceModel.Contains("iPhone10,6"))
        {
            TOP_SIZE = 85;
            return;
        }

        if (SystemInfo.deviceModel.Contains("iPhone11,2"))
        {
            TOP_SIZE = 85;
            return;
        }

        if (SystemInfo.deviceModel.Contains("iPhone11,4") || SystemInfo.deviceModel.Contains("iPhone11,6"))
        {
            TOP_SIZE = 78;
            return;
        }

        if (SystemInfo.deviceModel.Contains("iPhone11,8"))
        {
            TOP_SIZE = 85;
            return;
        }

        if (SystemInfo.deviceModel.Contains("iPhone12,1"))
        {
            TOP_SIZE = 85;
            return;
        }

        if (SystemInfo.deviceModel.Contains("iPhone12,3"))
        {
            TOP_SIZE = 85;
            return;
        }

        if (SystemInfo.deviceModel.Contains("iPhone12,5"))
        {
            TOP_SIZE = 78;
            return;
        }

        // Used only when no listed model string matched. Its pixel value is stored unchanged.
        if (Screen.safeArea.y > 0)
        {
            TOP_SIZE = (int)Screen.safeArea.y;
            return;
        }

        // Screens taller than 1920:1080 get the extra height scaled to a 1080-wide frame, capped
        // at 85. For example, 2000x1080 gives (1.8519 - 1.7778) * 1080 = 80, and 2340x1080 gives
        // 420, which is capped to 85.
        float hwScale = (float)Screen.height / Screen.width;
        float ratio = 1920f / 1080;
        if (hwScale > ratio)
        {
            TOP_SIZE = Mathf.Min(85, Mathf.RoundToInt((hwScale - ratio) * 1080));
        }
    }

    static void InitBgm()
    {
        // Both objects are created on each call and are kept across scene loads by
        // DontDestroyOnLoad. Calling InitSetting twice therefore leaves two listeners and two
        // music sources.
        GameObject listener = new GameObject();
        GameObject.DontDestroyOnLoad(listener);
        listener.name = "listener";
        listener.AddComponent<AudioListener>();

        GameObject audio = new GameObject();
        GameObject.DontDestroyOnLoad(audio);
        audio.name = "back";
        var source = audio.AddComponent<AudioSource>();

        // Requires the Resources assets "Audio/SoundMixer" and "Audio/BGM_main", and a mixer with
        // at least one group matching "BackgroundMusic". Only the first matching group is used.
        var mixerGroups = (Resources.Load("Audio/SoundMixer") as UnityEngine.Audio.AudioMixer).FindMatchingGroups("BackgroundMusic");

        AudioClip audioClip = Resources.Load("Audio/BGM_main") as AudioClip;


        source.clip = audioClip;
        source.Play();
        source.loop = true;
        source.outputAudioMixerGroup = mixerGroups[0];

        float bgm = 1;
        if (PlayerPrefs.HasKey("Bgm"))
        {
            bgm = PlayerPrefs.GetFloat("Bgm");
        }

        // A stored value of 1 (the default) maps to 0, 0.5 maps to -20 and 0 maps to -40. A
        // negative value is sent as -999 to silence the exposed parameter.
        if (bgm < 0)
        {
            mixerGroups[0].audioMixer.SetFloat("BackgroundEffectVolume", -999);
        }
        else
        {
            mixerGroups[0].audioMixer.SetFloat("BackgroundEffectVolume", 40 * bgm - 40);
        }

        float sound = 1;
        if (PlayerPrefs.HasKey("SoundEffect"))
        {
            sound = PlayerPrefs.GetFloat("SoundEffect");
        }

        // Negative sound-effect values mean off, so they are clamped to 0 before being given to
        // the FairyGUI stage.
        if (sound < 0)
        {
            Stage.inst.soundVolume = 0;
        }
        else
        {
            Stage.inst.soundVolume = sound;
        }
    }
}
