/*
 * Checks that a game filterer's negation flag starts from its constructor args, is toggled by its
 * single menu item and reset by ClearFilter, and raises a change for each of these.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Playnite;
using Xunit;

public class FiltererTests
{
    /// <summary>
    /// A minimal concrete filterer. Only the base class behaviour is under test, not the name rule.
    /// </summary>
    private class NameFilterer : GameFilterer
    {
        public NameFilterer(Plugin.GetGameFilterersArgs args) : base(args)
        {
        }

        public override bool Filter(FilterGameArgs args) => args.Game.Name.StartsWith("A");
    }

    [Fact]
    public async Task NegateMenuItemTogglesNegationAndClearResetsIt()
    {
        // Negated in the args becomes the starting value of IsNegated.
        var filterer = new NameFilterer(new Plugin.GetGameFilterersArgs("id") { Negated = true });
        Assert.True(filterer.IsNegated);
        var changed = new List<string>();
        filterer.PropertyChanged += (_, e) => changed.Add(e.PropertyName);

        // The menu holds a single negate item, and its checked state shows the current negation.
        var negate = Assert.Single(filterer.GetMenuItems(new GameFilterer.GetMenuItemsArgs()));
        Assert.True(negate.IsChecked);
        // Each invoke flips the flag: true to false, then back to true.
        await negate.InvokeAsync(new MenuItemImpl.InvokeAsyncArgs(negate));
        Assert.False(filterer.IsNegated);
        await negate.InvokeAsync(new MenuItemImpl.InvokeAsyncArgs(negate));
        Assert.True(filterer.IsNegated);

        filterer.ClearFilter(new GameFilterer.ClearFilterArgs());
        Assert.False(filterer.IsNegated);
        // Two toggles and one clear each raise one IsNegated change, three in all.
        Assert.Equal(new[] { "IsNegated", "IsNegated", "IsNegated" }, changed);
        // A filterer with no settings serializes to null.
        Assert.Null(filterer.SerializeSettings(new GameFilterer.SerializeSettingsArgs()));
    }
}
