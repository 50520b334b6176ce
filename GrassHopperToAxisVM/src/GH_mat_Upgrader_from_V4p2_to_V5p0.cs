#region

using System;
using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;

#endregion

namespace GrassHopperToAxisVM
{
  /// <summary>
  /// The class name says V4p2 while the file name says V4p1; it upgrades the old mat component by
  /// keeping only its output wiring.
  /// </summary>
  public class GH_mat_Upgrader_from_V4p2_to_V5p0 : IGH_UpgradeObject
  {
    private static GH_Canvas activeCanvas;
    private static GH_Document currentDocument;

    // Upgrader version
    public DateTime Version => new DateTime(2021, 10, 21, 20, 0, 0);
    // Source ObsoleteComponent
    public Guid UpgradeFrom => new Guid("24192f27-bb27-44ce-a847-beb78b8d97d4");
    // The new version
    public Guid UpgradeTo => new GH_mat_OBSOLETE_V8p0().ComponentGuid;

    /// <summary>
    /// No input wires are migrated; the user re-selects materials, as the sender panel says.
    /// </summary>
    public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
    {
      // Instantiate source upgrade component
      var sourceComponent = target as IGH_Component;

      // Instantiate target upgrade component
      var targetComponent = new GH_mat_OBSOLETE_V8p0();


      // Associate users and routes with new components
      GH_UpgradeUtil.MigrateRecipients(sourceComponent.Params.Output[0], targetComponent.Params.Output[0]);

      // Replace the output property
      GH_UpgradeUtil.ReplaceOutputParameters(targetComponent, sourceComponent);

      // Finally, remove source components and add target components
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

      // May be null when the swap fails, in which case ExpireSolution above has already thrown.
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
