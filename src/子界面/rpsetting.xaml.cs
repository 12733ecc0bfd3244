/*
 * Lets the user pick the mouse report rate from four image buttons and applies it to the mouse and
 * the current profile. The selected rate is the one button whose IsEnable is false, and that
 * button's Tag holds the rate value. Bind, a button press and Default each leave exactly one
 * button in that state, and Save reads it back with Find.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Common;
using G90EVO.Cmd;
using BrivoLor;

namespace G90EVO.子界面
{
    /// <summary>
    /// RPSetting.xaml 的交互逻辑
    /// </summary>
    public partial class RPSetting : Window
    {
        public int TempRP = 0;
        /// <summary>
        /// Filled once in the constructor; Bind, the press handler, Default and Save all walk this
        /// list.
        /// </summary>
        private List<imageButton> listimgbtn = new List<imageButton>();

        public RPSetting()
        {            
            InitializeComponent();
            listimgbtn.Add(btn125);
            listimgbtn.Add(btn250);
            listimgbtn.Add(btn500);
            listimgbtn.Add(btn1000);

            SetLanAndTmage();
            Bind(MainWindow.MainProfileEntity.MouseParameterEntity.ReportingRate);
          
        }
        public void SetLanAndTmage()
        {
            smallIconButton1.Text = MyXml.liCurrentLan[110];

            btnSave.Text = MyXml.liCurrentLan[109];
            btnDefault.Text = MyXml.liCurrentLan[113];
           

        }


        public void Bind(int hz)
        {
            foreach (var item in listimgbtn)
            {
                item.IsEnable = true;
            }
            // When MainWindow.InChicken is true, btn250 is shown as selected whatever hz holds.
            if (MainWindow.InChicken)
            {
                btn250.IsEnable = false;
            }
            else
            {
                // Otherwise hz must equal one of the button Tags as text, for example 500 matches
                // a Tag of "500"; Find returns null when none does.
                listimgbtn.Find(var => var.Tag.ToString() == hz.ToString()).IsEnable = false;
            }
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void btn250_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Uses sender, so it serves any of the four buttons: all are re-enabled, then the pressed
        /// one is disabled to mark it as selected.
        /// </summary>
        private void btn250_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            foreach (var item in listimgbtn)
            {
                item.IsEnable = true;
            }
            (sender as imageButton).IsEnable = false;
        }

        private void btnSave_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void btnDefault_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            foreach (var item in listimgbtn)
            {
                item.IsEnable = true;
            }
            btn1000.IsEnable = false;
        }

        private void btnSave_click(object sender, EventArgs e)
        {
            // The first button with IsEnable false gives the rate, and its Tag goes through
            // Convert.ToInt16, so a Tag of "1000" saves 1000.
            TempRP = Convert.ToInt16(listimgbtn.Find(var => !var.IsEnable).Tag);
            MainWindow.MainProfileEntity.MouseParameterEntity.ReportingRate = TempRP;
            SendingDataClass.SetReportRate();
            KBSQLManage.SaveDPIAndRP(MainWindow.MainProfileEntity.MouseParameterEntity, MainWindow.IsUsingProfileName, MainWindow.IsUsingProfileID);
            DialogResult = true;
            Close();
        }

        private void btnClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void btnClose_click(object sender, EventArgs e)
        {
            Close();

        }
    }
}
