using System;
using System.IO;
using Xunit;
using ZenbeNia.Device.Battery;
using ZenbeNia.Device.Core;
using ZenbeNia.Device.Scan;

namespace ZenraNo.Tests
{
    public class DeviceTests
    {
        [Fact]
        public void ScanReturnsSuppliedBarcodesInOrderThenNothing()
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "6901234567890", "AB-12" });
            Environment.SetEnvironmentVariable("ZENRANO_SCAN_FILE", file);
            try
            {
                Assert.Equal("6901234567890", Scanner.StartScan());
                Assert.Equal("AB-12", Scanner.StartScan());
                Assert.Equal("", Scanner.StartScan());
            }
            finally
            {
                Environment.SetEnvironmentVariable("ZENRANO_SCAN_FILE", null);
                File.Delete(file);
            }
        }

        [Fact]
        public void DeviceLockRefuses()
        {
            Assert.False(Sys.ValidSupoinPDA());
        }

        [Fact]
        public void BatteryReportsDeviceLevel()
        {
            BatteryUtility bat = BatteryUtility.CreateInstance();
            Assert.Equal(BatvalueEnum.High, bat.BatteryValue);
            Assert.Equal(PowerStatus.Battery, bat.Powerstatus);
        }
    }
}
