/*
 * Lets the user give one mouse button, numbered 1 to 7, either a function from four function pages
 * or a macro from the shared macro name list. It then writes the choice into
 * MainWindow.MainProfileEntity, sends it, saves it and raises ShowFunactionEvent. The selection
 * lives in the static FunactionID and IsSelectFunction, which the function pages also write, so
 * the constructor and Bind reset IsSelectFunction before use. Picking a function clears the macro
 * list through Panel_MouseLeftButtonUp, and picking a macro unmarks the pages through
 * MacroList_SelectionChanged, so OK sees one kind of choice.
 */
using BrivoLor;
using G90EVO.Cmd;
using G90EVO.MainTab;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace G90EVO.子界面
{
    /// <summary>
    /// ShowCmd.xaml 的交互逻辑: 为一个鼠标按键选择功能(四个功能页)或者宏(宏列表)
    /// </summary>
    public partial class ShowCmd : Window
    {
        /// <summary>
        /// 当前选中的功能(FunctionClass.FunctionNameListMouse 的键), 由各功能页的 Bind 和点击写入
        /// </summary>
        public static int FunactionID;
        /// <summary>
        /// 用户在功能页上点选了功能为 true; 选了宏, 或者刚打开时为 false
        /// </summary>
        public static bool IsSelectFunction;

        public delegate void ShowFunactionName(int keyindex);
        /// <summary>
        /// 确定之后发出, 参数是按键在 Key_List 中的下标(从0开始)
        /// </summary>
        public event ShowFunactionName ShowFunactionEvent;

        /// <summary>
        /// 正在设置的按键号, 1 到 7; 0 表示没有对应的按键
        /// </summary>
        private int keyNumber = 0;

        public ShowCmd()
        {
            InitializeComponent();
            // The flag is static and may still be true from an earlier window, so it starts false
            // here; otherwise OK could apply a stale function.
            IsSelectFunction = false;
            this.MacroList.ItemsSource = MacroMain.MarcoNamesList;
            SetLanAndTmage();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the language text and macro list are
        /// set before keyNumber. A Tag that is not a number makes Convert.ToInt32 throw.
        /// </summary>
        public ShowCmd(imageButton imgbt) : this()
        {
            // 按键的 Tag 是按键号 "1" 到 "7"
            this.keyNumber = Convert.ToInt32(imgbt.Tag);
        }

        /// <summary>
        /// 设置语言
        /// </summary>
        public void SetLanAndTmage()
        {
            this.mouseSetting.SetLanAndTmage();
            this.mediaSetting.SetLanAndTmage();
            this.hotSetting.SetLanAndTmage();
            this.computerSetting.SetLanAndTmage();
            this.tabMouse.Header = MyXml.liCurrentLan[203];
            this.tabMedia.Header = MyXml.liCurrentLan[204];
            this.tabHot.Header = MyXml.liCurrentLan[205];
            this.tabComputer.Header = MyXml.liCurrentLan[206];
            this.tabMacro.Header = MyXml.liCurrentLan[2];
            this.btnOK.Text = MyXml.liCurrentLan[134];
            this.btnCancel.Text = MyXml.liCurrentLan[49];
        }

        /// <summary>
        /// 显示按键当前的功能或者宏, keyNumber 从1开始
        /// </summary>
        public void Bind(int keyNumber)
        {
            this.keyNumber = keyNumber;
            IsSelectFunction = false;
            // keyNumber must be 1 to 7 here; Key_List and MacroRelationByte are zero-based, so key
            // 1 reads index 0.
            KeyCommon key = MainWindow.MainProfileEntity.Key_List[keyNumber - 1];
            byte macroID = MainWindow.MainProfileEntity.MacroRelationByte[keyNumber - 1];
            // A relation byte of 0 means no macro. If no macro in MarcoNamesList has this ID,
            // FirstOrDefault gives null, the list ends with nothing selected and the pages are not
            // cleared.
            if (macroID != 0)
            {
                // 选中宏时 MacroList_SelectionChanged 会清空四个功能页
                this.MacroList.SelectedItem = MacroMain.MarcoNamesList.FirstOrDefault(m => m.MacroID == macroID);
                this.tabCmd.SelectedItem = this.tabMacro;
            }
            else
            {
                BindFunction(key.FunctionID);
                // The tab shown is the first of media, hot and computer whose ListIcon has a
                // button tagged with this FunctionID; an ID on none of them falls back to the
                // mouse tab.
                this.tabCmd.SelectedItem = this.mediaSetting.ListIcon.Exists(b => Convert.ToInt32(b.Tag) == key.FunctionID) ? this.tabMedia
                    : this.hotSetting.ListIcon.Exists(b => Convert.ToInt32(b.Tag) == key.FunctionID) ? this.tabHot
                    : this.computerSetting.ListIcon.Exists(b => Convert.ToInt32(b.Tag) == key.FunctionID) ? this.tabComputer
                    : this.tabMouse;
            }
        }

        /// <summary>
        /// 四个功能页只标出这一个功能(不在某页的功能让那一页全部不选)
        /// </summary>
        private void BindFunction(int functionid)
        {
            this.mouseSetting.Bind(functionid);
            this.mediaSetting.Bind(functionid);
            this.hotSetting.Bind(functionid);
            this.computerSetting.Bind(functionid);
        }

        /// <summary>
        /// 功能页上的按钮先处理抬起(记下 FunactionID 和 IsSelectFunction), 这里再让其它页和宏列表取消选中
        /// </summary>
        private void Panel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // MouseLeftButtonUp bubbles, so this runs after the page's button has set FunactionID.
            // IsSelectFunction stays false when the click hit no function button, and nothing
            // changes.
            if (IsSelectFunction)
            {
                BindFunction(FunactionID);
                // Clearing the macro selection fires MacroList_SelectionChanged with a null item,
                // which its null check ignores, so the function just chosen is not unmarked.
                this.MacroList.SelectedItem = null;
            }
        }

        private void MacroList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.MacroList.SelectedItem != null)
            {
                // A macro choice wins over any function picked earlier: the flag drops and every
                // page is unmarked.
                IsSelectFunction = false;
                this.mouseSetting.ClearIsEnable();
                this.mediaSetting.ClearIsEnable();
                this.hotSetting.ClearIsEnable();
                this.computerSetting.ClearIsEnable();
            }
        }

        /// <summary>
        /// 确定: 把选中的功能或者宏写入按键, 发送到鼠标, 保存, 然后刷新按键名称
        /// </summary>
        private void btnOK_click(object sender, EventArgs e)
        {
            Macro macro = this.MacroList.SelectedItem as Macro;
            // 没有对应的按键(ShowImageButton 打开的), 或者功能和宏都没有选: 不做改动
            if (this.keyNumber == 0 || (!IsSelectFunction && macro == null))
            {
                this.Close();
                return;
            }
            KeyCommon key = MainWindow.MainProfileEntity.Key_List[this.keyNumber - 1];
            if (IsSelectFunction)
            {
                // The code bytes and name come from FunctionNameListMouse under the same key. The
                // relation byte goes back to 0, so Bind no longer reads the button as a macro.
                key.FunctionID = FunactionID;
                key.UsingByte = FunctionClass.FunctionNameListMouse[FunactionID].code;
                key.KeyText = FunctionClass.FunctionNameListMouse[FunactionID].Name;
                key._commonType = KeyCommon.CommonType.鼠标功能;
                MainWindow.MainProfileEntity.MacroRelationByte[this.keyNumber - 1] = 0;
            }
            else
            {
                // 宏按键没有功能号(-1), 所以 KeyMain 的检查不再把它算作左键
                key.FunctionID = -1;
                key.KeyText = macro.MacroName;
                key._commonType = KeyCommon.CommonType.宏功能;
                // UsingByte is left as it was; the macro is found through this byte, the byte cast
                // of MacroID, e.g. ID 9 stored as 9.
                MainWindow.MainProfileEntity.MacroRelationByte[this.keyNumber - 1] = (byte)macro.MacroID;
            }
            // The keys are sent to the mouse, then saved under the current profile name and ID.
            // The event comes last, so its handlers see the updated KeyText.
            SendingDataClass.SendKeyData();
            KBSQLManage.SaveKeyAndMacro(MainWindow.MainProfileEntity.Key_List, MainWindow.MainProfileEntity.MacroRelationByte, MainWindow.IsUsingProfileName, MainWindow.IsUsingProfileID);
            ShowFunactionEvent?.Invoke(this.keyNumber - 1);
            this.Close();
        }

        private void btnCancel_click(object sender, EventArgs e)
        {
            // Closes without touching the key or DialogResult; the static selection stays until a
            // new window or Bind resets it.
            this.Close();
        }
    }
}
