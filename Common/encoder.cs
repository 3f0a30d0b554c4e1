namespace Common
{
	///
	/// Summary:
	///		Turns text into bytes and back, as UTF-8. Used by FileHelper.
	///
	public static class Encoder
	{
		public static string GetString(byte[] bytes)
		{
			return System.Text.Encoding.UTF8.GetString(bytes);
		}

		public static byte[] GetBytes(string text)
		{
			return System.Text.Encoding.UTF8.GetBytes(text);
		}
	}
}
