#region

using System;
using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;

#endregion

namespace GrassHopperToAxisVM
{
  /// <summary>
  /// Upgrades the old domain component, remapping its inputs to new indexes (see MigrateSources).
  /// </summary>
  public class GH_SimpleDomain_Upgrader_from_V4p1_to_V5p0 : IGH_UpgradeObject
  {
    private static GH_Canvas activeCanvas;
    private static GH_Document currentDocument;

    public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);
    public Guid UpgradeFrom => new Guid("35776b7e-87d7-4974-b6f1-4d3399532546");
    public Guid UpgradeTo => new Guid("9b656a06-af4f-425a-93ba-331e388e3694");

    /// <summary>
    /// Relies on the target being a component with at least six inputs and one output.
    /// </summary>
    public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
    {
      // Instantiate source upgrade component
      var sourceComponent = target as IGH_Component;

      // Instantiate target upgrade component
      var targetComponent = new GH_AxDomain();

      // Migrate sources
      MigrateSources(sourceComponent, targetComponent);

      // Recipients are on the output parameter
      GH_UpgradeUtil.MigrateRecipients(sourceComponent.Params.Output[0], targetComponent.Params.Output[0]);

      // Replace the input and output properties
      GH_UpgradeUtil.ReplaceInputParameters(targetComponent, sourceComponent);
      GH_UpgradeUtil.ReplaceOutputParameters(targetComponent, sourceComponent);

      // Finally: Remove source component and add target component
      var newComponent = SwapComponent(sourceComponent);


      //++++ Start V5 Migration Steps ++++

      // Get the current canvas and instantiate the current document
      activeCanvas = Instances.ActiveCanvas;
      // Use the document passed to the upgrade, which need not be the one shown on the canvas.
      currentDocument = document;

      // Adjust the canvas (component) templates according to the value of the CanvasFullNames
      if (CentralSettings.CanvasFullNames)
        currentDocument.ConvertNickNamesToFullNames();
      else
        currentDocument.ConvertFullNamesToNickNames();

      // As in the original source, let's expire the source again.
      newComponent.ExpireSolution(false);

      return newComponent;
    }


    /// <summary>
    /// Index map old to new: 0 to 0, 1 to 2, 2 to 3, 5 to 5; wires on old inputs 3 and 4 are not
    /// carried over.
    /// </summary>
    private static void MigrateSources(IGH_Component source, IGH_Component target)
    {
      GH_UpgradeUtil.MigrateSources(source.Params.Input[0], target.Params.Input[0]);
      GH_UpgradeUtil.MigrateSources(source.Params.Input[1], target.Params.Input[2]);
      GH_UpgradeUtil.MigrateSources(source.Params.Input[2], target.Params.Input[3]);
      GH_UpgradeUtil.MigrateSources(source.Params.Input[5], target.Params.Input[5]);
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
