using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace G90EVO.Cmd
{
    /// <summary>
    /// 语言文件与帮助文件目录。The language file (Language/English.xml in the program folder)
    /// holds one Text element per string, and liCurrentLan[i] is the one whose Index is i.
    /// Touches no WPF type, so it loads without a window.
    /// </summary>
    public partial class MyXml
    {
        public static List<string> liCurrentLan = new List<string>();
        /// <summary>The language name, "English"; the pages' layout code switches on it.</summary>
        public static string CurrentLan;
        public static string FontFamily;
        public static double HelpPageTitleSize;
        public static double HelpPageSize;

        /// <summary>The user's copy of the help files, without a trailing separator.</summary>
        public string UserHelpFileFolderDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MouseConfig", "Help");
        /// <summary>The program's own Help folder, without a trailing separator.</summary>
        public string HelpFileFolderDir = Path.Combine(AppContext.BaseDirectory, "Help");

        /// <summary>
        /// 读取语言文件 into liCurrentLan and the font settings. Indexes missing from the file
        /// are left empty.
        /// </summary>
        public static void LoadLanguage()
        {
            XElement root = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Language", "English.xml")).Root;
            CurrentLan = (string)root.Attribute("Name");
            FontFamily = (string)root.Attribute("FontFamily");
            HelpPageTitleSize = (double)root.Attribute("HelpPageTitleSize");
            HelpPageSize = (double)root.Attribute("HelpPageSize");

            List<string> list = new List<string>();
            foreach (XElement text in root.Elements("Text"))
            {
                int index = (int)text.Attribute("Index");
                while (list.Count <= index)
                {
                    list.Add(string.Empty);
                }
                list[index] = text.Value;
            }
            liCurrentLan = list;
        }
    }
}
