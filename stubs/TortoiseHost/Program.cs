// Stand-in for the Tortoise host (TortoiseSVN, TortoiseGit, TortoiseHg are Windows programs): it creates the
// plug-in (directly, as there is no COM here) and makes the host's calls that the command line asks for.
//   TortoiseHost validate "<parameters>"   calls ValidateParameters and prints the answer
//   TortoiseHost options "<parameters>"    calls ShowOptionsDialog and prints the parameters it returns
using System;
using Interop.BugTraqProvider;

namespace TortoiseHost
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length != 2 || (args[0] != "validate" && args[0] != "options"))
            {
                Console.Error.WriteLine("usage: TortoiseHost validate|options \"<parameters>\"");
                return 2;
            }
            IBugTraqProvider2 provider = new TFSPlugin.Plugin();
            if (args[0] == "validate")
                Console.WriteLine(provider.ValidateParameters(IntPtr.Zero, args[1]));
            else
                Console.WriteLine(provider.ShowOptionsDialog(IntPtr.Zero, args[1]));
            return 0;
        }
    }
}
