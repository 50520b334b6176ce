/*
 * Upgrades the old axis-line component to its current class, with inputs, wires and data mappings
 * matched one-to-one by position. Before the mappings are restored, the swapped-in component's
 * input 4 is seeded with a single volatile value. The static canvas and document fields are
 * overwritten on each call and shared across instances.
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
    public class AxisLine_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
    {

        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        public DateTime Version => new DateTime(2023, 9, 17, 8, 0, 0);

        public Guid UpgradeFrom => new GH_AxLine_OBSOLETE_V5p0().ComponentGuid;

        public Guid UpgradeTo => new GH_AxLine().ComponentGuid;


        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {

            //Convert the object and create a list of datamapping
            IGH_Component oldComponent = target as IGH_Component;

            // Captured before any swapping, while the old component's parameters are still intact.
            List<GH_DataMapping> inputDataMappings = new List<GH_DataMapping>();
            foreach (IGH_Param item in oldComponent.Params.Input)
                inputDataMappings.Add(item.DataMapping);

            GH_DataMapping outputDataMappings = oldComponent.Params.Output[0].DataMapping;

            //Migrate sources
            GH_AxLine newComponent = new GH_AxLine();
            MigrateSources(oldComponent, newComponent);
            // Moves whatever was fed by the old first output onto the new component's first
            // output.
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], newComponent.Params.Output[0]);

            GH_UpgradeUtil.ReplaceInputParameters(newComponent, oldComponent);
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, oldComponent);


            IGH_DocumentObject obj = SwapComponent(oldComponent);


            GH_AxLine GHSObj = obj as GH_AxLine;
            // Adds the value false at index 0 of branch {0} in the volatile data of input 4.
            // Unlike the extended-line upgrader, this does not touch the input's persistent data.
            GHSObj.Params.Input[4].AddVolatileData(new GH_Path(0), 0, false);
            // If the old component had five or more inputs, old input 4's mapping is also applied
            // to the input that was seeded above.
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

            // The seeded value and restored mappings take effect only when the document solves
            // again; false avoids a recompute inside the upgrade.
            obj.ExpireSolution(false);

            return obj;
        }

        private static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            // The loop is bounded by the old input count, so any trailing inputs that only the new
            // component has get no wires.
            for (int i = 0; i < source.Params.Input.Count; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }
        }

        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, new GH_AxLine().ComponentGuid);

            if (newComponent == null)
                return null;

            return newComponent;
        }

    }

}
