/*
 * Upgrades the old line-eccentricity component to its current class, carrying over wires, output
 * recipients and data mappings with inputs matched by position. The two static fields are shared
 * by every instance of this upgrader, and each Upgrade call overwrites them with the active canvas
 * and the document being upgraded. The mappings are read before the swap and restored after it,
 * because the swapped-in object starts with its own defaults.
 */
using System;
using System.Collections.Generic;
using Grasshopper;
using Grasshopper.Kernel;
using System.Windows.Forms;
using Grasshopper.GUI.Canvas;

namespace GrassHopperToAxisVM
{
    public class AxisLineEcc_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
    {

        /// <summary>
        /// Static, so it is not tied to one upgrade; it holds whatever canvas was active during the
        /// most recent call.
        /// </summary>
        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        public DateTime Version => new DateTime(2023, 9, 17, 8, 0, 0);

        public Guid UpgradeFrom => new GH_AxLineExcentricity_OBSOLETE_V5p0().ComponentGuid;

        public Guid UpgradeTo => new GH_AxLineExcentricity().ComponentGuid;


        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {

            //Convert the object and create a list of datamapping
            IGH_Component oldComponent = target as IGH_Component;

            // The list length sets how many inputs of the swapped-in component get a mapping
            // restored.
            List<GH_DataMapping> inputDataMappings = new List<GH_DataMapping>();
            foreach (IGH_Param item in oldComponent.Params.Input)
                inputDataMappings.Add(item.DataMapping);

            GH_DataMapping outputDataMappings = oldComponent.Params.Output[0].DataMapping;

            //Migrate sources
            GH_AxLineExcentricity newComponent = new GH_AxLineExcentricity();
            MigrateSources(oldComponent, newComponent);
            // Recipients wired to the old single output are moved to the first output of the new
            // component.
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], newComponent.Params.Output[0]);

            GH_UpgradeUtil.ReplaceInputParameters(newComponent, oldComponent);
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, oldComponent);


            // The replacement is created from the id of the current class, not from the instance
            // built above.
            IGH_DocumentObject obj = SwapComponent(oldComponent);


            GH_AxLineExcentricity GHSObj = obj as GH_AxLineExcentricity;

            for (int i = 0; i < inputDataMappings.Count; i++)
                GHSObj.Params.Input[i].DataMapping = inputDataMappings[i];
            GHSObj.Params.Output[0].DataMapping = outputDataMappings;

            //Refresh GH document
            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            // Names across the whole document, not only on the upgraded object, are switched to
            // match the canvas full-name setting.
            if (CentralSettings.CanvasFullNames == true)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            obj.ExpireSolution(false);

            return obj;
        }

        private static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            for (int i = 0; i < source.Params.Input.Count; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }
        }

        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            // The id is read from a new instance rather than a stored constant, so it follows
            // whatever id the class reports.
            IGH_Component newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, new GH_AxLineExcentricity().ComponentGuid);

            if (newComponent == null)
                return null;

            return newComponent;
        }

    }

}
