/*
 * Converts a GH_PanelConcentratedLoad_OBSOLETE_V5p0 component into GH_PanelConcentratedLoad and
 * keeps its wires and data mappings. Upgrade records the mappings of all inputs and of output 0,
 * moves connections onto a temporary GH_PanelConcentratedLoad, and replaces the component in the
 * document through SwapComponent. It then restores the recorded mappings on the replacement by
 * index. Because inputs are paired by position, the new type must have at least as many inputs as
 * the old.
 */
using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;

namespace GrassHopperToAxisVM
{
    public class PCL_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
    {
        public DateTime Version => new DateTime(2023, 9, 17, 8, 0, 0);

        /// <summary>
        /// The ComponentGuid of a throwaway instance determines which document objects this
        /// upgrader processes.
        /// </summary>
        public Guid UpgradeFrom => new GH_PanelConcentratedLoad_OBSOLETE_V5p0().ComponentGuid;

        public Guid UpgradeTo => new GH_PanelConcentratedLoad().ComponentGuid;

        /// <summary>
        /// Static, so every instance sees the values written by the latest Upgrade call.
        /// </summary>
        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            IGH_Component source = target as IGH_Component;

            // Saved first because SwapComponent returns a different instance. For example, old
            // inputs 0..3 give four entries that are reapplied to new inputs 0..3.
            List<GH_DataMapping> inputDataMappings = new List<GH_DataMapping>();
            foreach (IGH_Param item in source.Params.Input) inputDataMappings.Add(item.DataMapping);
            // Mappings of outputs beyond the first are not kept.
            GH_DataMapping outputDataMapping = source.Params.Output[0].DataMapping;

            GH_PanelConcentratedLoad newComponent = new GH_PanelConcentratedLoad();

            // Copies the incoming wires of each old input to the same-index input of newComponent.
            MigrateSources(source, newComponent);

            Grasshopper.Kernel.GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], newComponent.Params.Output[0]);

            Grasshopper.Kernel.GH_UpgradeUtil.ReplaceInputParameters(newComponent, source);
            Grasshopper.Kernel.GH_UpgradeUtil.ReplaceOutputParameters(newComponent, source);

            IGH_DocumentObject swappedComponent = SwapComponent(source);
            // The cast expects a GH_PanelConcentratedLoad back from the swap.
            GH_PanelConcentratedLoad newSwappedComponent = swappedComponent as GH_PanelConcentratedLoad;

            for (int i = 0; i < inputDataMappings.Count; i++)
                newSwappedComponent.Params.Input[i].DataMapping = inputDataMappings[i];
            // Output 0 gets back the mapping the old component had.
            newSwappedComponent.Params.Output[0].DataMapping = outputDataMapping;


            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;

            // Renames every object in the document, following the canvas naming preference.
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            // update
            swappedComponent.ExpireSolution(false);
            // The replacement was marked expired with false, so no new solution is requested right
            // away.
            return swappedComponent;

        }
        /// <summary>
        /// Pairs inputs by index over the source's count.
        /// </summary>
        private static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            for (int i = 0; i < source.Params.Input.Count; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }
            return;
        }


        /// <summary>
        /// Calls GH_UpgradeUtil.SwapComponents with the UpgradeTo id and returns what it placed in
        /// the document.
        /// </summary>
        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = Grasshopper.Kernel.GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            return newComponent ?? null;
        }


    }
}
