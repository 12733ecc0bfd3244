// Stands in for the mouse itself, which can't be had here. HidDevice.Open hands it out in place of
// a real device when the environment variable MOUSECONFIG_STANDIN_MOUSE is 1, so nothing depends on
// a real mouse being attached.
using System.Collections.Generic;
using G90EVO.Cmd;

namespace HidApi
{
    /// <summary>
    /// Keeps every report written to it and answers the firmware version request from its own
    /// FirmwareVersion. The report layout is the one described at the top of SendingDataClass.
    /// </summary>
    public class StandInMouse
    {
        /// <summary>The one stand-in mouse; like a plugged-in mouse it keeps its state across opens.</summary>
        public static readonly StandInMouse Instance = new StandInMouse();

        /// <summary>Every report written to it, oldest first (copies of what was written).</summary>
        public readonly List<byte[]> Reports = new List<byte[]>();

        /// <summary>The version it reports; 123 is shown as V1.2.3.</summary>
        public int FirmwareVersion = 123;

        private readonly Queue<byte[]> answers = new Queue<byte[]>();

        public void Write(byte[] report)
        {
            Reports.Add((byte[])report.Clone());
            if (report[1] == SendingDataClass.CmdFirmware)
            {
                byte[] answer = new byte[report.Length];
                answer[0] = report[0];
                answer[1] = SendingDataClass.CmdFirmware;
                answer[2] = (byte)(FirmwareVersion >> 8);
                answer[3] = (byte)FirmwareVersion;
                answers.Enqueue(answer);
            }
        }

        /// <summary>The next answer; null when it owes none, as a read that times out.</summary>
        public byte[] Read()
        {
            return answers.Count > 0 ? answers.Dequeue() : null;
        }
    }
}
