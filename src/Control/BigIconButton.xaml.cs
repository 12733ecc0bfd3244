using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace G90EVO.Control
{
    /// <summary>
    /// 高级设置页的大图标按钮
    /// </summary>
    public partial class BigIconButton : UserControl
    {
        /// <summary>
        /// 左键在按钮上按下后又在按钮上松开时触发
        /// </summary>
        public event EventHandler click;

        public BigIconButton()
        {
            InitializeComponent();
            // AdvancedMain 把 MouseLeftButtonDown 标为已处理,所以 handledEventsToo 为 true
            this.AddHandler(MouseLeftButtonDownEvent, new MouseButtonEventHandler(Press), true);
            this.AddHandler(MouseLeftButtonUpEvent, new MouseButtonEventHandler(Release), true);
        }

        public string Text
        {
            get { return this.txtCaption.Text; }
            set { this.txtCaption.Text = value; }
        }

        private void Press(object sender, MouseButtonEventArgs e)
        {
            this.CaptureMouse();
        }

        private void Release(object sender, MouseButtonEventArgs e)
        {
            if (!this.IsMouseCaptured)
            {
                return;
            }
            this.ReleaseMouseCapture();
            Point p = e.GetPosition(this);
            if (p.X >= 0 && p.Y >= 0 && p.X <= this.ActualWidth && p.Y <= this.ActualHeight && click != null)
            {
                click(this, EventArgs.Empty);
            }
        }
    }
}
