/*
 * Shows and edits the profile's light settings: combo boxes for mode, speed, brightness and LED
 * number, plus a row of color boxes set from a canvas image, preset swatches or RGB sliders. All
 * state sits in MainWindow.MainProfileEntity.Lightentity, which ControlInit and
 * GetSevenColorInProflie read and the save and reset handlers write before calling SetLEDmode and
 * UpdateLightData. Color picking works only at mode index 1, where comMode_SelectionChanged shows
 * the picker controls. Sliders and the selected box follow each other: picks move the sliders, and
 * slider moves repaint the box.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using G90EVO.Cmd;

namespace G90EVO.子界面
{
    /// <summary>
    /// LightMode.xaml 的交互逻辑
    /// </summary>
    public partial class LightMode : UserControl
    {
        /// <summary>
        /// Set by Bind(int); the value 90 makes ControlInit switch the profile to color mode 5 and
        /// then clear this back to 0, matching the 90 that the save handler writes into
        /// LightByte[4] for the fifth mode.
        /// </summary>
        public int CloseLight = 0;
        /// <summary>
        /// Pixel copy of Canvas.png that DragDelta and the canvas click read with GetPixel to turn
        /// a thumb position into a color.
        /// </summary>
        public System.Drawing.Bitmap Map;
        public LightMode()
        {
            this.InitializeComponent();

            // Canvas.png is expected in a Resources folder beside the executable.
            string path = System.Windows.Forms.Application.StartupPath + @"\Resources\Canvas.png";

            // The WPF image is used only for its pixel width and height, which size Map.
            BitmapSource bitmapSource = new BitmapImage(new Uri(path));
            Map = new System.Drawing.Bitmap(
            bitmapSource.PixelWidth, bitmapSource.PixelHeight,
            System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            // The file is drawn into Map and released at once, so no second bitmap is left behind
            // and Canvas.png is not held open.
            using (System.Drawing.Bitmap file = new System.Drawing.Bitmap(path))
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(Map))
            {
                g.DrawImage(file, 0, 0, Map.Width, Map.Height);
            }

            // One handler serves all three sliders, since it rebuilds the color from all three
            // slider values whichever one moved.
            RGBValue.TrR.MyColor_Event += new Control.TrColorBar.ColorEvent(TrR_MyColor_Event);
            RGBValue.TrG.MyColor_Event += new Control.TrColorBar.ColorEvent(TrR_MyColor_Event);
            RGBValue.TrB.MyColor_Event += new Control.TrColorBar.ColorEvent(TrR_MyColor_Event);
        }

        #region 获取背光绑定的颜色
        /// <summary>
        /// 绑定七彩颜色模式的颜色值
        /// </summary>
        public void GetSevenColorInProflie()
        {
            // The loop runs over the profile's color list, so MyListBorder must have at least as
            // many entries as CheckBokColorList.
            for (int i = 0; i < MainWindow.MainProfileEntity.Lightentity.CheckBokColorList.Count; i++)
            {
                diyColorControl1.MyListBorder[i].Background = new SolidColorBrush(MainWindow.MainProfileEntity.Lightentity.CheckBokColorList[i]);
            }
            // 滑条显示选中框的新颜色, 与点击颜色框时一样
            diyColorControl1_ColorChanged(diyColorControl1.SelectedBorder, EventArgs.Empty);
        }
        #endregion

        #region 数据绑定   

        /// <summary>
        /// Syncs the combo boxes with the profile, leaving CloseLight as it is.
        /// </summary>
        public void Bind()
        {
            ControlInit();
        }
        /// <summary>
        /// fg is stored before syncing so ControlInit can act on the value 90.
        /// </summary>
        public void Bind(int fg)
        {
            CloseLight = fg;
            ControlInit();
        }
        public void BindColor()
        {
            // DPILv 0 to 5 checks b1 to b6; any other level leaves every box as it was.
            switch (MainWindow.MainProfileEntity.MouseParameterEntity.DPILv)
            {
                case 0:
                    diyColorControl1.b1.IsChecked = true;
                    break;
                case 1:
                    diyColorControl1.b2.IsChecked = true;
                    break;
                case 2:
                    diyColorControl1.b3.IsChecked = true;
                    break;
                case 3:
                    diyColorControl1.b4.IsChecked = true;
                    break;
                case 4:
                    diyColorControl1.b5.IsChecked = true;
                    break;
                case 5:
                    diyColorControl1.b6.IsChecked = true;
                    break;
            }
        }
        public void ControlInit()
        {
            // Example: Bind(90) sets CloseLight to 90; here ColorMode becomes 5, the switch below
            // selects comMode index 4, and CloseLight resets so the next refresh uses the stored
            // mode.
            if (CloseLight == 90)
            {
                CloseLight = 0;
                MainWindow.MainProfileEntity.Lightentity.ColorMode = 5;
            }
            // ColorMode is one-based and comMode is zero-based: mode 3 selects index 2. Values
            // outside 1 to 5 leave the current selection.
            switch (MainWindow.MainProfileEntity.Lightentity.ColorMode)
            {
                case 1:
                    comMode.SelectedIndex = 0;
                    break;
                case 2:
                    comMode.SelectedIndex = 1;
                    break;
                case 3:
                    comMode.SelectedIndex = 2;
                    break;
                case 4:
                    comMode.SelectedIndex = 3;
                    break;
                case 5:
                    comMode.SelectedIndex = 4;
                    break;
            }
            // Brightness and speed are stored one-based, so a stored 1 selects the first item; the
            // save handler adds the one back. LEDNumber is stored zero-based and used directly.
            comLightBreather.SelectedIndex = MainWindow.MainProfileEntity.Lightentity.LightBright - 1;
            comBreatherFrame.SelectedIndex = MainWindow.MainProfileEntity.Lightentity.LightSpeed - 1;
            comLightColor.SelectedIndex = MainWindow.MainProfileEntity.Lightentity.LEDNumber;
        }
        #endregion

        #region 自定义颜色模式

        /// <summary>
        /// When set, the next mode change restores the color boxes saved in CopySCBList and clears
        /// the flag.
        /// </summary>
        public bool IsDraw = false;

        /// <summary>
        /// Handler for dragging thumb1: moves it by the drag delta, keeps it inside canvas1, and in
        /// mode index 1 takes the color under it.
        /// </summary>
        private void DragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            double X = System.Windows.Controls.Canvas.GetLeft(thumb1) + e.HorizontalChange;
            double Y = System.Windows.Controls.Canvas.GetTop(thumb1) + e.VerticalChange;
            // Clamp example with a 200-wide canvas and a 20-wide thumb: X of -4 becomes 0 and X of
            // 190 becomes 180, keeping the thumb inside the canvas.
            if (X < 0)
                X = 0;
            if (Y < 0)
                Y = 0;
            if ((X + thumb1.Width) >= canvas1.Width)
            {
                X = canvas1.Width - thumb1.Width;
            }
            if ((Y + thumb1.Height) >= canvas1.Height)
            {
                Y = canvas1.Height - thumb1.Height;
            }
            if (comMode.SelectedIndex == 1)
            {
                // The pixel is read 5 in from the thumb's top-left corner; GetPixel throws for a
                // point outside Map, so Map must cover the canvas area.
                System.Drawing.Color color = Map.GetPixel((int)X + 5, (int)Y + 5);
                diyColorControl1.SelectedBorder.Background = new SolidColorBrush(Color.FromArgb(color.A, color.R, color.G, color.B));
                // The sliders are moved to the picked values so they match the box.
                RGBValue.TrR.slider1.Value = color.R;
                RGBValue.TrG.slider1.Value = color.G;
                RGBValue.TrB.slider1.Value = color.B;
            }
            System.Windows.Controls.Canvas.SetLeft(thumb1, X);
            System.Windows.Controls.Canvas.SetTop(thumb1, Y);
        }
        private void canvas1_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Marked handled so the press does not bubble on to parent elements.
            e.Handled = true;
            Point p = Mouse.GetPosition(e.Source as FrameworkElement);
            // Clicks within 10 of the top or left edge are ignored; otherwise the thumb's corner
            // is placed 10 up and left of the pointer, and that same point is sampled from Map.
            if ((p.X > 10) && (p.Y > 10))
            {
                System.Windows.Controls.Canvas.SetLeft(thumb1, p.X - 10);
                System.Windows.Controls.Canvas.SetTop(thumb1, p.Y - 10);
                if (comMode.SelectedIndex == 1)
                {
                    System.Drawing.Color color = Map.GetPixel((int)p.X - 10, (int)p.Y - 10);
                    diyColorControl1.SelectedBorder.Background = new SolidColorBrush(Color.FromArgb(color.A, color.R, color.G, color.B));
                    RGBValue.TrR.slider1.Value = color.R;
                    RGBValue.TrG.slider1.Value = color.G;
                    RGBValue.TrB.slider1.Value = color.B;
                }
            }
        }
        /// <summary>
        /// Rebuilds an opaque color from the three slider values, each cast to byte, and paints the
        /// selected box with it; it does not check the mode.
        /// </summary>
        public void TrR_MyColor_Event()
        {
            System.Drawing.Color fcolor = System.Drawing.Color.FromArgb(255, (byte)RGBValue.TrR.slider1.Value, (byte)RGBValue.TrG.slider1.Value, (byte)RGBValue.TrB.slider1.Value);
            diyColorControl1.SelectedBorder.Background = new SolidColorBrush(
                    Color.FromArgb(fcolor.A, fcolor.R, fcolor.G, fcolor.B));
        }
        #endregion

        private void btnSave_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // LightByte layout written here: [1] mode, [2] speed, [3] brightness, [4] the value 90
            // for the fifth mode or 0 otherwise, [5] onward an RGB triple per color box, [26] LED
            // number. Speed and brightness are stored one-based.
            MainWindow.MainProfileEntity.Lightentity.LightByte[2] = (byte)(comBreatherFrame.SelectedIndex + 1);
            MainWindow.MainProfileEntity.Lightentity.LightByte[3] = (byte)(comLightBreather.SelectedIndex + 1);
            MainWindow.MainProfileEntity.Lightentity.LightByte[26] = (byte)comLightColor.SelectedIndex;
            // In the fifth mode LightByte[1] keeps whatever it held, and only the 90 in
            // LightByte[4] marks the mode.
            if (comMode.SelectedIndex == 4)
            {
                MainWindow.MainProfileEntity.Lightentity.LightByte[4] = 90;
            }
            else
            {
                MainWindow.MainProfileEntity.Lightentity.LightByte[1] = (byte)(comMode.SelectedIndex + 1);
                MainWindow.MainProfileEntity.Lightentity.LightByte[4] = 0;
            }
            // Each box i fills three bytes from 5 + 3i: box 0 uses 5 to 7, box 1 uses 8 to 10.
            // Colors pass through ChangeColorTodate before going into the bytes, while
            // CheckBokColorList keeps the raw colors.
            for (int i = 0; i < diyColorControl1.MyListBorder.Count; i++)
            {
                MainWindow.MainProfileEntity.Lightentity.CheckBokColorList[i] = ((SolidColorBrush)diyColorControl1.MyListBorder[i].Background).Color;
                MainWindow.MainProfileEntity.Lightentity.LightByte[(i * 3) + 5] = SendingDataClass.ChangeColorTodate(MainWindow.MainProfileEntity.Lightentity.CheckBokColorList[i].R);
                MainWindow.MainProfileEntity.Lightentity.LightByte[(i * 3) + 6] = SendingDataClass.ChangeColorTodate(MainWindow.MainProfileEntity.Lightentity.CheckBokColorList[i].G);
                MainWindow.MainProfileEntity.Lightentity.LightByte[(i * 3) + 7] = SendingDataClass.ChangeColorTodate(MainWindow.MainProfileEntity.Lightentity.CheckBokColorList[i].B);
            }
            // The profile fields are updated to match the bytes, so a later ControlInit shows the
            // saved state.
            MainWindow.MainProfileEntity.Lightentity.LightBright = (byte)(comLightBreather.SelectedIndex + 1);
            MainWindow.MainProfileEntity.Lightentity.LightSpeed = (byte)(comBreatherFrame.SelectedIndex + 1);
            MainWindow.MainProfileEntity.Lightentity.LEDNumber = (byte)(comLightColor.SelectedIndex);
            MainWindow.MainProfileEntity.Lightentity.ColorMode = (byte)(comMode.SelectedIndex + 1);

            // Sent to the device first, then stored under the active profile ID.
            SendingDataClass.SetLEDmode();
            KBSQLManage.UpdateLightData(MainWindow.IsUsingProfileID, MainWindow.MainProfileEntity.Lightentity);
        }

        /// <summary>
        /// The press is swallowed here, and the save runs on release in the matching
        /// PreviewMouseLeftButtonUp handler.
        /// </summary>
        private void btnSave_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void comMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Group selection is turned off before any mode switch.
            diyColorControl1.IsMulti = false;//先取消一组
            if (IsDraw)
            {
                IsDraw = false;
                CopyListSettingValue();
            }
            // Only index 1 enables the six box buttons and shows the swatches, canvas and sliders;
            // every other mode disables and hides them.
            if (comMode.SelectedIndex == 1)
            {
                diyColorControl1.b1.IsEnabled = true;
                diyColorControl1.b2.IsEnabled = true;
                diyColorControl1.b3.IsEnabled = true;
                diyColorControl1.b4.IsEnabled = true;
                diyColorControl1.b5.IsEnabled = true;
                diyColorControl1.b6.IsEnabled = true;

                txtBasicColor.Visibility = Visibility.Visible;
                txtDipTip.Visibility = Visibility.Visible;
                baseColorControl1.Visibility = Visibility.Visible;
                TextBlockbackcolor.Visibility = Visibility.Visible;
                diyColorControl1.Visibility = Visibility.Visible;
                canvas1.Visibility = Visibility.Visible;
                RGBValue.Visibility = Visibility.Visible;
            }
            else
            {
                diyColorControl1.b1.IsEnabled = false;
                diyColorControl1.b2.IsEnabled = false;
                diyColorControl1.b3.IsEnabled = false;
                diyColorControl1.b4.IsEnabled = false;
                diyColorControl1.b5.IsEnabled = false;
                diyColorControl1.b6.IsEnabled = false;
                txtBasicColor.Visibility = Visibility.Hidden;
                txtDipTip.Visibility = Visibility.Hidden;
                baseColorControl1.Visibility = Visibility.Hidden;
                TextBlockbackcolor.Visibility = Visibility.Hidden;
                diyColorControl1.Visibility = Visibility.Hidden;
                canvas1.Visibility = Visibility.Hidden;
                RGBValue.Visibility = Visibility.Hidden;
            }
        }

        private void baseColorControl1_ColorChanged(object sender, EventArgs e)
        {
            // Swatch picks apply only when the selected box is checked and the mode index is 1;
            // sender must be a Border with a SolidColorBrush background.
            if (diyColorControl1.SelectedBorder.IsChecked == true)
            {
                {
                    if (comMode.SelectedIndex == 1)
                    {
                        Border b = sender as Border;
                        // The box is given the swatch's own brush object, not a new one.
                        diyColorControl1.SelectedBorder.Background = b.Background;
                        Color fcolor = ((SolidColorBrush)b.Background).Color;
                        RGBValue.TrR.slider1.Value = fcolor.R;
                        RGBValue.TrG.slider1.Value = fcolor.G;
                        RGBValue.TrB.slider1.Value = fcolor.B;
                    }
                }
            }
        }

        private void btnReset_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }
        private void btnReset_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Selection goes back to the first box and the group index to 127 before the profile
            // is replaced.
            diyColorControl1.RadIndex = 0;
            diyColorControl1.MyListBorder[diyColorControl1.RadIndex].IsChecked = true;
            comMode.SelectedIndex = 0;
            comLightBreather.SelectedIndex = 0;
            diyColorControl1.MultiIndex = 127;
            // A fresh LightCommon gets default colors, default bytes and fixed settings; it must
            // be in place before GetSevenColorInProflie and ControlInit read it, and before it is
            // sent and stored.
            MainWindow.MainProfileEntity.Lightentity = new LightCommon();
            MainWindow.MainProfileEntity.Lightentity.CheckBokColorList = FunctionClass.GetCheckBoxDefaultColor();
            MainWindow.MainProfileEntity.Lightentity.LightByte = FunctionClass.GetDefaultLightByte();
            MainWindow.MainProfileEntity.Lightentity.ColorMode = 1;
            MainWindow.MainProfileEntity.Lightentity.LEDNumber = 5;
            MainWindow.MainProfileEntity.Lightentity.LightBright = 1;
            MainWindow.MainProfileEntity.Lightentity.LightSpeed = 1;
            MainWindow.MainProfileEntity.Lightentity.LEDOnOff = 0;
            GetSevenColorInProflie();
            ControlInit();
            SendingDataClass.SetLEDmode();
            KBSQLManage.UpdateLightData(MainWindow.IsUsingProfileID, MainWindow.MainProfileEntity.Lightentity);
        }
        #region 各个模式对应的方法

        public void SettingBoxValue()
        {
            // Seven RGB triples, read three at a time, one per box, so the loop covers at most
            // seven boxes.
            byte[] fb = new byte[] { 255, 0, 0, 255, 128, 0, 255, 255, 0, 0, 255, 0, 0, 255, 255, 128, 0, 255, 255, 255, 255 };
            int Activecount = 0;
            for (int i = 0; i < diyColorControl1.MyListBorder.Count; i++)
            {
                diyColorControl1.MyListBorder[i].Background = new SolidColorBrush(Color.FromArgb(255, fb[Activecount], fb[Activecount + 1], fb[Activecount + 2]));
                Activecount += 3;
            }
        }
        public void QICaiColor()
        {
            // Same layout as SettingBoxValue: seven triples. Before overwriting, each box's
            // current brush is saved in CopySCBList so CopyListSettingValue can put it back.
            byte[] fb = new byte[] { 255, 0, 0, 255, 0, 255, 0, 0, 255, 0, 255, 255, 0, 255, 0, 255, 255, 0, 255, 255, 255 };
            int Activecount = 0;
            // Cleared first so the saved list lines up with the box indexes.
            CopySCBList.Clear();
            for (int i = 0; i < diyColorControl1.MyListBorder.Count; i++)
            {
                //记录默认值
                CopySCBList.Add((SolidColorBrush)diyColorControl1.MyListBorder[i].Background);
                diyColorControl1.MyListBorder[i].Background = new SolidColorBrush(Color.FromArgb(255, fb[Activecount], fb[Activecount + 1], fb[Activecount + 2]));
                Activecount += 3;
            }
        }
        /// <summary>
        /// 写入记录
        /// </summary>
        public List<SolidColorBrush> CopySCBList = new List<SolidColorBrush>();
        /// <summary>
        /// 恢复记录值
        /// </summary>
        public void CopyListSettingValue()
        {
            // With nothing saved the boxes are left alone; otherwise CopySCBList must hold an
            // entry for every box.
            if (CopySCBList.Count > 0)
            {
                for (int i = 0; i < diyColorControl1.MyListBorder.Count; i++)
                {
                    diyColorControl1.MyListBorder[i].Background = CopySCBList[i];
                }
            }
        }
        #endregion

        private void diyColorControl1_ColorChanged(object sender, EventArgs e)
        {
            // Sender must be a CheckBox with a SolidColorBrush background; GetSevenColorInProflie
            // also calls this directly with the selected box.
            CheckBox cb = sender as CheckBox;
            Color fcolor = ((SolidColorBrush)cb.Background).Color;
            RGBValue.TrR.slider1.Value = fcolor.R;
            RGBValue.TrG.slider1.Value = fcolor.G;
            RGBValue.TrB.slider1.Value = fcolor.B;
        }
        #region 本地化
        public void SetLanAndTmage()
        {
            // Texts come from fixed indexes in the loaded language list; index 74 feeds two
            // labels.
            labEeff.Text = MyXml.liCurrentLan[60];
            Color1ModeName.Text = MyXml.liCurrentLan[61];
            Color2ModeName.Text = MyXml.liCurrentLan[62];
            Color3ModeName.Text = MyXml.liCurrentLan[63];
            Color4ModeName.Text = MyXml.liCurrentLan[64];

            labSpeel.Text = MyXml.liCurrentLan[65];
            TextSpeed1.Text = MyXml.liCurrentLan[66];
            TextSpeed2.Text = MyXml.liCurrentLan[67];
            TextSpeed3.Text = MyXml.liCurrentLan[68];

            labloopSpeel.Text = MyXml.liCurrentLan[69];
            TextBright1.Text = MyXml.liCurrentLan[70];
            TextBright2.Text = MyXml.liCurrentLan[71];
            TextBright3.Text = MyXml.liCurrentLan[72];

            labloopColor.Text = MyXml.liCurrentLan[74];
            TextBlockbackcolor.Text = MyXml.liCurrentLan[74];

            Color5ModeName.Text = MyXml.liCurrentLan[164];

            txtBasicColor.Text = MyXml.liCurrentLan[73];

            TextDPI1.Text = MyXml.liCurrentLan[165];
            TextDPI2.Text = MyXml.liCurrentLan[166];
            TextDPI3.Text = MyXml.liCurrentLan[167];
            TextDPI4.Text = MyXml.liCurrentLan[168];
            TextDPI5.Text = MyXml.liCurrentLan[169];
            TextDPI6.Text = MyXml.liCurrentLan[170];

            // Width changes run after the texts are set.
            SetFontPoint();
        }

        public void SetFontPoint()
        {
            // Only English widens the speed, brightness and mode combos to 160; other languages
            // keep the XAML widths.
            switch (MyXml.CurrentLan)
            {
                case "English":
                    comBreatherFrame.Width = 160;
                    comLightBreather.Width = comBreatherFrame.Width;
                    comMode.Width = comBreatherFrame.Width;
                    break;
                default:
                    break;
            }
        }
        #endregion

    }
}
