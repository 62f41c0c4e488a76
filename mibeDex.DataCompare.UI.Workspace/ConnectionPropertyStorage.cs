/*
 * Holds one named setting of a database connection and copies it to and from the
 * ConnectionProperties table of either the workspace or the session typed dataset. Each property
 * carries a numeric id that fixes its meaning. The static factory methods pair each id with a
 * name, ConnectionStorage reads properties back by the same ids, and Encrypted() picks the ids
 * whose value is stored encrypted. Loading finds the owning connection in a
 * ConnectionStorageCollection by the row's Connection_ID. Saving writes that connection's Guid
 * back as the link.
 */
using System;

using mibeDex.DataCompare.UI.Workspace.DataSets;

namespace mibeDex.DataCompare.UI.Workspace {
    public sealed class ConnectionPropertyStorage : EntityStorageBase {
        // Private fields
        private string name;
        private string value;
        /// <summary>
        /// Owning connection; its Guid becomes the Connection_ID of the saved row.
        /// </summary>
        private ConnectionStorage connection;

        /// <summary>
        /// Resets to no connection and empty name and value; the id is not touched here.
        /// </summary>
        protected override void Init() {
            base.Init();

            connection = null;
            name = String.Empty;
            value = String.Empty;
        }

        /// <summary>
        /// Shared by the factory methods below: the private constructor fixes id and owner, then
        /// name and value are set through the properties.
        /// </summary>
        private static ConnectionPropertyStorage CreateProperty(ConnectionStorage connection, int id, string name, string value) {
            ConnectionPropertyStorage property = new ConnectionPropertyStorage(id, connection);
            property.Name = name;
            property.Value = value;

            return property;
        }

        /// <summary>
        /// The id is read before Encrypted() is called because that check depends on it. With a
        /// stored id of 12, for example, Value holds the decrypted text rather than the stored
        /// column.
        /// </summary>
        private void Init(WorkspaceDataSet.ConnectionPropertiesRow dataRow, ConnectionStorageCollection connections) {
            id = dataRow.Property_ID;
            name = dataRow.Name;

            if (Encrypted()) {
                this.Value = Encryptor.Instance.Decrypt(dataRow.Value);
            }
            else {
                this.Value = dataRow.Value;
            }

            // Looks the owner up by Connection_ID, so the connections are expected to be in the
            // collection before their property rows are read.
            connection = connections[dataRow.Connection_ID];
        }

        /// <summary>
        /// Same steps as the workspace overload, applied to a session dataset row.
        /// </summary>
        private void Init(SessionDataSet.ConnectionPropertiesRow dataRow, ConnectionStorageCollection connections) {
            id = dataRow.Property_ID;
            name = dataRow.Name;

            if (Encrypted()) {
                this.Value = Encryptor.Instance.Decrypt(dataRow.Value);
            }
            else {
                this.Value = dataRow.Value;
            }

            connection = connections[dataRow.Connection_ID];
        }

        /// <summary>
        /// Builds and adds a new row for this property. The connection is dereferenced for its
        /// Guid, so a property without a connection cannot be saved. For the encrypted ids this
        /// method writes only the encrypted value.
        /// </summary>
        private void InsertInternal(WorkspaceDataSet.ConnectionPropertiesDataTable dataTable) {
            WorkspaceDataSet.ConnectionPropertiesRow dataRow = dataTable.NewConnectionPropertiesRow();
            dataRow.Property_ID = id;
            dataRow.Connection_ID = connection.Guid;
            dataRow.Name = name;

            if (Encrypted()) {
                dataRow.Value = Encryptor.Instance.Encrypt(value);
            }
            else {
                dataRow.Value = value;
            }

            dataTable.AddConnectionPropertiesRow(dataRow);
        }

        /// <summary>
        /// Session counterpart of the workspace insert, with the same column mapping and encryption
        /// rule.
        /// </summary>
        private void InsertInternal(SessionDataSet.ConnectionPropertiesDataTable dataTable) {
            SessionDataSet.ConnectionPropertiesRow dataRow = dataTable.NewConnectionPropertiesRow();
            dataRow.Property_ID = id;
            dataRow.Connection_ID = connection.Guid;
            dataRow.Name = name;

            if (Encrypted()) {
                dataRow.Value = Encryptor.Instance.Encrypt(value);
            }
            else {
                dataRow.Value = value;
            }

            dataTable.AddConnectionPropertiesRow(dataRow);
        }

        private ConnectionPropertyStorage(int id, ConnectionStorage connection) {
            this.id = id;
            this.connection = connection;
        }

        public ConnectionPropertyStorage(WorkspaceDataSet.ConnectionPropertiesRow dataRow, ConnectionStorageCollection connections) {
            Init(dataRow, connections);
        }

        public ConnectionPropertyStorage(SessionDataSet.ConnectionPropertiesRow dataRow, ConnectionStorageCollection connections) {
            Init(dataRow, connections);
        }

        internal void Save(WorkspaceDataSet.ConnectionPropertiesDataTable dataTable) {
            InsertInternal(dataTable);
        }

        internal void Save(SessionDataSet.ConnectionPropertiesDataTable dataTable) {
            InsertInternal(dataTable);
        }

        /// <summary>
        /// True only for ids 12, 14 and 15, which the factories below give to Host, Service and
        /// Connector. Values with those ids are encrypted on save and decrypted on load.
        /// </summary>
        internal bool Encrypted() {
            if (id == 12 || id == 14 || id == 15)
                return true;

            return false;
        }

        // Public properties

        public ConnectionStorage Connection {
            get {
                return connection;
            }
            set {
                connection = value;
            }
        }

        public string Name {
            get { 
                return name;
            }
            set {
                name = value;
            }
        }

        public string Value {
            get {
                return this.value;
            }
            set {
                this.value = value;
            }
        }

        /// <summary>
        /// Each factory creates an unsaved property with a fixed id and name. ConnectionStorage's
        /// accessor properties look properties up by these same ids, so an id changed here must
        /// also change there.
        /// </summary>
        public static ConnectionPropertyStorage CreateConnectionTimeoutProperty(ConnectionStorage connection, string value) {
            return CreateProperty(connection, 1, "ConnectionTimeout", value);
        }

        public static ConnectionPropertyStorage CreatePooledProperty(ConnectionStorage connection, string value) {
            return CreateProperty(connection, 2, "Pooled", value);
        }

        public static ConnectionPropertyStorage CreateCommandTimeoutProperty(ConnectionStorage connection, string value) {
            return CreateProperty(connection, 3, "CommandTimeout", value);
        }

        public static ConnectionPropertyStorage CreateProtocolProperty(ConnectionStorage connection, string value) {
            return CreateProperty(connection, 4, "Protocol", value);   
        }

        public static ConnectionPropertyStorage CreatePacketSizeProperty(ConnectionStorage connection, string value) {
            return CreateProperty(connection, 5, "PacketSize", value);   
        }

        public static ConnectionPropertyStorage CreateConnectionTypeProperty(ConnectionStorage connection, string value) {
            return CreateProperty(connection, 11, "ConnectionType", value);
        }

        public static ConnectionPropertyStorage CreateDbaPrivilegeProperty(ConnectionStorage connection, string value) {
            return CreateProperty(connection, 10, "DbaPrivilege", value);
        }

        /// <summary>
        /// Host (12) is an encrypted id while Port (13) is not, so a saved port stays in plain
        /// text.
        /// </summary>
        public static ConnectionPropertyStorage CreateHostProperty(ConnectionStorage connection, string value) {
            return CreateProperty(connection, 12, "Host", value);   
        }

        public static ConnectionPropertyStorage CreatePortProperty(ConnectionStorage connection, string value) {
            return CreateProperty(connection, 13, "Port", value);   
        }

        public static ConnectionPropertyStorage CreateServiceProperty(ConnectionStorage connection, string value) {
            return CreateProperty(connection, 14, "Service", value);
        }

        public static ConnectionPropertyStorage CreateConnectorProperty(ConnectionStorage connection, string value) {
            return CreateProperty(connection, 15, "Connector", value);
        }
    }
}
