/*
 * Settings panel for a TFS connection: a project picker fills three read-only text boxes, which
 * are exposed both as properties and through a case-insensitive string-key indexer, and the
 * validation flow can place success or failure icons beside each row and clear them again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Common.Controls;

namespace TFSCommon.Settings
{
    public partial class MySettingsControl : SettingsControl
    {
        /// <summary>
        /// Keys are matched after upper-casing, so "tfs_project" and "TFS_PROJECT" are the same; a
        /// null, empty or unknown key reads as null, and writes to such keys are ignored.
        /// </summary>
        public override string this[string key]
        {
            get
            {
                if (!String.IsNullOrEmpty(key))
                    switch (key.ToUpperInvariant())
                    {
                        case "TFS_COLLECTION":
                            return TFSCollection;
                        case "TFS_COLLECTION_URI":
                            return TFSCollectionUri;
                        case "TFS_PROJECT":
                            return TFSProject;
                        default:
                            return null;
                    }
                else
                    return null;
            }
            set
            {
                if (!String.IsNullOrEmpty(key))
                    switch (key.ToUpperInvariant())
                    {
                        case "TFS_COLLECTION":
                            TFSCollection = value;
                            break;
                        case "TFS_COLLECTION_URI":
                            TFSCollectionUri = value;
                            break;
                        case "TFS_PROJECT":
                            TFSProject = value;
                            break;
                    }
            }
        }

        // Provide public access to controls for easier use
        #region Controls

        public string TFSCollection
        {
            get { return txtCollection.Text; }
            set { txtCollection.Text = value; }
        }

        public string TFSCollectionUri
        {
            get { return txtCollectionUri.Text; }
            set { txtCollectionUri.Text = value; }
        }

        public string TFSProject
        {
            get { return txtProject.Text; }
            set { txtProject.Text = value; }
        }

        #endregion

        public MySettingsControl()
        {
            InitializeComponent();
        }

        private void btnServers_Click(object sender, EventArgs e)
        {
            // The picker is disposed on leaving; on OK the collection name, its absolute URI and
            // the first selected project's name fill the three boxes, and on cancel they stay
            // unchanged.
            using (TeamProjectPicker tpp = new TeamProjectPicker())
            if (System.Windows.Forms.DialogResult.OK == tpp.ShowDialog())
            {
                TFSCollection = tpp.SelectedTeamProjectCollection.Name;
                TFSCollectionUri = tpp.SelectedTeamProjectCollection.Uri.AbsoluteUri;
                TFSProject = tpp.SelectedProjects[0].Name;
            }
        }

        public void ResetTest()
        {
            // ToList takes a snapshot first, since removing controls while enumerating the live
            // collection would change it mid-loop; each removed icon is also disposed so its
            // resources are released.
            foreach (Control c in grpTFS.Controls.OfType<System.Windows.Forms.PictureBox>().ToList())
            {
                grpTFS.Controls.Remove(c);
                c.Dispose();
            }
        }
        public void Success(int step)
        {
            TestResult(step, Common.Resources.CommonResources.ImageTestSuccess);
        }

        public void Fail(int step)
        {
            TestResult(step, Common.Resources.CommonResources.ImageTestFail);
        }

        /// <summary>
        /// Step 0 maps to the collection row, 1 to the URI row and 2 to the project row; any other
        /// step adds nothing.
        /// </summary>
        public void TestResult(int step, System.Drawing.Bitmap bmp)
        {
            Control c = null;
            switch (step)
            {
                case 0:
                    c = txtCollection;
                    break;
                case 1:
                    c = txtCollectionUri;
                    break;
                case 2:
                    c = txtProject;
                    break;
                default:
                    break;
            }

            if (c != null)
            {
                System.Windows.Forms.PictureBox pb = new System.Windows.Forms.PictureBox();
                pb.Image = bmp;
                pb.Size = new System.Drawing.Size(20, 20);
                // Placed 2 pixels right of the text box at its top edge: the collection box starts
                // at x 68 with width 174, so its icon lands at x 244, y 21.
                pb.Location = new System.Drawing.Point(c.Right + 2, c.Top);
                grpTFS.Controls.Add(pb);
            }
        }
    }
}
