/*
 * Upgrades a GH_mat_OBSOLETE_V8p0 component to GH_mat_Text, turning the old component's stored
 * Material and NDC values into persistent data on the new component's string inputs. Upgrade reads
 * those values and the first output's mapping, moves the first output's wires to a fresh
 * GH_mat_Text and swaps the component. When a material was set, it writes the values back onto the
 * installed component. The naming mode is then reapplied to the document and the component is
 * expired.
 */
using System;
using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Attributes;
using Rhino;
using Rhino.Commands;


namespace GrassHopperToAxisVM
{
    public class Mat_Upgrader_from_V8p0_to_V8p1 : IGH_UpgradeObject
    {
        static GH_Canvas activeCanvas;
        static GH_Document currentDocument;
        public DateTime Version
        {
            get { return new DateTime(2025, 7, 25, 8, 0, 0); } // Check versioning if two or more upgraders are created.
        }
        public Guid UpgradeFrom
        {
            get { return new GH_mat_OBSOLETE_V8p0().ComponentGuid; } // Old Object: GH_mat - uninstalled
        }

        public Guid UpgradeTo // New Object: GH_mat - installed
        {
            // Returns the GH_mat_Text id, the same target used by the MatText upgrader.
            get { return new GH_mat_Text().ComponentGuid; }
        }

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var oldComponent = target as IGH_Component;
            var oldGH_mat_OBSOLETE_V8p0 = (oldComponent as GH_mat_OBSOLETE_V8p0);
            // These are read before the swap, while the old object still holds them.
            var oldMaterial = oldGH_mat_OBSOLETE_V8p0.Material;
            var oldNDC = oldGH_mat_OBSOLETE_V8p0.NDC;
            var oldOutputDataMappings = oldComponent.Params.Output[0].DataMapping;
            var newComponent = new GH_mat_Text();
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], newComponent.Params.Output[0]);
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, oldComponent);
            var installedComponent = SwapComponent(oldComponent);
            var newInstalledComponent = installedComponent as GH_mat_Text;

            // When Material is empty nothing is written, and the new inputs and output mapping
            // keep their defaults. Otherwise Material goes to input 1 and NDC to input 0 as
            // persistent data, so they act as fixed values when nothing is wired to those inputs.
            if (oldMaterial != "")
            {
                ((Grasshopper.Kernel.Parameters.Param_String)newInstalledComponent.Params.Input[1]).SetPersistentData(oldMaterial);
                ((Grasshopper.Kernel.Parameters.Param_String)newInstalledComponent.Params.Input[0]).SetPersistentData(oldNDC);
                newInstalledComponent.Params.Output[0].DataMapping = oldOutputDataMappings;
            }

            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            if (CentralSettings.CanvasFullNames) currentDocument.ConvertNickNamesToFullNames();
            else currentDocument.ConvertFullNamesToNickNames();

            installedComponent.ExpireSolution(false);
            return installedComponent;
        }
        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            return newComponent ?? null;
        }
    }
}
