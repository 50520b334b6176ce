using System.Collections.Generic;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Holds one cloned default instance per model item kind; the list order is the order item
    /// types appear on the GUI, so new kinds must be inserted where they should show.
    /// </summary>
    public static class ImportHandler
    {
        // desired order of item types on GUI
        private static readonly List<IAXISVMItem> _modelItemList = new List<IAXISVMItem>()
            {
                (IAXISVMItem)Structs.CrossSection.Default.Clone(),
                (IAXISVMItem)Structs.Material.Default.Clone(),
                (IAXISVMItem)Structs.AxXLAMPanel.Default.Clone(),
                (IAXISVMItem)Structs.AxSpringCharacteristics.Default.Clone(),
                (IAXISVMItem)Structs.AxReference.Default.Clone(),
                (IAXISVMItem)(Structs.AxisPoint.Default.Clone() as Structs.AxisPoint),
                (IAXISVMItem)(Structs.AxisLine.Default.Clone() as Structs.AxisLine),
                (IAXISVMItem)(Structs.AxisDomain.Default.Clone() as Structs.AxisDomain),
                (IAXISVMItem)Structs.AxDiaphragm.Default.Clone(),
                (IAXISVMItem)Structs.AxEdgeConnection.Default.Clone(),
                (IAXISVMItem)Structs.AxLink.Default.Clone(),
                (IAXISVMItem)Structs.AxRigidBody.Default.Clone(),
            };

        public static List<IAXISVMItem> ModelItemList
        {
            get { return _modelItemList; }
        }

        public static IAXISVMItem GetByType(GHAxSelectItemType itemType)
        {
            // Returns the first item whose SelectItemType matches, or null when no kind in the
            // list has that type.
            IAXISVMItem item = _modelItemList.Find(x => x.SelectItemType == itemType);
            return (item != null) ? item : null;
        }
    }
}
