/*
 * Upgrades the old mesh component, whose five inputs are spread over the current component's
 * inputs with gaps. Old inputs 0, 1, 2, 3 and 4 go to new inputs 0, 2, 3, 6 and 7. MigrateSources
 * uses this table for wires and Upgrade uses it for data mappings, so a change to one must be
 * matched in the other. New inputs 1, 4 and 5 get neither wires nor restored mappings and keep
 * their defaults.
 */
using System;
using System.Collections.Generic;
using Grasshopper;
using Grasshopper.Kernel;
using System.Windows.Forms;
using Grasshopper.GUI.Canvas;

namespace GrassHopperToAxisVM
{
    public class AxisMesh_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
    {

        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        public DateTime Version => new DateTime(2023, 9, 17, 8, 0, 0);

        public Guid UpgradeFrom => new GH_AxMesh_OBSOLETE_V5p0().ComponentGuid;

        public Guid UpgradeTo => new GH_AxMesh().ComponentGuid;


        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {

            //Convert the object and create a list of datamapping
            IGH_Component oldComponent = target as IGH_Component;

            // All old mappings are collected, but only the first five are used below.
            List<GH_DataMapping> inputDataMappings = new List<GH_DataMapping>();
            foreach (IGH_Param item in oldComponent.Params.Input)
                inputDataMappings.Add(item.DataMapping);

            GH_DataMapping outputDataMappings = oldComponent.Params.Output[0].DataMapping;

            //Migrate sources
            GH_AxMesh newComponent = new GH_AxMesh();
            MigrateSources(oldComponent, newComponent);
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], newComponent.Params.Output[0]);

            GH_UpgradeUtil.ReplaceInputParameters(newComponent, oldComponent);
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, oldComponent);


            IGH_DocumentObject obj = SwapComponent(oldComponent);


            GH_AxMesh GHSObj = obj as GH_AxMesh;

            // Explicit pairs replace a loop because the gaps are irregular; the old component must
            // have at least five inputs, or the indexing into inputDataMappings throws.
            GHSObj.Params.Input[0].DataMapping = inputDataMappings[0];
            GHSObj.Params.Input[2].DataMapping = inputDataMappings[1];
            GHSObj.Params.Input[3].DataMapping = inputDataMappings[2];
            GHSObj.Params.Input[6].DataMapping = inputDataMappings[3];
            // Example: old input 4's mapping lands on new input 7, matching the last wire move in
            // MigrateSources.
            GHSObj.Params.Input[7].DataMapping = inputDataMappings[4];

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

        /// <summary>
        /// A fixed table: only old inputs 0 to 4 are read, so any wires on further old inputs are
        /// not carried over.
        /// </summary>
        private static void MigrateSources(IGH_Component source, IGH_Component target)
        {

            GH_UpgradeUtil.MigrateSources(source.Params.Input[0], target.Params.Input[0]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[1], target.Params.Input[2]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[2], target.Params.Input[3]);
            // Old input 3 jumps to new input 6, skipping new inputs 4 and 5.
            GH_UpgradeUtil.MigrateSources(source.Params.Input[3], target.Params.Input[6]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[4], target.Params.Input[7]);

        }

        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, new GH_AxMesh().ComponentGuid);

            if (newComponent == null)
                return null;

            return newComponent;
        }

    }

}
