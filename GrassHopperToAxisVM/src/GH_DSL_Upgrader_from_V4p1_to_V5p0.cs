using System;
using Grasshopper.Kernel;
using Rhino;
using Rhino.Geometry;
using System.Windows.Forms;
using Grasshopper;
using Grasshopper.Kernel.Computing;
using Grasshopper.GUI.Canvas;
using Grasshopper.GUI;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Geometry;
using Grasshopper.Kernel.Parameters.Hints;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Upgrades to GH_DSL with the same input order.
    /// </summary>
    public class GH_DSL_Upgrader_from_V4p1_to_V5p0: IGH_UpgradeObject
    {
        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);


        public Guid UpgradeFrom => new Guid("dfcc23f4-2105-49c6-a204-41e5cb1c811c");


        //Set to new component GUID
        public Guid UpgradeTo => new Guid("2f6747fc-6d37-4861-8bfe-fd134c8de097");

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var source = target as IGH_Component;

            //Create new component instance
            var newGH_DSL= new GH_DSL_OBSOLETE_V5p0();

            //Copy incoming connections of old parameters to new one
            MigrateSources(source, newGH_DSL);
            
            //Copy outcoming connections of old parameters to new one
            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], newGH_DSL.Params.Output[0]);
            //Replace input parameter with the same name
            GH_UpgradeUtil.ReplaceInputParameters(newGH_DSL, source);
            //Replace output parameter with the same name
            GH_UpgradeUtil.ReplaceOutputParameters(newGH_DSL, source);

            //Put newly created component with same position that old one
            var newObj = SwapComponent(source);
            activeCanvas=Instances.ActiveCanvas;
            currentDocument=document;
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            //Recompute new component
            newObj.ExpireSolution(false);
            return newObj;
        }

        private static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            // The loop is bounded by the old input count. Any extra inputs on GH_DSL stay unwired.
            for (var i = 0; i < source.Params.Input.Count; i++)
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
        }


        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            var replacementObj = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);

            if (replacementObj == null)
                return null;

            return replacementObj;
        }
    }
}
