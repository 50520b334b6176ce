/*
 * Upgrades an old component to the one identified by UpgradeTo, using a new GH_DDL_OBSOLETE_V5p0
 * as the rewiring template. Incoming wires are copied with a shift after the third input, and the
 * outgoing wires of output 0 follow. The old component is then swapped out through GH_UpgradeUtil,
 * document names are aligned with the canvas setting, and the replacement is expired.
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
    public class GH_DDL_Upgrader_from_V4p1_to_V5p0: IGH_UpgradeObject
    {
        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);


        /// <summary>
        /// Grasshopper offers this upgrader for components whose ComponentGuid equals this id.
        /// </summary>
        public Guid UpgradeFrom => new Guid("a5f7388b-a9fc-479b-8037-7c737ac2ba31");


        public Guid UpgradeTo => new Guid("e4428667-c392-47ca-961e-9e84787d95de");

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var source = target as IGH_Component;
            var newGH_DDL_OBSOLETE_V5P0 = new GH_DDL_OBSOLETE_V5p0();

            MigrateSources(source, newGH_DDL_OBSOLETE_V5P0);

            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], newGH_DDL_OBSOLETE_V5P0.Params.Output[0]);
            GH_UpgradeUtil.ReplaceInputParameters(newGH_DDL_OBSOLETE_V5P0, source);
            GH_UpgradeUtil.ReplaceOutputParameters(newGH_DDL_OBSOLETE_V5P0, source);

            var newObj = SwapComponent(source);
            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();
            // Passing false marks the replacement expired without recomputing now; the next
            // solution recalculates it.
            newObj.ExpireSolution(false);
            return newObj;
        }

        private static void MigrateSources(IGH_Component source, IGH_Component target)
        {


            // Inputs 0 to 2 keep their positions.
            for (var i = 0; i <= 2; i++)
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);

            // From here each old input moves up one slot: old 3 goes to new 4 and old 4 to new 5.
            // This leaves new input 3 without migrated wires, and the new component needs at least
            // six inputs.
            GH_UpgradeUtil.MigrateSources(source.Params.Input[3], target.Params.Input[4]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[4], target.Params.Input[5]);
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
