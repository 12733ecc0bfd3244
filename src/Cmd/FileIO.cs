using System.Runtime.InteropServices;

namespace Common
{
    /// <summary>
    /// Windows' own mouse settings through user32: wheel lines (RollerSetting), pointer speed and
    /// precision (MousePointerSetting) and double-click time (DoubleClickSetting).
    /// </summary>
    public static class FileIO
    {
        /// <summary>
        /// pvParam points at an int that the system reads or fills, for example
        /// SPI_GETWHEELSCROLLLINES or SPI_GETMOUSESPEED.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SystemParametersInfo(int uiAction, int uiParam, ref int pvParam, int fWinIni);

        /// <summary>
        /// pvParam points at an int array, for example the three values of SPI_GETMOUSE/SPI_SETMOUSE.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SystemParametersInfo(int uiAction, int uiParam, int[] pvParam, int fWinIni);

        /// <summary>
        /// pvParam is passed as a value, for example the speed of SPI_SETMOUSESPEED, or 0 where the
        /// action takes its value in uiParam.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SystemParametersInfo(int uiAction, int uiParam, int pvParam, int fWinIni);

        /// <summary>
        /// The current double-click time in milliseconds.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int GetDoubleClickTime();
    }
}
