using UnityEngine;
using Xunit;

// The engine's statics are shared, so no tests run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    [Fact]
    public void SpeedKeys_HalveAndDoubleTimeScaleAndVoicePitch()
    {
        AudioSource voice = null;
        PlayerLoop.RegisterScene(0, () =>
        {
            voice = new GameObject("AudioManager").AddComponent<AudioSource>();
            new GameObject("SpeedController").AddComponent<SpeedController>().s = voice;
        });
        PlayerLoop.Boot(0);
        PlayerLoop.PressKey("q");
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal(0.5f, voice.pitch);
        PlayerLoop.PressKey("w");
        PlayerLoop.PressKey("w");
        Assert.Equal(2f, Time.timeScale);
        Assert.Equal(2f, voice.pitch);
    }
}
