#region

using System;
using System.Drawing;
using System.Text;
using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;

#endregion

namespace GrassHopperToAxisVM
{
  /// <summary>
  /// Same steps as the V4p1 sender upgrader, but it re-reads the canvas before converting names.
  /// </summary>
  public class GrasshopperToAxisVMComponent_Upgrader_from_V4p2_to_V5p0 : IGH_UpgradeObject
  {
    private static GH_Canvas activeCanvas;
    private static GH_Document currentDocument;

    public DateTime Version => new DateTime(2021, 10, 21, 20, 0, 0);
    public Guid UpgradeFrom => new Guid("92640c28-0d9d-4679-b2ce-83fc7234e1c6");
    /// <summary>
    /// Same target as the V4p1 sender upgrader; the NS upgrader searches for this Guid.
    /// </summary>
    public Guid UpgradeTo => new Guid("1ba84995-75cc-4f9d-9871-b5aaaf9aa898");


    /// <summary>
    /// An instance field, created anew for each upgraded component.
    /// </summary>
    public GH_Panel newPanel = new GH_Panel();

    public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
    {
      // Instantiate source upgrade component
      var sourceComponent = target as IGH_Component;


      // Instantiate target upgrade component
      var targetComponent = new GrassHopperToAxisVMComponent_OBSOLETE_V5p0();


      // Migrate sources
      MigrateSources(sourceComponent, targetComponent);

      // Replace the input and output properties
      GH_UpgradeUtil.ReplaceInputParameters(targetComponent, sourceComponent);
      // Done after MigrateSources so the rewired inputs carry over to the swapped component.
      GH_UpgradeUtil.ReplaceOutputParameters(targetComponent, sourceComponent);

      // Finally: Remove source component and add target component
      var newComponent = SwapComponent(sourceComponent);


      //++++ Start V5 Migration Steps ++++

      // Get the current canvas and instantiate the current document
      activeCanvas = Instances.ActiveCanvas;
      // The panel goes into the document being upgraded.
      currentDocument = document;

      // Add a panel in order to add informative remarks after the update
      newPanel = new GH_Panel();
      currentDocument.AddObject(newPanel, false);
      // The panel text is only guidance for the user and does not change any wiring.
      var stringToFollow = new StringBuilder();
      stringToFollow.Append("********************************************\n")
        .Append("******* After Upgrade components... ********\n")
        .Append("********************************************\n")
        .Append("\nThese actions may be necessary after the upgrade process:\n")
        .Append("1) Re-select AXISVM Materials and Cross-Sections.\n")
        .Append("2) Set the LineType input of AXISVM Line and AXISVM Mesh components (default: beam).\n")
        .Append("3) Connect the appropriate AXISVM Point into the AXISVM Nodal Support.\n")
        .Append("4) Connect the AXISVM Supports component to the GrasshopperToAXISVM sender component.\n")
        .Append("5) Set the Flatten, Graft etc. modifiers on each AXISVM component again.\n")
        .Append("6) Replace the parameters (data containers) by hand.\n\n")
        .Append("For background information and more hints read the add-on manual.");
      // Set before positioning so the panel's bounds are computed from its text.
      newPanel.SetUserText(stringToFollow.ToString());

      // Cast the new component to GH_Component in order to use the Grasshopper native methods
      var newSenderComponent = newComponent as GH_Component;
      // Set the correct position of the panel
      SetComponentPosition(newSenderComponent, newPanel);


      // Try to get the current canvas again -> potentially updated from AddObject commands
      // before the new components were being placed at the correct aligned coordinates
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

      return newComponent;
    }

    /// <summary>
    /// Slot letters a to h follow the new order; e.g. old input 7 goes to new input 0 (a) and old
    /// input 2 to new input 4 (e).
    /// </summary>
    private static void MigrateSources(IGH_Component source, IGH_Component target)
    {
      GH_UpgradeUtil.MigrateSources(source.Params.Input[0], target.Params.Input[1]); // b
      GH_UpgradeUtil.MigrateSources(source.Params.Input[1], target.Params.Input[2]); // c
      GH_UpgradeUtil.MigrateSources(source.Params.Input[2], target.Params.Input[4]); // e
      GH_UpgradeUtil.MigrateSources(source.Params.Input[3], target.Params.Input[5]); // f
      GH_UpgradeUtil.MigrateSources(source.Params.Input[4], target.Params.Input[3]); // d
      GH_UpgradeUtil.MigrateSources(source.Params.Input[5], target.Params.Input[6]); // g
      GH_UpgradeUtil.MigrateSources(source.Params.Input[6], target.Params.Input[7]); // h
      GH_UpgradeUtil.MigrateSources(source.Params.Input[7], target.Params.Input[0]); // a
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

    /// <summary>
    /// Enlarges the panel and moves it above the sender, aligned with the sender's left edge.
    /// </summary>
    private void SetComponentPosition(GH_Component newSenderComponent, GH_Panel newPanel)
    {
      // This is necessary for the bounds and pivot to be set correctly
      newPanel.ExpireSolution(true);


      // Set new bounds
      var panelHeight = newPanel.Attributes.Bounds.Height;
      // Measured after the first expire so the values reflect the panel's computed layout.
      var panelWidth = newPanel.Attributes.Bounds.Width;

      // Set large width
      var newBounds = new RectangleF(0, 0, panelWidth * 4, panelHeight * 2);
      // Four times as wide and twice as tall as the original; e.g. 100x20 becomes 400x40.
      newPanel.Attributes.Bounds = newBounds;


      // Set the new pivot points for the panel
      var newXPivot = newSenderComponent.Attributes.Bounds.Left;
      var newYPivot = newSenderComponent.Attributes.Bounds.Top;

      // Offsets by three original heights plus 30; e.g. height 20 lifts it 90 units above the
      // sender top.
      newPanel.Attributes.Pivot = new PointF(newXPivot, newYPivot - panelHeight * 3 - 30);

      // Position has changed so expire the solution again
      newPanel.ExpireSolution(true);
    }
  }
}
