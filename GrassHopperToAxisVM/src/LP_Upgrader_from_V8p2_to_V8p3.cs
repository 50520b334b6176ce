using System;
using System.Collections.Generic;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Upgrades the V8p2 lateral-support component; the new component adds two inputs at positions
    /// 4 and 5, which are left without sources.
    /// </summary>
    public class LP_Upgrader_from_V8p2_to_V8p3 : IGH_UpgradeObject
    {
        static GH_Canvas activeCanvas;
        static GH_Document currentDocument;


        /// <summary>
        /// Grasshopper orders upgraders by this date, so it must stay fixed once released.
        /// </summary>
        public DateTime Version   //each upgrader has to be given the date, it should not be changed!
        {
            get { return new DateTime(2026, 2, 11, 8, 0, 0); } //time is irrelevant because the date is unique
        }

        public Guid UpgradeFrom { get { return new GH_LP_OBSOLETE_V8p2().ComponentGuid; } }  //get the GUID of the old version of the component
        public Guid UpgradeTo { get { return new GH_LP().ComponentGuid; } } // get the GUID of the actual version of the new component

        /// <summary>
        /// Mappings are applied after the swap, to the component returned by Grasshopper, using the
        /// same index shift as the sources.
        /// </summary>
        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            //get the component which is to be upgraded
            IGH_Component oldComponent = target as IGH_Component;

            //get all input parameters
            List<GH_DataMapping> dataMappings = new List<GH_DataMapping>();
            foreach (var parameter in oldComponent.Params.Input)
            {
                dataMappings.Add(parameter.DataMapping);
            }
            //get output parameters
            GH_DataMapping dataMappingOut = oldComponent.Params.Output[0].DataMapping;

            //create a new target component
            GH_LP newComponent = new GH_LP();

            //migrate the input sources of the parameters from the old to the new component
            MigrateSources(oldComponent, newComponent);

            //migrate the output recipients from the old to the new component
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], newComponent.Params.Output[0]);


            //Instruct Grasshopper to replace the parameters of the component on the canvas with the parameters of the new component. This should be always called.

            GH_UpgradeUtil.ReplaceInputParameters(newComponent, oldComponent);
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, oldComponent);

            //swap the new component with the old component
            IGH_DocumentObject swappedComponent = SwapComponent(oldComponent);

            GH_LP swappedLP = swappedComponent as GH_LP;
            // Old inputs 0 to 3 keep their positions.
            for (int i = 0; i <= 3; i++)
            {
                swappedLP.Params.Input[i].DataMapping = dataMappings[i];
            }
            // Old inputs 4 to 9 move up by two, to 6 to 11; new inputs 4 and 5 keep their default
            // mapping.
            swappedLP.Params.Input[6].DataMapping = dataMappings[4];
            swappedLP.Params.Input[7].DataMapping = dataMappings[5];
            swappedLP.Params.Input[8].DataMapping = dataMappings[6];
            swappedLP.Params.Input[9].DataMapping = dataMappings[7];
            swappedLP.Params.Input[10].DataMapping = dataMappings[8];
            swappedLP.Params.Input[11].DataMapping = dataMappings[9];
            swappedLP.Params.Output[0].DataMapping = dataMappingOut;

            //Prepare missing informations
            activeCanvas = Instances.ActiveCanvas;                  //Current canvas
            currentDocument = document;                             //Current model
            // Swapping can reset the name display, so the whole document is brought back to the
            // user's full-name or nickname setting.
            if (Grasshopper.CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();


            swappedComponent.ExpireSolution(false);

            //return the new component
            return swappedComponent;
        }

        /// <summary>
        /// The index shift here must match the data-mapping shift in Upgrade, or wires and mappings
        /// end up on different inputs.
        /// </summary>
        static void MigrateSources(IGH_Component source, IGH_Component target)
        {

            for (int i = 0; i <= 3; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }
            GH_UpgradeUtil.MigrateSources(source.Params.Input[4], target.Params.Input[6]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[5], target.Params.Input[7]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[6], target.Params.Input[8]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[7], target.Params.Input[9]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[8], target.Params.Input[10]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[9], target.Params.Input[11]);

        }
        IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);

            if (newComponent == null)
                return null;

            return newComponent;
        }


    }
}
