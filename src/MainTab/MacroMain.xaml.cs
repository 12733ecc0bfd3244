/*
 * Records, edits, stores and sends keyboard and mouse macros in a WPF user control. The static
 * MarcoNamesList holds every macro of the active profile and feeds the name list on the left. The
 * static MacroLayers holds the steps of the macro being edited and feeds MyMacroDataList. Start or
 * Insert installs a low-level keyboard hook; its callback and the mouse handlers on btnMouseInput
 * append or insert LayerItem steps, and CompDelay writes each step's delay into the step recorded
 * before it. Apply, rename, copy and import save through SaveMacroToSQL and KBSQLManage for
 * MainWindow.IsUsingProfileID, and replies from OutBuffClass come in through
 * myOutBuff_MessageBox_event on the UI thread.
 */
using G90EVO.Cmd;
using G90EVO.子界面;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Windows.Forms;
using BrivoLor;

namespace G90EVO.MainTab
{
	/// <summary>
	/// MacroMain.xaml 的交互逻辑
	/// </summary>
	public partial class MacroMain : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// InitializeComponent must run first because it assigns the named controls that the later
        /// steps use; InitDelay, for example, writes to comDelay. The keyboard hook object is
        /// created here but is not installed until recording or inserting starts.
        /// </summary>
        public MacroMain()
        {
            InitializeComponent();
            keyASCII.InitSpecialKey();
            RegeditEvent();
            InitHook();
            InitDelay();
        }
        //专门用于事件与内存列表操作的数据容器类，方便存取值
        public OutBuffClass myOutBuff = new OutBuffClass();
        /// <summary>
        /// A plain observable list of strings held by this control.
        /// </summary>
        public ObservableCollection<string> KeysList = new ObservableCollection<string>();


        //插入变量
        public bool IsEditMacroName; //修改命名时候的判断变量
        /// <summary>
        /// Set by the Enter handler of the inline name box and read once by the NoMsg branch of
        /// myOutBuff_MessageBox_event. That branch then saves TempMacroName instead of the current
        /// selection and clears the flag.
        /// </summary>
        public bool EnterUpdateName; // 宏名称关闭输入框，是否保存
        /// <summary>
        /// Static, so every MacroMain instance shares one macro list. The name list is bound to an
        /// OrderBy view of it, and that view does not follow later Add or Remove calls, so each
        /// method that changes this list sets ItemsSource again.
        /// </summary>
        public static ObservableCollection<Macro> MarcoNamesList = new ObservableCollection<Macro>();//宏名称链接
        /// <summary>
        /// Fixed delay in milliseconds, parsed from the combo text when recording or inserting
        /// starts. CompDelay uses it whenever MacroDelay is unchecked.
        /// </summary>
        public int ComDelayTime; // 记录宏录制时候的间隔时间
        /// <summary>
        /// Working copy of the selected macro's steps; the step list is bound to it directly, so
        /// Add, Insert and Remove appear at once. AddMacro, InportMacro and Apply copy its items
        /// into a new collection before storing them on a Macro.
        /// </summary>
        public static ObservableCollection<LayerItem> MacroLayers = new ObservableCollection<LayerItem>(); // 记录宏集合的所有item值
        /// <summary>
        /// The most recently recorded step, still waiting for its delay. CompDelay fills that delay
        /// when the next step arrives or when recording stops. Both start handlers reset it to
        /// null.
        /// </summary>
        public LayerItem TempLayerItem; // 记录宏录制临时上个item
        /// <summary>
        /// Time of the previous recorded step, used to measure real gaps when MacroDelay is
        /// checked.
        /// </summary>
        private DateTime LastEventTime; // 记录宏录制时间戳
        /// <summary>
        /// Each recorded step adds 2 and each delay above 254 adds 4 more. Start and Clear reset it
        /// to 0, and deleting a step subtracts 2 while the value is positive. In this file it is
        /// only read by the debug output in CheckMacroFullAndStop.
        /// </summary>
        public int MacroLength = 0; // 宏录制的16进制长度
        /// <summary>
        /// True while recording or inserting runs. btnStop only closes the last delay and calls
        /// MacroStop when it is set, and btnStop clears it.
        /// </summary>
        public bool IsMacroStar = false;
        /// <summary>
        /// Also read by the NoMsg message branch while EnterUpdateName is set.
        /// </summary>
        public Macro TempMacroName; // 记录修改宏名称的宏
        /// <summary>
        /// Edit button of the inline rename, shown again when the name box closes on Enter.
        /// </summary>
        public imageButton TempImgbuttonEdit;
        /// <summary>
        /// Inline name box. While it is visible, SelectionChanged leaves the step list untouched.
        /// </summary>
        public System.Windows.Controls.TextBox TempTxtEdit;

        /// <summary>
        /// Anchor row for insertion: a new step goes to InsertMacroIndex + 1 and the index then
        /// advances, so consecutive inserted steps keep their recorded order. Example: with index 2
        /// selected, a key down lands at index 3 and its key up at index 4.
        /// </summary>
        public int InsertMacroIndex; //记录插入宏时候的下标
        /// <summary>
        /// Chooses insert or append for every new step. btnInsert sets it and btnStart clears it.
        /// </summary>
        public bool Is_InsertMacro = false; //是否插入宏
        /// <summary>
        /// Step limit for recording. OnKeyPress records keys only while the list holds fewer steps
        /// than this, and CheckMacroFullAndStop stops once it holds more. Both start handlers reset
        /// it to 100.
        /// </summary>
        private int MaxRecordRows = 100;
        /// <summary>
        /// Installed with OnKeyPress when recording or inserting starts. MacroStop removes it, and
        /// so does CheckMacroFullAndStop when the list overflows.
        /// </summary>
        private KeyboardHookLib _keyboardHook = null;

        /// <summary>
        /// Handler signature for ChangeMacroName_Event, which takes the bound positions computed in
        /// the rename handler and the new name.
        /// </summary>
        public delegate void ChangeMacroName(ArrayList _keyNumberList, string MacroName);

        /// <summary>
        /// Handler signature for DeleteAndSendDefault_Event. The list holds one copy of the deleted
        /// macro's name for each position that was bound to it, so a macro bound to three keys
        /// gives three identical entries.
        /// </summary>
        public delegate void DeleteAndSendDefault(ArrayList _deletedMacroNames);

        /// <summary>
        /// Raised by the delete handler, and only when the deleted macro was bound to at least one
        /// position.
        /// </summary>
        public event DeleteAndSendDefault DeleteAndSendDefault_Event;

        /// <summary>
        /// Raised by the rename dialog handler, and only when the macro has bindings.
        /// </summary>
        public event ChangeMacroName ChangeMacroName_Event;

        /// <summary>
        /// Fills the fixed-delay combo with 99 entries, 10ms to 990ms in steps of 10 (i runs 1 to
        /// 99), and selects 10ms. The start handlers later strip the last two characters to parse
        /// the number, so every entry must end in the two-letter unit.
        /// </summary>
        public void InitDelay()
        {
            List<string> myList = new List<string>();
            for (int i = 1; i < 100; i++)
            {
                myList.Add(i * 10 + "ms");
            }
            comDelay.ItemsSource = myList;
            comDelay.SelectedItem = "10ms";
        }
        /// <summary>
        /// Only creates the hook object; no hook is active until InstallHook is called.
        /// </summary>
        public void InitHook()
        {
            _keyboardHook = new KeyboardHookLib();
        }

        /// <summary>
        /// Binds the name list to the macros ordered by Number and selects the first one, which
        /// raises SelectionChanged and loads that macro's steps. An empty list clears the binding.
        /// Runs when the control loads, and it then updates the item buttons.
        /// </summary>
        public void AddMacroNameListData()
        {
            if (MarcoNamesList.Count > 0)
            {
                MyMacroNameList.SelectedValuePath = "MacroID"; //宏ID
                MyMacroNameList.ItemsSource = MarcoNamesList.OrderBy(p => p.Number); //调用排序
                MyMacroNameList.SelectedIndex = 0;
            }
            else
            {
                MyMacroNameList.ItemsSource = null;
            }

            ButtonEnabled();
        }

        /// <summary>
        /// 禁用或启用 macroitem 相关操作btn
        /// </summary>
        public void ButtonEnabled()
        {
            // Every listed button follows one flag: it is enabled once the name list shows a macro
            // and disabled when the list is empty. btnMacroAdd and btnInput are not in this set
            // and keep their state.
            bool b = false;
            if (MyMacroNameList.Items.Count > 0)
            {
                b = true;
            }
            else
            {
                b = false;
            }

            btnitemPoint.IsEnabled = b;
            btnApplyMacro.IsEnabled = b;
            btnCopyMacro.IsEnabled = b;
            btnMacroDel.IsEnabled = b;
            btnOut.IsEnabled = b;
            btnStart.IsEnabled = b;
            btnInsert.IsEnabled = b;
            btnStop.IsEnabled = b;
            btnItemUp.IsEnabled = b;
            btnitemDown.IsEnabled = b;
            btnDel.IsEnabled = b;
        }

        /// <summary>
        /// 禁用启用复制，添加，删除按钮
        /// </summary>
        /// <param name="IsEnabled"></param>
        public void CopyEnabled(bool IsEnabled)
        {
            
                // Each of the three buttons is assigned only when its current state differs from
                // the requested one.
                if (IsEnabled != btnCopyMacro.IsEnabled)btnCopyMacro.IsEnabled = IsEnabled;
                if (IsEnabled != btnMacroAdd.IsEnabled) btnMacroAdd.IsEnabled = IsEnabled;
                if(IsEnabled != btnMacroDel.IsEnabled) btnMacroDel.IsEnabled = IsEnabled;
            
        }

        /// <summary>
        /// 新建宏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMacroAdd_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A new macro gets the first free name suffix, the lowest free Number and the lowest
            // free ID, each searched from 1 to 100 by the helpers below. Example: if macros with
            // suffixes 1 and 3 exist, the new one gets suffix 2.
            int MacroNameInex = AddMacroName(); // 获取一个宏名称编号
            int MacroID = AddMacroID(); // 获取一个宏ID值
            // IsNewMacro marks it as not stored yet. Until Apply saves it, it exists only in
            // MarcoNamesList.
            Macro m = new Macro
            {
                MacroName = MyXml.liCurrentLan[77] + "_" + MacroNameInex,
                Number = CopyNumber(1),
                MacroID = MacroID,
                MacroType = 0,
                IsNewMacro = true,
            };
            
            m.RepeateTime = 1; //默认值
            
            // The working steps are cleared before AddMacro copies them, so the new macro starts
            // with no steps.
            MacroLayers.Clear();
            AddMacro(m);
            ButtonEnabled();
        }

        /// <summary>
        /// 复制宏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCopyMacro_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The copy takes a fresh _Copy_ name, a free Number and ID, and the same delay type as
            // the selected macro.
            if(MyMacroNameList.SelectedItem != null)
            {
                Macro OldMacro = MyMacroNameList.SelectedItem as Macro;
                Macro NewMacro = new Macro
                {
                    MacroName = CopyMacroName(OldMacro.MacroName),
                    Number = CopyNumber(OldMacro.Number),
                    MacroID = AddMacroID(),
                    MacroType = 0,
                    IsNewMacro = true,
                    DelayType = OldMacro.DelayType,
                    MacroItemData = new MacroDatas(MacroLayers) //直接复制内存里面的值
                };


                // A macro that was never stored is not copied. A message is shown and NewMacro is
                // dropped.
                if (OldMacro.IsNewMacro)
                {
                    OutBuffClass.ShowMsg(MyXml.liCurrentLan[97]); //如果是新宏，提示创建宏
                }
                else
                {
                    // The stored macro's steps are copied into a new collection, and both the
                    // original and the copy are then given that same collection instance and the
                    // same LayerItem objects.
                    ObservableCollection<LayerItem> itemList = new ObservableCollection<LayerItem>();
                    for (int i = 0; i < OldMacro.MacroItemData.MacroLayers.Count; i++)
                    {
                        itemList.Add(OldMacro.MacroItemData.MacroLayers[i]);
                    }
                    OldMacro.MacroItemData.MacroLayers = itemList; //如果不是新宏，同步数据库值到内存NewMacro.MacroItemData.MacroLayers，本内存存储数据库值
                    NewMacro.MacroItemData.MacroLayers = itemList; //如果不是新宏，同步数据库值到内存NewMacro.MacroItemData.MacroLayers，本内存存储数据库值
                    NewMacro.RepeateTime = OldMacro.RepeateTime;//复制选择的重复时间
                    // The copy is inserted into the database before it is listed. SaveMacroToSQL
                    // clears its new mark when the insert reports success, and CopyMacro then
                    // lists it and selects it.
                    SaveMacroToSQL(NewMacro, KBSQLManage.MacroManageType.MacroItemData); //新创宏，保存rpt对应行的数据值

                    CopyMacro(NewMacro);

                }
            }

        }

        /// <summary>
        /// 输出当前宏名字，如果存在自动创建，不存在就创建
        /// </summary>
        /// <param name="MacroName"></param>
        /// <returns></returns>
        public string CopyMacroName(string MacroName)
        {
            // Returns the first free name of the form base_Copy_n. The base is the name with
            // everything from the first "_Copy" onward removed, so a copy of a copy does not stack
            // suffixes.
            bool IsFree = false;
            string NewName = string.Empty;
            string NamePrefix = string.Empty;

            // Example: copying "M_Copy_2" while M_Copy_1 and M_Copy_2 exist gives the prefix
            // "M_Copy_" and the result M_Copy_3.
            if (!MacroName.Contains("_Copy"))
            {
                NamePrefix = MacroName + "_Copy_";
            }
            else
            {
                int index = MacroName.IndexOf("_Copy");
                NamePrefix =  MacroName.Substring(0, index) + "_Copy_";
            }
      
            // Tries suffixes 1 to 100 against every existing name. If all hundred are taken, the
            // loop ends with the last candidate, _Copy_100, and that is returned.
            for (int i = 1; i <= 100; i++)
            {
                IsFree = true;
                NewName = NamePrefix + i;

                foreach (Macro m in MarcoNamesList)
                {
                    if (NewName == m.MacroName)
                    {
                        IsFree = false;
                    }
                }

                if (IsFree)
                {
                    break;
                }
            }
            return NewName;
        }

        /// <summary>
        ///不存在的输出创建，存在的输出复制，
        /// </summary>
        /// <param name="Number"></param>
        /// <returns></returns>
        public int CopyNumber(int Number)
        {
            // Returns the lowest Number from 1 to 100 that no macro in MarcoNamesList uses. If all
            // are used, the loop ends on 100 and 100 is returned. Example: with Numbers 1, 2 and 4
            // in use the result is 3.
            bool IsFree = false;
            int FreeNumber = 0;
            for (int i = 1; i <= 100; i++)
            {
                IsFree = true;

                FreeNumber = i;

                foreach (Macro m in MarcoNamesList)
                {
                    if (FreeNumber == m.Number)
                    {
                        IsFree = false;
                    }
                }

                if (IsFree)
                {
                    break;
                }
            }
            return FreeNumber;
        }

        /// <summary>
        /// 新建宏
        /// </summary>
        /// <param name="m"></param>
        public void AddMacro(Macro m)
        {
            // Gives the macro its own collection holding the current working steps (the same
            // LayerItem objects) and adds it to the shared list. Nothing is written to the
            // database here, so the macro stays marked new.
            m.MacroItemData = new MacroDatas();
            //item宏拷贝到内存
            ObservableCollection<LayerItem> ItemList = new ObservableCollection<LayerItem>();
            for (int i = 0; i < MacroLayers.Count; i++)
            {
                ItemList.Add(MacroLayers[i]);
            }

            m.MacroItemData.MacroLayers = ItemList;

            MarcoNamesList.Add(m); //存储创建宏值

            MyMacroNameList.SelectedValuePath = "MacroID";
            // The sorted view is bound again because the earlier view does not see the added
            // macro.
            MyMacroNameList.ItemsSource = MarcoNamesList.OrderBy(p => p.Number);
            // Selecting the macro raises SelectionChanged, which clears MacroLayers and reloads
            // the steps for this ID from the database.
            MyMacroNameList.SelectedItem = m;
            // Both tests pass as soon as the list holds the new macro, so Copy and Delete become
            // enabled.
            if (MyMacroNameList.SelectedItem != null || MyMacroNameList.Items.Count >0)
            {
                btnCopyMacro.IsEnabled = true;
                btnMacroDel.IsEnabled = true;
            }
            MyMacroNameList.ScrollIntoView(m);

        }

		/// <summary>
		/// 导入宏
		/// </summary>
		/// <param name="m"></param>
		public void InportMacro(Macro m)
		{
			// Works like AddMacro but stores the macro before it is bound. The steps it copies are
			// whatever MacroLayers holds when it is called.
			m.MacroItemData = new MacroDatas();
			//item宏拷贝到内存
			ObservableCollection<LayerItem> ItemList = new ObservableCollection<LayerItem>();
			for (int i = 0; i < MacroLayers.Count; i++)
			{
				ItemList.Add(MacroLayers[i]);
			}

			m.MacroItemData.MacroLayers = ItemList;

			MarcoNamesList.Add(m); //存储创建宏值

			// Saved with the insert type, so a successful insert clears the new mark. This runs
			// before the selection below, which reloads the steps by ID from the database.
			SaveMacroToSQL(m, KBSQLManage.MacroManageType.MacroItemData);
			 
			MyMacroNameList.SelectedValuePath = "MacroID";
			MyMacroNameList.ItemsSource = MarcoNamesList.OrderBy(p => p.Number);
			MyMacroNameList.SelectedItem = m;
			if (MyMacroNameList.SelectedItem != null || MyMacroNameList.Items.Count > 0)
			{
				btnCopyMacro.IsEnabled = true;
				btnMacroDel.IsEnabled = true;
			}
			MyMacroNameList.ScrollIntoView(m);

		}

		/// <summary>
		/// 复制宏
		/// </summary>
		/// <param name="m"></param>
		public void CopyMacro(Macro m)
        {
            // Only lists and selects the macro. The caller has already set its steps and stored
            // it.
            MarcoNamesList.Add(m); //存储创建宏值
            
            MyMacroNameList.SelectedValuePath = "MacroID";
            MyMacroNameList.ItemsSource = MarcoNamesList.OrderBy(p => p.Number);
            MyMacroNameList.SelectedItem = m;
            MyMacroNameList.ScrollIntoView(m);


        }
        /// <summary>
        /// 输出当前最大列表
        /// </summary>
        /// <returns></returns>
        public int AddMacroID()
        {
            // Returns the lowest ID from 1 to 100 that no macro uses; the inner break stops
            // scanning at the first clash. Example: with IDs 1, 2 and 5 in use the result is 3. If
            // all hundred are taken, FreeID keeps its starting value 1.
            int FreeID = 1;
            bool IsFree = true;
            for (int i = 1; i <= 100; i++)
            {
                IsFree = true;

                foreach (Macro m in MarcoNamesList)
                {
                    if (i == m.MacroID)
                    {
                        IsFree = false;
                        break;
                    }
                }

                if (IsFree)
                {
                    FreeID = i;
                    break;
                }

            }
            return FreeID;
        }

        /// <summary>
        /// 输出当前最大列表
        /// </summary>
        /// <returns></returns>
        public int AddMacroName()
        {
            // Returns only the numeric suffix: the lowest i from 1 to 100 for which the current
            // language's prefix plus "_" plus i is not an existing name. The caller builds the
            // full name from the same prefix. Names made under another language's prefix never
            // match these candidates. If every candidate is taken, 100 is returned.
            int FreeIndex = 0;
            bool IsFree = true;
            string malcroStr = MyXml.liCurrentLan[77] + "_";
            string NewName = string.Empty;
            for (int i = 1; i <= 100; i++)
            {

                IsFree = true;

                NewName = malcroStr + i;

                FreeIndex = i;
                foreach (Macro m in MarcoNamesList)
                {
                    if (NewName == m.MacroName)
                    {
                        IsFree = false;
                    }
                }

                if (IsFree)
                {
                    break;
                }

            }
            return FreeIndex;
        }

        /// <summary>
        /// 删除宏，并删除profile相关键值，同时清除数据，重新挂载数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMacroDel_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Nothing happens without a selection. The macro is removed from memory, the working
            // steps are cleared, and its row is deleted from the database for the active profile.
            if (MyMacroNameList.Items.Count == 0 || MyMacroNameList.SelectedItem == null)
            {
                return;
            }
            int SelectIndex = MyMacroNameList.SelectedIndex; // 记录已存在宏id
            Macro SelectMacro = (Macro)MyMacroNameList.SelectedItem; // 强制转出宏类型，避免引用类型赋予
            MarcoNamesList.Remove(SelectMacro);//清除引用
            MacroLayers.Clear(); //清除所有按键事件

            KBSQLManage.MacroDataMethod(SelectMacro, KBSQLManage.MacroManageType.DelMacro, MainWindow.IsUsingProfileID);
            ArrayList itemKey = new ArrayList();
            // Every position in the profile's MacroRelationByte that holds this macro's ID is
            // reset to 0, which unbinds it. The name is collected once for each position that is
            // unbound.
            for (int i = 0; i < MainWindow.MainProfileEntity.MacroRelationByte.Length; i++)
            {
                if (MainWindow.MainProfileEntity.MacroRelationByte[i] == SelectMacro.MacroID)
                {
                    MainWindow.MainProfileEntity.MacroRelationByte[i] = 0;

                    itemKey.Add(SelectMacro.MacroName);
                }
            }

            if (itemKey.Count > 0)
            {
                DeleteAndSendDefault_Event?.Invoke(itemKey);
            }

            // A plain list is bound here, not the Number-sorted view, so the remaining macros
            // appear in collection order until another method binds the sorted view again.
            MyMacroNameList.ItemsSource = MarcoNamesList.ToList();


            // After deleting the first row, the new first row is selected; otherwise the row above
            // the deleted one is selected. Example: deleting index 3 of 5 selects index 2. When
            // the last macro is deleted, 0 is not less than or equal to... the count is 0, so the
            // first test fails and SelectedIndex becomes -1, which clears the selection.
            if (SelectIndex == 0 && MyMacroNameList.Items.Count > 0)
                MyMacroNameList.SelectedIndex = 0;
            else if (SelectIndex <= MyMacroNameList.Items.Count)
                MyMacroNameList.SelectedIndex = SelectIndex - 1;

            // With no macros left, the step list is unbound as well.
            if (MyMacroNameList.Items.Count == 0) MyMacroDataList.ItemsSource = null;//清空宏item

            ButtonEnabled();
        }

        /// <summary>
        /// 宏触发键盘事件,判断当前宏值列表是否大于100
        /// </summary>
        /// <param name="hookStruct"></param>
        /// <param name="handle"></param>
        /// <param name="action"></param>
        public void OnKeyPress(KeyboardHookLib.HookStruct hookStruct, out bool handle, KeyboardHookLib.KeyAction action)
        {
            // Keyboard hook callback for every key event during recording, and it leaves handle
            // false. Below the limit, each event goes through both KeyBoradDown and KeyBoradUp;
            // each one records only when the action matches, so one event gives one step, and the
            // steps are then renumbered. At the limit, recording stops instead.
            handle = false;
            // The hook's virtual-key code is used directly as a Windows Forms Keys value.
            Keys key = (Keys)hookStruct.vkCode;

            if (MyMacroDataList.Items.Count < MaxRecordRows)
            {
                CheckMacroFullAndStop();
                KeyBoradDown(key, action);
                KeyBoradUp(key, action);
                SortMacroLayers();
            }
            else
            {
                MacroStop();
            }
        }


        /// <summary>
        /// 计算两个item之间的延时值
        /// </summary>
        /// <param name="item"></param>
        public void CompDelay(LayerItem item)
        {

            // Writes the delay of the previous step, not of the item passed in, because a step's
            // delay is the gap until the next event. With MacroDelay checked, the delay is the
            // measured time: a tick is 100 ns, so dividing by 10000 gives milliseconds, and
            // 3,500,000 ticks become 350 ms. Otherwise it is ComDelayTime.
            if (item == null)
            {
                // The null call comes from btnStop and closes the last step's delay, with no extra
                // length added.
                if (TempLayerItem != null)
                {
                    if (MacroDelay.IsChecked == true)
                    {
                        double Ticks = DateTime.Now.Ticks - LastEventTime.Ticks;
                        TempLayerItem.Delay = (int)(Ticks / 10000); //取两个时间戳，延时。
                    }
                    else
                    {
                        TempLayerItem.Delay = ComDelayTime;
                    }
                }
            }
            else
            {
                // First step of a recording: there is nothing to close yet, so only the timestamp
                // and the pending step are set, and the step keeps its initial delay.
                if (TempLayerItem == null)
                {
                    LastEventTime = System.DateTime.Now;
                    TempLayerItem = item;
                }
                else
                {
                    if (MacroDelay.IsChecked == true)
                    {
                        double Ticks = DateTime.Now.Ticks - LastEventTime.Ticks;
                        TempLayerItem.Delay = (int)(Ticks / 10000); //取两个时间戳，延时。
                        // A delay above 254 adds 4 to MacroLength. Example: a 300 ms gap adds 4,
                        // and a gap of exactly 254 adds nothing.
                        if (TempLayerItem.Delay > 254)
                        {
                            MacroLength += 4;
                        }
                    }
                    else
                    {
                        TempLayerItem.Delay = ComDelayTime;
                        if (ComDelayTime > 254)
                        {
                            MacroLength += 4;
                        }
                    }
                    if (item != null)
                    {
                        TempLayerItem = item;
                    }

                    CheckMacroFullAndStop();
                    // The timestamp is taken after the pending step is swapped, so the next gap is
                    // measured from this event.
                    LastEventTime = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// 输出键盘按键说明
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public static string KeyConventKeyStr(Keys KeyValue)
        {
            // Reads a key's display text from the first row of MyKeyData, in the column named
            // CODE_ followed by the key's low byte as two uppercase hex digits. Example: Keys.A
            // (65) reads column CODE_41. The byte cast drops any modifier bits, and DataRow throws
            // if the column does not exist.
            return MainWindow.MyKeyData.Rows[0]["CODE_" + ((byte)KeyValue).ToString("X2")].ToString();
        }



        /// <summary>
        /// 键盘按下
        /// </summary>
        /// <param name="DownKey"></param>
        /// <param name="action"></param>
        public void KeyBoradDown(Keys DownKey, KeyboardHookLib.KeyAction action)
        {
            // Records only key-down events, as EventType 2. In insert mode the step goes after the
            // anchor row and the anchor advances; otherwise it is appended and the last row is
            // selected. Num comes from the progress count for now and is renumbered later by
            // SortMacroLayers in OnKeyPress.
            if (action == KeyboardHookLib.KeyAction.KeyDown)
            {
                if (Is_InsertMacro)//插入宏判断
                {
                    LayerItem item = new LayerItem
                    {
                        KeyValue = (byte)DownKey,
                        Content = DownKey.ToString(),
                        MyContent = KeyConventKeyStr(DownKey),
                        EventType = 2,
                        Num = (int)progressBarCount.Value + 1,
                        Delay = 0
                    };

                    MacroLayers.Insert(InsertMacroIndex + 1, item);
                    MacroLength += 2;
                    CheckMacroFullAndStop();
                    // CompDelay runs after the step is in the list: the earlier pending step
                    // receives its delay, and this step becomes the pending one.
                    CompDelay(item);
                    // Selects the anchor row, which is the row the step was inserted after, and
                    // not the new step.
                    MyMacroDataList.SelectedIndex = InsertMacroIndex;
                    InsertMacroIndex++;
                }
                else
                {
                    LayerItem item = new LayerItem
                    {
                        KeyValue = (byte)DownKey,
                        Content = DownKey.ToString(),
                        MyContent = KeyConventKeyStr(DownKey),
                        EventType = 2,
                        Num = (int)progressBarCount.Value + 1,
                        Delay = 0
                    };
                    MacroLayers.Add(item);
                    MacroLength += 2;
                    CheckMacroFullAndStop();
                    CompDelay(item);
					MyMacroDataList.SelectedIndex = MacroLayers.Count - 1;

                }

                // Raises the step count and scrolls the list to the last step.
                ItemBend();

            }
        }


        /// <summary>
        /// 键盘抬起
        /// </summary>
        /// <param name="UpKey"></param>
        /// <param name="action"></param>
        public void KeyBoradUp(Keys UpKey, KeyboardHookLib.KeyAction action)
        {
            // Same as KeyBoradDown but for key-up events, recorded as EventType 3. This path calls
            // CompDelay but does not call CheckMacroFullAndStop itself.
            if (action == KeyboardHookLib.KeyAction.KeyUp)
            {
                if (Is_InsertMacro)//插入宏判断
                {
                    LayerItem item = new LayerItem
                    {
                        KeyValue = (byte)UpKey,
                        Content = UpKey.ToString(),
                        MyContent = KeyConventKeyStr(UpKey),
                        EventType = 3,
                        Num = (int)progressBarCount.Value + 1,
                        Delay = 0

                    };

                    MacroLayers.Insert(InsertMacroIndex + 1, item);
                    MacroLength += 2;
                    CompDelay(item);
					MyMacroDataList.SelectedIndex = InsertMacroIndex;
                    InsertMacroIndex++;
                }
                else
                {
                    LayerItem item = new LayerItem
                    {
                        KeyValue = (byte)UpKey,
                        Content = UpKey.ToString(),
                        MyContent = KeyConventKeyStr(UpKey),
                        EventType = 3,
                        Num = (int)progressBarCount.Value + 1,
                        Delay = 0
                    };
                    MacroLayers.Add(item);

                    MacroLength += 2;
                    CompDelay(item);
					MyMacroDataList.SelectedIndex =  MacroLayers.Count - 1;
				}
                ItemBend();

            }
        }

        /// <summary>
        /// 对宏item列表排序
        /// </summary>
        public void SortMacroLayers()
        {
            // Renumbers Num as 1-based positions in list order, replacing the temporary numbers of
            // inserted steps. Example: inserting after row 2 of 4 gives the new step Num 3 and
            // moves the old rows 3 and 4 to 4 and 5.
            for (int i = 0; i < MacroLayers.Count; i++)
            {
                MacroLayers[i].Num = i + 1;
            }
        }

        /// <summary>
        /// 创建鼠标宏
        /// </summary>
        /// <param name="action"></param>
        /// <param name="e"></param>
        private void ButtonMacro(string action, MouseButtonEventArgs e)
        {
            // Turns a press or release of any of the five mouse buttons over btnMouseInput into a
            // step, but only while Start or Insert is active. Codes: left F0, right F1, middle F2,
            // XButton1 F3, XButton2 F4. GetMouseText reads the same codes back.
            switch (e.ChangedButton)
            {
                case MouseButton.Left:
                case MouseButton.Middle:
                case MouseButton.Right:
                case MouseButton.XButton1:
                case MouseButton.XButton2:
                    {
                        if (btnStart.StartButton || btnInsert.StartButton)
                        {
                            int buttonCode = 0;
                            int EventType = 0;
                            string name = string.Empty;
                            switch (e.ChangedButton)
                            {
                                case MouseButton.Left:
                                    name = MyXml.liCurrentLan[8];
                                    buttonCode = 0xF0;
                                    break;
                                case MouseButton.Middle:
                                    name = MyXml.liCurrentLan[10];
                                    buttonCode = 0xF2;
                                    break;
                                case MouseButton.Right:
                                    name = MyXml.liCurrentLan[9];
                                    buttonCode = 0xF1;
                                    break;
                                case MouseButton.XButton2:
                                    name = MyXml.liCurrentLan[11];
                                    buttonCode = 0xF4;
                                    break;
                                case MouseButton.XButton1:
                                    name = MyXml.liCurrentLan[12];
                                    buttonCode = 0xF3;
                                    break;

                            }

                            // btnMouseInput_MouseDown passes the press label, which gives
                            // EventType 4; any other label, as passed by MouseUp, gives 5.
                            if (action.Contains("按下:"))
                            {
                                EventType = 4;
                            }
                            else
                            {
                                EventType = 5;
                            }

                            // Mouse steps start with a delay of 10, which CompDelay overwrites
                            // when the next event arrives. Here CompDelay runs before the step
                            // enters the list.
                            if (Is_InsertMacro)//插入宏判断
                            {
                                LayerItem item = new LayerItem
                                {
                                    KeyValue = buttonCode,
                                    Content = e.ChangedButton.ToString(),
                                    MyContent = name,
                                    EventType = EventType,
                                    Num = (int)progressBarCount.Value + 1,
                                    Delay = 10
                                };
                                CompDelay(item);
                                MacroLayers.Insert(InsertMacroIndex + 1, item);
                                MyMacroDataList.SelectedIndex = InsertMacroIndex;
                                InsertMacroIndex++;
                            }
                            else
                            {
                                LayerItem item = new LayerItem
                                {
                                    KeyValue = buttonCode,
                                    Content = e.ChangedButton.ToString(),
                                    MyContent = name,
                                    EventType = EventType,
                                    Num = (int)progressBarCount.Value + 1,
                                    Delay = 10
                                };
                                MacroLength += 2;

                                CompDelay(item);
                                MacroLayers.Add(item);
								MyMacroDataList.SelectedIndex = MacroLayers.Count - 1;


							}

                            ItemBend();
                            SortMacroLayers();
                        }
                        break;
                    }

            }
            // The event is marked handled for every button, whether or not recording is active.
            e.Handled = true;

        }

        /// <summary>
        /// 宏item列表添加
        /// </summary>
        public void ItemBend()
        {

            // progressBarCount.Value counts the recorded steps. ScrollIntoView reads the last
            // element, so this may only run after at least one step was added.
            progressBarCount.Value += 1; //进度条+1
            MyMacroDataList.ItemsSource = MacroLayers;
            MyMacroDataList.ScrollIntoView(MacroLayers[MacroLayers.Count - 1]); //自动滚动
        }

        /// <summary>
        /// 开始录制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStart_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only marks the press as handled. Recording starts on button release, in
            // btnStart_PreviewMouseLeftButtonUp.
            e.Handled = true;
        }
        /// <summary>
        /// 鼠标进度条，item数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void progressBarCount_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Shows the count as text; for example, 12 steps show 12/80.
            txtMacroCount.Text = progressBarCount.Value + "/80";
        }

        /// <summary>
        /// 鼠标按键按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMouseInput_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The limit is checked first. If the list already has more than MaxRecordRows steps,
            // recording stops, and ButtonMacro then ignores the click because StartButton is
            // false.
            CheckMacroFullAndStop();
            ButtonMacro("按下:", e);
        }

        /// <summary>
        /// 鼠标按键抬起
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMouseInput_MouseUp(object sender, MouseButtonEventArgs e)
        {
            CheckMacroFullAndStop();
            ButtonMacro("抬起:", e);
        }

        /// <summary>
        /// 编辑宏item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyMacroDataList_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {

            // Opens the step editor as a modal dialog. On OK, the delay, type and key are copied
            // back and the display text is rebuilt for the new type: 2 and 3 use the key table, 4,
            // 5, 8 and 9 use GetMouseText, and 6 and 10 take coordinates from the dialog. Any
            // other type keeps its old text.
            if (MyMacroDataList.SelectedItem != null)
            {
                LayerItem EditLayerItem = MyMacroDataList.SelectedItem as LayerItem;

                MacroEdit m = new MacroEdit(EditLayerItem);
                m.Owner = System.Windows.Application.Current.MainWindow;
                if (m.ShowDialog() == true)
                {
                    EditLayerItem.Delay = m.Delay;
                    EditLayerItem.EventType = m.EventType;
                    EditLayerItem.KeyValue = m.KeyValue;


                    switch (EditLayerItem.EventType)
                    {
                        case 2:
                            EditLayerItem.MyContent = KeyConventKeyStr((Keys)EditLayerItem.KeyValue);
                            break;
                        case 3:
                            EditLayerItem.MyContent = KeyConventKeyStr((Keys)EditLayerItem.KeyValue);

                            break;
                        case 4:
                            EditLayerItem.MyContent = GetMouseText(EditLayerItem.KeyValue);
                            break;
                        case 5:
                            EditLayerItem.MyContent = GetMouseText(EditLayerItem.KeyValue);
                            break;
                        case 6:
                            EditLayerItem.PointX = m.PointX;
                            EditLayerItem.PointY = m.PointY;
                            EditLayerItem.MyContent = MyXml.liCurrentLan[193] + " , X:" + EditLayerItem.PointX + " , Y:" + EditLayerItem.PointY;
                            break;
                        case 8:
                            EditLayerItem.MyContent = GetMouseText(EditLayerItem.KeyValue);
                            break;
                        case 9:
                            EditLayerItem.MyContent = GetMouseText(EditLayerItem.KeyValue);
                            break;
                        case 10:
                            EditLayerItem.PointX = m.PointX;
                            EditLayerItem.PointY = m.PointY;
                            EditLayerItem.MyContent = MyXml.liCurrentLan[193] + " , X:" + EditLayerItem.PointX + " , Y:" + EditLayerItem.PointY;
                            break;
                    }



                    // The selected macro then points at the working collection itself. A stored
                    // macro is updated in the database and SendingDataClass.SendKeyData runs; a
                    // new macro is changed in memory only.
                    Macro selectedMacro = MyMacroNameList.SelectedItem as Macro;
                    selectedMacro.MacroItemData.MacroLayers = MacroLayers;
                    if (!selectedMacro.IsNewMacro)
                    {
                        SaveMacroToSQL(selectedMacro, KBSQLManage.MacroManageType.UpMacroItemData);
                        SendingDataClass.SendKeyData();
                    }

                }
            }

        }

        /// <summary>
        /// 根据鼠标按键返回字符串
        /// </summary>
        /// <param name="var"></param>
        /// <returns></returns>
        public string GetMouseText(int var)
        {
            // Maps a mouse step code to localized text: F0 to F4 as in ButtonMacro, the wheel
            // codes 0 and 1 as recorded by the wheel handler, and F6 and F7 with the same texts as
            // 0 and 1. F5 and any unknown code give an empty string.
            string result = string.Empty;
            switch (var)
            {
                case 0:
                    result = MyXml.liCurrentLan[17];
                    break;
                case 1:
                    result = MyXml.liCurrentLan[18];
                    break;
                case 0xF4:
                    result = MyXml.liCurrentLan[11];
                    break;
                case 0xF3:
                    result = MyXml.liCurrentLan[12];
                    break;
                case 0xF0:
                    result = MyXml.liCurrentLan[8];
                    break;
                case 0xF1:
                    result = MyXml.liCurrentLan[9];
                    break;
                case 0xF2:
                    result = MyXml.liCurrentLan[10];
                    break;
                case 0xF6:
                    result = MyXml.liCurrentLan[17];
                    break;
                case 0xF7:
                    result = MyXml.liCurrentLan[18];
                    break;
                case 0xF5:
                    break;
            }

            return result;
        }
        /// <summary>
        /// 应用宏至设备
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApplyMacro_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

            // Any running recording is stopped first, which also closes the last step's delay, so
            // the steps saved below are complete.
            btnStop_PreviewMouseLeftButtonUp(null, null); //是否有停止做隔离


            // Nothing is saved when the step list is empty.
            if (MyMacroDataList.Items.Count > 0)
            {
                // The macro is found by the selected ID in the shared list, and its steps are
                // replaced with a new collection holding the working steps.
                Macro NewMacro = MarcoNamesList.ToList().Find(var => var.MacroID == (MyMacroNameList.SelectedItem as Macro).MacroID); //找出数据库宏值
                NewMacro.MacroItemData = new MacroDatas();  // 赋值实例

                // Convert.ToInt32 throws on text that is not a number. The key handlers of
                // textBoxRP allow only digit keys and put 1 back into the box when it is emptied.
                NewMacro.RepeateTime = Convert.ToInt32(textBoxRP.Text); //重复次数
                

                ObservableCollection<LayerItem> ItemList = new ObservableCollection<LayerItem>();
                foreach (LayerItem m in MacroLayers)
                {
                    ItemList.Add(m);
                }
                NewMacro.MacroItemData.MacroLayers = ItemList;//赋宏item实例
                KBSQLManage.MacroManageType dbtype = KBSQLManage.MacroManageType.MacroNameData;
                // A macro that was never stored is inserted and a stored one is updated. The keys
                // are sent after the save, since SendKeyData reads the bound macros' steps from
                // the database.
                if (NewMacro.IsNewMacro)
                {
                    dbtype = KBSQLManage.MacroManageType.MacroItemData;
                }
                else
                {
                    dbtype = KBSQLManage.MacroManageType.UpMacroItemData;
                }

                SaveMacroToSQL(NewMacro, dbtype);
                SendingDataClass.SendKeyData();

            }
        }
        /// <summary>
        /// 统一存储sql方法，如果是新宏，存宏，并清除标签，否则更新宏item。
        /// </summary>
        /// <param name="m"></param>
        /// <param name="type"></param>
        public void SaveMacroToSQL(Macro m, KBSQLManage.MacroManageType type)
        {

            // Saves through KBSQLManage for the active profile and acts only on a positive result.
            // Afterwards a stored macro is handled as an update, and for any macro the applied
            // message is shown.
            if (KBSQLManage.MacroDataMethod(m, type, MainWindow.IsUsingProfileID) > 0)
            {
                if (m.IsNewMacro)
                {
                    m.IsNewMacro = false; //移除新创建表记，讲下次不会再去访问数据库宏值
                }
                else
                {

                    // For a stored macro, the list entry with the same ID gets these steps. When m
                    // is itself that entry, the assignment changes nothing.
                    MarcoNamesList.ToList().Find(var => var.MacroID == m.MacroID).MacroItemData.MacroLayers = m.MacroItemData.MacroLayers;
                    //修改内存值显示
                }

                OutBuffClass.ShowMsg(MyXml.liCurrentLan[98]); //宏已应用

            }

        }
        /// <summary>
        /// 保存宏，并如果是新创宏，会提示创建，否者否则提示保存
        /// </summary>
        /// <param name="m"></param>
        /// <param name="type"></param>
        public void SaveMacroToSQLs(Macro m, KBSQLManage.MacroManageType type)
        {

            // Same save, but IsNewMacro and the in-memory list are left alone. Only the applied
            // message is shown on success.
            if (KBSQLManage.MacroDataMethod(m, type, MainWindow.IsUsingProfileID) > 0)
            {
                OutBuffClass.ShowMsg(MyXml.liCurrentLan[98]); //宏已应用
            }

        }
        /// <summary>
        /// 发送宏复制信号，并且存储宏
        /// </summary>
        /// <param name="m"></param>
        /// <param name="myMsg"></param>
        public void CopyMacro(Macro m, OutBuffClass.MsgType myMsg)
        {
            // Fills the shared output buffer with the macro's header fields and the rows of
            // MyMacroDataList, then passes it to PackPower with MainWindow.MyHID. The CopyMsg
            // branch of myOutBuff_MessageBox_event later reads the MacroID set here.
            myOutBuff.CurrentMsgType = myMsg;
            myOutBuff.MacroCmdType = 1;
            myOutBuff.Number = m.Number;
            myOutBuff.MacroID = m.MacroID;
            myOutBuff.MacroName = m.MacroName;
            myOutBuff.RepeateTime = m.RepeateTime;
            myOutBuff.MacroItemToBuff(MyMacroDataList);
            myOutBuff.PackPower(MainWindow.MyHID);

        }



        /// <summary>
        /// 查找宏菜单中是否存在指定的宏，并加载到宏列表
        /// </summary>
        /// <param name="ID"></param>
        public void MacroNameFindItem(int ID)
        {

            // Selects the macro with this ID. If setting the selection throws, the list is bound
            // to the unsorted collection and the selection is tried again.
            foreach (Macro m in MarcoNamesList)
            {
                if (m.MacroID == ID)
                {

                    try
                    {
                        MyMacroNameList.SelectedItem = m;
                    }
                    catch (Exception)
                    {

                        MyMacroNameList.ItemsSource = MarcoNamesList;
                        MyMacroNameList.SelectedItem = m;
                    }

                }
            }
        }
        /// <summary>
        /// 鼠标滚轮生成宏值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMouseInput_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Wheel up gives EventType 8 with code 0 and wheel down gives EventType 9 with code 1;
            // each starts with a delay of 10. In insert mode each notch inserts two steps, type 9
            // then type 8 with the same code, and the anchor advances twice. In append mode one
            // step is added.
            CheckMacroFullAndStop();
            if (btnStart.StartButton || btnInsert.StartButton)
            {
                LayerItem item = null;
                LayerItem item2 = null;
                int KeyValue = 0;
                string keyname = string.Empty;
                int eventType = 0;
                if (e.Delta > 0)
                {
                    eventType = 8;
                    KeyValue = 0;
                    keyname = MyXml.liCurrentLan[17];
                }
                else
                {
                    eventType = 9;
                    KeyValue = 1;
                    keyname = MyXml.liCurrentLan[18];
                }

                if (Is_InsertMacro)//插入宏判断
                {
                    eventType = 9;
                    item = new LayerItem
                    {
                        KeyValue = KeyValue,
                        Content = keyname,
                        MyContent = keyname,
                        EventType = eventType,
                        Num = (int)progressBarCount.Value + 1,
                        Delay = 10
                    };
                    CompDelay(item);
                    MacroLayers.Insert(InsertMacroIndex + 1, item);
                    MyMacroDataList.SelectedIndex = InsertMacroIndex;
                    InsertMacroIndex++;
                    MacroLength += 2;
                    // In insert mode the first step is counted here, and ItemBend below counts the
                    // second.
                    progressBarCount.Value += 1; //进度条+1

                    eventType = 8;
                    item2 = new LayerItem
                    {
                        KeyValue = KeyValue,
                        Content = keyname,
                        MyContent = keyname,
                        EventType = eventType,
                        Num = (int)progressBarCount.Value + 1,
                        Delay = 10
                    };
                    CompDelay(item2);
                    MacroLayers.Insert(InsertMacroIndex + 1, item2);
					MyMacroDataList.SelectedIndex = InsertMacroIndex;
                    InsertMacroIndex++;
                    MacroLength += 2;
					CheckMacroFullAndStop();
				}
                else
                {
                    item = new LayerItem
                    {
                        KeyValue = KeyValue,
                        Content = keyname,
                        MyContent = keyname,
                        EventType = eventType,
                        Num = (int)progressBarCount.Value + 1,
                        Delay = 10
                    };
                    CompDelay(item);
                    MacroLayers.Add(item);
                    MyMacroDataList.SelectedIndex = MacroLayers.Count - 1;
                    MacroLength += 2;
					CheckMacroFullAndStop();
				}

                ItemBend();
                SortMacroLayers();
            }
        }

        /// <summary>
        /// 编辑宏目录，修改宏名称,仅修改名字，但状态是新创建的宏则不存储内存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyMacroNameList_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {

            // Opens the rename dialog only when the double click's target is a Grid and
            // IsEditMacroName is not set. Any recording is stopped first.
            if (e.Device.Target is Grid && IsEditMacroName == false)
            {
                TempMacroName = this.MyMacroNameList.SelectedItem as Macro;
                //如果当前界面不处于启动状态，则启用修改名字窗口
                if (TempMacroName != null)
                {
                    btnStop_PreviewMouseLeftButtonUp(null, null);
                    MacroNameEdit mne = new MacroNameEdit(TempMacroName.MacroName, MyMacroNameList);
                    mne.Owner = System.Windows.Application.Current.MainWindow;

                    if (mne.ShowDialog() == true)
                    {
                        if (TempMacroName != null)
                        {

                            // Bound buttons are collected as 1-based button numbers, as
                            // KeyMain.ChangUsingMacroName takes them (not names as on delete).
                            // The event is raised before the name changes. A macro that was never
                            // stored is renamed in memory only.
                            ArrayList itemKey = new ArrayList();
                            //查找名字所在的键值
                            for (int i = 0; i < MainWindow.MainProfileEntity.MacroRelationByte.Length; i++)
                            {
                                if (MainWindow.MainProfileEntity.MacroRelationByte[i] == TempMacroName.MacroID)
                                {
                                    // Example: a macro bound at positions 0 and 4 of
                                    // MacroRelationByte gives the list 1, 5.
                                    itemKey.Add(i + 1);

                                }
                            }

                            if (itemKey.Count > 0)
                            {
                                ChangeMacroName_Event?.Invoke(itemKey, mne.NewMacroName); //发送事件，更改绑定关系
                            }

                            if (TempMacroName.MacroName != mne.NewMacroName) TempMacroName.MacroName = mne.NewMacroName; //判断新命名与旧命名，不同时赋值更改

                            if (!TempMacroName.IsNewMacro)
                            {
                                SaveMacroToSQL(TempMacroName, KBSQLManage.MacroManageType.UpMacroNameData);

                            }
                        }
                    }
                }

            }
        }
        /// <summary>
        /// 执行宏输出至指定目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOut_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Needs a selected macro and at least one step. Writes the macro, its steps and the
            // repeat text to the chosen XML file through MainWindow's Myxml. If the dialog is
            // cancelled, nothing is written.
            if (MyMacroNameList.SelectedItem == null || MyMacroDataList.Items.Count == 0) return;
            MainWindow mw = System.Windows.Application.Current.MainWindow as MainWindow;
            var pathSave = new SaveFileDialog { Filter = "(*.xml)|*.xml" };

            if (pathSave.ShowDialog() == DialogResult.OK)
            {
                mw.Myxml.OutputMacro(pathSave.FileName, MyMacroNameList.SelectedItem as Macro, MyMacroDataList,textBoxRP.Text);
            }
        }
        /// <summary>
        /// 执行导入相关引用，是否文件失效
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInput_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A false result and any exception from reading the file both show the same failure
            // message. On success only the button states are refreshed.
            MainWindow mw = System.Windows.Application.Current.MainWindow as MainWindow;
            var pathOpen = new OpenFileDialog { Filter = "Xml files (*.Xml)|*.Xml" };

            if (pathOpen.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // InputMacro adds the macro through InportMacro, which stores it and clears its new mark.
                    if (mw.Myxml.InputMacro(pathOpen.FileName, this))
                    {
                        ButtonEnabled();
                    }
                    else
                    {
                        OutBuffClass.ShowMsg(MyXml.liCurrentLan[162]);
                    }
                }
                catch (Exception)
                {
                    OutBuffClass.ShowMsg(MyXml.liCurrentLan[162]);
                }
            }
        }

        /// <summary>
        /// 延时选项勾选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MacroDelay_Checked(object sender, RoutedEventArgs e)
        {
            // Checking and unchecking both just copy the box state to the selected macro.
            CheckDelay();
        }

        /// <summary>
        /// 延时选项取消勾选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MacroDelay_Unchecked(object sender, RoutedEventArgs e)
        {
            CheckDelay();
        }

        /// <summary>
        /// 同步延时选项到当前宏
        /// </summary>
        public void CheckDelay()
        {
            // Stores the box state as the selected macro's DelayType, which Apply saves and Copy
            // carries over. SelectionChanged sets MacroDelay from the newly selected macro, so
            // when the value changes these handlers write that same value back.
            if (MyMacroNameList.SelectedItem != null)
            {
                (MyMacroNameList.SelectedItem as Macro).DelayType = MacroDelay.IsChecked.Value;
            }
        }

        /// <summary>
        /// 宏名称输入框回车保存. Not joined: the inline name box it closes (TempTxtEdit) is
        /// replaced by the MacroNameEdit dialog, which saves on OK.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyMacroNameList_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Only Enter reacts. TempTxtEdit and TempImgbuttonEdit are used without a null check,
            // so both must be set before this runs.
            if (e.Key == Key.Return)
            {
                TempTxtEdit.Visibility = System.Windows.Visibility.Hidden;
                TempImgbuttonEdit.Visibility = System.Windows.Visibility.Visible;
                if (TempMacroName != null)
                {
                    EnterUpdateName = true;
                    if (TempMacroName.MacroName != TempTxtEdit.Text) TempMacroName.MacroName = TempTxtEdit.Text;
                    if (!TempMacroName.IsNewMacro)
                    {
                        SaveMacroToSQL(TempMacroName, KBSQLManage.MacroManageType.UpMacroNameData);
                    }
                }
            }
        }

        /// <summary>
        /// Removing before adding leaves at most one subscription, even if this runs more than
        /// once.
        /// </summary>
        public void RegeditEvent()
        {

            myOutBuff.MessageBox_event -= new OutBuffClass.MessageBox(myOutBuff_MessageBox_event);
            myOutBuff.MessageBox_event += new OutBuffClass.MessageBox(myOutBuff_MessageBox_event);
        }


        public void myOutBuff_MessageBox_event(OutBuffClass.MsgType msg)
        {
            // Dispatcher.Invoke runs the handling on the UI thread and blocks the raising thread
            // until it finishes.
            this.Dispatcher.Invoke(new Action(() =>
            {
                switch (msg) //处理消息的读取
                {

                    case OutBuffClass.MsgType.Error: //宏数据发送失败
                        OutBuffClass.ShowMsg(MyXml.liCurrentLan[160]);
                        break;
                    // A successful send marks the selected macro as stored, gives it MacroItemData
                    // built from the working steps and inserts it into the database.
                    case OutBuffClass.MsgType.Success: //宏数据发送成功
                        //宏成功，视为状态修改
                        Macro m = MyMacroNameList.SelectedItem as Macro;
                        m.IsNewMacro = false;
                        m.MacroItemData = new MacroDatas(MacroLayers);
                        KBSQLManage.MacroDataMethod(m, KBSQLManage.MacroManageType.MacroItemData, MainWindow.IsUsingProfileID);
                        OutBuffClass.ShowMsg(MyXml.liCurrentLan[161]);//宏发送成功
                        break;
                    case OutBuffClass.MsgType.NoMsg://在KBSQLManage.MacroDataMethod不输出消息
                        // Saves the name of either the macro from the inline rename or the current
                        // selection.
                        Macro Name_m = null;
                        if (EnterUpdateName == true)
                        {
                            Name_m = TempMacroName; // 用于判断编辑宏名称的时候，编辑框失去焦点导致拿不到实例的问题
                            EnterUpdateName = false;
                        }
                        else
                        {
                            Name_m = MyMacroNameList.SelectedItem as Macro;
                        }

                        KBSQLManage.MacroDataMethod(Name_m, KBSQLManage.MacroManageType.UpMacroNameData, MainWindow.IsUsingProfileID);
                        break;
                    case OutBuffClass.MsgType.CopyMsg:
                        // Finds the macro whose ID CopyMacro(m, msg) put in the buffer, marks it
                        // stored, inserts it and selects it again.
                        Macro Oldm = MarcoNamesList.ToList().Find(var => var.MacroID == myOutBuff.MacroID);
                        Oldm.IsNewMacro = false;
                        KBSQLManage.MacroDataMethod(Oldm, KBSQLManage.MacroManageType.MacroItemData, MainWindow.IsUsingProfileID);
                        MacroNameFindItem(myOutBuff.MacroID);
                                                             //保存复制的宏值
                        break;
                    case OutBuffClass.MsgType.InputNoMsg://移除创建宏头，增加导入宏标志
                        // Same as the Success branch, but no message is shown.
                        Macro Innm = MyMacroNameList.SelectedItem as Macro;
                        Innm.IsNewMacro = false;
                        Innm.MacroItemData = new MacroDatas(MacroLayers);
                        KBSQLManage.MacroDataMethod(Innm, KBSQLManage.MacroManageType.MacroItemData, MainWindow.IsUsingProfileID);
                        break;
                }
            }));


        }

        /// <summary>
        /// Binds the step list to the working steps, selects and scrolls to the last one, sets the
        /// step count and enables Apply. It expects at least one step, because ScrollIntoView
        /// indexes the last element.
        /// </summary>
        public void MacroDataListBendXml()
        {
            Dispatcher.Invoke(new Action(() =>
            {
                MyMacroDataList.ItemsSource = MacroLayers;
                MyMacroDataList.SelectedIndex = MacroLayers.Count - 1;
                MyMacroDataList.ScrollIntoView(MacroLayers[MacroLayers.Count - 1]);
                progressBarCount.Value = MyMacroDataList.Items.Count; //进度条设置
                btnApplyMacro.IsEnabled = true;
            }));
        }

        /// <summary>
        /// 开始录制,连续录入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStart_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Recording replaces the selected macro's steps: the counters are reset, every other
            // button and the name list are locked, the working list and the pending step are
            // cleared, and then the hook is installed.
            MaxRecordRows = 100;
            IsMacroStar = true;
            MacroLength = 0;
            txtime.Focus();//用于获取焦点，解决获取失效的BUG
            txtime.IsReadOnly = true;// 延时不允许录入，解决按A，录入ASCII值。
            progressBarCount.Value = 0;
            btnStart.StartButton = true;
            btnStop.StartButton = false;
            btnDel.IsEnable = false;
            btnitemDown.IsEnable = false;
            btnItemUp.IsEnable = false;
            btnInsert.IsEnable = false;
            Is_InsertMacro = false;
            btnMacroAdd.IsEnable = false;
            btnCopyMacro.IsEnable = false;
            btnMacroDel.IsEnable = false;
            btnInput.IsEnable = false;
            btnOut.IsEnable = false;
            btnApplyMacro.IsEnable = false;
            MyMacroNameList.IsEnabled = false;
            btnitemPoint.IsEnable = false;
            MacroLayers.Clear();
            TempLayerItem = null;
            comDelay.IsEnabled = false;
            // Removing the last two characters drops the ms unit, so "120ms" gives 120. The
            // combo's largest entry, 990, fits in Int16.
            ComDelayTime = Convert.ToInt16(comDelay.Text.Substring(0, comDelay.Text.Length - 2));
            MyMacroDataList.ItemsSource = MacroLayers;
            _keyboardHook.InstallHook(OnKeyPress);
        }
        /// <summary>
        /// 宏录入关闭
        /// </summary>
        public void MacroStop()
        {
            // Unlocks what start and insert locked and uninstalls the hook. Add, Copy and Delete
            // are unlocked by btnStop's handler. IsMacroStar is cleared there, and Is_InsertMacro
            // by btnStart.
            btnitemPoint.IsEnable = true;
            btnInput.IsEnable = true;
            btnOut.IsEnable = true;
            btnApplyMacro.IsEnable = true;
            MyMacroNameList.IsEnabled = true;
            comDelay.IsEnabled = true;
            btnStart.StartButton = false;
            btnInsert.StartButton = false;
            btnStop.StartButton = true;

            btnInsert.IsEnable = true;
            btnDel.IsEnable = true;
            btnItemUp.IsEnable = true;
            btnitemDown.IsEnable = true;
            btnClear.IsEnable = true;

            if (_keyboardHook != null)
            {
                _keyboardHook.UninstallHook();
            }

            if (MyMacroDataList.Items.Count > 0 && MyMacroNameList.SelectedItem != null) btnApplyMacro.IsEnabled = true;
        }
        /// <summary>
        /// 宏录入关键值检测
        /// </summary>
        public void CheckMacroFullAndStop()
        {
            // Does nothing at or below MaxRecordRows. Example: with a limit of 100 it acts from
            // 101 steps on, while OnKeyPress already stops taking keys at 100.
            Debug.WriteLine(MacroLength);
            if (MyMacroDataList.Items.Count > MaxRecordRows)
            {
                comDelay.IsEnabled = true;
                btnStart.StartButton = false;
                btnInsert.StartButton = false;
                btnStop.StartButton = true;

                btnInsert.IsEnable = true;
                btnDel.IsEnable = true;
                btnItemUp.IsEnable = true;
                btnitemDown.IsEnable = true;
                btnClear.IsEnable = true;

                if (_keyboardHook != null)
                {
                    _keyboardHook.UninstallHook();
                }

                if (MyMacroDataList.Items.Count > 0 && MyMacroNameList.SelectedItem != null) btnApplyMacro.IsEnabled = true;
            }
        }
        /// <summary>
        /// 设置宏item 排序值及进度值
        /// </summary>
        public void SetNumber()
        {
            // Renumbers the shown rows from 1 and sets the step count to the row count. The step
            // delete handler calls it after a removal.
            for (int i = 0; i < MyMacroDataList.Items.Count; i++)
            {
                (MyMacroDataList.Items[i] as LayerItem).Num = i + 1;
            }
            progressBarCount.Value = MyMacroDataList.Items.Count;//进度条值
        }


        /// <summary>
        /// 停止宏录入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStop_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Only an active recording is closed: if any steps exist, the pending step gets its
            // final delay, and then MacroStop runs. Add, Copy and Delete are unlocked in every
            // case. The handler does not read sender or e, so Apply and rename call it with nulls.
            if (IsMacroStar == true)
            {
                if (MyMacroDataList.Items.Count > 0) CompDelay(null);

                MacroStop();
            }
            IsMacroStar = false;

            btnMacroAdd.IsEnable = true;
            btnCopyMacro.IsEnable = true;
            btnMacroDel.IsEnable = true;
        }
        /// <summary>
        /// 清除宏item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Empties only the working steps. The stored macro does not change until Apply saves.
            MacroLength = 0;
            MacroLayers.Clear();
            progressBarCount.Value = 0;
            MyMacroDataList.ItemsSource = MacroLayers;
        }
        /// <summary>
        /// 删除宏item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Removes the selected step and selects the row above it; removing the first row gives
            // index -1, which clears the selection. MacroLength drops by 2 while it is positive,
            // and every row is renumbered. Example: deleting index 3 selects index 2 and scrolls
            // to it.
            if (MyMacroDataList.SelectedItem != null)
            {
                int index = MyMacroDataList.SelectedIndex;
                MacroLayers.Remove(MyMacroDataList.SelectedItem as LayerItem);
                MyMacroDataList.ItemsSource = MacroLayers;
                MyMacroDataList.SelectedIndex = index - 1;
				if (MacroLength > 0)
				{
					MacroLength -= 2;
				}
                SetNumber();

                if (index > 0)MyMacroDataList.ScrollIntoView(MyMacroDataList.Items[index - 1]);

            }
        }

        /// <summary>
        /// 宏中的一条宏item上移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnItemUp_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Swaps the selected step with the one above it, then swaps their Num values back so
            // the numbers stay in position order, and keeps the moved step selected. Example:
            // moving index 3 up puts it at index 2 with Num 3.
            if (MyMacroDataList.SelectedItem != null)
            {
                if (MyMacroDataList.SelectedIndex > 0)
                {
                    int index = MyMacroDataList.SelectedIndex - 1;
                    int index1 = MyMacroDataList.SelectedIndex;
                    LayerItem tempLayerItem = MacroLayers[index];

                    MacroLayers[index] = MacroLayers[index1];
                    MacroLayers[index1] = tempLayerItem;

                    int num = MacroLayers[index1].Num;
                    MacroLayers[index1].Num = MacroLayers[index].Num;
                    MacroLayers[index].Num = num;

                    // Binding again makes the list show the working collection, even if
                    // SelectionChanged had bound it to the stored steps.
                    MyMacroDataList.ItemsSource = MacroLayers;

                    MyMacroDataList.SelectedItem = MacroLayers[index];
                    MyMacroDataList.ScrollIntoView(MyMacroDataList.SelectedItem);
                }
            }
        }

        /// <summary>
        /// 宏中的一条宏item下移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnitemDown_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Same swap, with the row below. The bounds check keeps the last row from moving down.
            if (MyMacroDataList.SelectedItem != null)
            {
                if (MyMacroDataList.SelectedIndex < MyMacroDataList.Items.Count - 1)
                {
                    int index1 = MyMacroDataList.SelectedIndex;
                    int index = MyMacroDataList.SelectedIndex + 1;
                    LayerItem tempLayerItem = MacroLayers[index];

                    MacroLayers[index] = MacroLayers[index1];
                    MacroLayers[index1] = tempLayerItem;

                    int num = MacroLayers[index].Num;
                    MacroLayers[index].Num = MacroLayers[index1].Num;
                    MacroLayers[index1].Num = num;

                    MyMacroDataList.ItemsSource = MacroLayers;

                    MyMacroDataList.SelectedItem = MacroLayers[index];
                    MyMacroDataList.ScrollIntoView(MyMacroDataList.SelectedItem);
                }
            }
        }

        /// <summary>
        /// 插入宏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInsert_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Starts recording in insert mode after the selected step. Locking is the same as for
            // Start, but the working steps, MacroLength and the step count are kept. With no row
            // selected, SelectedIndex is -1, so the first inserted step goes to the top.
            if (MyMacroDataList.SelectedItems != null && MyMacroDataList.Items.Count > 0)
            {

                InsertMacroIndex = MyMacroDataList.SelectedIndex;//获取下标
                MaxRecordRows = 100;
                btnMacroAdd.IsEnable = false;
                btnCopyMacro.IsEnable = false;
                btnMacroDel.IsEnable = false;
                IsMacroStar = true;
                txtime.Focus();
                txtime.IsReadOnly = true;
                btnStart.IsEnable = false;
                btnDel.IsEnable = false;
                btnitemDown.IsEnable = false;
                btnItemUp.IsEnable = false;
                btnInsert.StartButton = true;
                btnStop.StartButton = false;
                btnClear.IsEnable = false;
                Is_InsertMacro = true;
                TempLayerItem = null;

                comDelay.IsEnabled = false;
                MyMacroNameList.IsEnabled = false;

                ComDelayTime = Convert.ToInt16(comDelay.Text.Substring(0, comDelay.Text.Length - 2));
                _keyboardHook.InstallHook(OnKeyPress);

            }


        }

        /// <summary>
        /// 切换宏目录更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyMacroNameList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reloading is skipped while the inline rename box is open or IsEditMacroName is set.
            if (TempTxtEdit != null && TempTxtEdit.Visibility == System.Windows.Visibility.Visible)
            {
                return;
            }

            if (IsEditMacroName == true) return; // 修改名称不进行界面调整

            // Otherwise the working steps are cleared and the list unbound, the delay box and
            // repeat box take the new macro's settings, and the macro is read again from the
            // database by profile and ID.
            MacroLayers.Clear();
            MyMacroDataList.ItemsSource = null;

            if (e.AddedItems.Count > 0)
            {
                if (e.AddedItems[0] is Macro m)
                {
                    Debug.WriteLine("MacroID:" + m.MacroID);
                    // 延时选项与重复次数跟随所选宏, also for a new macro with no stored steps
                    MacroDelay.IsChecked = m.DelayType;
                    this.textBoxRP.Text = m.RepeateTime.ToString();
                    Macro SelectMacro = null;

                    SelectMacro = KBSQLManage.FindMacro(MainWindow.IsUsingProfileID, m.MacroID.ToString()); //通过上下键切换的时候，可能会出现没有引用的情况

                    // The thread only queues work back onto the dispatcher. Binding and copying
                    // therefore run on the UI thread once this handler has returned: the list
                    // first shows the stored collection, then each row is copied into MacroLayers
                    // and counted on the progress bar.
                    Thread t = new Thread(() =>
                    {
                        Dispatcher.Invoke(new Action(() =>
                        {
                            if (SelectMacro.MacroItemData == null)
                            {
                                MyMacroDataList.ItemsSource = null;
                            }
                            else
                            {
                                MyMacroDataList.ItemsSource = SelectMacro.MacroItemData.MacroLayers;
                            }

                            if (MyMacroDataList.Items.Count > 0)
                            {
                                progressBarCount.Value = 0;
                                foreach (LayerItem l in MyMacroDataList.Items)
                                {
                                    MacroLayers.Add(l);
                                    progressBarCount.Value += 1;
                                }
                            }
                            if (MyMacroDataList.Items.Count > 0)
                            {
                                MyMacroDataList.SelectedIndex = 0;
                            }
                            else
                                progressBarCount.Value = 0;
                        }));

                    });
                    t.Start();

                }
            }

        }

        /// <summary>
        /// 读取当前配置的所有宏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnitemDown_Copy_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Asks KBSQLManage to read every macro of the active profile.
            KBSQLManage.ReadAllMacroInUsingProfile(MainWindow.IsUsingProfileID);
        }

        /// <summary>
        /// 宏数据点击查到相关行高亮当前行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MyMacroDataList_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The clicked row becomes the insertion anchor.
            InsertMacroIndex = MyMacroDataList.SelectedIndex;
        }

        public void ClearListBoxMacro()
        {
            // WPF throws when Items.Clear is called while ItemsSource is set, so this may only be
            // used while the step list is unbound.
            MyMacroDataList.Items.Clear();
        }



        private void uc_Loaded(object sender, RoutedEventArgs e)
        {
            // Fills the name list once the control is loaded.
            AddMacroNameListData();

        }

        private void textBoxRP_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {

            // Blocks every key while Shift is held, so shifted digit keys give no symbols. Without
            // Shift, only the top-row and keypad digits, Delete, Backspace, Tab and Enter get
            // through.
            bool shiftHeld = ((Keyboard.Modifiers & ModifierKeys.Shift) != 0);
            if (shiftHeld)
            {

                e.Handled = true;
            }
            else
            {
                if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || e.Key == Key.Delete || e.Key == Key.Back || e.Key == Key.Tab || e.Key == Key.Return)
                {

                }
                else
                {
                    e.Handled = true;

                }
            }
        }

        #region 设置多语言及时实图片引用
        /// <summary>
        /// 初始化多语言和图片
        /// </summary>
        public void SetLanAndTmage()
        {
            #region 多语言设置
            // Every caption comes from the current language table at a fixed index. The repeat box
            // is then repositioned for English.
            btnStart.Text = MyXml.liCurrentLan[82];
            btnInsert.Text = MyXml.liCurrentLan[83];
            btnStop.Text = MyXml.liCurrentLan[84];
            btnClear.Text = MyXml.liCurrentLan[85];
            btnDel.Text = MyXml.liCurrentLan[86];
            btnItemUp.Text = MyXml.liCurrentLan[87];
            btnitemDown.Text = MyXml.liCurrentLan[88];

            TextBlockUserTime.Text = MyXml.liCurrentLan[89];
            TextBlockRPtime.Text = MyXml.liCurrentLan[90];
            TextBlockMacroTime.Text = MyXml.liCurrentLan[91];

            btnMouseInput.Text = MyXml.liCurrentLan[92];
            btnInput.Text = MyXml.liCurrentLan[93];
            btnOut.Text = MyXml.liCurrentLan[94];
            btnApplyMacro.Text = MyXml.liCurrentLan[96];

            labMacroSet.Text = MyXml.liCurrentLan[78];
            labRecord.Text = MyXml.liCurrentLan[80];
            labNo.Text = MyXml.liCurrentLan[81];
            labCmd.Text = MyXml.liCurrentLan[82];
            labDelay.Text = MyXml.liCurrentLan[83];


            btnitemPoint.Text = MyXml.liCurrentLan[163];
            SetFontPoint();
            #endregion


        }

        public void SetFontPoint()
        {
            // Only English moves textBoxRP to x = 215 on its Canvas; other languages leave it
            // where it is.
            switch (MyXml.CurrentLan)
            {
                case "English":
                    Canvas.SetLeft(textBoxRP, 215);
                    break;
                default:
                    break;
            }
        }


        #endregion

        #region 宏精准定位
       
        /// <summary>
        /// 宏--添加定位按钮
        /// </summary>
        /// <param name="sender">EventHandler</param>
        /// <param name="e">RoutedEventArgs</param>
        private void btnitemPoint_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Adds a positioning step from the MacroPointInsert dialog when at least one macro
            // exists and the list is within MaxRecordRows. Recording is stopped first. The step
            // uses code and type 0x0A, which the step editor shows with coordinates, along with
            // the dialog's delay, X, Y and text.
            if (MyMacroNameList.Items.Count > 0)
                if (MyMacroDataList.Items.Count <= MaxRecordRows)
                {
                    MacroStop(); // 相当于关闭宏键盘钩子
                    MacroPointInsert pointInsert = new MacroPointInsert();
                    pointInsert.Owner = System.Windows.Application.Current.MainWindow.Owner;
                    if (pointInsert.ShowDialog() == true)
                    {
                        LayerItem item;
                        // MacroStop leaves Is_InsertMacro set, so after an Insert session this
                        // path inserts after the selected row until Start clears the flag. Without
                        // a valid selection the step is appended.
                        if (Is_InsertMacro && MyMacroDataList.SelectedIndex >= 0 && MyMacroDataList.SelectedIndex < MyMacroDataList.Items.Count)//插入宏判断，确认下标大于0并且小于宏数量
                        {
								InsertMacroIndex = MyMacroDataList.SelectedIndex;//不选择下标不能录制
								item = new LayerItem
								{
									KeyValue = 0x0A,
									Content = pointInsert.PointText,
									MyContent = pointInsert.PointText,
									EventType = 0x0A,
									Num = (int)progressBarCount.Value + 1,
									Delay = pointInsert.mDelay,
									PointX = pointInsert.mPointX,
									PointY = pointInsert.mPointY
								};
								MacroLayers.Insert(InsertMacroIndex + 1, item);
								Debug.WriteLine("插入:" + (InsertMacroIndex + 1));
								MacroLength += 2;
								CheckMacroFullAndStop();
								// CompDelay overwrites the delay of the step that is still
								// pending, if there is one, and makes this step pending.
								CompDelay(item);
								MyMacroDataList.SelectedIndex = InsertMacroIndex;
								InsertMacroIndex++;
								SortMacroLayers();

                        }
                        else
                        {
                            item = new LayerItem
                            {
                                KeyValue = 0x0A,
                                Content = pointInsert.PointText,
                                MyContent = pointInsert.PointText,
                                EventType = 0x0A,
                                Num = (int)progressBarCount.Value + 1,
                                Delay = pointInsert.mDelay,
                                PointX = pointInsert.mPointX,
                                PointY = pointInsert.mPointY
                            };
                            MacroLayers.Add(item);
                            MacroLength += 2;
                            CheckMacroFullAndStop();
                            CompDelay(item);
                            MyMacroDataList.SelectedIndex = MacroLayers.Count - 1;
                        }
                        ItemBend();
                    }
                }

        }




        private void textBoxRP_PreviewKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // An emptied repeat box is refilled with 1 on key release, so Apply does not get an
            // empty string after keyboard edits.
            if (textBoxRP.Text.Length <= 0)
            {
                textBoxRP.Text = "1";
            }
        }

        #endregion


    }
}
