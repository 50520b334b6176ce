/*
 * Maps a GH_DCL_OBSOLETE_V5p0 component onto GH_DCL_OBSOLETE_V7p2 during a Grasshopper upgrade.
 * Upgrade first records every input data mapping and the output-0 mapping. Next it moves input
 * wires by index and output-0 recipients to a new target instance through GH_UpgradeUtil, and
 * swaps the old component by the UpgradeTo id. It then restores the mappings on the swapped
 * component, aligns names with the canvas naming mode, and expires the component.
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
    public class DCL_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
    {

        public DateTime Version => new DateTime(2023, 9, 17, 8, 0, 0);
        /// <summary>
        /// Reading either id constructs a throwaway component just to take its ComponentGuid.
        /// </summary>
        public Guid UpgradeFrom => new GH_DCL_OBSOLETE_V5p0().ComponentGuid;
        public Guid UpgradeTo => new GH_DCL_OBSOLETE_V7p2().ComponentGuid;

        static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;
        /// <summary>
        /// Static and shared; set to the upgraded document each time Upgrade runs.
        /// </summary>
        static Grasshopper.Kernel.GH_Document currentDocument;

        /// <summary>
        /// Index-based transfer requires GH_DCL_OBSOLETE_V7p2 to have at least as many inputs as
        /// the old component, in the same order.
        /// </summary>
        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {

            var old = target as IGH_Component;

            // Recorded before the wiring moves so that the original graft or flatten settings are
            // kept.
            var datamappings = new List<GH_DataMapping>();

            foreach (var item in old.Params.Input)
                datamappings.Add(item.DataMapping);

            var out_datamapping = old.Params.Output[0].DataMapping;

            GH_DCL_OBSOLETE_V7p2 newComponent = new GH_DCL_OBSOLETE_V7p2();

            MigrateSources(old, newComponent);

            // Only downstream connections of output 0 are transferred.
            GH_UpgradeUtil.MigrateRecipients(old.Params.Output[0], newComponent.Params.Output[0]);

            GH_UpgradeUtil.ReplaceInputParameters(newComponent, old);
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, old);

            var new_component = SwapComponent(old);

            // This is the component that replaced old in the document; the mappings go onto it.
            GH_DCL_OBSOLETE_V7p2 upgraded = new_component as GH_DCL_OBSOLETE_V7p2;

            // Copies mapping i to input i; for example, a grafted old input 1 gives a grafted new
            // input 1.
            for (int i = 0; i < datamappings.Count; i++)
                upgraded.Params.Input[i].DataMapping = datamappings[i];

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

            // Passing false queues the component for recomputation without solving now.
            new_component.ExpireSolution(false);
            return new_component;
        }

        /// <summary>
        /// Moves each old input's sources to the input at the same index on target.
        /// </summary>
        static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            for (int i = 0; i < source.Params.Input.Count; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }

        }

        /// <summary>
        /// Swaps using UpgradeTo; the result is returned as given, even when null.
        /// </summary>
        IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component createInstance = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);

            if (createInstance == null) return null;
            return createInstance;
        }


    }
}
