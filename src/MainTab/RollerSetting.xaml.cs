/*
 * A modal window that edits the Windows mouse-wheel scroll amount. It reads the current
 * lines-per-notch value through SPI_GETWHEELSCROLLLINES into a slider and text box, with chePage
 * standing for page-at-a-time scrolling. Typing is limited to digits and tidied up by a one-second
 * timer. Save runs ApplyWheel on a new thread, which returns to the UI thread, copies the values
 * into the shared DriverEntity, writes them with SPI_SETWHEELSCROLLLINES and closes with
 * DialogResult true. Closing the window or pressing Default applies nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using System.Threading;
using G90EVO.Cmd;
using Common;

namespace G90EVO.MainTab
{
    /// <summary>
    /// RollerSetting.xaml 的交互逻辑
    /// </summary>
    public partial class RollerSetting : Window
    {
        /// <summary>
        /// 3 is SPIF_UPDATEINIFILE | SPIF_SENDCHANGE: the setting is saved to the user profile and
        /// top-level windows are notified.
        /// </summary>
        public const int SPIF_TELLALL =3;
        /// <summary>
        /// These are Win32 SystemParametersInfo actions: 104 reads the wheel lines into the pvParam
        /// target, and 105 sets them from uiParam.
        /// </summary>
        public const int SPI_GETWHEELSCROLLLINES = 104;
        public const int SPI_SETWHEELSCROLLLINES = 105;
        public DispatcherTimer timer = new DispatcherTimer();

        /// <summary>
        /// The entity passed in by the opener; ApplyWheel writes WheelSpeed and WheelPage into it.
        /// </summary>
        public DriverEntity myDriveren;
        /// <summary>
        /// Starts at 3; ScrollLoad overwrites it with the system value through ref, and ApplyWheel
        /// with the slider's value.
        /// </summary>
        public int WheelSpeed=3;
        /// <summary>
        /// 0 means line mode and nonzero means page mode; sliderInitValue is its only reader here.
        /// </summary>
        public int WheelPage=0;
        public RollerSetting(DriverEntity _myDriveren)
        {
            InitializeComponent();
            this.myDriveren = _myDriveren;
            this.SetLanAndTmage();
            this.ScrollLoad();  // 滚动条加载
            // Configured here but not started; txtWheel_KeyUp starts it and timer_Tick stops it.
            this.timer.Interval = TimeSpan.FromMilliseconds(1000);
            this.timer.Tick += timer_Tick;
        }
        public void SetLanAndTmage()
        {
            this.smallIconButton1.Text = MyXml.liCurrentLan[111];
            this.chePage.Content = MyXml.liCurrentLan[112];
            this.btnSave.Text = MyXml.liCurrentLan[109];
            this.btnDefault.Text = MyXml.liCurrentLan[113];
        }


        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        private void btnClose_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Closes without setting DialogResult, so ShowDialog returns false and nothing is
            // applied.
            this.Close();
        }

        private void btnClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the press handled stops it bubbling to Window_MouseLeftButtonDown, which
            // would start DragMove. btnSave does the same, and btnDefault through btnSave's handler.
            e.Handled = true;
        }

        public void ScrollLoad()
        {
            Common.FileIO.SystemParametersInfo(SPI_GETWHEELSCROLLLINES, 0, ref this.WheelSpeed, 0); //读取到鼠标滚轮滚动行数,默认值是3            
            // Win32 reports page scrolling as WHEEL_PAGESCROLL, which reads as -1 here. A zero or
            // negative value therefore selects page mode, with the slider parked at 3.
            if (this.WheelSpeed > 0)
            {
                this.slider1.Value=WheelSpeed;
                this.txtWheel.Text = WheelSpeed.ToString();
                this.chePage.IsChecked = false;
            }
            else
            {
                this.slider1.Value = 3;
                this.chePage.IsChecked = true;
            }
        }
        public void Send_SystemDate()
        {
            this.WheelSpeed = Convert.ToInt32(this.slider1.Value);
            // Sends the slider value as a line count regardless of chePage.
            Common.FileIO.SystemParametersInfo(SPI_SETWHEELSCROLLLINES, this.WheelSpeed, 0, SPIF_TELLALL); //设置鼠标滚轮滚动行数
            
        }
        public void sliderInitValue()
        {
            // The raw value goes first, so the clamps below have the last word.
            this.slider1.Value = WheelSpeed;
            // For example, WheelSpeed 150 ends at 100, -1 ends at 3, and 40 stays 40; any nonzero
            // WheelPage ticks chePage.
            if (WheelSpeed > 100)
            {
                this.slider1.Value = 100;
            }
            if (WheelSpeed < 0)
            {
                this.slider1.Value = 3;
            }
            this.chePage.IsChecked = this.WheelPage==0?false:true;
        }
        public void ApplyWheel()
        {
            // btnSave_click runs this on a worker thread, so every control read and write, and the
            // close, go through Dispatcher.Invoke onto the UI thread.
            this.Dispatcher.Invoke(new Action(() =>
            {
                int showPageLine = 0;
                if (chePage.IsChecked == true)
                {
                    // -1 is the signed form of WHEEL_PAGESCROLL, which Win32 treats as one screen
                    // per notch.
                    showPageLine = -1;
                }
                else
                {
                    showPageLine = Convert.ToInt16(slider1.Value);
                }
                // Stored even in page mode, so the entity keeps the line count. Convert.ToInt16
                // rounds half to even: 2.5 gives 2 and 3.5 gives 4.
                this.WheelSpeed = Convert.ToInt16(slider1.Value);
                this.myDriveren.WheelSpeed = this.WheelSpeed;
                // A null IsChecked also counts as page mode (1).
                this.myDriveren.WheelPage = this.chePage.IsChecked == false ? 0 : 1;

                // For SPI_SETWHEELSCROLLLINES, Win32 takes the new value from uiParam, the second
                // argument, which both calls pass.
                Common.FileIO.SystemParametersInfo(SPI_SETWHEELSCROLLLINES, showPageLine, ref showPageLine, SPIF_TELLALL);//必须设置
                Common.FileIO.SystemParametersInfo(SPI_SETWHEELSCROLLLINES, showPageLine, 0, SPIF_TELLALL); //设置鼠标滚轮滚动行数
                // Setting DialogResult requires the window to have been opened with ShowDialog, as
                // AdvancedMain.clickOpen does.
                this.DialogResult = true;
                this.Close();
            }));
        }

        private void btnSave_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void txtWheel_KeyUp(object sender, KeyEventArgs e)
        {
            switch(e.Key)
            {
                case Key.Enter:
                    // Bouncing focus to slider1 and back makes txtWheel lose and regain focus, so
                    // anything that reacts to it losing focus runs while the caret stays in the
                    // box. The return keeps Enter from restarting the timer.
                    slider1.Focus();
                    txtWheel.Focus();
                    return;
            }

            // Any other key restarts the one-second timer. timer_Tick then commits the text
            // once typing pauses and refills it from the slider if empty.
            this.timer.Stop();
            this.timer.Start();

        }
        private void tb_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Rejects any input containing a non-digit: "7" passes, while "-" or "a" is dropped,
            // so typed values cannot be negative.
            Regex _regex = new Regex("[^0-9]+");
            e.Handled = _regex.IsMatch(e.Text);
        }
        public void timer_Tick(object sender, EventArgs e)
        {
            slider1.Focus();
            txtWheel.Focus();

            this.timer.Stop();
            // Empty text after the pause is refilled from the slider; for example, a slider at 5
            // gives "5".
            if (this.txtWheel.Text == "")
            {

                this.txtWheel.Text = slider1.Value.ToString();
            }
        }
        private void chePage_Checked(object sender, RoutedEventArgs e)
        {
            // Page mode ignores the line count (ApplyWheel sends -1), so both line inputs are
            // disabled.
            this.slider1.IsEnabled=false;
            this.txtWheel.IsEnabled = false;
        }

        private void chePage_Unchecked(object sender, RoutedEventArgs e)
        {
            this.slider1.IsEnabled=true;
            this.txtWheel.IsEnabled = true;
        }

        private void btnDefault_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Restores three lines per notch in line mode; nothing reaches the system until Save.
            this.slider1.Value = 3;
            this.chePage.IsChecked = false;
            this.txtWheel.Text = this.slider1.Value.ToString();
        }

        private void btnSave_click(object sender, EventArgs e)
        {
            // The new thread is a foreground thread. ApplyWheel's Dispatcher.Invoke blocks it
            // until the UI thread has applied the values and closed the window.
            new Thread(ApplyWheel).Start();
        }

    }
}
