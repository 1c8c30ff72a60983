/*
 * Checks how the download summary derives its text, average progress and control state from the
 * entries it holds, as entries are added.
 */
using Dratara;
using Xunit;

public class DownloadSummaryTests
{
    [Fact]
    public void SummaryReadsItsEntries()
    {
        var summary = new DownloadSummaryViewModel();
        // With no entries, the summary text is empty and the button reads "Pause".
        Assert.Equal("", summary.SummaryText);
        Assert.Equal("Pause", summary.PauseResumeText);

        summary.Entries.Add(new DownloadEntry(null, null, null) { StatusText = "Installing", Progress = 30, IsPaused = true });
        // A single entry's own status text becomes the summary, and single-entry controls are
        // shown.
        Assert.Equal("Installing", summary.SummaryText);
        Assert.True(summary.ShowSingleControls);
        // The button text follows the paused state of the one entry, so it reads "Resume".
        Assert.Equal("Resume", summary.PauseResumeText);

        summary.Entries.Add(new DownloadEntry(null, null, null) { Progress = 90.4 });
        Assert.Equal("2 games downloading", summary.SummaryText);
        // Overall progress is the mean of the entries: (30 + 90.4) / 2 = 60.2, shown as "60%".
        Assert.Equal(60.2, summary.OverallProgress, 6);
        Assert.Equal("60%", summary.PercentText);
        // With two entries, the single-entry controls are hidden.
        Assert.False(summary.ShowSingleControls);
    }
}
