using System;
using System.IO;
using mibeDex.Licensing;
using mibeDex.Licensing.SqlServer;
using Xunit;

namespace mibeDex.Tests.Licensing
{
    /// <summary>
    /// The store is process-wide (SqlLicenseStore.Instance), so these run in one class, one at a time.
    /// </summary>
    public class LicenseStoreTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "lic-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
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
        public void UnreadableLicenceFileIsReported()
        {
            SqlLicenseStore.CreateInstance(new SqlBuilderProduct(), folder);
            string file = Path.Combine(folder, "license.dat");
            File.WriteAllText(file, "not a licence file");

            // The activator shows the store's Exception after its own failure text.
            Assert.False(SqlLicenseStore.Instance.RegisterLicensesFromFile(file, false));
            Assert.NotNull(SqlLicenseStore.Instance.Exception);
        }
    }
}
