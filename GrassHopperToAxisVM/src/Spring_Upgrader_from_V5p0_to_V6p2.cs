/*
 * Moves a GH_Spring_OBSOLETE_V5p0 component onto GH_Spring_OBSOLETE_V7p2 and keeps its wiring and
 * per-parameter data mapping. Upgrade saves the old mappings and rewires sources and recipients
 * with GH_UpgradeUtil. It then swaps the component by the UpgradeTo id and restores the mappings
 * on the object the swap returns. It finishes by matching the naming style of the document to the
 * canvas setting and expiring the new component. Inputs pair by index.
 */
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class Spring_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
    {
        /// <summary>
        /// Static, shared by every instance of this upgrader and replaced on each Upgrade call.
        /// </summary>
        static GH_Canvas activeCanvas;
        static GH_Document currentDocument;

        public DateTime Version
        {
            get { return new DateTime(2023, 9, 17, 8, 00, 00); }
        }
        public Guid UpgradeFrom
        {
            // Creates a component only to get its id. UpgradeTo does the same and sets the type
            // that SwapComponent inserts.
            get { return new GH_Spring_OBSOLETE_V5p0().ComponentGuid; }
        }
        public Guid UpgradeTo
        {
            get { return new GH_Spring_OBSOLETE_V7p2().ComponentGuid; }
        }

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            // The old mappings are read first so they survive onto the replacement. Only output 0
            // is carried over.
            IGH_Component oldComponent = target as IGH_Component;
            List<GH_DataMapping> inputDataMappingList = new List<GH_DataMapping>();
            foreach (IGH_Param param in oldComponent.Params.Input)
            {
                inputDataMappingList.Add(param.DataMapping);
            }
            var outputDataMapping = oldComponent.Params.Output[0].DataMapping;
            var newComponent = new GH_Spring_OBSOLETE_V7p2();
            MigrateSources(oldComponent, newComponent);
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], newComponent.Params.Output[0]);
            GH_UpgradeUtil.ReplaceInputParameters(newComponent, oldComponent);
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, oldComponent);
            // The object returned from the swap is separate from newComponent, and it is the one
            // that receives the mappings.
            var obj = SwapComponent(oldComponent);
            var newComp = obj as GH_Spring_OBSOLETE_V7p2;
            // Positional copy, so the target type must have at least as many inputs as the old
            // component.
            for (int i = 0; i < inputDataMappingList.Count; i++)
            {
                newComp.Params.Input[i].DataMapping = inputDataMappingList[i];
            }
            newComp.Params.Output[0].DataMapping = outputDataMapping;
            activeCanvas = Grasshopper.Instances.ActiveCanvas;
            currentDocument = document; 
            // The swap brings in default names, so the whole document is switched to match
            // the user's full-name or nickname setting.
            if (Grasshopper.CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();
            // false schedules a recompute without running the solution inside this call.
            obj.ExpireSolution(false);
            return obj;
        }

        private static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            // Pairs old input i with new input i.
            for (int i = 0; i < source.Params.Input.Count; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }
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
