using System.Data;
using System.Diagnostics;
using Ixrovia.Common;
namespace Ixrovia.Business
{
    /// <summary>
    /// Base class for an editable entity.
    /// </summary>
    /// <remarks>
	/// An editable entity is a <see cref="BaseEntity"/> with the methods in the save and
	/// delete process supported.
    /// </remarks>
    public abstract class EditableEntity : BaseEntity
    {
        #region Private instance fields

        /// <summary>
        /// Set by Delete and cleared by Reload; the row itself is only deleted later, during Save.
        /// </summary>
        private bool deleted;

        #endregion

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="key">The primary key of the entity to be loaded.</param>
        protected EditableEntity(PrimaryKey key) : base(key)
        {
        }

        #region Public properties

        /// <summary>
        /// True if this object has never been saved to data persistence, false otherwise
        /// </summary>
        public bool IsNew
        {
            get
            {
                // A deleted entity counts as not new even when its row was never stored.
                if (deleted)//Case of a deleted temporary entity
                    return false;
                // Both Added and Detached count as new, so a row never attached to a table is
                // unsaved.
                return (Row.RowState == DataRowState.Added || Row.RowState == DataRowState.Detached);
            }
        }

        /// <summary>
        /// Returns True if the object has been deleted, false otherwise.
        /// </summary>
		/// <remarks>
		/// An object deleted is an object that has been queued for deletion, but not necessarily
		/// deleted in persistence yet.
		/// </remarks>
        public bool IsDeleted
        {
            get { return deleted; }
        }

        /// <summary>
        /// Returns true if the object has been modified and has not been saved since that modification
        /// </summary>
        public bool HasChanges
        {
            // Detached, Added, Modified and Deleted all count as changes.
            get { return Row.RowState != DataRowState.Unchanged; }
        }

        #endregion

        #region Internal methods

        internal void Delete()
        {
            // Only marks the entity; ValidateDelete and DoDelete run later, in Save.
            deleted = true;

            // Children are handled right away, before the parent is saved.
            DeleteChilds();
        }

        internal bool InternalValidate()
        {
            return Validate();
        }

        internal bool InternalValidateDelete()
        {
            return ValidateDelete();
        }

        #endregion

        #region Entity processing methods

        /// <summary>
        /// Saves, inserts or deletes depending on the action needed for the entity and implemented in the subclass.
        /// </summary>
        /// <remarks>
        /// This method can be used by an entity's subclass to save or delete itself, however remember also it can
        /// be called "indirectly" in the case you execute SessionManager.SaveEntity or normal SessionManager.SaveChanges
        /// to save all modified entities and their children.
        /// </remarks>
        protected internal void Save()
        {
            // Must run first so the row belongs to a table before RowState checks and Row.Delete.
            SessionManager.EnforceRowInTable(Row);
            // Enlistment is manual only when automatic transactions are off; without a session the
            // save still runs, outside any transaction, with a logged warning.
            if(!SessionManager.TransactionProvider.UseAutomaticTransaction)
            {
                if(CurrentSession == null)
                {
                    LogUtils.Write(TraceLevel.Warning, SystemMessages.CannotEnlistSaveInTransaction);
                }
                else
                {
                    if(CurrentSession.Transaction != null)
                    {
                        //Enlist the current save action (usually an insert or a delete) in the current transaction
                        EnlistInTransaction(CurrentSession.Transaction);
                    }
                }
            }
            // A deleted entity is validated with ValidateDelete, not Validate, and a failed check
            // skips the save silently.
            if (deleted)
            {
                if (ValidateDelete())
                {
                    // The row is marked deleted before DoSave, so DoSave writes a deletion rather
                    // than an update.
                    DoDelete();
                    DoSave();
                }
            }
            else
            {
                if (Validate())
                    DoSave();
            }
        }

		/// <summary>
		/// Implements the specific <see cref="Business"/> entity validation on save, but 
        /// does not include the Init() or Reload() validation of object data (UI level).
		/// </summary>
        /// <returns>True if the entity was validated and can now be saved, false otherwise.</returns>
        protected virtual bool Validate()
        {
            // The default always allows the save; a false return skips DoSave without an error.
            return true;
        }

        /// <summary>
        /// Implements the specific <see cref="Business"/> entity validation on delete
        /// </summary>
        protected virtual bool ValidateDelete()
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Deletes transforming the row in a deleted row.
        /// </summary>
        protected virtual void DoDelete()
        {
            Row.Delete();
        }
        
        /// <summary>
        /// There are no children to delete. Only applicable for parent entities.
        /// </summary>
        protected virtual void DeleteChilds()
        {
        }

        /// <summary>
        /// Saves the entity to the data base.
        /// </summary>
        protected abstract void DoSave();

        /// <summary>
        /// Method to be overriden by derived classes so that it saves the entity
        /// enlisted in the current transaction.
        /// </summary>
        protected virtual void EnlistInTransaction(IDbTransaction transaction)
        {
        }

        #region Reload

        /// <summary>
        /// Overridden Reload method since there is a need to indicate the object
        /// has been undeleted.
        /// </summary>
        public override void Reload()
        {
            // Flag is cleared only after the reload succeeds, so a failed reload leaves the entity
            // still marked deleted.
            base.Reload();
            deleted = false;
        }

		#endregion
    }
}
