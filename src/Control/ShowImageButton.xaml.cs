/*
 * Shows a small popup near a given screen point that closes when the mouse leaves it, once 1.5
 * seconds have passed since it was created. The first timer tick sets IsExit and disposes the
 * timer. The settings button opens a ShowCmd dialog owned by this popup, and the popup stays open
 * while that dialog is visible.
 */
using G90EVO.子界面;
using System.Threading;
using System.Windows;
using System.Windows.Input;

namespace G90EVO.Control
{
    /// <summary>
    /// ShowImageButton.xaml 的交互逻辑
    /// </summary>
    public partial class ShowImageButton : Window
    {
        private ShowCmd Cmd;
        private Timer timer;
        public ShowImageButton(double x, double y)
        {
            InitializeComponent();
            timer = new Timer(new TimerCallback(timer_Tick));
            timer.Change(1500, 4000);
            this.Top = y - 40;
            this.Left = x - 150;
        }
        private bool IsExit = false;

        private void timer_Tick(object state)
        {
            // The callback runs on a thread-pool thread, so the flag is set through the dispatcher
            // on the UI thread.
            this.Dispatcher.BeginInvoke(new UpdateTimer(AllowExit));

        }

        delegate void UpdateTimer();
        private void AllowExit()
        {
            this.IsExit = true;
            this.timer.Dispose();
        }
        private void Window_MouseLeave(object sender, MouseEventArgs e)
        {
            if (IsExit)
            {

                if (this.Cmd != null && !this.Cmd.IsVisible)
                {
                    Close();
                }
                else if (this.Cmd == null)
                    this.Close();

            }


            ((MainWindow)this.Owner).Activate();
        }

        private void btnSetting_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            this.Cmd = new ShowCmd();
            this.Cmd.Owner = this;
            this.Cmd.ShowDialog();
        }
    }
}
