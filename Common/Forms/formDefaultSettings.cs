using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common.Controls;

namespace Common.Forms
{
	///
	/// Summary:
	///		The options dialog: stacks the registered settings controls, each bound to its
	///		settings manager.
	///
	public partial class formDefaultSettings : Form
	{
		private List<KeyValuePair<SettingsManager, SettingsControl>> settings_ = new List<KeyValuePair<SettingsManager, SettingsControl>>();

		public formDefaultSettings()
		{
			InitializeComponent();
		}

		///
		/// Summary:
		///		Registers a manager with the control that edits it, and fills the control.
		///
		public void AddSettings(SettingsManager manager, SettingsControl control)
		{
			settings_.Add(new KeyValuePair<SettingsManager, SettingsControl>(manager, control));
			pnlSettings.Controls.Add(control);
			FillControl(manager, control);
		}

		private static void FillControl(SettingsManager manager, SettingsControl control)
		{
			foreach (string key in manager.Keys)
				control[key] = manager[key];
		}

		///
		/// Summary:
		///		"KEY=value;" for each key of each registered manager, as its control holds it now
		///		(the manager's value where the control does not know the key).
		///
		public string Options
		{
			get
			{
				string options = string.Empty;
				foreach (KeyValuePair<SettingsManager, SettingsControl> pair in settings_)
					foreach (string key in pair.Key.Keys)
						options += string.Format("{0}={1};", key, pair.Value[key] ?? pair.Key[key]);
				return options;
			}
		}

		///
		/// Summary:
		///		Each showing starts from the managers' values.
		///
		private void formDefaultSettings_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible)
				foreach (KeyValuePair<SettingsManager, SettingsControl> pair in settings_)
					FillControl(pair.Key, pair.Value);
		}

		///
		/// Summary:
		///		Writes what the controls hold into their managers and closes with OK.
		///
		protected virtual void btnAccept_Click(object sender, EventArgs e)
		{
			foreach (KeyValuePair<SettingsManager, SettingsControl> pair in settings_)
				foreach (string key in pair.Key.Keys)
					if (pair.Value[key] != null)
						pair.Key[key] = pair.Value[key];
			DialogResult = DialogResult.OK;
		}
	}
}
