/*
 * A palette of fixed colour blocks: a left click on a block raises ColorChanged and passes that
 * block as the sender, so the listener can read its brush.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace G90EVO.Control
{
    /// <summary>
    /// 基本色调色板
    /// </summary>
    public partial class BaseColorControl : UserControl
    {
        /// <summary>
        /// 点击色块时触发,sender 是被点的 Border(Background 为 SolidColorBrush)
        /// </summary>
        public event EventHandler ColorChanged;

        public BaseColorControl()
        {
            InitializeComponent();
        }

        private void Color_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Without a subscriber the click does nothing.
            if (ColorChanged != null)
            {
                ColorChanged(sender, EventArgs.Empty);
            }
        }
    }
}
