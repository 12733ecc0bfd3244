using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using G90EVO.Cmd;

namespace G90EVO.子界面
{
    /// <summary>
    /// SilenceHeightSetting.xaml 的交互逻辑 (lift-off height, file mouseheightsetting.xaml)
    /// </summary>
    public partial class SilenceHeightSetting : Window
    {
        /// <summary>
        /// Reads the stored MouseHeight before any input, so the slider opens at the saved height.
        /// slider2 runs from 1 to 3 in whole steps; a stored value outside that range shows at the
        /// nearest end.
        /// </summary>
        public SilenceHeightSetting()
        {
            InitializeComponent();

            slider2.Value = MainWindow.MainProfileEntity.MouseParameterEntity.MouseHeight;
            SetLanAndTmage();
        }
        public void SetLanAndTmage()
        {
            smallIconButton1.Text = MyXml.liCurrentLan[145];

            btnSave.Text = MyXml.liCurrentLan[109];
            btnDefault.Text = MyXml.liCurrentLan[113];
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
            MainWindow.MainProfileEntity.MouseParameterEntity.MouseHeight = (int)slider2.Value;

            SendingDataClass.SetMouseHeight();
            KBSQLManage.SaveDPIAndRP(MainWindow.MainProfileEntity.MouseParameterEntity, MainWindow.IsUsingProfileName, MainWindow.IsUsingProfileID);
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Changes only the UI, to the lowest height 1. Nothing is sent or saved until Save.
        /// </summary>
        private void btnDefault_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            slider2.Value = 1;
        }
    }
}
