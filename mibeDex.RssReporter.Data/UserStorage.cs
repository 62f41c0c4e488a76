using System;

namespace mibeDex.RssReporter.Data
{
    /// <summary>
    /// A user of the sites; administrators also sign in to the admin site.
    /// </summary>
    [Serializable]
    public sealed class UserStorage
    {
        #region Fields

        private int id;
        private string username;
        private string password;
        private string firstName;
        private string lastName;
        private string notes;
        private bool isAdmin;
        private bool isDisabled;

        #endregion

        #region Constructors

        /// <summary>
        /// A new user, not stored yet.
        /// </summary>
        public UserStorage() : this(0)
        {
        }

        /// <summary>
        /// The user stored under the given id.
        /// </summary>
        public UserStorage(int id)
        {
            this.id = id;
            this.username = string.Empty;
            this.password = string.Empty;
            this.firstName = string.Empty;
            this.lastName = string.Empty;
            this.notes = string.Empty;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The user's id; set by Storage.InsertUser.
        /// </summary>
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// The sign-in name.
        /// </summary>
        public string Username
        {
            get { return this.username; }
            set { this.username = value; }
        }

        /// <summary>
        /// The password, as the user typed it.
        /// </summary>
        public string Password
        {
            get { return this.password; }
            set { this.password = value; }
        }

        /// <summary>
        /// The first name.
        /// </summary>
        public string FirstName
        {
            get { return this.firstName; }
            set { this.firstName = value; }
        }

        /// <summary>
        /// The last name.
        /// </summary>
        public string LastName
        {
            get { return this.lastName; }
            set { this.lastName = value; }
        }

        /// <summary>
        /// The administrator's notes on the user.
        /// </summary>
        public string Notes
        {
            get { return this.notes; }
            set { this.notes = value; }
        }

        /// <summary>
        /// Whether the user may sign in to the admin site.
        /// </summary>
        public bool IsAdmin
        {
            get { return this.isAdmin; }
            set { this.isAdmin = value; }
        }

        /// <summary>
        /// A disabled user cannot sign in.
        /// </summary>
        public bool IsDisabled
        {
            get { return this.isDisabled; }
            set { this.isDisabled = value; }
        }

        #endregion
    }
}
