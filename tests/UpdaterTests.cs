/*
 * Tests of the Updater's formUpdater. They reach its private methods and fields by reflection
 * through Call and SetField, and run Updater.exe as a separate process. WriteUpdateFile,
 * PointUpdaterAt and UpdaterRecorded are also used by PluginTests: the first writes an update file
 * announcing a version, the second points the updater's settings at it, and the third waits for
 * the check to be recorded.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Common;
using Updater;
using Xunit;

namespace Tests
{
    public class UpdaterTests
    {
        /// <summary>
        /// These flags let Call and SetField reach private and static members. A name that isn't
        /// found gives a null MethodInfo or FieldInfo, so the call fails with
        /// NullReferenceException.
        /// </summary>
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

        internal static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, Any).Invoke(target, args);
        }

        internal static void SetField(object target, string field, object value)
        {
            target.GetType().GetField(field, Any).SetValue(target, value);
        }

        /// The update file, as a SettingsManager XML; a null link leaves the download key out.
        internal static string WriteUpdateFile(string key, string version, string link)
        {
            SettingsManager update = new SettingsManager();
            // The version sits under the key, such as "S-MSIL", and the link under the same key
            // plus "-Download".
            update.Add(key);
            update[key] = version;
            if (link != null)
            {
                update.Add(key + "-Download");
                update[key + "-Download"] = link;
            }
            string file = Path.GetTempFileName();
            Assert.True(Serializer.Serialize(update, file));
            return file;
        }

        /// Points the updater beside the tests at an update file, as a user does in its settings file.
        internal static string PointUpdaterAt(string url)
        {
            // The settings file sits in a Settings folder beside the Updater assembly and holds
            // only download_url.
            string dir = Path.Combine(Path.GetDirectoryName(typeof(formUpdater).Assembly.Location), "Settings");
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "Updater.Updater.xml");
            File.WriteAllText(file, "<SettingsManager><Parameters><Parameter><Key>download_url</Key><Value>" + url
                + "</Value></Parameter></Parameters></SettingsManager>");
            return file;
        }

        /// Waits until the updater has recorded a check for key in its settings file, then closes its window.
        internal static bool UpdaterRecorded(string settings, string key)
        {
            bool seen = false;
            // Polls up to 300 times at 100 ms, about 30 seconds; the Sleep runs after each check.
            // The check looks for the key's element in the file.
            for (int i = 0; i < 300 && !seen; i++, Thread.Sleep(100))
                seen = File.ReadAllText(settings).Contains("<Key>" + key + "</Key>");
            // pkill matches "Updater.exe" in full command lines, so every running updater is
            // ended, and pkill must be on the path.
            Process.Start("pkill", "-f Updater.exe").WaitForExit();
            // Deleting the settings file keeps download_url from reaching later tests.
            File.Delete(settings);
            return seen;
        }

        static bool Newer(string current, string available)
        {
            formUpdater form = new formUpdater("S", "MSIL", current);
            // CheckVersion compares the version given to the constructor with this label's text.
            SetField(form, "lblAvailableVersion", new System.Windows.Forms.Label { Text = available });
            return (bool)Call(form, "CheckVersion");
        }

        [Fact]
        public void VersionRuleOffersOnlyNewerVersions()
        {
            Assert.True(Newer("1.2.0", "1.3.0"));
            // "1.2" counts as older than "1.2.1", and equal versions are not offered.
            Assert.True(Newer("1.2", "1.2.1"));
            Assert.False(Newer("1.3.0", "1.2.9"));
            Assert.False(Newer("1.2.0", "1.2.0"));
        }

        [Fact]
        public void DelayRuleSkipsARecentCheck()
        {
            formUpdater form = new formUpdater("DelaySoft", "MSIL", "1.0");
            // LoadSettings fills the static updater_settings_. The test then edits that same
            // object to set the last check time for "DelaySoft-MSIL".
            form.LoadSettings();
            SettingsManager settings = (SettingsManager)typeof(formUpdater).GetField("updater_settings_", Any).GetValue(null);
            settings.Add("DelaySoft-MSIL");
            // A key with no date means a check is due. A check 6 days ago is skipped, while one 8
            // days ago is due again.
            Assert.True((bool)Call(form, "CheckIfNeeded"));
            settings["DelaySoft-MSIL"] = DateTime.Now.AddDays(-6).ToString();
            Assert.False((bool)Call(form, "CheckIfNeeded"));
            settings["DelaySoft-MSIL"] = DateTime.Now.AddDays(-8).ToString();
            Assert.True((bool)Call(form, "CheckIfNeeded"));
        }

        [Fact]
        public void UpdateFileNeedsAnHttpDownloadLink()
        {
            formUpdater form = new formUpdater("S", "MSIL", "1.0");
            SetField(form, "downloaded_file_", WriteUpdateFile("S-MSIL", "2.0", null));
            Assert.False((bool)Call(form, "CheckForUpdate"));
            SetField(form, "downloaded_file_", WriteUpdateFile("S-MSIL", "2.0", "file:///tmp/S.zip"));
            Assert.False((bool)Call(form, "CheckForUpdate"));
            SetField(form, "downloaded_file_", WriteUpdateFile("S-MSIL", "2.0", "https://127.0.0.1/S.zip"));
            Assert.True((bool)Call(form, "CheckForUpdate"));
        }

        static bool EndsByItself(string version)
        {
            // Starts the updater as its own process with product, architecture and version. It is
            // killed after 30 seconds, and success means it ended by itself with exit code 0.
            Process p = Process.Start(typeof(formUpdater).Assembly.Location, "TFSPlugin MSIL " + version);
            bool ended = p.WaitForExit(30000);
            if (!ended) p.Kill();
            return ended && p.ExitCode == 0;
        }

        [Fact]
        public void UpdaterEndsQuietlyWhenNoUpdateIsDue()
        {
            string update = WriteUpdateFile("TFSPlugin-MSIL", "1.2.0", "http://127.0.0.1/TFSPlugin.zip");
            string settings = PointUpdaterAt(new Uri(update).AbsoluteUri);
            try
            {
                // The available version equals the current one, so no update is offered.
                Assert.True(EndsByItself("1.2.0"));
                // This overwrites the same settings file with a link to a missing update file,
                // which must also end quietly, so the finally block deletes the one file.
                PointUpdaterAt(new Uri(update + ".missing").AbsoluteUri);
                Assert.True(EndsByItself("1.0.0"));
            }
            finally { File.Delete(settings); }
        }

        [Fact]
        public void CheckUpdateStartsTheUpdaterForTheCallingAssembly()
        {
            Assembly self = typeof(UpdaterTests).Assembly;
            // The key is the assembly name plus its processor architecture, "Tests-MSIL" for this
            // assembly. CheckUpdate, called with no arguments, must start the updater under that
            // key.
            string update = WriteUpdateFile("Tests-" + self.GetName().ProcessorArchitecture, "99.0", "http://127.0.0.1/Tests.zip");
            string settings = PointUpdaterAt(new Uri(update).AbsoluteUri);
            UpdaterHelper.CheckUpdate();
            Assert.True(UpdaterRecorded(settings, "Tests-MSIL"));
        }
    }
}
