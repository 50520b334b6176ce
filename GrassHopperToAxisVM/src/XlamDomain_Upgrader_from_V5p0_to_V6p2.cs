using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;


namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Upgrades the XLAM domain component; two new inputs at 11 and 12 push later inputs up by two.
    /// </summary>
    public class XlamDomain_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
    {
        /// <summary>
        /// This property must return the version when the new component became available as replacement.
        /// Instances that have an older version number will be replaceable / upgradable.
        /// Instances that have the same version number (or a higher number) will be ignored.
        /// </summary>
        public DateTime Version
        {
            get { return new DateTime(2023, 9, 17, 8, 0, 0); }
        }


        /// <summary>
        /// This property must return the guid of the old component that you want to replace.
        /// This is the release where automatic entities have been implemented
        /// </summary>
        public Guid UpgradeFrom
        {
            // A throwaway instance is built only to read its guid.
            get { return new GH_AxDomainXLAM_OBSOLETE_V5p0().ComponentGuid; }
        }

        /// <summary>
        /// This property must return the guid of the new component that will replace the old component.
        /// </summary>
        public Guid UpgradeTo
        {
            get { return new GH_AxDomainXLAM().ComponentGuid; }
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
            // There are 13 old inputs (0 to 12) and the new component has at least 15.
            foreach (IGH_Param input in oldComponent.Params.Input)
                oldMappings.Add(input.DataMapping);
            GH_DataMapping oldMappingOut = oldComponent.Params.Output[0].DataMapping;

            // Create new component and perform migration.
            GH_AxDomainXLAM unassembledElementModel = new GH_AxDomainXLAM();
            MigrateSources(oldComponent, unassembledElementModel);
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], unassembledElementModel.Params.Output[0]);
            GH_UpgradeUtil.ReplaceInputParameters(unassembledElementModel, oldComponent);
            GH_UpgradeUtil.ReplaceOutputParameters(unassembledElementModel, oldComponent);

            // Create upgraded instance of the component.
            IGH_DocumentObject newComponent = SwapComponent(oldComponent);
            GH_AxDomainXLAM upgradedComponent = newComponent as GH_AxDomainXLAM;

            // Restore old component settings
            for (int i = 0; i < oldMappings.Count; i++)
            {
                // The cutoff matches the wiring shift, which starts at old input 11: old mapping
                // 11 lands on new input 13, and old 12 lands on new 14.
                if (i <= 10)
                    upgradedComponent.Params.Input[i].DataMapping = oldMappings[i];
                else // new component contains 2 additional inputs
                    upgradedComponent.Params.Input[i + 2].DataMapping = oldMappings[i];
            }

            // Set after the loop, so Graft always wins on inputs 0 and 4, whatever was restored
            // there.
            upgradedComponent.Params.Input[0].DataMapping = GH_DataMapping.Graft; // enables selection of mulitple edges
            upgradedComponent.Params.Input[4].DataMapping = GH_DataMapping.Graft; // enables selection of mulitple loads
            upgradedComponent.Params.Output[0].DataMapping = oldMappingOut;

            // Trigger CanvasFullNames
            activeCanvas = Instances.ActiveCanvas;
            // Names are converted in the document being upgraded.
            currentDocument = document;

            // New parameters are brought in line with the user's full-name or nickname display.
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            // Make the new component happy.
            newComponent.ExpireSolution(false);

            return newComponent;
        }

        /// <summary>
        /// Old inputs 0 to 10 keep their index; old 11 and 12 move to new 13 and 14, leaving new
        /// inputs 11 and 12 unwired.
        /// </summary>
        static private void MigrateSources(IGH_Component source, IGH_Component target)
        {
            GH_UpgradeUtil.MigrateSources(source.Params.Input[0], target.Params.Input[0]);

            GH_UpgradeUtil.MigrateSources(source.Params.Input[1], target.Params.Input[1]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[2], target.Params.Input[2]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[3], target.Params.Input[3]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[4], target.Params.Input[4]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[5], target.Params.Input[5]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[6], target.Params.Input[6]);

            GH_UpgradeUtil.MigrateSources(source.Params.Input[7], target.Params.Input[7]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[8], target.Params.Input[8]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[9], target.Params.Input[9]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[10], target.Params.Input[10]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[11], target.Params.Input[13]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[12], target.Params.Input[14]);
            // Upade fomr AxVM 5.0 to AxVM 6.0 caused the load ID to move from Input[12] to Input[14].
            // The two new inputs make up Input[11] and Input[12].
        }

        /// <summary>
        /// Returns null on failure, which the caller does not check.
        /// </summary>
        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            if (newComponent == null)
                return null;
            return newComponent;
        }

        /// <summary>
        /// Static, so every upgrader of this type overwrites them.
        /// </summary>
        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;
    }
}
