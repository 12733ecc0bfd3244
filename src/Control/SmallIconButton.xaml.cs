/*
 * A caption control whose Text property reads and writes the txtCaption block directly, with no
 * other behaviour.
 */
using System.Windows.Controls;

namespace G90EVO.Control
{
    /// <summary>
    /// 对话框标题
    /// </summary>
    public partial class SmallIconButton : UserControl
    {
        public SmallIconButton()
        {
            InitializeComponent();
        }

        public string Text
        {
            get { return this.txtCaption.Text; }
            set { this.txtCaption.Text = value; }
        }
    }
}
