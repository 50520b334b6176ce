/*
 * Keeps one default clone of each importable AXISVM model item type, in the order the GUI lists
 * them, and lets callers fetch the template for a selected item type.
 */
using System.Collections.Generic;
using static GrassHopperToAxisVM.Structs;

namespace GrassHopperToAxisVM
{
    public static class ImportHandler
    {
        // desired order of item types on GUI
        private static readonly List<IAXISVMItem> _modelItemList = new List<IAXISVMItem>()
            {
                Structs.CrossSection.Default.Clone(),
                Structs.Material.Default.Clone(),
                Structs.AxXLAMPanel.Default.Clone(),
                Structs.AxSpringCharacteristics.Default.Clone(),
                Structs.AxReference.Default.Clone(),
                Structs.AxisPoint.Default.Clone() as Structs.AxisPoint,
                Structs.AxisLine.Default.Clone() as Structs.AxisLine,
                Structs.AxisDomain.Default.Clone() as Structs.AxisDomain,
                Structs.AxDiaphragm.Default.Clone(),
                Structs.AxEdgeConnection.Default.Clone(),
                Structs.AxLink.Default.Clone(),
                Structs.AxRigidBody.Default.Clone(),
            };

        public static List<IAXISVMItem> ModelItemList
        {
            get { return _modelItemList; }
        }

        public static IAXISVMItem GetByType(GHAxSelectItemType itemType)
        {
            // Find returns the first item whose SelectItemType matches, or null when none does.
            // The list is shared, so the returned item is not a fresh copy.
            IAXISVMItem item = _modelItemList.Find(x => x.SelectItemType == itemType);
            return (item != null) ? item : null;
        }
    }
}
