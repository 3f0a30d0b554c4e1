namespace TortoisePlugin.Settings
{
    partial class SettingsControl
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            this.lblTortoise = new System.Windows.Forms.Label();
            this.grpTortoise = new System.Windows.Forms.GroupBox();
            this.cboTortoise = new System.Windows.Forms.ComboBox();
            this.btnDefaultTortoise = new System.Windows.Forms.Button();
            this.ttTortoise = new System.Windows.Forms.ToolTip(this.components);
            this.grpTortoise.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTortoise
            // 
            this.lblTortoise.AutoSize = true;
            this.lblTortoise.Location = new System.Drawing.Point(6, 23);
            this.lblTortoise.Name = "lblTortoise";
            this.lblTortoise.Size = new System.Drawing.Size(104, 13);
            this.lblTortoise.TabIndex = 17;
            this.lblTortoise.Text = "Select your Tortoise:";
            // 
            // grpTortoise
            // 
            this.grpTortoise.Controls.Add(this.cboTortoise);
            this.grpTortoise.Controls.Add(this.btnDefaultTortoise);
            this.grpTortoise.Controls.Add(this.lblTortoise);
            this.grpTortoise.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpTortoise.Location = new System.Drawing.Point(0, 0);
            this.grpTortoise.Name = "grpTortoise";
            this.grpTortoise.Size = new System.Drawing.Size(400, 48);
            this.grpTortoise.TabIndex = 18;
            this.grpTortoise.TabStop = false;
            this.grpTortoise.Text = "Tortoise";
            // 
            // cboTortoise
            // 
            this.cboTortoise.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboTortoise.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTortoise.FormattingEnabled = true;
            this.cboTortoise.Items.AddRange(new object[] {
            "Not set",
            "SVN/CVS",
            "Git/Hg"});
            this.cboTortoise.Location = new System.Drawing.Point(116, 20);
            this.cboTortoise.Name = "cboTortoise";
            this.cboTortoise.Size = new System.Drawing.Size(97, 21);
            this.cboTortoise.TabIndex = 15;
            // 
            // btnDefaultTortoise
            // 
            this.btnDefaultTortoise.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDefaultTortoise.Location = new System.Drawing.Point(241, 19);
            this.btnDefaultTortoise.Name = "btnDefaultTortoise";
            this.btnDefaultTortoise.Size = new System.Drawing.Size(153, 23);
            this.btnDefaultTortoise.TabIndex = 16;
            this.btnDefaultTortoise.Text = "Set as Default Tortoise";
            this.btnDefaultTortoise.UseVisualStyleBackColor = true;
            // 
            // SettingsControl
            // 
            this.Controls.Add(this.grpTortoise);
            this.MinimumSize = new System.Drawing.Size(400, 48);
            this.Name = "SettingsControl";
            this.Size = new System.Drawing.Size(400, 48);
            this.grpTortoise.ResumeLayout(false);
            this.grpTortoise.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnDefaultTortoise;
        private System.Windows.Forms.ComboBox cboTortoise;
        private System.Windows.Forms.ToolTip ttTortoise;
        private System.Windows.Forms.Label lblTortoise;
        private System.Windows.Forms.GroupBox grpTortoise;
    }
}
