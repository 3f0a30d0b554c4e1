using System.Linq;
using System.Diagnostics;
using Common;

namespace Updater
{
    /// <summary>
    /// Class to use updater
    /// </summary>
    public class UpdaterHelper
    {
        /// <summary>
        /// Check for update. This will use the calling assembly to get the info it needs.
        /// </summary>
        public static void CheckUpdate()
        {
            var assembly = AssemblyHelper.GetCallingAssembly();
            UpdaterHelper.CheckUpdate(AssemblyHelper.GetName(assembly), AssemblyHelper.GetArchitecture(assembly).ToString(),
                                      AssemblyHelper.GetVersion(assembly).ToString());
        }

        /// <summary>
        /// Check for update. This will use the arguments given.
        /// </summary>
        /// <param name="software"></param>
        /// <param name="architecture"></param>
        /// <param name="current_version"></param>
        public static void CheckUpdate(string software, string architecture, string current_version)
        {
            string[] args = new string[] { software, architecture, current_version };
            // Any failure to start the process is discarded, so CheckUpdate never throws to its
            // caller.
            try
            {
                // Each value is quoted and joined with `" "`, so one with spaces stays a single
                // argument; e.g. {"App","x86","1.2.0"} becomes "App" "x86" "1.2.0".
                Process.Start( AssemblyHelper.Location(), string.Format("\"{0}\"", string.Join("\" \"", args)) );
            }
            catch {
            }
        }
    }
}
