using System.IO;
using System.Xml.Serialization;

namespace Common
{
	///
	/// Summary:
	///		XML (de)serialization of an object's runtime type to and from a file.
	///
	public static class Serializer
	{
		///
		/// Return:
		///		false when the file can not be written.
		///
		public static bool Serialize(object obj, string filename)
		{
			try
			{
				using (FileStream stream = File.Create(filename))
					new XmlSerializer(obj.GetType()).Serialize(stream, obj);
				return true;
			}
			catch
			{
				return false;
			}
		}

		///
		/// Return:
		///		The object read from the file, or obj itself when the file can not be read.
		///
		public static T Deserialize<T>(T obj, string filename)
		{
			try
			{
				using (FileStream stream = File.OpenRead(filename))
					return (T)new XmlSerializer(obj.GetType()).Deserialize(stream);
			}
			catch
			{
				return obj;
			}
		}
	}
}
