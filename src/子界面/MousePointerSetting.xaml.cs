/*
 * Lets the user set the Windows pointer speed and the enhance-pointer-precision switch. On load,
 * GetPoint starts from the profile's stored speed, or the system speed when none is stored, then
 * shows the live system speed and reads the live precision flag. Save applies both through
 * SystemParametersInfo, copies them into MainWindow.MainProfileEntity, stores them with
 * KBSQLManage.SaveDPIAndRP and closes with DialogResult true. The default button only resets the
 * controls.
 */
using G90EVO.Cmd;
using BrivoLor;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static Common.FileIO;
namespace G90EVO.子界面
{
    /// <summary>
    /// MousePointerSetting.xaml 的交互逻辑
    /// </summary>
    public partial class MousePointerSetting : Window
    {
        /// <summary>
        /// These are the Win32 SPI_GETMOUSESPEED and SPI_SETMOUSESPEED actions, whose speed runs
        /// from 1 to 20.
        /// </summary>
        public const int SPI_GETMOUSESPEED = 112; //指针速度
        public const int SPI_SETMOUSESPEED = 113;//指针速度
        public int MousePoint = 0;
        public int MousePointaccuracy = 0;
        public DriverEntity myDriveren;
        public MousePointerSetting()
        {
            InitializeComponent();

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            SetLanAndTmage();
            GetPoint();
            // The box shows the live precision state that GetPoint read last, as the slider shows
            // the live speed.
            this.cheDaccuracy.IsChecked = this.MousePointaccuracy > 0;
        }
        /// <summary>
        /// 加载控件
        /// </summary>
        public void SetLanAndTmage()
        {
            smallIconButton1.Text = MyXml.liCurrentLan[114];
            cheDaccuracy.Content = MyXml.liCurrentLan[115];
            btnSave.Text = MyXml.liCurrentLan[109];
            btnDefault_Copy.Text = MyXml.liCurrentLan[113];
        }
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
      

        /// <summary>
        /// 获取指针速度与精确模式的值
        /// </summary>
        public void GetPoint()
        {

            MouseParameter entity = KBSQLManage.FindMouseParameter(MainWindow.IsUsingProfileID);
            //初始化值
            if (entity != null)
            {
                this.slider1.Value = Convert.ToInt16(entity.MouseMoveSpeed);
                // MousePointaccuracy holds the stored flag only until the live read below;
                // Window_Loaded then checks the box from the live value.
                this.MousePointaccuracy = Convert.ToInt16(entity.MouseSpeedaccuracy);
            }
            else
            {
                this.slider1.Value = System.Windows.Forms.SystemInformation.MouseSpeed;
            }
            //获取精确模式值
            this.cheDaccuracy.IsChecked = this.MousePointaccuracy == 0 ? false : true;

            //获取当前指针速度
            this.MousePoint = Convert.ToInt16(this.slider1.Value);
            // The profile gets the slider value before the live read, so it holds the stored or
            // system speed, not the one SPI_GETMOUSESPEED returns next.
            MainWindow.MainProfileEntity.MouseParameterEntity.MouseMoveSpeed = this.MousePoint;
            SystemParametersInfo(SPI_GETMOUSESPEED, 0, ref this.MousePoint, 0);
            this.slider1.Value = this.MousePoint;

            //获取精确模式值
            int[] MouseParams = new int[3];
            // Action 3 is SPI_GETMOUSE, which fills two thresholds and an acceleration flag; a
            // nonzero third value means precision is on.
            SystemParametersInfo(3, 0, MouseParams, 0);
            this.MousePointaccuracy = MouseParams[2];

        }
        private void btnClose_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        private void btnClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        //设置精确模式
        public void SetMousePrecision(bool enabled)
        {
            // Action 4 is SPI_SETMOUSE; both thresholds are written as 0 together with the flag.
            SystemParametersInfo(4, 0, new int[3] { 0, 0, enabled ? 1 : 0 }, 0);

        }

        private void btnSave_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void btnDefault_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }
        //恢复默认设置
        private void btnDefault_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            //恢复默认值
            this.MousePoint = 10;
            // 10 is the Windows default speed; nothing reaches the system or the profile until
            // Save.
            this.slider1.Value = this.MousePoint;
            this.cheDaccuracy.IsChecked = false;
        }

        //勾选精确模式
        private void cheDaccuracy_Checked(object sender, RoutedEventArgs e)
        {
        }
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
        }

        //取消勾选精确模式
        private void cheDaccuracy_Unchecked(object sender, RoutedEventArgs e)
        {
        }
        //保存
        private void btnSave_click(object sender, EventArgs e)
        {
             
            //保存指针速度
            this.MousePoint = Convert.ToInt16(this.slider1.Value);

            // The speed goes in the pointer argument itself, and fWinIni 0 means it is not written
            // to the user profile, so Windows keeps it only for the session.
            SystemParametersInfo(SPI_SETMOUSESPEED, 0, this.MousePoint, 0);
           
            this.SetMousePrecision((bool)cheDaccuracy.IsChecked);
            var UD = MainWindow.MainProfileEntity.MouseParameterEntity;
            UD.MouseMoveSpeed = this.MousePoint;
            // The profile stores precision as 1 for checked and 0 for unchecked.
            UD.MouseSpeedaccuracy = (bool)cheDaccuracy.IsChecked == false ? 0 : 1;

            //写入数据库（精确模式）
            KBSQLManage.SaveDPIAndRP(MainWindow.MainProfileEntity.MouseParameterEntity, MainWindow.IsUsingProfileName, MainWindow.IsUsingProfileID);
          
            //返回
            this.DialogResult = true;
            this.Close();
        }
    
    }
}
