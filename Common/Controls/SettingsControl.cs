using System.Windows.Forms;

namespace Common.Controls
{
	///
	/// Summary:
	///		Base of the controls that edit a SettingsManager's values by key.
	///		This base knows no key: it reads null and ignores writes.
	///
	public class SettingsControl : UserControl
	{
		public virtual string this[string key]
		{
			get { return null; }
			set { }
		}
	}
}
