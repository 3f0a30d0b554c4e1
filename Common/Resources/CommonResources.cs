using System.Drawing;

namespace Common.Resources
{
	///
	/// Summary:
	///		The markers drawn beside a validated field. The art is missing: each is a plain
	///		placeholder made in code, a solid square of its own colour.
	///
	public static class CommonResources
	{
		public static Bitmap ImageTestSuccess { get { return Square(Color.Green); } }
		public static Bitmap ImageTestFail { get { return Square(Color.Red); } }

		private static Bitmap Square(Color color)
		{
			Bitmap bmp = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(bmp))
				g.Clear(color);
			return bmp;
		}
	}
}
