/*
 * Upgrades an obsolete object in a Grasshopper document by swapping it, through
 * GH_UpgradeUtil.SwapComponents alone, for the object registered under the UpgradeTo id.
 */
#region

using System;
using Grasshopper.Kernel;

#endregion

namespace GrassHopperToAxisVM
{
  public class MaterialParameter_Upgrader_from_V4p1_to_V5p0 : IGH_UpgradeObject
  {
    // Upgrader version
    public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);
    // Source ObsoleteParameter
    public Guid UpgradeFrom => new Guid("08ed08ea-a439-4a64-91e4-92000a3d5f66");
    // The new version
    public Guid UpgradeTo => new Guid("6f78614b-8d70-42e2-a558-15d110359b40");

    public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
    {
      var target2 = target as IGH_Component;

      // The replacement is found by the UpgradeTo id, so that id must match an object the plug-in
      // registers.
      var newComponent = GH_UpgradeUtil.SwapComponents(target2, UpgradeTo);
      if (newComponent == null) return null;

      return newComponent;
    }
  }
}
