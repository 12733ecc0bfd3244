using System.ComponentModel;

namespace G90EVO.Cmd
{
    /// <summary>
    /// One macro step. EventType says what it is (a key, a mouse button, the wheel, a position),
    /// KeyValue which key or button, Delay the wait after it in milliseconds.
    /// </summary>
    public class LayerItem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private int num;
        private int delay;
        private string myContent;

        public int KeyValue { get; set; }
        public string Content { get; set; }
        public int EventType { get; set; }
        public int PointX { get; set; }
        public int PointY { get; set; }

        public int Num
        {
            get { return num; }
            set { num = value; OnPropertyChanged("Num"); }
        }

        public int Delay
        {
            get { return delay; }
            set { delay = value; OnPropertyChanged("Delay"); }
        }

        public string MyContent
        {
            get { return myContent; }
            set { myContent = value; OnPropertyChanged("MyContent"); }
        }

        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
