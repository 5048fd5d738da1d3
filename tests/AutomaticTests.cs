using System.IO;
using System.Linq;
using Lordato.Automatic;
using UnityEngine;
using Xunit;
using static Scene;

public class AutomaticTests : SceneTest
{
    private static ObjectScaler Scaler(bool disableOnEnd)
    {
        var scaler = Make<ObjectScaler>();
        scaler.maxScaleSize = Float(3f);
        scaler.scaleDuration = Float(0.5f);
        scaler.scaleOnStart = Bool(true);
        scaler.disableOnEnd = Bool(disableOnEnd);
        return scaler;
    }

    [Fact]
    public void ObjectScalerGrowsFromZeroToItsMaximum()
    {
        var scale = Scaler(false).transform;
        // 15 frames are a quarter second, halfway through the 0.5 second scale, so x should lie
        // between its start of 0 and its maximum of 3.
        Frames(15);
        Assert.InRange(scale.localScale.x, 0.5f, 2.5f);
        // y grows in step with x but only toward 1, so it stays a third of x, as the final (3, 1,
        // 3) shows.
        Assert.Equal(scale.localScale.x / 3f, scale.localScale.y, 3);
        // 45 frames in all make 0.75 seconds, past the scale duration.
        Frames(30);
        Near(new Vector3(3f, 1f, 3f), scale.localScale);
    }

    [Fact]
    public void ObjectScalerReturnsToZeroWhenDisabledOnEnd()
    {
        var scale = Scaler(true).transform;
        // With disableOnEnd set, the same 0.75 seconds end back at zero.
        Frames(45);
        Near(Vector3.zero, scale.localScale);
    }

    private static ObjectSpawner Spawner(int prefabs, int locations)
    {
        var spawner = Make<ObjectSpawner>();
        spawner.spawnOnStart = Bool(true);
        spawner.spawnLocations = Enumerable.Range(0, locations)
            .Select(x => new GameObject("Spot") { transform = { position = new Vector3(x, 0f, 0f) } }.transform).ToArray();
        spawner.objectsToSpawn.AddRange(Enumerable.Range(0, prefabs).Select(i => new GameObject("Item " + i)));
        return spawner;
    }

    private static GameObject[] Clones() => Host.Objects.Where(o => o.name.EndsWith("(Clone)")).ToArray();

    [Fact]
    public void ObjectSpawnerCopiesEveryPrefabToItsOwnLocation()
    {
        var spawner = Spawner(3, 3);
        Frames(1);
        Assert.Empty(spawner.objectsToSpawn);
        // The order of spawning is not asserted, so names and positions are sorted before
        // comparing; the positions 0, 1 and 2 are the three locations.
        Assert.Equal(new[] { "Item 0(Clone)", "Item 1(Clone)", "Item 2(Clone)" }, Clones().Select(c => c.name).OrderBy(n => n));
        Assert.Equal(new[] { 0f, 1f, 2f }, Clones().Select(c => c.transform.position.x).OrderBy(x => x));
    }

    [Fact]
    public void ObjectSpawnerSpawnsNothingWithMorePrefabsThanLocations()
    {
        var spawner = Spawner(3, 2);
        var log = new StringWriter();
        // The warning is expected on standard output, so redirecting Console.Out captures it.
        System.Console.SetOut(log);
        Frames(1);
        Assert.Contains("There are more objects to spawn than spawn locations!", log.ToString());
        // With more prefabs than locations nothing is spawned, and the list is left as it was.
        Assert.Equal(3, spawner.objectsToSpawn.Count);
        Assert.Empty(Clones());
    }
}
