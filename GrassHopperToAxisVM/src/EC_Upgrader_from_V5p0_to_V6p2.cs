/*
 * Swaps a GH_EC_OBSOLETE_V5p0 component for a GH_EC component and keeps its connections and data
 * mappings. Upgrade saves the flatten/graft mapping of each old input and of the first output. It
 * moves the wires onto a template GH_EC and swaps the real component through UpgradeTo. It then
 * restores the saved mappings by position. Finally it converts the document's names to the canvas
 * setting and expires the result without recomputing.
 */
using System;
using System.Collections.Generic;
using Grasshopper;
using Grasshopper.Kernel;

namespace GrassHopperToAxisVM
{
  public class EC_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
{
private static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;            
/// <summary>
/// Static, so it is shared by every instance and outlives the Upgrade call that set it.
/// </summary>
private static GH_Document currentDocument;                              

public DateTime Version => new DateTime(2023, 9, 17, 8, 0, 0);

/// <summary>
/// A throwaway component is created on every read just to supply its id.
/// </summary>
public Guid UpgradeFrom => new GH_EC_OBSOLETE_V5p0().ComponentGuid;      


public Guid UpgradeTo => new GH_EC().ComponentGuid;

public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
{

IGH_Component sourceComponent = target as IGH_Component;             
// Saved up front because the swapped-in component comes with its own default mappings.
var sourceMappings = new List<GH_DataMapping>();


foreach (var input in sourceComponent.Params.Input)
    sourceMappings.Add(input.DataMapping);

var outputMapping = sourceComponent.Params.Output[0].DataMapping;

var targetExample = new GH_EC();

MigrateSources(sourceComponent, targetExample);

// Only output 0 is migrated; any further outputs get no recipients moved here.
GH_UpgradeUtil.MigrateRecipients(sourceComponent.Params.Output[0], targetExample.Params.Output[0]);

GH_UpgradeUtil.ReplaceInputParameters(targetExample, sourceComponent);

GH_UpgradeUtil.ReplaceOutputParameters(targetExample, sourceComponent);

IGH_DocumentObject swappedComponent = SwapComponent(sourceComponent);

// Works because UpgradeTo and the template type are both GH_EC.
var converterComponent = swappedComponent as GH_EC;

// Writes input i of the new component for each old input i, so the new component needs at least as
// many inputs.
for (var i = 0; i < sourceMappings.Count; i++)
{
    converterComponent.Params.Input[i].DataMapping = sourceMappings[i];
}

converterComponent.Params.Output[0].DataMapping = outputMapping;

activeCanvas = Grasshopper.Instances.ActiveCanvas;
currentDocument = document;
if (Grasshopper.CentralSettings.CanvasFullNames)
    currentDocument.ConvertNickNamesToFullNames();
else
    currentDocument.ConvertFullNamesToNickNames();

swappedComponent.ExpireSolution(false);
return swappedComponent;
}

private static void MigrateSources(IGH_Component source, IGH_Component target)
{

// Index-for-index pairing bounded by the source count.
for (var i = 0; i < source.Params.Input.Count; i++)
{
    GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
}

}

private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
{

var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);

if (newComponent is null)
    return null;

return newComponent;
}
}
}
