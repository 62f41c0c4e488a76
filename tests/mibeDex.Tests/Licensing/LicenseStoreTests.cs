using System;
using System.ComponentModel;
using System.IO;
using System.ServiceModel;
using System.Xml.Serialization;
using mibeDex.Licensing;
using mibeDex.Licensing.SqlServer;
using VendorServices;
using Xunit;

namespace mibeDex.Tests.Licensing
{
    /// <summary>
    /// The store is process-wide (SqlLicenseStore.Instance), so these run in one class, one at a time.
    /// </summary>
    public class LicenseStoreTests : IDisposable
    {
        private const string MADE_UP = "300-P0FF0-12345-67890";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "lic-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }

        [LicenseProvider(typeof(mibeDexLicenseProvider))]
        private class OlderCaller { }

        private static LicenseValidationStatus OlderPath()
        {
            return ((mibeDexLicense)LicenseManager.Validate(typeof(OlderCaller), new ProductBuilder())).LicenseStatus;
        }

        [Fact]
        public void FreshStoreIsInTrialWithItsDaysRemaining()
        {
            SqlLicenseStore.CreateInstance(new SqlBuilderProduct(), folder);
            SqlLicenseStore store = SqlLicenseStore.Instance;

            Assert.False(store.IsProductLicensed(false));
            Assert.True(store.InTrial());
            Assert.Equal(14, store.GetTrialRemainingDays());
            store.TargetPlatform = 10;
            Assert.True(store.IsProductLicensed(true));
            Assert.Equal(LicenseValidationStatus.Trial, OlderPath());

            // The trial's start is kept: opening the store again does not restart it.
            SqlLicenseStore.CreateInstance(new SqlBuilderProduct(), folder);
            Assert.Equal(14, SqlLicenseStore.Instance.GetTrialRemainingDays());
            Assert.True(File.Exists(Path.Combine(folder, "licenses.300.xml")));
        }

        [Fact]
        public void TrialPastItsEndReadsExpired()
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "licenses.300.xml"), string.Format(
                "<LicenseStore product=\"300\"><Trial start=\"{0:yyyy-MM-ddTHH:mm:ssZ}\" /></LicenseStore>", DateTime.UtcNow.AddDays(-15)));

            SqlLicenseStore.CreateInstance(new SqlBuilderProduct(), folder);
            SqlLicenseStore store = SqlLicenseStore.Instance;

            Assert.False(store.InTrial());
            Assert.Equal(0, store.GetTrialRemainingDays());
            store.TargetPlatform = 10;
            Assert.False(store.IsProductLicensed(true));
            Assert.Equal(LicenseValidationStatus.Expired, OlderPath());
        }

        [Fact]
        public void UnreadableStoreLeavesNoInstance()
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "licenses.300.xml"), "<LicenseStore product=\"300\" />");

            SqlLicenseStore.CreateInstance(new SqlBuilderProduct(), folder);
            Assert.Null(SqlLicenseStore.Instance);
        }

        [Fact]
        public void MadeUpNumberIsRefusedFromFile()
        {
            SqlLicenseStore.CreateInstance(new SqlBuilderProduct(), folder);
            SqlLicenseStore store = SqlLicenseStore.Instance;
            string file = Path.Combine(folder, "license.dat");
            File.WriteAllText(file, "<Licenses><License number=\"" + MADE_UP + "\" issued=\"2026-01-01T00:00:00Z\" thumbprint=\"AAECAwQFBgcICQ==\" /></Licenses>");

            // Newer dialog: nothing registered and no read error, so it shows its own failure text.
            Assert.False(store.RegisterLicensesFromFile(file, false));
            Assert.Null(store.Exception);
            Assert.False(store.ContainsLicense(MADE_UP));
            // Older dialog: the file reads, but its licence does not validate.
            mibeDexLicense[] read = LicenseHelper.ReadLicenses(file, true);
            Assert.Equal(LicenseValidationStatus.Failed, read[0].LicenseStatus);
            Assert.Throws<InvalidOperationException>(() => LicenseHelper.SaveLicense(read[0]));

            Assert.False(store.RegisterLicense(MADE_UP, "AAECAwQFBgcICQ=="));
            Assert.False(store.IsProductLicensed(false));
            Assert.Equal(LicenseValidationStatus.Trial, OlderPath());

            Assert.False(store.RegisterLicensesFromFile(Path.Combine(folder, "missing.dat"), false));
            Assert.NotNull(store.Exception);
        }

        [Fact]
        public void MadeUpNumberIsRefusedOnline()
        {
            SqlLicenseStore.CreateInstance(new SqlBuilderProduct(), folder);
            using (VendorServiceStandIn server = new VendorServiceStandIn(0, Path.Combine(folder, "vendor")))
            {
                server.Start();
                var factory = new ChannelFactory<IActivator>(new BasicHttpBinding(),
                    new EndpointAddress("http://127.0.0.1:" + server.Port + "/ActivatorService.asmx"));
                ActivateResponse reply = factory.CreateChannel().ActivateProfile1(new ActivateRequest
                {
                    newLicense = MADE_UP, previousLicense = "", signature = LicenseHelper.GetSignature(), profileId = 500
                });
                factory.Close();

                // 101 is the activation dialogs' "license not found"; the empty message keeps their own text.
                Assert.Equal(101, reply.ActivateProfile1Result.ErrorCode);
                Assert.Null(reply.ActivateProfile1Result.Thumbprint);
                Assert.Equal(string.Empty, reply.ActivateProfile1Result.ErrorMessage);
                Assert.False(SqlLicenseStore.Instance.RegisterLicense(MADE_UP, DateTime.Now, reply.ActivateProfile1Result.Thumbprint, false));
            }
        }

        private const string NS = "http://www.mibedex.com/v3/activator_service/";

        // The operation as 004's LicenseManagerWebServiceSoap proxy declares it.
        [ServiceContract(Namespace = NS)]
        public interface IActivator
        {
            [OperationContract(Action = NS + "ActivateProfile1", ReplyAction = "*")]
            [XmlSerializerFormat(SupportFaults = true)]
            ActivateResponse ActivateProfile1(ActivateRequest request);
        }

        [MessageContract(WrapperName = "ActivateProfile1", WrapperNamespace = NS, IsWrapped = true)]
        public class ActivateRequest
        {
            [MessageBodyMember(Namespace = NS, Order = 0)] public string newLicense;
            [MessageBodyMember(Namespace = NS, Order = 1)] public string previousLicense;
            [MessageBodyMember(Namespace = NS, Order = 2)] public string signature;
            [MessageBodyMember(Namespace = NS, Order = 3)] public int profileId;
        }

        [MessageContract(WrapperName = "ActivateProfile1Response", WrapperNamespace = NS, IsWrapped = true)]
        public class ActivateResponse
        {
            [MessageBodyMember(Namespace = NS, Order = 0)] public ActivationResult ActivateProfile1Result;
        }

        [XmlType(Namespace = NS)]
        public class ActivationResult
        {
            [XmlElement(DataType = "base64Binary")] public byte[] Thumbprint;
            public int ErrorCode;
            public string ErrorMessage;
        }
    }
}
