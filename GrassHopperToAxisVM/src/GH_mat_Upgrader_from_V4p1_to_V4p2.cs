/*
 * Upgrades a component to V4p2 by swapping it, through `GH_UpgradeUtil.SwapComponents`, for the
 * component with the `UpgradeTo` id, under an earlier `Version` stamp than the V5p0 upgraders.
 */
using System;

using Grasshopper.Kernel;
using Grasshopper;

namespace GrassHopperToAxisVM
{
    public class GH_mat_Upgrader_from_V4p1_to_V4p2 : IGH_UpgradeObject
    {
        public DateTime Version => new DateTime(2021, 10, 7, 19, 0, 0);

        public Guid UpgradeFrom => new Guid("85a20d72-92f1-42a2-bae7-ca466793a37e");

        public Guid UpgradeTo => new Guid("24192f27-bb27-44ce-a847-beb78b8d97d4");

        /// <summary>
        /// A target that is not an `IGH_Component` becomes null before the swap, and a failed swap
        /// returns null.
        /// </summary>
        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var oldComponent = target as IGH_Component;
            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, this.UpgradeTo);
            if (newComponent == null) return null;

            
            return newComponent;
        }

    }
}
