using G90EVO.Cmd;
using System.Linq;
using System.Windows;

namespace G90EVO.子界面
{
    /// <summary>
    /// MacroNameEdit.xaml 的交互逻辑: a new name for a macro. OK hands it back through
    /// NewMacroName with DialogResult true.
    /// </summary>
    public partial class MacroNameEdit : Window
    {
        public string NewMacroName { get; private set; }

        private readonly string oldName;
        private readonly System.Windows.Controls.ListBox list;

        /// <param name="oldName">the macro's name now</param>
        /// <param name="list">the macro list, whose items are the Macros</param>
        public MacroNameEdit(string oldName, System.Windows.Controls.ListBox list)
        {
            InitializeComponent();
            this.oldName = oldName;
            this.list = list;
            this.Title = MyXml.liCurrentLan[77];
            this.btnOK.Content = MyXml.liCurrentLan[134];
            this.btnCancel.Content = MyXml.liCurrentLan[49];
            this.txtName.Text = oldName;
            this.txtName.SelectAll();
        }

        /// <summary>
        /// An empty name, or one that another macro in the list has, keeps the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            string name = txtName.Text.Trim();
            if (name.Length == 0 || list.Items.Cast<Macro>().Any(m => m.MacroName == name && m.MacroName != oldName))
            {
                return;
            }
            this.NewMacroName = name;
            this.DialogResult = true;
        }
    }
}
