/*
 * Checks the equality rules of value types: which fields compare ignoring case, which compare by
 * key alone, the tolerance on achievement rarity, and the collection helpers that accept null on
 * either side.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Playnite;
using Xunit;

public class EqualityTests
{
    [Fact]
    public void IdentifiersAndLinksIgnoreCase()
    {
        // Identifiers compare both source and value ignoring case.
        Assert.True(new ExternalIdentifier("Steam", "ABC") == new ExternalIdentifier("steam", "abc"));
        Assert.True(new ExternalIdentifier("steam", "1") != new ExternalIdentifier("steam", "2"));
        Assert.Equal(new WebLink("Home", "HTTPS://A"), new WebLink("home", "https://a"));
        // Hash codes agree for links that differ only in case, so case-insensitive equality also
        // holds in hash sets.
        Assert.Equal(new WebLink("Home", "HTTPS://A").GetHashCode(), new WebLink("home", "https://a").GetHashCode());
        Assert.False(new WebLink("home", "a") == null);
        // The == operator handles null operands without throwing.
        Assert.True((WebLink)null == null);
    }

    [Fact]
    public void ValueRecordsCompareByValue()
    {
        Assert.Equal(new GameTrackingOptions { TrackingValue = "p" }, new GameTrackingOptions { TrackingValue = "p" });
        Assert.NotEqual(new GameTrackingOptions(), new GameTrackingOptions { TrackingFrequency = 1 });
        Assert.Equal(new IconConfig("t", "p"), new IconConfig("t", "p"));
        // Icon paths compare with case, unlike links.
        Assert.NotEqual(new IconConfig("t", "p"), new IconConfig("t", "P"));
        Assert.Equal(new GameMediaFile("cover", "a"), new GameMediaFile("cover", "a"));
        Assert.False(new GameMediaFile("cover", "a").Equals(null));

        var filtering = new FilteringConfiguration { MatchAll = true, Filters = new ObservableCollection<ViewConfigFilterItem> { new ViewConfigFilterItem { FilterId = "f" } } };
        Assert.Equal(filtering, filtering.GetCopy());
        // A copy is found in a hash set holding the original, so hashing follows the filters as
        // well as MatchAll.
        Assert.Contains(filtering.GetCopy(), new HashSet<FilteringConfiguration> { filtering });
        Assert.NotEqual(filtering, new FilteringConfiguration { MatchAll = true });
    }

    [Fact]
    public void TimeToBeatDataAndComparison()
    {
        Assert.False(new TimeToBeat().HasData());
        // Any nonzero part counts as data, so (0, 0, 1) has data.
        Assert.True(new TimeToBeat(0, 0, 1).HasData());
        Assert.Equal(new TimeToBeat(1, 2, 3), new TimeToBeat(1, 2, 3));
        // Only the changed middle part is named.
        Assert.Equal(new HashSet<string> { "MainStoryAndSide" }, TimeToBeat.CompareTimeToBeats(new TimeToBeat(1, 2, 3), new TimeToBeat(1, 5, 3)));
        // Against null, all three parts count as different; two nulls have none.
        Assert.Equal(3, TimeToBeat.CompareTimeToBeats(new TimeToBeat(1, 2, 3), null).Count);
        Assert.Empty(TimeToBeat.CompareTimeToBeats(null, null));
    }

    [Fact]
    public void AchievementRarityHasATolerance()
    {
        // Rarity is compared with a tolerance: a gap of 5e-8 counts as equal, while 2e-7 below
        // counts as different.
        var achievement = new GameAchievement("game", "ach") { Rarity = 12.5 };
        var near = achievement.GetCopy();
        near.Rarity = 12.50000005;
        Assert.Equal(achievement, near);
        Assert.Empty(achievement.GetDiffProperties(near));

        near.Rarity = 12.5000002;
        Assert.NotEqual(achievement, near);
        Assert.Equal(new HashSet<string> { "Rarity" }, achievement.GetDiffProperties(near));
    }

    [Fact]
    public void DefinitionsCompareById()
    {
        // Platform definitions compare by id alone, and the id is case-sensitive.
        Assert.Equal(new PlatformDefinition("pc", "PC"), new PlatformDefinition("pc", "Windows", 6));
        Assert.NotEqual(new PlatformDefinition("pc", "PC"), new PlatformDefinition("PC", "PC"));
        // Region definitions compare by id, and names, codes and flags are ignored.
        Assert.Equal(new RegionDefinition("eu", "Europe"), new RegionDefinition("eu", "EU", 1, new HashSet<string> { "EU" }, true));
        Assert.False(new RegionDefinition("eu", "Europe").Equals(null));
    }

    [Fact]
    public void ImportablePropertiesCompareByTheirKey()
    {
        // Id properties compare by id with case, and the second value is ignored.
        Assert.Equal(new IdImportableProperty("id", "a"), new IdImportableProperty("id", "b"));
        Assert.NotEqual(new IdImportableProperty("id"), new IdImportableProperty("ID"));
        // Name and spec properties compare ignoring case.
        Assert.Equal(new NameImportableProperty("Action"), new NameImportableProperty("action"));
        Assert.Equal(new SpecImportableProperty("pc_windows"), new SpecImportableProperty("PC_WINDOWS"));
        Assert.False(new SpecImportableProperty("a").Equals(null));
    }

    [Fact]
    public void CollectionComparisonsAllowNullOnEitherSide()
    {
        // The helpers are extension methods, so they can be called on a null receiver.
        HashSet<string> noSet = null;
        List<string> noList = null;
        // Two nulls count as equal, while null against an empty collection does not.
        Assert.True(noSet.IsHashSetEqual(null));
        Assert.False(noSet.IsHashSetEqual(new HashSet<string>()));
        Assert.False(new HashSet<string>().IsHashSetEqual(null));
        Assert.True(new HashSet<string> { "a", "b" }.IsHashSetEqual(new HashSet<string> { "b", "a" }));

        Assert.True(noList.IsListEqualExact(null));
        Assert.False(new List<string>().IsListEqualExact(null));
        // The exact list check needs the same order, so { a, b } differs from { b, a }.
        Assert.False(new List<string> { "a", "b" }.IsListEqualExact(new List<string> { "b", "a" }));
        Assert.True(new List<string> { "a", "b" }.IsListEqualExact(new List<string> { "a", "b" }));

        // HasItems is false for both a null array and an empty one.
        Assert.False(((int[])null).HasItems());
        Assert.False(new int[0].HasItems());
    }
}
