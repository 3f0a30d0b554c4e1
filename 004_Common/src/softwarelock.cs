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
			// Each pass waits until no lock file exists, writes its own id, then re-reads the
			// file. If another program wrote its id in between, the check fails and the wait
			// starts again.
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
				FileHelper.WriteAllText(m_filename + ".slock", m_id);

			} while (!IsValid());			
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
