/*
 * Runs HIDCommonClass through HidDevice. The first two tests set MOUSECONFIG_STANDIN_MOUSE to 1,
 * so opening yields StandInMouse.Instance, and clear it in finally so the last test, which expects
 * no device, opens nothing. The instance is shared, so each test empties its Reports before
 * writing.
 */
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
                // Reports[0] being this report relies on Connect writing none.
                Assert.Equal(new byte[] { 0x05, 0x04, 0xe8, 0x03 }, StandInMouse.Instance.Reports[0]);
                // The answer carries 214 as high byte 0 and low byte 214, and it is read back
                // whole.
                Assert.Equal(214, hid.ReadFirmwareVersion());
            }
            finally
            {
                Environment.SetEnvironmentVariable("MOUSECONFIG_STANDIN_MOUSE", null);
            }
        }

        [Fact]
        public void MacroReportCarriesRepeatCountStepsAndPosition()
        {
            Environment.SetEnvironmentVariable("MOUSECONFIG_STANDIN_MOUSE", "1");
            try
            {
                HIDCommonClass hid = new HIDCommonClass();
                StandInMouse.Instance.Reports.Clear();
                Macro macro = new Macro { MacroID = 4, RepeateTime = 3, MacroItemData = new MacroDatas() };
                macro.MacroItemData.MacroLayers.Add(new LayerItem { EventType = 2, KeyValue = 65, Delay = 50 });
                macro.MacroItemData.MacroLayers.Add(new LayerItem { EventType = 6, PointX = 300, PointY = 400, Delay = 10 });

                Assert.True(hid.Connect());
                Assert.True(SendingDataClass.WriteMacro(hid, macro.MacroID, macro.RepeateTime, SendingDataClass.PackMacroSteps(macro.MacroItemData.MacroLayers)));
                byte[] report = StandInMouse.Instance.Reports[0];
                // Byte 2 is MacroID 4 and byte 6 is RepeateTime 3.
                Assert.Equal(new byte[] { 0x05, 0x08, 4, 0, 1, 16, 3, 0 }, report[0..8]);
                // Each step starts with its type and key, then its delay low byte first (50, 10).
                // The position step adds X 300 as 0x2C,0x01 and Y 400 as 0x90,0x01.
                Assert.Equal(new byte[] { 2, 65, 50, 0, 0, 0, 6, 0, 10, 0, 0, 0, 0x2C, 0x01, 0x90, 0x01, 0 }, report[8..25]);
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
            // With no device, ReadFirmwareVersion gives 0 rather than throwing.
            Assert.Equal(0, hid.ReadFirmwareVersion());
        }
    }
}
