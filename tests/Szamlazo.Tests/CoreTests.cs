using System;
using System.IO;
using Szamlazo;
using Xunit;

namespace Szamlazo.Tests
{
    public class CoreTests
    {
        [Fact]
        public void FreshDatabaseUpgradesToCurrentVersionAndLoads()
        {
            var engine = TestDb.Fresh();
            Assert.Equal("1.23", engine.getDBVersion());
            Assert.True(engine.loadGlobalSettings());
            Assert.True(engine.loadLicenses());
            Assert.NotNull(Settings.Serials);
        }

        [Fact]
        public void LocalSettingsSurviveSaveAndLoad()
        {
            string dir = Path.Combine(Path.GetTempPath(), "szamlazo-settings-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                Settings.loadLocalSettings(dir);
                Settings.dbtype = 1;
                Settings.mysqlHost = "db.local";
                Settings.mysqlPort = 3307;
                Settings.mysqlAdvanced = true;
                Settings.mysqlUser = "u";
                Settings.mysqlPassword = "p";
                Settings.mysqlDatabase = "d";
                Settings.Invoice.Copies = 3;
                Settings.Invoice.Prefix = "SZ";
                Settings.DeliveryNote.Footinfo = "láb";
                Settings.Proforma.MarginLeft = 2.5f;
                Assert.True(Settings.saveLocalSettings(dir));

                Settings.loadLocalSettings(Path.Combine(dir, "missing"));
                Assert.Equal("localhost", Settings.mysqlHost);

                Assert.True(Settings.loadLocalSettings(dir));
                Assert.Equal(1, Settings.dbtype);
                Assert.Equal("db.local", Settings.mysqlHost);
                Assert.Equal(3307, Settings.mysqlPort);
                Assert.True(Settings.mysqlAdvanced);
                Assert.Equal("d", Settings.mysqlDatabase);
                Assert.Equal(3, Settings.Invoice.Copies);
                Assert.Equal("SZ", Settings.Invoice.Prefix);
                Assert.Equal("láb", Settings.DeliveryNote.Footinfo);
                Assert.Equal(2.5f, Settings.Proforma.MarginLeft);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void SerialRefusesMalformedKey()
        {
            Assert.False(new Serial("ABCDEFGH-12345").Validity);
        }

        [Fact]
        public void SerialRefusesForgedKey()
        {
            // Well formed, but its check blocks are not made with the program's key.
            Assert.False(new Serial("1A2B3C4D-5E6F7-8G9H0J-KLMNP-QRSTU-VWXYZ").Validity);
        }
    }
}
