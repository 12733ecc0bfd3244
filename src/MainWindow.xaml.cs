/*
 * Builds the main window and loads shared state in this order. Language strings come first, so the
 * tab headers can be set after InitializeComponent. Next come the profile in use and its macros
 * from the database, then the firmware version if the mouse connects. After each page sets its
 * language and images, the profile's keys and lighting are shown, and the macro events are wired
 * to the key page.
 */
using System.Data;
using System.Windows;
using G90EVO.Cmd;
using G90EVO.MainTab;

namespace G90EVO
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑: the five pages in tabs, and the profile in use that they share.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Static, so SendingDataClass and the pages share one profile; it stays null until the
        /// constructor reads it.
        /// </summary>
        public static MouseProfileEntity MainProfileEntity;
        public static int IsUsingProfileID;
        public static string IsUsingProfileName;
        public static HIDCommonClass MyHID = new HIDCommonClass();
        /// <summary>One row, columns CODE_00 to CODE_FF: the label of each virtual-key code.</summary>
        public static DataTable MyKeyData;
        public static bool InChicken;
        public MyXml Myxml = new MyXml();

        public MainWindow()
        {
            MyXml.LoadLanguage();
            FunctionClass.GetFunctionNameListMouse();
            FunctionClass.GetOriginalKeyCodeList();
            FunctionClass.GetFunctionNameList();
            InitializeComponent();
            tabKey.Header = MyXml.liCurrentLan[1];
            tabMacro.Header = MyXml.liCurrentLan[2];
            tabLight.Header = MyXml.liCurrentLan[3];
            tabAdvanced.Header = MyXml.liCurrentLan[4];
            tabHelp.Header = MyXml.liCurrentLan[5];

            MainProfileEntity = KBSQLManage.ReadUsingProfile(out IsUsingProfileID, out IsUsingProfileName);
            // The macro names list must be filled before AddMacroNameListData shows it.
            foreach (Macro m in KBSQLManage.ReadAllMacroInUsingProfile(IsUsingProfileID))
            {
                MacroMain.MarcoNamesList.Add(m);
            }
            macroMain.AddMacroNameListData();

            if (MyHID.Connect())
            {
                helpMain.ShowFWVersion(MyHID.ReadFirmwareVersion());
            }

            advancedMain.SetLanAndTmage();
            helpMain.SetLanAndTmage();
            macroMain.SetLanAndTmage();
            lightMain.lightMode1.SetLanAndTmage();

            DriverEntity keys = new DriverEntity();
            keys.Key_List = MainProfileEntity.Key_List;
            cmdMain.MyMain_KeySetting_event(keys);
            cmdMain.keyMain.BingdingData();
            lightMain.ShowData();

            // These events are wired last, so nothing raised during the loading above reaches the
            // key page through them.
            macroMain.ChangeMacroName_Event += cmdMain.keyMain.ChangUsingMacroName;
            macroMain.DeleteAndSendDefault_Event += cmdMain.keyMain.DeleteMacroSendDefultToMouse;
        }
    }
}
