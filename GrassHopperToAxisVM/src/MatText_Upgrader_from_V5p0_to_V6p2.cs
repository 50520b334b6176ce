/*
 * Upgrades a GH_mat_Text_OBSOLETE_V5p0 component to the GH_mat_Text_OBSOLETE_V8p0 type and carries
 * over its wires and data mappings. Upgrade records each input's mapping and the first output's
 * mapping. It moves wires onto a freshly built GH_mat_Text_OBSOLETE_V8p0 and replaces the
 * component in the document through SwapComponent. It then writes the recorded mappings onto the
 * replacement, matching by index. The static fields keep the canvas and document from the latest
 * call.
 */
using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class MatText_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
    {
        public DateTime Version => new DateTime(2023, 9, 17, 8, 0, 0);

        /// <summary>
        /// The ComponentGuid of a temporary instance decides which document objects this upgrader
        /// handles.
        /// </summary>
        public Guid UpgradeFrom => new GH_mat_Text_OBSOLETE_V5p0().ComponentGuid;

        public Guid UpgradeTo => new GH_mat_Text_OBSOLETE_V8p0().ComponentGuid;

        /// <summary>
        /// Shared by every instance of this upgrader and reset on each Upgrade.
        /// </summary>
        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            //set target
            IGH_Component source = target as IGH_Component;

            //set in/out 
            List<GH_DataMapping> inputDataMappings = new List<GH_DataMapping>();
            // Captured now because the swap produces a new instance whose parameters do not carry
            // these values. Input 0's mapping goes back to input 0, and so on.
            foreach (IGH_Param item in source.Params.Input) inputDataMappings.Add(item.DataMapping);
            GH_DataMapping outputDataMapping = source.Params.Output[0].DataMapping;

            //set new component
            GH_mat_Text_OBSOLETE_V8p0 newComponent = new GH_mat_Text_OBSOLETE_V8p0();

            //migrate in/out
            MigrateSources(source, newComponent);
            // Output wires are moved from the first output only.
            Grasshopper.Kernel.GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], newComponent.Params.Output[0]);
            Grasshopper.Kernel.GH_UpgradeUtil.ReplaceInputParameters(newComponent, source);
            Grasshopper.Kernel.GH_UpgradeUtil.ReplaceOutputParameters(newComponent, source);

            //swap components
            IGH_DocumentObject swappedComponent = SwapComponent(source);
            // The cast expects the swapped object to be of the UpgradeTo type.
            GH_mat_Text_OBSOLETE_V8p0 newSwappedComponent = swappedComponent as GH_mat_Text_OBSOLETE_V8p0;

            //set in/out
            for (int i = 0; i < inputDataMappings.Count; i++)
                newSwappedComponent.Params.Input[i].DataMapping = inputDataMappings[i];
            // Outputs past index 0 keep whatever mapping the new component has.
            newSwappedComponent.Params.Output[0].DataMapping = outputDataMapping;


            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;

            // Applies the canvas naming preference to every object in the document.
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            // Passing false marks the component expired without requesting an immediate new
            // solution.
            swappedComponent.ExpireSolution(false);
            return swappedComponent;


        }
        /// <summary>
        /// Loops over the source's inputs. For example, 4 source inputs need at least 4 target
        /// inputs.
        /// </summary>
        private static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            for (int i = 0; i < source.Params.Input.Count; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }
            return;
        }


        /// <summary>
        /// Uses GH_UpgradeUtil.SwapComponents with the UpgradeTo id and returns the component now
        /// in the document.
        /// </summary>
        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = Grasshopper.Kernel.GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            return newComponent ?? null;
        }


    }
}
