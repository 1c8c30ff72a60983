/*
 * Tests that GetCopy on games, actions, records and view configurations gives a copy that compares
 * equal, with no mutable member shared with the source. They also check that GetDiffProperties
 * names exactly the properties that differ. Each test copies an object, checks that the diff is
 * empty, changes the copy, and then checks both the diff and that the original is unchanged.
 * Action diffs are also checked to throw when the two objects are of different kinds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Playnite;
using Xunit;

public class CopyAndDiffTests
{
    /// <summary>
    /// Fills each kind of mutable Game member (sets, lists, observable collections of objects,
    /// nested objects, partial date), so a shallow copy would show up as shared state.
    /// </summary>
    private static Game MakeGame()
    {
        return new Game("Game")
        {
            ReleaseDate = PartialDate.Deserialize("2020-05"),
            GenreIds = new HashSet<string> { "g1", "g2" },
            GameActionIds = new List<string> { "a1", "a2" },
            ExternalIdentifiers = new ObservableCollection<ExternalIdentifier> { new ExternalIdentifier("steam", "10") },
            Links = new ObservableCollection<WebLink> { new WebLink("home", "https://example.org") },
            MediaFiles = new ObservableCollection<GameMediaFile> { new GameMediaFile("cover", "c.png") },
            TimeToBeat = new TimeToBeat(1, 2, 3)
        };
    }

    [Fact]
    public void GameCopyIsEqualAndSharesNoMutableMember()
    {
        var game = MakeGame();
        var copy = game.GetCopy();
        Assert.Empty(game.GetDiffProperties(copy));

        // Each line changes the copy in place or replaces a member, one change per diff-tracked
        // property.
        copy.GenreIds.Add("g3");
        copy.GameActionIds.Reverse();
        copy.ExternalIdentifiers[0].IdValue = "11";
        copy.Links.Clear();
        copy.MediaFiles[0].Path = "d.png";
        copy.TimeToBeat.MainStory = 5;
        copy.ReleaseDate = PartialDate.Deserialize("2020-06");
        copy.Name = "Other";

        // Each change is reported under its property name, and the order of the expected set does
        // not matter.
        Assert.Equal(
            new HashSet<string> { "GenreIds", "GameActionIds", "ExternalIdentifiers", "Links", "MediaFiles", "TimeToBeat", "ReleaseDate", "Name" },
            game.GetDiffProperties(copy));
        // The original's list and nested identifier keep their values, so the copy holds its own
        // lists and its own element objects.
        Assert.Equal(new[] { "a1", "a2" }, game.GameActionIds);
        Assert.Equal("10", game.ExternalIdentifiers[0].IdValue);
    }

    [Fact]
    public void GameDiffComparesIdSetsAsSetsAndNullsAsDifferent()
    {
        var game = MakeGame();
        var other = game.GetCopy();
        // Id sets compare as sets, so the same ids in another order give no difference.
        other.GenreIds = new HashSet<string> { "g2", "g1" };
        Assert.Empty(game.GetDiffProperties(other));

        other.GenreIds = null;
        other.GameActionIds = null;
        // A null set against a filled one counts as a difference.
        Assert.Equal(new HashSet<string> { "GenreIds", "GameActionIds" }, game.GetDiffProperties(other));
        // A game whose id sets are null copies to another game with null sets, and the two compare
        // equal.
        Assert.Empty(other.GetDiffProperties(other.GetCopy()));
    }

    [Fact]
    public void SimpleRecordsNameTheirDifferences()
    {
        var note = new GameNote("id", "text", default);
        var noteCopy = note.GetCopy();
        noteCopy.Text = "changed";
        Assert.Equal(new HashSet<string> { "Text" }, note.GetDiffProperties(noteCopy));

        var platform = new Platform("p", "PC") { SpecificationId = "pc" };
        var platformCopy = platform.GetCopy();
        platformCopy.Name = "Windows";
        Assert.Equal(new HashSet<string> { "Name" }, platform.GetDiffProperties(platformCopy));

        var relation = new GameRelation { PrimaryGame = "a", LinkedGames = new HashSet<string> { "b" } };
        var relationCopy = relation.GetCopy();
        // Adding to the copy's LinkedGames leaves the original with one item, so the set is
        // copied, not shared.
        relationCopy.LinkedGames.Add("c");
        Assert.Single(relation.LinkedGames);
        Assert.Equal(new HashSet<string> { "LinkedGames" }, relation.GetDiffProperties(relationCopy));

        var session = new GameSession("g", "lib", "s") { Length = 10 };
        var sessionCopy = session.GetCopy();
        Assert.Empty(session.GetDiffProperties(sessionCopy));
        sessionCopy.Length = 20;
        Assert.Equal(new HashSet<string> { "Length" }, session.GetDiffProperties(sessionCopy));
    }

    [Fact]
    public void GameActionsDiffByKindAndRefuseAnotherKind()
    {
        // Declared as the base type: GetCopy keeps the runtime FileGameAction type.
        GameAction file = new FileGameAction { Name = "Run", Path = "game.exe" };
        var copy = file.GetCopy();
        Assert.IsType<FileGameAction>(copy);
        Assert.Empty(file.GetDiffProperties(copy));
        ((FileGameAction)copy).TrackingOptions.TrackingValue = "proc";
        Assert.Equal(new HashSet<string> { "TrackingOptions" }, file.GetDiffProperties(copy));
        Assert.Null(((FileGameAction)file).TrackingOptions.TrackingValue);

        // Comparing actions of different kinds throws a plain Exception in either direction.
        Assert.Throws<Exception>(() => file.GetDiffProperties(new UrlGameAction()));
        Assert.Throws<Exception>(() => new ScriptGameAction().GetDiffProperties(file));
    }

    [Fact]
    public void AppActionsDiffByKindAndRefuseAnotherKind()
    {
        AppAction script = new ScriptAppAction { Script = "echo", Icon = new IconConfig(IconConfig.NerdFontIconType, "x") };
        var copy = script.GetCopy();
        Assert.Empty(script.GetDiffProperties(copy));
        // Changing the copy's icon path does not touch the original, and the diff reports it as
        // "Icon".
        copy.Icon.Path = "y";
        Assert.Equal(new HashSet<string> { "Icon" }, script.GetDiffProperties(copy));
        Assert.Throws<Exception>(() => script.GetDiffProperties(new FileAppAction()));
    }

    [Fact]
    public void ViewConfigurationCopiesItsFilteringDeeply()
    {
        var config = new ViewConfiguration("view")
        {
            SortByField = BuiltInGameDataId.Name,
            GamesViewType = DesktopView.List,
            Filtering = new FilteringConfiguration
            {
                Filters = new ObservableCollection<ViewConfigFilterItem> { new ViewConfigFilterItem { FilterId = "f" } }
            }
        };
        var copy = config.GetCopy();
        Assert.Empty(config.GetDiffProperties(copy));

        // The nested filter item is copied too, so negating it in the copy leaves the original
        // false.
        copy.Filtering.Filters[0].Negated = true;
        Assert.False(config.Filtering.Filters[0].Negated);
        Assert.Equal(new HashSet<string> { "Filters" }, config.Filtering.GetDiffProperties(copy.Filtering));
        // The same change shows as "Filters" on the filtering object and as "Filtering" one level
        // up on the view.
        Assert.Equal(new HashSet<string> { "Filtering" }, config.GetDiffProperties(copy));
    }
}
