/*
 * Holds a fixed notification id, text and severity, plus an optional action that runs when the
 * message is invoked. The constructor used decides whether that action is synchronous or
 * asynchronous.
 */
using System.Threading.Tasks;

namespace Playnite;

/// <summary>
/// Defines a notification message.
/// </summary>
[WrapClass]
public class NotificationMessage
{
    private readonly System.Action invokeAction;
    private readonly System.Func<Task> invokeActionAsync;

    public string Id { get; }

    public string Text { get; }

    public NotificationSeverity Severity { get; }

    public NotificationMessage(string id, string text, NotificationSeverity severity)
    {
        Id = id;
        Text = text;
        Severity = severity;
    }

    public NotificationMessage(string id, string text, NotificationSeverity severity, System.Action invokeAction) : this(id, text, severity)
    {
        this.invokeAction = invokeAction;
    }

    public NotificationMessage(string id, string text, NotificationSeverity severity, System.Func<Task> invokeActionAsync) : this(id, text, severity)
    {
        this.invokeActionAsync = invokeActionAsync;
    }

    /// <summary>
    /// Invokes the attached action on the message.
    /// </summary>
    [WrapMethod]
    public async Task InvokeAsync()
    {
        // Each constructor sets at most one of the two delegates, so only one branch can run. With
        // neither set, the returned task completes without doing anything.
        if (invokeAction != null)
        {
            invokeAction();
        }
        else if (invokeActionAsync != null)
        {
            await invokeActionAsync();
        }
    }
}
