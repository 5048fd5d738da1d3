using System.Linq;
using Lordato.Audio;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;
using static Scene;

public class AudioTests : SceneTest
{
    private static SFXPool Pool(int size)
    {
        var pool = Make<SFXPool>();
        pool.initialPoolSize = Int(size);
        // Without this frame the pool has not built its objects yet, and Pooled would find none.
        Frames(1);
        return pool;
    }

    private static AudioFXObject[] Pooled() => Host.Objects.Select(o => o.GetComponent<AudioFXObject>()).Where(o => o != null).ToArray();

    private static SFXPoolData Sound()
    {
        var sound = Make<SFXPoolData>();
        sound.spawnTransform = sound.transform;
        sound.audioClip = Silence("Rustle", 0.5f);
        return sound;
    }

    [Fact]
    public void SFXPoolPlaysARequestOnAFreeObjectThatFreesItselfWhenDone()
    {
        var pool = Pool(2);
        var pooled = Pooled();
        // The pool numbers its objects from 1 and keeps them inactive under one shared parent
        // until a request claims one.
        Assert.Equal(new[] { "AudioFXObject_1", "AudioFXObject_2" }, pooled.Select(o => o.gameObject.name));
        Assert.All(pooled, o => Assert.False(o.gameObject.activeSelf));
        Assert.Single(pooled.Select(o => o.transform.parent).Distinct());

        var sound = Sound();
        sound.spawnTransform.position = new Vector3(1f, 2f, 3f);
        sound.sourceVolume = 0.5f;
        pool.GetAudioObject(sound);
        var source = pooled[0].audioSource;
        // The first free object takes the request's clip and volume and starts playing at the
        // spawn point.
        Assert.Equal((sound.audioClip, 0.5f, true), (source.clip, source.volume, source.isPlaying));
        Near(sound.spawnTransform.position, pooled[0].transform.position);
        // 40 frames are about 0.67 seconds, past the 0.5 passed to Silence, so the object should
        // have turned itself off by now.
        Frames(40);
        Assert.False(pooled[0].gameObject.activeSelf);
    }

    [Fact]
    public void SFXPoolReusesFreedObjectsGrowsWhenFullAndKeepsAnEarlierMixerGroup()
    {
        var pool = Pool(1);
        var sound = Sound();
        sound.audioMixer = new AudioMixerGroup();
        pool.GetAudioObject(sound);
        // The single object has finished here, so the next request reuses it and the one after
        // finds nothing free and has to grow the pool.
        Frames(40);
        var group = sound.audioMixer;
        // A null mixer on the later requests must leave the group set by the first request in
        // place, as the last assertion checks.
        sound.audioMixer = null;
        pool.GetAudioObject(sound);
        pool.GetAudioObject(sound);

        var pooled = Pooled();
        // Growing keeps the numbering going, giving _2 rather than a second _1.
        Assert.Equal(new[] { "AudioFXObject_1", "AudioFXObject_2" }, pooled.Select(o => o.gameObject.name));
        Assert.All(pooled, o => Assert.True(o.gameObject.activeSelf));
        Assert.Same(group, pooled[0].audioSource.outputAudioMixerGroup);
    }

    [Fact]
    public void AudioPlayerCrossFadesToTheFreeSourceAndBack()
    {
        var music = new GameObject("Music");
        music.AddComponent<AudioSource>();
        var player = music.AddComponent<AudioPlayer>();
        AudioObject first = Theme("First"), second = Theme("Second"), third = Theme("Third");
        player.AudioObjects[0] = first;
        player.backgroundAudioFadeDuration = Float(0.5f);
        // The first frame starts AudioObjects[0] on the first source; the assertions below show
        // the player also has a second source by then, and the fades alternate between the two.
        Frames(1);
        var sources = player.GetComponents<AudioSource>();
        Assert.Equal((first.clip, 0.8f, true), (sources[0].clip, sources[0].volume, sources[0].isPlaying));

        player.PlayBackgroundMusic(second);
        // 120 frames are two seconds, well past the 0.5 second fade set above, so the fade onto
        // the free second source has finished and the first source has stopped.
        Frames(120);
        Assert.Equal((second.clip, true, false, 0.8f), (sources[1].clip, sources[1].isPlaying, sources[0].isPlaying, sources[1].volume));
        player.PlayBackgroundMusic(third);
        // The third theme goes back onto the first source, which is free again; 90 frames are 1.5
        // seconds.
        Frames(90);
        Assert.Equal((third.clip, true, false), (sources[0].clip, sources[0].isPlaying, sources[1].isPlaying));
    }
}
