/*
 * Has no behaviour in code beyond loading its XAML layout.
 */
using System.Windows.Controls;

namespace G90EVO.Control
{
    /// <summary>
    /// 红、绿、蓝三个通道的滑条
    /// </summary>
    public partial class RGBValueControl : UserControl
    {
        public RGBValueControl()
        {
            InitializeComponent();
        }
    }
}
