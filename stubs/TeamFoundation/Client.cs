// Stand-in for Microsoft.TeamFoundation.Client (the TFS client), which no registry here serves, and for the TFS
// server, which cannot run here. A "collection" is a plain XML file that the collection URI names
// (file:///.../collection.xml); see stubs/collection.xml. Only the members that this project calls exist.
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.TeamFoundation.WorkItemTracking.Client;

namespace Microsoft.TeamFoundation.Client
{
    public static class TfsTeamProjectCollectionFactory
    {
        public static TfsTeamProjectCollection GetTeamProjectCollection(Uri uri)
        {
            return new TfsTeamProjectCollection(uri);
        }
    }

    /// <summary>
    /// A project collection, read from the file its URI names.
    /// </summary>
    public class TfsTeamProjectCollection : IDisposable
    {
        internal XDocument Document { get; private set; }

        public TfsTeamProjectCollection(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; private set; }

        public string Name
        {
            get { EnsureAuthenticated(); return (string)Document.Root.Attribute("name"); }
        }

        /// <summary>
        /// Reads the collection file; throws when it is missing or unreadable, as a server that can't be reached.
        /// </summary>
        public void EnsureAuthenticated()
        {
            if (Document != null)
                return;
            if (!Uri.IsFile)
                throw new NotSupportedException("The TFS stand-in reads file:// collections only: " + Uri);
            Document = XDocument.Load(Uri.LocalPath);
        }

        public T GetService<T>()
        {
            EnsureAuthenticated();
            return (T)(object)new WorkItemStore(this);
        }

        internal void Save()
        {
            Document.Save(Uri.LocalPath);
        }

        public void Dispose()
        {
            Document = null;
        }
    }

    /// <summary>
    /// The dialog that picks a project: the user gives a collection URI, connects, and picks one of its projects.
    /// </summary>
    public class TeamProjectPicker : Form
    {
        private TextBox txtUri = new TextBox { Name = "txtUri", Left = 10, Top = 10, Width = 290 };
        private Button btnConnect = new Button { Name = "btnConnect", Text = "Connect", Left = 310, Top = 9, Width = 80 };
        private ListBox lstProjects = new ListBox { Name = "lstProjects", Left = 10, Top = 40, Width = 380, Height = 120 };
        private Label lblError = new Label { Name = "lblError", Left = 10, Top = 165, Width = 380, ForeColor = System.Drawing.Color.Red };
        private Button btnOK = new Button { Name = "btnOK", Text = "OK", Left = 230, Top = 190, Width = 75 };
        private Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Left = 315, Top = 190, Width = 75, DialogResult = DialogResult.Cancel };
        private TfsTeamProjectCollection collection_;

        public TeamProjectPicker()
        {
            Text = "Connect to Team Project";
            ClientSize = new System.Drawing.Size(400, 225);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Controls.AddRange(new Control[] { txtUri, btnConnect, lstProjects, lblError, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            btnConnect.Click += delegate { Connect(); };
            btnOK.Click += delegate { Accept(); };
        }

        public TfsTeamProjectCollection SelectedTeamProjectCollection { get; private set; }
        public Project[] SelectedProjects { get; private set; }

        private void Connect()
        {
            lstProjects.Items.Clear();
            lblError.Text = string.Empty;
            try
            {
                collection_ = TfsTeamProjectCollectionFactory.GetTeamProjectCollection(new Uri(txtUri.Text));
                lstProjects.Items.AddRange(collection_.GetService<WorkItemStore>().Projects.Select(p => p.Name).ToArray());
            }
            catch (Exception e)
            {
                collection_ = null;
                lblError.Text = e.Message;
            }
        }

        private void Accept()
        {
            if (collection_ == null || lstProjects.SelectedItem == null)
                return;
            SelectedTeamProjectCollection = collection_;
            SelectedProjects = collection_.GetService<WorkItemStore>().Projects.Where(p => p.Name == (string)lstProjects.SelectedItem).ToArray();
            DialogResult = DialogResult.OK;
        }
    }
}
