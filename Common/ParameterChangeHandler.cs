namespace Common
{
	///
	/// Summary:
	///		Handler of the change events raised by Parameter and SettingsManager.
	///
	public delegate void ParameterChangeHandler(object sender, ParameterChangeArgs args);
}
