// Stand-in for the browser engine's subprocess host, which the package registry here does not
// serve and which is not rebuilt. It prints each argument it gets on a line of its own and returns
// 0 when a --type= argument names the kind of subprocess, 1 when none does.
using System;
using System.Linq;

namespace CefSharp.BrowserSubprocess
{
    public static class SelfHost
    {
        public static int Main(string[] args)
        {
            foreach (var arg in args)
            {
                Console.WriteLine(arg);
            }

            return args.Any(a => a.StartsWith("--type=") && a.Length > "--type=".Length) ? 0 : 1;
        }
    }
}
