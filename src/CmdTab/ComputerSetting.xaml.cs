/*
 * Lets the user pick one function from the icon buttons in GridMyComputer and keeps the pick in
 * the shared ShowCmd.FunactionID. The constructor collects the grid's buttons into ListIcon.
 * SetLanAndTmage labels them, Bind marks the button for a given id, and a click marks the clicked
 * button and records its id. The chosen button is the one with IsEnable false, and ClearIsEnable
 * sets every button back to true before a new one is marked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using G90EVO.子界面;

namespace G90EVO.CmdTab
{
    /// <summary>
    /// ComputerSetting.xaml 的交互逻辑
    /// </summary>
    public partial class ComputerSetting : UserControl
    {
        public List<SYRONOR.IconButton> ListIcon = new List<SYRONOR.IconButton>();

        public ComputerSetting()
        {
            // InitializeComponent builds GridMyComputer, so it must run before LoadFuctionList
            // reads the grid's children.
            InitializeComponent();
            LoadFuctionList();
        }

        public void SetLanAndTmage()
        {
            foreach (SYRONOR.IconButton b in ListIcon)
            {
                // Each Tag is a function id that indexes the name list, e.g. a Tag of 5 takes the
                // name at index 5; a Tag outside the Int16 range makes Convert.ToInt16 throw.
                b.Text = FunctionClass.FunctionNameListMouse[Convert.ToInt16(b.Tag)].Name;
            }
        }

        void LoadFuctionList()
        {
            foreach (object child in GridMyComputer.Children)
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
            if (icon != null)
            {
                icon.IsEnable = false;
            }
        }

        private void IconButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ShowCmd.IsSelectFunction = true;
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
