using System.Data.SqlClient;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Enumerates the UserType
	/// </summary>
	public enum UserLoginType
	{
		/// <summary>
		/// LoginType is not defined
		/// </summary>
		Unknown = -1,
		/// <summary>
		/// Windows user account
		/// </summary>
		WindowsUser = 0,
		/// <summary>
		/// Windows user group
		/// </summary>
		WindowsGroup = 1,
		/// <summary>
		/// Sql Server login
		/// </summary>
		SqlServerLogin = 2,
		/// <summary>
		/// Certificate
		/// </summary>
		Certificate = 3,
		/// <summary>
		/// Asymmetric key
		/// </summary>
		AsymmetricKey = 4,
		WindowsLogin = WindowsUser,
		NewLogin = SqlServerLogin
	}
}
