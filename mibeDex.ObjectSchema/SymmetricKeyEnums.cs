using System.Resources;

using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Encryption Algorightm in SQL Server 2005.
	/// </summary>
	public enum SymmetricKeyEncryptionAlgorithm
	{
		/// <summary>
		/// RC2 algorithm
		/// </summary>
		RC2 = 0,
		/// <summary>
		/// RC4 algorithm. RC4 SHOULD NOT be used.
		/// </summary>
		RC4 = 1,
		/// <summary>
		/// US Data Encryption Standard (DES). 
		/// DES SHOULD NOT be used because its 56-bit key size is vulnerable to brute-force attacks.
		/// </summary>
		DES = 2,
		/// <summary>
		/// Triple DES encryption
		/// </summary>
		TripleDES = 4,
		/// <summary>
		/// From DES on, each value is a single bit that doubles at each step (2, 4, 8, 0x10…).
		/// </summary>
		DESX = 8,
		/// <summary>
		/// Advanced Encryption Standard (AES)
		/// </summary>
		AES128 = 0x10,
		/// <summary>
		/// AES192 and AES256 continue the doubling after AES128.
		/// </summary>
		AES192 = 0x20,
		AES256 = 0x40
	}

	/// <summary>
	/// Defines the alorithms for symmetric key encryption
	/// </summary>
	public enum SymmetricKeyEncryptionType
	{
		/// <summary>
		/// SymmetricKey is 0. The other values are distinct single bits from 1 to 8.
		/// </summary>
		SymmetricKey = 0x00,
		Password = 0x01,
		Certificate = 0x02,
		AsymmetricKey = 0x04,
		Masterkey = 0x08,
		Unknown = 0x10
	}
}
