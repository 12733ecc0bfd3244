using System.Collections.Generic;

namespace G90EVO.Cmd
{
    /// <summary>
    /// The profile in use: seven buttons, the macro bound to each, the lighting and the sensor.
    /// </summary>
    public class MouseProfileEntity
    {
        public List<KeyCommon> Key_List = new List<KeyCommon>();
        /// <summary>One byte per button: 0, or the MacroID bound to it.</summary>
        public byte[] MacroRelationByte = new byte[7];
        public LightCommon Lightentity;
        public MouseParameter MouseParameterEntity = new MouseParameter();
    }
}
