#region

using System;
using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;

#endregion

namespace GrassHopperToAxisVM
{
  /// <summary>
  /// Upgrades the old SW component, merging three old thickness inputs into one new input.
  /// </summary>
  public class GH_SW_Upgrader_from_V4p1_to_V5p0 : IGH_UpgradeObject
  {
    private static GH_Canvas activeCanvas;
    private static GH_Document currentDocument;

    public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);
    public Guid UpgradeFrom => new Guid("cbba019f-a4e9-415c-8077-acb9fa65ceea");
    public Guid UpgradeTo => new Guid("24b9d217-cdb7-43f3-9126-d3035278549a");

    public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
    {
      // Instantiate source upgrade component
      var sourceComponent = target as IGH_Component;

      // Instantiate target upgrade component
      var targetComponent = new GH_SW_OBSOLETE_V5p0();

      // Migrate sources
      MigrateSources(sourceComponent, targetComponent);

      //########### Thickness Migration ##############
      // copy the original Thicknesses-port wires to the new Plate Thickness port
      var t_source = targetComponent; // new component
      // Wires from old inputs 1, 2 and 3 are all added to new input 1, so that input may end up
      // with several sources.
      var t_thicknesses = sourceComponent.Params.Input[1].Sources;
      foreach (var iGH_Param in t_thicknesses) t_source.Params.Input[1].AddSource(iGH_Param);
      var t_thicknesses_0 = sourceComponent.Params.Input[2].Sources;
      foreach (var iGH_Param in t_thicknesses_0) t_source.Params.Input[1].AddSource(iGH_Param);
      var t_thicknesses_1 = sourceComponent.Params.Input[3].Sources;
      foreach (var iGH_Param in t_thicknesses_1) t_source.Params.Input[1].AddSource(iGH_Param);
      //######################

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
    /// Index map old to new: 0 to 0 and 4 to 2; old inputs 1 to 3 are handled by the thickness
    /// merge in Upgrade.
    /// </summary>
    private static void MigrateSources(IGH_Component source, IGH_Component target)
    {
      GH_UpgradeUtil.MigrateSources(source.Params.Input[0], target.Params.Input[0]);
      GH_UpgradeUtil.MigrateSources(source.Params.Input[4], target.Params.Input[2]);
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
