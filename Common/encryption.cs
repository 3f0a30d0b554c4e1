using System;
using System.IO;
using System.Security.Cryptography;

namespace Common
{
	///
	/// Summary:
	///		AES keyed from a password (an empty one too), Base64 text out without its '='
	///		padding, because SettingsManager.Set cuts stored values at '='.
	///		The IV is derived from the password as well, so the same plain text always gives
	///		the same cipher text: Parameter compares stored values to raise its change events.
	///
	public class Encryption
	{
		private byte[] key_;
		private byte[] iv_;

		public Encryption(string password)
		{
			byte[] secret = Encoder.GetBytes(password ?? string.Empty);
			using (SHA256 sha = SHA256.Create())
				key_ = sha.ComputeHash(secret);
			using (MD5 md5 = MD5.Create())
				iv_ = md5.ComputeHash(secret);
		}

		public string Encrypt(string text)
		{
			return Convert.ToBase64String(Transform(Encoder.GetBytes(text), true)).TrimEnd('=');
		}

		public string Decrypt(string text)
		{
			text = text.PadRight(text.Length + (4 - text.Length % 4) % 4, '=');
			return Encoder.GetString(Transform(Convert.FromBase64String(text), false));
		}

		private byte[] Transform(byte[] input, bool encrypt)
		{
			using (Aes aes = Aes.Create())
			using (ICryptoTransform transform = encrypt ? aes.CreateEncryptor(key_, iv_) : aes.CreateDecryptor(key_, iv_))
			using (MemoryStream output = new MemoryStream())
			{
				using (CryptoStream stream = new CryptoStream(output, transform, CryptoStreamMode.Write))
					stream.Write(input, 0, input.Length);
				return output.ToArray();
			}
		}
	}
}
