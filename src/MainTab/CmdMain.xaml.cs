/*
 * Hosts the key-setting area: two text labels switch tabMain between page 0 and page 1, and
 * MyMain_KeySetting_event passes a DriverEntity on to keyMain for display.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using HidApi;

namespace G90EVO.MainTab
{
    /// <summary>
    /// CmdMain.xaml 的交互逻辑
    /// </summary>
    public partial class CmdMain : UserControl
    {
        public Control.ShowImageButton Image;

        public CmdMain()
        {
            this.InitializeComponent();
        }

        public void MyMain_KeySetting_event(Cmd.DriverEntity en)
        {
            keyMain.KeyMainShow(en);
        }

        private void TextBlock_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.tabMain.SelectedIndex = 0;
        }

        private void TextBlock_PreviewMouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            // 跳转配置管理界面
            this.tabMain.SelectedIndex = 1;
        }
    }
}
