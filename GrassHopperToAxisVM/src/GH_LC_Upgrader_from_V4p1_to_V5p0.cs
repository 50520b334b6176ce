/*
 * Upgrades an old component to the one identified by UpgradeTo, using a new GH_LC as the template
 * for rewiring. Old inputs 0 to 6 are each sent to a different slot on the new component through a
 * fixed table, and output 0's recipients are moved. The old component is then swapped out through
 * GH_UpgradeUtil, document names are aligned with the canvas setting, and the replacement is
 * expired.
 */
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
    public class GH_LC_Upgrader_from_V4p1_to_V5p0: IGH_UpgradeObject
    {
        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);


        public Guid UpgradeFrom => new Guid("ec1d049e-1ca0-4732-a254-8953aad14a78");


        //Set to new component GUID
        public Guid UpgradeTo => new Guid("072070d8-cf18-4719-ab2c-04d52a1b9ce2");

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var source = target as IGH_Component;

            //Create new component instance
            var newGH_LC = new GH_LC();

            //Copy incoming connections of old parameters to new one
            MigrateSources(source, newGH_LC);

           
            //Copy outcoming connections of old parameters to new one
            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], newGH_LC.Params.Output[0]);
            //Replace input parameter with the same name
            GH_UpgradeUtil.ReplaceInputParameters(newGH_LC, source);
            //Replace output parameter with the same name
            GH_UpgradeUtil.ReplaceOutputParameters(newGH_LC, source);

            //Put newly created component with same position that old one
            var newObj = SwapComponent(source);
            activeCanvas=Instances.ActiveCanvas;
            currentDocument=document;
            // The conversion covers the whole document after the swap, so the new component's
            // labels follow the canvas setting.
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            //Recompute new component
            newObj.ExpireSolution(false);
            // ExpireSolution(false) was already called, so the returned object recomputes on the
            // next solution.
            return newObj;
        }

        private static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            // The mapping reorders slots; for example, old 0 lands on new 2 and old 6 on new 0.
            // New inputs 1, 4, 5 and 9 to 12 receive no migrated wires, and the new component
            // needs at least fourteen inputs because index 13 is used.
            GH_UpgradeUtil.MigrateSources(source.Params.Input[0], target.Params.Input[2]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[1], target.Params.Input[3]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[2], target.Params.Input[13]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[3], target.Params.Input[8]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[4], target.Params.Input[6]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[5], target.Params.Input[7]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[6], target.Params.Input[0]);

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
