/*
 * Checks how ImportableFile works out FileType from a local path, a URL or a given type, and that
 * every importable constructor shown throws on blank, null, empty or malformed input.
 */
using System;
using Playnite;
using Xunit;

public class ImportableTests
{
    [Fact]
    public void FileTypeComesFromPathUrlOrGivenType()
    {
        Assert.Equal("png", new ImportableFile("cover", "/images/cover.png").FileType);
        // The query string is ignored, so "cover.jpg?w=2" gives "jpg". HasData is true here even
        // though no bytes were given.
        var url = new ImportableFile("cover", "https://example.org/img/cover.jpg?w=2");
        Assert.Equal("jpg", url.FileType);
        Assert.True(url.HasData);
        // The given type ".ico" has its leading dot dropped, giving "ico".
        var bytes = new ImportableFile("icon", ".ico", new byte[] { 1 });
        Assert.Equal("ico", bytes.FileType);
        Assert.True(bytes.HasData);
    }

    [Fact]
    public void ConstructorsRejectMissingValues()
    {
        Assert.ThrowsAny<ArgumentException>(() => new ImportableFile(" ", "a.png"));
        Assert.ThrowsAny<ArgumentException>(() => new ImportableFile("cover", ""));
        // An http address with no host must throw UriFormatException exactly, since Assert.Throws
        // does not accept subclasses.
        Assert.Throws<UriFormatException>(() => new ImportableFile("cover", "https://"));
        // An empty byte array must fail with ArgumentOutOfRangeException exactly, not just any
        // ArgumentException.
        Assert.Throws<ArgumentOutOfRangeException>(() => new ImportableFile("icon", "png", new byte[0]));
        Assert.ThrowsAny<ArgumentException>(() => new ImportableFile("icon", null, new byte[] { 1 }));
        Assert.ThrowsAny<ArgumentException>(() => new ImportableExternalIdentifier("t", "T", ""));
        Assert.ThrowsAny<ArgumentException>(() => new ImportableWebLink("t", null, "u"));
        Assert.ThrowsAny<ArgumentException>(() => new ImportableGameSession(" ", DateTimeOffset.Now, 1));
        Assert.ThrowsAny<ArgumentException>(() => new ImportableGameAchievementType("id", ""));
        Assert.ThrowsAny<ArgumentException>(() => new ImportableGameAchievementTrophy("", "n", null));
        Assert.ThrowsAny<ArgumentException>(() => new ImportableAchievements(null, null));
        Assert.ThrowsAny<ArgumentException>(() => new IdImportableProperty(" "));
        Assert.ThrowsAny<ArgumentException>(() => new NameImportableProperty(null));
        Assert.ThrowsAny<ArgumentException>(() => new SpecImportableProperty(""));
    }
}
