using System;
using System.IO;
using System.Windows.Forms;

namespace Common
{
	///
	/// Summary description for SoftwareLock.
	/// SoftwareLock is used to make sure a file is only read 
	/// or updated by one program at a time
	///
	/// SoftwareLock objects use ID creation base on time 
	/// Make sure all computer system clock are properly adjusted
	/// using a sound time server!
	///
	public class SoftwareLock : IDisposable
	{
		///
		/// Summary:
		///		Locks the specified filename.
		///
		/// Parameters:
		///		filename: Complete filename, absolute path
		public SoftwareLock(string filename)
		{
			m_filename = filename;
			// Each pass waits until no lock file exists, creates it with its own id, then re-reads
			// the file. Only one program can create it; the others wait again.
			bool created = false;
			do 
			{
				// DoEvents keeps the UI responsive while this busy-waits for the other program's
				// lock file to go away.
				while (File.Exists(m_filename + ".slock"))
					Application.DoEvents();

				// The id is local time to the 100-nanosecond tick plus the offset.
				m_id = System.DateTime.Now.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss.fffffffK");
				///
				/// Bug Notice:
				///		You are NOT ALLOW to use .Net function to write file here
				///
				/// The .Net function always cache output, and won't write to file untill [Flush] or [Close] 
				/// was called. but they will lose run only few time
				///
				/// use File class may works better
				///
				try
				{
					using (FileStream lock_file = File.Open(m_filename + ".slock", FileMode.CreateNew))
					{
						byte[] id = Encoder.GetBytes(m_id);
						lock_file.Write(id, 0, id.Length);
					}
					created = true;
				}
				// 0x80070050 (file exists): another program created the lock file first.
				catch (IOException e) when (e.HResult == unchecked((int)0x80070050)) { }

			} while (!created || !IsValid());			
		}

		///
		/// Summary:
		///		Return status.
		///
		/// Return:
		///		Return true if it is the only program having access 
		///		to the file.
		public bool IsValid()
		{
			return (File.Exists(m_filename + ".slock") && FileHelper.ReadAllText(m_filename + ".slock") == m_id);
		}

		///
		/// Summary:
		///		Force Free of file lock.
		///
		public void Dispose()
		{
			// The file is deleted only while it still holds this id, so disposing never removes
			// another program's lock.
			if (IsValid())
				File.Delete(m_filename + ".slock");
		}

		///
		/// Members:
		///		m_filename, m_id: Private members.
		///
		private string m_filename = "";
		private string m_id = "";
	}
}
