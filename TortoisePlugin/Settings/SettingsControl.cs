/*
 * Shows a drop-down for choosing a Tortoise kind and exposes the choice as an integer index, both
 * directly and through a case-insensitive string key. Clicks on the default button are passed to
 * subscribers of DefaultTortoiseClick. Success and Fail mark test results with an image beside the
 * drop-down, and ResetTest removes those images.
 */
namespace TortoisePlugin.Settings
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Common.Controls;
    using Common.Resources;
    using Resources;

    public partial class SettingsControl : Common.Controls.SettingsControl
    {
        public SettingsControl()
        {
            this.InitializeComponent();
            // Must follow InitializeComponent, which creates the tooltip and combo box.
            this.ttTortoise.SetToolTip(this.cboTortoise, StringResources.tooltipTortoise);
        }

        /// <summary>
        /// Get/Set a setting by its key.
        /// </summary>
        /// <param name="key">The type of setting we're talking about.</param>
        /// <returns>The value of the setting as a string, or null if the Type was not recognized.</returns>
        public override string this[string key]
        {
            get
            {
                // Keys match case-insensitively, so "tortoise" and "TORTOISE" both work.
                switch (key.ToUpperInvariant())
                {
                    // For example, "Git/Hg" gives "2", and no selection gives "-1".
                    case "TORTOISE": return this.Tortoise.ToString();
                    default: return null;
                }
            }

            set
            {
                int i;
                switch (key.ToUpperInvariant())
                {
                    case "TORTOISE":
                        // Text that is not a number leaves the selection unchanged.
                        if (int.TryParse(value, out i))
                        {
                            this.Tortoise = i;
                        }

                        break;
                    default: break;
                }
            }
        }

        public int Tortoise
        {
            get
            {
                // The index follows the Items order: 0 "Not set", 1 "SVN/CVS", 2 "Git/Hg".
                return this.cboTortoise.SelectedIndex;
            }

            set
            {
                this.cboTortoise.SelectedIndex = value;
            }
        }

        [Browsable(true)]
        public event EventHandler DefaultTortoiseClick
        {
            // Handlers attach to the button itself, so the sender they receive is the button.
            add { this.btnDefaultTortoise.Click += value; }
            remove { this.btnDefaultTortoise.Click -= value; }
        }

        public void ResetTest()
        {
            // Iterates over a copy so that removing controls does not disturb the enumeration.
            foreach (Control ctl in new ArrayList(this.grpTortoise.Controls))
            {
                // Only the result images that TestResult added are PictureBoxes, so the label,
                // combo box and button stay.
                if (ctl is PictureBox)
                {
                    this.grpTortoise.Controls.Remove(ctl);
                    ctl.Dispose();
                }
            }
        }

        public void Success(int step)
        {
            this.TestResult(step, CommonResources.ImageTestSuccess);
        }

        public void Fail(int step)
        {
            this.TestResult(step, CommonResources.ImageTestFail);
        }

        public void TestResult(int step, Bitmap bmp)
        {
            Control startControl = null;
            // Only step 0 has a target, so other steps add nothing.
            switch (step)
            {
                case 0:
                    startControl = this.cboTortoise;
                    break;
            }

            if (startControl != null)
            {
                PictureBox pb = new PictureBox();
                pb.Image = bmp;
                pb.Size = new Size(20, 20);
                // The combo box has Right 116 + 97 = 213, so the icon goes at x 215 with the same
                // top.
                pb.Location = new Point(startControl.Right + 2, startControl.Top);
                this.grpTortoise.Controls.Add(pb);
            }
        }
    }
}
