/*
 * Upgrades an old component to the one identified by UpgradeTo, using a new GH_DAL_Extended as the
 * template for rewiring. Besides a fixed remapping of four inputs, old input 4 is routed to one of
 * three new inputs depending on what old input 3 holds at upgrade time, so the result depends on
 * data already in the document. Output 0's recipients are then moved and the old component is
 * swapped out. Finally, document names follow the canvas setting and the replacement is expired
 * without an immediate recompute.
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
    public class GH_DAL_Upgrader_from_V4p1_to_V5p0: IGH_UpgradeObject
    {
        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);


        public Guid UpgradeFrom => new Guid("728078fe-a3ce-40d8-95eb-42ea0f8c0d58");


        //Set to new component GUID
        public Guid UpgradeTo => new Guid("26c65157-2caf-432a-b15c-a0864f988ebc");

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var source = target as IGH_Component;

            //Create new component instance
            var newGH_DAL_Extended= new GH_DAL_Extended();

            //Copy incoming connections of old parameters to new one
            MigrateSources(source, newGH_DAL_Extended);

           

            //Copy outcoming connections of old parameters to new one
            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], newGH_DAL_Extended.Params.Output[0]);
            //Replace input parameter with the same name
            GH_UpgradeUtil.ReplaceInputParameters(newGH_DAL_Extended, source);
            //Replace output parameter with the same name
            GH_UpgradeUtil.ReplaceOutputParameters(newGH_DAL_Extended, source);

            //Put newly created component with same position that old one
            var newObj = SwapComponent(source);
            activeCanvas=Instances.ActiveCanvas;
            currentDocument=document;
            // This is applied to every object in the document after the swap, so the new
            // component's labels match the canvas setting.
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
            // This is the fixed part of the mapping: old 0 to new 0, old 1 to new 1, old 2 to new
            // 3 and old 5 to new 2.
            GH_UpgradeUtil.MigrateSources(source.Params.Input[0], target.Params.Input[0]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[1], target.Params.Input[1]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[2], target.Params.Input[3]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[5], target.Params.Input[2]);
            // coordinate

            if (source.Params.Input[3].VolatileDataCount == 0)
                return;
            // Old input 3 is read from its current volatile data. With no items the method returns
            // and old input 4 keeps no wires. With several items, old input 4 goes to new input
            // 11.
            if (source.Params.Input[3].VolatileDataCount > 1)
                GH_UpgradeUtil.MigrateSources(source.Params.Input[4], target.Params.Input[11]);
            else
            {
                // ha a tengelyre valami van csatlakoztatva
                var v = source.Params.Input[3].VolatileData.get_Branch(0)[0].ToString().ToUpper();
                // The single item is uppercased first, so "x" and "X" both send old input 4 to new
                // input 9, "y" sends it to 10 and "z" to 11. Any other text leaves old input 4
                // unmigrated.
                if (v == "X")
                    GH_UpgradeUtil.MigrateSources(source.Params.Input[4], target.Params.Input[9]);
                else if (v == "Y")
                    GH_UpgradeUtil.MigrateSources(source.Params.Input[4], target.Params.Input[10]);
                else if (v == "Z")
                    GH_UpgradeUtil.MigrateSources(source.Params.Input[4], target.Params.Input[11]);
            }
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
