/*
 * Upgrades an old settings component identified by a literal id to GH_AxisSettings_OBSOLETE_V7p0,
 * keeping wires, output recipients and data mappings. Old inputs 0, 1, 2, 4 and 5 map to new
 * inputs 0, 1, 3, 4 and 5. Old input 3 is neither rewired nor remapped, and new input 2 receives
 * nothing. The same table appears in MigrateSources for wires and in Upgrade for mappings.
 */
using System;
using System.Collections.Generic;
using Grasshopper;
using Grasshopper.Kernel;
using System.Windows.Forms;
using Grasshopper.GUI.Canvas;

namespace GrassHopperToAxisVM
{
    public class AxisSettings_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
    {

        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        public DateTime Version => new DateTime(2023, 8, 3, 8, 0, 0);

        /// <summary>
        /// Both ids are literal Guids rather than values read from instances. The UpgradeTo literal
        /// is expected to be the id GH_AxisSettings_OBSOLETE_V7p0 reports, because SwapComponent
        /// requests that class's id and the cast in Upgrade assumes that type.
        /// </summary>
        public Guid UpgradeFrom => new Guid("d5b24348-ce0b-48d9-9587-cf5f5355171b");

        public Guid UpgradeTo => new Guid("24e4942b-2125-4cfd-bf28-a63811e11c82");


        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {

            //Convert the object and create a list of datamapping
            IGH_Component oldComponent = target as IGH_Component;

            List<GH_DataMapping> inputDataMappings = new List<GH_DataMapping>();
            foreach (IGH_Param item in oldComponent.Params.Input)
                inputDataMappings.Add(item.DataMapping);

            // Only the first output's mapping is preserved.
            GH_DataMapping outputDataMappings = oldComponent.Params.Output[0].DataMapping;

            //Migrate sources
            GH_AxisSettings_OBSOLETE_V7p0 newComponent = new GH_AxisSettings_OBSOLETE_V7p0();
            MigrateSources(oldComponent, newComponent);
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], newComponent.Params.Output[0]);

            GH_UpgradeUtil.ReplaceInputParameters(newComponent, oldComponent);
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, oldComponent);


            // Performs the actual replacement in the document using the target class's id.
            IGH_DocumentObject obj = SwapComponent(oldComponent);


            GH_AxisSettings_OBSOLETE_V7p0 GHSObj = obj as GH_AxisSettings_OBSOLETE_V7p0;
            // The pairs follow the MigrateSources table; for example, old input 2's mapping goes
            // to new input 3, while inputDataMappings[3] is read by no line.
            GHSObj.Params.Input[0].DataMapping = inputDataMappings[0];
            GHSObj.Params.Input[1].DataMapping = inputDataMappings[1];
            GHSObj.Params.Input[3].DataMapping = inputDataMappings[2];
            GHSObj.Params.Input[4].DataMapping = inputDataMappings[4];
            GHSObj.Params.Input[5].DataMapping = inputDataMappings[5];
            // The output mapping is restored last, after all input mappings.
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

            //input parameters are added, source needs to be migrated accordingly
            GH_UpgradeUtil.MigrateSources(source.Params.Input[0], target.Params.Input[0]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[1], target.Params.Input[1]);
            // Old input 2 moves to new input 3, leaving new input 2 unwired; old input 3 is
            // skipped, and from index 4 on the positions match again.
            GH_UpgradeUtil.MigrateSources(source.Params.Input[2], target.Params.Input[3]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[4], target.Params.Input[4]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[5], target.Params.Input[5]);

        }

        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            // SwapComponents is given this class's id, so the result can be cast to
            // GH_AxisSettings_OBSOLETE_V7p0 in Upgrade.
            IGH_Component newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, new GH_AxisSettings_OBSOLETE_V7p0().ComponentGuid);

            if (newComponent == null)
                return null;

            return newComponent;
        }

    }

}
