/*
 * Keeps one database connection's login settings and its list of extra properties, and moves them
 * between memory and the Connections tables of the workspace or session typed dataset. Username
 * and password are stored encrypted, and when the connection is trusted, empty strings are stored
 * in their place. A connection is identified by a Guid string, which its properties save as their
 * Connection_ID. Save writes the connection row first and then one property row per item. Loading
 * a row fills only the connection itself and leaves the property list empty.
 */
using System;

using mibeDex.DataCompare.UI.Workspace.DataSets;

namespace mibeDex.DataCompare.UI.Workspace {
    public sealed class ConnectionStorage : EntityStorageBase {
        private bool trusted;
        private string userId;
        private string password;
        /// <summary>
        /// Extra settings, looked up by numeric id through the accessor properties below.
        /// </summary>
        private ConnectionPropertyStorageCollection properties;
        
        /// <summary>
        /// Defaults for a new connection: a fresh random Guid string, trusted login, empty
        /// credentials and no properties.
        /// </summary>
        protected override void Init() {
            base.Init();

            this.guid = System.Guid.NewGuid().ToString();
            this.trusted = true;
            this.userId = String.Empty;
            this.password = String.Empty;
            this.properties = new ConnectionPropertyStorageCollection();
        }

        /// <summary>
        /// A null Username or Password column becomes an empty string, and a non-null one is
        /// decrypted. Properties live in a separate table, so the list is not filled from this row.
        /// </summary>
        private void Init(WorkspaceDataSet.ConnectionsRow dataRow) {
            guid = dataRow.Connection_ID;
            trusted = dataRow.Trusted_YN;
            userId = (dataRow.IsUsernameNull()) ? String.Empty : Encryptor.Instance.Decrypt(dataRow.Username);
            password = (dataRow.IsPasswordNull()) ? String.Empty : Encryptor.Instance.Decrypt(dataRow.Password);

            properties = new ConnectionPropertyStorageCollection();
        }

        private void Init(SessionDataSet.ConnectionsRow dataRow) {
            guid = dataRow.Connection_ID;
            trusted = dataRow.Trusted_YN;
            userId = (dataRow.IsUsernameNull()) ? String.Empty : Encryptor.Instance.Decrypt(dataRow.Username);
            password = (dataRow.IsPasswordNull()) ? String.Empty : Encryptor.Instance.Decrypt(dataRow.Password);

            properties = new ConnectionPropertyStorageCollection();
        }

        /// <summary>
        /// For a trusted connection, empty strings are written instead of the encrypted
        /// credentials. A user id or password held in memory is therefore left out of the saved
        /// row.
        /// </summary>
        private void InsertInternal(WorkspaceDataSet.ConnectionsDataTable dataTable) {
            WorkspaceDataSet.ConnectionsRow dataRow = dataTable.NewConnectionsRow();
            dataRow.Connection_ID = guid;
            dataRow.Trusted_YN = trusted;
            dataRow.Password = (trusted) ? string.Empty : Encryptor.Instance.Encrypt(password);
            dataRow.Username = (trusted) ? string.Empty : Encryptor.Instance.Encrypt(userId);

            dataTable.AddConnectionsRow(dataRow);
        }

        /// <summary>
        /// Session counterpart of the workspace insert, with the same trusted rule for credentials.
        /// </summary>
        private void InsertInternal(SessionDataSet.ConnectionsDataTable dataTable) {
            SessionDataSet.ConnectionsRow dataRow = dataTable.NewConnectionsRow();
            dataRow.Connection_ID = guid;
            dataRow.Trusted_YN = trusted;
            dataRow.Password = (trusted) ? string.Empty : Encryptor.Instance.Encrypt(password);
            dataRow.Username = (trusted) ? string.Empty : Encryptor.Instance.Encrypt(userId);

            dataTable.AddConnectionsRow(dataRow);
        }

        public ConnectionStorage() {
        }

        public ConnectionStorage(WorkspaceDataSet.ConnectionsRow dataRow) {
            Init(dataRow);
        }

        public ConnectionStorage(SessionDataSet.ConnectionsRow dataRow) {
            Init(dataRow);
        }

        /// <summary>
        /// Decides at save time whether credentials are written; changing it does not clear UserId
        /// or Password in memory.
        /// </summary>
        public bool Trusted {
            get {
                return this.trusted;
            }
            set {
                this.trusted = value;
            }
        }

        public string UserId {
            get {
                return this.userId;
            }
            set {
                this.userId = value;
            }
        }

        public string Password {
            get {
                return this.password;
            }
            set {
                this.password = value;
            }
        }

        public ConnectionPropertyStorageCollection Properties {
            get {
                return this.properties;
            }
        }

        /// <summary>
        /// Each accessor returns the property whose id is used by the matching
        /// ConnectionPropertyStorage factory, for example 1 for ConnectionTimeout. The result when
        /// no such property was added depends on GetItemById.
        /// </summary>
        public ConnectionPropertyStorage ConnectionTimeoutProperty {
            get {
                return this.properties.GetItemById(1);
            }
        }

        public ConnectionPropertyStorage CommandTimeoutProperty {
            get {
                return this.properties.GetItemById(3);
            }
        }

        public ConnectionPropertyStorage PooledProperty {
            get {
                return this.properties.GetItemById(2);
            }
        }

        public ConnectionPropertyStorage PacketSizeProperty {
            get {
                return this.properties.GetItemById(5);
            }
        }

        public ConnectionPropertyStorage ProtocolProperty {
            get {
                return this.properties.GetItemById(4);
            }
        }

        public ConnectionPropertyStorage DbaPrivilege {
            get {
                return this.properties.GetItemById(10);
            }
        }

        public ConnectionPropertyStorage ConnectionType {
            get {
                return this.properties.GetItemById(11);
            }
        }

        public ConnectionPropertyStorage Port {
            get {
                return this.properties.GetItemById(13);
            }
        }

        public ConnectionPropertyStorage Host {
            get {
                return this.properties.GetItemById(12);
            }
        }

        public ConnectionPropertyStorage Service {
            get {
                return this.properties.GetItemById(14);
            }
        }

        public ConnectionPropertyStorage Connector {
            get {
                return this.properties.GetItemById(15);
            }
        }

        /// <summary>
        /// The connection row is written before its property rows, each of which carries this
        /// connection's Guid as Connection_ID.
        /// </summary>
        internal void Save(WorkspaceDataSet.ConnectionsDataTable dataTable, WorkspaceDataSet.ConnectionPropertiesDataTable propertyDataTable) {
            InsertInternal(dataTable);

            foreach (ConnectionPropertyStorage item in properties) {
                item.Save(propertyDataTable);
            }
        }

        internal void Save(SessionDataSet.ConnectionsDataTable dataTable, SessionDataSet.ConnectionPropertiesDataTable propertyDataTable) {
            InsertInternal(dataTable);

            foreach (ConnectionPropertyStorage item in properties) {
                item.Save(propertyDataTable);
            }
        }
    }
}
