/*
 * Upgrades a GH_sec_OBSOLETE_V5p0 component to GH_sec_OBSOLETE_V6p2 by carrying over stored
 * settings rather than input wires. Upgrade reads the old component's CSShape, TableFileName,
 * CSName and output-0 data mapping. It moves only the output-0 recipients and output parameters to
 * a new instance, then swaps the component. The stored settings are written onto the swapped
 * component only when a section name was recorded. The document names are then re-aligned with the
 * canvas mode, and the new component is expired.
 */
using System;
using Grasshopper.Compatibility;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Documentation;

namespace GrassHopperToAxisVM
{
    public class Crs_Upgrader_from_V5p0_to_V6p2 : IGH_UpgradeObject
    {

        public DateTime Version => new DateTime(2023, 9, 17, 8, 0, 0);
        public Guid UpgradeFrom => new GH_sec_OBSOLETE_V5p0().ComponentGuid;
        /// <summary>
        /// Each read constructs a component instance only to obtain its ComponentGuid.
        /// </summary>
        public Guid UpgradeTo => new GH_sec_OBSOLETE_V6p2().ComponentGuid;

        static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;
        /// <summary>
        /// Static and overwritten on each call with the document being upgraded.
        /// </summary>
        static Grasshopper.Kernel.GH_Document currentDocument;

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            
            var old = target as IGH_Component;

            //---------------------------------
            // keep all old inputs and settings
            //---------------------------------
            var gh_cs_obs = old as GH_sec_OBSOLETE_V5p0;

            string cs_shape_tag = gh_cs_obs.CSShape; 
            string tab_filename = gh_cs_obs.TableFileName;
            string cs_name = gh_cs_obs.CSName;

            // Saved before the swap, so the user's output grafting can be restored on the new
            // component.
            var out_datamapping = old.Params.Output[0].DataMapping;


            //----------------------------------
            // Update input-output connections
            //----------------------------------

            GH_sec_OBSOLETE_V6p2 newComponent = new GH_sec_OBSOLETE_V6p2();


            // No input sources are migrated here; only the consumers of output 0 are moved.
            GH_UpgradeUtil.MigrateRecipients(old.Params.Output[0], newComponent.Params.Output[0]);
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, old);


            // Update the component implementation by swapping the old component with the new component.
            var new_component = SwapComponent(old);


            //-------------------------------
            // Update to new component
            //-------------------------------
            if (cs_name != "" )
            {
                // Unlike newComponent above, this is the instance that SwapComponents placed in
                // the document.
                GH_sec_OBSOLETE_V6p2 new_cs = new_component as GH_sec_OBSOLETE_V6p2;
                new_cs.CSName = cs_name;
                new_cs.TableFileName = tab_filename;
                new_cs.CSShape = cs_shape_tag;

                new_cs.Params.Output[0].DataMapping = out_datamapping;
            }

            

            //------------------------------
            //          RESET NAME
            //------------------------------
            // get canvas
            activeCanvas = Grasshopper.Instances.ActiveCanvas;
            currentDocument = document;

            // refresh canvas:
            if (Grasshopper.CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();



            // Passing false expires the component without starting a solution immediately, so it
            // recomputes with the restored settings.
            new_component.ExpireSolution(false);

            return new_component;
        }

        

        /// <summary>
        /// Swaps by the UpgradeTo id and returns the result as given, null included.
        /// </summary>
        IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component createInstance = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);

            if (createInstance == null) return null;
            return createInstance;
        }


    }
}
