/*
 * Produces a synchronization script for one database by running a full schema compare with that
 * database as the only source. ScriptObject creates a SchemaCompare and applies the object-type
 * and option masks. It can forward the compare's events to the stored handler. It then reads the
 * schema, puts back the file groups and log files captured beforehand, and runs pairing,
 * comparison and synchronization in that order before returning the right-as-left script.
 */
using System;
using mibeDex.telneLio;
using mibeDex.ObjectSchema;
using mibeDex.Licensing;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// Summary description for ObjectScriptHelper.
	/// </summary>
	public class ObjectScriptHelper
	{
        /// <summary>
        /// When not null, this handler is attached to each SchemaCompare that ScriptObject creates.
        /// </summary>
        public ObjectEventHandler objectEventHandler = null;

		#region Constructors...
		/// <summary>
		/// Default object constructor
		/// </summary>
		public ObjectScriptHelper()
		{
			// Do not assign an Object Event Handler.
            objectEventHandler = null;
		}

		/// <summary>
		/// Overloaded constructor, accepts an object event handler as a parameter 
		/// </summary>
        /// <remarks> 
        /// This will wire the OE into the wrapper for use.
        /// </remarks>
		public ObjectScriptHelper(ObjectEventHandler eventHandler)
		{
            objectEventHandler = eventHandler;
		}
		#endregion

        #region Public Methods...
        public SchemaScript ScriptObject(Database database, long schemaObjectTypes, long schemaCompareOptions)
        {
            // Variable declarations
            SchemaCompare compareWrapper;
            SchemaScript result;

            // Sanity check...
            if (database == null )
                return null;

            // Captured only when the database was not loaded from a snapshot and has at least one
            // file group; after ReadSchema, this reference is used to refill the database's
            // collection.
            FileGroupCollection savedFileGroups = null;
            if( (!database.IsLoadedFromSnapshot) && database.FileGroups != null && database.FileGroups.Count > 0)
                savedFileGroups = database.FileGroups;
            else
                savedFileGroups = null;

            DatabaseLogFileCollection savedLogFiles = null;
            if( (!database.IsLoadedFromSnapshot) && database.DatabaseLogFiles != null  && database.DatabaseLogFiles.Count > 0)
                savedLogFiles = database.DatabaseLogFiles;
            else
                savedLogFiles = null;

            // Instantiate the wrapper
            compareWrapper = new SchemaCompare(database, null);

            compareWrapper.SchemaObjects = schemaObjectTypes;
            compareWrapper.SchemaOptions = schemaCompareOptions;

            // Subscribed before ReadSchema, so the handler receives events from the read and from
            // every step after it.
            if (objectEventHandler != null)
                compareWrapper.SchemaCompareEvent += new ObjectEventHandler(objectEventHandler.Invoke);
            
            compareWrapper.ReadSchema();
            
            if( savedFileGroups != null && !database.IsLoadedFromSnapshot )
            {
                database.FileGroups.Clear();
                foreach (FileGroup fileGroup in savedFileGroups)
                {
                    database.FileGroups.Add(fileGroup);    
                }
            }

            if (savedLogFiles != null && !database.IsLoadedFromSnapshot)
            {
                database.DatabaseLogFiles.Clear();
                foreach (DatabaseLogFile logFile in savedLogFiles)
                {
                    database.DatabaseLogFiles.Add(logFile);
                }
            }

            // These calls run after the file groups and log files are restored, and they run in
            // this fixed order.
            compareWrapper.PairObjects();
            compareWrapper.CompareSchema();
            compareWrapper.SynchronizeSchema();
            

            // A null is returned only earlier, when database is null; otherwise the script is
            // tagged with the input database.
            result = compareWrapper.RightAsLeftSchemaScript;
            result.defaultDatabase = database;

            return result;
        }


        #endregion

	}
}
