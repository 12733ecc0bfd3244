/*
 * A captioned button with a selected look: setting IsEnable to false paints a light blue fill and
 * a steel blue border, and setting it to true brings back the transparent fill and grey border.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace SYRONOR
{
    /// <summary>
    /// 功能选择按钮
    /// </summary>
    public partial class IconButton : UserControl
    {
        public IconButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Text reads and writes the caption block directly, so it is a plain property, not a
        /// dependency property.
        /// </summary>
        public string Text
        {
            get { return this.txtCaption.Text; }
            set { this.txtCaption.Text = value; }
        }

        private bool isEnable = true;
        /// <summary>
        /// false 为选中状态(不是 IsEnabled)
        /// </summary>
        public bool IsEnable
        {
            get { return isEnable; }
            set
            {
                isEnable = value;
                border.Background = value ? Brushes.Transparent : Brushes.LightSkyBlue;
                border.BorderBrush = value ? Brushes.Gray : Brushes.SteelBlue;
            }
        }
    }
}
