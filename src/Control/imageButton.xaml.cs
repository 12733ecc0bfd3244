/*
 * A picture-and-caption button that raises click only when the left button is pressed and then
 * released over it. Press captures the mouse, so the matching release reaches Release even when
 * the pointer is outside the button. Release then drops the capture and fires click only if the
 * pointer is still inside the bounds. IsEnable and StartButton both repaint through ShowState.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace BrivoLor
{
    /// <summary>
    /// 图片按钮:图片(ImageUp)加文字(Text)
    /// </summary>
    public partial class imageButton : UserControl
    {
        /// <summary>
        /// 左键在按钮上按下后又在按钮上松开时触发
        /// </summary>
        public event EventHandler click;

        public imageButton()
        {
            InitializeComponent();
            // 页面的 MouseLeftButtonDown 常把按下标为已处理(防止窗口 DragMove),所以 handledEventsToo 为 true
            this.AddHandler(MouseLeftButtonDownEvent, new MouseButtonEventHandler(Press), true);
            // The release is also registered with handledEventsToo, so a release that is already
            // marked handled still ends the capture.
            this.AddHandler(MouseLeftButtonUpEvent, new MouseButtonEventHandler(Release), true);
        }

        /// <summary>
        /// Text is a dependency property, so it can be set in XAML or bound; OnTextChanged copies
        /// each new value into the caption.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text",
            typeof(string),
            typeof(imageButton),
            new PropertyMetadata(string.Empty, OnTextChanged));

        public static readonly DependencyProperty KeyIDProperty = DependencyProperty.Register(
            "KeyID",
            typeof(int),
            typeof(imageButton),
            new PropertyMetadata(0));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((imageButton)d).txtCaption.Text = (string)e.NewValue;
        }

        /// <summary>
        /// ImageUp sets the image source directly, so unlike Text it is not a dependency property.
        /// </summary>
        public ImageSource ImageUp
        {
            get { return this.img.Source; }
            set { this.img.Source = value; }
        }

        private bool isEnable = true;
        /// <summary>
        /// false 为选中/按下状态(不是 IsEnabled)
        /// </summary>
        public bool IsEnable
        {
            get { return isEnable; }
            set { isEnable = value; ShowState(); }
        }

        private bool startButton = false;
        /// <summary>
        /// true 表示按钮的动作正在进行
        /// </summary>
        public bool StartButton
        {
            get { return startButton; }
            set { startButton = value; ShowState(); }
        }

        /// <summary>
        /// The states rank in this order: an action in progress (green) wins over the selected
        /// state (blue), which wins over the normal transparent look. For example, StartButton true
        /// with IsEnable false shows green.
        /// </summary>
        private void ShowState()
        {
            if (startButton)
            {
                border.Background = Brushes.LightGreen;
                border.BorderBrush = Brushes.Green;
            }
            else if (!isEnable)
            {
                border.Background = Brushes.LightSkyBlue;
                border.BorderBrush = Brushes.SteelBlue;
            }
            else
            {
                border.Background = Brushes.Transparent;
                border.BorderBrush = Brushes.Gray;
            }
        }

        private void Press(object sender, MouseButtonEventArgs e)
        {
            // 按下的处理若先弹出模态对话框, 到这里左键可能已松开, 此时不捕获
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                this.CaptureMouse();
            }
        }

        private void Release(object sender, MouseButtonEventArgs e)
        {
            // 没有捕获说明按下不在本按钮上(或捕获已被对话框等夺走)
            if (!this.IsMouseCaptured)
            {
                return;
            }
            this.ReleaseMouseCapture();
            Point p = e.GetPosition(this);
            // The bounds test uses the control's own coordinates, so a release after dragging off
            // the button, for example at X -3, cancels the click.
            if (p.X >= 0 && p.Y >= 0 && p.X <= this.ActualWidth && p.Y <= this.ActualHeight && click != null)
            {
                click(this, EventArgs.Empty);
            }
        }
    }
}
