/*
 * Replaces a GH_AxDomainHollowCore_OBSOLETE_V5p0 component with a GH_AxDomainHollowCore component
 * whose input list is two slots longer. Old inputs 0 to 12 keep their position, old inputs 13 and
 * 14 move to 15 and 16, and new inputs 13 and 14 get neither wires nor copied mappings. The wire
 * table in MigrateSources and the mapping loop in Upgrade encode the same shift, so they must
 * change together. After the copy, inputs 0 and 5 are forced to Graft. The document's names are
 * then synced with the canvas setting and the new component is expired.
 */
using System;
using System.Collections.Generic;
using Grasshopper;
using Grasshopper.Kernel;

namespace GrassHopperToAxisVM
{
    public class HollowDomain_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
{
private static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;            
/// <summary>
/// Static and shared by all instances; it keeps the document of the last Upgrade call.
/// </summary>
private static GH_Document currentDocument;                              

public DateTime Version => new DateTime(2023, 9, 17, 8, 0, 0);

public Guid UpgradeFrom => new GH_AxDomainHollowCore_OBSOLETE_V5p0().ComponentGuid;      


public Guid UpgradeTo => new GH_AxDomainHollowCore().ComponentGuid;

public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
{

IGH_Component sourceComponent = target as IGH_Component;            
// Recorded in the old order; the loop below applies the index shift when writing them back.
var sourceMappings = new List<GH_DataMapping>();


foreach (var input in sourceComponent.Params.Input)
    sourceMappings.Add(input.DataMapping);

var outputMapping = sourceComponent.Params.Output[0].DataMapping;

// Template that receives the shifted wires before the real component is swapped.
var targetExample = new GH_AxDomainHollowCore();

MigrateSources(sourceComponent, targetExample);

// Only output 0's recipients are moved.
GH_UpgradeUtil.MigrateRecipients(sourceComponent.Params.Output[0], targetExample.Params.Output[0]);

GH_UpgradeUtil.ReplaceInputParameters(targetExample, sourceComponent);

GH_UpgradeUtil.ReplaceOutputParameters(targetExample, sourceComponent);

IGH_DocumentObject swappedComponent = SwapComponent(sourceComponent);

// Works because UpgradeTo and the template are the same GH_AxDomainHollowCore type.
var converterComponent = swappedComponent as GH_AxDomainHollowCore;

// With 15 old inputs the highest write is slot 16, so the new component needs at least 17 inputs.
for (var i = 0; i < sourceMappings.Count; i++)
{
        // Old mappings from index 13 onward are written two slots later, e.g. old 13 goes to 15
        // and old 14 to 16.
        if (i > 12)
        {
            converterComponent.Params.Input[i+2].DataMapping = sourceMappings[i];
        }
        else
        {
            // Old inputs 0 to 12 keep their index; this leaves new slots 13 and 14 with their
            // default mappings.
            converterComponent.Params.Input[i].DataMapping = sourceMappings[i];
        }
}

// Runs after the copy loop, so Graft on inputs 0 and 5 replaces whatever mapping old inputs 0 and
// 5 carried.
converterComponent.Params.Input[0].DataMapping = GH_DataMapping.Graft;
converterComponent.Params.Input[5].DataMapping = GH_DataMapping.Graft;
converterComponent.Params.Output[0].DataMapping = outputMapping;

activeCanvas = Grasshopper.Instances.ActiveCanvas;
currentDocument = document;
if (Grasshopper.CentralSettings.CanvasFullNames)       
    currentDocument.ConvertNickNamesToFullNames();
else
    currentDocument.ConvertFullNamesToNickNames();

// Expires without starting a new solve.
swappedComponent.ExpireSolution(false);          
return swappedComponent;
}

/// <summary>
/// Pairs are listed explicitly instead of looped because of the two-slot gap, and this needs at
/// least 15 old inputs and 17 template inputs.
/// </summary>
private static void MigrateSources(IGH_Component source, IGH_Component target)
{
    GH_UpgradeUtil.MigrateSources(source.Params.Input[0], target.Params.Input[0]);
    GH_UpgradeUtil.MigrateSources(source.Params.Input[1], target.Params.Input[1]);
    GH_UpgradeUtil.MigrateSources(source.Params.Input[2], target.Params.Input[2]);
    GH_UpgradeUtil.MigrateSources(source.Params.Input[3], target.Params.Input[3]);
    GH_UpgradeUtil.MigrateSources(source.Params.Input[4], target.Params.Input[4]);
    GH_UpgradeUtil.MigrateSources(source.Params.Input[5], target.Params.Input[5]);
    GH_UpgradeUtil.MigrateSources(source.Params.Input[6], target.Params.Input[6]);
    GH_UpgradeUtil.MigrateSources(source.Params.Input[7], target.Params.Input[7]);
    GH_UpgradeUtil.MigrateSources(source.Params.Input[8], target.Params.Input[8]);
    GH_UpgradeUtil.MigrateSources(source.Params.Input[9], target.Params.Input[9]);
    GH_UpgradeUtil.MigrateSources(source.Params.Input[10], target.Params.Input[10]);
    GH_UpgradeUtil.MigrateSources(source.Params.Input[11], target.Params.Input[11]);
    GH_UpgradeUtil.MigrateSources(source.Params.Input[12], target.Params.Input[12]);
    // From here old index k wires to new index k + 2, e.g. old 14 to 16, matching the shift in the
    // mapping loop.
    GH_UpgradeUtil.MigrateSources(source.Params.Input[13], target.Params.Input[15]);
    GH_UpgradeUtil.MigrateSources(source.Params.Input[14], target.Params.Input[16]);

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
