/*
 * Shows the hot-key functions in GridMyHot as icon buttons and records the one chosen in
 * ShowCmd.FunactionID, which the other command tabs also use. The buttons are gathered once at
 * construction. SetLanAndTmage relabels them from FunctionClass, Bind selects the button whose Tag
 * equals an id, and a click selects the clicked button. A selected button has IsEnable false, and
 * every selection first resets all buttons so at most one stays selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using G90EVO.子界面;

namespace G90EVO.CmdTab
{
    /// <summary>
    /// HotSetting.xaml 的交互逻辑
    /// </summary>
    public partial class HotSetting : UserControl
    {
        public List<SYRONOR.IconButton> ListIcon = new List<SYRONOR.IconButton>();

        public HotSetting()
        {
            InitializeComponent();
            LoadFuctionList();
        }

        void LoadFuctionList()
        {
            // Only direct children of the grid are collected, in child order; buttons nested
            // inside other panels are not.
            foreach (object child in GridMyHot.Children)
            {
                if (child is SYRONOR.IconButton)
                {
                    ListIcon.Add((SYRONOR.IconButton)child);
                }
            }
        }

        /// <summary>
        /// 设置语言
        /// </summary>
        public void SetLanAndTmage()
        {
            foreach (SYRONOR.IconButton b in ListIcon)
            {
                b.Text = FunctionClass.FunctionNameListMouse[Convert.ToInt16(b.Tag)].Name;
            }
        }

        /// <summary>
        /// 绑定方法
        /// </summary>
        public void Bind(int functionid)
        {
            ShowCmd.FunactionID = functionid;
            ClearIsEnable();
            // Find returns the first button whose Tag matches, or null when none does, for example
            // when the id belongs to another tab.
            SYRONOR.IconButton icon = ListIcon.Find(var => Convert.ToInt16(var.Tag.ToString()) == ShowCmd.FunactionID);
            if (icon != null)
            {
                icon.IsEnable = false;
            }
        }

        private void IconButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ShowCmd.IsSelectFunction = true;
            SYRONOR.IconButton icon = sender as SYRONOR.IconButton;
            foreach (SYRONOR.IconButton b in ListIcon) { b.IsEnable = true; }
            if (icon != null)
            {
                ShowCmd.FunactionID = Convert.ToInt32(icon.Tag);
                icon.IsEnable = false;
            }
        }

        private void IconButton_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// 清空button 为未选中状态
        /// </summary>
        public void ClearIsEnable()
        {
            foreach (SYRONOR.IconButton b in ListIcon)
            {
                if (!b.IsEnable)
                    b.IsEnable = true;
            }
        }
    }
}
