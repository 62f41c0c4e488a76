/*
 * Encrypts and decrypts strings with RijndaelManaged, set up once from a Base64 key and IV. The
 * public string methods turn UTF-8 text into bytes, run them through the private byte-array
 * methods and wrap the result in Base64; Decrypt reverses those steps. Null or empty input comes
 * back unchanged. Any exception inside the cipher transform gives an empty string instead of an
 * exception.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace mibeDex.DataCompare.UI.Common
{
	public sealed class Encryptor
	{
		#region Fields (1) 

		private RijndaelManaged cypher;

		#endregion Fields 

		#region Public Constructors (1) 

		public Encryptor(string vector, string key)
		{
			InitCypher(vector, key);
		}

		#endregion Public Constructors 

		#region Private Methods (3) 

		private void InitCypher(string vector, string key)
		{
			cypher = new RijndaelManaged();

			cypher.KeySize = 256;
			cypher.Padding = System.Security.Cryptography.PaddingMode.ISO10126;

			// The IV must decode to 16 bytes, which is the default 128-bit block size, and the key
			// must decode to a legal Rijndael key length. Otherwise the constructor throws.
			cypher.IV = Convert.FromBase64String(vector);
			cypher.Key = Convert.FromBase64String(key);
		}

		private byte[] Encrypt(byte[] inputData)
		{
			try
			{
				ICryptoTransform encryptor = cypher.CreateEncryptor();
				byte[] encBytes = encryptor.TransformFinalBlock(inputData, 0, inputData.Length);

				return encBytes;
			}
			catch (Exception)
			{
				return null;
			}
		}

		private byte[] Decrypt(byte[] encData)
		{
			try
			{
                ICryptoTransform decryptor = cypher.CreateDecryptor();
				byte[] decBytes = decryptor.TransformFinalBlock(encData, 0, encData.Length);
 
				return decBytes;
			}
			catch (Exception)
			{
				return null;
			}
		}

		#endregion Private Methods 

		#region Public Methods (2) 

		public string Encrypt(string inputText)
		{
			if (String.IsNullOrEmpty(inputText))
			{
				return inputText;
			}

			byte[] rawBytes = Encoding.UTF8.GetBytes(inputText);
			byte[] encBytes = Encrypt(rawBytes);
			if (encBytes == null)
			{
				return string.Empty;
			}
			return Convert.ToBase64String(encBytes);
		}

		public string Decrypt(string encString)
		{
			if (String.IsNullOrEmpty(encString))
			{
				return encString;
			}

			// The conversion sits outside the try block, so text that is not valid Base64 throws
			// FormatException instead of returning an empty string.
			byte[] encBytes = Convert.FromBase64String(encString);
			byte[] decBytes = Decrypt(encBytes);
			if (decBytes == null)
			{
				return string.Empty;
			}

			return Encoding.UTF8.GetString(decBytes);
		}

		#endregion Public Methods 
	}
}
