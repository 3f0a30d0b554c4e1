/*
 * Tests of TFSCommon against the sample collection file, which the work item client here reads and
 * writes directly. Each test works on its own copy from Ui.Collection, so saves don't leak between
 * tests. Ui also gives Find and WhenShown, which the plugin tests use as well. The tests cover
 * project picking in MySettingsControl, TFSProvider connection and lists, AddCommit linking, and
 * saving a MyWorkItem.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using TFSCommon;
using TFSCommon.Datasets;
using TFSCommon.Settings;
using Xunit;

namespace Tests
{
    public static class Ui
    {
        /// A fresh copy of the sample collection file, as a file:// URI.
        public static string Collection()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "collection.xml"), file);
            return new Uri(file).AbsoluteUri;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// Runs act on the first form of type T that opens from now on, as a user acting on a dialog.
        public static void WhenShown<T>(Action<T> act) where T : Form
        {
            // Forms already open are remembered so that an earlier form of type T is never picked.
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            // A Windows Forms Timer ticks through the UI thread's message loop. The check
            // therefore runs while a modal dialog's loop is pumping, every 100 ms until the form
            // appears.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // Visible waits until the form is actually shown, not merely created.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !before.Contains(f));
                if (form == null) return;
                // The timer stops before act runs. Act may pump messages itself, and a further
                // tick must not act on the same form twice.
                timer.Stop();
                act(form);
            };
            timer.Start();
        }
    }

    public class MySettingsControlTests
    {
        static void Pick(MySettingsControl control, Action<TeamProjectPicker> act)
        {
            // The picker is modal, so PerformClick returns only after act has closed it.
            Ui.WhenShown(act);
            Ui.Find<Button>(control, "btnSelectProject").PerformClick();
        }

        [Fact]
        public void SelectProjectFillsTheFieldsFromThePicker()
        {
            string uri = Ui.Collection();
            using (Form form = new Form())
            {
                MySettingsControl control = new MySettingsControl();
                form.Controls.Add(control);
                form.Show();
                // The picker connects to the copy and "Mobile" is chosen. The control then holds
                // the collection name from the file, the URI and the project, read here with keys
                // in mixed case.
                Pick(control, picker =>
                {
                    Ui.Find<TextBox>(picker, "txtUri").Text = uri;
                    Ui.Find<Button>(picker, "btnConnect").PerformClick();
                    Ui.Find<ListBox>(picker, "lstProjects").SelectedItem = "Mobile";
                    Ui.Find<Button>(picker, "btnOK").PerformClick();
                });
                Assert.Equal("DefaultCollection", control["tfs_collection"]);
                Assert.Equal(uri, control["TFS_Collection_Uri"]);
                Assert.Equal("Mobile", control.TFSProject);

                // Cancelling the picker must leave the earlier choice in place.
                Pick(control, picker => Ui.Find<Button>(picker, "btnCancel").PerformClick());
                Assert.Equal("Mobile", control.TFSProject);
            }
        }

        [Fact]
        public void IndexerMapsOnlyTheThreeKeys()
        {
            MySettingsControl control = new MySettingsControl();
            // Only the three TFS keys are mapped. Setting an unknown or empty key is ignored, and
            // reading an unknown or null key gives null.
            control["tfs_project"] = "P";
            control["OTHER"] = "x";
            control[""] = "x";
            Assert.Equal("P", control["TFS_PROJECT"]);
            Assert.Null(control["OTHER"]);
            Assert.Null(control[null]);
        }
    }

    public class TFSProviderTests
    {
        static TFSProvider Connected(string uri)
        {
            TFSProvider provider = new TFSProvider(new MySettingsManager("TFS_COLLECTION_URI=" + uri + ";TFS_PROJECT=Website"));
            provider.Connect();
            return provider;
        }

        [Fact]
        public void ConnectFindsProjectsOrThrowsForAMissingFile()
        {
            string uri = Ui.Collection();
            TFSProvider provider = Connected(uri);
            // Project names compare case-sensitively. Connecting to a file that doesn't exist
            // surfaces as FileNotFoundException.
            Assert.True(provider.ProjectExists("Website"));
            Assert.False(provider.ProjectExists("website"));
            Assert.Throws<FileNotFoundException>(() => Connected(uri + ".missing"));
        }

        [Fact]
        public void SettingsChangesReconnectOnlyWhileConnected()
        {
            string uri = Ui.Collection();
            MySettingsManager settings = new MySettingsManager("TFS_COLLECTION_URI=" + uri);
            TFSProvider provider = new TFSProvider(settings);
            // Before Connect, URI changes are only stored, so a missing file doesn't throw. After
            // Connect, each change reconnects at once and throws for a missing file.
            settings[MySettingsManager.TFS_COLLECTION_URI] = uri + ".missing";
            settings[MySettingsManager.TFS_COLLECTION_URI] = uri;
            provider.Connect();
            Assert.Throws<FileNotFoundException>(() => settings[MySettingsManager.TFS_COLLECTION_URI] = uri + ".missing");
        }

        [Fact]
        public void ListsFollowTheCollection()
        {
            TFSProvider provider = Connected(Ui.Collection());
            // The list starts with "" and the project name, then paths joined with '/'.
            // "Website/Backlog" itself is absent, while its child "Sprint 3" is listed under it.
            Assert.Equal(new[] { "", "Website", "Website/Release 1", "Website/Release 1/Sprint 1", "Website/Release 1/Sprint 2", "Website/Backlog/Sprint 3" },
                provider.GetIterationList(true));
            // The allowed values come back in the order the collection file lists them.
            Assert.Equal(new[] { "Active", "Resolved", "Closed" }, provider.GetFieldValues("Bug", "System.State", false));
            var queries = provider.GetQueries();
            Assert.Equal(new[] { "Active Bugs", "All Work Items" }, queries.Select(q => q.Name));
            Assert.Equal(new[] { 1, 2 }, provider.GetWorkItems(queries[0]).Select(w => w.Id));
        }

        [Fact]
        public void AddCommitLinksTheItemsToANewGitCommit()
        {
            string uri = Ui.Collection();
            // AddCommit creates a new work item. It gets Id 4, one above the highest Id in the
            // sample.
            Assert.True(Connected(uri).AddCommit(new[] { 1, 3 }, "abc123", "Fix login", "details"));

            // A second connection rereads the file, so these checks prove the commit was saved.
            // Items 1 and 3 each gain one RelatedLink to 4, and item 2 gains none.
            WorkItemStore store = Connected(uri).GetWorkItemStore();
            WorkItem commit = store.GetWorkItem(4);
            Assert.Equal("Fix login", commit.Title);
            Assert.Equal("abc123", commit.Fields["SourceControl.Git.Commit.Hash"].Value);
            Assert.Equal(4, ((RelatedLink)store.GetWorkItem(1).Links.Single()).RelatedWorkItemId);
            Assert.Equal(4, ((RelatedLink)store.GetWorkItem(3).Links.Single()).RelatedWorkItemId);
            Assert.Empty(store.GetWorkItem(2).Links);
        }
    }

    public class MyWorkItemTests
    {
        [Fact]
        public void SaveWritesTitleAndStateToTheCollection()
        {
            string uri = Ui.Collection();
            MyWorkItem item = TfsTeamProjectCollectionFactory.GetTeamProjectCollection(new Uri(uri)).GetService<WorkItemStore>().GetWorkItem(2);
            // A loaded item starts clean, becomes dirty when a field is set, and is clean again
            // after Save.
            Assert.False(item.IsDirty);
            item.Title = "Footer links fixed";
            item.State = "Closed";
            Assert.True(item.IsDirty);
            item.Save();
            Assert.False(item.IsDirty);

            // A new collection reads the file again. CreatedBy keeps the sample's value, while
            // ChangedBy becomes the current user name on Save.
            MyWorkItem fresh = TfsTeamProjectCollectionFactory.GetTeamProjectCollection(new Uri(uri)).GetService<WorkItemStore>().GetWorkItem(2);
            Assert.Equal("Footer links fixed", fresh.Title);
            Assert.Equal("Closed", fresh.State);
            Assert.Equal("bob", fresh.CreatedBy);
            Assert.Equal(Environment.UserName, fresh.ChangedBy);
        }
    }
}
