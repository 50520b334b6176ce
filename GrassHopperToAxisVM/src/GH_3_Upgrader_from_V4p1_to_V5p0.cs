/*
 * Upgrades an old component to the one identified by UpgradeTo and carries its wiring over.
 * Upgrade copies the incoming wires of the first four inputs and the outgoing wires of output 0
 * onto a new GH_AxMesh. It then lets GH_UpgradeUtil swap the old component out, aligns every name
 * in the document with the canvas naming setting, and expires the result.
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
    public class GH_3_Upgrader_from_V4p1_to_V5p0: IGH_UpgradeObject
    {
        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);


        /// <summary>
        /// Grasshopper offers this upgrader for components whose ComponentGuid equals this id.
        /// </summary>
        public Guid UpgradeFrom => new Guid("3d358eea-cdfa-48cd-9868-f57dad9cdd52");


        /// <summary>
        /// SwapComponent hands this id to GH_UpgradeUtil, so it decides the type of the object put
        /// in the document.
        /// </summary>
        public Guid UpgradeTo => new Guid("a2f6e467-da9b-4e8a-b516-1b510c0e9523");

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var source = target as IGH_Component;
            var newGH_AxisMesh = new GH_AxMesh();

            MigrateSources(source, newGH_AxisMesh);
            
            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], newGH_AxisMesh.Params.Output[0]);
            GH_UpgradeUtil.ReplaceInputParameters(newGH_AxisMesh, source);
            GH_UpgradeUtil.ReplaceOutputParameters(newGH_AxisMesh, source);

            var newObj = SwapComponent(source);
            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();
            newObj.ExpireSolution(false);
            return newObj;
        }

        private static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            

            // Inputs 0 to 3 map one to one, so both components need at least four inputs. Wires on
            // any later old inputs are not copied.
            for (var i = 0; i <= 3; i++)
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
