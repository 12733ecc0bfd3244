using System.Windows;
using System.Windows.Controls;
using Common;

namespace G90EVO.子界面
{
    /// <summary>
    /// MouseHeightSetting.xaml 的交互逻辑
    /// </summary>
    public partial class MouseHeightSetting : Window
    {
        /// <summary>
        /// Only loads the XAML layout. No profile value is read or written here.
        /// </summary>
        public MouseHeightSetting()
        {
            InitializeComponent();
        }
    }
}
