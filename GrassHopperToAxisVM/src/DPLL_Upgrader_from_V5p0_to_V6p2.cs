/*
 * Replaces a GH_DPLL_OBSOLETE_V5p0 component on the canvas with a GH_DPLL_OBSOLETE_V7p2 component
 * and keeps its wiring and data mappings. Upgrade first records the flatten/graft mapping of every
 * old input and of the first output. It then moves wires onto a throwaway instance of the new type
 * and swaps the real component through UpgradeTo. The recorded mappings are written back by index.
 * Last, it brings the whole document's names in line with the canvas naming setting and expires
 * the new component.
 */
using System;
using System.Collections.Generic;
using Grasshopper;
using Grasshopper.Kernel;

namespace GrassHopperToAxisVM
{
    public class DPLL_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
{
private static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;            //Selection of Canvas (Grasshopper-interface)
/// <summary>
/// Static, so every instance of this upgrader shares it; after Upgrade returns it still holds the
/// document from the last call.
/// </summary>
private static GH_Document currentDocument;                              //Grasshopper's current (open) Document/file

/// <summary>
/// Version in which this upgrader was created.
/// </summary>
public DateTime Version => new DateTime(2023, 9, 17, 8, 0, 0);


/// <summary>
/// A new component is built each time this is read, only to get its id.
/// </summary>
public Guid UpgradeFrom => new GH_DPLL_OBSOLETE_V5p0().ComponentGuid;       //Returns Guid of original component


public Guid UpgradeTo => new GH_DPLL_OBSOLETE_V7p2().ComponentGuid;

public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
{

IGH_Component sourceComponent = target as IGH_Component;               //Convert target to format identifiable by GH_Upgrade
// Mappings are captured before any wire is moved or any component swapped, in input order, so
// entry i matches input i of the new component.
var sourceMappings = new List<GH_DataMapping>();


foreach (var input in sourceComponent.Params.Input)
    sourceMappings.Add(input.DataMapping);

var outputMapping = sourceComponent.Params.Output[0].DataMapping;

// Template of the new type that receives the migrated sources and recipients before the real swap.
var targetExample = new GH_DPLL_OBSOLETE_V7p2();

MigrateSources(sourceComponent, targetExample);

// Only the first output is carried over, so both components need at least one output.
GH_UpgradeUtil.MigrateRecipients(sourceComponent.Params.Output[0], targetExample.Params.Output[0]);

GH_UpgradeUtil.ReplaceInputParameters(targetExample, sourceComponent);

GH_UpgradeUtil.ReplaceOutputParameters(targetExample, sourceComponent);

// SwapComponent swaps to UpgradeTo, so the cast below works only while UpgradeTo and the template
// type are the same type.
IGH_DocumentObject swappedComponent = SwapComponent(sourceComponent);

var converterComponent = swappedComponent as GH_DPLL_OBSOLETE_V7p2;

// Index-for-index copy; the new component needs at least as many inputs as the old one, or
// indexing throws.
for (var i = 0; i < sourceMappings.Count; i++)
{
    converterComponent.Params.Input[i].DataMapping = sourceMappings[i];
}

converterComponent.Params.Output[0].DataMapping = outputMapping;

activeCanvas = Grasshopper.Instances.ActiveCanvas;
currentDocument = document;
// Renames every object in the document, not only this component, to full names or nicknames
// according to the canvas setting.
if (Grasshopper.CentralSettings.CanvasFullNames)
    currentDocument.ConvertNickNamesToFullNames();
else
    currentDocument.ConvertFullNamesToNickNames();

// Passing false marks the component as expired without starting a new solve here.
swappedComponent.ExpireSolution(false);
return swappedComponent;
}

private static void MigrateSources(IGH_Component source, IGH_Component target)
{

// Pairs inputs by index while looping over the source count, so the target must have at least as
// many inputs.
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
