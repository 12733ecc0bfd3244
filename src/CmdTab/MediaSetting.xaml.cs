/*
 * Offers the media functions in GridMyMedia as icon buttons and keeps the chosen id in the shared
 * ShowCmd.FunactionID. ListIcon is filled from the grid right after InitializeComponent, and
 * SetLanAndTmage, Bind and the click handler all act on it. Bind shows a stored id, while a click
 * also sets ShowCmd.IsSelectFunction to flag that the user picked a function. Selection shows as
 * IsEnable false on one button, with the rest true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using G90EVO.子界面;

namespace G90EVO.CmdTab
{
    /// <summary>
    /// MediaSetting.xaml 的交互逻辑
    /// </summary>
    public partial class MediaSetting : UserControl
    {
        public List<SYRONOR.IconButton> ListIcon = new List<SYRONOR.IconButton>();

        public MediaSetting()
        {
            InitializeComponent();
            LoadFuctionList();
        }

        void LoadFuctionList()
        {
            foreach (object child in GridMyMedia.Children)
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
            SYRONOR.IconButton icon = ListIcon.Find(var => Convert.ToInt16(var.Tag.ToString()) == ShowCmd.FunactionID);
            // No button is highlighted when functionid belongs to a different panel.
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
            // The reset comes before the clicked button is marked, so the earlier choice is
            // cleared without undoing the new one.
            ClearIsEnable();
            SYRONOR.IconButton icon = sender as SYRONOR.IconButton;
            if (icon != null)
            {
                icon.IsEnable = false;
                ShowCmd.FunactionID = Convert.ToInt32(icon.Tag);
            }
        }

        private void IconButton_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the press handled stops it bubbling to the handlers of parent elements; the
            // selection itself happens on button up.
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
