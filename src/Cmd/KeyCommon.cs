namespace G90EVO.Cmd
{
    /// <summary>
    /// One mouse button's assignment: the function (or macro) it carries and the label shown on it.
    /// </summary>
    public class KeyCommon
    {
        public enum CommonType
        {
            默认功能,
            鼠标功能,
            宏功能
        }

        /// <summary>The button number, 1 to 7.</summary>
        public int KeyID { get; set; }
        /// <summary>Index into FunctionClass.FunctionNameListMouse; -1 while the button carries a macro.</summary>
        public int FunctionID { get; set; }
        public string KeyText { get; set; }
        /// <summary>KeyMain binds the label under this name.</summary>
        public string KeyName => KeyText;
        public CommonType _commonType { get; set; }
        public bool IsSetting { get; set; }
        /// <summary>The four-byte device code of the function.</summary>
        public byte[] UsingByte { get; set; }
    }
}
