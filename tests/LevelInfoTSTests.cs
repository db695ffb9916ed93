/*
 * Checks LevelInfoTS's static lookups: level numbers such as 6, 13 and 33 give scene names, a
 * scene name gives its towers, and 5, 34 or an unlisted name throw KeyNotFoundException. The
 * assembly attribute runs tests one at a time, since they share the engine's static scene and
 * prefs.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelInfoTSTests
{
    [Fact]
    public void GivesEachLevelItsNameAndTowersAndThrowsForOthers()
    {
        new GameObject("Tower Selector").AddComponent<LevelInfoTS>();

        Assert.Equal("BedroomTutorial", LevelInfoTS.GetLevelName(6));
        Assert.Equal("Kitchen1", LevelInfoTS.GetLevelName(13));
        Assert.Equal("Lawn3", LevelInfoTS.GetLevelName(33));
        Assert.Equal(new[] { "Soldier", "Penguin" }, LevelInfoTS.GetAvailableTowers("BedroomNight1"));
        List<string> kitchen = LevelInfoTS.GetAvailableTowers("Kitchen2");
        Assert.Superset(new HashSet<string>(LevelInfoTS.GetAvailableTowers("LivingRoom3")), new HashSet<string>(kitchen));
        Assert.Contains("Robot", kitchen);

        Assert.Throws<KeyNotFoundException>(() => LevelInfoTS.GetLevelName(5));
        Assert.Throws<KeyNotFoundException>(() => LevelInfoTS.GetLevelName(34));
        Assert.Throws<KeyNotFoundException>(() => LevelInfoTS.GetAvailableTowers("Attic1"));
    }
}
