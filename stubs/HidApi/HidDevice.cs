// Stands in for the HidApi library that the program imports (`using HidApi;` in CmdMain), which no
// package registry serves. It has only what HIDCommonClass calls (open by vendor and product id,
// write a report, read a report with a time-out, close) and hands on to HidSharp for the real I/O.
using System;
using System.IO;

namespace HidApi
{
    /// <summary>
    /// One opened HID device: a real one through HidSharp, or StandInMouse.Instance when the
    /// environment variable MOUSECONFIG_STANDIN_MOUSE is 1.
    /// </summary>
    public sealed class HidDevice
    {
        private readonly HidSharp.HidStream stream;
        private readonly StandInMouse standIn;

        private HidDevice(HidSharp.HidStream stream, StandInMouse standIn)
        {
            this.stream = stream;
            this.standIn = standIn;
        }

        /// <summary>
        /// Opens the first interface of the device that takes output reports; null when there is none.
        /// </summary>
        public static HidDevice Open(int vendorId, int productId)
        {
            if (Environment.GetEnvironmentVariable("MOUSECONFIG_STANDIN_MOUSE") == "1")
            {
                return new HidDevice(null, StandInMouse.Instance);
            }
            foreach (HidSharp.HidDevice device in HidSharp.DeviceList.Local.GetHidDevices(vendorId, productId))
            {
                HidSharp.HidStream opened;
                if (device.GetMaxOutputReportLength() > 0 && device.TryOpen(out opened))
                {
                    return new HidDevice(opened, null);
                }
            }
            return null;
        }

        /// <summary>
        /// Writes one report ([0] is the report id), padded with zeros to the device's output
        /// report length. False when the device did not take it (e.g. it was unplugged).
        /// </summary>
        public bool Write(byte[] report)
        {
            if (standIn != null)
            {
                standIn.Write(report);
                return true;
            }
            byte[] buffer = new byte[Math.Max(report.Length, stream.Device.GetMaxOutputReportLength())];
            Array.Copy(report, buffer, report.Length);
            try
            {
                stream.Write(buffer);
                return true;
            }
            catch (Exception e) when (e is IOException || e is TimeoutException)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads one input report ([0] is the report id); null when none came within timeoutMs.
        /// </summary>
        public byte[] Read(int timeoutMs)
        {
            if (standIn != null)
            {
                return standIn.Read();
            }
            stream.ReadTimeout = timeoutMs;
            byte[] buffer = new byte[stream.Device.GetMaxInputReportLength()];
            try
            {
                int count = stream.Read(buffer, 0, buffer.Length);
                Array.Resize(ref buffer, count);
                return buffer;
            }
            catch (Exception e) when (e is IOException || e is TimeoutException)
            {
                return null;
            }
        }

        public void Close()
        {
            stream?.Dispose();
        }
    }
}
