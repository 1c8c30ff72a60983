using CommunityToolkit.Mvvm.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows;
using System.Collections.Generic;
using System;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Playnite;

/// <summary>
/// Describes a extension sidebar item.
/// </summary>
public class SidebarItemDescriptor : IDescriptorItem
{
    internal string Plugin { get; set; }

    public string Id { get; }

    public string Name { get; }

    /// <summary>
    /// Gets or sets name of the section where this sidebar item will appear by default
    /// if the user drags it across to the other side.
    /// </summary>
    public string Section { get; set; } = "";

    /// <summary>
    /// Gets or sets suggested position where the items will appear by default when extension is first installed. 
    /// </summary>
    public SideBarPosition SuggestedPosition { get; set; } = SideBarPosition.Left;

    /// <summary>
    /// Gets or sets supported sides where this item can be placed.
    /// </summary>
    public SideBarPosition SupportedPositions { get; set; } = SideBarPosition.All;

    public SidebarItemDescriptor(string id, string name)
    {
        Id = id;
        Name = name;
    }

    public SidebarItemDescriptor(string id, string name, string section)
    {
        Id = id;
        Name = name;
        Section = section;
    }

    /// <summary>
    /// Copies every settable property including the internal Plugin, so a copy stays tied to the
    /// same extension.
    /// </summary>
    public SidebarItemDescriptor GetCopy()
    {
        return new SidebarItemDescriptor(Id, Name)
        {
            SupportedPositions = SupportedPositions,
            SuggestedPosition = SuggestedPosition,
            Section = Section,
            Plugin = Plugin
        };
    }

    public override string ToString()
    {
        return Id + ": " + Name;
    }
}

/// <summary>
/// Defines a extension sidebar item.
/// </summary>
[WrapClass]
public abstract partial class SidebarItem : ObservableObject, IAsyncDisposable
{
    public class ClickAsyncArgs
    {
        /// <summary>
        /// Gets container object of the item itself.
        /// </summary>
        public FrameworkElement Container { get; }

        /// <summary>
        /// Gets button args of the click action itself.
        /// </summary>
        public MouseButtonEventArgs ButtonArgs { get; }

        /// <summary>
        /// Gets the position of the sidebar item.
        /// </summary>
        public SideBarPosition Position { get; }

        public ClickAsyncArgs(FrameworkElement container, MouseButtonEventArgs buttonArgs, SideBarPosition position)
        {
            Container = container;
            ButtonArgs = buttonArgs;
            Position = position;
        }

        public ClickAsyncArgs(ClickAsyncArgs args)
        {
            Container = args.Container;
            ButtonArgs = args.ButtonArgs;
            Position = args.Position;
        }
    }

    [ObservableProperty]
    private UIIcon icon;

    [ObservableProperty]
    private string tooltip;

    /// <summary>
    /// Items start visible.
    /// </summary>
    [ObservableProperty]
    private bool visible = true;

    /// <summary>
    /// Gets or sets whether to call <see cref="ClickAsync(ClickAsyncArgs)"/> when the item is clicked
    /// or to use defined popups in the <see cref="BasicSidebarItem"/>.
    /// </summary>
    public bool UseDefaultItemStyling { get; set; } = true;

    /// <summary>
    /// Creates new instance of <see cref="SidebarItem"/>.
    /// </summary>
    public SidebarItem()
    {
       
    }

    /// <summary>
    /// Executed when clicking the item. Use <see cref="BasicSidebarItem"></see> instead.
    /// </summary>
    /// <param name="args">Event args</param>
    public virtual async Task ClickAsync(ClickAsyncArgs args)
    {
    }

    /// <summary>
    /// Executed when the sidebar item is being disposed.
    /// </summary>
    public virtual async ValueTask DisposeAsync() 
    {
    }
}

[WrapClass]
public class SidebarItemPopup
{
    /// <summary>
    /// Defaults to true, so the menu getter is presumably called once and its items reused unless
    /// this is turned off.
    /// </summary>
    public bool CacheMenuItems { get; set; } = true;

    public class GetMenuItemsArgs
    {
    }

    /// <summary>
    /// Each constructor sets only one of Popup, Menu or MenuItemsGetter; the others stay null.
    /// </summary>
    public Func<GetMenuItemsArgs, List<MenuItemImpl>> MenuItemsGetter { get; }

    public ContextMenu Menu { get; set; }
    public Popup Popup { get; set; }

    public SidebarItemPopup(Popup popup)
    {
        this.Popup = popup;
    }

    public SidebarItemPopup(Func<GetMenuItemsArgs, List<MenuItemImpl>> menuItemsGetter)
    {
        this.MenuItemsGetter = menuItemsGetter;
    }

    public SidebarItemPopup(ContextMenu menu)
    {
        this.Menu = menu;
    }

    [WrapMethod]
    public List<MenuItemImpl> GetMenuItems(GetMenuItemsArgs args)
    {
        // Returns null when the popup was built from a Popup or ContextMenu rather than a getter.
        return MenuItemsGetter?.Invoke(args);
    }
}

public class BasicSidebarItem : SidebarItem
{
    public class ClickArgs : ClickAsyncArgs
    {
        public BasicSidebarItem SidebarItem { get; }

        public ClickArgs(BasicSidebarItem sidebarItem, ClickAsyncArgs args) : base(args)
        {
            this.SidebarItem = sidebarItem;
        }
    }

    public class DisposeArgs
    {
        public SidebarItem SidebarItem { get; }

        public DisposeArgs(SidebarItem sidebarItem)
        {
            this.SidebarItem = sidebarItem;
        }
    }

    private readonly Action<ClickArgs> clickAction;
    private readonly Action<DisposeArgs> disposeAction;
    private readonly Func<ClickArgs, Task> clickActionAsync;
    private readonly Func<DisposeArgs, Task> disposeActionAsync;

    public SidebarItemPopup LeftClickPopup { get; }
    public SidebarItemPopup RightClickPopup { get; }

    /// <summary>
    /// The async constructor leaves the sync delegates null, so ClickAsync falls through to the
    /// async branch.
    /// </summary>
    public BasicSidebarItem(UIIcon icon, Func<ClickArgs, Task> clickAction, Func<DisposeArgs, Task> disposeAction = null, SidebarItemPopup rightClickPopup = null, string tooltip = null)
    {
        Icon = icon;
        Tooltip = tooltip;
        RightClickPopup = rightClickPopup;

        clickActionAsync = clickAction;
        disposeActionAsync = disposeAction;
    }

    public BasicSidebarItem(UIIcon icon, Action<ClickArgs> clickAction, Action<DisposeArgs> disposeAction = null, SidebarItemPopup rightClickPopup = null, string tooltip = null)
    {
        Icon = icon;
        Tooltip = tooltip;
        RightClickPopup = rightClickPopup;

        this.clickAction = clickAction;
        this.disposeAction = disposeAction;
    }

    /// <summary>
    /// No click delegate is set here, so ClickAsync does nothing and only the popups react.
    /// </summary>
    public BasicSidebarItem(UIIcon icon, SidebarItemPopup leftClickPopup, SidebarItemPopup rightClickPopup = null, string tooltip = null)
    {
        Icon = icon;
        Tooltip = tooltip;

        LeftClickPopup = leftClickPopup;
        RightClickPopup = rightClickPopup;
    }

    public BasicSidebarItem(UIIcon icon, SidebarItemPopup leftClickPopup, SidebarItemPopup rightClickPopup, Func<DisposeArgs, Task> disposeAction, string tooltip)
    {
        Icon = icon;
        Tooltip = tooltip;

        LeftClickPopup = leftClickPopup;
        RightClickPopup = rightClickPopup;
        disposeActionAsync = disposeAction;
    }

    public BasicSidebarItem(UIIcon icon, SidebarItemPopup leftClickPopup, SidebarItemPopup rightClickPopup, Action<DisposeArgs> disposeAction, string tooltip)
    {
        Icon = icon;
        Tooltip = tooltip;

        LeftClickPopup = leftClickPopup;
        RightClickPopup = rightClickPopup;
        this.disposeAction = disposeAction;
    }

    public override async Task ClickAsync(ClickAsyncArgs args)
    {
        var clickArgs = new ClickArgs(this, args);
        // The sync delegate takes priority; a new ClickArgs wraps the host args and this item on
        // every click.
        if (clickAction != null)
        {
            clickAction(clickArgs);
        }
        else if (clickActionAsync != null)
        {
            await clickActionAsync(clickArgs);
        }
    }

    public override async ValueTask DisposeAsync()
    {
        var disposeArgs = new DisposeArgs(this);
        // Same priority as clicking: the sync dispose action wins, and with neither set disposal
        // is a no-op.
        if (disposeAction != null)
        {
            disposeAction(disposeArgs);
        }
        else if (disposeActionAsync != null)
        {
            await disposeActionAsync(disposeArgs);
        }
    }
}
