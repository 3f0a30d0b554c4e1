using System;
using System.Text;

namespace Common
{
	///
	/// Url encoder must work with a decoder, doesn't use .Net Encode and Decode fu
	///
	public class Url
	{
		#region "Convertor"
		///
		/// static function to convert 
		///		char(enable by system .net) and 
		///		string(enable by user defined)
		/// into ascii coding
		///
		private static String Convert(String val)
		{
			// Every UTF-8 byte becomes "%" plus two uppercase hex digits. For example, "!" becomes
			// "%21" and " " becomes "%20".
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(val);

			String sRet = "";
			foreach (byte bt in bytes)
				sRet = sRet + "%" + bt.ToString("X2");
			return sRet;
		}
		#endregion
		#region "Revert"
		///
		/// private static function to revert the ascii coding into readable string
		///
		/// e.g.
		///		%21%40%23%24%25%5e%26%2a%28%29%2b%2c%2d
		///		will convert into text
		///							!@#$%^&*()+,-
		///
		private static String Revert(String val)
		{
			//
			/// avoid <!>#$%^&*()+,</val>
			//
			if( (val.Length % 3) != 0 )
				return val;
			//
			/// fill val into {0X21, 0x40, 0x23, 0x24 ...}
			//
			byte[] bytes = new byte[val.Length/3];
			// The loop starts at 1, past the first '%'. The index i/3 maps each "%XX" triple to
			// one byte.
			for (int i = 1; i < val.Length; i++)
			{
				// A later '%' adds 245 through byte wrap-around, but the two following
				// multiplications by 16 push it out of the byte. For example, "%21" ends as 0x21.
				bytes[i/3] *= 16;
				// convert A-F to 0A-0F
				if(val[i] >= 'A' && val[i] <= 'F' )
					bytes[i/3] += (byte)(val[i] - 'A' + 0X0A);
				// convert a-f to 0a-0f
				else if(val[i] >= 'a' && val[i] <= 'f' )
					bytes[i/3] += (byte)(val[i] - 'a' + 0X0a);
				// convert 0-9 to 00-09
				else
					bytes[i/3] += (byte)(val[i] - '0');
			}
			//
			/// convert {0X21, 0x40, 0x23...} to text
			///
			return System.Text.Encoding.UTF8.GetString(bytes,0,bytes.Length);
		}
		#endregion

		/// private static bool Determine if char need ascii encode
		//
		private static bool isUnsafe(char compareChar)
		{
			// Characters in sUnsafeString, and anything outside codes 33 to 122 (control
			// characters, '{', '|', '}', '~' and all non-ASCII), are escaped.
			bool bReturn = (sUnsafeString.IndexOf(compareChar) >= 0);
			int c = compareChar;
			if(bReturn == false)
				if(c>32 && c<123) 
					return false;			
			return true;
		}

		public static string UrlEncode(string sEncode)
		{
			string sReturn = "";

			char cChar;
			// Characters are escaped one at a time, so "a b" gives "a%20b". A surrogate pair is
			// escaped as one character.
			for (int i = 0; i < sEncode.Length; i++) 
			{
				cChar = sEncode[i];
				// if char isn't unsafe, return the char itself
				if (!isUnsafe(cChar))
					sReturn += cChar;
				else if (char.IsSurrogatePair(sEncode, i))
					sReturn += Convert(sEncode.Substring(i++, 2));
				// if char is unsafe, enable .net to convert the char
				//   it will convert the char into ascii
				//   e.g. ! will convert into "%21"
				else
					sReturn += Convert(cChar.ToString());
			}
			return sReturn;
		}

		///
		/// use to convert the URL which encode by UrlEncode
		public static string UrlDecode(string sEncoded)
		{
			
			string sReturn = sEncoded;
			string sSeg = "";
			int symbol_pos = sReturn.IndexOf('%');
			int ignore_symbol = 1;
			// Each pass decodes the whole run of back-to-back "%XX" groups in one Revert call, so
			// a multi-byte UTF-8 sequence decodes together. A '%' with fewer than two characters
			// after it stops decoding, and the rest is copied unchanged.
			while (symbol_pos >= 0)
			{
				// get left string
				sSeg += sReturn.Substring(0, symbol_pos);
				
				// string without left string
				sReturn = sReturn.Substring(symbol_pos);
				
				// check for next symbol
				symbol_pos = sReturn.IndexOf('%');

				// reset ignore_symbol
				for (ignore_symbol = 1; symbol_pos + ignore_symbol*3 <= sReturn.Length && sReturn.IndexOf('%', symbol_pos + ignore_symbol*3) == symbol_pos + ignore_symbol*3; ignore_symbol++) ;
				
				// string can revert into the text
				if( symbol_pos + ignore_symbol*3 <= sReturn.Length )
				{
					// use revert the text
					sSeg += Revert( sReturn.Substring(symbol_pos, ignore_symbol*3 ) );
					// get the rest of sReturn
					sReturn = sReturn.Substring(symbol_pos+ignore_symbol*3);
					// check for more symbol
					symbol_pos = sReturn.IndexOf('%');
				}
				else
					symbol_pos = -1;
			}
			sSeg += sReturn;

			return sSeg;
		}
		/// <summary>
		/// These characters are always escaped, even those within the 33 to 122 range.
		/// </summary>
		private static string sUnsafeString = "\"<>%\\^[]`+$,@:;/!#?=& ";
		public Url() { }
	}
}
