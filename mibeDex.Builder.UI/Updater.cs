using System;
using mibeDex.DataCompare.UI.Common;
using mibeDex.Licensing;
using mibeDex.Licensing.SqlServer;

namespace mibeDex.Builder.UI
{
    /// <summary>
    /// The builder's registration with the update service (UpdaterService.UpdaterWebServiceSoap in
    /// the configuration).
    /// </summary>
    internal sealed class Updater : UpdaterBase
    {
        private const String PRODUCT_CODE = "300";

        protected override String ProductCode
        {
            get { return PRODUCT_CODE; }
        }

        protected override LicenseStore LicenseStore
        {
            get { return SqlLicenseStore.Instance; }
        }

        protected override String CoreVersion
        {
            get { return new mibeDex.Builder.Core.AssemblyInfo().Version; }
        }

        protected override String UIVersion
        {
            get { return new AssemblyInfo().Version; }
        }

        protected override void Register(String signature)
        {
            UpdaterService.UpdaterWebServiceSoapClient client = new UpdaterService.UpdaterWebServiceSoapClient();
            client.Register(signature);
        }
    }
}
