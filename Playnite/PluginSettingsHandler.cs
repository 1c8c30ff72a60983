using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;

namespace Playnite;

/// <summary>
/// Provides required methods for handling plugin configurations.
/// </summary>
[WrapClass]
public abstract class PluginSettingsHandler : IAsyncDisposable
{
    /// <summary>
    /// Provides arguments for a <see cref="VerifySettingsAsync"/> call.
    /// </summary>
    public class VerifySettingsArgs
    {
    }

    /// <summary>
    /// Provides arguments for a <see cref="BeginEditAsync"/> call.
    /// </summary>
    public class BeginEditArgs
    {
    }

    /// <summary>
    /// Provides arguments for a <see cref="EndEditAsync"/> call.
    /// </summary>
    public class EndEditArgs
    {
    }

    /// <summary>
    /// Provides arguments for a <see cref="CancelEditAsync"/> call.
    /// </summary>
    public class CancelEditArgs
    {
    }
    /// <summary>
    /// Provides arguments for a <see cref="GetEditView"/> call.
    /// </summary>
    public class GetSettingsViewArgs
    {
    }

    /// <summary>
    /// Executed after verifying that currently edited plugin settings are valid.
    /// </summary>
    /// <param name="args">The arguments to execute the verification with.</param>
    /// <returns>Collection of error messages displayed to user if verification fails.</returns>
    public virtual async Task<ICollection<string>> VerifySettingsAsync(VerifySettingsArgs args)
    {
        // An empty list, not null, is what a subclass that skips verification returns; callers
        // should treat an empty collection as success.
        return new List<string>();
    }

    /// <summary>
    /// Executed before user starts editing plugin settings.
    /// </summary>
    public virtual async Task BeginEditAsync(BeginEditArgs args)
    {
        //do nothing
    }

    /// <summary>
    /// Executed when user finished editing plugin settings and saved the changes.
    /// </summary>
    public abstract Task EndEditAsync(EndEditArgs args);

    /// <summary>
    /// Executed when user finished editing plugin settings and canceled the changes.
    /// </summary>
    public virtual async Task CancelEditAsync(CancelEditArgs args)
    {
        //do nothing
    }

    /// <summary>
    /// Gets general settings view or a view with general settings only that will be displayed in the settings dialog. Use <see cref="PluginSettingsViewSection.CustomView"/> instead where possible.
    /// </summary>
    /// <returns>Settings view.</returns>
    public abstract FrameworkElement GetEditView(GetSettingsViewArgs args);

    /// <summary>
    /// Executed when the settings handler is being cleaned up.
    /// </summary>
    public virtual async ValueTask DisposeAsync()
    {
    }
}
