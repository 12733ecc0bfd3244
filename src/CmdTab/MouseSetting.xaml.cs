/*
 * Lists the mouse functions in GridMyMouse as icon buttons and stores the chosen function id in
 * the shared ShowCmd.FunactionID. The constructor fills ListIcon, and SetLanAndTmage takes each
 * button's text from FunctionClass.FunctionNameListMouse by its Tag. Bind and a click each select
 * one button by setting its IsEnable to false after ClearIsEnable resets them all. Unlike the
 * other tabs, a click also keeps the clicked button in the public icon field.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using G90EVO.子界面;

namespace G90EVO.CmdTab
{
    /// <summary>
    /// MouseSetting.xaml 的交互逻辑
    /// </summary>
    public partial class MouseSetting : UserControl
    {
        public List<SYRONOR.IconButton> ListIcon = new List<SYRONOR.IconButton>();
        /// <summary>
        /// This holds the button last clicked.
        /// </summary>
        public SYRONOR.IconButton icon;

        public MouseSetting()
        {
            InitializeComponent();
            LoadFuctionList();
        }

        void LoadFuctionList()
        {
            foreach (object child in GridMyMouse.Children)
            {
                if (child is SYRONOR.IconButton)
                {
                    ListIcon.Add((SYRONOR.IconButton)child);
                }
            }
        }

        /// <summary>
        /// 绑定方法
        /// </summary>
        public void Bind(int functionid)
        {
            ShowCmd.FunactionID = functionid;
            ClearIsEnable();
            // This local icon hides the field of the same name, so Bind leaves the field holding
            // the last clicked button.
            SYRONOR.IconButton icon = ListIcon.Find(var => Convert.ToInt16(var.Tag.ToString()) == ShowCmd.FunactionID);
            if (icon != null) icon.IsEnable = false;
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

        private void IconButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ShowCmd.IsSelectFunction = true;
            this.icon = sender as SYRONOR.IconButton;
            // Every button is reset, as on the other tabs: FunactionID may hold an id from another
            // tab, which no button here has.
            ClearIsEnable();

            if (this.icon != null)
            {
                this.icon.IsEnable = false;
                // The stored id is the button's Tag, e.g. a Tag of 7 sets FunactionID to 7, which
                // Bind can later map back to this button.
                ShowCmd.FunactionID = Convert.ToInt32(this.icon.Tag);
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
                // Only buttons still marked as selected are written; the others already hold true.
                if (!b.IsEnable)
                    b.IsEnable = true;
            }
        }
    }
}
