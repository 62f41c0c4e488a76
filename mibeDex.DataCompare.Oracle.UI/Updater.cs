/*
 * Supplies the Oracle-specific values that UpdaterBase reads: the product code, the license store,
 * the versions of the core and UI assemblies, and how the signature reaches the service.
 */
using System;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.UI.Common;
using mibeDex.Licensing;
using mibeDex.Licensing.Oracle;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// Registers Data Compare for Oracle with the update service; the record and its sending are
    /// UpdaterBase's, shared with the builder.
    /// </summary>
    internal sealed class Updater : UpdaterBase
    {
        /// <summary>
        /// Fixed product code, returned by ProductCode.
        /// </summary>
        private const String PRODUCT_CODE = "700";

        public Updater()
        {
        }

        protected override String ProductCode
        {
            get { return PRODUCT_CODE; }
        }

        protected override LicenseStore LicenseStore
        {
            get { return OracleLicenseStore.Instance; }
        }

        protected override String CoreVersion
        {
            // The core library's version is reported separately from this UI assembly's version,
            // which comes from the UI's own AssemblyInfo below.
            get { return Core.AssemblyInfo.Instance.Version; }
        }

        protected override String UIVersion
        {
            get { return AssemblyInfo.Instance.Version; }
        }

        protected override void Register(String signature)
        {
            // Creates a new client on each call and passes the signature to its Register method.
            ProductUpdateService.UpdaterWebServiceSoapClient client = new ProductUpdateService.UpdaterWebServiceSoapClient();
            client.Register(signature);
        }
    }
}
