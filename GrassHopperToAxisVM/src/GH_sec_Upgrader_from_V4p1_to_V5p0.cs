#region

using System;
using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;

#endregion

namespace GrassHopperToAxisVM
{
  /// <summary>
  /// Replaces the old section component, keeping only its output wiring; its inputs are not carried
  /// over.
  /// </summary>
  public class GH_sec_Upgrader_from_V4p1_to_V5p0 : IGH_UpgradeObject
  {
    private static GH_Canvas activeCanvas;
    private static GH_Document currentDocument;

    public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);
    /// <summary>
    /// The V4p2 section upgrader targets this same UpgradeTo component.
    /// </summary>
    public Guid UpgradeFrom => new Guid("f95d1e6f-f6f9-4004-b45a-c2ebb85011e3");
    public Guid UpgradeTo => new Guid("66269435-08e9-4e05-bc95-c58451408d0d");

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

    private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
    {
      // Swap components
      var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);

      if (newComponent == null) return null;
      return newComponent;
    }
  }
}
