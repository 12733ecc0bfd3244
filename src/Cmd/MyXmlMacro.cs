using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using G90EVO.MainTab;

namespace G90EVO.Cmd
{
    /// <summary>
    /// 宏的导出与导入: one macro a file,
    /// &lt;Macro Name="" RepeateTime="" DelayType=""&gt; holding one &lt;Step&gt; per step with every
    /// LayerItem field as an attribute.
    /// </summary>
    public partial class MyXml
    {
        /// <summary>
        /// 导出宏: the name and delay type of the macro, the repeat count as the box shows it, and
        /// the steps the list shows.
        /// </summary>
        public void OutputMacro(string fileName, Macro macro, System.Windows.Controls.ListBox list, string repeatText)
        {
            XElement root = new XElement("Macro",
                new XAttribute("Name", macro.MacroName),
                new XAttribute("RepeateTime", repeatText),
                new XAttribute("DelayType", macro.DelayType));
            foreach (LayerItem item in list.Items)
            {
                root.Add(new XElement("Step",
                    new XAttribute("KeyValue", item.KeyValue),
                    new XAttribute("Content", item.Content),
                    new XAttribute("MyContent", item.MyContent),
                    new XAttribute("EventType", item.EventType),
                    new XAttribute("Num", item.Num),
                    new XAttribute("Delay", item.Delay),
                    new XAttribute("PointX", item.PointX),
                    new XAttribute("PointY", item.PointY)));
            }
            new XDocument(root).Save(fileName);
        }

        /// <summary>
        /// 导入宏: the file's macro becomes a new macro in target's list, stored (InportMacro saves
        /// it before selecting it, so the selection loads its steps from the database). False when
        /// the file holds no Macro with steps; a missing or malformed value throws, and nothing is
        /// changed until the whole file has been read. A name another macro has gets "_Copy_n".
        /// </summary>
        public bool InputMacro(string fileName, MacroMain target)
        {
            XElement root = XDocument.Load(fileName).Root;
            if (root.Name != "Macro")
            {
                return false;
            }
            List<LayerItem> steps = root.Elements("Step").Select(s => new LayerItem
            {
                KeyValue = (int)s.Attribute("KeyValue"),
                Content = s.Attribute("Content").Value,
                MyContent = s.Attribute("MyContent").Value,
                EventType = (int)s.Attribute("EventType"),
                Num = (int)s.Attribute("Num"),
                Delay = (int)s.Attribute("Delay"),
                PointX = (int)s.Attribute("PointX"),
                PointY = (int)s.Attribute("PointY")
            }).ToList();
            if (steps.Count == 0)
            {
                return false;
            }
            string name = root.Attribute("Name").Value;
            if (MacroMain.MarcoNamesList.Any(m => m.MacroName == name))
            {
                name = target.CopyMacroName(name);
            }
            Macro macro = new Macro
            {
                MacroName = name,
                Number = target.CopyNumber(1),
                MacroID = target.AddMacroID(),
                MacroType = 0,
                IsNewMacro = true,
                RepeateTime = (int)root.Attribute("RepeateTime"),
                DelayType = (bool)root.Attribute("DelayType")
            };

            // InportMacro gives the macro its own copy of the working list.
            MacroMain.MacroLayers.Clear();
            foreach (LayerItem step in steps)
            {
                MacroMain.MacroLayers.Add(step);
            }
            target.InportMacro(macro);
            return true;
        }
    }
}
