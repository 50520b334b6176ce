/*
 * Upgrades a GH_mat_Text_OBSOLETE_V8p0 component to GH_mat_Text while keeping its wiring and data
 * mappings. Upgrade records every input data mapping and the first output's mapping. It moves each
 * input's sources and the first output's recipients to a fresh component by position, runs the
 * library's replace calls and swaps the component. The recorded mappings are then written back
 * onto the installed component by index, before the naming mode is reapplied and the component is
 * expired.
 */
using System;
using System.Collections.Generic;
using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Attributes;
using Rhino;
using Rhino.Commands;

namespace GrassHopperToAxisVM
{
    public class MatText_Upgrader_from_V8p0_to_V8p1 : IGH_UpgradeObject
    {
        static GH_Canvas activeCanvas;
        static GH_Document currentDocument;
        public DateTime Version
        {
            get { return new DateTime(2025, 7, 25, 8, 0, 0); } // Check versioning if two or more upgraders are created.
        }
        public Guid UpgradeFrom
        {
            get { return new GH_mat_Text_OBSOLETE_V8p0().ComponentGuid; }
        }

        public Guid UpgradeTo
        {
            get { return new GH_mat_Text().ComponentGuid; }
        }

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var oldComponent = target as IGH_Component;
            var oldInputDataMappings = new List<GH_DataMapping>();
            foreach (var input in oldComponent.Params.Input) oldInputDataMappings.Add(input.DataMapping);
            // Only output 0 is handled here, for its mapping and for its recipients; this method
            // moves no wires on any other output.
            var oldOutputDataMappings = oldComponent.Params.Output[0].DataMapping;
            var newComponent = new GH_mat_Text();
            MigrateSources(oldComponent, newComponent);
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], newComponent.Params.Output[0]);

            GH_UpgradeUtil.ReplaceInputParameters(newComponent, oldComponent);
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, oldComponent);

            var installedComponent = SwapComponent(oldComponent);
            var newInstalledComponent = installedComponent as GH_mat_Text;
            // Indexes line up with the old inputs, so the new component needs at least as many
            // inputs in the same order.
            for (var i = 0; i < oldInputDataMappings.Count; i++) newInstalledComponent.Params.Input[i].DataMapping = oldInputDataMappings[i];
            newInstalledComponent.Params.Output[0].DataMapping = oldOutputDataMappings;

            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            if (CentralSettings.CanvasFullNames) currentDocument.ConvertNickNamesToFullNames();
            else currentDocument.ConvertFullNamesToNickNames();

            installedComponent.ExpireSolution(false);
            return installedComponent;
        }
        /// <summary>
        /// Pairs old input i with new input i and moves its sources across.
        /// </summary>
        private static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            for (var i = 0; i < source.Params.Input.Count; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]); // ; <> ReplaceSource
            }
        }

        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            return newComponent ?? null;
        }

    }
}
