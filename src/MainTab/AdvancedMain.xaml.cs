/*
 * A tab of big icon buttons, each of which opens one modal settings window. Every button carries a
 * numeric Tag. Hovering shows that Tag's caption and description from MyXml.liCurrentLan in
 * TxtTips, TypeName and DetilTxt, and leaving clears them. A click maps the Tag to an
 * AdvFuctionType through CheckType and hands it to clickOpen, which builds a fresh window owned by
 * the application's main window and blocks in ShowDialog until it closes. MyDriverEntity is passed
 * to the 滚轮 and 双击 windows, so both work on the same instance for the life of this control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using G90EVO.Cmd;
using G90EVO.子界面;

namespace G90EVO.MainTab
{
    /// <summary>
    /// AdvancedMain.xaml 的交互逻辑
    /// </summary>
    public partial class AdvancedMain : UserControl
    {
        #region 声明
        /// <summary>
        /// Each value names a dialog that clickOpen can open; CheckType, not the declaration order,
        /// decides which Tag leads to which value.
        /// </summary>
        public enum AdvFuctionType
        {
            报告率, DPI, 滚轮, 指针, 双击, 高度, 直线
        }
        /// <summary>
        /// Created with the control and handed to the 滚轮 and 双击 windows; this class never replaces
        /// it.
        /// </summary>
        public DriverEntity MyDriverEntity = new DriverEntity();
        /// <summary>
        /// Each window field holds the window most recently opened for its type; clickOpen
        /// overwrites it on every click.
        /// </summary>
        public DPISetting dpiFrom;
        public DPISettingA dpiFromA;
        public RPSetting _RPSetting;
        public RollerSetting _Roller;
        public MouseJduSetting _Snap;
        public DoubleClickSetting _DoubleClick;
        public MousePointerSetting _MousePoint;
        public SilenceHeightSetting _Height;
        /// <summary>
        /// Not assigned in this class; clickOpen's parameter of the same name shadows it.
        /// </summary>
        public AdvFuctionType _CurrentType;
        #endregion

        public AdvancedMain()
        {
            InitializeComponent();
        }
        private void BigIconButton_MouseEnter(object sender, MouseEventArgs e)
        {
            Control.BigIconButton theBtn = sender as Control.BigIconButton;
            // For Tag 1, or a Tag outside 0–7, the switch sets nothing, so only this prefix
            // changes.
            TxtTips.Text = MyXml.liCurrentLan[99] + ":";
            // The TypeName indices (107, 111, 114, 116, 110, 145, 201) are the ones SetLanAndTmage
            // uses for the button captions.
            switch (Convert.ToInt16(theBtn.Tag))
            {
                case 0:
                    TypeName.Text = MyXml.liCurrentLan[107];
                    DetilTxt.Text = MyXml.liCurrentLan[143];
                    break;
                case 1:
                    break;
                case 2:
                    TypeName.Text = MyXml.liCurrentLan[111];
                    DetilTxt.Text = MyXml.liCurrentLan[141];
                    break;
                case 3:
                    TypeName.Text = MyXml.liCurrentLan[114];
                    DetilTxt.Text = MyXml.liCurrentLan[137];
                    break;
                case 4:
                    TypeName.Text = MyXml.liCurrentLan[116];
                    DetilTxt.Text = MyXml.liCurrentLan[138];
                    break;
                case 5:
                    TypeName.Text = MyXml.liCurrentLan[110];
                    DetilTxt.Text = MyXml.liCurrentLan[142];
                    break;
                case 6:
                    TypeName.Text = MyXml.liCurrentLan[145];
                    DetilTxt.Text = MyXml.liCurrentLan[146];
                    break;
                case 7:
                    TypeName.Text = MyXml.liCurrentLan[201];
                    DetilTxt.Text = MyXml.liCurrentLan[202];
                    break;
            }
        }
        private void BigIconButton_MouseLeave(object sender, MouseEventArgs e)
        {
            TxtTips.Text = string.Empty;
            TypeName.Text = string.Empty;
            DetilTxt.Text = string.Empty;
        }
        /// <summary>
        /// Reads MyXml.liCurrentLan at call time, so the captions follow whatever language list is
        /// current when this runs.
        /// </summary>
        public void SetLanAndTmage()
        {
            this.BtnDPI.Text = MyXml.liCurrentLan[107];
            this.btnRP.Text = MyXml.liCurrentLan[110];
            this.BtnWheel.Text = MyXml.liCurrentLan[111];
            this.BtnPoint.Text = MyXml.liCurrentLan[114];
            this.BtnDoubleClick.Text = MyXml.liCurrentLan[116];
            this.BtnHeight.Text = MyXml.liCurrentLan[145];
            this.BtnSnap.Text = MyXml.liCurrentLan[201];  
        }
        private void BtnDPI_click(object sender, EventArgs e)
        {
            // A null Tag converts to 0 and opens the DPI window; a Tag of "2" becomes 2, then 滚轮,
            // then RollerSetting.
            clickOpen(CheckType(Convert.ToInt16((sender as Control.BigIconButton).Tag)));
        }
        public AdvFuctionType CheckType(int Tag)
        {
            // 直线 is the fallback: Tag 1, or any value other than 0 and 2–7, opens MouseJduSetting,
            // just like Tag 7.
            AdvFuctionType nowType = AdvFuctionType.直线;
            switch (Tag)
            {
                case 0:
                    nowType = AdvFuctionType.DPI;
                    break;
                case 2:
                    nowType = AdvFuctionType.滚轮;
                    break;
                case 5:
                    nowType = AdvFuctionType.报告率;
                    break;
                case 3:
                    nowType = AdvFuctionType.指针;
                    break;
                case 4:
                    nowType = AdvFuctionType.双击;
                    break;
                case 6:
                    nowType = AdvFuctionType.高度;
                    break;
                case 7:
                    nowType = AdvFuctionType.直线;
                    break;
            }
            return nowType;
        }
        /// <summary>
        /// Each branch creates a new window and sets Owner so it stays above the main window.
        /// ShowDialog then blocks until the window closes, and its result is not read.
        /// </summary>
        public void clickOpen(AdvFuctionType _CurrentType)
        {
            switch (_CurrentType)
            {
                case AdvFuctionType.报告率:
                    _RPSetting = new RPSetting();
                    _RPSetting.Owner = Application.Current.MainWindow;
                    _RPSetting.ShowDialog();
                    break;
                case AdvFuctionType.DPI:
                    dpiFrom = new DPISetting();
                    dpiFrom.Owner = Application.Current.MainWindow;
                    // Only DPISetting needs Bind() before it is shown.
                    dpiFrom.Bind();
                    dpiFrom.ShowDialog();
                    break;
                case AdvFuctionType.滚轮:
                    _Roller = new RollerSetting(MyDriverEntity);
                    _Roller.Owner = Application.Current.MainWindow;
                    _Roller.ShowDialog();
                    break;
                case AdvFuctionType.指针:
                    _MousePoint = new MousePointerSetting();
                    _MousePoint.Owner = Application.Current.MainWindow;
                    _MousePoint.ShowDialog();
                    break;
                case AdvFuctionType.双击:
                    _DoubleClick = new DoubleClickSetting(MyDriverEntity);
                    _DoubleClick.Owner = Application.Current.MainWindow;
                    _DoubleClick.ShowDialog();
                    break;
                case AdvFuctionType.高度:
                    _Height = new SilenceHeightSetting();
                    _Height.Owner = Application.Current.MainWindow;
                    _Height.ShowDialog();
                    break;
                case AdvFuctionType.直线:
                    _Snap = new MouseJduSetting();
                    _Snap.Owner = Application.Current.MainWindow;
                    _Snap.ShowDialog();
                    break;
                // Reached only for a value cast from outside the seven declared members.
                default:
                    break;
            }
        }

        private void BtnDPI_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;//按下标为已处理, 不再向上冒泡; imageButton 以 handledEventsToo 仍收到, click 照常发出
        }

    }
}
