/*
 * Code-behind for the mouse key page, which has seven key buttons from btnLeft to btnDpiDecrease,
 * each paired with a numbered badge from btn_no1 to btn_no7. Hovering either partner of a pair
 * swaps the other's image. Key labels are read from and written to
 * MainWindow.MainProfileEntity.Key_List, where index i belongs to the key numbered i+1.
 * BingdingData instead binds to the DriverEntity handed in through KeyMainShow. Releasing the
 * mouse on a key opens a ShowCmd dialog whose ShowFunactionEvent calls back into
 * ShowKeyFunactionName to relabel that key, while macro renames and deletions rewrite the affected
 * entries and save the key list and macro relations through KBSQLManage.
 */
using G90EVO.Cmd;
using G90EVO.Help;
using G90EVO.子界面;
using BrivoLor;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace G90EVO.MainTab
{
    public partial class KeyMain : UserControl
    {
        public KeyMain()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the named buttons are set by it and are still
            // null before; calling btnIndex a second time would append the seven buttons to
            // AllKeyList again.
            btnIndex();
        }

        /// <summary>
        /// Source for BingdingData; it starts as a fresh DriverEntity and is replaced by
        /// KeyMainShow, so KeyMainShow has to run before BingdingData for the bindings to follow
        /// the entity passed in.
        /// </summary>
        public DriverEntity MyDriverEntity = new DriverEntity();
        imageButton LastSelectKey = new imageButton();
        List<imageButton> AllKeyList = new List<imageButton>();

        /// <summary>
        /// AllKeyList follows the same order as Key_List, from index 0 (btnLeft) to index 6
        /// (btnDpiDecrease).
        /// </summary>
        public void btnIndex()
        {
            AllKeyList.Add(this.btnLeft);
            AllKeyList.Add(this.btnRight);
            AllKeyList.Add(this.btnMid);
            AllKeyList.Add(this.btnForward);
            AllKeyList.Add(this.btnBack);
            AllKeyList.Add(this.btnDpi);
            AllKeyList.Add(this.btnDpiDecrease);

            #region Mouse Key FunctionSelect
            // Number each badge 1 to 7 in the same order as the key buttons in AllKeyList.
            this.btn_no1.Tag = 1;
            this.btn_no2.Tag = 2;
            this.btn_no3.Tag = 3;
            this.btn_no4.Tag = 4;
            this.btn_no5.Tag = 5;
            this.btn_no6.Tag = 6;
            this.btn_no7.Tag = 7;
            #endregion
        }

        /// <summary>绑定鼠标关键数据源</summary>
        public void BingdingData()
        {
            // Binds each button's Text to KeyName of the Key_List entry at the same position the
            // button has in AllKeyList; Key_List must hold at least seven entries or the indexing
            // throws.
            BindingDataManager.BindMouseLightData(MyDriverEntity.Key_List[0], "KeyName", this.btnLeft, imageButton.TextProperty);
            BindingDataManager.BindMouseLightData(MyDriverEntity.Key_List[1], "KeyName", this.btnRight, imageButton.TextProperty);
            BindingDataManager.BindMouseLightData(MyDriverEntity.Key_List[2], "KeyName", this.btnMid, imageButton.TextProperty);
            BindingDataManager.BindMouseLightData(MyDriverEntity.Key_List[3], "KeyName", this.btnForward, imageButton.TextProperty);
            BindingDataManager.BindMouseLightData(MyDriverEntity.Key_List[4], "KeyName", this.btnBack, imageButton.TextProperty);
            BindingDataManager.BindMouseLightData(MyDriverEntity.Key_List[5], "KeyName", this.btnDpi, imageButton.TextProperty);
            BindingDataManager.BindMouseLightData(MyDriverEntity.Key_List[6], "KeyName", this.btnDpiDecrease, imageButton.TextProperty);

            // A second set of bindings carries KeyID into each button's KeyIDProperty, with the
            // same index-to-button pairing as the KeyName bindings above.
            BindingDataManager.BindMouseLightData(MyDriverEntity.Key_List[0], "KeyID", this.btnLeft, imageButton.KeyIDProperty);
            BindingDataManager.BindMouseLightData(MyDriverEntity.Key_List[1], "KeyID", this.btnRight, imageButton.KeyIDProperty);
            BindingDataManager.BindMouseLightData(MyDriverEntity.Key_List[2], "KeyID", this.btnMid, imageButton.KeyIDProperty);
            BindingDataManager.BindMouseLightData(MyDriverEntity.Key_List[3], "KeyID", this.btnForward, imageButton.KeyIDProperty);
            BindingDataManager.BindMouseLightData(MyDriverEntity.Key_List[4], "KeyID", this.btnBack, imageButton.KeyIDProperty);
            BindingDataManager.BindMouseLightData(MyDriverEntity.Key_List[5], "KeyID", this.btnDpi, imageButton.KeyIDProperty);
            BindingDataManager.BindMouseLightData(MyDriverEntity.Key_List[6], "KeyID", this.btnDpiDecrease, imageButton.KeyIDProperty);
        }

        /// <summary>
        /// 鼠标键值数据源
        /// </summary>
        /// <param name="en"></param>
        public void KeyMainShow(DriverEntity en)
        {
            // Only stores the entity and rebinds nothing, so bindings made earlier keep pointing
            // at the old entity's entries until BingdingData is called again.
            this.MyDriverEntity = en;
        }
        /// <summary>
        /// 鼠标设置键值,左键或者右键,或者中键等一系列参数设置
        /// </summary>
        private void btnLeft_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // _count ends as the number of keys other than the clicked one whose FunctionID is 0,
            // which is the FunctionID DeleteMacroSendDefultToMouse gives back to index 0.
            int _count = 0;
            imageButton imgbt = sender as imageButton;
            LastSelectKey = imgbt;
            for (int i = 0; i < MainWindow.MainProfileEntity.Key_List.Count; i++)
            {
                if (MainWindow.MainProfileEntity.Key_List[i].FunctionID == 0)
                {
                    _count += 1;
                }
            }
            // Tag is read as the 1-based key number, so Tag 3 reads Key_List[2]; subtracting here
            // keeps the clicked key out of the count of keys still holding FunctionID 0.
            if (MainWindow.MainProfileEntity.Key_List[Convert.ToInt16(imgbt.Tag) - 1].FunctionID == 0)
            {
                _count -= 1;
            }
            // Example: if only Key_List[0] has FunctionID 0 and that key is clicked, the loop
            // gives 1 and the subtraction gives 0, so the message is shown instead of the dialog;
            // clicking any other key leaves 1 and opens the dialog.
            if (_count >= 1)
            {//弹出键值
                ShowCmd functional = new ShowCmd(imgbt);
                // The handler is wired before ShowDialog, which blocks until the dialog closes, so
                // any ShowFunactionEvent raised by the dialog reaches ShowKeyFunactionName; Bind
                // receives the same 1-based key number as the Tag.
                functional.ShowFunactionEvent += new ShowCmd.ShowFunactionName(this.ShowKeyFunactionName);
                // Owning the dialog by the application's main window keeps the modal dialog above
                // that window.
                functional.Owner = System.Windows.Application.Current.MainWindow;
                functional.Bind(Convert.ToInt32(imgbt.Tag));
                functional.ShowDialog();
            }
            else
            {
                OutBuffClass.ShowMsg(MyXml.liCurrentLan[194]);
            }
        }
        public void ShowSettingKeyFunactionName(int keyindex)
        {
            // keyindex is the 0-based Key_List index, and the switch compares keyindex + 1 with
            // the 1-based key numbers; an index outside 0 to 6 matches no case, so nothing is read
            // or changed. Unlike ShowKeyFunactionName, the stored KeyText is shown as it is, with
            // no fixed label filled in.
            switch (keyindex + 1)
            {
                case 1:
                    this.btnLeft.Text = MainWindow.MainProfileEntity.Key_List[keyindex].KeyText;
                    break;
                case 2:
                    this.btnRight.Text = MainWindow.MainProfileEntity.Key_List[keyindex].KeyText;
                    break;
                case 3:
                    this.btnMid.Text = MainWindow.MainProfileEntity.Key_List[keyindex].KeyText;
                    break;
                case 4:
                    this.btnForward.Text = MainWindow.MainProfileEntity.Key_List[keyindex].KeyText;
                    break;
                case 5:
                    this.btnBack.Text = MainWindow.MainProfileEntity.Key_List[keyindex].KeyText;
                    break;
                case 6:
                    this.btnDpi.Text = MainWindow.MainProfileEntity.Key_List[keyindex].KeyText;
                    break;
                case 7:
                    this.btnDpiDecrease.Text = MainWindow.MainProfileEntity.Key_List[keyindex].KeyText;
                    break;
            }
        }

        /// <summary>
        /// 显示鼠标按键功能的名称
        /// </summary>
        /// <param name="keyindex"></param>
        public void ShowKeyFunactionName(int keyindex)
        {
            // For an entry whose _commonType is 默认功能, the stored KeyText is first overwritten with
            // that key's fixed label, so the profile entry changes as well as the button; other
            // types are shown unchanged. Example: keyindex 2 hits case 3, and a 默认功能 entry gets
            // "中键" in both Key_List[2].KeyText and btnMid.
            switch (keyindex + 1)
            {
                case 1:
                    if (MainWindow.MainProfileEntity.Key_List[keyindex]._commonType == KeyCommon.CommonType.默认功能)
                    {
                        MainWindow.MainProfileEntity.Key_List[keyindex].KeyText = "左键";
                    }
                    this.btnLeft.Text = MainWindow.MainProfileEntity.Key_List[keyindex].KeyText;
                    break;
                case 2:
                    if (MainWindow.MainProfileEntity.Key_List[keyindex]._commonType == KeyCommon.CommonType.默认功能)
                    {
                        MainWindow.MainProfileEntity.Key_List[keyindex].KeyText = "右键";
                    }
                    this.btnRight.Text = MainWindow.MainProfileEntity.Key_List[keyindex].KeyText;
                    break;
                case 3:
                    if (MainWindow.MainProfileEntity.Key_List[keyindex]._commonType == KeyCommon.CommonType.默认功能)
                    {
                        MainWindow.MainProfileEntity.Key_List[keyindex].KeyText = "中键";
                    }
                    this.btnMid.Text = MainWindow.MainProfileEntity.Key_List[keyindex].KeyText;
                    break;
                case 4:
                    if (MainWindow.MainProfileEntity.Key_List[keyindex]._commonType == KeyCommon.CommonType.默认功能)
                    {
                        MainWindow.MainProfileEntity.Key_List[keyindex].KeyText = "前进";
                    }
                    this.btnForward.Text = MainWindow.MainProfileEntity.Key_List[keyindex].KeyText;
                    break;
                case 5:
                    if (MainWindow.MainProfileEntity.Key_List[keyindex]._commonType == KeyCommon.CommonType.默认功能)
                    {
                        MainWindow.MainProfileEntity.Key_List[keyindex].KeyText = "后退";
                    }
                    this.btnBack.Text = MainWindow.MainProfileEntity.Key_List[keyindex].KeyText;
                    break;
                case 6:
                    if (MainWindow.MainProfileEntity.Key_List[keyindex]._commonType == KeyCommon.CommonType.默认功能)
                    {
                        // Index 5 (btnDpi) gets "DPI+" and index 6 (btnDpiDecrease) gets "DPI-",
                        // which matches the images the XAML gives them.
                        MainWindow.MainProfileEntity.Key_List[keyindex].KeyText = "DPI+";
                    }
                    this.btnDpi.Text = MainWindow.MainProfileEntity.Key_List[keyindex].KeyText;
                    break;
                case 7:
                    if (MainWindow.MainProfileEntity.Key_List[keyindex]._commonType == KeyCommon.CommonType.默认功能)
                    {
                        MainWindow.MainProfileEntity.Key_List[keyindex].KeyText = "DPI-";
                    }
                    this.btnDpiDecrease.Text = MainWindow.MainProfileEntity.Key_List[keyindex].KeyText;
                    break;
            }
        }

        /// <summary>
        ///更改宏名称的时候会影响键位的显示,前提是正在使用该宏
        /// </summary>
        /// <param name="keyNumberList">每一个宏相应的显示Button</param>
        /// <param name="MacroName">宏名称</param>
        public void ChangUsingMacroName(ArrayList keyNumberList, string MacroName)
        {
            // Each element is a 1-based key number converted with Convert.ToInt32, so elements
            // must be numeric, and numbers outside 1 to 7 are skipped. Example: a list holding 2
            // and 6 renames btnRight and btnDpi along with Key_List[1] and Key_List[5].
            for (int i = 0; i < keyNumberList.Count; i++)
            {
                switch (Convert.ToInt32(keyNumberList[i]))
                {
                    case 1:
                        // The chained assignment writes MacroName to the profile entry's KeyText
                        // and then to the button's Text, keeping the two in step.
                        this.btnLeft.Text = MainWindow.MainProfileEntity.Key_List[0].KeyText = MacroName;
                        break;
                    case 2:
                        this.btnRight.Text = MainWindow.MainProfileEntity.Key_List[1].KeyText = MacroName;
                        break;
                    case 3:
                        this.btnMid.Text = MainWindow.MainProfileEntity.Key_List[2].KeyText = MacroName;
                        break;
                    case 4:
                        this.btnForward.Text = MainWindow.MainProfileEntity.Key_List[3].KeyText = MacroName;
                        break;
                    case 5:
                        this.btnBack.Text = MainWindow.MainProfileEntity.Key_List[4].KeyText = MacroName;
                        break;
                    case 6:
                        this.btnDpi.Text = MainWindow.MainProfileEntity.Key_List[5].KeyText = MacroName;
                        break;
                    case 7:
                        this.btnDpiDecrease.Text = MainWindow.MainProfileEntity.Key_List[6].KeyText = MacroName;
                        break;
                }
            }
            // Saves the whole key list and MacroRelationByte under the profile in use once the
            // loop ends, even when the list was empty and nothing changed.
            KBSQLManage.SaveKeyAndMacro(MainWindow.MainProfileEntity.Key_List, MainWindow.MainProfileEntity.MacroRelationByte, MainWindow.IsUsingProfileName, MainWindow.IsUsingProfileID);
        }

        /// <summary>
        /// 删除宏之后将受宏影响的键设置为鼠标功能,向鼠标的键发送为鼠标默认功能
        /// </summary>
        /// <param name="_deletedMacroNames">被删除的宏名称</param>
        public void DeleteMacroSendDefultToMouse(ArrayList _deletedMacroNames)
        {
            // A key counts as using a deleted macro only when its KeyText equals the macro name,
            // which is the text ChangUsingMacroName stores; several keys can match one name, and
            // each match is reset.
            for (int i = 0; i < _deletedMacroNames.Count; i++)
            {
                for (int j = 0; j < MainWindow.MainProfileEntity.Key_List.Count; j++)
                {
                    if (MainWindow.MainProfileEntity.Key_List[j].KeyText == _deletedMacroNames[i].ToString())
                    {
                        // Each position gets its own mouse function: indexes 0 to 4 get a
                        // FunctionID equal to the index, index 5 gets 8 and index 6 gets 9, while
                        // an index past 6 keeps its old FunctionID but is still reset below.
                        switch (j)
                        {
                            case 0:
                                MainWindow.MainProfileEntity.Key_List[j].FunctionID = 0;
                                break;
                            case 1:
                                MainWindow.MainProfileEntity.Key_List[j].FunctionID = 1;
                                break;
                            case 2:
                                MainWindow.MainProfileEntity.Key_List[j].FunctionID = 2;
                                break;
                            case 3:
                                MainWindow.MainProfileEntity.Key_List[j].FunctionID = 3;
                                break;
                            case 4:
                                MainWindow.MainProfileEntity.Key_List[j].FunctionID = 4;
                                break;
                            case 5:
                                MainWindow.MainProfileEntity.Key_List[j].FunctionID = 8;
                                break;
                            case 6:
                                MainWindow.MainProfileEntity.Key_List[j].FunctionID = 9;
                                break;
                        }
                        MainWindow.MainProfileEntity.Key_List[j].IsSetting = false;
                        // FunctionID is used as a position in FunctionClass.FunctionNameListMouse,
                        // so that list must reach position 9; the code and name found there become
                        // the key's UsingByte and KeyText.
                        MainWindow.MainProfileEntity.Key_List[j].UsingByte = FunctionClass.FunctionNameListMouse[MainWindow.MainProfileEntity.Key_List[j].FunctionID].code;
                        MainWindow.MainProfileEntity.Key_List[j].KeyText = FunctionClass.FunctionNameListMouse[MainWindow.MainProfileEntity.Key_List[j].FunctionID].Name;
                        // Setting the type to 鼠标功能 rather than 默认功能 makes ShowKeyFunactionName
                        // show this KeyText as it is, and the call then refreshes the matching
                        // button.
                        MainWindow.MainProfileEntity.Key_List[j]._commonType = KeyCommon.CommonType.鼠标功能;
                        ShowKeyFunactionName(j);
                    }
                }
            }
            // The key data is sent first and then saved, once after all names are processed, even
            // when no key matched.
            SendingDataClass.SendKeyData();
            KBSQLManage.SaveKeyAndMacro(MainWindow.MainProfileEntity.Key_List, MainWindow.MainProfileEntity.MacroRelationByte, MainWindow.IsUsingProfileName, MainWindow.IsUsingProfileID);
        }

        #region imagebutton behaviour mouse浮动显示

        private void btnLeft_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the press handled keeps ordinary MouseLeftButtonDown handlers from running
            // for it; the key's action comes from the PreviewMouseLeftButtonUp handler instead.
            e.Handled = true;
        }

        private void btnLeft_MouseEnter(object sender, MouseEventArgs e)
        {
            // The hovered key button's Tag, read as a 1-based key number, picks which badge
            // switches to its "b" image; sender must be an imageButton, and a Tag outside 1 to 7
            // changes nothing.
            switch (Convert.ToInt16((sender as imageButton).Tag))
            {
                case 1:
                    // Each hover builds a new BitmapImage from a pack URI, so every image named
                    // here must be built into the application's resources under Resources.
                    this.btn_no1.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/1b.png"));
                    break;
                case 2:
                    this.btn_no2.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/2b.png"));
                    break;
                case 3:
                    this.btn_no3.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/3b.png"));
                    break;
                case 4:
                    this.btn_no4.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/4b.png"));
                    break;
                case 5:
                    this.btn_no5.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/5b.png"));
                    break;
                case 6:
                    this.btn_no6.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/6b.png"));
                    break;
                case 7:
                    this.btn_no7.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/7b.png"));
                    break;
            }
        }

        private void btnLeft_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving puts the same badge back to its "c" image, so Enter and Leave must keep the
            // same Tag-to-badge pairing.
            switch (Convert.ToInt16((sender as imageButton).Tag))
            {
                case 1:
                    this.btn_no1.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/1c.png"));
                    break;
                case 2:
                    this.btn_no2.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/2c.png"));
                    break;
                case 3:
                    this.btn_no3.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/3c.png"));
                    break;
                case 4:
                    this.btn_no4.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/4c.png"));
                    break;
                case 5:
                    this.btn_no5.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/5c.png"));
                    break;
                case 6:
                    this.btn_no6.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/6c.png"));
                    break;
                case 7:
                    this.btn_no7.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/7c.png"));
                    break;
            }
        }

        private void btn_no1_MouseEnter(object sender, MouseEventArgs e)
        {
            // Badges are matched by Name rather than by Tag: hovering btn_noN shows the numbered
            // image N.png on the key button in the same position.
            switch ((sender as imageButton).Name)
            {
                case "btn_no1":
                    this.btnLeft.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/1.png"));
                    break;
                case "btn_no2":
                    this.btnRight.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/2.png"));
                    break;
                case "btn_no3":
                    this.btnMid.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/3.png"));
                    break;
                case "btn_no4":
                    this.btnForward.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/4.png"));
                    break;
                case "btn_no5":
                    this.btnBack.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/5.png"));
                    break;
                case "btn_no6":
                    this.btnDpi.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/6.png"));
                    break;
                case "btn_no7":
                    this.btnDpiDecrease.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/7.png"));
                    break;
            }
        }

        private void btn_no1_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving restores the key button's own image, named after the key rather than its
            // number; for example, btn_no6 puts DPI+1.png back on btnDpi.
            switch ((sender as imageButton).Name)
            {
                case "btn_no1":
                    this.btnLeft.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/left1.png"));
                    break;
                case "btn_no2":
                    this.btnRight.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/right1.png"));
                    break;
                case "btn_no3":
                    this.btnMid.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/mid1.png"));
                    break;
                case "btn_no4":
                    this.btnForward.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/up1.png"));
                    break;
                case "btn_no5":
                    this.btnBack.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/Down1.png"));
                    break;
                case "btn_no6":
                    this.btnDpi.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/DPI+1.png"));
                    break;
                case "btn_no7":
                    this.btnDpiDecrease.ImageUp = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Resources/DPI-1.png"));
                    break;
            }
        }

        #endregion
    }
}
