/*
 * Checks the scene's bullet-impact pool objects over simulated time: the impact sound and sparks
 * present after the first frame, and the copies of the music spawner. Each test finds the objects
 * by type and advances the clock with EngineHost.Run. It then reads active flags, playing state
 * and the despawn lines the pool logs, counted through CountLogged.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The example's PoolBulletPlayer with the audio spawner and its music, the
/// particle spawner and the two impact effects that return by themselves.</summary>
public class PoolsTests : World
{
    private static AudioSource[] Music()
    {
        // Matching on the clip name keeps the impact sound's source out, so only music copies
        // count; the result is empty once none exist.
        return Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>().Where(s => s.clip != null && s.clip.name == "music").ToArray();
    }

    [Fact]
    public void SpawnersAndImpactEffectsGoThroughThePool()
    {
        var sound = Object.FindObjectOfType<AudioImpactAutoDestroy>().GetComponent<AudioSource>();
        var sparks = Object.FindObjectOfType<BulletImpactEffect>();
        Assert.True(sound.isPlaying);
        Assert.InRange(sound.pitch, 0.7f, 1.4f);
        Assert.True(sparks.emits[0].isPlaying);
        Assert.True(Music().Single().isPlaying);

        // At 0.4 s the sparks are already back in the pool while the sound object stays active but
        // silent; by 0.6 s it is despawned too, each once.
        EngineHost.Run(0.4f);
        Assert.False(sparks.gameObject.activeSelf);
        Assert.True(sound.gameObject.activeSelf);
        Assert.False(sound.isPlaying);

        EngineHost.Run(0.2f);
        Assert.False(sound.gameObject.activeSelf);
        Assert.Equal(1, CountLogged("despawns ImpactSound(Clone)"));
        Assert.Equal(1, CountLogged("despawns Sparks(Clone)"));
    }

    [Fact]
    public void SpawnedAgainTheImpactEmitsAgain()
    {
        var sparks = Object.FindObjectOfType<BulletImpactEffect>();
        EngineHost.Run(0.4f);
        Assert.False(sparks.emits[0].enableEmission);

        EngineHost.Run(0.7f);
        Assert.True(sparks.emits[0].enableEmission);
    }

    [Fact]
    public void MusicSequenceLeavesTheSecondAndThirdCopiesSpawned()
    {
        // The music copy from the start is gone by 2.1 s and a new one plays by 3.1 s; by 9.1 s
        // two silent copies remain and one despawn is logged.
        EngineHost.Run(2.1f);
        Assert.Empty(Music());

        EngineHost.Run(1);
        Assert.True(Music().Single().isPlaying);

        EngineHost.Run(6);
        var left = Music();
        Assert.Equal(2, left.Length);
        Assert.DoesNotContain(left, s => s.isPlaying);
        Assert.Equal(1, CountLogged("despawns Music(Clone)"));
    }
}
