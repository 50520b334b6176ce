/*
 * Upgrades a GH_AxDomain_OBSOLETE_V5p0 component to a GH_AxDomain, which has two extra inputs
 * inserted after index 5. Old inputs 0 to 5 stay in place, and old inputs 6 and 7 become new
 * inputs 8 and 9. New inputs 6 and 7 keep their defaults. Upgrade records mappings, rewires with
 * that shift, and swaps by the UpgradeTo id. It then restores the mappings, forces inputs 0 and 5
 * to graft, adjusts the naming style, and expires the result.
 */
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class SimpleDomain_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
    {
        /// <summary>
        /// Static, so all instances of this upgrader share it, and each Upgrade call overwrites it.
        /// </summary>
        static GH_Canvas activeCanvas;
        static GH_Document currentDocument;

        public DateTime Version
        {
            get { return new DateTime(2023, 9, 17, 8, 00, 00); }
        }
        public Guid UpgradeFrom
        {
            // Builds a component only to read its id. UpgradeTo does the same and drives
            // SwapComponent.
            get { return new GH_AxDomain_OBSOLETE_V5p0().ComponentGuid; }
        }
        public Guid UpgradeTo
        {
            get { return new GH_AxDomain().ComponentGuid; }
        }

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            // Mappings are captured before the swap for reuse on the replacement. Only output 0 is
            // preserved.
            IGH_Component oldComponent = target as IGH_Component;
            List<GH_DataMapping> inputDataMappingList = new List<GH_DataMapping>();
            foreach (IGH_Param param in oldComponent.Params.Input)
            {
                inputDataMappingList.Add(param.DataMapping);
            }
            var outputDataMapping = oldComponent.Params.Output[0].DataMapping;
            var newComponent = new GH_AxDomain();
            MigrateSources(oldComponent, newComponent);
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], newComponent.Params.Output[0]);
            GH_UpgradeUtil.ReplaceInputParameters(newComponent, oldComponent);
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, oldComponent);
            // The swap yields its own instance, separate from newComponent, so the mappings are
            // set on the returned object.
            var obj = SwapComponent(oldComponent);
            var newComp = obj as GH_AxDomain;
            for (int i = 0; i < inputDataMappingList.Count; i++)
            {
                // Indexes up to 5 copy unchanged. Above that, the index shifts by two, so old
                // input 6 goes to new 8 and old input 7 to new 9, matching MigrateSources.
                if (i <= 5)
                    newComp.Params.Input[i].DataMapping = inputDataMappingList[i];
                else
                    newComp.Params.Input[i + 2].DataMapping = inputDataMappingList[i];
            }
            // Placed after the copy loop on purpose, so inputs 0 and 5 are always grafted and
            // override whatever the old component used.
            newComp.Params.Input[0].DataMapping = GH_DataMapping.Graft;
            newComp.Params.Input[5].DataMapping = GH_DataMapping.Graft;
            newComp.Params.Output[0].DataMapping = outputDataMapping;
            activeCanvas = Grasshopper.Instances.ActiveCanvas;
            currentDocument = document;
            // The swap brings in default names, so the whole document is switched to match
            // the user's full-name or nickname setting.
            if (Grasshopper.CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();
            obj.ExpireSolution(false);
            return obj;
        }

        private static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            // Fixed pairs: the old component needs at least 8 inputs and the new one at least 10.
            // New inputs 6 and 7 are left unwired.
            GH_UpgradeUtil.MigrateSources(source.Params.Input[0], target.Params.Input[0]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[1], target.Params.Input[1]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[2], target.Params.Input[2]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[3], target.Params.Input[3]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[4], target.Params.Input[4]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[5], target.Params.Input[5]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[6], target.Params.Input[8]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[7], target.Params.Input[9]);
        }

        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component obj = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            if (obj == null)
                return null;
            return obj;
        }
    }
}
