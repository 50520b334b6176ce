/*
 * Replaces a GH_AxDomainStiff_OBSOLETE_V5p0 component with GH_AxDomainStiff, whose input list has
 * two extra slots at indices 10 and 11. Upgrade records all input data mappings and the output-0
 * mapping. Its MigrateSources moves wires with old inputs 0–9 kept in place and old inputs 10–11
 * shifted to new inputs 12–13. After the swap, the recorded mappings are written back with the
 * same shift. Inputs 0 and 5 are then forced to Graft, the document's names follow the canvas
 * mode, and the component is expired.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Compatibility;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Documentation;

namespace GrassHopperToAxisVM
{
    public class CustomStDomain_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
    {

        public DateTime Version => new DateTime(2023, 9, 17, 8, 0, 0);
        public Guid UpgradeFrom => new GH_AxDomainStiff_OBSOLETE_V5p0().ComponentGuid;
        /// <summary>
        /// Each read builds a component instance only to take its ComponentGuid.
        /// </summary>
        public Guid UpgradeTo => new GH_AxDomainStiff().ComponentGuid;

        static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;
        /// <summary>
        /// Static and shared across instances; each call sets it to the upgraded document.
        /// </summary>
        static Grasshopper.Kernel.GH_Document currentDocument;

        /// <summary>
        /// Expects the old component to have exactly 12 inputs, indices 0–11, which is what
        /// MigrateSources addresses, and the new component to have at least 14.
        /// </summary>
        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {

            var old = target as IGH_Component;

            // Captured before any wiring changes so that they reflect the old component's
            // settings.
            var datamappings = new List<GH_DataMapping>();

            foreach (var item in old.Params.Input)
                datamappings.Add(item.DataMapping);

            var out_datamapping = old.Params.Output[0].DataMapping;

            GH_AxDomainStiff newComponent = new GH_AxDomainStiff();

            MigrateSources(old, newComponent);

            // Only the links from the first output are moved.
            GH_UpgradeUtil.MigrateRecipients(old.Params.Output[0], newComponent.Params.Output[0]);

            GH_UpgradeUtil.ReplaceInputParameters(newComponent, old);
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, old);

            // From here on, upgraded is the component in the document; newComponent only served as
            // the migration target.
            var new_component = SwapComponent(old);

            GH_AxDomainStiff upgraded = new_component as GH_AxDomainStiff;




            // for backward compatibility
            for (int i = 0; i < datamappings.Count; i++)
            {
                // Indices 0–9 are unchanged, while later ones skip the two new inputs; for
                // example, old input 10 maps to new 12 and old 11 to new 13. New inputs 10 and 11
                // keep their defaults.
                if (i <= 9 )
                    upgraded.Params.Input[i].DataMapping = datamappings[i];
                else
                    upgraded.Params.Input[i + 2].DataMapping = datamappings[i];
            }

            // new input parameter needed to be considered
            upgraded.Params.Input[0].DataMapping = GH_DataMapping.Graft;
            upgraded.Params.Input[5].DataMapping = GH_DataMapping.Graft;


            upgraded.Params.Output[0].DataMapping = out_datamapping;

            //reset display name
            // get canvas
            activeCanvas = Grasshopper.Instances.ActiveCanvas;
            currentDocument = document;

            // refresh canvas:
            if (Grasshopper.CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            // Passing false flags the component for a later solve instead of solving now.
            new_component.ExpireSolution(false);
            return new_component;
        }

        /// <summary>
        /// Hard-coded mapping matching the index shift above: old inputs 0–9 go to the same index,
        /// and old 10 and 11 go to 12 and 13.
        /// </summary>
        static void MigrateSources(IGH_Component source, IGH_Component target)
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
            GH_UpgradeUtil.MigrateSources(source.Params.Input[10], target.Params.Input[12]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[11], target.Params.Input[13]);
        }

        /// <summary>
        /// Uses the UpgradeTo id; the SwapComponents result is returned as is, null included.
        /// </summary>
        IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component createInstance = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);

            if (createInstance == null) return null;
            return createInstance;
        }


    }
}
