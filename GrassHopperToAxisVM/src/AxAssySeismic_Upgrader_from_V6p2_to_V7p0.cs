using System;
using System.Collections.Generic;

using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;


namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Upgrades the seismic assembly component; inputs are matched by index with no shift.
    /// </summary>
    public class AxAssySeismic_Upgrader_from_V6p2_to_V7p0 : IGH_UpgradeObject
    {
        /// <summary>
        /// This property must return the version when the new component became available as replacement.
        /// Instances that have an older version number will be replaceable / upgradable.
        /// Instances that have the same version number (or a higher number) will be ignored.
        /// </summary>
        public DateTime Version
        {
            // This timestamp is later than the V6p2 upgraders, so it runs after them.
            get { return new DateTime(2024, 3, 28, 8, 0, 0); }
        }


        /// <summary>
        /// This property must return the guid of the old component that you want to replace.
        /// </summary>
        public Guid UpgradeFrom
        {
            // The guid comes from a throwaway instance of the old class.
            get { return new GH_AxAssySeismic_OBSOLETE_V6p2().ComponentGuid; }
        }

        /// <summary>
        /// This property must return the guid of the new component that will replace the old component.
        /// </summary>
        public Guid UpgradeTo
        {
            get { return new GH_AxAssySeismic().ComponentGuid; }
        }

        /// <summary>
        /// This is the core of the update component.
        /// It is executed for every single replacable / upgradable instance of the old component.
        /// 
        /// ######################################
        /// Advanced techniques not implemented here:
        ///     ReplaceVariable() removes a variable input and replaces it with another parameter.
        ///     InsertParameter() ads a new input or output parameter at the specified location.
        ///     RemoveNatural() removes a natural input or output parameter at the specified location
        /// </summary>
        /// <param name="target">Instance of the old version component that should be replaced.</param>
        /// <param name="document">Grasshopper Document that contains the old version component.</param>
        /// <returns>IGH_DocumentObject that should take the place of the old version component.</returns>
        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            // Cast to work with implementation specific functionality.
            IGH_Component oldComponent = target as IGH_Component;

            // Capture old component settings
            List<GH_DataMapping> oldMappings = new List<GH_DataMapping>();
            // Mappings are saved before the old component is replaced.
            foreach (IGH_Param input in oldComponent.Params.Input)
                oldMappings.Add(input.DataMapping);
            // Only output 0's mapping and wiring are carried over.
            GH_DataMapping oldMappingOut = oldComponent.Params.Output[0].DataMapping;

            // Create new component and perform migration.
            GH_AxAssySeismic unassembledElementModel = new GH_AxAssySeismic();
            // Every old input index must exist on the new component.
            MigrateSources(oldComponent, unassembledElementModel);
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], unassembledElementModel.Params.Output[0]);
            GH_UpgradeUtil.ReplaceInputParameters(unassembledElementModel, oldComponent);
            GH_UpgradeUtil.ReplaceOutputParameters(unassembledElementModel, oldComponent);

            // Create upgraded instance of the component.
            IGH_DocumentObject newComponent = SwapComponent(oldComponent);
            // Null if the swap failed; the next loop would then throw.
            GH_AxAssySeismic upgradedComponent = newComponent as GH_AxAssySeismic;

            // Restore old component settings
            for (int i = 0; i < oldMappings.Count; i++)
            {
                upgradedComponent.Params.Input[i].DataMapping = oldMappings[i];
            }

            upgradedComponent.Params.Output[0].DataMapping = oldMappingOut;

            // Trigger CanvasFullNames
            activeCanvas = Instances.ActiveCanvas;
            // Names are converted in the document being upgraded.
            currentDocument = document;

            // The document is renamed so the swapped parameters follow the canvas name setting.
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            // Make the new component happy.
            newComponent.ExpireSolution(false);

            return newComponent;

        }

        /// <summary>
        /// Wires old input i to new input i.
        /// </summary>
        static private void MigrateSources(IGH_Component source, IGH_Component target)
        {
            for (int i = 0; i < source.Params.Input.Count; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }
        }

        /// <summary>
        /// Returns null if the swap is not possible.
        /// </summary>
        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            if (newComponent == null)
                return null;
            return newComponent;
        }

        /// <summary>
        /// Static, holding only the last canvas and document used.
        /// </summary>
        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

    }
}
