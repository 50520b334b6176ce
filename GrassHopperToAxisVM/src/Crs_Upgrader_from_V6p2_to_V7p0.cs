/*
 * Upgrades an older cross-section component whose settings live in properties rather than in wired
 * inputs. Upgrade reads the shape, table file name and section name from the old instance. It
 * moves only the recipients of output 0, then swaps in a component with the UpgradeTo id. The
 * saved properties and the output 0 mapping are written onto the swapped component only when the
 * old section name is not empty. Afterwards, names across the document follow the canvas setting,
 * and the component is expired so that it recomputes.
 */
using System;
using System.Collections.Generic;

using Grasshopper;
using Grasshopper.Kernel;


namespace GrassHopperToAxisVM
{
    public class Crs_Upgrader_from_V6p2_to_V7p0 : IGH_UpgradeObject
    {
        private static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;
        private static Grasshopper.Kernel.GH_Document currentDocument;
        public DateTime Version
        {
            get { return new DateTime(2024, 03, 30, 8, 0, 0); }
        }
        public Guid UpgradeFrom
        {
            get { return new GH_sec_OBSOLETE_V6p2().ComponentGuid; }
        }
        public Guid UpgradeTo
        {
            get { return new GH_sec_OBSOLETE_V8p0().ComponentGuid; }
        }

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            IGH_Component oldComponent = target as IGH_Component;

            // store old cross-section parameters
            GH_sec_OBSOLETE_V6p2 csTemp = oldComponent as GH_sec_OBSOLETE_V6p2;
            // These are read before the swap, since the old instance is no longer the component in
            // the document afterwards.
            string cs_shape = csTemp.CSShape;
            string table_filename = csTemp.TableFileName;
            string cs_name = csTemp.CSName;

            // store old outputs data mapping
            GH_DataMapping outputMapping = oldComponent.Params.Output[0].DataMapping;

            // migrate sources and recipients
            GH_sec_OBSOLETE_V8p0 newComponent = new GH_sec_OBSOLETE_V8p0();
            // Output 0 is the only output whose recipients move; no input sources are migrated.
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], newComponent.Params.Output[0]);

            // replace old parameters with 8.0 parameters
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, oldComponent);

            // Swap in the new component
            IGH_DocumentObject new_component = SwapComponent(oldComponent);
            
            // applying non-migratable settings
            if(cs_name != "")
            {
                GH_sec_OBSOLETE_V8p0 UpdatedComponent = new_component as GH_sec_OBSOLETE_V8p0;
                // The new component holds names as a list, so the single old name becomes a
                // one-element list.
                UpdatedComponent.CSName = new List<string>() { cs_name };
                UpdatedComponent.TableFileName = table_filename;
                UpdatedComponent.CSShape = cs_shape;
                UpdatedComponent.Params.Output[0].DataMapping = outputMapping;
            }

            // update nicknames
            activeCanvas = Instances.ActiveCanvas;
            // Names are converted in the document being upgraded.
            currentDocument = document;
            // The whole document is renamed to match the canvas setting, not just this component.
            if (Grasshopper.CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            // refresh
            new_component.ExpireSolution(false);

            return new_component;
        }

        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component new_component = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            if (new_component == null) return null;
            return new_component;
        }
    }
}
