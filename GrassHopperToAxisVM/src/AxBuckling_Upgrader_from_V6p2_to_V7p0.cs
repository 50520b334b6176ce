/*
 * Replaces an obsolete component on the canvas with its successor and keeps its wiring. Upgrade
 * first records the data mapping of every input and of output 0. It then moves the input sources
 * by index and the recipients of output 0 onto a new component. GH_UpgradeUtil swaps a component
 * with the UpgradeTo id into the document, and the saved mappings are written back onto it at the
 * same indices. Names across the document are then switched to match the canvas setting, and the
 * component is expired so that it recomputes.
 */
using System;
using System.Collections.Generic;

using Grasshopper;
using Grasshopper.Kernel;

namespace GrassHopperToAxisVM
{
    public class AxBuckling_Upgrader_from_V6p2_to_V7p0 : IGH_UpgradeObject
    {
        private static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;
        /// <summary>
        /// Static, so it is shared by every instance of this class and holds the document from the
        /// most recent Upgrade call.
        /// </summary>
        private static Grasshopper.Kernel.GH_Document currentDocument;
        public DateTime Version
        {
            get { return new DateTime(2024, 03, 28, 8, 0, 0); }
        }
        public Guid UpgradeFrom
        {
            // Both ids are read from new instances, so they always match what the component
            // classes themselves declare.
            get { return new GH_AxBuckling_Settings_OBSOLETE_V6p2().ComponentGuid; }
        }
        public Guid UpgradeTo
        {
            get { return new GH_AxBuckling_Settings().ComponentGuid; }
        }

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            IGH_Component oldComponent = target as IGH_Component;

            // store old inputs data mapping
            List<GH_DataMapping> inputMapping = new List<GH_DataMapping>();
            // The mappings are read before any migration step, so they reflect the old component's
            // settings; entry i of this list belongs to old input i.
            foreach (IGH_Param p in oldComponent.Params.Input)
                inputMapping.Add(p.DataMapping);
            // store old outputs data mapping
            GH_DataMapping outputMapping = oldComponent.Params.Output[0].DataMapping;

            // migrate sources and recipients
            GH_AxBuckling_Settings newComponent = new GH_AxBuckling_Settings();
            MigrateSources(oldComponent, newComponent);
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], newComponent.Params.Output[0]);

            // replace old parameters with v7.0 parameters
            GH_UpgradeUtil.ReplaceInputParameters(newComponent, oldComponent);
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, oldComponent);

            // Swap in the new component
            IGH_DocumentObject new_component = SwapComponent(oldComponent);
            GH_AxBuckling_Settings UpdatedComponent = new_component as GH_AxBuckling_Settings;

            // restore saved data mappings
            for (int i = 0; i < inputMapping.Count; i++)
                UpdatedComponent.Params.Input[i].DataMapping = inputMapping[i];
            // Restoring at the same index assumes the new inputs keep the old order: the mapping
            // saved from old input 2 goes onto new input 2.
            UpdatedComponent.Params.Output[0].DataMapping = outputMapping;

            // update nicknames
            activeCanvas = Instances.ActiveCanvas;
            // Names are converted in the document being upgraded.
            currentDocument = document;
            // The canvas display setting picks the direction, so every object in the document ends
            // up showing the same kind of name, not only the upgraded one.
            if (Grasshopper.CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            // refresh
            new_component.ExpireSolution(false);

            return new_component;
        }

        /// <summary>
        /// Moves the incoming wires of each old input to the new input with the same index, so the
        /// new component needs at least as many inputs as the old one.
        /// </summary>
        private static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            for (int i = 0; i < source.Params.Input.Count; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }
        }

        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component new_component = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            if (new_component == null) return null;
            return new_component;
        }
    }
}
