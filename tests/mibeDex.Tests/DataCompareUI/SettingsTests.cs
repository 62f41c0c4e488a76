using System;
using mibeDex.DataCompare.UI.Common;
using Xunit;

namespace mibeDex.Tests.DataCompareUI
{
    public class SettingsTests
    {
        // Built like the program's UISettings: names, defaults in Init, typed getters and setters.
        private sealed class WindowSettings : SerializableSettingsBase
        {
            public WindowSettings(string file) : base("WindowSettings", file, new[] { "Docking", "Height", "SaveSession" }, null) { }
            protected override void Init()
            {
                SetValue("Docking", (byte)2);
                SetValue("Height", 200);
                SetValue("SaveSession", true);
            }
            public byte Docking { get { return GetByte("Docking"); } set { SetValue("Docking", value); } }
            public int Height { get { return GetInt32("Height"); } set { SetValue("Height", value); } }
            public bool SaveSession { get { return GetBoolean("SaveSession"); } set { SetValue("SaveSession", value); } }
        }

        [Fact]
        public void SettingsSaveToIsolatedStorageAndLoadBack()
        {
            string file = "dcui-" + Guid.NewGuid().ToString("N") + ".xml";
            WindowSettings settings = new WindowSettings(file);
            // Nothing stored yet: loading keeps the defaults.
            Assert.True(settings.Load());
            Assert.Equal(200, settings.Height);

            settings.Docking = 4;
            settings.Height = 321;
            settings.SaveSession = false;
            Assert.True(settings.Save());

            WindowSettings loaded = new WindowSettings(file);
            Assert.True(loaded.Load());
            Assert.Equal(4, loaded.Docking);
            Assert.Equal(321, loaded.Height);
            Assert.False(loaded.SaveSession);

            loaded.RestoreDefault();
            Assert.Equal(200, loaded.Height);
        }
    }
}
