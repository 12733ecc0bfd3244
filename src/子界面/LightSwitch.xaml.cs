/*
 * Code-behind for the LightSwitch user control, which only loads the control's XAML layout when
 * constructed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using G90EVO.Cmd;

namespace G90EVO.子界面
{
    /// <summary>
    /// LightSwitch.xaml 的交互逻辑
    /// </summary>
    public partial class LightSwitch : UserControl
    {
        public LightSwitch()
        {
            this.InitializeComponent();
        }
    }
}
