/*
 * Shows a small draggable tip window with its title and message taken from the current language
 * list. The window closes after four seconds or when OK is pressed. Window_Loaded fills the text
 * and starts the timer, and the tick handler stops the timer before closing.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using G90EVO.Cmd;
using System.Windows.Threading;

namespace G90EVO.子界面
{
    /// <summary>
    /// SetDefaultTipsFrom.xaml 的交互逻辑
    /// </summary>
    public partial class SetDefaultTipsFrom : Window
    {
        public DispatcherTimer timer = new DispatcherTimer();

        public SetDefaultTipsFrom()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.txtTitle.Text = MyXml.liCurrentLan[99];
            this.txt.Text = MyXml.liCurrentLan[191];
            // The window closes automatically 4000 ms after it loads.
            timer.Interval = TimeSpan.FromMilliseconds(4000);
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
            this.canvas1.Visibility = Visibility.Visible;


        }

        public void timer_Tick(object sender, EventArgs e)
        {

            // Stopping first keeps the timer from ticking again on a window that is already
            // closed.
            timer.Stop();

            this.Close();

        }

        private void btnOK_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the press handled stops it from going on to later handlers on the route.
            e.Handled = true;
            this.Close();
        }

        private void Window_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove is only valid while the left button is down, so it is called only in the
            // Pressed state.
            if (e.ButtonState == MouseButtonState.Pressed)
                this.DragMove();
        }

        private void btnOK_PreviewMouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {

        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {

        }
    }
}
