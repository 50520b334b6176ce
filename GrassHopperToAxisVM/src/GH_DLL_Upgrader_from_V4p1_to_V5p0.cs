/*
 * Upgrades an old component to the one identified by UpgradeTo and carries every input wire over
 * by position. Upgrade fills a new GH_DLL_OBSOLETE_V5p0 with the old incoming wires and the
 * outgoing wires of output 0. It then swaps the old component out through GH_UpgradeUtil, aligns
 * document names with the canvas naming setting, and expires the replacement.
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
    public class GH_DLL_Upgrader_from_V4p1_to_V5p0: IGH_UpgradeObject
    {
        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);


        public Guid UpgradeFrom => new Guid("925e415b-d4b4-4d4a-ac32-2efcf8258ab8");


        public Guid UpgradeTo => new Guid("33975016-4552-4c89-8676-5eada20b4302");

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var source = target as IGH_Component;
            var newGH_DLL = new GH_DLL_OBSOLETE_V5p0();

            MigrateSources(source, newGH_DLL);
            
            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], newGH_DLL.Params.Output[0]);
            GH_UpgradeUtil.ReplaceInputParameters(newGH_DLL, source);
            GH_UpgradeUtil.ReplaceOutputParameters(newGH_DLL, source);

            var newObj = SwapComponent(source);
            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            // Names are converted across the whole document, so the new labels match the canvas
            // setting.
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();
            newObj.ExpireSolution(false);
            return newObj;
        }

        private static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            

            // The loop runs over the old component's input count, so index i on the old side maps
            // to index i on the new one. The new component must have at least as many inputs, and
            // any extra new inputs stay unwired.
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
