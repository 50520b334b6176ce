/*
 * Upgrades an old component to the one identified by UpgradeTo and keeps its wiring. Upgrade moves
 * the incoming wires onto a new GH_AxisSettings with a partly reordered input mapping and moves
 * the outgoing wires of output 0. It then swaps the old component out through GH_UpgradeUtil,
 * aligns document names with the canvas setting, and expires the replacement.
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
    public class GH_AxisData_Upgrader_from_V4p1_to_V5p0: IGH_UpgradeObject
    {
        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);


        public Guid UpgradeFrom => new Guid("7f8652a7-a3aa-4cde-9c2c-5b8d617f995e");


        public Guid UpgradeTo => new Guid("d5b24348-ce0b-48d9-9587-cf5f5355171b");

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var source = target as IGH_Component;
            var newGH_AxisSettings = new GH_AxisSettings();

            MigrateSources(source, newGH_AxisSettings);
            
            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], newGH_AxisSettings.Params.Output[0]);
            GH_UpgradeUtil.ReplaceInputParameters(newGH_AxisSettings, source);
            GH_UpgradeUtil.ReplaceOutputParameters(newGH_AxisSettings, source);

            var newObj = SwapComponent(source);
            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            // The conversion runs over the whole document after the swap, so the new component's
            // labels follow the same full-name or nickname setting as the rest.
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();
            // Passing false only marks the replacement expired; it recomputes on the next
            // solution.
            newObj.ExpireSolution(false);
            return newObj;
        }

        private static void MigrateSources(IGH_Component source, IGH_Component target)
        {


            // Inputs 0 to 3 keep their positions.
            for (var i = 0; i <= 3; i++)
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);

            // Old inputs 4 and 5 trade places on the way: old 5 feeds new 4 and old 4 feeds new 6,
            // so new input 5 receives no migrated wires.
            GH_UpgradeUtil.MigrateSources(source.Params.Input[5], target.Params.Input[4]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[4], target.Params.Input[6]);


        }


        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            var replacementObj = GH_UpgradeUtil.SwapComponents(oldComponent,     UpgradeTo);

            if (replacementObj == null)
                return null;

            return replacementObj;
        }
    }
}
