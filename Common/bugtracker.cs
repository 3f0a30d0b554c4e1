using System;

namespace Common
{
	///
	/// Summary:
	///		Reports the text of the step that starts running.
	///
	public delegate void ProgressCallback(int currentStep, string text);

	///
	/// Summary:
	///		Reports a step that passed or failed.
	///
	public delegate void TestCallback(int currentStep);

	///
	/// Summary:
	///		Validates settings in steps. The subclass names the steps in SetSteps and runs each
	///		one in RunCurrentStep.
	///
	public abstract class Bugtracker
	{
		protected SettingsManager settings_;
		protected string[] validation_steps_texts_;

		private ProgressCallback progress_callback_;
		private TestCallback success_callback_;
		private TestCallback fail_callback_;

		public Bugtracker(SettingsManager settings)
		{
			settings_ = settings;
			SetSteps();
		}

		public SettingsManager Settings { get { return settings_; } }

		protected abstract void SetSteps();
		protected abstract bool RunCurrentStep(int current_step);

		public void RegisterProgressCallback(ProgressCallback progress)
		{
			progress_callback_ = progress;
		}

		public void RegisterTestCallback(TestCallback success, TestCallback fail)
		{
			success_callback_ = success;
			fail_callback_ = fail;
		}

		///
		/// Summary:
		///		Runs the steps in order. A step that returns false or throws has failed; later
		///		steps need the earlier ones, so the first failure ends the validation.
		///
		/// Return:
		///		true when every step passed.
		///
		public bool ValidateSettings()
		{
			for (int step = 0; step < validation_steps_texts_.Length; step++)
			{
				if (progress_callback_ != null)
					progress_callback_(step, validation_steps_texts_[step]);

				bool passed;
				try
				{
					passed = RunCurrentStep(step);
				}
				catch
				{
					passed = false;
				}

				if (!passed)
				{
					if (fail_callback_ != null)
						fail_callback_(step);
					return false;
				}

				if (success_callback_ != null)
					success_callback_(step);
			}

			return true;
		}
	}
}
