using System.Web;
using mibeDex.RssReporter.Data;

namespace mibeDex.RssReporter.UI.Common
{
    /// <summary>
    /// Class used for managing session values.
    /// The session items are:
    ///   The signed-in user
    ///   The profile of the signed-in user
    /// </summary>
    public static class SessionHelper
    {
        #region "Constants"

        /// <summary>
        /// These keys name the two session items this class manages.
        /// </summary>
        const string USER = "user";
        const string USER_PROFILE = "profile";

        #endregion

        #region "Public methods"

        /// <summary>
        /// Clears all the items of the session.
        /// </summary>
        public static void Clear()
        {
            // This removes every session item, not only the user and profile.
            HttpContext.Current.Session.Clear();
        }

        /// <summary>
        /// Save the user in session.
        /// </summary>
        /// <param name="user">User to be saved.</param>
        public static void SaveUser( UserStorage user )
        {
            HttpContext.Current.Session[USER] = user;
        }

        /// <summary>
        /// Gets the user from session.
        /// </summary>
        public static UserStorage GetUser()
        {
            // This returns null when no user has been saved, for example before sign-in or after
            // Clear.
            object user = HttpContext.Current.Session[USER];

            if( user == null )
            {
                return null;
            }

            // The cast throws if something other than a UserStorage is stored under this key.
            return ( UserStorage )user;
        }

        /// <summary>
        /// Removes the user from the session.
        /// </summary>
        public static void RemoveUser()
        {
            if( HttpContext.Current.Session[USER] != null )
            {
                HttpContext.Current.Session.Remove( USER );
            }
        }

        /// <summary>
        /// Saves the user profile in session.
        /// </summary>
        /// <param name="profile">profile to save.</param>
        public static void SaveUserProfile( UserProfileStorage profile )
        {
            HttpContext.Current.Session[USER_PROFILE] = profile;
        }

        /// <summary>
        /// Gets the user profile from session.
        /// </summary>
        public static UserProfileStorage GetUserProfile()
        {
            // This returns null when no profile has been saved.
            object profile = HttpContext.Current.Session[USER_PROFILE];

            if( profile == null )
            {
                return null;
            }

            // The cast throws if something other than a UserProfileStorage is stored under this
            // key.
            return ( UserProfileStorage )profile;
        }

        /// <summary>
        /// Removes the user profile from the session.
        /// </summary>
        public static void RemoveUserProfile()
        {
            if( HttpContext.Current.Session[USER_PROFILE] != null )
            {
                HttpContext.Current.Session.Remove( USER_PROFILE );
            }
        }

        #endregion
    }
}
