using System;

namespace mibeDex.Builder.Core
{
    /// <summary>
    /// Handles the progress messages of a package build.
    /// </summary>
    public delegate void SnapshotBuilderEventHandler(object sender, SnapshotBuilderEventArgs e);

    /// <summary>
    /// One progress message of a package build.
    /// </summary>
    public class SnapshotBuilderEventArgs : EventArgs
    {
        #region Fields

        private string message;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The message.
        /// </summary>
        public SnapshotBuilderEventArgs(string message)
        {
            this.message = message;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The text of the step.
        /// </summary>
        public string Message
        {
            get { return this.message; }
        }

        #endregion Properties
    }
}
