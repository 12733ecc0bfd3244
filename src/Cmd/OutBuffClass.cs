using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace G90EVO.Cmd
{
    /// <summary>
    /// 宏发送缓冲: the macro MacroMain sends (set its fields, MacroItemToBuff, then PackPower) and the
    /// result, told through MessageBox_event. ShowMsg shows a message in the Msg dialog.
    /// </summary>
    public class OutBuffClass
    {
        public enum MsgType
        {
            Error,
            Success,
            NoMsg,
            CopyMsg,
            InputNoMsg
        }

        public delegate void MessageBox(MsgType msg);

        /// <summary>Raised by PackPower: CurrentMsgType when the macro reached the mouse, else Error.</summary>
        public event MessageBox MessageBox_event;

        public MsgType CurrentMsgType;
        public int MacroCmdType;
        public int Number;
        public int MacroID;
        public string MacroName;
        public int RepeateTime;

        private byte[] stepBytes = new byte[0];

        /// <summary>
        /// Shows text in the Msg dialog, modal over the main window.
        /// </summary>
        public static void ShowMsg(string text)
        {
            Msg msg = new Msg(text);
            msg.Owner = Application.Current.MainWindow;
            msg.ShowDialog();
        }

        /// <summary>
        /// Packs the macro steps (LayerItem) the list shows.
        /// </summary>
        public void MacroItemToBuff(ListBox list)
        {
            stepBytes = SendingDataClass.PackMacroSteps(list.Items.Cast<LayerItem>());
        }

        /// <summary>
        /// Writes the packed steps as macro MacroID, repeated RepeateTime times, then raises MessageBox_event.
        /// </summary>
        public void PackPower(HIDCommonClass hid)
        {
            bool sent = SendingDataClass.WriteMacro(hid, MacroID, RepeateTime, stepBytes);
            MessageBox_event?.Invoke(sent ? CurrentMsgType : MsgType.Error);
        }
    }
}
