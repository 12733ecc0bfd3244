using System.ComponentModel;

namespace G90EVO.Cmd
{
    /// <summary>
    /// One stored macro. IsNewMacro is true until its steps are first saved; RepeateTime is the
    /// repeat count; DelayType true records the delays between steps.
    /// </summary>
    public class Macro : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private string macroName;

        public string MacroName
        {
            get { return macroName; }
            set { macroName = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("MacroName")); }
        }

        public int Number { get; set; }
        public int MacroID { get; set; }
        public int MacroType { get; set; }
        public bool IsNewMacro { get; set; }
        public int RepeateTime { get; set; }
        public bool DelayType { get; set; }
        public MacroDatas MacroItemData { get; set; }
    }
}
