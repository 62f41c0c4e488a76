using System;

namespace mibeDex.RssReporter.Data
{
    /// <summary>
    /// The token that keeps a user signed in (remember me); one a user.
    /// </summary>
    public sealed class UserTokenStorage
    {
        #region Fields

        private int id;
        private string token;

        #endregion

        #region Constructors

        /// <summary>
        /// The token of the user with the given id.
        /// </summary>
        public UserTokenStorage(int id, string token)
        {
            this.id = id;
            this.token = token;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The id of the user the token signs in.
        /// </summary>
        public int Id
        {
            get { return this.id; }
        }

        /// <summary>
        /// The token itself (no pipe in it, the cookie joins id and token with one).
        /// </summary>
        public string Token
        {
            get { return this.token; }
        }

        #endregion
    }
}
