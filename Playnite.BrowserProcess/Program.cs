/*
 * Runs CefSharp's browser subprocess host with the given arguments, returning its exit code.
 */
namespace Playnite.BrowserProcess
{
    public class Program
    {
        public static int Main(string[] args)
        {
            return CefSharp.BrowserSubprocess.SelfHost.Main(args);
        }
    }
}
