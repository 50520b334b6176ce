/*
 * Replaces a GH_AxisCSOptimization_OBSOLETE_V8p0 component with a GH_AxisCSOptimization while
 * keeping its wiring and data mappings. Upgrade first records every input and output data mapping
 * by index. It then moves each input's sources and each output's recipients onto a fresh component
 * at the same parameter positions, hands that component's parameters to the library's replace
 * calls and swaps the old object for the UpgradeTo type. The recorded mappings are written back by
 * index onto the installed component, the document's naming mode is reapplied and the component is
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
    public class CSOpt_Upgrader_from_V8p0_to_V8p1 : IGH_UpgradeObject
    {
        static GH_Canvas activeCanvas;
        static GH_Document currentDocument;
        public DateTime Version
        {
            get { return new DateTime(2025, 8, 24, 8, 0, 0); }
        }
        public Guid UpgradeFrom
        {
            get { return new GH_AxisCSOptimization_OBSOLETE_V8p0().ComponentGuid; }
        }

        public Guid UpgradeTo
        {
            get { return new GH_AxisCSOptimization().ComponentGuid; }
        }

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var oldComponent = target as IGH_Component;
            // Mappings are captured up front, while the old parameters are still attached, and
            // restored by index after the swap.
            var oldInputDataMappings = new List<GH_DataMapping>();
            foreach (var input in oldComponent.Params.Input) oldInputDataMappings.Add(input.DataMapping);
            var oldOutputDataMappings = new List<GH_DataMapping>();
            foreach (var output in oldComponent.Params.Output) oldOutputDataMappings.Add(output.DataMapping);

            var newComponent = new GH_AxisCSOptimization();
            MigrateSources(oldComponent, newComponent);
            MigrateRecipients(oldComponent, newComponent);

            GH_UpgradeUtil.ReplaceInputParameters(newComponent, oldComponent);
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, oldComponent);

            var installedComponent = SwapComponent(oldComponent);
            var newInstalledComponent = installedComponent as GH_AxisCSOptimization;
            // Restoring by index assumes the new component has at least as many inputs and outputs
            // as the old one, in the same order.
            for (var i = 0; i < oldInputDataMappings.Count; i++) newInstalledComponent.Params.Input[i].DataMapping = oldInputDataMappings[i];
            for (var i = 0; i < oldOutputDataMappings.Count; i++) newInstalledComponent.Params.Output[i].DataMapping = oldOutputDataMappings[i];

            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            // The naming conversion applies to the whole document, so every object's labels follow
            // the canvas full-name setting.
            if (CentralSettings.CanvasFullNames) currentDocument.ConvertNickNamesToFullNames();
            else currentDocument.ConvertFullNamesToNickNames();

            installedComponent.ExpireSolution(false);
            return installedComponent;
        }

        /// <summary>
        /// Pairs inputs by position: the sources of old input i move to new input i, so the new
        /// component must expose at least as many inputs.
        /// </summary>
        private static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            for (var i = 0; i < source.Params.Input.Count; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]); // ; <> ReplaceSource
            }
        }

        /// <summary>
        /// This uses the same positional pairing for outputs: the wires leaving old output i are
        /// moved to new output i.
        /// </summary>
        private static void MigrateRecipients(IGH_Component source, IGH_Component target)
        {
            for (var i = 0; i < source.Params.Output.Count; i++)
            {
                GH_UpgradeUtil.MigrateRecipients(source.Params.Output[i], target.Params.Output[i]);
            }
        }

        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            return newComponent ?? null;
        }

    }
}
