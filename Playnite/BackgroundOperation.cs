using System;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Playnite;

/// <summary>
/// Describes a background operation which can run for an indefinite amount of time.
/// </summary>
[WrapClass]
public abstract partial class BackgroundOperation : ObservableObject, IAsyncDisposable
{
    /// <summary>
    /// Empty for now so a finish payload can grow without breaking overrides.
    /// </summary>
    public class FinishedEventArgs
    {
    }

    /// <summary>
    /// The error text is passed through to whoever registered FailedCallback; it may be null if the
    /// caller passes null.
    /// </summary>
    public class FailedEventArgs(string error)
    {
        public string Error { get; set; } = error;
    }

    public class StartArgs
    {
    }

    public class StopArgs
    {
    }

    public class PauseArgs
    {
    }

    public class ResumeArgs
    {
    }

    /// <summary>
    /// Set once in the constructor and never changed afterwards, unlike the observable properties
    /// below.
    /// </summary>
    public string Id { get; }

    [ObservableProperty]
    private string name = string.Empty;

    [ObservableProperty]
    private string status = string.Empty;

    [ObservableProperty]
    private bool pausable;

    [ObservableProperty]
    private double progressMaximum;

    [ObservableProperty]
    private double progressValue;

    [ObservableProperty]
    private bool progressIsIndeterminate;

    /// <summary>
    /// Assigned by the host; when left null, finishing or failing an operation does nothing.
    /// </summary>
    internal Func<FinishedEventArgs, Task> FinishedCallback;
    internal Func<FailedEventArgs, Task> FailedCallback;

    public BackgroundOperation(string id, string name)
    {
        Id = id;
        Name = name;
    }

    /// <summary>
    /// Start the background operation.
    /// </summary>
    public abstract Task StartAsync(StartArgs args);

    /// <summary>
    /// Stop the background operation.
    /// </summary>
    public abstract Task StopAsync(StopArgs args);

    /// <summary>
    /// Executed when player pauses the operation if <see cref="Pausable"/> is true.
    /// </summary>
    /// <param name="args">Pause args.</param>
#pragma warning disable CS1998
    public virtual async Task PauseAsync(PauseArgs args)
    {
        //noop by default
    }
#pragma warning restore CS1998

    /// <summary>
    /// Executed when player resumes the operation if <see cref="Pausable"/> is true.
    /// </summary>
    /// <param name="args">Resume args.</param>
#pragma warning disable CS1998
    public virtual async Task ResumeAsync(ResumeArgs args)
    {
        //noop by default
    }
#pragma warning restore CS1998

    /// <summary>
    /// Executed when the operation is being cleaned up.
    /// </summary>
#pragma warning disable CS1998
    public virtual async ValueTask DisposeAsync()
    {
    }
#pragma warning restore CS1998

    /// <summary>
    /// Tells Playnite that this operation was finished successfully, so it can clean up.
    /// </summary>
    protected async Task OperationFinishedAsync(FinishedEventArgs args)
    {
        // The null check is needed because an operation can finish before the host has attached
        // its callback.
        if (FinishedCallback != null)
        {
            // The callback runs on the UI dispatcher, so it may touch WPF state even when the
            // operation reports from a worker thread.
            await UIDispatcher.InvokeAsync(() => FinishedCallback(args));
        }
    }

    /// <summary>
    /// Tells Playnite that this operation has failed, so it can clean up.
    /// </summary>
    protected async Task OperationFailedAsync(FailedEventArgs args)
    {
        if (FailedCallback != null)
        {
            await UIDispatcher.InvokeAsync(() => FailedCallback(args));
        }
    }
}
