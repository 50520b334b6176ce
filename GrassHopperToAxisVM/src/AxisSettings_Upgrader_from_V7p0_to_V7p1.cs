/*
 * Moves one older settings component onto the class its UpgradeTo returns, keeping its wires and
 * data mappings. Upgrade records the mapping of every input and of output 0. It moves the input
 * sources index by index and the recipients of output 0 onto a new instance, then swaps a
 * component with the UpgradeTo id into the document. The recorded mappings are then written back
 * at the same indices. After that, names across the whole document are converted to follow the
 * canvas setting, and the swapped component is expired so that it recomputes.
 */
using System;
using System.Collections.Generic;

using Grasshopper;
using Grasshopper.Kernel;

namespace GrassHopperToAxisVM
{
    public class AxisSettings_Upgrader_from_V7p0_to_V7p1 : IGH_UpgradeObject
    {
        private static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;
        /// <summary>
        /// Static and overwritten on each Upgrade call; the name conversion below runs on this
        /// document.
        /// </summary>
        private static Grasshopper.Kernel.GH_Document currentDocument;
        public DateTime Version
        {
            get { return new DateTime(2024, 06, 25, 8, 0, 0); }
        }
        public Guid UpgradeFrom
        {
            get { return new GH_AxisSettings_OBSOLETE_V7p0().ComponentGuid; }
        }
        public Guid UpgradeTo
        {
            get { return new GH_AxisSettings_OBSOLETE_V7p2().ComponentGuid; }
        }

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            IGH_Component oldComponent = target as IGH_Component;

            // store old inputs data mapping
            List<GH_DataMapping> inputMapping = new List<GH_DataMapping>();
            // Entry i of this list is the mapping of old input i, and the restore loop later uses
            // the same order.
            foreach (IGH_Param p in oldComponent.Params.Input)
                inputMapping.Add(p.DataMapping);
            // store old outputs data mapping
            GH_DataMapping outputMapping = oldComponent.Params.Output[0].DataMapping;

            // migrate sources and recipients
            GH_AxisSettings_OBSOLETE_V7p2 newComponent = new GH_AxisSettings_OBSOLETE_V7p2();
            // Sources must move before the swap, while the old component still holds its wires.
            MigrateSources(oldComponent, newComponent);
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], newComponent.Params.Output[0]);

            // replace old parameters with new parameters
            GH_UpgradeUtil.ReplaceInputParameters(newComponent, oldComponent);
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, oldComponent);

            // Swap in the new component
            IGH_DocumentObject new_component = SwapComponent(oldComponent);
            GH_AxisSettings_OBSOLETE_V7p2 UpdatedComponent = new_component as GH_AxisSettings_OBSOLETE_V7p2;

            // restore saved data mappings
            for (int i = 0; i < inputMapping.Count; i++)
                UpdatedComponent.Params.Input[i].DataMapping = inputMapping[i];
            // Only output 0 gets its mapping back, because no other output mapping was saved.
            UpdatedComponent.Params.Output[0].DataMapping = outputMapping;

            // update nicknames
            activeCanvas = Instances.ActiveCanvas;
            // Names are converted in the document being upgraded.
            currentDocument = document;
            // With full names turned on, short names are turned into full names for all objects in
            // the document; otherwise full names become short names.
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
            // This is a one-to-one index pairing: old input i feeds new input i, for every input
            // the old component has.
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
