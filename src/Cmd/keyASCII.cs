using System.Data;

namespace G90EVO.Cmd
{
    /// <summary>
    /// 按键名称表: the label of each Windows virtual-key code, as the macro recorder shows it.
    /// </summary>
    public class keyASCII
    {
        /// <summary>
        /// Runs of consecutive virtual-key codes: the first code, then the labels separated by
        /// '|' (an empty label is a code with no key). Letters, digits, the number pad and F keys
        /// are filled by loops in GetKeyTable.
        /// </summary>
        private static readonly (int First, string Names)[] KeyRuns =
        {
            (0x01, "LButton|RButton|Cancel|MButton|XButton1|XButton2"),
            (0x08, "Backspace|Tab"),
            (0x0C, "Clear|Enter"),
            (0x10, "Shift|Ctrl|Alt|Pause|Caps Lock|Kana|IME On|Junja|Final|Kanji|IME Off|Esc|Convert|NonConvert|Accept|Mode Change"),
            (0x20, "Space|Page Up|Page Down|End|Home|Left|Up|Right|Down|Select|Print|Execute|Print Screen|Insert|Delete|Help"),
            (0x5B, "Left Win|Right Win|Menu||Sleep"),
            (0x6A, "Num *|Num +|Separator|Num -|Num .|Num /"),
            (0x90, "Num Lock|Scroll Lock"),
            (0xA0, "Left Shift|Right Shift|Left Ctrl|Right Ctrl|Left Alt|Right Alt"),
            (0xA6, "Browser Back|Browser Forward|Browser Refresh|Browser Stop|Browser Search|Browser Favorites|Browser Home"),
            (0xAD, "Volume Mute|Volume Down|Volume Up|Next Track|Previous Track|Stop Media|Play/Pause|Mail|Select Media|App 1|App 2"),
            (0xBA, ";|=|,|-|.|/|`"),
            (0xDB, "[|\\|]|'"),
            (0xE2, "\\"),
            (0xE5, "Process||Packet"),
            (0xF6, "Attn|CrSel|ExSel|Erase EOF|Play|Zoom||PA1|OEM Clear"),
        };

        /// <summary>
        /// 初始化按键名称表 into MainWindow.MyKeyData (MacroMain.KeyConventKeyStr reads it).
        /// </summary>
        public static void InitSpecialKey()
        {
            MainWindow.MyKeyData = GetKeyTable();
        }

        /// <summary>
        /// One row with the columns CODE_00 to CODE_FF, each the label of that code on a US
        /// layout; codes with no key hold an empty string.
        /// </summary>
        public static DataTable GetKeyTable()
        {
            string[] names = new string[256];
            for (int i = 0; i < 10; i++)
            {
                names[0x30 + i] = i.ToString();
                names[0x60 + i] = "Num " + i;
            }
            for (int i = 0; i < 26; i++)
            {
                names[0x41 + i] = ((char)('A' + i)).ToString();
            }
            for (int i = 0; i < 24; i++)
            {
                names[0x70 + i] = "F" + (i + 1);
            }
            foreach ((int First, string Names) run in KeyRuns)
            {
                string[] runNames = run.Names.Split('|');
                runNames.CopyTo(names, run.First);
            }

            DataTable table = new DataTable();
            object[] row = new object[256];
            for (int i = 0; i < 256; i++)
            {
                table.Columns.Add("CODE_" + i.ToString("X2"), typeof(string));
                row[i] = names[i] ?? string.Empty;
            }
            table.Rows.Add(row);
            return table;
        }
    }
}
