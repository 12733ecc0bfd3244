/*
 * Lets the user edit six DPI stage values and pick the active stage, then sends them to the mouse
 * and stores them in the current profile. Bind copies DPIData1_X to DPIData6_X and DPILv from
 * MainWindow.MainProfileEntity into dPIControl1. Save copies them back, calls
 * SendingDataClass.SetDPIData, saves through KBSQLManage and closes. The constructor sets only
 * captions, so Bind has to be called before the window shows the profile. DPIDataToBarValue and
 * ChangeDpiData return their argument unchanged, so values pass between profile and control as
 * they are.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using G90EVO.Cmd;

namespace G90EVO.子界面
{
    /// <summary>
    /// DPISetting.xaml 的交互逻辑
    /// </summary>
    public partial class DPISetting : Window
    {



        public DPISetting()
        {
            InitializeComponent();
            smallIconButton1.Text = MyXml.liCurrentLan[107];
            btnSave.Text = MyXml.liCurrentLan[109];
        }

        /// <summary>
        /// The control holds stage values as text, so each int goes in through ToString. currentLv
        /// is set before the switch, so the control and its buttons agree on the active stage.
        /// </summary>
        public  void Bind()
        {
            dPIControl1.DPIValue1 = MainWindow.MainProfileEntity.MouseParameterEntity.DPIData1_X.ToString();
            dPIControl1.DPIValue2 = MainWindow.MainProfileEntity.MouseParameterEntity.DPIData2_X.ToString();
            dPIControl1.DPIValue3 = MainWindow.MainProfileEntity.MouseParameterEntity.DPIData3_X.ToString();
            dPIControl1.DPIValue4 = MainWindow.MainProfileEntity.MouseParameterEntity.DPIData4_X.ToString();
            dPIControl1.DPIValue5 = MainWindow.MainProfileEntity.MouseParameterEntity.DPIData5_X.ToString();
            dPIControl1.DPIValue6 = MainWindow.MainProfileEntity.MouseParameterEntity.DPIData6_X.ToString();
            dPIControl1.currentLv = MainWindow.MainProfileEntity.MouseParameterEntity.DPILv;
            // Only the button at index DPILv is checked, and the slider moves to that stage's
            // value. For example, DPILv 2 checks dPIButton3 and sets the slider to DPIData3_X. A
            // DPILv outside 0 to 5 falls to default, which leaves the buttons and slider as they
            // were while currentLv still takes that value.
            switch (MainWindow.MainProfileEntity.MouseParameterEntity.DPILv)
            {
                case 0:
                    dPIControl1.dPIButton1.SetIck(true);
                    dPIControl1.dPIButton2.SetIck(false);
                    dPIControl1.dPIButton3.SetIck(false);
                    dPIControl1.dPIButton4.SetIck(false);
                    dPIControl1.dPIButton5.SetIck(false);
                    dPIControl1.dPIButton6.SetIck(false);
                    // Case 0 skips DPIDataToBarValue, but since that method returns its input, the
                    // slider gets the same number either way.
                    dPIControl1.SetSlider(MainWindow.MainProfileEntity.MouseParameterEntity.DPIData1_X);
                    break;
                case 1:
                    dPIControl1.dPIButton1.SetIck(false);
                    dPIControl1.dPIButton2.SetIck(true);
                    dPIControl1.dPIButton3.SetIck(false);
                    dPIControl1.dPIButton4.SetIck(false);
                    dPIControl1.dPIButton5.SetIck(false);
                    dPIControl1.dPIButton6.SetIck(false);
                    dPIControl1.SetSlider(DPIDataToBarValue(MainWindow.MainProfileEntity.MouseParameterEntity.DPIData2_X));
                    break;
                case 2:
                    dPIControl1.dPIButton1.SetIck(false);
                    dPIControl1.dPIButton2.SetIck(false);
                    dPIControl1.dPIButton3.SetIck(true);
                    dPIControl1.dPIButton4.SetIck(false);
                    dPIControl1.dPIButton5.SetIck(false);
                    dPIControl1.dPIButton6.SetIck(false);
                    dPIControl1.SetSlider(DPIDataToBarValue(MainWindow.MainProfileEntity.MouseParameterEntity.DPIData3_X));
                    break;
                case 3:
                    dPIControl1.dPIButton1.SetIck(false);
                    dPIControl1.dPIButton2.SetIck(false);
                    dPIControl1.dPIButton3.SetIck(false);
                    dPIControl1.dPIButton4.SetIck(true);
                    dPIControl1.dPIButton5.SetIck(false);
                    dPIControl1.dPIButton6.SetIck(false);
                    dPIControl1.SetSlider(DPIDataToBarValue(MainWindow.MainProfileEntity.MouseParameterEntity.DPIData4_X));
                    break;
                case 4:
                    dPIControl1.dPIButton1.SetIck(false);
                    dPIControl1.dPIButton2.SetIck(false);
                    dPIControl1.dPIButton3.SetIck(false);
                    dPIControl1.dPIButton4.SetIck(false);
                    dPIControl1.dPIButton5.SetIck(true);
                    dPIControl1.dPIButton6.SetIck(false);
                    dPIControl1.SetSlider(DPIDataToBarValue(MainWindow.MainProfileEntity.MouseParameterEntity.DPIData5_X));
                    break;
                case 5:
                    dPIControl1.dPIButton1.SetIck(false);
                    dPIControl1.dPIButton2.SetIck(false);
                    dPIControl1.dPIButton3.SetIck(false);
                    dPIControl1.dPIButton4.SetIck(false);
                    dPIControl1.dPIButton5.SetIck(false);
                    dPIControl1.dPIButton6.SetIck(true);
                    dPIControl1.SetSlider(DPIDataToBarValue(MainWindow.MainProfileEntity.MouseParameterEntity.DPIData6_X));
                    break;
                default:
                    break;
            }
        }

        public void MyHID_DPIStateSyn_Event(byte[] OutByte)
        {
         
        }

        /// <summary>
        /// Identity mapping from a stored DPI value to a slider position, so both use the same
        /// scale; Bind uses it for stages 2 to 6.
        /// </summary>
        public int DPIDataToBarValue(int data)
        {
            return data;
        }

        /// <summary>
        /// Maps six specific raw codes to display text, for example 15 to "1600"; any other input
        /// returns an empty string.
        /// </summary>
        public string DPIDataToString(int data)
        {
            string dataString = string.Empty;

            switch (data)
            {
                case 3:
                    dataString = "400";
                    break;
                case 7:
                    dataString = "800";
                    break;
                case 15:
                    dataString = "1600";
                    break;
                case 31:
                    dataString = "3200";
                    break;
                case 63:
                    dataString = "6400";
                    break;
                case 119:
                    dataString = "12000";
                    break;
                default:
                    break;
            }
            return dataString;
        }


        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove moves the window with the mouse while the left button stays pressed, and it
            // has to be called during a left-button press like this one.
            this.DragMove();

        }

        /// <summary>
        /// Marking the press handled stops it from bubbling further, so window-level press handlers
        /// that ignore handled events, such as the one calling DragMove, do not run for a press on
        /// this button.
        /// </summary>
        private void btnClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;

        }

        private void btnClose_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Close();
            // A delegate built from the same method and instance removes a handler added earlier;
            // if none was attached, the removal does nothing.
            MainWindow.MyHID.DPIStateSyn_Event -= new HIDCommonClass.DPIStateSyn(MyHID_DPIStateSyn_Event);

        }

        private void btnSave_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void btnSave_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

            // The entity is updated before the send and the save, so SaveDPIAndRP, which receives
            // the entity, stores the edited stage and values.
            MainWindow.MainProfileEntity.MouseParameterEntity.DPILv = dPIControl1.currentLv;
            // Convert.ToInt16 throws on text that is not a number or lies outside -32768 to 32767.
            // In that case the fields assigned above stay changed, and nothing is sent, saved or
            // closed.
            MainWindow.MainProfileEntity.MouseParameterEntity.DPIData1_X = ChangeDpiData(Convert.ToInt16(dPIControl1.DPIValue1));
            MainWindow.MainProfileEntity.MouseParameterEntity.DPIData2_X = ChangeDpiData(Convert.ToInt16(dPIControl1.DPIValue2));
            MainWindow.MainProfileEntity.MouseParameterEntity.DPIData3_X = ChangeDpiData(Convert.ToInt16(dPIControl1.DPIValue3));
            MainWindow.MainProfileEntity.MouseParameterEntity.DPIData4_X = ChangeDpiData(Convert.ToInt16(dPIControl1.DPIValue4));
            MainWindow.MainProfileEntity.MouseParameterEntity.DPIData5_X = ChangeDpiData(Convert.ToInt16(dPIControl1.DPIValue5));
            MainWindow.MainProfileEntity.MouseParameterEntity.DPIData6_X = ChangeDpiData(Convert.ToInt16(dPIControl1.DPIValue6));


            // The new settings go to the device first, then to the database under the active
            // profile name and ID, and only then does the window close.
            SendingDataClass.SetDPIData();
            KBSQLManage.SaveDPIAndRP(MainWindow.MainProfileEntity.MouseParameterEntity, MainWindow.IsUsingProfileName, MainWindow.IsUsingProfileID);
            Close();
        }

        /// <summary>
        /// Identity mapping from a control value back to a stored DPI value, the inverse of
        /// DPIDataToBarValue.
        /// </summary>
        public int ChangeDpiData(int barValue)
        {
            return barValue;
        }

     

       

        private void comboBox1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

       
    }
}
