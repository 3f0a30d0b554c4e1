/*
 * Shows an editable sticky note whose title and description each pair a read-only label with a
 * text box beneath it. Double-clicking hides the label and makes the box editable; leaving the box
 * locks it again and copies the trimmed text back to the label. Dragging the title moves the whole
 * control, and BackColor sets the title color and a lighter tint for the description area.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Common.Controls
{
	///
	/// Summary:
	///		A customise user control which aim to replacement of normal PostIt.
	///
	public class PostIt : UserControl
	{
		///
		/// Some variable to perform some fixed string, also prompt user to edit the Title/Description
		///
		private static readonly string default_title__ = "<Title>";
		private static readonly string default_description__ = "";

		#region "Constructor"
		///
		/// normal constructor, title/description will initial with this value
		///
		public PostIt(string title, string description)
		{
			// Must run first: the Title and BackColor setters and both Leave handlers use child
			// controls that are null until this call creates them.
			InitializeComponent();
			// This goes through the BackColor override below, so the title, description, label and
			// button are tinted too.
			BackColor = Color.Yellow;
			// The labels cover the text boxes, so they are filled as when editing ends.
			Title = title;
			txtDescription.Text = description;
			txtTitle_Leave(this, EventArgs.Empty);
			txtDescription_Leave(this, EventArgs.Empty);
			return;
		}

		///
		/// Constructor with no parameter
		public PostIt()
			: this(PostIt.default_title__, string.Empty)
		{
			return;
		}
		#endregion
		#region "Logistic function"
		///
		/// change the component on modifing status.
		///
		private void ModifyTitle()
		{
			lblTitle.Visible = false;
			txtTitle.Cursor = Cursors.IBeam;
			txtTitle.ReadOnly = false;

			// Focus comes after ReadOnly is cleared, so typing can start right away; the Leave
			// handler undoes all three steps.
			txtTitle.Focus();
			// The text box clamps a start past the end, so this puts the caret after the last
			// character without selecting text.
			txtTitle.Select(int.MaxValue, 0);

			return;
		}

		///
		/// change the component on modifing status.
		///
		private void ModifyDescription()
		{
			lblDescription.Visible = false;
			txtDescription.Cursor = Cursors.IBeam;
			txtDescription.ReadOnly = false;

			txtDescription.Focus();
			txtDescription.Select(int.MaxValue, 0);
			return;
		}
		#endregion
		#region "Event"
		///
		/// enable title "modifing" if the title is double clicked
		///
		private void txtTitle_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// The title label uses this handler too, so a double-click on the label or on the box
			// starts editing.
			ModifyTitle();
			return;
		}

		///
		/// enable description "modifing" if the description is double clicked
		///
		private void lblDescription_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			ModifyDescription();
			return;
		}

		///
		/// value of title must NOT be empty/null/white string at all case
		/// recover to default value if detect the status change into read-only
		///
		private void txtTitle_Leave(object sender, EventArgs e)
		{
			txtTitle.ReadOnly = true;
			txtTitle.Cursor = Cursors.SizeAll;
			lblTitle.Visible = true;

			// Only the label falls back to "<Title>" for empty or blank text; the text box keeps
			// what was typed. For example, "  Shop  " shows as "Shop".
			if (string.IsNullOrEmpty(Title.Trim()))
				lblTitle.Text = default_title__;
			else
				lblTitle.Text = Title.Trim();
		}

		///
		/// value of description should NOT be empty/null/white string at all case
		/// recover to default value if detect the status change into read-only
		///
		private void txtDescription_Leave(object sender, EventArgs e)
		{
			txtDescription.ReadOnly = true;
			txtDescription.Cursor = Cursors.Arrow;
			lblDescription.Visible = true;

			// Blank text falls back to the empty default, so the description label then shows
			// nothing.
			if (string.IsNullOrEmpty(Description.Trim()))
				lblDescription.Text = default_description__;
			else
				lblDescription.Text = Description.Trim();
		}

		///
		/// popup the menu when the btnOptions is clicked
		///
		private void btnOptions_Click(object sender, EventArgs e)
		{
			// Opens the menu at the button's bottom-left corner, just below the button.
			ctxtMenuOptions.Show(btnOptions, new Point(0, btnOptions.Height));
		}
		#endregion
		#region"properties"
		///
		/// Summary:
		///		Gets or sets getnerate a string whitch will be shown on lblTitle when 
		///		user don't modify txtTitle
		///
		[DefaultValue("")]
		public string Title
		{
			get { return txtTitle.Text; }
			set { txtTitle.Text = value; }
		}

		///
		/// Summary:
		///		Gets or sets getnerate a string whitch will be shown on lblDescription when 
		///		user don't modify txtDescription
		///
		[DefaultValue("")]
		public string Description
		{
			get { return txtDescription.Text; }
			set { txtDescription.Text = value; }
		}

		///
		/// Change property will change the color of txtTitle/lblDescription/btnOptions
		/// and make txtDescription so me what light
		///
		[DefaultValue(typeof(Color), "Yellow")]
		public override Color BackColor
		{
			get { return base.BackColor; }
			set
			{
				// System.Drawing.Color.Yellow.R = 255
				// System.Drawing.Color.Yellow.G = 255
				// System.Drawing.Color.Yellow.B = 0
				int c_r, c_b, c_g;

				txtTitle.BackColor = value;

				// Each channel moves three quarters of the way toward 255. Yellow (255, 255, 0)
				// gives blue 0 + (int)(255 × 0.75) = 191, so the description area becomes (255,
				// 255, 191).
				c_r = Math.Min(255, value.R + (int)((255 - value.R) * 0.75));
				c_g = Math.Min(255, value.G + (int)((255 - value.G) * 0.75));
				c_b = Math.Min(255, value.B + (int)((255 - value.B) * 0.75));

				txtDescription.BackColor = Color.FromArgb(c_r, c_g, c_b);

				lblDescription.BackColor = txtDescription.BackColor;
				btnOptions.BackColor = txtDescription.BackColor;

				// Set last, after the child controls have their colors.
				base.BackColor = value;
			}
		}
		#endregion
		#region "Event"
		/// <summary>
		/// Dragging starts only while the title is read-only, so mouse presses during editing
		/// select text and do not move the note.
		/// </summary>
		private void txtTitle_MouseDown(object sender, MouseEventArgs e)
		{
			if (txtTitle.ReadOnly && !mouse_grab_)
			{
				mouse_grab_ = true;
				mouse_location_ = e.Location;
			}
		}
		private void txtTitle_MouseUp(object sender, MouseEventArgs e)
		{ mouse_grab_ = false; }

		/// <summary>
		/// e.Location is relative to the title control, which moves with the note, so the offset
		/// from the grab point is the distance to move. Grabbed at (10, 5) and moved to (14, 7),
		/// the note shifts by (4, 2).
		/// </summary>
		private void txtTitle_MouseMove(object sender, MouseEventArgs e)
		{
			if (mouse_grab_)
				this.Location = new Point(this.Location.X + e.Location.X - mouse_location_.X,
					this.Location.Y + e.Location.Y - mouse_location_.Y);
		}

		/// <summary>
		/// Leaving the title ends the drag, so a later move does not jump the note.
		/// </summary>
		private void txtTitle_MouseLeave(object sender, EventArgs e)
		{ mouse_grab_ = false; }

		///
		/// Member:
		///		Moves user Control with mouse drag and drop
		/// 
		///	mouse_grab_: 
		///	mouse_location_
		private bool mouse_grab_ = false;
		/// <summary>
		/// Grab point inside the title control; it is kept until the next press while no drag is
		/// active.
		/// </summary>
		private Point mouse_location_ = new Point(0, 0);
		#endregion
		#region "Auto Genetate by Visual Studio"
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Holds the tooltip, so Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.TextBox txtTitle;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Button btnOptions;
		private System.Windows.Forms.ContextMenu ctxtMenuOptions;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Panel panel1;

		/// <summary>
		/// The labels are added to their containers before the matching text boxes, which puts them
		/// on top. The title label gets the same mouse and Leave handlers as the title box.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.txtTitle = new System.Windows.Forms.TextBox();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.btnOptions = new System.Windows.Forms.Button();
			this.ctxtMenuOptions = new System.Windows.Forms.ContextMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.lblTitle = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.lblDescription = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtTitle
			// 
			this.txtTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTitle.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.txtTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtTitle.Location = new System.Drawing.Point(0, 0);
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.ReadOnly = true;
			this.txtTitle.Size = new System.Drawing.Size(150, 20);
			this.txtTitle.TabIndex = 0;
			this.txtTitle.TabStop = false;
			this.txtTitle.Text = "<Title>";
			this.txtTitle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtTitle.WordWrap = false;
			this.txtTitle.Leave += new System.EventHandler(this.txtTitle_Leave);
			this.txtTitle.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtTitle_MouseDoubleClick);
			this.txtTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtTitle_MouseDown);
			this.txtTitle.MouseLeave += new System.EventHandler(this.txtTitle_MouseLeave);
			this.txtTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.txtTitle_MouseMove);
			this.txtTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtTitle_MouseUp);
			// 
			// txtDescription
			// 
			this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtDescription.Cursor = System.Windows.Forms.Cursors.Default;
			this.txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtDescription.Location = new System.Drawing.Point(0, 0);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(148, 129);
			this.txtDescription.TabIndex = 1;
			this.txtDescription.Leave += new System.EventHandler(this.txtDescription_Leave);
			// 
			// btnOptions
			// 
			this.btnOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOptions.FlatAppearance.BorderSize = 0;
			this.btnOptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOptions.Location = new System.Drawing.Point(130, 111);
			this.btnOptions.Name = "btnOptions";
			this.btnOptions.Size = new System.Drawing.Size(15, 15);
			this.btnOptions.TabIndex = 2;
			this.btnOptions.UseVisualStyleBackColor = false;
			this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
			// 
			// ctxtMenuOptions
			// 
			this.ctxtMenuOptions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem2});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "Menu 1";
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.Text = "Menu 2";
			// 
			// lblTitle
			// 
			this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblTitle.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.lblTitle.Location = new System.Drawing.Point(2, 1);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(147, 14);
			this.lblTitle.TabIndex = 3;
			this.lblTitle.Text = "<Title>";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTip(this.lblTitle, "Double Click to edit Title");
			this.lblTitle.Leave += new System.EventHandler(this.txtTitle_Leave);
			this.lblTitle.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtTitle_MouseDoubleClick);
			this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtTitle_MouseDown);
			this.lblTitle.MouseLeave += new System.EventHandler(this.txtTitle_MouseLeave);
			this.lblTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.txtTitle_MouseMove);
			this.lblTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtTitle_MouseUp);
			// 
			// toolTip
			// 
			this.toolTip.AutoPopDelay = 2000;
			this.toolTip.InitialDelay = 2000;
			this.toolTip.ReshowDelay = 2000;
			// 
			// lblDescription
			// 
			this.lblDescription.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDescription.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.lblDescription.Location = new System.Drawing.Point(0, 0);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(148, 129);
			this.lblDescription.TabIndex = 4;
			this.toolTip.SetToolTip(this.lblDescription, "Double Click to edit Description");
			this.lblDescription.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lblDescription_MouseDoubleClick);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.lblDescription);
			this.panel1.Controls.Add(this.txtDescription);
			this.panel1.Controls.Add(this.btnOptions);
			this.panel1.Location = new System.Drawing.Point(0, 19);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(150, 131);
			this.panel1.TabIndex = 5;
			// 
			// PostIt
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Yellow;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.txtTitle);
			this.Name = "PostIt";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
