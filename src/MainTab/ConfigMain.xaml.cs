/*
 * Code-behind for a user control whose constructor only loads its XAML through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace G90EVO.MainTab
{
    public partial class ConfigMain : UserControl
    {
        public ConfigMain()
        {
            InitializeComponent();
        }
    }
}
