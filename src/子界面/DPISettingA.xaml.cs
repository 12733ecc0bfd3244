/*
 * Edits six mouse DPI levels and the active level of the shared profile held on
 * MainWindow.MainProfileEntity. Bind reads each stored DPI value, maps it through
 * FunctionClass.MG635UADPIDictionary to the value shown by dPIControl1, and marks the active
 * level's button and slider. btnSave_click runs the reverse path. It parses the control's strings,
 * converts them with FunctionClass.MG635UAChangeDpiData, writes them back to the entity, sends
 * them with SendingDataClass.SetDPIData and stores them with KBSQLManage.SaveDPIAndRP before
 * closing. The constructor does not call Bind, so a caller must run it after creating the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;
using G90EVO.Cmd;
using Common;
using SQLite;
using BrivoLor;
namespace G90EVO.子界面
{
    /// <summary>
    /// DPISettingA.xaml 的交互逻辑
    /// </summary>
    public partial class DPISettingA : Window
    {



        public DPISettingA()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the control from the profile. Each of the six mapped values is handed over as
        /// text, which btnSave_click later parses back with Convert.ToInt16.
        /// </summary>
        public void Bind()
        {
            dPIControl1.DPIValue1 = DPIDataToBarValue(MainWindow.MainProfileEntity.MouseParameterEntity.DPIData1_X).ToString();
            dPIControl1.DPIValue2 = DPIDataToBarValue(MainWindow.MainProfileEntity.MouseParameterEntity.DPIData2_X).ToString();
            dPIControl1.DPIValue3 = DPIDataToBarValue(MainWindow.MainProfileEntity.MouseParameterEntity.DPIData3_X).ToString();
            dPIControl1.DPIValue4 = DPIDataToBarValue(MainWindow.MainProfileEntity.MouseParameterEntity.DPIData4_X).ToString();
            dPIControl1.DPIValue5 = DPIDataToBarValue(MainWindow.MainProfileEntity.MouseParameterEntity.DPIData5_X).ToString();
            dPIControl1.DPIValue6 = DPIDataToBarValue(MainWindow.MainProfileEntity.MouseParameterEntity.DPIData6_X).ToString();

            dPIControl1.currentLv = MainWindow.MainProfileEntity.MouseParameterEntity.DPILv;


            // DPILv 0 to 5 selects one of six buttons. That button gets SetIck(true), the other
            // five get false, and the slider moves to that level's mapped value. For example,
            // DPILv 2 marks dPIButton3 and sets the slider from DPIData3_X.
            switch (MainWindow.MainProfileEntity.MouseParameterEntity.DPILv)
            {
                case 0:

                    dPIControl1.dPIButton1.SetIck(true);
                    dPIControl1.dPIButton2.SetIck(false);
                    dPIControl1.dPIButton3.SetIck(false);
                    dPIControl1.dPIButton4.SetIck(false);
                    dPIControl1.dPIButton5.SetIck(false);
                    dPIControl1.dPIButton6.SetIck(false);
                    dPIControl1.SetSlider(DPIDataToBarValue(MainWindow.MainProfileEntity.MouseParameterEntity.DPIData1_X));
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
                // Any other DPILv leaves every button state and the slider as they were, though
                // currentLv has already taken the value.
                default:

                    break;
            }
        }

       




        /// <summary>
        /// Matches the signature of MainWindow.MyHID.DPIStateSyn_Event; btnClose_MouseLeftButtonUp
        /// detaches it from that event.
        /// </summary>
        public void MyHID_DPIStateSyn_Event(byte[] OutByte)
        {




        }

        /// <summary>
        /// Converts a stored DPI value to the control's value by indexing
        /// FunctionClass.MG635UADPIDictionary with it.
        /// </summary>
        public int DPIDataToBarValue(int data)
        {
            return FunctionClass.MG635UADPIDictionary[data];
        }

        /// <summary>
        /// Maps six stored codes to DPI text. For example, 15 gives "1600" and 119 gives "12000";
        /// any other code gives an empty string.
        /// </summary>
        public string DPIDataToString(int data)
        {
            string value = string.Empty;
            switch (data)
            {
                case 3:
                    value = "400";
                    break;
                case 7:
                    value = "800";
                    break;
                case 15:
                    value = "1600";
                    break;
                case 31:
                    value = "3200";
                    break;
                case 63:
                    value = "6400";
                    break;
                case 119:
                    value = "12000";
                    break;
                default:

                    break;
            }
            return value;
        }



        /// <summary>
        /// A left press on the window body starts a window drag through DragMove.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// Marks the press handled so it does not bubble to Window_MouseLeftButtonDown; otherwise
        /// DragMove would start from the close button.
        /// </summary>
        private void btnClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Closes on button release, then detaches MyHID_DPIStateSyn_Event from MainWindow.MyHID;
        /// the detach still runs after Close returns.
        /// </summary>
        private void btnClose_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Close();
            MainWindow.MyHID.DPIStateSyn_Event -= MyHID_DPIStateSyn_Event;
        }

        /// <summary>
        /// Keeps the press from bubbling to the window's drag handler, as in
        /// btnClose_MouseLeftButtonDown.
        /// </summary>
        private void btnSave_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void comboBox1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void dPIControl1_Loaded(object sender, RoutedEventArgs e)
        {


        }

        /// <summary>
        /// Writes the control's state back into the shared profile entity. If a DPIValue string is
        /// not a number or lies outside the Int16 range, Convert.ToInt16 throws. Assignments made
        /// before that point stay, nothing is sent or saved, and the window stays open.
        /// </summary>
        private void btnSave_click(object sender, EventArgs e)
        {

            MainWindow.MainProfileEntity.MouseParameterEntity.DPILv = dPIControl1.currentLv;
            MainWindow.MainProfileEntity.MouseParameterEntity.DPIData1_X = FunctionClass.MG635UAChangeDpiData(Convert.ToInt16(dPIControl1.DPIValue1));
            MainWindow.MainProfileEntity.MouseParameterEntity.DPIData2_X = FunctionClass.MG635UAChangeDpiData(Convert.ToInt16(dPIControl1.DPIValue2));
            MainWindow.MainProfileEntity.MouseParameterEntity.DPIData3_X = FunctionClass.MG635UAChangeDpiData(Convert.ToInt16(dPIControl1.DPIValue3));
            MainWindow.MainProfileEntity.MouseParameterEntity.DPIData4_X = FunctionClass.MG635UAChangeDpiData(Convert.ToInt16(dPIControl1.DPIValue4));
            MainWindow.MainProfileEntity.MouseParameterEntity.DPIData5_X = FunctionClass.MG635UAChangeDpiData(Convert.ToInt16(dPIControl1.DPIValue5));
            MainWindow.MainProfileEntity.MouseParameterEntity.DPIData6_X = FunctionClass.MG635UAChangeDpiData(Convert.ToInt16(dPIControl1.DPIValue6));
            // The device send and the database save come only after all seven fields are written.
            // SaveDPIAndRP receives the entity together with the active profile's name and ID.
            SendingDataClass.SetDPIData();
            
            KBSQLManage.SaveDPIAndRP(MainWindow.MainProfileEntity.MouseParameterEntity, MainWindow.IsUsingProfileName,MainWindow.IsUsingProfileID);
            Close();
        }

    }
}
