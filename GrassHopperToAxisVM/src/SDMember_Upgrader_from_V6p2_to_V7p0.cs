/*
 * Upgrades a component whose outputs change order, while its inputs keep their order. Upgrade
 * records the mappings of every input and every output. It moves the input sources by index and
 * routes the output recipients through a fixed permutation: old output 0 goes to new 0, old 1 to
 * new 3, and old 2 to new 1. After the swap, the input mappings are restored at the same indices,
 * and the output mappings follow the same permutation. New output 2 receives neither wires nor a
 * mapping. Names across the document are then converted, and the component is expired so that it
 * recomputes.
 */
using System;
using System.Collections.Generic;

using Grasshopper;
using Grasshopper.Kernel;

namespace GrassHopperToAxisVM
{
    public class SDMember_Upgrader_from_V6p2_to_V7p0 : IGH_UpgradeObject
    {
        private static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;
        private static Grasshopper.Kernel.GH_Document currentDocument;
        public DateTime Version
        {
            get { return new DateTime(2024, 03, 28, 8, 0, 0); }
        }
        public Guid UpgradeFrom
        {
            get { return new GH_SD1_OBSOLETE_V6p2().ComponentGuid; }
        }
        public Guid UpgradeTo
        {
            get { return new GH_SD1().ComponentGuid; }
        }

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            IGH_Component oldComponent = target as IGH_Component;

            // store old inputs data mapping
            List<GH_DataMapping> inputMapping = new List<GH_DataMapping>();
            foreach (IGH_Param p in oldComponent.Params.Input)
                inputMapping.Add(p.DataMapping);
            // store old outputs data mapping
            List<GH_DataMapping> outputMapping = new List<GH_DataMapping>();
            // Entry k of this list is old output k; the restore step below indexes into it by old
            // output number.
            foreach (IGH_Param p in oldComponent.Params.Output)
                outputMapping.Add(p.DataMapping);

            // migrate sources and recipients
            GH_SD1 newComponent = new GH_SD1();
            MigrateSources(oldComponent, newComponent);
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], newComponent.Params.Output[0]);
            // Old output 1 moves to new output 3 and old output 2 to new output 1, so downstream
            // wires follow each value to its new slot.
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[1], newComponent.Params.Output[3]);
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[2], newComponent.Params.Output[1]);

            // replace old parameters with v7.0 parameters
            GH_UpgradeUtil.ReplaceInputParameters(newComponent, oldComponent);
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, oldComponent);

            // Swap in the new component
            IGH_DocumentObject new_component = SwapComponent(oldComponent);
            GH_SD1 UpdatedComponent = new_component as GH_SD1;

            // restore saved data mappings
            for (int i = 0; i < inputMapping.Count; i++)
                UpdatedComponent.Params.Input[i].DataMapping = inputMapping[i];
            // These three assignments mirror the recipient moves above; for example, new output 3
            // gets outputMapping[1] because it took over old output 1.
            UpdatedComponent.Params.Output[0].DataMapping = outputMapping[0];
            UpdatedComponent.Params.Output[1].DataMapping = outputMapping[2];
            UpdatedComponent.Params.Output[3].DataMapping = outputMapping[1];

            // update nicknames
            activeCanvas = Instances.ActiveCanvas;
            // Uses the document being upgraded rather than the canvas document.
            currentDocument = document;
            // The conversion runs on the document passed to Upgrade, and the canvas full-name
            // setting picks its direction for every object.
            if (Grasshopper.CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            // refresh
            new_component.ExpireSolution(false);

            return new_component;
        }

        private static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            // Inputs keep their order, so old input i feeds new input i, for as many inputs as the
            // old component has.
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
