using System.Collections.Generic;

namespace G90EVO.Cmd
{
    /// <summary>
    /// What the buttons page and the wheel and double-click dialogs share: the keys and the
    /// Windows settings last chosen.
    /// </summary>
    public class DriverEntity
    {
        public List<KeyCommon> Key_List = new List<KeyCommon>();
        public int WheelSpeed;
        public int WheelPage;
        public int DoubleClick;
    }
}
