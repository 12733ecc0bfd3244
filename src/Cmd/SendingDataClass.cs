using System;
using System.Collections.Generic;
using G90EVO.Control;

namespace G90EVO.Cmd
{
    /// <summary>
    /// Sends the profile in use (MainWindow.MainProfileEntity) to the mouse through MainWindow.MyHID,
    /// one report per setting.
    ///
    /// Report layout: every report is ReportLength (64) bytes; [0] report id ReportID, [1] the
    /// command, [2..] its values, the rest 0. Numbers of more than one byte are little-endian.
    ///   0x01 CmdFirmware   request has no values; the answer has the version at [2] (high), [3] (low).
    ///   0x02 CmdKeys       [2..29] the seven buttons' four-byte codes (KeyCommon.UsingByte),
    ///                      [30..36] the macro id bound to each button (MacroRelationByte, 0 = none).
    ///   0x03 CmdDPI        [2..7] the six levels' device codes (DPI value / 100 - 1: 400 is 3,
    ///                      1600 is 15), [8] the level in use (DPILv, 0-5).
    ///   0x04 CmdReportRate [2..3] the report rate in Hz (125, 250, 500 or 1000).
    ///   0x05 CmdAngleSnap  [2] 1 on, 0 off.
    ///   0x06 CmdHeight     [2] the lift-off height step.
    ///   0x07 CmdLight      [2..33] LightByte[1..32] (LightByte[i] at [i + 1]: [2] mode, [3] speed,
    ///                      [4] brightness, [5] 90 for the fifth mode, [6..26] seven colours 0-63, [27] LED set).
    ///   0x08 CmdMacro      one macro in parts: [2] macro id, [3] part (from 0), [4] part count,
    ///                      [5] step bytes in this part, [6..7] the repeat count (Macro.RepeateTime; MacroMain's
    ///                      box takes at most 4 digits, so it fits),
    ///                      [8..63] step bytes (MacroPartSize a part).
    ///                      Each step: [EventType][KeyValue][Delay, 4 bytes ms], and for a position
    ///                      (EventType 6 or 0x0A) then [PointX, 2 bytes][PointY, 2 bytes].
    /// </summary>
    public static class SendingDataClass
    {
        public const int ReportLength = 64;
        public const byte ReportID = 0x05;
        public const byte CmdFirmware = 0x01;
        public const byte CmdKeys = 0x02;
        public const byte CmdDPI = 0x03;
        public const byte CmdReportRate = 0x04;
        public const byte CmdAngleSnap = 0x05;
        public const byte CmdHeight = 0x06;
        public const byte CmdLight = 0x07;
        public const byte CmdMacro = 0x08;
        public const int MacroPartSize = ReportLength - 8;

        /// <summary>
        /// The seven buttons and the macros bound to them: the key report, then each bound macro's
        /// steps (read from the database) in CmdMacro reports.
        /// </summary>
        public static void SendKeyData()
        {
            MouseProfileEntity profile = MainWindow.MainProfileEntity;
            byte[] report = NewReport(CmdKeys);
            for (int i = 0; i < profile.Key_List.Count; i++)
            {
                Array.Copy(profile.Key_List[i].UsingByte, 0, report, 2 + (i * 4), 4);
            }
            Array.Copy(profile.MacroRelationByte, 0, report, 30, profile.MacroRelationByte.Length);
            if (!MainWindow.MyHID.Write(report))
            {
                return;
            }
            for (int i = 0; i < profile.MacroRelationByte.Length; i++)
            {
                byte id = profile.MacroRelationByte[i];
                // A macro bound to several buttons is sent once.
                if (id != 0 && Array.IndexOf(profile.MacroRelationByte, id) == i)
                {
                    // FindMacro leaves MacroItemData null for a macro with no steps: it is sent empty.
                    Macro macro = KBSQLManage.FindMacro(MainWindow.IsUsingProfileID, id.ToString());
                    IEnumerable<LayerItem> steps = macro.MacroItemData != null ? macro.MacroItemData.MacroLayers : new List<LayerItem>();
                    WriteMacro(MainWindow.MyHID, id, macro.RepeateTime, PackMacroSteps(steps));
                }
            }
        }

        /// <summary>
        /// The six DPI levels and the level in use. A level's stored step indexes DPIControl.DPIArray.
        /// </summary>
        public static void SetDPIData()
        {
            MouseParameter p = MainWindow.MainProfileEntity.MouseParameterEntity;
            int[] steps = { p.DPIData1_X, p.DPIData2_X, p.DPIData3_X, p.DPIData4_X, p.DPIData5_X, p.DPIData6_X };
            byte[] report = NewReport(CmdDPI);
            for (int i = 0; i < steps.Length; i++)
            {
                report[2 + i] = (byte)(DPIControl.DPIArray[steps[i]] / 100 - 1);
            }
            report[8] = (byte)p.DPILv;
            MainWindow.MyHID.Write(report);
        }

        public static void SetReportRate()
        {
            int rate = MainWindow.MainProfileEntity.MouseParameterEntity.ReportingRate;
            byte[] report = NewReport(CmdReportRate);
            report[2] = (byte)rate;
            report[3] = (byte)(rate >> 8);
            MainWindow.MyHID.Write(report);
        }

        public static void SetAngleSnap()
        {
            byte[] report = NewReport(CmdAngleSnap);
            report[2] = (byte)MainWindow.MainProfileEntity.MouseParameterEntity.AngleSnap;
            MainWindow.MyHID.Write(report);
        }

        public static void SetMouseHeight()
        {
            byte[] report = NewReport(CmdHeight);
            report[2] = (byte)MainWindow.MainProfileEntity.MouseParameterEntity.MouseHeight;
            MainWindow.MyHID.Write(report);
        }

        public static void SetLEDmode()
        {
            byte[] report = NewReport(CmdLight);
            Array.Copy(MainWindow.MainProfileEntity.Lightentity.LightByte, 1, report, 2, 32);
            MainWindow.MyHID.Write(report);
        }

        /// <summary>
        /// A colour channel 0-255 as the mouse takes it, 0-63 (255 is 0x3F).
        /// </summary>
        public static byte ChangeColorTodate(byte value)
        {
            return (byte)(value * 63 / 255);
        }

        /// <summary>
        /// Packs macro steps as the CmdMacro reports carry them (see the layout above).
        /// </summary>
        internal static byte[] PackMacroSteps(IEnumerable<LayerItem> steps)
        {
            List<byte> bytes = new List<byte>();
            foreach (LayerItem item in steps)
            {
                bytes.Add((byte)item.EventType);
                bytes.Add((byte)item.KeyValue);
                bytes.AddRange(BitConverter.GetBytes(item.Delay));
                if (item.EventType == 6 || item.EventType == 0x0A)
                {
                    bytes.AddRange(BitConverter.GetBytes((short)item.PointX));
                    bytes.AddRange(BitConverter.GetBytes((short)item.PointY));
                }
            }
            return bytes.ToArray();
        }

        /// <summary>
        /// Writes packed steps as CmdMacro reports; an empty macro is one part with no bytes.
        /// False as soon as one report does not reach the mouse.
        /// </summary>
        internal static bool WriteMacro(HIDCommonClass hid, int macroId, int repeat, byte[] steps)
        {
            int parts = Math.Max(1, (steps.Length + MacroPartSize - 1) / MacroPartSize);
            for (int part = 0; part < parts; part++)
            {
                int count = Math.Min(MacroPartSize, steps.Length - (part * MacroPartSize));
                byte[] report = NewReport(CmdMacro);
                report[2] = (byte)macroId;
                report[3] = (byte)part;
                report[4] = (byte)parts;
                report[5] = (byte)count;
                report[6] = (byte)repeat;
                report[7] = (byte)(repeat >> 8);
                Array.Copy(steps, part * MacroPartSize, report, 8, count);
                if (!hid.Write(report))
                {
                    return false;
                }
            }
            return true;
        }

        private static byte[] NewReport(byte command)
        {
            byte[] report = new byte[ReportLength];
            report[0] = ReportID;
            report[1] = command;
            return report;
        }
    }
}
