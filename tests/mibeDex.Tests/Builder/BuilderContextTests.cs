using System;
using System.IO;
using mibeDex.Builder.Core;
using Xunit;

namespace mibeDex.Tests.Builder
{
    public class BuilderContextTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "builder-ctx-" + Guid.NewGuid().ToString("N"));

        public BuilderContextTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void UnreadableConfigsAreSerializationErrors()
        {
            string badValue = Path.Combine(folder, "bad.xml");
            File.WriteAllText(badValue, "<BuilderConfiguration><SourceServer authentication='Kerberos'/></BuilderConfiguration>");

            Assert.Throws<BuilderSerializationException>(delegate { BuilderContext.CreateFromXml(badValue); });
            Assert.Throws<BuilderSerializationException>(delegate { new BuilderContext().SaveToXml(Path.Combine(folder, "no", "such", "dir.xml")); });
        }
    }
}
