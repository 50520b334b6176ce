/*
 * Upgrades the old point component to its current class, carrying over only its first input's wire
 * and data mapping plus its first output's recipients and mapping. Other inputs of the old
 * component are neither rewired nor remapped. The mappings are recorded before the swap and
 * written onto the swapped-in object afterwards.
 */
using System;
using System.Collections.Generic;
using Grasshopper;
using Grasshopper.Kernel;
using System.Windows.Forms;
using Grasshopper.GUI.Canvas;

namespace GrassHopperToAxisVM
{
    public class AxisPoint_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
    {

        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        public DateTime Version => new DateTime(2023, 9, 17, 8, 0, 0);

        public Guid UpgradeFrom => new GH_AxPoint_OBSOLETE_V5p0().ComponentGuid;

        public Guid UpgradeTo => new GH_AxPoint().ComponentGuid;


        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {

            //Convert the object and create a list of datamapping
            IGH_Component oldComponent = target as IGH_Component;

            // Every old input's mapping is recorded, though only the first is restored below.
            List<GH_DataMapping> inputDataMappings = new List<GH_DataMapping>();
            foreach (IGH_Param item in oldComponent.Params.Input)
                inputDataMappings.Add(item.DataMapping);

            GH_DataMapping outputDataMappings = oldComponent.Params.Output[0].DataMapping;

            //Migrate sources
            GH_AxPoint newComponent = new GH_AxPoint();
            MigrateSources(oldComponent, newComponent);
            // Downstream connections of the old first output are moved to the new first output.
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], newComponent.Params.Output[0]);

            GH_UpgradeUtil.ReplaceInputParameters(newComponent, oldComponent);
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, oldComponent);


            IGH_DocumentObject obj = SwapComponent(oldComponent);


            GH_AxPoint GHSObj = obj as GH_AxPoint;

            // Only input 0 gets its old mapping back; any other input of the new component keeps
            // its own default.
            GHSObj.Params.Input[0].DataMapping = inputDataMappings[0];

            GHSObj.Params.Output[0].DataMapping = outputDataMappings;

            //Refresh GH document
            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            if (CentralSettings.CanvasFullNames == true)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            // The result is marked expired without an immediate recompute, so it solves with the
            // document's next pass.
            obj.ExpireSolution(false);

            return obj;
        }

        private static void MigrateSources(IGH_Component source, IGH_Component target)
        {

            // The only wire carried over; old inputs beyond 0 lose their sources in the upgrade.
            GH_UpgradeUtil.MigrateSources(source.Params.Input[0], target.Params.Input[0]);

        }

        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, new GH_AxPoint().ComponentGuid);

            if (newComponent == null)
                return null;

            return newComponent;
        }

    }

}
