/*
 * Replaces an old diaphragm component in a loaded Grasshopper document with its current
 * counterpart, keeping its wires and per-parameter data mappings. Upgrade first records the
 * mapping of each input and of the first output. It then moves wires onto a freshly built
 * instance, swaps the old component for one carrying the UpgradeTo id, and writes the recorded
 * mappings back by index. Inputs are paired one-to-one by position, so both components are
 * expected to list their inputs in the same order.
 */
using System;
using System.Collections.Generic;
using Grasshopper;
using Grasshopper.Kernel;
using System.Windows.Forms;
using Grasshopper.GUI.Canvas;

namespace GrassHopperToAxisVM
{
    public class AxDiaphragm_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
    {

        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        public DateTime Version => new DateTime(2023, 9, 17, 8, 0, 0);

        /// <summary>
        /// Each read builds a throwaway component just to take its id; UpgradeTo does the same with
        /// the current class.
        /// </summary>
        public Guid UpgradeFrom => new GH_Diaphragm_OBSOLETE_V5p0().ComponentGuid;

        public Guid UpgradeTo => new GH_Diaphragm().ComponentGuid;


        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {

            //Convert the object and create a list of datamapping
            IGH_Component oldComponent = target as IGH_Component;

            // One entry per old input, in order; the restore loop further down walks this list by
            // the same index.
            List<GH_DataMapping> inputDataMappings = new List<GH_DataMapping>();
            foreach (IGH_Param item in oldComponent.Params.Input)
                inputDataMappings.Add(item.DataMapping);

            // Only the first output's mapping is kept; any further outputs keep the defaults of
            // the new component.
            GH_DataMapping outputDataMappings = oldComponent.Params.Output[0].DataMapping;

            //Migrate sources
            GH_Diaphragm newComponent = new GH_Diaphragm();
            MigrateSources(oldComponent, newComponent);
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], newComponent.Params.Output[0]);

            GH_UpgradeUtil.ReplaceInputParameters(newComponent, oldComponent);
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, oldComponent);


            // The mappings had to be captured above, because after this call the old component is
            // replaced in the document.
            IGH_DocumentObject obj = SwapComponent(oldComponent);


            GH_Diaphragm GHSObj = obj as GH_Diaphragm;

            // Old input i's mapping goes to new input i, so the new component needs at least as
            // many inputs as the old one.
            for (int i = 0; i < inputDataMappings.Count; i++)
                GHSObj.Params.Input[i].DataMapping = inputDataMappings[i];
            GHSObj.Params.Output[0].DataMapping = outputDataMappings;

            //Refresh GH document
            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            if (CentralSettings.CanvasFullNames == true)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            // Passing false marks the result as expired without asking for an immediate recompute.
            obj.ExpireSolution(false);

            return obj;
        }

        private static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            for (int i = 0; i < source.Params.Input.Count; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }
        }

        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, new GH_Diaphragm().ComponentGuid);

            if (newComponent == null)
                return null;

            return newComponent;
        }

    }

}
