/*
 * Manages six sensitivity level buttons that share one slider. Each level keeps its setting as a
 * slider step index into DPIArray, and writing a DPIValueN property stores that index, raises
 * PropertyChanged and refreshes the matching button's label. Clicking a button, or a typed value
 * reported by one, leaves only that button checked, records it in currentLv and moves the slider
 * to its step. Later slider moves are written back into whichever level currentLv names, so
 * currentLv must be set before the slider is moved. ChangeDpiData is a separate lookup from a bar
 * position to a number.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;

namespace G90EVO.Control
{
    /// <summary>
    /// DPI控件UI
    /// </summary>
    public partial class DPIControl : UserControl, INotifyPropertyChanged
    {

        /// <summary>
        /// Each DPIValueN holds the slider step for level N as text, not the sensitivity itself;
        /// 1600 is stored as "2". Setting one shows DPIArray of that step on level N's button.
        /// </summary>
        public string dPIValue6;

        /// <summary>
        /// The value must be whole-number text from "0" to "5": other text makes Convert.ToInt32
        /// throw, and a larger number is past the end of DPIArray.
        /// </summary>
        public string DPIValue6
        {
            get { return dPIValue6; }
            set { dPIValue6 = value; OnPropertyChanged("DPIValue6"); dPIButton6.LvValue = DPIArray[Convert.ToInt32(value)].ToString(); }
        }

        public string dPIValue5;

        public string DPIValue5
        {
            get { return dPIValue5; }
            set { dPIValue5 = value; OnPropertyChanged("DPIValue5"); dPIButton5.LvValue = DPIArray[Convert.ToInt32(value)].ToString(); }
        }

        public string dPIValue4;

        public string DPIValue4
        {
            get { return dPIValue4; }
            set { dPIValue4 = value; OnPropertyChanged("DPIValue4"); dPIButton4.LvValue = DPIArray[Convert.ToInt32(value)].ToString(); }
        }

        public string dPIValue3;

        public string DPIValue3
        {
            get { return dPIValue3; }
            set { dPIValue3 = value; OnPropertyChanged("DPIValue3"); dPIButton3.LvValue = DPIArray[Convert.ToInt32(value)].ToString(); }
        }

        public string dPIValue2;

        public string DPIValue2
        {
            get { return dPIValue2; }
            set { dPIValue2 = value; OnPropertyChanged("DPIValue2"); dPIButton2.LvValue = DPIArray[Convert.ToInt32(value)].ToString(); }
        }

        public string dPIValue1;

        public string DPIValue1
        {
            get { return dPIValue1; }
            set { dPIValue1 = value; OnPropertyChanged("DPIValue1"); dPIButton1.LvValue = DPIArray[Convert.ToInt32(value)].ToString(); }
        }


        /// <summary>
        /// Static and shared, so DPIButton instances read this same table. Its order matters: a
        /// slider step is a position in it, and DPIButton.ConventNumber snaps typed values upward,
        /// which needs ascending entries.
        /// </summary>
        public static int[] DPIArray = new int[] { 400, 800, 1600, 3200, 6400, 12000 };

        /// <summary>
        /// Index 0 to 5 of the level the slider currently edits. Mouse-up and LvSwitch set it from
        /// a button's Tag, so each Tag must hold its button's position.
        /// </summary>
        public int currentLv = 0;

        public DPIControl()
        {
            InitializeComponent();
            // All six buttons share one handler. The level is identified by the Index argument,
            // not by the sender.
            dPIButton1.DPIValue_Event += dPIButton1_DPIValue_Event;
            dPIButton2.DPIValue_Event += dPIButton1_DPIValue_Event;
            dPIButton3.DPIValue_Event += dPIButton1_DPIValue_Event;
            dPIButton4.DPIValue_Event += dPIButton1_DPIValue_Event;
            dPIButton5.DPIValue_Event += dPIButton1_DPIValue_Event;
            dPIButton6.DPIValue_Event += dPIButton1_DPIValue_Event;
        }

        /// <summary>
        /// Index is the button's Tag, "0" to "5". The level's value is looked up in DPIArray; a
        /// value not in the table gives -1, which the slider clamps to 0. LvSwitch first makes the
        /// typed level the checked, current one, so the slider1_ValueChanged that setting the
        /// slider fires writes to this level. Values outside short range make Convert.ToInt16 throw.
        /// </summary>
        public void dPIButton1_DPIValue_Event(string DPI, string Index)
        {
            LvSwitch(Convert.ToInt16(Index));
            // Index "2", for example, selects dPIButton3 and DPIValue3. An index outside 0 to 5
            // matches no case.
            switch (Convert.ToInt16(Index))
            {
                case 0:
                    // The DPIValue write is needed even after moving the slider. If the slider
                    // already sat on this step, ValueChanged does not fire and the level would not
                    // be stored or announced. LvValue is parsed as a short, which still holds
                    // 12000.
                    slider1.Value = Array.FindIndex(DPIArray, var => var == Convert.ToInt16(dPIButton1.LvValue)); DPIValue1 = slider1.Value.ToString();
                    break;
                case 1:
                    slider1.Value = Array.FindIndex(DPIArray, var => var == Convert.ToInt16(dPIButton2.LvValue)); DPIValue2 = slider1.Value.ToString();
                    break;
                case 2:
                    slider1.Value = Array.FindIndex(DPIArray, var => var == Convert.ToInt16(dPIButton3.LvValue)); DPIValue3 = slider1.Value.ToString();
                    break;
                case 3:
                    slider1.Value = Array.FindIndex(DPIArray, var => var == Convert.ToInt16(dPIButton4.LvValue)); DPIValue4 = slider1.Value.ToString();
                    break;
                case 4:
                    slider1.Value = Array.FindIndex(DPIArray, var => var == Convert.ToInt16(dPIButton5.LvValue)); DPIValue5 = slider1.Value.ToString();
                    break;
                case 5:
                    slider1.Value = Array.FindIndex(DPIArray, var => var == Convert.ToInt16(dPIButton6.LvValue)); DPIValue6 = slider1.Value.ToString();
                    break;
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

        /// <summary>
        /// Unchecks every button so that the caller can check exactly one afterwards.
        /// </summary>
        public void clearCheck()
        {
            dPIButton1.SetIck(false);
            dPIButton2.SetIck(false);
            dPIButton3.SetIck(false);
            dPIButton4.SetIck(false);
            dPIButton5.SetIck(false);
            dPIButton6.SetIck(false);
        }
        private void dPIButton1_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Sender must be a DPIButton whose Tag parses as a number. currentLv is set before the
        /// slider moves so that the ValueChanged this may fire writes the clicked level's own step
        /// back to that same level, not to the previously selected one.
        /// </summary>
        private void dPIButton1_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            clearCheck();
            DPIButton dpiButton = sender as DPIButton;
            currentLv = Convert.ToInt16(dpiButton.Tag);
            slider1.Value = Array.FindIndex(DPIArray, var => var == Convert.ToInt16(dpiButton.LvValue));
            dpiButton.SetIck(true);
        }
        /// <summary>
        /// 仅修改UI
        /// </summary>
        public void LvSwitch(int i)
        {
            clearCheck();
            // Any i outside 0 to 5 leaves every button unchecked and currentLv and the slider
            // unchanged.
            switch (i)
            {
                case 0:
                    // currentLv comes from the button's Tag rather than from i, so the two agree
                    // only while Tags match button order.
                    currentLv = Convert.ToInt16(dPIButton1.Tag);
                    slider1.Value = Array.FindIndex(DPIArray, var => var == Convert.ToInt16(dPIButton1.LvValue));
                    dPIButton1.SetIck(true);
                    break;
                case 1:
                    currentLv = Convert.ToInt16(dPIButton2.Tag);
                    slider1.Value = Array.FindIndex(DPIArray, var => var == Convert.ToInt16(dPIButton2.LvValue));
                    dPIButton2.SetIck(true);
                    break;
                case 2:
                    currentLv = Convert.ToInt16(dPIButton3.Tag);
                    slider1.Value = Array.FindIndex(DPIArray, var => var == Convert.ToInt16(dPIButton3.LvValue));
                    dPIButton3.SetIck(true);
                    break;
                case 3:
                    currentLv = Convert.ToInt16(dPIButton4.Tag);
                    slider1.Value = Array.FindIndex(DPIArray, var => var == Convert.ToInt16(dPIButton4.LvValue));
                    dPIButton4.SetIck(true);
                    break;
                case 4:
                    currentLv = Convert.ToInt16(dPIButton5.Tag);
                    slider1.Value = Array.FindIndex(DPIArray, var => var == Convert.ToInt16(dPIButton5.LvValue));
                    dPIButton5.SetIck(true);
                    break;
                case 5:
                    currentLv = Convert.ToInt16(dPIButton6.Tag);
                    slider1.Value = Array.FindIndex(DPIArray, var => var == Convert.ToInt16(dPIButton6.LvValue));
                    dPIButton6.SetIck(true);
                    break;
            }
        }
        /// <summary>
        /// Moving the slider to a new position fires slider1_ValueChanged, which stores that step
        /// in the level named by currentLv. Setting it to its current position stores nothing.
        /// </summary>
        public void SetSlider(int value)
        {
            slider1.Value = value;
        }



        /// <summary>
        /// Stores the slider position as the current level's step. With currentLv 3 and the slider
        /// moved to 4, DPIValue4 becomes "4" and dPIButton4 shows 6400. A currentLv outside 0 to 5
        /// stores nothing.
        /// </summary>
        private void slider1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            switch (currentLv)
            {
                case 0:
                    // The slider's double turns into text such as "4". A fractional position would
                    // give text like "2.5", which the DPIValue setter cannot convert.
                    DPIValue1 = (slider1.Value).ToString();
                    break;
                case 1:
                    DPIValue2 = (slider1.Value).ToString();
                    break;
                case 2:
                    DPIValue3 = (slider1.Value).ToString();
                    break;
                case 3:
                    DPIValue4 = (slider1.Value).ToString();
                    break;
                case 4:
                    DPIValue5 = (slider1.Value).ToString();
                    break;
                case 5:
                    DPIValue6 = (slider1.Value).ToString();
                    break;
            }
        }

        /// <summary>
        /// Positions 0 to 7 map to barValue plus 17, so 3 gives 20. Position 8 wraps to 16, and any
        /// other input returns 0.
        /// </summary>
        public int ChangeDpiData(int barValue)
        {
            int excuteValue = 0;
            switch (barValue)
            {
                case 0:
                    excuteValue = 17;
                    break;
                case 1:
                    excuteValue = 18;
                    break;
                case 2:
                    excuteValue = 19;
                    break;
                case 3:
                    excuteValue = 20;
                    break;
                case 4:
                    excuteValue = 21;
                    break;
                case 5:
                    excuteValue = 22;
                    break;
                case 6:
                    excuteValue = 23;
                    break;
                case 7:
                    excuteValue = 24;
                    break;
                case 8:
                    excuteValue = 16;
                    break;
            }

            return excuteValue;
        }
    }
}
