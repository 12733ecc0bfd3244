using System.Collections.ObjectModel;
using System.Windows.Media;

namespace G90EVO.Cmd
{
    /// <summary>
    /// The lighting of a profile. LightByte is the report LightMode's save writes: [1] mode,
    /// [2] speed, [3] brightness, [4] 90 for the fifth mode, [5] to [25] seven colours, [26] LED set.
    /// </summary>
    public class LightCommon
    {
        public ObservableCollection<Color> CheckBokColorList = new ObservableCollection<Color>();
        public byte[] LightByte = new byte[33];
        public byte ColorMode;
        public byte LEDNumber;
        public byte LightBright;
        public byte LightSpeed;
        public byte LEDOnOff;
    }
}
