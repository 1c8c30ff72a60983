using System;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Playnite;

/// <summary>
/// Provides properties and methods for all plugin data presenters.
/// </summary>
[WrapClass]
public abstract partial class PluginGameDataPresenter : ObservableObject, IAsyncDisposable
{
    /// <summary>
    /// Gets a whether the presenter is loaded in fullscreen and desktop details view.
    /// </summary>
    public bool IsLoadedInDetailsView { get; internal set; }

    /// <summary>
    /// Gets a whether the presenter is currently selected in the details view.
    /// </summary>
    public bool IsSelected { get; internal set; }

    /// <summary>
    /// These argument types carry no data yet, so new members can be added later without changing
    /// the override signatures.
    /// </summary>
    public class LoadedInDetailsViewArgs { }
    public class UnloadedInDetailsViewArgs { }
    public class SelectedArgs { }
    public class DeselectedArgs { }

    /// <summary>
    /// Executed when the game presenter has been loaded in desktop or fullscreen details view.
    /// Always executed after the <see cref="IDataPresenterPlugin.GetPresenter(IGame)"/> method.
    /// </summary>
    /// <param name="args">Callback args.</param>
    /// <remarks> PERFORMANCE WARNING! You probably don't want to use this because of specific behavior of Playnite views. This might be triggered even without user explicitly going
    /// into the data. Details views need to pre-load some data to properly calculate item's size - while this helps with the initial loading of details view,
    /// it may trigger when not needed. As such, if you plan on only processing the data when it's shown, you want to use the Selected event instead.</remarks>
    public virtual void LoadedInDetailsView(LoadedInDetailsViewArgs args)
    {
    }

    /// <summary>
    /// Executed when the game presenter has been unloaded from desktop or fullscreen details view.
    /// </summary>
    /// <param name="args">Callback args.</param>
    public virtual void UnloadedInDetailsView(UnloadedInDetailsViewArgs args)
    {
    }

    /// <summary>
    /// Executed after data presenter has been selected in the details view.
    /// </summary>
    /// <param name="args">Callback args.</param>
    public virtual void Selected(SelectedArgs args)
    {
    }

    /// <summary>
    /// Executed when the data presenter data presenter gets deselected in the details view.
    /// </summary>
    /// <param name="args">Callback args.</param>
    public virtual void Deselected(DeselectedArgs args)
    {
    }

    /// <summary>
    /// Executed when the presenter is being cleaned up.
    /// </summary>
    public virtual async ValueTask DisposeAsync()
    {
    }
}
