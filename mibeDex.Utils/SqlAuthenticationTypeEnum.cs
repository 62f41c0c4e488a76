namespace mibeDex.Utils
{
    /// <summary>
    /// How a login reaches SQL Server.
    /// </summary>
    public enum SqlAuthenticationTypeEnum
    {
        /// <summary>
        /// Windows authentication of the current user; no user name or password.
        /// </summary>
        Windows = 0,

        /// <summary>
        /// SQL Server login with a user name and password.
        /// </summary>
        SqlServer = 1,

        /// <summary>
        /// Azure Active Directory user name and password (needs adalsql.dll).
        /// </summary>
        ActiveDirectoryPassword = 2,

        /// <summary>
        /// Azure Active Directory integrated login; no user name or password (needs adalsql.dll).
        /// </summary>
        ActiveDirectoryIntegrated = 3
    }
}
