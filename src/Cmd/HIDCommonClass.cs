using HidApi;

namespace G90EVO.Cmd
{
    /// <summary>
    /// The mouse over HID: finds and opens it by its ids, writes reports (laid out as described at
    /// the top of SendingDataClass) and reads the firmware version. Touches no WPF type.
    /// </summary>
    public class HIDCommonClass
    {
        /// <summary>
        /// The mouse's USB ids. The real ones are not known here; set them from the device when one
        /// is at hand (tests use the stand-in mouse, which does not look at them).
        /// </summary>
        public const int VendorID = 0x1234;
        public const int ProductID = 0x5678;

        /// <summary>How long a read waits for the mouse's answer, in milliseconds.</summary>
        private const int ReadTimeout = 500;

        public delegate void DPIStateSyn(byte[] OutByte);

        /// <summary>
        /// For the mouse telling its DPI level. Nothing reads such a report yet, so it is not raised;
        /// the DPI dialogs only detach from it.
        /// </summary>
        public event DPIStateSyn DPIStateSyn_Event;

        private HidDevice device;

        /// <summary>
        /// Opens the mouse if it is not open yet. False when no mouse is attached.
        /// </summary>
        public bool Connect()
        {
            if (device == null)
            {
                device = HidDevice.Open(VendorID, ProductID);
            }
            return device != null;
        }

        /// <summary>
        /// Writes one report. True when it reached the mouse; false, without throwing, when no mouse
        /// is attached or it was unplugged (it is then looked for again on the next write).
        /// </summary>
        public bool Write(byte[] report)
        {
            if (!Connect())
            {
                return false;
            }
            if (device.Write(report))
            {
                return true;
            }
            device.Close();
            device = null;
            return false;
        }

        /// <summary>
        /// Asks the mouse for its firmware version and waits up to ReadTimeout for the answer. The
        /// digits are the version parts: 123 is V1.2.3. 0 when no answer came.
        /// </summary>
        public int ReadFirmwareVersion()
        {
            byte[] request = new byte[SendingDataClass.ReportLength];
            request[0] = SendingDataClass.ReportID;
            request[1] = SendingDataClass.CmdFirmware;
            if (!Write(request))
            {
                return 0;
            }
            byte[] answer = device.Read(ReadTimeout);
            if (answer == null || answer.Length < 4 || answer[1] != SendingDataClass.CmdFirmware)
            {
                return 0;
            }
            return (answer[2] << 8) | answer[3];
        }
    }
}
