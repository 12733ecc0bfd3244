/*
 * The help tab shows driver and firmware version labels, opens a download page in the default
 * browser, and opens a help PDF chosen by GetHelpFile. GetHelpFile prefers UserHelpFileFolderDir
 * over HelpFileFolderDir. SetLanAndTmage applies the current language texts, the font family and
 * two font sizes. ShowFWVersion formats a firmware number as dotted digits and can be called from
 * any thread. Both folder paths come from the Myxml instance of the main window, so that window
 * must be a MainWindow when GetHelpFile runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Diagnostics;
using System.IO;
using G90EVO.Cmd;
namespace G90EVO.MainTab
{
    /// <summary>
    /// HelpMain.xaml 的交互逻辑
    /// </summary>
    public partial class HelpMain : UserControl
    {
        /// <summary>
        /// Appended to each folder path by plain concatenation, so its leading backslash supplies
        /// the path separator.
        /// </summary>
        string HelpPdf = "\\Help.pdf";
        public HelpMain()
        {
            this.InitializeComponent();

        }
        private void btnDownDir_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // UseShellExecute lets the shell open the address in the default browser; without it,
            // Process.Start cannot launch a URL.
            Process.Start(new ProcessStartInfo("http://www.vendor.example/view/software.html") { UseShellExecute = true });
        }
        public void ShowFWVersion(int version)
        {
            // Dispatcher.Invoke runs the update on the UI thread and blocks the caller until it
            // finishes, so this may be called from a worker thread.
            this.Dispatcher.Invoke(new Action(() =>
            {
                string str_version = string.Empty;
                char[] part_version = version.ToString().ToCharArray();
                for (int i = 0; i < part_version.Length; i++)
                {
                    if (i + 1 < part_version.Length)
                    {
                        str_version += part_version[i] + ".";
                    }
                    else
                    {
                        str_version += part_version[i];
                    }
                }
                this.FwVer.Text = MyXml.liCurrentLan[123] + ":  V" + str_version;
            }));
        }

        private void btnHelp_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // An empty result means neither PDF exists, and the click does nothing.
            string srcFile = GetHelpFile(HelpPdf);
            if (!string.IsNullOrEmpty(srcFile))
                Process.Start(new ProcessStartInfo(srcFile) { UseShellExecute = true });
        }

        /// <summary>
        /// 获取帮助文档
        /// </summary>
        /// <returns></returns>
        public string GetHelpFile(string HelpFileName)
        {
            string filePath = string.Empty;
            string UserPdfPath = (Application.Current.MainWindow as MainWindow).Myxml.UserHelpFileFolderDir + HelpFileName;
            string ExeceptionPdfPath = (Application.Current.MainWindow as MainWindow).Myxml.HelpFileFolderDir + HelpFileName;

            // Checked first, so a Help.pdf in UserHelpFileFolderDir takes precedence over the one
            // in HelpFileFolderDir.
            if (File.Exists(UserPdfPath))
            {
                filePath = UserPdfPath;
            }
            else if (File.Exists(ExeceptionPdfPath))
            {
                filePath = ExeceptionPdfPath;
            }
            // 文件都不存在，则路径为空
            return filePath;
        }

        public void SetLanAndTmage()
        {
            this.labDriverUpdate.Text = MyXml.liCurrentLan[118];
            this.labDriverHelp.Text = MyXml.liCurrentLan[117];
            this.labDriverDownTitle.Text = MyXml.liCurrentLan[119];
            this.btnDownDir.Text = MyXml.liCurrentLan[120];
            this.labDriverInfo.Text = MyXml.liCurrentLan[121];
            // The driver version is a fixed literal appended to the translated label, not a value
            // read at run time.
            this.labCurrentVer.Text = MyXml.liCurrentLan[122] + "V1.3";
            this.labHelp.Text = MyXml.liCurrentLan[126];
            this.btnHelp.Text = MyXml.liCurrentLan[125];
            // The two title labels get HelpPageTitleSize and everything else gets HelpPageSize.
            // Every element, including labShowHelp and lab3, whose text is not set here, takes
            // MyXml.FontFamily.
            this.labDriverUpdate.FontFamily = new FontFamily(MyXml.FontFamily);
            this.labDriverHelp.FontFamily = new FontFamily(MyXml.FontFamily);
            this.labDriverDownTitle.FontFamily = new FontFamily(MyXml.FontFamily);
            this.btnDownDir.FontFamily = new FontFamily(MyXml.FontFamily);
            this.labDriverInfo.FontFamily = new FontFamily(MyXml.FontFamily);
            this.labCurrentVer.FontFamily = new FontFamily(MyXml.FontFamily);
            this.labShowHelp.FontFamily = new FontFamily(MyXml.FontFamily);
            this.btnHelp.FontFamily = new FontFamily(MyXml.FontFamily);
            this.FwVer.FontFamily = new FontFamily(MyXml.FontFamily);
            this.lab3.FontFamily = new FontFamily(MyXml.FontFamily);
            this.labDriverUpdate.FontSize = MyXml.HelpPageTitleSize;
            this.labDriverHelp.FontSize = MyXml.HelpPageTitleSize;
            this.labDriverDownTitle.FontSize = MyXml.HelpPageSize;
            this.btnDownDir.FontSize = MyXml.HelpPageSize;
            this.labDriverInfo.FontSize = MyXml.HelpPageSize;
            this.labCurrentVer.FontSize = MyXml.HelpPageSize;
            this.labShowHelp.FontSize =  MyXml.HelpPageSize;
            this.btnHelp.FontSize = MyXml.HelpPageSize;
            this.FwVer.FontSize = MyXml.HelpPageSize;
            this.lab3.FontSize = MyXml.HelpPageSize;
            this.labHelp.FontFamily = new FontFamily(MyXml.FontFamily);
            this.labHelp.FontSize = MyXml.HelpPageSize;
        }


    }
}
