using System;
using System.Text;
using System.IO;

namespace Common
{
	public class FileHelper
	{
		///
		/// Summary:
		///		Simple read a file into bytes
		///
		/// Params:
		///		fileFullPath: Full Path contain filename
		///
		public static byte[] ReadAllByte(string fileFullPath)
		{
			FileStream fileReader = File.OpenRead(fileFullPath);
			if (fileReader.CanRead)
			{
				byte[] bytes = new byte[fileReader.Length];
				fileReader.Read(bytes, 0, (int)fileReader.Length);
				fileReader.Flush();
				fileReader.Close();

				return bytes;
			}
			//
			/// quit when the file can not be read
			return null;
		}

		///
		/// Summary:
		///		turn byte into text with Encoder
		///
		/// Params:
		///		fileFullPath: Full Path contain filename
		///
		public static string ReadAllText(string fileFullPath)
		{
			byte[] bytes = ReadAllByte(fileFullPath);
			if (bytes != null)
				return Encoder.GetString(bytes);
			return "";
		}



		public static void WriteAllByte(string fileFullPath, byte[] fileContent)
		{
			// File.Create truncates an existing file, so its old content is replaced entirely.
			FileStream fileWriter = File.Create(fileFullPath);
			if (fileWriter.CanWrite)
			{
				fileWriter.Write(fileContent, 0, fileContent.Length);
				fileWriter.Flush();
				fileWriter.Close();
			}
		}

		///
		/// Summary:
		///		turn text into byte with Encoder
		///
		/// Params:
		///		fileFullPath: Full Path contain filename
		///		fileContent: text to write
		///
		public static void WriteAllText(string fileFullPath, string fileContent)
		{
			WriteAllByte(fileFullPath, Encoder.GetBytes(fileContent));
		}

		///
		/// Summary:
		///		Append a line to the file, adding a line break before it if needed
		///
		public static void AppendLine(string fileFullPath, string fileContent)
		{
			string text = ReadAllText(fileFullPath);
			// Environment.NewLine is two characters on Windows and one under Mono on Linux. For
			// example, "a\r\nb" plus "c" gives "a\r\nb\r\nc\r\n".
			if (text.Length == 0 || text.EndsWith(Environment.NewLine))
				text += fileContent + Environment.NewLine;
			else
				text += Environment.NewLine + fileContent + Environment.NewLine;

			// The file is rewritten whole rather than appended to. It must already exist, because
			// ReadAllText opened it above.
			FileStream fileWriter = File.Create(fileFullPath);
			if (fileWriter.CanWrite)
			{
				byte[] contents = Encoder.GetBytes(text);
				fileWriter.Write(contents, 0, contents.Length);
				fileWriter.Flush();
				fileWriter.Close();
			}
		}
	}
}
