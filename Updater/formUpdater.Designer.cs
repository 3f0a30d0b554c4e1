namespace Updater
{
    partial class formUpdater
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.linkDownload = new System.Windows.Forms.LinkLabel();
            this.lblTextYourVersion = new System.Windows.Forms.Label();
            this.lblYourVersion = new System.Windows.Forms.Label();
            this.lblAvailableVersion = new System.Windows.Forms.Label();
            this.lblTextAvailableVersion = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMessage.Location = new System.Drawing.Point(0, 0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Padding = new System.Windows.Forms.Padding(12);
            this.lblMessage.Size = new System.Drawing.Size(284, 50);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "A new version of {0} is available.\r\nClick on the link below to download.";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // linkDownload
            // 
            this.linkDownload.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linkDownload.Location = new System.Drawing.Point(0, 98);
            this.linkDownload.Name = "linkDownload";
            this.linkDownload.Padding = new System.Windows.Forms.Padding(12, 0, 12, 12);
            this.linkDownload.Size = new System.Drawing.Size(284, 25);
            this.linkDownload.TabIndex = 1;
            this.linkDownload.TabStop = true;
            this.linkDownload.Text = "Click here to download";
            this.linkDownload.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkDownload.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDownload_LinkClicked);
            // 
            // lblTextYourVersion
            // 
            this.lblTextYourVersion.AutoSize = true;
            this.lblTextYourVersion.Location = new System.Drawing.Point(49, 51);
            this.lblTextYourVersion.Name = "lblTextYourVersion";
            this.lblTextYourVersion.Size = new System.Drawing.Size(69, 13);
            this.lblTextYourVersion.TabIndex = 2;
            this.lblTextYourVersion.Text = "Your version:";
            // 
            // lblYourVersion
            // 
            this.lblYourVersion.AutoSize = true;
            this.lblYourVersion.Location = new System.Drawing.Point(145, 51);
            this.lblYourVersion.Name = "lblYourVersion";
            this.lblYourVersion.Size = new System.Drawing.Size(38, 13);
            this.lblYourVersion.TabIndex = 3;
            this.lblYourVersion.Text = "V1.2.0";
            // 
            // lblAvailableVersion
            // 
            this.lblAvailableVersion.AutoSize = true;
            this.lblAvailableVersion.Location = new System.Drawing.Point(145, 72);
            this.lblAvailableVersion.Name = "lblAvailableVersion";
            this.lblAvailableVersion.Size = new System.Drawing.Size(89, 13);
            this.lblAvailableVersion.TabIndex = 4;
            this.lblAvailableVersion.Text = "V1.3.4654.64597";
            // 
            // lblTextAvailableVersion
            // 
            this.lblTextAvailableVersion.AutoSize = true;
            this.lblTextAvailableVersion.Location = new System.Drawing.Point(49, 72);
            this.lblTextAvailableVersion.Name = "lblTextAvailableVersion";
            this.lblTextAvailableVersion.Size = new System.Drawing.Size(90, 13);
            this.lblTextAvailableVersion.TabIndex = 5;
            this.lblTextAvailableVersion.Text = "Available version:";
            // 
            // formUpdater
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(284, 123);
            this.Controls.Add(this.lblTextAvailableVersion);
            this.Controls.Add(this.lblAvailableVersion);
            this.Controls.Add(this.lblYourVersion);
            this.Controls.Add(this.lblTextYourVersion);
            this.Controls.Add(this.linkDownload);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "formUpdater";
            this.Text = "Updater";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formUpdater_FormClosing);
            this.Load += new System.EventHandler(this.formUpdater_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.LinkLabel linkDownload;
        private System.Windows.Forms.Label lblTextYourVersion;
        private System.Windows.Forms.Label lblYourVersion;
        private System.Windows.Forms.Label lblAvailableVersion;
        private System.Windows.Forms.Label lblTextAvailableVersion;
    }
}
