// Stand-in for the AxisVM application (a COM server that cannot run here): the CLT panels of a model.
using System;

namespace AxisVM.Standin
{
    /// <summary>
    /// Each panel is a named item: one from the catalog is named "Manufacturer Name" and its Args
    /// are (Manufacturer, Name); one from layers keeps its name and its Args are (Name, LayerThicknesses).
    /// </summary>
    public partial class StandinXLAMpanels
    {
        public override int AddFromCatalog(string Manufacturer, string Name) => StdAddNamed("AddFromCatalog", Manufacturer + " " + Name, Manufacturer, Name);

        public override int Add(string Name, ref Array LayerThicknesses) => StdAddNamed("Add", Name, Name, LayerThicknesses);

        /// <summary>The layers a panel was added with (none for a catalog panel: the catalog holds no layers).</summary>
        public override int GetLayerThicknesses(int Index, ref Array LayerThicknesses)
        {
            LayerThicknesses = StdItemAt(Index)?.Args?[1] as Array ?? new double[0];
            return 1;
        }
    }
}
