/*
 * Upgrades an old panel component to GH_XLAMPanel when Grasshopper loads a document that contains
 * it. Upgrade reads the old component's Manufacturer, PanelName and first-output data mapping. It
 * moves the first output's wires to a fresh GH_XLAMPanel, runs the library's output replace call
 * and swaps the old object for the type given by UpgradeTo. It then writes the saved values onto
 * the installed component, reapplies the canvas naming mode to the whole document and expires the
 * new component.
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
    public class CLTPanel_Upgrader_from_V8p0_to_V8p1 : IGH_UpgradeObject
    {
        static GH_Canvas activeCanvas;
        static GH_Document currentDocument;
        public DateTime Version
        {
            get { return new DateTime(2025, 7, 25, 8, 0, 0); } // Check versioning if two or more upgraders are created.
        }
        public Guid UpgradeFrom
        {
            get { return new GH_XLAMPanel_OBSOLETE_V8p0().ComponentGuid; } // Old Object: GH_XLAMPanel - uninstalled
        }

        public Guid UpgradeTo // New Object: GH_XLAMPanel - installed
        {
            get { return new GH_XLAMPanel().ComponentGuid; }
        }

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var oldComponent = target as IGH_Component;
            var oldGH_XLAMPanel_OBSOLETE_V8p0 = (oldComponent as GH_XLAMPanel_OBSOLETE_V8p0);
            // The old values are read before any migration or swap, while the old object still
            // holds them.
            var oldManufacturer = oldGH_XLAMPanel_OBSOLETE_V8p0.Manufacturer;
            var oldPanelName = oldGH_XLAMPanel_OBSOLETE_V8p0.PanelName;
            var oldOutputDataMappings = oldComponent.Params.Output[0].DataMapping;
            var newComponent = new GH_XLAMPanel();
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], newComponent.Params.Output[0]);
            GH_UpgradeUtil.ReplaceOutputParameters(newComponent, oldComponent);
            var installedComponent = SwapComponent(oldComponent);
            var newInstalledComponent = installedComponent as GH_XLAMPanel;

            // Manufacturer, PanelName and the output data mapping are carried over only when the
            // old panel name is non-empty; otherwise the installed component keeps its own
            // defaults.
            if (oldPanelName != "")
            {
                newInstalledComponent.Manufacturer = oldManufacturer;
                newInstalledComponent.PanelName = oldPanelName;
                newInstalledComponent.Params.Output[0].DataMapping = oldOutputDataMappings;
            }

            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            // The conversion runs over the whole document, so every object's labels, not just the
            // new component's, follow the current canvas full-name setting.
            if (CentralSettings.CanvasFullNames) currentDocument.ConvertNickNamesToFullNames();
            else currentDocument.ConvertFullNamesToNickNames();

            // Passing false marks the component for recomputation without starting a new solution
            // right away.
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
