using System.Collections.ObjectModel;

namespace G90EVO.Cmd
{
    /// <summary>The steps of one macro.</summary>
    public class MacroDatas
    {
        public ObservableCollection<LayerItem> MacroLayers { get; set; }

        public MacroDatas()
        {
            MacroLayers = new ObservableCollection<LayerItem>();
        }

        /// <summary>Copies the list, so later changes to the given one do not reach this macro.</summary>
        public MacroDatas(ObservableCollection<LayerItem> layers)
        {
            MacroLayers = new ObservableCollection<LayerItem>(layers);
        }
    }
}
