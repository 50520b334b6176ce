/*
 * Swaps an obsolete GH_mat_OBSOLETE_V5p0 component for GH_mat_OBSOLETE_V8p0 and carries over its
 * Material and NDC values and its output wiring. No inputs are migrated. Upgrade reads the two
 * string settings and the first output's mapping, moves output wires onto a temporary instance,
 * swaps the component through SwapComponent, and writes the values onto the replacement.
 */
using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using System;

namespace GrassHopperToAxisVM
{
    public class Mat_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
    {
        public DateTime Version => new DateTime(2023, 9, 17, 8, 0, 0);

        public Guid UpgradeFrom => new GH_mat_OBSOLETE_V5p0().ComponentGuid;

        public Guid UpgradeTo => new GH_mat_OBSOLETE_V8p0().ComponentGuid;

        /// <summary>
        /// Static, shared across instances, overwritten per Upgrade.
        /// </summary>
        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            IGH_Component source = target as IGH_Component;
            // The cast assumes the target is the V5p0 material component. Its settings are read
            // before the swap replaces it.
            GH_mat_OBSOLETE_V5p0 obj = source as GH_mat_OBSOLETE_V5p0;
            string Material = obj.Material;
            string NDC = obj.NDC;
            GH_DataMapping outputDataMapping = source.Params.Output[0].DataMapping;


            GH_mat_OBSOLETE_V8p0 newComponent = new GH_mat_OBSOLETE_V8p0();
            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], newComponent.Params.Output[0]);
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, source);




            IGH_DocumentObject swappedComponent = SwapComponent(source);
            // Material, NDC and the output mapping are copied only when Material is non-empty.
            // Otherwise the replacement keeps its own values.
            if (Material != "")
            {
                GH_mat_OBSOLETE_V8p0 newSwappedComponent = swappedComponent as GH_mat_OBSOLETE_V8p0;
                newSwappedComponent.Material = Material;
                newSwappedComponent.NDC = NDC;
                newSwappedComponent.Params.Output[0].DataMapping = outputDataMapping;
            }

            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;

            // Renames across the whole document to follow the canvas naming preference.
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            // The replacement is marked stale without an immediate recompute.
            swappedComponent.ExpireSolution(false);
            return swappedComponent;

        }
        /// <summary>
        /// Delegates to GH_UpgradeUtil.SwapComponents with UpgradeTo and returns the component
        /// placed in the document.
        /// </summary>
        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = Grasshopper.Kernel.GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            return newComponent ?? null;
        }

    }
}
