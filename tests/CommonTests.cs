/*
 * Unit tests for the Common library: SettingsManager parsing, saving, change events and unknown
 * keys; FileHelper text writing and SoftwareLock exclusion; Url encoding; and the PostIt control's
 * display and editing. Tests that write files use a unique or temporary name and most delete the
 * file afterwards, several in a finally block. The assembly-wide CollectionBehavior attribute
 * turns off parallel runs. Tests in every class therefore run one at a time, including those that
 * share the updater's settings file or watch Application.OpenForms.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Common;
using Common.Controls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class SettingsManagerTests
    {
        [Fact]
        public void ParametersStringRoundTripsThroughToString()
        {
            // ToString ends every pair with ';', so "a=1;b=2" comes back as "a=1;b=2;". Parsing
            // that string again must accept the trailing separator and still give b = "2".
            SettingsManager sm = new SettingsManager("a=1;b=2");
            Assert.Equal("a=1;b=2;", sm.ToString());
            Assert.Equal("2", new SettingsManager(sm.ToString())["b"]);
        }

        [Fact]
        public void SaveThenLoadKeepsValuesAndStoresEncryptedOnesEncrypted()
        {
            // A unique name keeps this run from reading or overwriting a settings file left by
            // another run.
            string name = "Test" + Guid.NewGuid().ToString("N");
            SettingsManager sm = new SettingsManager();
            sm.Add("plain");
            // The second argument marks "pwd" as a value to store encrypted; "plain" is stored as
            // is.
            sm.Add("pwd", true);
            sm["plain"] = "hello";
            sm["pwd"] = "secret";
            // The path is taken before saving so that the finally block can delete the file
            // whether or not the asserts pass.
            string file = sm.SettingsFilename(false, name);
            try
            {
                Assert.True(sm.SaveSettings(false, name));
                string xml = File.ReadAllText(file);
                Assert.DoesNotContain("secret", xml);
                Assert.Contains("Type=\"Encrypted\"", xml);

                // Only "pwd" is declared, again as encrypted, before loading. "plain" is expected
                // after LoadSettings with true as its last argument, although it was never added
                // to this manager.
                SettingsManager fresh = new SettingsManager();
                fresh.Add("pwd", true);
                fresh.LoadSettings(false, name, true);
                Assert.Equal("hello", fresh["plain"]);
                Assert.Equal("secret", fresh["pwd"]);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void IndexerChangeRaisesBeforeAndAfterEvents()
        {
            SettingsManager sm = new SettingsManager("a=1");
            string seen = "";
            // The before handler sees the key, the old value and the new value, giving "a", "1",
            // "2". The after handler reads the indexer, which must already hold the new value.
            sm.ParameterBeforeChange += (s, e) => seen += "before:" + e.Key + e.OldValue + e.Value + ";";
            sm.ParameterAfterChange += (s, e) => seen += "after:" + sm["a"] + ";";
            sm["a"] = "2";
            // Assigning the value the key already holds raises neither event, so the expected text
            // records only one change.
            sm["a"] = "2";
            Assert.Equal("before:a12;after:2;", seen);
        }

        [Fact]
        public void UnknownKeysAreIgnoredUnlessAddMissing()
        {
            SettingsManager sm = new SettingsManager("a=1");
            // Setting a key the manager doesn't have is dropped silently, and so is "x" in the Set
            // string below.
            sm["x"] = "1";
            // In "a=b=c" the value ends at the second '=', so a becomes "b", not "b=c".
            sm.Set("x=1;a=b=c");
            Assert.Null(sm["x"]);
            Assert.Equal("b", sm["a"]);
            // With true, Set adds keys it doesn't know, so "x" now exists with "5".
            sm.Set("x=5", true);
            Assert.Equal("5", sm["x"]);
        }

        [Fact]
        public void LoadingMissingFileLeavesValues()
        {
            SettingsManager sm = new SettingsManager("a=1");
            // Loading a file that doesn't exist leaves the values set from the constructor
            // untouched.
            sm.LoadSettings(false, "Missing" + Guid.NewGuid().ToString("N"), true);
            Assert.Equal("a=1;", sm.ToString());
        }
    }

    public class FileTests
    {
        [Fact]
        public void WriteReadAndAppendLine()
        {
            string file = Path.GetTempFileName();
            // The text has no trailing line break, yet the first AppendLine must still start "c"
            // on its own line, and each appended line ends with one, giving a, b, c, d and a final
            // empty line.
            FileHelper.WriteAllText(file, "a" + Environment.NewLine + "b");
            FileHelper.AppendLine(file, "c");
            FileHelper.AppendLine(file, "d");
            Assert.Equal(string.Join(Environment.NewLine, "a", "b", "c", "d", ""), FileHelper.ReadAllText(file));
            File.Delete(file);
        }

        [Fact]
        public void SoftwareLockHoldsAndReleasesItsOwnLockOnly()
        {
            string file = Path.GetTempFileName();
            // The lock is the file name plus ".slock", created by the constructor and removed by
            // Dispose.
            using (SoftwareLock sl = new SoftwareLock(file))
            {
                Assert.True(sl.IsValid());
                Assert.True(File.Exists(file + ".slock"));
            }
            Assert.False(File.Exists(file + ".slock"));

            // The lock file is overwritten with foreign content after this lock was taken. IsValid
            // then reports false, and Dispose must leave the other holder's file in place.
            SoftwareLock other = new SoftwareLock(file);
            File.WriteAllText(file + ".slock", "someone else");
            Assert.False(other.IsValid());
            other.Dispose();
            Assert.True(File.Exists(file + ".slock"));
            File.Delete(file + ".slock");
        }

        [Fact]
        public void SoftwareLockLetsOneHolderInAtATime()
        {
            string file = Path.GetTempFileName();
            int inside = 0, overlaps = 0;
            // 600 iterations on at most three threads compete for the same lock. "inside" counts
            // current holders, and any time a second holder enters counts as an overlap.
            System.Threading.Tasks.Parallel.For(0, 600, new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = 3 }, i =>
            {
                using (new SoftwareLock(file))
                {
                    if (System.Threading.Interlocked.Increment(ref inside) > 1)
                        System.Threading.Interlocked.Increment(ref overlaps);
                    System.Threading.Thread.Sleep(1);
                    System.Threading.Interlocked.Decrement(ref inside);
                }
            });
            Assert.Equal(0, overlaps);
        }
    }

    public class UrlTests
    {
        [Fact]
        public void EncodeThenDecodeGivesTextBack()
        {
            // The text mixes a space, URL-reserved characters, é (UTF-8 bytes C3 A9), CJK
            // characters and an emoji made of a surrogate pair. Only the escapes up to "&" are
            // checked exactly; the rest must round-trip.
            string text = "a b/c?d=é&中文😀";
            string encoded = Url.UrlEncode(text);
            Assert.StartsWith("a%20b%2Fc%3Fd%3D%C3%A9%26", encoded);
            Assert.Equal(text, Url.UrlDecode(encoded));
        }

        [Fact]
        public void DecodeCopiesAnIncompleteEscapeUnchanged()
        {
            // A '%' without two following characters is not an escape and is copied as is.
            Assert.Equal("100%", Url.UrlDecode("100%"));
        }
    }

    public class PostItTests
    {
        /// <summary>
        /// Find with true searches nested children too; indexing [0] throws when no control has
        /// that name.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        [Fact]
        public void ShowsGivenTextEditsTitleAndPalesDescription()
        {
            using (Form form = new Form())
            {
                PostIt postit = new PostIt("Shopping", "milk");
                // A second focusable control lets the test move focus out of the title box later.
                TextBox other = new TextBox { Top = 200 };
                form.Controls.Add(postit);
                form.Controls.Add(other);
                // Showing the form creates the window handles, which focus changes and Visible
                // need.
                form.Show();
                Label title = Find<Label>(postit, "lblTitle");
                TextBox txtTitle = Find<TextBox>(postit, "txtTitle");
                Assert.Equal("Shopping", title.Text);
                Assert.Equal("milk", Find<Label>(postit, "lblDescription").Text);

                // The private double-click handler is called directly with a two-click event. It
                // must hide the title label and make the title text box editable.
                typeof(PostIt).GetMethod("txtTitle_MouseDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(postit, new object[] { title, new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0) });
                Assert.False(title.Visible);
                Assert.False(txtTitle.ReadOnly);
                // A blank title is set, then focus leaves the box. The label must come back and
                // show "<Title>" in place of the whitespace.
                postit.Title = "  ";
                other.Focus();
                Application.DoEvents();
                Assert.True(title.Visible);
                Assert.Equal("<Title>", title.Text);

                // The title box takes the back colour unchanged, while the description is paler.
                // The expected values match moving each channel three quarters of the way to 255:
                // 200+55×0.75≈241, 0+255×0.75≈191, 100+155×0.75≈216.
                postit.BackColor = Color.FromArgb(200, 0, 100);
                Assert.Equal(Color.FromArgb(200, 0, 100).ToArgb(), txtTitle.BackColor.ToArgb());
                Assert.Equal(Color.FromArgb(241, 191, 216).ToArgb(), Find<TextBox>(postit, "txtDescription").BackColor.ToArgb());
            }
        }
    }
}
