/*
 * Upgrades a component to V4p2 by swapping it for the component with the `UpgradeTo` id, using the
 * same plain-swap pattern and the same `Version` stamp as the material upgrader.
 */
using System;

using Grasshopper.Kernel;
using Grasshopper;

namespace GrassHopperToAxisVM
{
    public class GH_sec_Upgrader_from_V4p1_to_V4p2 : IGH_UpgradeObject
    {
        public DateTime Version => new DateTime(2021, 10, 7, 19, 0, 0);

        public Guid UpgradeFrom => new Guid("f95d1e6f-f6f9-4004-b45a-c2ebb85011e3");

        public Guid UpgradeTo => new Guid("42fee9e4-a157-4362-adef-3447f304531b");

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            // The cast gives null for a non-component target, and a null swap result is passed on
            // unchanged.
            var oldComponent = target as IGH_Component;
            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, this.UpgradeTo);
            if (newComponent == null) return null;

            
            return newComponent;
        }

    }
}
