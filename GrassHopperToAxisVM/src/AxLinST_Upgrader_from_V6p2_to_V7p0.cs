/*
 * Replaces an obsolete component with its successor and carries over only what hangs off its first
 * output; no input wires are moved. Upgrade saves the data mapping of output 0 and hands that
 * output's recipients to a new component. It then swaps a component with the UpgradeTo id into the
 * document and puts the saved mapping back on output 0 of the swapped component. Names across the
 * document are then made to follow the canvas full-name setting, and the component is expired so
 * that it recomputes.
 */
using System;

using Grasshopper;
using Grasshopper.Kernel;



namespace GrassHopperToAxisVM
{
    public class AxLinST_Upgrader_from_V6p2_to_V7p0 : IGH_UpgradeObject
    {
        private static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;
        private static Grasshopper.Kernel.GH_Document currentDocument;
        public DateTime Version
        {
            get { return new DateTime(2024, 03, 28, 8, 0, 0); }
        }
        public Guid UpgradeFrom
        {
            get { return new GH_AxLinST_Settings_OBSOLETE_V6p2().ComponentGuid; }
        }
        public Guid UpgradeTo
        {
            get { return new GH_AxLinST_Settings().ComponentGuid; }
        }

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            IGH_Component oldComponent = target as IGH_Component;

            // store old outputs data mapping
            GH_DataMapping outputMapping = oldComponent.Params.Output[0].DataMapping;

            // migrate sources and recipients
            GH_AxLinST_Settings newComponent = new GH_AxLinST_Settings();
            // Only output 0 is wired onward; recipients of any other old output are not moved.
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], newComponent.Params.Output[0]);

            // replace old parameters with v7.0 parameters
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, oldComponent);

            // Swap in the new component
            IGH_DocumentObject new_component = SwapComponent(oldComponent);
            GH_AxLinST_Settings UpdatedComponent = new_component as GH_AxLinST_Settings;

            // restore saved data mappings
            UpdatedComponent.Params.Output[0].DataMapping = outputMapping;

            // update nicknames
            activeCanvas = Instances.ActiveCanvas;
            // Names are converted in the document being upgraded.
            currentDocument = document;
            if (Grasshopper.CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            // refresh
            new_component.ExpireSolution(false);

            return new_component;
        }


        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            // The swap is keyed by the UpgradeTo id, and a null result is passed back to Upgrade
            // unchanged.
            IGH_Component new_component = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            if (new_component == null) return null;
            return new_component;
        }
    }
}
