using System;
using System.Threading;
using System.Windows.Forms;

namespace Common.Forms
{
	///
	/// Summary:
	///		The dialog that runs a validation. Once shown it runs StartTest off the UI thread, and
	///		shows each step's text and outcome. Cancel closes it.
	///
	public partial class Validating : Form
	{
		public Validating()
		{
			InitializeComponent();
		}

		protected virtual void Validating_Shown(object sender, EventArgs e)
		{
			Thread thread = new Thread(StartTest);
			thread.IsBackground = true;
			thread.Start();
		}

		///
		/// Summary:
		///		The validation itself; the subclass runs its steps here.
		///
		protected virtual void StartTest() { }

		public virtual void UpdateProgress(int currentStep, string text)
		{
			if (InvokeRequired)
			{
				Invoke(new ProgressCallback(UpdateProgress), new object[] { currentStep, text });
				return;
			}
			lblStatus.Text = text;
		}

		public virtual void TestSuccess(int currentStep)
		{
			ShowOutcome("OK");
		}

		public virtual void TestFail(int currentStep)
		{
			ShowOutcome("Failed");
		}

		private void ShowOutcome(string outcome)
		{
			if (InvokeRequired)
			{
				Invoke(new Action<string>(ShowOutcome), new object[] { outcome });
				return;
			}
			lblStatus.Text += " " + outcome;
		}
	}
}
