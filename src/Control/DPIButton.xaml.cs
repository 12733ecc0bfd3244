using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using System.Text.RegularExpressions;
namespace G90EVO.Control
{
    /// <summary>
    /// DPI按钮
    /// </summary>
    public partial class DPIButton : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Assigned only in txt_KeyDown and read by ConventNumber, so a key must reach a TextBox in
        /// the template before a conversion can run.
        /// </summary>
        TextBox txt;
        public int[] DPIArray = DPIControl.DPIArray;
        public delegate void DPIValue(string LVDpi, string Index);
        public event DPIValue DPIValue_Event;
        public System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();
        public DPIButton()
        {
            InitializeComponent();
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick += timer_Tick;
        }

        public static DependencyProperty selectedProperty = DependencyProperty.Register(
           "selected",
           typeof(bool),
           typeof(DPIButton),
           new PropertyMetadata(false));

        public static DependencyProperty LvProperty = DependencyProperty.Register(
        "Lv",
        typeof(string),
        typeof(DPIButton),
        new PropertyMetadata("等级"));

        public static DependencyProperty LvValueProperty = DependencyProperty.Register(
          "LvValue",
          typeof(string),
          typeof(DPIButton),
          new PropertyMetadata("100"));


        public string Lv
        {
            get { return (string)GetValue(LvProperty); }
            set { SetValue(LvProperty, value); }
        }

        public string LvValue
        {
            get { return (string)GetValue(LvValueProperty); }
            set { SetValue(LvValueProperty, value); }
        }

        /// <summary>
        /// PropertyChanged is raised only when assigned through this wrapper; SetValue calls from
        /// bindings or styles skip the setter.
        /// </summary>
        public bool selected
        {
            get { return (bool)GetValue(selectedProperty); }
            set
            {
                SetValue(selectedProperty, value);
                OnPropertyChanged("selected");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        public virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public void SetIck(bool isCheck)
        {
            ck.IsChecked = isCheck;
        }

        private void txt_KeyDown(object sender, KeyEventArgs e)
        {
            txt = sender as TextBox;
            // Each key restarts the one-second timer, so the value is converted once typing pauses.
            timer.Stop(); timer.Start();
        }

        /// <summary>
        /// 输入数值转换为规定大小
        /// </summary>
        public void ConventNumber()
        {
            // Snaps the typed value up to the first table entry that is at least as large, so
            // DPIArray must be ascending; with 400 and 800 in the table, 500 becomes 800. A value
            // above every entry becomes the largest entry. Text that does not parse changes nothing and
            // raises no event. Tag must be set, since it is passed on as the level index.
            int dpi = 0;
            if (int.TryParse(txt.Text, out dpi))
            {
                dpi = Math.Min(dpi, DPIArray[DPIArray.Length - 1]);
                for (int i = 0; i < DPIArray.Length; i++)
                {
                    if (DPIArray[i] >= dpi)
                    {
                        dpi = DPIArray[i];
                        break;
                    }
                }
                LvValue = dpi.ToString();
                if (DPIValue_Event != null) DPIValue_Event(dpi.ToString(), this.Tag.ToString());
            }
        }

        public void timer_Tick(object sender, EventArgs e)
        {
            // Stops after one conversion, so each timer start gives exactly one update.
            ConventNumber(); timer.Stop();
        }

        private void tb_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            //只能输入数字
            Regex re = new Regex("[^0-9]+");//创建正则表达式，用于限制输入框输入的值
            // Any input chunk containing a non-digit is rejected whole, so pasted "12a" or a minus
            // sign never gets in.
            e.Handled = re.IsMatch(e.Text);//正则验证
        }
    }
}
