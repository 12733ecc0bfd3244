/*
 * One slider that raises MyColor_Event on every value change; the event carries no value.
 */
using System.Windows;
using System.Windows.Controls;

namespace G90EVO.Control
{
    /// <summary>
    /// 一个颜色通道(0-255)的滑条
    /// </summary>
    public partial class TrColorBar : UserControl
    {
        public delegate void ColorEvent();
        public event ColorEvent MyColor_Event;

        public TrColorBar()
        {
            InitializeComponent();
        }

        private void slider1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The null check skips the call when nothing is subscribed.
            if (MyColor_Event != null)
            {
                MyColor_Event();
            }
        }
    }
}
