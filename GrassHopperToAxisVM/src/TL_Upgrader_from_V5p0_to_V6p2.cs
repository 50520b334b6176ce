using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;


namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Replaces each GH_TL_OBSOLETE_V5p0 instance with GH_TL, assuming both have the same inputs in
    /// the same order.
    /// </summary>
    public class TL_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
    {
        /// <summary>
        /// This property must return the version when the new component became available as replacement.
        /// Instances that have an older version number will be replaceable / upgradable.
        /// Instances that have the same version number (or a higher number) will be ignored.
        /// </summary>
        public DateTime Version
        {
            // All three V5p0 upgraders share this timestamp, so instances older than it are
            // offered for upgrade together.
            get { return new DateTime(2023, 9, 17, 8, 0, 0); }
        }


        /// <summary>
        /// This property must return the guid of the old component that you want to replace.
        /// This is the release where automatic entities have been implemented
        /// </summary>
        public Guid UpgradeFrom
        {
            // A throwaway instance is built only to read its guid, so the old component class must
            // stay in the assembly for the upgrade to be found.
            get { return new GH_TL_OBSOLETE_V5p0().ComponentGuid; }
        }

        /// <summary>
        /// This property must return the guid of the new component that will replace the old component.
        /// </summary>
        public Guid UpgradeTo
        {
            get { return new GH_TL().ComponentGuid; }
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
            // Mappings are read before the swap, because the old component and its parameters are
            // replaced afterwards.
            foreach (IGH_Param input in oldComponent.Params.Input)
                oldMappings.Add(input.DataMapping);
            // Only output 0 is handled; any further outputs keep the new component's default
            // mapping and wiring.
            GH_DataMapping oldMappingOut = oldComponent.Params.Output[0].DataMapping;

            // Create new component and perform migration.
            GH_TL unassembledElementModel = new GH_TL();
            // Wiring is moved onto a scratch instance first; SwapComponents then creates the
            // instance that is returned.
            MigrateSources(oldComponent, unassembledElementModel);
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], unassembledElementModel.Params.Output[0]);
            GH_UpgradeUtil.ReplaceInputParameters(unassembledElementModel, oldComponent);
            GH_UpgradeUtil.ReplaceOutputParameters(unassembledElementModel, oldComponent);

            // Create upgraded instance of the component.
            IGH_DocumentObject newComponent = SwapComponent(oldComponent);
            // The cast gives null if the swap failed, and the restore loop below then throws
            // instead of returning null.
            GH_TL upgradedComponent = newComponent as GH_TL;

            // Restore old component settings
            for (int i = 0; i < oldMappings.Count; i++)
            {
                // Index i maps straight across, so the new component needs at least as many inputs
                // as the old one or this throws.
                upgradedComponent.Params.Input[i].DataMapping = oldMappings[i];
            }
            upgradedComponent.Params.Output[0].DataMapping = oldMappingOut;

            // Trigger CanvasFullNames
            activeCanvas = Instances.ActiveCanvas;
            // Names are converted in the document being upgraded.
            currentDocument = document;

            // Newly swapped parameters come with default names, so the whole document is renamed
            // to match the user's canvas naming setting.
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            // Make the new component happy.
            newComponent.ExpireSolution(false);

            return newComponent;
        }

        /// <summary>
        /// Connects old input i to new input i, for every old input.
        /// </summary>
        static private void MigrateSources(IGH_Component source, IGH_Component target)
        {
            for (int i = 0; i < source.Params.Input.Count; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }
        }

        /// <summary>
        /// Returns null when Grasshopper cannot make the swap.
        /// </summary>
        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            if (newComponent == null)
                return null;
            return newComponent;
        }

        /// <summary>
        /// Static fields are shared by every upgrader instance and hold only the most recent canvas
        /// and document.
        /// </summary>
        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;
    }
}
