using System.Drawing;
using System.Windows.Forms;

namespace TFSCommon.Settings
{
    partial class MySettingsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpTFS = new System.Windows.Forms.GroupBox();
            this.txtProject = new System.Windows.Forms.TextBox();
            this.txtCollectionUri = new System.Windows.Forms.TextBox();
            this.txtCollection = new System.Windows.Forms.TextBox();
            this.btnSelectProject = new System.Windows.Forms.Button();
            this.lblProject = new System.Windows.Forms.Label();
            this.lblCollectionUri = new System.Windows.Forms.Label();
            this.lblCollection = new System.Windows.Forms.Label();
            this.grpTFS.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpTFS
            // 
            this.grpTFS.Controls.Add(this.txtProject);
            this.grpTFS.Controls.Add(this.txtCollectionUri);
            this.grpTFS.Controls.Add(this.txtCollection);
            this.grpTFS.Controls.Add(this.btnSelectProject);
            this.grpTFS.Controls.Add(this.lblProject);
            this.grpTFS.Controls.Add(this.lblCollectionUri);
            this.grpTFS.Controls.Add(this.lblCollection);
            this.grpTFS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpTFS.Location = new System.Drawing.Point(0, 0);
            this.grpTFS.Name = "grpTFS";
            this.grpTFS.Size = new System.Drawing.Size(386, 99);
            this.grpTFS.TabIndex = 0;
            this.grpTFS.TabStop = false;
            this.grpTFS.Text = "Team Foundation Server";
            // 
            // txtProject
            // 
            this.txtProject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProject.Location = new System.Drawing.Point(68, 73);
            this.txtProject.Name = "txtProject";
            this.txtProject.ReadOnly = true;
            this.txtProject.Size = new System.Drawing.Size(174, 20);
            this.txtProject.TabIndex = 6;
            // 
            // txtCollectionUri
            // 
            this.txtCollectionUri.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCollectionUri.Location = new System.Drawing.Point(68, 47);
            this.txtCollectionUri.Name = "txtCollectionUri";
            this.txtCollectionUri.ReadOnly = true;
            this.txtCollectionUri.Size = new System.Drawing.Size(174, 20);
            this.txtCollectionUri.TabIndex = 4;
            // 
            // txtCollection
            // 
            this.txtCollection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCollection.Location = new System.Drawing.Point(68, 21);
            this.txtCollection.Name = "txtCollection";
            this.txtCollection.ReadOnly = true;
            this.txtCollection.Size = new System.Drawing.Size(174, 20);
            this.txtCollection.TabIndex = 1;
            // 
            // btnSelectProject
            // 
            this.btnSelectProject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectProject.Location = new System.Drawing.Point(269, 19);
            this.btnSelectProject.Name = "btnSelectProject";
            this.btnSelectProject.Size = new System.Drawing.Size(111, 23);
            this.btnSelectProject.TabIndex = 2;
            this.btnSelectProject.Text = "Select Project...";
            this.btnSelectProject.UseVisualStyleBackColor = true;
            this.btnSelectProject.Click += new System.EventHandler(this.btnServers_Click);
            // 
            // lblProject
            // 
            this.lblProject.AutoSize = true;
            this.lblProject.Location = new System.Drawing.Point(6, 76);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(43, 13);
            this.lblProject.TabIndex = 5;
            this.lblProject.Text = "Project:";
            // 
            // lblCollectionUri
            // 
            this.lblCollectionUri.AutoSize = true;
            this.lblCollectionUri.Location = new System.Drawing.Point(6, 50);
            this.lblCollectionUri.Name = "lblCollectionUri";
            this.lblCollectionUri.Size = new System.Drawing.Size(23, 13);
            this.lblCollectionUri.TabIndex = 3;
            this.lblCollectionUri.Text = "Uri:";
            // 
            // lblCollection
            // 
            this.lblCollection.AutoSize = true;
            this.lblCollection.Location = new System.Drawing.Point(6, 24);
            this.lblCollection.Name = "lblCollection";
            this.lblCollection.Size = new System.Drawing.Size(56, 13);
            this.lblCollection.TabIndex = 0;
            this.lblCollection.Text = "Collection:";
            // 
            // MySettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpTFS);
            this.Name = "MySettingsControl";
            this.Size = new System.Drawing.Size(386, 99);
            this.grpTFS.ResumeLayout(false);
            this.grpTFS.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpTFS;
        private System.Windows.Forms.Button btnSelectProject;
        private System.Windows.Forms.Label lblCollection;
        private System.Windows.Forms.Label lblProject;
        private System.Windows.Forms.Label lblCollectionUri;
        private System.Windows.Forms.TextBox txtProject;
        private System.Windows.Forms.TextBox txtCollectionUri;
        private System.Windows.Forms.TextBox txtCollection;



    }
}
