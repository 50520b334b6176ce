/*
 * Upgrades the old composite-rib domain component to a current form with two extra inputs at
 * positions 16 and 17. Old inputs 0 to 15 keep their positions, and old inputs 16 and 17 move to
 * 18 and 19; MigrateSources applies this to wires and Upgrade applies it to data mappings. After
 * the mappings are restored, inputs 0 and 5 are set to graft whatever the old component used. The
 * static canvas and document fields are overwritten on each call.
 */
using System;
using System.Collections.Generic;
using Grasshopper;
using Grasshopper.Kernel;
using System.Windows.Forms;
using Grasshopper.GUI.Canvas;

namespace GrassHopperToAxisVM
{
    public class CompDomain_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
    {

        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        public DateTime Version => new DateTime(2023, 9, 17, 8, 0, 0);

        public Guid UpgradeFrom => new GH_AxDomainCompositeRib_OBSOLETE_V5p0().ComponentGuid;

        public Guid UpgradeTo => new GH_AxDomainCompositeRib().ComponentGuid;


        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {

            //Convert the object and create a list of datamapping
            IGH_Component oldComponent = target as IGH_Component;

            // One mapping per old input; the restore loop below shifts indices past 15.
            List<GH_DataMapping> inputDataMappings = new List<GH_DataMapping>();
            foreach (IGH_Param item in oldComponent.Params.Input)
                inputDataMappings.Add(item.DataMapping);

            GH_DataMapping outputDataMappings = oldComponent.Params.Output[0].DataMapping;

            //Migrate sources
            GH_AxDomainCompositeRib newComponent = new GH_AxDomainCompositeRib();
            MigrateSources(oldComponent, newComponent);
            // Recipients of the old first output are moved to the first output of the new
            // component.
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], newComponent.Params.Output[0]);

            GH_UpgradeUtil.ReplaceInputParameters(newComponent, oldComponent);
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, oldComponent);


            IGH_DocumentObject obj = SwapComponent(oldComponent);


            GH_AxDomainCompositeRib GHSObj = obj as GH_AxDomainCompositeRib;

            // Example: old input 15 maps to new 15, old 16 to new 18 and old 17 to new 19, while
            // new 16 and 17 keep their defaults. Any old index above 15 moves up by two.
            for (int i = 0; i < inputDataMappings.Count; i++)
            {
                if (i <= 15)
                    GHSObj.Params.Input[i].DataMapping = inputDataMappings[i];
                else
                    GHSObj.Params.Input[i + 2].DataMapping = inputDataMappings[i];
            }

            // These two assignments come after the loop, so they override whatever was copied from
            // old inputs 0 and 5; placed before the loop, the old mappings would win.
            GHSObj.Params.Input[0].DataMapping = GH_DataMapping.Graft;
            GHSObj.Params.Input[5].DataMapping = GH_DataMapping.Graft;

            // The first output takes the old output's mapping unchanged.
            GHSObj.Params.Output[0].DataMapping = outputDataMappings;

            //Refresh GH document
            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            if (CentralSettings.CanvasFullNames == true)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            // Marks the upgraded object for recomputation with false, so it does not solve inside
            // the upgrade call.
            obj.ExpireSolution(false);

            return obj;
        }

        /// <summary>
        /// Written out one by one; the pattern stays one-to-one up to index 15 and breaks only at
        /// 16, where wires jump two slots.
        /// </summary>
        private static void MigrateSources(IGH_Component source, IGH_Component target)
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
            GH_UpgradeUtil.MigrateSources(source.Params.Input[10], target.Params.Input[10]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[11], target.Params.Input[11]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[12], target.Params.Input[12]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[13], target.Params.Input[13]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[14], target.Params.Input[14]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[15], target.Params.Input[15]);
            // Old input 16 goes to new input 18, so new inputs 16 and 17 stay unwired and must
            // match the two-slot shift in Upgrade.
            GH_UpgradeUtil.MigrateSources(source.Params.Input[16], target.Params.Input[18]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[17], target.Params.Input[19]);

        }

        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            // The replacement's id comes from a new instance of the current class, which is also
            // what the cast in Upgrade expects.
            IGH_Component newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, new GH_AxDomainCompositeRib().ComponentGuid);

            if (newComponent == null)
                return null;

            return newComponent;
        }

    }

}
