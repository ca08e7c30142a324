/*
 * Tests what ExampleHost.Boot leaves behind: the singletons, the method and field bindings, the
 * music and frame-rate settings, the top margin and the Vuforia frame-rate hook. Later boots take
 * command-line options or read PlayerPrefs saved by an earlier boot in the same working directory.
 */
using System.Linq;
using FairyGUI;
using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
    [Fact]
    public void BootWakesTheSceneAndRegistersTheFiveBindings()
    {
        ExampleHost.Boot();

        Assert.NotNull(AdCenter.inst);
        Assert.Same(Single<PlaneManager>(), PlaneManager.inst);
        Assert.Same(Single<ShadowPool>(), ShadowPool.instance);
        // Twelve redirected methods are declared across these four types, and the field bindings
        // hold exactly one field, renderMode.
        Assert.Equal(new[] { "ClickStar", "ExampleAPI", "GTextField", "GTextInput" },
            ExampleHost.App.RedirectMap.Keys.Select(m => m.DeclaringType.Name).Distinct().OrderBy(n => n));
        Assert.Equal(12, ExampleHost.App.RedirectMap.Count);
        Assert.Equal("renderMode", ExampleHost.App.FieldBindingMap.Keys.Single().Name);
    }

    [Fact]
    public void SettingsStartTheLoopingMusicAtFullVolumeAndSixtyFrames()
    {
        ExampleHost.Boot();

        AudioSource music = Single<AudioSource>();
        Assert.Single(UnityEngine.Object.FindObjectsOfType<AudioListener>());
        Assert.Equal("BGM_main", music.clip.name);
        Assert.True(music.isPlaying && music.loop);
        Assert.Equal("BackgroundMusic", music.outputAudioMixerGroup.name);
        Assert.Equal(0f, Volume(music));
        Assert.Equal(1f, Stage.inst.soundVolume);
        Assert.Equal(60, Application.targetFrameRate);
    }

    [Fact]
    public void SavedSettingsFromAnEarlierRunSetVolumeSoundAndFrameRate()
    {
        ExampleHost.Boot();
        Run("script PlayerPrefs.SetFloat Bgm -1", "script PlayerPrefs.SetFloat SoundEffect -0.5", "script PlayerPrefs.SetInt highFrame 0");
        // The reboot comes without NewDevice, so it keeps the working directory and reads the
        // values just saved. Bgm -1 must give -999 on the mixer, SoundEffect -0.5 a sound volume
        // of 0, and highFrame 0 gives 30 fps. Bgm 0.5 gives -20, and SoundEffect 0.25 passes
        // through unchanged.
        ExampleHost.Boot();
        Assert.Equal(-999f, Volume(Single<AudioSource>()));
        Assert.Equal(0f, Stage.inst.soundVolume);
        Assert.Equal(30, Application.targetFrameRate);

        Run("script PlayerPrefs.SetFloat Bgm 0.5", "script PlayerPrefs.SetFloat SoundEffect 0.25");
        ExampleHost.Boot();
        Assert.Equal(-20f, Volume(Single<AudioSource>()));
        Assert.Equal(0.25f, Stage.inst.soundVolume);
    }

    [Fact]
    public void TopMarginComesFromTheModelThenTheSafeAreaThenTheAspect()
    {
        ExampleHost.Boot("--device", "iPhone11,6", "--safe-top", "44", "--screen", "1080x2000");
        Assert.Equal(78, GameConfig.TOP_SIZE);
        // This boot names no model yet still gives 78. NewDevice before each later case gives it a
        // fresh directory, so nothing saved carries over.
        ExampleHost.Boot("--safe-top", "50");
        Assert.Equal(78, GameConfig.TOP_SIZE);

        NewDevice();
        ExampleHost.Boot("--device", "iPhone9,1", "--safe-top", "44", "--screen", "1080x2000");
        Assert.Equal(44, GameConfig.TOP_SIZE);

        NewDevice();
        // With neither model nor safe area, a 1080x2000 screen yields 80, read here from the
        // script command's printed result. A 1080x1920 screen stores no TOP_SIZE key at all.
        ExampleHost.Boot("--screen", "1080x2000");
        Assert.Equal("=> 80 (reflection)", Run("script GameConfig.TOP_SIZE").Trim());

        NewDevice();
        ExampleHost.Boot("--screen", "1080x1920");
        Assert.False(PlayerPrefs.HasKey("TOP_SIZE"));
    }

    [Fact]
    public void VuforiaStartSetsTheRecommendedFrameRateOnlyWhenItDiffers()
    {
        // With Ground Plane the stub recommends 60, the same as the boot's 60, so nothing is set.
        // Without it the stub recommends 30, and the change is logged.
        ExampleHost.Boot();
        Assert.DoesNotContain("Setting frame rate", Run("vuforia start"));
        Assert.Equal(60, Application.targetFrameRate);

        ExampleHost.Boot("--no-ground-plane");
        Assert.Contains("Setting frame rate to 30fps", Run("vuforia start"));
        Assert.Equal(30, Application.targetFrameRate);
    }

    static float Volume(AudioSource music)
    {
        music.outputAudioMixerGroup.audioMixer.GetFloat("BackgroundEffectVolume", out float value);
        return value;
    }
}
