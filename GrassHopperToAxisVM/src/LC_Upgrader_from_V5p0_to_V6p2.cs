/*
 * Replaces a GH_LC_OBSOLETE_V5p0 component with a GH_LC_OBSOLETE_V7p2 component whose inputs are
 * spread over more slots. The fifteen old inputs land on new slots 0, 2, 3, 5 to 9 and 11 to 17,
 * while new slots 1, 4 and 10 get no wires and no copied mapping and keep their defaults. The same
 * index table appears twice: once in MigrateSources for wires and once in Upgrade for mappings,
 * and the two must agree or mappings land on the wrong inputs. After the copy the document's names
 * are synced with the canvas setting and the new component is expired.
 */
using System;
using System.Collections.Generic;
using Grasshopper;
using Grasshopper.Kernel;

namespace GrassHopperToAxisVM
{
  public class LC_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
{
private static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;            
/// <summary>
/// Static and shared across instances; it holds the document from the last Upgrade call.
/// </summary>
private static GH_Document currentDocument;                              

public DateTime Version => new DateTime(2023, 9, 17, 8, 0, 0);

/// <summary>
/// A new obsolete component is built on each read just to return its id.
/// </summary>
public Guid UpgradeFrom => new GH_LC_OBSOLETE_V5p0().ComponentGuid;      


public Guid UpgradeTo => new GH_LC_OBSOLETE_V7p2().ComponentGuid;

public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
{

IGH_Component sourceComponent = target as IGH_Component;               //Convert target to format identifiable by GH_Upgrade
// Stored in the old order so that entry k can be placed by the fixed table below.
var sourceMappings = new List<GH_DataMapping>();


foreach (var input in sourceComponent.Params.Input)
    sourceMappings.Add(input.DataMapping);

var outputMapping = sourceComponent.Params.Output[0].DataMapping;

// Template that receives the remapped wires before the swap.
var targetExample = new GH_LC_OBSOLETE_V7p2();

MigrateSources(sourceComponent, targetExample);

// Only output 0's recipients are moved; other outputs are not migrated here.
GH_UpgradeUtil.MigrateRecipients(sourceComponent.Params.Output[0], targetExample.Params.Output[0]);

GH_UpgradeUtil.ReplaceInputParameters(targetExample, sourceComponent);

GH_UpgradeUtil.ReplaceOutputParameters(targetExample, sourceComponent);

IGH_DocumentObject swappedComponent = SwapComponent(sourceComponent);

// The cast relies on UpgradeTo naming the same GH_LC_OBSOLETE_V7p2 type as the template.
var converterComponent = swappedComponent as GH_LC_OBSOLETE_V7p2;

// Fixed table instead of a loop because of the gaps; it reads sourceMappings[0] to [14], so the
// old component must have had at least 15 inputs.
converterComponent.Params.Input[0].DataMapping = sourceMappings[0];
// New slot 1 is skipped, so old 1 moves one place.
converterComponent.Params.Input[2].DataMapping = sourceMappings[1];
converterComponent.Params.Input[3].DataMapping = sourceMappings[2];
// New slot 4 is skipped, so from old 3 to old 7 the target is old index plus 2, e.g. old 7 goes to
// 9.
converterComponent.Params.Input[5].DataMapping = sourceMappings[3];
converterComponent.Params.Input[6].DataMapping = sourceMappings[4];
converterComponent.Params.Input[7].DataMapping = sourceMappings[5];
converterComponent.Params.Input[8].DataMapping = sourceMappings[6];
converterComponent.Params.Input[9].DataMapping = sourceMappings[7];
// New slot 10 is skipped, so from old 8 onward the target is old index plus 3, e.g. old 14 goes to
// 17.
converterComponent.Params.Input[11].DataMapping = sourceMappings[8];
converterComponent.Params.Input[12].DataMapping = sourceMappings[9];
converterComponent.Params.Input[13].DataMapping = sourceMappings[10];
converterComponent.Params.Input[14].DataMapping = sourceMappings[11];
converterComponent.Params.Input[15].DataMapping = sourceMappings[12];
converterComponent.Params.Input[16].DataMapping = sourceMappings[13];
// Highest slot written, so the new component needs at least 18 inputs.
converterComponent.Params.Input[17].DataMapping = sourceMappings[14];

converterComponent.Params.Output[0].DataMapping = outputMapping;

activeCanvas = Grasshopper.Instances.ActiveCanvas;
currentDocument = document;
if (Grasshopper.CentralSettings.CanvasFullNames)        
    currentDocument.ConvertNickNamesToFullNames();
else
    currentDocument.ConvertFullNamesToNickNames();

// Expires without triggering a new solve here.
swappedComponent.ExpireSolution(false);          
return swappedComponent;
}

/// <summary>
/// The wire table must match the mapping table in Upgrade entry for entry.
/// </summary>
private static void MigrateSources(IGH_Component source, IGH_Component target)
{
    GH_UpgradeUtil.MigrateSources(source.Params.Input[0], target.Params.Input[0]);
    // Old 1 goes to new 2, leaving new slot 1 unwired.
    GH_UpgradeUtil.MigrateSources(source.Params.Input[1], target.Params.Input[2]);
    GH_UpgradeUtil.MigrateSources(source.Params.Input[2], target.Params.Input[3]);
    // Old 3 goes to new 5, leaving new slot 4 unwired.
    GH_UpgradeUtil.MigrateSources(source.Params.Input[3], target.Params.Input[5]);
    GH_UpgradeUtil.MigrateSources(source.Params.Input[4], target.Params.Input[6]);
    GH_UpgradeUtil.MigrateSources(source.Params.Input[5], target.Params.Input[7]);
    GH_UpgradeUtil.MigrateSources(source.Params.Input[6], target.Params.Input[8]);
    GH_UpgradeUtil.MigrateSources(source.Params.Input[7], target.Params.Input[9]);
    // Old 8 goes to new 11, leaving new slot 10 unwired.
    GH_UpgradeUtil.MigrateSources(source.Params.Input[8], target.Params.Input[11]);
    GH_UpgradeUtil.MigrateSources(source.Params.Input[9], target.Params.Input[12]);
    GH_UpgradeUtil.MigrateSources(source.Params.Input[10], target.Params.Input[13]);
    GH_UpgradeUtil.MigrateSources(source.Params.Input[11], target.Params.Input[14]);
    GH_UpgradeUtil.MigrateSources(source.Params.Input[12], target.Params.Input[15]);
    GH_UpgradeUtil.MigrateSources(source.Params.Input[13], target.Params.Input[16]);
    GH_UpgradeUtil.MigrateSources(source.Params.Input[14], target.Params.Input[17]);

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
