#region

using System;
using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;

#endregion

namespace GrassHopperToAxisVM
{
  /// <summary>
  /// Grasshopper finds this upgrader by UpgradeFrom and replaces each matching component with the
  /// one registered under UpgradeTo, then adds a Node Support and a Supports component after it.
  /// </summary>
  public class GH_NS_Upgrader_from_V4p1_to_V5p0 : IGH_UpgradeObject
  {
    /// <summary>
    /// Static, so every instance shares them; they are reassigned on each Upgrade call before use.
    /// </summary>
    private static GH_Canvas activeCanvas;
    private static GH_Document currentDocument;

    public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);
    public Guid UpgradeFrom => new Guid("63cfefc2-150a-4b3c-ae37-eb98c0a01468");
    public Guid UpgradeTo => new Guid("31a01012-7ff8-44d0-ad7d-0ec4a3b70193");

    public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
    {
      // Instantiate source upgrade component
      var sourceComponent = target as IGH_Component;

      // Instantiate target upgrade component
      var targetComponent = new GH_XYZXXYYZZ();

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
      // The document being upgraded, which need not be the one shown on the canvas.
      currentDocument = document;

      // Cast the new component to GH_Component in order to use the Grasshopper native methods
      var newGHComponent = newComponent as GH_Component;

      // Add new components to canvas (horizontal component positions will be set after solution expires)
      newNodeSupportComponent = new GH_NS();
      newSupportsComponent = new GH_Supports();
      currentDocument.AddObject(newNodeSupportComponent, false);
      // Both support components are instance fields, created anew for each upgraded component.
      currentDocument.AddObject(newSupportsComponent, false);

      // Find AXISVM Sender component
      var senderComponent = currentDocument.FindComponent(new Guid("1ba84995-75cc-4f9d-9871-b5aaaf9aa898"));
      // Store reference to node support source component
      var sourceGHComponent = sourceComponent as GH_Component;

      // Connect node support sockets with the new Node Support comp.
      newNodeSupportComponent.Params.Input[1].AddSource(newGHComponent.Params.Output[0]);

      // Connect the new Node Supports component with the new Supports component
      newSupportsComponent.Params.Input[0].AddSource(newNodeSupportComponent.Params.Output[0]);


      // If found connect the new Supports component with the sender component (if found)
      senderComponent?.Params.Input[9].AddSource(newSupportsComponent.Params.Output[0]);

      // Set component positions
      SetComponentPosition(newGHComponent, newNodeSupportComponent, 1);
      SetComponentPosition(newNodeSupportComponent, newSupportsComponent, 0);

      // Try to get the current canvas again -> potentially updated from AddObject commands
      // before the new components were being placed at the correct aligned coordinates
      activeCanvas = Instances.ActiveCanvas;
      currentDocument = document;

      // Adjust the canvas (component) templates according to the value of the CanvasFullNames
      if (CentralSettings.CanvasFullNames)
        currentDocument.ConvertNickNamesToFullNames();
      else
        currentDocument.ConvertFullNamesToNickNames();


      // As in the original source, let's expire the source again.
      newComponent.ExpireSolution(false);

      // Returns the swapped component, which may be null when SwapComponent fails; the earlier
      // cast and AddSource calls already depend on it.
      return newComponent;
    }


    /// <summary>
    /// Copies wires input by input at equal indexes, so the target must have at least as many
    /// inputs as the source.
    /// </summary>
    private static void MigrateSources(IGH_Component source, IGH_Component target)
    {
      for (var i = 0; i < source.Params.Input.Count; i++)
      {
        GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
      }
    }

    /// <summary>
    /// Returns null when GH_UpgradeUtil cannot swap to the UpgradeTo component.
    /// </summary>
    private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
    {
      // Swap components
      var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
      if (newComponent == null) return null;
      return newComponent;
    }

    /// <summary>
    /// Places componentToSet to the right of referenceComponent so its input at inputIndex lines up
    /// with the reference's first output.
    /// </summary>
    private void SetComponentPosition(GH_Component referenceComponent, GH_Component componentToSet, int inputIndex)
    {
      // This is necessary for the bounds and pivot to be set correctly
      componentToSet.ExpireSolution(true);


      // Calculate the delta of the sockets' relative distance
      var relativePivotToGripDelta = componentToSet.Attributes.Pivot.X - componentToSet.Attributes.InputGrip.X;

      // Vertical offset of the chosen input grip from the component's top input grip; subtracting
      // it aligns that input with the reference output.
      var relativeInputParamHeight = componentToSet.Params.Input[inputIndex].Attributes.InputGrip.Y -
                                     componentToSet.Attributes.InputGrip.Y;

      // Set the X pivot of the component
      var newXPivot = referenceComponent.Attributes.Bounds.Right + relativePivotToGripDelta + 160;

      // Set the Y pivot of the component
      var newYPivot = referenceComponent.Params.Output[0].Attributes.OutputGrip.Y - relativeInputParamHeight;


      // Set the new pivot points for the component
      componentToSet.Attributes.Pivot = new System.Drawing.PointF(newXPivot, newYPivot);

      // Position has changed so expire the solution again
      componentToSet.ExpireSolution(true);
    }

    public GH_NS newNodeSupportComponent = new GH_NS();
    public GH_Supports newSupportsComponent = new GH_Supports();
  }
}
