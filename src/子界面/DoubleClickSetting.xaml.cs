/*
 * Lets the user pick the system double-click time on a 0 to 10 slider and apply it. On load the
 * current time from Common.FileIO.GetDoubleClickTime becomes a step as (ms - 200) / 70. On save
 * the step maps back as step * 70 + 200, is stored in the passed DriverEntity and is applied
 * through Common.FileIO.SystemParametersInfo.
 */
using G90EVO.Cmd;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace G90EVO.子界面
{
    /// <summary>
    /// Interaction logic for DoubleClickSetting.xaml
    /// </summary>
    public partial class DoubleClickSetting : Window
    {
        public DriverEntity myDriveren;
        /// <summary>
        /// Slider step. After loading it can lie outside 0 to 10, because sliderInitValue clamps
        /// only the slider.
        /// </summary>
        public int DoubleClick = 0;


      public  DoubleClickSetting(Cmd.DriverEntity _myDriveren)
        {
            InitializeComponent();
            myDriveren = _myDriveren;
            SetLanAndTmage();
            LoadData();
        }

      public void SetLanAndTmage()
      {
          smallIconButton1.Text = Cmd.MyXml.liCurrentLan[116];
          btnSave.Text = Cmd.MyXml.liCurrentLan[109];
          btnDefault_Copy.Text = Cmd.MyXml.liCurrentLan[113];
      }

        public void LoadData()
        {
            this.Dispatcher.Invoke(() =>
            {
                DoubleClickLoad();
                sliderInitValue();

            });
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void btnClose_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.Close();

        }

        private void btnClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        public void DoubleClickLoad()
        {
            int dClick = Common.FileIO.GetDoubleClickTime();
            dClick = dClick - 200;
            // Integer division truncates toward zero, so 500 ms gives (500 - 200) / 70 = 4.
            DoubleClick = dClick/70;

            slider1.Value = dClick / 70;
       
        }

        /// <summary>
        /// Clamps the slider for read times of 970 ms or more, or 130 ms or less.
        /// </summary>
        public void sliderInitValue()
        {
            if (DoubleClick > 10)
            {
                slider1.Value = 10;

            }
            if (DoubleClick < 0)
            {
                slider1.Value = 0 ;

            }

        }

        public void SetDoubleClick()
        {

            // Steps 0 to 10 map to 200 to 900 ms; for example, step 5 gives 550 ms.
            int dClick = DoubleClick*70 + 200;
            myDriveren.DoubleClick = dClick;
            Common.FileIO.SystemParametersInfo(32, dClick, 0, 0X0001 | 0X0002);

        }

        private void btnSave_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void btnDefault_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

            // Only moves the slider to step 5 (550 ms); nothing is applied until btnSave_click.
            slider1.Value = 5; 
        }

        private void btnSave_click(object sender, EventArgs e)
        {

            // Convert.ToInt16 rounds the slider's double to the nearest whole step.
            DoubleClick =System.Convert.ToInt16( slider1.Value);

            SetDoubleClick();
            DialogResult = true;
            Close();


        }
    }
}
