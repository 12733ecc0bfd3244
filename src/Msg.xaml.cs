/*
 * Shows a draggable message box: the constructor puts the given text into the text block and fills
 * the title and OK caption from MyXml.liCurrentLan, and pressing OK sets DialogResult to true and
 * closes it.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using G90EVO.Cmd;

namespace G90EVO
{
    /// <summary>
    /// Msg.xaml 的交互逻辑
    /// </summary>
    public partial class Msg : Window
    {
        public Msg(string txts)
        {
            InitializeComponent();
            this.txt.Text = txts;
            this.txtTitle.Text = MyXml.liCurrentLan[99];
            btnOK.Text = MyXml.liCurrentLan[134];
        }
        public delegate void MainHidd();
        private void btnOK_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            this.DialogResult = true;
            this.Close();
        }


        private void Window_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, so the drag starts only while it is
            // held.
            if (e.ButtonState == MouseButtonState.Pressed)
            {

                DragMove();
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
        }
    }
}
