namespace G90EVO.Cmd
{
    /// <summary>
    /// The sensor settings of a profile. DPIData1_X to DPIData6_X hold DPIControl's slider steps.
    /// </summary>
    public class MouseParameter
    {
        public int DPIData1_X { get; set; }
        public int DPIData2_X { get; set; }
        public int DPIData3_X { get; set; }
        public int DPIData4_X { get; set; }
        public int DPIData5_X { get; set; }
        public int DPIData6_X { get; set; }
        /// <summary>The DPI level in use, 0 to 5.</summary>
        public int DPILv { get; set; }
        /// <summary>125, 250, 500 or 1000 Hz.</summary>
        public int ReportingRate { get; set; }
        /// <summary>1 on, 0 off.</summary>
        public int AngleSnap { get; set; }
        public int MouseMoveSpeed { get; set; }
        public int MouseSpeedaccuracy { get; set; }
        /// <summary>The lift-off height, the step of the height dialog's slider.</summary>
        public int MouseHeight { get; set; }
    }
}
