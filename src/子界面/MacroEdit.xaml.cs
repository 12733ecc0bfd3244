using G90EVO.Cmd;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace G90EVO.子界面
{
    /// <summary>
    /// MacroEdit.xaml 的交互逻辑: edits one macro step. The event types are MacroMain's: 2/3 key
    /// press/release (KeyValue a virtual-key code), 4/5 mouse button press/release (KeyValue
    /// 0xF0-0xF4), 8/9 wheel (KeyValue 0 up, 1 down), 6 and 10 a cursor position (PointX, PointY).
    /// OK hands the values back through the properties with DialogResult true.
    /// </summary>
    public partial class MacroEdit : Window
    {
        public int Delay { get; private set; }
        public int EventType { get; private set; }
        public int KeyValue { get; private set; }
        public int PointX { get; private set; }
        public int PointY { get; private set; }

        private readonly List<KeyValuePair<int, string>> keyList = new List<KeyValuePair<int, string>>();
        private readonly List<KeyValuePair<int, string>> buttonList = new List<KeyValuePair<int, string>>();
        private readonly List<KeyValuePair<int, string>> wheelList = new List<KeyValuePair<int, string>>();

        public MacroEdit(LayerItem item)
        {
            InitializeComponent();
            this.Title = MyXml.liCurrentLan[77];
            this.labDelay.Text = MyXml.liCurrentLan[91];
            this.btnOK.Content = MyXml.liCurrentLan[134];
            this.btnCancel.Content = MyXml.liCurrentLan[49];

            // 键名与 MacroMain.KeyConventKeyStr 用同一张表
            for (int code = 1; code < 256; code++)
            {
                string name = MainWindow.MyKeyData.Rows[0]["CODE_" + code.ToString("X2")].ToString();
                if (name.Length > 0)
                {
                    keyList.Add(new KeyValuePair<int, string>(code, name));
                }
            }
            // 鼠标键与滚轮的值和名称与 MacroMain.GetMouseText 相同
            buttonList.Add(new KeyValuePair<int, string>(0xF0, MyXml.liCurrentLan[8]));
            buttonList.Add(new KeyValuePair<int, string>(0xF1, MyXml.liCurrentLan[9]));
            buttonList.Add(new KeyValuePair<int, string>(0xF2, MyXml.liCurrentLan[10]));
            buttonList.Add(new KeyValuePair<int, string>(0xF4, MyXml.liCurrentLan[11]));
            buttonList.Add(new KeyValuePair<int, string>(0xF3, MyXml.liCurrentLan[12]));
            wheelList.Add(new KeyValuePair<int, string>(0, MyXml.liCurrentLan[17]));
            wheelList.Add(new KeyValuePair<int, string>(1, MyXml.liCurrentLan[18]));

            this.comType.ItemsSource = new List<KeyValuePair<int, string>>
            {
                new KeyValuePair<int, string>(2, "Key down"),
                new KeyValuePair<int, string>(3, "Key up"),
                new KeyValuePair<int, string>(4, "Button down"),
                new KeyValuePair<int, string>(5, "Button up"),
                new KeyValuePair<int, string>(8, "Wheel (8)"),
                new KeyValuePair<int, string>(9, "Wheel (9)"),
                new KeyValuePair<int, string>(6, MyXml.liCurrentLan[193] + " (6)"),
                new KeyValuePair<int, string>(10, MyXml.liCurrentLan[193] + " (10)")
            };
            // Selecting the type fills the key list, then the step's own key is selected in it.
            this.comType.SelectedValue = item.EventType;
            this.comKey.SelectedValue = item.KeyValue;
            this.txtDelay.Text = item.Delay.ToString();
            this.txtX.Text = item.PointX.ToString();
            this.txtY.Text = item.PointY.ToString();
        }

        /// <summary>The keys or buttons a type takes; null for the position types.</summary>
        private List<KeyValuePair<int, string>> KeyListOf(int eventType)
        {
            switch (eventType)
            {
                case 2:
                case 3:
                    return keyList;
                case 4:
                case 5:
                    return buttonList;
                case 8:
                case 9:
                    return wheelList;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Position types show X and Y, the others their key list; a new list starts at its first entry.
        /// </summary>
        private void comType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            List<KeyValuePair<int, string>> keys = KeyListOf((int)comType.SelectedValue);
            panelPoint.Visibility = keys == null ? Visibility.Visible : Visibility.Collapsed;
            comKey.Visibility = keys == null ? Visibility.Collapsed : Visibility.Visible;
            if (keys != null && comKey.ItemsSource != keys)
            {
                comKey.ItemsSource = keys;
                comKey.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// A delay that is not a number of 0 or more, X or Y that is not a number, or no key chosen
        /// (a recorded key the name table lacks is not in the list) keeps the dialog open. A position step's KeyValue is its type, as MacroPointInsert's steps have it.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            int delay;
            int x = 0;
            int y = 0;
            if (comType.SelectedValue == null || !int.TryParse(txtDelay.Text, out delay) || delay < 0)
            {
                return;
            }
            int eventType = (int)comType.SelectedValue;
            if (KeyListOf(eventType) == null)
            {
                if (!int.TryParse(txtX.Text, out x) || !int.TryParse(txtY.Text, out y))
                {
                    return;
                }
                this.KeyValue = eventType;
            }
            else
            {
                if (comKey.SelectedValue == null)
                {
                    return;
                }
                this.KeyValue = (int)comKey.SelectedValue;
            }
            this.EventType = eventType;
            this.Delay = delay;
            this.PointX = x;
            this.PointY = y;
            this.DialogResult = true;
        }
    }
}
