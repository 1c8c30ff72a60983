/*
 * Checks how Game property names map to built-in data ids and which id strings count as built in.
 */
using Playnite;
using Xunit;

public class BuiltInGameDataIdTests
{
    [Fact]
    public void PropertyNamesMapToDataIds()
    {
        // Property names and data ids can differ, so EnableSystemHdr maps to HdrSupportEnabled.
        Assert.Equal(BuiltInGameDataId.HdrSupportEnabled, BuiltInGameDataId.PropertyNameToDataId(nameof(Game.EnableSystemHdr)));
        Assert.Equal(BuiltInGameDataId.Genres, BuiltInGameDataId.PropertyNameToDataId(nameof(Game.GenreIds)));
        // A name with no mapping gives null rather than throwing.
        Assert.Null(BuiltInGameDataId.PropertyNameToDataId("Unknown"));
        Assert.True(BuiltInGameDataId.IsBuildInData(BuiltInGameDataId.Name));
        Assert.False(BuiltInGameDataId.IsBuildInData("plugin.Name"));
        // Ids with a dotted prefix, even "playnite.", are not recognized as built in.
        Assert.False(BuiltInGameDataId.IsBuildInData("playnite.Name"));
    }
}
