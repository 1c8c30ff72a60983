/*
 * Tests check how menu items, search items and actions, notifications and sidebar items run the
 * action given to their constructor, whether that action is sync or async, and what happens when
 * there is none. Menu items are also checked for children, which come either from a fixed list or
 * from a callback.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Playnite;
using Xunit;

public class ActionTests
{
    [Fact]
    public async Task MenuItemsInvokeTheirActionAndListChildren()
    {
        // The sync callback records the args it received, so the test can check that InvokeAsync
        // passes the args object through.
        MenuItemImpl.InvokeAsyncArgs seen = null;
        var sync = new MenuItemImpl("Sync", args => { seen = args; });
        await sync.InvokeAsync(new MenuItemImpl.InvokeAsyncArgs(sync));
        Assert.Same(sync, seen.Item);

        var calls = 0;
        // Task.Yield makes the action truly asynchronous; calls is 1 afterward only if InvokeAsync
        // awaits the returned task.
        var async = new MenuItemImpl("Async", async _ => { await Task.Yield(); calls++; });
        await async.InvokeAsync(new MenuItemImpl.InvokeAsyncArgs(async));
        Assert.Equal(1, calls);

        // An item built with only a name has no action, and invoking it, even with null args,
        // still completes without throwing.
        await new MenuItemImpl("Nothing").InvokeAsync(null);

        var source = new List<MenuItemImpl> { sync };
        var parent = new MenuItemImpl("Parent", source);
        // The item is added to the source list after the parent is built, yet Children still holds
        // one item, so the parent keeps its own copy of the list.
        source.Add(async);
        Assert.Single(parent.Children);
        // An item with a fixed child list returns null from GetChildren; only a callback-backed
        // item builds children there.
        Assert.Null(parent.GetChildren(new MenuItemImpl.GetChildrenArgs()));

        // The callback runs on GetChildren and its array becomes the children, so the count is 2.
        var dynamic = new MenuItemImpl("Dynamic", _ => new[] { sync, async });
        Assert.Equal(2, dynamic.GetChildren(new MenuItemImpl.GetChildrenArgs()).Count());
    }

    [Fact]
    public async Task SearchItemsAndActions()
    {
        var ran = new List<string>();
        var primary = new SearchItemAction("Open", () => ran.Add("sync"));
        var item = new SearchItem("Item", primary);
        // A search item made with a single action marks that action as primary.
        Assert.True(item.Actions.Single().IsPrimary);
        await primary.InvokeAction();

        var asyncAction = new SearchItemAction("Async", async () => { await Task.Yield(); ran.Add("async"); });
        await asyncAction.InvokeAction();
        // The order "sync", "async" shows that each InvokeAction finished before the next line
        // ran.
        Assert.Equal(new[] { "sync", "async" }, ran);

        var contextSwitch = new ContextSwitchSearchItemAction("Switch", "plugin", "context");
        // A context-switch action leaves the search open, and invoking it completes without a
        // callback.
        Assert.False(contextSwitch.CloseSearch);
        await contextSwitch.InvokeAction();

        var descriptor = new SearchSupportDescriptor("id", "Name", "kw");
        // With no custom keyword, the descriptor's own keyword "kw" is active.
        Assert.Equal("kw", descriptor.GetActiveKeyword());
        descriptor.CustomKeyword = "mine";
        Assert.Equal("mine", descriptor.GetActiveKeyword());
        // A whitespace-only custom keyword does not count, so the active keyword falls back to
        // "kw".
        descriptor.CustomKeyword = " ";
        Assert.Equal("kw", descriptor.GetActiveKeyword());
    }

    [Fact]
    public async Task NotificationsInvokeTheirAction()
    {
        var calls = 0;
        await new NotificationMessage("id", "text", default, () => calls++).InvokeAsync();
        await new NotificationMessage("id", "text", default, async () => { await Task.Yield(); calls += 10; }).InvokeAsync();
        await new NotificationMessage("id", "text", default).InvokeAsync();
        // 1 from the sync action plus 10 from the async one gives 11; the message with no action
        // adds nothing.
        Assert.Equal(11, calls);
    }

    [Fact]
    public async Task SidebarItemDisposesThroughItsAction()
    {
        BasicSidebarItem.DisposeArgs seen = null;
        // The explicit ClickArgs parameter type picks the sync constructor overload, because the
        // first lambda alone would be ambiguous.
        var item = new BasicSidebarItem(null, (BasicSidebarItem.ClickArgs _) => { }, args => { seen = args; });
        await item.DisposeAsync();
        // The dispose action receives args whose SidebarItem is the item being disposed.
        Assert.Same(item, seen.SidebarItem);

        var asyncItem = new BasicSidebarItem(null, _ => Task.CompletedTask, async args => { await Task.Yield(); seen = args; });
        await asyncItem.DisposeAsync();
        Assert.Same(asyncItem, seen.SidebarItem);
    }
}
