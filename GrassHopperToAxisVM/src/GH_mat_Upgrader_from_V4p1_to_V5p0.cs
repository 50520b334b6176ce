/*
 * Upgrades an old component to the one whose id comes from a GH_mat_OBSOLETE_V8p0 instance;
 * UpgradeTo reads ComponentGuid from a fresh instance on every access. No input wires are
 * migrated; only the recipients of output 0 are moved onto a new GH_mat_OBSOLETE_V8p0 before
 * GH_UpgradeUtil swaps the old component out. Document names are then aligned with the canvas
 * naming setting and the replacement is expired.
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
    public class GH_mat_Upgrader_from_V4p1_to_V5p0: IGH_UpgradeObject
    {
        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);


        /// <summary>
        /// Grasshopper offers this upgrader for components whose ComponentGuid equals this id.
        /// </summary>
        public Guid UpgradeFrom => new Guid("85a20d72-92f1-42a2-bae7-ca466793a37e");


        //Set to new component GUID
        public Guid UpgradeTo => new GH_mat_OBSOLETE_V8p0().ComponentGuid;

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var source = target as IGH_Component;

            //Create new component instance
            var newGH_mat_OBSOLETE_V5p0 = new GH_mat_OBSOLETE_V8p0();

            //Copy outcoming connections of old parameters to new one
            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], newGH_mat_OBSOLETE_V5p0.Params.Output[0]);
            //Replace output parameter with the same name
            GH_UpgradeUtil.ReplaceOutputParameters(newGH_mat_OBSOLETE_V5p0, source);

            //Put newly created component with same position that old one
            var newObj = SwapComponent(source);

            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            // This applies to every object in the document, so the swapped component's labels
            // match the rest.
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            //Recompute new component
            newObj.ExpireSolution(false);
            // The object is already expired, so it recomputes on the next solution.
            return newObj;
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
