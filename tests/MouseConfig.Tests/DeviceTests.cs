using System;
using G90EVO.Cmd;
using HidApi;
using Xunit;

namespace MouseConfig.Tests
{
    /// <summary>HIDCommonClass against the stand-in mouse, and with no mouse at all.</summary>
    public class DeviceTests
    {
        [Fact]
        public void WriteReachesStandInMouseAndFirmwareVersionIsRead()
        {
            Environment.SetEnvironmentVariable("MOUSECONFIG_STANDIN_MOUSE", "1");
            try
            {
                HIDCommonClass hid = new HIDCommonClass();
                StandInMouse.Instance.Reports.Clear();
                StandInMouse.Instance.FirmwareVersion = 214;

                Assert.True(hid.Connect());
                Assert.True(hid.Write(new byte[] { 0x05, 0x04, 0xe8, 0x03 }));
                Assert.Equal(new byte[] { 0x05, 0x04, 0xe8, 0x03 }, StandInMouse.Instance.Reports[0]);
                Assert.Equal(214, hid.ReadFirmwareVersion());
            }
            finally
            {
                Environment.SetEnvironmentVariable("MOUSECONFIG_STANDIN_MOUSE", null);
            }
        }

        [Fact]
        public void WithoutMouseWriteReturnsFalse()
        {
            HIDCommonClass hid = new HIDCommonClass();
            Assert.False(hid.Write(new byte[] { 0x05, 0x05, 0x01 }));
            Assert.Equal(0, hid.ReadFirmwareVersion());
        }
    }
}
