using System.Threading.Tasks;
using System;
using System.Windows;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Playnite;

public class OpenWindowViewAsyncArgs(
    WindowViewModel viewModel,
    FrameworkElement view,
    WindowCreationOptions windowOptions,
    Window owner
)
{
    public FrameworkElement View { get; set; } = view;

    public WindowCreationOptions WindowOptions { get; set; } = windowOptions;

    public WindowViewModel ViewModel { get; set; } = viewModel;

    public Window Owner { get; set; } = owner;
}

/// <summary>
/// Provides base properties for a WPF window view model.
/// </summary>
[WrapClass]
public abstract partial class WindowViewModel : ObservableObject
{
    public class DisposeViewAsyncArgs
    {
    }

    public class ViewOpenedArgs
    {
    }

    public class ViewClosingArgs(System.ComponentModel.CancelEventArgs cancelArgs)
    {
        public System.ComponentModel.CancelEventArgs CancellationArgs { get; } = cancelArgs;
    }

    public class ViewStateChangedArgs
    {
    }

    public class ViewClosed
    {
    }

    public class ViewDeactivatedArgs
    {
    }

    public class ViewActivated
    {
    }

    /// <summary>
    /// Both are set by the host that opens the window; until then WindowHost is null and closing
    /// does nothing.
    /// </summary>
    internal Func<Task> CloseViewCallback;
    internal Func<Window> WindowHostGetter;

    /// <summary>
    /// Gets a host of the current window.
    /// </summary>
    public Window WindowHost => WindowHostGetter?.Invoke();

    /// <summary>
    /// Gets a result from window that can be retrieved byt the caller when window is closed by using <see cref="CloseViewResultAsync(object)"/>.
    /// </summary>
    public object Result { get; set; }

    /// <summary>
    /// Executed when the window is being disposed. Use this to cleanup any objects created in the view model.
    /// </summary>
    /// <param name="args">View close args.</param>
    public virtual async ValueTask DisposeViewAsync(DisposeViewAsyncArgs args)
    {
    }

    /// <summary>
    /// Executed after the window has been opened.
    /// </summary>
    /// <param name="args">Method arguments.</param>
    public virtual async Task ViewOpenedAsync(ViewOpenedArgs args)
    {
    }

    /// <summary>
    /// Executed prior window is about to be closed, but before is closed.
    /// </summary>
    /// <param name="args">Method arguments.</param>
    public virtual async Task ViewClosingAsync(ViewClosingArgs args)
    {
    }

    /// <summary>
    /// Executed when the window state changes. State can be retrieved from View's WindowState property.
    /// </summary>
    /// <param name="args">Method arguments.</param>
    public virtual async Task ViewStateChangedAsync(ViewStateChangedArgs args)
    {
    }

    /// <summary>
    /// Executed after the window has been closed.
    /// </summary>
    /// <param name="args">Method arguments.</param>
    public virtual async Task ViewClosedAsync(ViewClosed args)
    {
    }

    /// <summary>
    /// Executed after the window has been deactivated (closed, clicked out).
    /// </summary>
    /// <param name="args">Method arguments.</param>
    public virtual async Task ViewDeactivatedAsync(ViewDeactivatedArgs args)
    {
    }

    /// <summary>
    /// Executed after the window has been activated (opened, clicked in).
    /// </summary>
    /// <param name="args">Method arguments.</param>
    public virtual async Task ViewActivatedAsync(ViewActivated args)
    {
    }

    /// <summary>
    /// Closes the window with a defined result which can be retrieved by the caller.
    /// </summary>
    /// <param name="result">Result to return.</param>
    public async Task CloseViewResultAsync(object result)
    {
        // Result must be assigned before closing so it is already in place once the close callback
        // returns.
        Result = result;
        await CloseViewAsync();
    }

    /// <summary>
    /// Closes the window.
    /// </summary>
    public async Task CloseViewAsync()
    {
        // A view model not yet attached to a window ignores close requests instead of throwing.
        if (CloseViewCallback != null)
        {
            await CloseViewCallback();
        }
    }
}
