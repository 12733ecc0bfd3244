/*
 * Edits the angle snap setting as an on/off choice between two toggle buttons and applies it to
 * the mouse and the current profile. The constructor fills the buttons from AngleSnap through
 * Bind. Save turns the checked button into 1 for on or 0 for off and stores it in
 * MouseParameterEntity. It then calls SendingDataClass.SetAngleSnap, saves through KBSQLManage and
 * closes with DialogResult true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Common;
using G90EVO.Cmd;

namespace G90EVO.子界面
{
    /// <summary>
    /// MouseJduSetting.xaml 的交互逻辑
    /// </summary>
    public partial class MouseJduSetting : Window
    {
        public int TempJdu = 0;
        public DriverEntity myDriveren;

        public MouseJduSetting()
        {
            InitializeComponent();

            Bind(MainWindow.MainProfileEntity.MouseParameterEntity.AngleSnap);
            SetLanAndTmage();
        }
        public void SetLanAndTmage()
        {
            smallIconButton1.Text = MyXml.liCurrentLan[201];

            btnSave.Text = MyXml.liCurrentLan[109];
            btnDefault.Text = MyXml.liCurrentLan[113];

            btnopen.Content = MyXml.liCurrentLan[130];
            btnclose.Content = MyXml.liCurrentLan[131];            

        }

        /// <summary>
        /// Both buttons are cleared first; then 0 checks btnclose and 1 checks btnopen, and any
        /// other value leaves neither checked.
        /// </summary>
        public void Bind(int check)
        {
           
            btnopen.IsChecked = false;
            btnclose.IsChecked = false;

            switch (check)
            {
                case 0:
                    btnclose.IsChecked = true;
                    break;
                case 1:
                    btnopen.IsChecked = true;
                    break;
                default:
                    break;
            }
        }


        private void btnClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void btnClose_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        private void btnSave_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void btnSave_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // If neither button is checked, TempJdu keeps its previous value, which starts at 0,
            // so angle snap is saved as off.
            if (btnopen.IsChecked == true)
            {
                TempJdu = 1;
            }
            else if (btnclose.IsChecked == true)
            {
                TempJdu = 0;
            }
            MainWindow.MainProfileEntity.MouseParameterEntity.AngleSnap = TempJdu;
          
            SendingDataClass.SetAngleSnap();
            KBSQLManage.SaveDPIAndRP(MainWindow.MainProfileEntity.MouseParameterEntity, MainWindow.IsUsingProfileName, MainWindow.IsUsingProfileID);
            DialogResult = true;
            Close();            

        }

        /// <summary>
        /// Default is off. Like every other button here except Save, it changes only the UI;
        /// nothing is sent or saved until Save.
        /// </summary>
        private void btnDefault_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            btnclose.IsChecked = true;
        }


    }
}
