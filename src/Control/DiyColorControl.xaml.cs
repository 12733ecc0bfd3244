/*
 * Seven colour check boxes that work either as a single choice or, with IsMulti, as a group whose
 * members are kept as a bitmask in MultiIndex. The check handlers keep SelectedBorder, RadIndex
 * and the mask in step with the boxes and raise ColorChanged on each check. The IsMulti and
 * MultiIndex setters push state back into the boxes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace G90EVO.Control
{
    /// <summary>
    /// 七个自定义颜色框(b1-b6 同时是 DPI 1-6 档的颜色),一次选中一个
    /// </summary>
    public partial class DiyColorControl : UserControl
    {
        /// <summary>
        /// 有颜色框被选中时触发,sender 是选中的 CheckBox
        /// </summary>
        public event EventHandler ColorChanged;

        /// <summary>
        /// 七个颜色框,顺序同 LightCommon.CheckBokColorList
        /// </summary>
        public List<CheckBox> MyListBorder = new List<CheckBox>();

        /// <summary>
        /// 最后选中的颜色框
        /// </summary>
        public CheckBox SelectedBorder;

        /// <summary>
        /// SelectedBorder 在 MyListBorder 中的序号
        /// </summary>
        public int RadIndex { get; set; }

        private bool isMulti = false;
        /// <summary>
        /// true 时可同时选中多个颜色框(一组);设为 false 时只留 SelectedBorder 选中
        /// </summary>
        public bool IsMulti
        {
            get { return isMulti; }
            set
            {
                isMulti = value;
                if (!isMulti)
                {
                    // Leaving multi mode keeps only the last checked box, so the control goes back
                    // to a single selection.
                    foreach (CheckBox cb in MyListBorder)
                    {
                        if (cb != SelectedBorder)
                        {
                            cb.IsChecked = false;
                        }
                    }
                }
            }
        }

        private int multiIndex = 0;
        /// <summary>
        /// 一组中的颜色框,第 i 位对应 MyListBorder[i](127 为全部七个);IsMulti 时按它勾选
        /// </summary>
        public int MultiIndex
        {
            get { return multiIndex; }
            set
            {
                multiIndex = value;
                if (isMulti)
                {
                    // In single mode the mask is stored, but no box changes.
                    for (int i = 0; i < MyListBorder.Count; i++)
                    {
                        // Bit i drives box i: a value of 5 (binary 101) checks b1 and b3 and
                        // clears the other five.
                        MyListBorder[i].IsChecked = (value & (1 << i)) != 0;
                    }
                }
            }
        }

        public DiyColorControl()
        {
            InitializeComponent();
            // The list order gives each box its bit and its RadIndex, from b1 as 0 to b7 as 6; the
            // default colour list needs at least seven entries.
            MyListBorder.AddRange(new CheckBox[] { b1, b2, b3, b4, b5, b6, b7 });
            ObservableCollection<Color> colors = FunctionClass.GetCheckBoxDefaultColor();
            for (int i = 0; i < MyListBorder.Count; i++)
            {
                MyListBorder[i].Background = new SolidColorBrush(colors[i]);
            }
            b1.IsChecked = true;
        }

        private void Box_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            int index = MyListBorder.IndexOf(cb);
            SelectedBorder = cb;
            RadIndex = index;
            if (isMulti)
            {
                // Checking b4 in multi mode sets bit 3, which adds 8 to the mask.
                multiIndex |= 1 << index;
            }
            else
            {
                foreach (CheckBox other in MyListBorder)
                {
                    if (other != cb)
                    {
                        other.IsChecked = false;
                    }
                }
            }
            if (ColorChanged != null)
            {
                ColorChanged(cb, EventArgs.Empty);
            }
        }

        private void Box_Unchecked(object sender, RoutedEventArgs e)
        {
            if (isMulti)
            {
                // Unchecking removes the box's bit from the mask; in single mode the mask is left
                // as it was.
                multiIndex &= ~(1 << MyListBorder.IndexOf((CheckBox)sender));
            }
        }

        /// <summary>
        /// 单选时再点已选中的框不取消选中
        /// </summary>
        private void Box_Click(object sender, RoutedEventArgs e)
        {
            // The box has already been toggled by the time Click runs, so this line checks it
            // again.
            if (!isMulti)
            {
                ((CheckBox)sender).IsChecked = true;
            }
        }
    }
}
