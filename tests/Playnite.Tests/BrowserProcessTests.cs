/*
 * Runs the browser process entry point with console output captured, then checks its return codes
 * and that it writes each argument on its own line.
 */
using System;
using System.IO;
using Xunit;

public class BrowserProcessTests
{
    [Fact]
    public void MainHandsArgumentsOnAndReturnsTheExitCode()
    {
        var output = new StringWriter();
        // Console.Out is process-wide, so the original writer is restored in finally even if an
        // assertion fails.
        var original = Console.Out;
        Console.SetOut(output);
        try
        {
            Assert.Equal(0, Playnite.BrowserProcess.Program.Main(new[] { "--type=renderer", "--lang=en" }));
            // With no arguments, Main returns 1.
            Assert.Equal(1, Playnite.BrowserProcess.Program.Main(new string[0]));
        }
        finally
        {
            Console.SetOut(original);
        }

        // Only the two arguments from the first call appear, so the call with no arguments wrote
        // nothing.
        Assert.Equal("--type=renderer" + Environment.NewLine + "--lang=en" + Environment.NewLine, output.ToString());
    }
}
