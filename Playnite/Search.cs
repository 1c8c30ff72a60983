using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System;

namespace Playnite;

/// <summary>
/// Describes search support of a extension which enchances Playnite with the ability to search stuff.
/// </summary>
public class SearchSupportDescriptor : IDescriptorItem
{
    internal string Plugin { get; set; }
    internal string CustomKeyword { get; set; }

    public string Id { get; }

    public string Name { get; }

    /// <summary>
    /// Gets or sets default keyword.
    /// </summary>
    public string DefaultKeyword { get; set; }

    public SearchSupportDescriptor(string id, string name)
    {
        Id = id;
        Name = name;
    }

    public SearchSupportDescriptor(string id, string name, string defaultKeyword)
    {
        Id = id;
        Name = name;
        DefaultKeyword = defaultKeyword;
    }

    /// <summary>
    /// A whitespace-only custom keyword counts as unset, so the default keyword is used; the result
    /// is null when neither is set.
    /// </summary>
    internal string GetActiveKeyword()
    {
        if (!string.IsNullOrWhiteSpace(CustomKeyword))
        {
            return CustomKeyword;
        }
        else
        {
            return DefaultKeyword;
        }
    }
}

/// <summary>
/// Defines search context to be consumed by different Playnite search clients.
/// </summary>
[WrapClass]
public abstract class SearchContext : IAsyncDisposable
{
    /// <summary>
    /// Properties have internal setters, so only the host fills them in.
    /// </summary>
    public class GetSearchResultsArgs
    {
        /// <summary>
        /// Gets the search text executed by client.
        /// This contains the search text directly after the keyword word,
        /// for example as when "play elden ring" is typed: "elden ring".
        /// </summary>
        public string SearchTerm { get; internal set; }

        /// <summary>
        /// Gets cancellation token, activated when the search should be terminated.
        /// </summary>
        public CancellationToken CancelToken { get; internal set; }

        /// <summary>
        /// Gets whether client is configured to show game's that are marked as hidden.
        /// </summary>
        public bool ShowHiddenGames { get; internal set; }

        /// <summary>
        /// Gets whether client is configured to show uninstalled games.
        /// </summary>
        public bool ShowUninstalledGames { get; internal set; }
    }

    /// <summary>
    /// Gets or sets description of search support.
    /// Shown mainly in the settings dialog.
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Gets or sets custom hint from the extension.
    /// </summary>
    public string Hint { get; set; }

    /// <summary>
    /// Gets or sets custom label from the extension.
    /// </summary>
    public string Label { get; set; }

    /// <summary>
    /// Gets or sets delay in miliseconds between search start and query execution.
    /// </summary>
    public int Delay { get; set; }

    /// <summary>
    /// Gets or sets whether the client should automatically search as the user types the search text after the search keyword.
    /// Extension with high number of search result items should set this to false to stop the client from spamming the search
    /// operation to a extension that can't keep up with the load.
    ///
    /// Set to false when:
    /// - when search requires a web request/has expensive setup work to be done
    /// - when it can return a lot of items.
    ///
    /// When false, search results are only requested when user presses enter, and the context will have to handle
    /// some kind of search term management manually.
    /// </summary>
    public bool UseAutoSearch { get; set; }

    /// <summary>
    /// Gets or sets whether the client is allowed to cache the result items for the current search term.
    /// When true the method can always return range of last search results from client.
    /// </summary>
    public bool CacheItems { get; set; }

    /// <summary>
    /// Plugin and Id start empty rather than null and are assigned by the host after the context is
    /// created.
    /// </summary>
    internal string Plugin { get; set; } = string.Empty;

    internal string Id { get; set; } = string.Empty;

    /// <summary>
    /// Gets the search results consumable by clients.
    /// </summary>
    /// <param name="args">Search handler args.</param>
    /// <returns>
    /// Collection of items if search was successful,
    /// null if the search was unsuccessful in such way the client should open a web search instead.
    /// </returns>
    public abstract Task<ICollection<SearchItem>> GetSearchResultsAsync(GetSearchResultsArgs args);

    /// <summary>
    /// Executed when the search context is being cleaned up.
    /// </summary>
#pragma warning disable CS1998
    public virtual async ValueTask DisposeAsync() 
    {
    }
#pragma warning restore CS1998
}

/// <summary>
/// Defines a action that can be invoked on a <see cref="SearchItem"/>.
/// </summary>
[WrapClass]
public class SearchItemAction
{
    /// <summary>
    /// Gets or sets name of the action.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets async code to execute when the action is invoked.
    /// Mutually exclusive with <see cref="Action"/>.
    /// </summary>
    public Func<Task> AsyncAction { get; set; }

    /// <summary>
    /// Gets or sets code to execute when the action is invoked.
    /// Mutually exclusive with <see cref="AsyncAction"/>.
    /// </summary>
    public Action Action { get; set; }

    /// <summary>
    /// Gets or sets whether the action should be executed against primary item action,
    /// because a client may not support multiple actions per item.
    /// </summary>
    public bool IsPrimary { get; set; }

    /// <summary>
    /// Same as <see cref="IsPrimary"/> but alternative action.
    /// </summary>
    public bool IsAlternativePrimary { get; set; }

    /// <summary>
    /// Gets or sets whether the the client should close when this action is invoked.
    /// </summary>
    public bool CloseSearch { get; set; } = true;

    public SearchItemAction(string name, Func<Task> asyncAction)
    {
        Name = name;
        AsyncAction = asyncAction;
    }

    public SearchItemAction(string name, Action action)
    {
        Name = name;
        Action = action;
    }

    /// <summary>
    /// When both delegates are set, only AsyncAction runs; when neither is, invoking does nothing.
    /// </summary>
    [WrapMethod]
    internal async Task InvokeAction()
    {
        if (AsyncAction != null)
        {
            await AsyncAction();
        }
        else if (Action != null)
        {
            Action();
        }
    }
}

/// <summary>
/// Defines a action that will switch the search context.
/// </summary>
public class ContextSwitchSearchItemAction : SearchItemAction
{
    public string ContextId { get; }
    public string PluginId { get; }
    public object ContextArgs { get; }

    /// <summary>
    /// The empty action exists only to satisfy the base constructor; the switch is driven by
    /// ContextId and PluginId, and the search stays open.
    /// </summary>
    public ContextSwitchSearchItemAction(string name, string pluginId, string contextId, object contextArgs = null) : base(name, new Action(() =>
    {
    }))
    {
        this.ContextId = contextId;
        this.PluginId = pluginId;
        this.ContextArgs = contextArgs;
        this.CloseSearch = false;
    }
}

/// <summary>
/// Defines search item to be consumed by search client.
/// </summary>
public class SearchItem
{
    /// <summary>
    /// Gets or sets name of the search item.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets description of the search item.
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Gets or sets icon of the search item.
    /// </summary>
    public UIIcon Icon { get; set; }

    /// <summary>
    /// Gets or sets collection of actions which can be invoked on this item.
    /// </summary>
    public List<SearchItemAction> Actions { get; set; }

    /// <summary>
    /// This mutates the passed action by marking it primary, so sharing one action between items
    /// marks it primary in all of them.
    /// </summary>
    public SearchItem(string name, SearchItemAction primaryAction)
    {
        Name = name;
        primaryAction.IsPrimary = true;
        Actions = new List<SearchItemAction>() { primaryAction };
    }

    public SearchItem(string name, SearchItemAction primaryAction, UIIcon icon) : this(name, primaryAction)
    {
        Icon = icon;
    }

    /// <summary>
    /// The list is stored as given, with no IsPrimary flag set and no null check, so callers choose
    /// the primary action themselves.
    /// </summary>
    public SearchItem(string name, List<SearchItemAction> actions)
    {
        Name = name;
        Actions = actions;
    }

    public SearchItem(string name, List<SearchItemAction> actions, UIIcon icon)
    {
        Name = name;
        Actions = actions;
        Icon = icon;
    }
}

public class GameSearchItem : SearchItem
{
    /// <summary>
    /// Gets or sets game from the game database for this search item.
    /// </summary>
    public Game Game { get; }

    /// <summary>
    /// The game must not be null, because its name is read before the body runs; the action list
    /// starts empty.
    /// </summary>
    public GameSearchItem(Game game) : base(game.Name, [])
    {
        Game = game;
    }

    public GameSearchItem(Game game, List<SearchItemAction> actions) : base(game.Name, actions)
    {
        Game = game;
    }
}
