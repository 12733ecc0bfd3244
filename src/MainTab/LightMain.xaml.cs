/*
 * Code-behind for the lighting page, where a profile change or a reload rebinds lightMode1 and
 * re-reads its seven colors from the profile, and two image buttons switch tabMain between page 0
 * and page 1.
 */
using G90EVO.子界面;
using G90EVO.Cmd;
using BrivoLor;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace G90EVO.MainTab
{
    /// <summary>
    /// LightMain.xaml 的交互逻辑
    /// </summary>
    public partial class LightMain : UserControl
    {
        public LightMain()
        {
            InitializeComponent();
        }

        #region 灯光设置接口
        /// <summary>
        /// 灯光设置信息变动接口
        /// </summary>
        public void MyMain_LightSetting_event(MouseProfileEntity _MainProfileEntity)
        {
            this.lightMode1.Bind();
            this.lightMode1.GetSevenColorInProflie();
        }
        /// <summary>
        /// 重新加载该页面
        /// </summary>
        public void ShowData()
        {
            this.lightMode1.Bind();
            this.lightMode1.GetSevenColorInProflie();
        }

        public void ShowMouseLightData(int CloseLightFG)
        {
            this.lightMode1.Bind(CloseLightFG);
            // After lightMode1 is bound with the given flag, the profile's Lightentity is saved
            // under the ID of the profile in use, so the saved data follows that bind.
            KBSQLManage.UpdateLightData(MainWindow.IsUsingProfileID, MainWindow.MainProfileEntity.Lightentity);
        }
        #endregion

        private void imageButton1_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Page 0 gets an opaque background with red, green and blue all 0x12, while page 1 in
            // the handler below gets a transparent one.
            this.tabMain.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0x12, 0x12, 0x12));
            this.tabMain.SelectedIndex = 0;
        }

        private void imageButton2_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.tabMain.Background= new SolidColorBrush(Colors.Transparent);
            this.tabMain.SelectedIndex = 1;
        }
    }
}
