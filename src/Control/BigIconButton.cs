namespace G90EVO.Control
{
    /// <summary>
    /// 高级设置页的大图标按钮: an imageButton (caption and click) of tile size
    /// </summary>
    public class BigIconButton : BrivoLor.imageButton
    {
        public BigIconButton()
        {
            this.Width = 120;
            this.Height = 80;
            this.Margin = new System.Windows.Thickness(4);
        }
    }
}
