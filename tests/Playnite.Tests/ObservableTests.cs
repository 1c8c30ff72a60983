/*
 * Checks the notification base classes through two small subclasses: Settings, whose setters go
 * through SetValue, and an empty Dialog used to test closing with a result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Playnite;
using Xunit;

public class ObservableTests
{
    private class Settings : PObservableObject
    {
        private string name;
        public string Name { get => name; set => SetValue(ref name, value); }

        private int count;
        /// <summary>
        /// The extra names passed to SetValue are raised too, so one Count change notifies both
        /// "Count" and "Total".
        /// </summary>
        public int Count { get => count; set => SetValue(ref count, value, nameof(Count), "Total"); }
    }

    private class Dialog : WindowViewModel
    {
    }

    [Fact]
    public void SetValueNotifiesUnlessSuppressed()
    {
        var settings = new Settings();
        var changed = new List<string>();
        settings.PropertyChanged += (_, e) => changed.Add(e.PropertyName);
        settings.Name = "a";
        settings.Count = 1;
        // After this the value is still stored but no event is raised, so the list ends at
        // "Total".
        settings.SuppressNotifications = true;
        settings.Name = "b";
        Assert.Equal("b", settings.Name);
        Assert.Equal(new[] { "Name", "Count", "Total" }, changed);
    }

    [Fact]
    public async Task WindowClosesWithAResult()
    {
        var dialog = new Dialog();
        // With no CloseViewCallback set, the call still completes and records the result.
        await dialog.CloseViewResultAsync("ignored without a window");
        Assert.Equal("ignored without a window", dialog.Result);

        object resultWhenClosed = null;
        // The callback reads Result, which shows that Result is assigned before the callback runs.
        dialog.CloseViewCallback = () => { resultWhenClosed = dialog.Result; return Task.CompletedTask; };
        await dialog.CloseViewResultAsync(true);
        Assert.Equal(true, resultWhenClosed);
    }
}
