/*
 * Upgrades the old extended-line component to a current form that has one extra Boolean input at
 * position 7. Old inputs 0 to 6 keep their positions, and every old input from 7 on moves one
 * place up. MigrateSources applies this shift to wires and Upgrade applies it to data mappings, so
 * the two splits must stay in step. The inserted input gets a persistent value so it does not
 * start empty.
 */
using System;
using System.Collections.Generic;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using System.Windows.Forms;
using Grasshopper.GUI.Canvas;

namespace GrassHopperToAxisVM
{
    public class AxisLine_Extended_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
    {

        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        public DateTime Version => new DateTime(2023, 9, 17, 8, 0, 0);

        public Guid UpgradeFrom => new GH_LineExtended_OBSOLETE_V5p0().ComponentGuid;

        public Guid UpgradeTo => new GH_LineExtended().ComponentGuid;


        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {

            //Convert the object and create a list of datamapping
            IGH_Component oldComponent = target as IGH_Component;

            // Recorded in old-input order; the loop below remaps these indices around the inserted
            // input.
            List<GH_DataMapping> inputDataMappings = new List<GH_DataMapping>();
            foreach (IGH_Param item in oldComponent.Params.Input)
                inputDataMappings.Add(item.DataMapping);

            GH_DataMapping outputDataMappings = oldComponent.Params.Output[0].DataMapping;

            //Migrate sources
            GH_LineExtended newComponent = new GH_LineExtended();
            MigrateSources(oldComponent, newComponent);
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], newComponent.Params.Output[0]);

            GH_UpgradeUtil.ReplaceInputParameters(newComponent, oldComponent);
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, oldComponent);


            IGH_DocumentObject obj = SwapComponent(oldComponent);


            GH_LineExtended GHSObj = obj as GH_LineExtended;
            // The inserted input 7 receives no wire from the old component, so it is given the
            // value 0 on path {0} as its persistent default.
            ((Grasshopper.Kernel.Parameters.Param_Boolean)GHSObj.Params.Input[7]).SetPersistentData(0);
            // Example with 9 old inputs: old 0 to 6 go to new 0 to 6, old 7 goes to new 8 and old
            // 8 goes to new 9, while new 7 keeps its own default mapping.
            for (int i = 0; i < inputDataMappings.Count; i++)
            {
                if (i <= 6)
                    GHSObj.Params.Input[i].DataMapping = inputDataMappings[i];
                else
                    GHSObj.Params.Input[i + 1].DataMapping = inputDataMappings[i];
            }


            // Only the first output carries a mapping across.
            GHSObj.Params.Output[0].DataMapping = outputDataMappings;

            //Refresh GH document
            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            if (CentralSettings.CanvasFullNames == true)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            obj.ExpireSolution(false);

            return obj;
        }

        private static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            for (int i = 0; i < source.Params.Input.Count; i++)
            {
                // This uses the same split as the mapping loop in Upgrade. Index 6 is the last one
                // copied in place, and each later wire lands one slot higher, so new input 7 is
                // left without a source.
                if (i <= 6)
                    GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
                else
                    GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i + 1]);

            }
        }

        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, new GH_LineExtended().ComponentGuid);

            if (newComponent == null)
                return null;

            return newComponent;
        }

    }

}
