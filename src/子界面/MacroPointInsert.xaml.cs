/*
 * Collects a screen point and a delay for a macro step in a draggable dialog. Preview handlers
 * keep the delay box to digits and the X and Y boxes to digits and a minus sign. Key-up handlers
 * clamp the delay to 1..65535 and each coordinate to -9999..9999. OK parses the three boxes into
 * mPointX, mPointY and mDelay, builds PointText, sets DialogResult to true and closes, and the
 * caller then reads those public fields.
 */
using G90EVO.Cmd;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using static G90EVO.Cmd.KeyboardHookLib;
using static System.Windows.Forms.DataFormats;
using static System.Windows.MessageBox;

namespace G90EVO.子界面
{
    /// <summary>
    /// MacroPointInsert.xaml 的交互逻辑
    /// </summary>
    public partial class MacroPointInsert : Window
    {
        KeyboardHookLib _keyboardHook = null;
        /// <summary>
        /// These stay 0 unless OK passes every check, so a caller should read them only after
        /// ShowDialog returns true.
        /// </summary>
        public int mPointX = 0;
        public int mPointY = 0;
        public int mDelay = 0;
        public MacroPointInsert()
        {
            InitializeComponent();
            SetLanAndTmage();
        }
        /// <summary>
        /// Set on OK from localized text 193 and the parsed values: X 100 and Y -20 give that text
        /// followed by " , X:100 , Y:-20".
        /// </summary>
        public string PointText = string.Empty;
        /// <summary>
        /// 加载语言
        /// </summary>
        public void SetLanAndTmage()
        {
            label1_Copy.Content = MyXml.liCurrentLan[99];
            btnOK.Text = MyXml.liCurrentLan[134];
            btnCancel.Text = MyXml.liCurrentLan[49];
            label2.Content = MyXml.liCurrentLan[81];
        }
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        //窗体加载
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// handle is set to false and nothing else happens, so no key is swallowed here.
        /// </summary>
        public void OnKeyPress(HookStruct hookStruct, out bool handle, KeyAction MyKey)
        {
            handle = false;
        }
        //监控随机延时框输入内容
        private void txtDelay_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            //限制用户只能输入数字 
            if (e.Text.Length > 0)
            {
                // The pattern matches any non-digit, and a match marks the input handled so it
                // never reaches the box: "7" gets through, "a" or "." does not.
                System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("[^0-9]+");
                e.Handled = re.IsMatch(e.Text);
            }
        }
        //随机延时过滤输入内容十限制1~65535
        private void txtDelay_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (txtDelay.Text.Length > 0)
            {
                // The delay is clamped to 1..65535 on each key release, and an empty box becomes
                // "1". Digits too many for an int count as above 65535, and text that does not
                // parse, such as a space between digits, becomes "1" too.
                try
                {
                    // Each check parses the current text again, so a value already replaced is
                    // read as its new text: "70000" becomes "65535", and "0" becomes "1".
                    if (Convert.ToInt32(txtDelay.Text) > 65535)
                        txtDelay.Text = "65535";
                    if (Convert.ToInt32(txtDelay.Text) < 1)
                        txtDelay.Text = "1";
                }
                catch (OverflowException)
                {
                    txtDelay.Text = "65535";
                }
                catch (FormatException)
                {
                    txtDelay.Text = "1";
                }
            }
            else
                txtDelay.Text = "1";
            // Rewriting Text can move the caret, so it is put back after the last character and
            // typing goes on at the end.
            txtDelay.SelectionStart = txtDelay.Text.Length;

        }
        //过滤坐标框输入内容,过滤只能输入数字和负号

        private void Point_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            //限制用户只能输入数字和符号

            if (e.Text.Length > 0)
            {
                // The minus right after ^ is literal in the class, so only digits and "-" pass
                // this filter.
                System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("[^-0-9]+");
                e.Handled = re.IsMatch(e.Text);
            }
            //限制负号只能输入一次，且第一位置不能输入负号
            if (e.Text == "-")
            {
                // A minus passes the filter above and is then refused here unless the box is empty
                // or text is selected: with "12" in the box "-" is blocked, but with "12" selected
                // it replaces the selection.
                if (textBox.Text.Length > 0)
                {
                    e.Handled = true;
                }
                if (textBox.SelectionLength > 0) { e.Handled = false; }
            }
        }
        private void btnOK_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

           
            try
            {
                // Each refusal returns before Close, so the dialog stays open for correction; the
                // point (0,0) is refused like an empty box or a lone "-".
                if (PointX.Text == "0" && PointY.Text == "0")
                {
                    return;
                }
                //判断PointX输入框是否有内容
                if (PointX.Text == "" || PointX.Text == "-")
                {
                    return;
                }
                //判断PointY输入框是否有内容
                if (PointY.Text == "" || PointY.Text == "-")
                {
                    return;
                }
                //判断Dealy输入框是否有内容
                if (txtDelay.Text == "" || txtDelay.Text == "-")
                {
                    return;
                }
                // If any other text fails to parse, it throws and is refused in the catch below.
                this.mPointX = Convert.ToInt32(PointX.Text);
                this.mPointY = Convert.ToInt32(PointY.Text);
                this.mDelay = Convert.ToInt32(txtDelay.Text);
                this.PointText = MyXml.liCurrentLan[193] + " , X:" + this.mPointX + " , Y:" + this.mPointY;
                this.DialogResult = true;
                
            }
            catch (Exception)
            {
                // Text that does not parse, such as "1-2", is refused like the empty boxes above.
                return;
            }
            this.Close();
        }
        private void btnCancel_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog return false and leaves the
            // result fields unchanged.
            Close();
        }

        /// <summary>
        /// Handling the press keeps it from reaching the window's DragMove handler, which would
        /// take the mouse and swallow the release. Cancel's press is joined here too.
        /// </summary>
        private void btnOK_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        //监控坐标值情况
        private void Point_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // "12345" becomes "9999", "-12345" becomes "-9999", and an empty box becomes "1".
            TextBox textBox = sender as TextBox;
            try
            {
                if (textBox.Text.Length > 0)
                {
                    if (Convert.ToInt32(textBox.Text) > 9999)
                        textBox.Text = "9999";
                    if (Convert.ToInt32(textBox.Text) < -9999)
                        textBox.Text = "-9999";
                }
                else
                    textBox.Text = "1";
            }
            catch (Exception)
            {
                // When the text does not parse, as for a lone "-", "1-2" or too many digits, the
                // text stays as typed; the loop starts at index 1 to skip a leading minus and only
                // sets e.Handled for a later one.
                if (textBox.Text.Length > 0)
                {
                    //输入为字符串，判断字符串是否位于开头
                    if (textBox.Text.Length > 0)
                    {
                        char[] stringArr = textBox.Text.ToCharArray();
                        for (int i = 1; i < stringArr.Length; i++)
                        {
                            if (stringArr[i] == '-')
                            {
                                e.Handled = false;
                            }
                        }
                    }
                }
            }
            textBox.SelectionStart = textBox.Text.Length;
        }
    }
}
