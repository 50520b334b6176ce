#region

using System;
using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;

#endregion

namespace GrassHopperToAxisVM
{
  /// <summary>
  /// Upgrades the V4p2 section component to the same target as the V4p1 section upgrader, keeping
  /// only its output wiring.
  /// </summary>
  public class GH_sec_Upgrader_from_V4p2_to_V5p0 : IGH_UpgradeObject
  {
    private static GH_Canvas activeCanvas;
    private static GH_Document currentDocument;

    public DateTime Version => new DateTime(2021, 10, 21, 20, 0, 0);
    public Guid UpgradeFrom => new Guid("42fee9e4-a157-4362-adef-3447f304531b");
    /// <summary>
    /// Shared with GH_sec_Upgrader_from_V4p1_to_V5p0.
    /// </summary>
    public Guid UpgradeTo => new Guid("66269435-08e9-4e05-bc95-c58451408d0d");

    /// <summary>
    /// Input wires are dropped; only output recipients migrate.
    /// </summary>
    public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
    {
      // Instantiate source upgrade component
      var sourceComponent = target as IGH_Component;

      // Instantiate target upgrade component
      var targetComponent = new GH_sec_OBSOLETE_V5p0();


      // Recipients are on the output parameter
      GH_UpgradeUtil.MigrateRecipients(sourceComponent.Params.Output[0], targetComponent.Params.Output[0]);

      // Replace the output properties
      GH_UpgradeUtil.ReplaceOutputParameters(targetComponent, sourceComponent);

      // Finally: Remove source component and add target component
      var newComponent = SwapComponent(sourceComponent);


      //++++ Start V5 Migration Steps ++++

      // Get the current canvas and instantiate the current document
      activeCanvas = Instances.ActiveCanvas;
      // Names are converted in the document being upgraded.
      currentDocument = document;

      // Adjust the canvas (component) templates according to the value of the CanvasFullNames
      if (CentralSettings.CanvasFullNames)
        currentDocument.ConvertNickNamesToFullNames();
      else
        currentDocument.ConvertFullNamesToNickNames();

      // As in the original source, let's expire the source again.
      newComponent.ExpireSolution(false);

      // May be null when the swap fails, in which case the ExpireSolution call above has already
      // thrown.
      return newComponent;
    }

    /// <summary>
    /// Returns null when the swap to UpgradeTo fails.
    /// </summary>
    private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
    {
      // Swap components
      var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);

      if (newComponent == null) return null;
      return newComponent;
    }
  }
}
