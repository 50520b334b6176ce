/*
 * Replaces an old GH_AxRelease_OBSOLETE_V5p0 component with a GH_AxRelease and carries over its
 * wiring and the data mapping of each parameter. Upgrade first records the old mappings. It then
 * moves input sources and output recipients through GH_UpgradeUtil and swaps the component using
 * the UpgradeTo id. Finally it puts the mappings back on the swapped-in object, matches the naming
 * style of the document to the user setting, and expires the result. Inputs are paired by index.
 */
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class Release_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
    {
        /// <summary>
        /// Static, so all instances of this upgrader share one reference, and each Upgrade call
        /// overwrites it.
        /// </summary>
        static GH_Canvas activeCanvas;
        static GH_Document currentDocument;

        public DateTime Version
        {
            get { return new DateTime(2023, 9, 17, 8, 00, 00); }
        }
        public Guid UpgradeFrom
        {
            // Creates a throwaway component only to read its id. UpgradeTo does the same, and
            // SwapComponent reads it to pick the replacement type.
            get { return new GH_AxRelease_OBSOLETE_V5p0().ComponentGuid; }
        }
        public Guid UpgradeTo
        {
            get { return new GH_AxRelease().ComponentGuid; }
        }

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            // Mappings are read before anything is rewired so they can be restored on the new
            // object. Only output 0 is carried over.
            IGH_Component oldComponent = target as IGH_Component;
            List<GH_DataMapping> inputDataMappingList = new List<GH_DataMapping>();
            foreach (IGH_Param param in oldComponent.Params.Input)
            {
                inputDataMappingList.Add(param.DataMapping);
            }
            var outputDataMapping = oldComponent.Params.Output[0].DataMapping;
            var newComponent = new GH_AxRelease();
            MigrateSources(oldComponent, newComponent);
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], newComponent.Params.Output[0]);
            GH_UpgradeUtil.ReplaceInputParameters(newComponent, oldComponent);
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, oldComponent);
            // The object returned here comes from the swap and is not newComponent, so the saved
            // mappings are applied to this one.
            var obj = SwapComponent(oldComponent);
            var newComp = obj as GH_AxRelease;
            // Copies by position, so the new component needs at least as many inputs as the old
            // one had.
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
            // Passing false marks the component as needing a fresh solution without starting one
            // in this call.
            obj.ExpireSolution(false);
            return obj;
        }

        private static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            // Old input i feeds new input i, the same pairing the mapping loop in Upgrade uses.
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
