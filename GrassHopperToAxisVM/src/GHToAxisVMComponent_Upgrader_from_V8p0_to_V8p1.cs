/*
 * Upgrades a GrassHopperToAxisVMComponent_OBSOLETE_V8p0 to
 * GrassHopperToAxisVMComponent_OBSOLETE_V8p2 and places a text panel near it with post-upgrade
 * instructions. Upgrade copies every data mapping onto a fresh component by index, moves the input
 * sources and the wires of the first two outputs, runs the library's parameter replace calls and
 * swaps the component. It then adds a GH_Panel to the document, fills it with the instruction
 * text, then resizes it and places it above the installed component. Last, it reapplies the naming
 * mode and expires the component.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using System.Text;
using Grasshopper.Kernel.Attributes;
using Rhino;
using Rhino.Commands;

namespace GrassHopperToAxisVM
{

	public class GHToAxisVMComponent_Upgrader_from_V8p0_to_V8p1 : IGH_UpgradeObject
	{
		static GH_Canvas activeCanvas;
		static GH_Document currentDocument;
		/// <summary>
		/// Upgrade reassigns this field on every call, so it holds the panel from the latest
		/// upgrade; the initial instance is replaced before use.
		/// </summary>
		public GH_Panel newPanel = new GH_Panel();
		public DateTime Version
		{
			get { return new DateTime(2025, 8, 25, 10, 0, 0); }
		}
		public Guid UpgradeFrom
		{
			get { return new GrassHopperToAxisVMComponent_OBSOLETE_V8p0().ComponentGuid; }
		}

		public Guid UpgradeTo
		{
			get { return new GrassHopperToAxisVMComponent_OBSOLETE_V8p2().ComponentGuid; }
		}

		public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
		{

			var oldInstalledComponent = target as IGH_Component;
			var oldInputDataMappings = new List<GH_DataMapping>();
			foreach (var input in oldInstalledComponent.Params.Input) oldInputDataMappings.Add(input.DataMapping);
			var oldOutputDataMappings = new List<GH_DataMapping>();
			foreach (var output in oldInstalledComponent.Params.Output) oldOutputDataMappings.Add(output.DataMapping);

			var newComponent = new GrassHopperToAxisVMComponent_OBSOLETE_V8p2();
			// Here the mappings go onto the fresh component before the swap, which requires it to
			// have at least as many inputs and outputs as the old one.
			for (var i = 0; i < oldInputDataMappings.Count; i++) newComponent.Params.Input[i].DataMapping = oldInputDataMappings[i];
			for (var i = 0; i < oldOutputDataMappings.Count; i++) newComponent.Params.Output[i].DataMapping = oldOutputDataMappings[i];
			MigrateSources(oldInstalledComponent, newComponent);
			// Only outputs 0 and 1 have their recipients moved, so the old component must have at
			// least two outputs.
			GH_UpgradeUtil.MigrateRecipients(oldInstalledComponent.Params.Output[0], newComponent.Params.Output[0]);
			GH_UpgradeUtil.MigrateRecipients(oldInstalledComponent.Params.Output[1], newComponent.Params.Output[1]);


			GH_UpgradeUtil.ReplaceInputParameters(newComponent, oldInstalledComponent);
			GH_UpgradeUtil.ReplaceOutputParameters(newComponent, oldInstalledComponent);

			var installedComponent = SwapComponent(oldInstalledComponent);

			activeCanvas = Instances.ActiveCanvas;
			currentDocument = document;
			// Add GH_Panel
			newPanel = new GH_Panel();
			// The panel is added to the document before it is sized, because SetComponentPosition
			// reads its Attributes.Bounds.
			currentDocument.AddObject(newPanel, false, int.MaxValue);

			var infoText = new StringBuilder();
			infoText.Append("********************************************\n")
				.Append("******* After Upgrade components... ********\n")
				.Append("********************************************\n")
				.Append("\nThese actions may be necessary after the upgrade process:\n")
				.Append("1) On the other upgraded components the flatten and graft modifiers are kept, but others (e.g. simplify) must be redefined.\n")
				.Append("2) If the upgraded components were part of any group, recreate the group or re-add them to the group.\n")
				.Append("3) User may customize the wire display that is reset to default style during the upgrade process.\n")
				.Append("4) If model is not transferred correctly, change any input parameter to trigger model update.\n")
				.Append("For background information and more hints read the add-on manual.");
			newPanel.SetUserText(infoText.ToString());
			var newSenderComponent = installedComponent as GrassHopperToAxisVMComponent_OBSOLETE_V8p2;
			SetComponentPosition(newSenderComponent, newPanel);

			// The conversion covers the whole document, including the new panel.
			if (CentralSettings.CanvasFullNames) currentDocument.ConvertNickNamesToFullNames();
			else currentDocument.ConvertFullNamesToNickNames();

			installedComponent.ExpireSolution(false);
			return installedComponent;
		}

		private static void MigrateSources(IGH_Component source, IGH_Component target)
		{
			for (var i = 0; i < source.Params.Input.Count; i++)
			{
				GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]); // ; <> ReplaceSource
			}
		}

		private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
		{
			var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
			return newComponent ?? null;
		}

		/// <summary>
		/// Expires the panel so its bounds are measured, then sets its bounds to four times that
		/// width and twice that height. It moves the pivot to the sender's left edge, three times
		/// the measured height plus 30 units above the sender's top. Example: a panel measured at
		/// 100 × 40 becomes 400 × 80, and its pivot sits at y = top − 150. The offset uses the
		/// height captured before resizing.
		/// </summary>
		private void SetComponentPosition(GH_Component newSenderComponent, GH_Panel newPanel)
		{
			newPanel.ExpireSolution(true);
			var panelHeight = (float)newPanel.Attributes.Bounds.Height;
			var panelWidh = (float)newPanel.Attributes.Bounds.Width;
			var newPanelBounds = new System.Drawing.RectangleF(0, 0, panelWidh * 4, panelHeight * 2);
			newPanel.Attributes.Bounds = newPanelBounds;
			var newSenderRectangle = newSenderComponent.Attributes.Bounds;
			var x = (float)newSenderRectangle.Left;
			var y = (float)newSenderRectangle.Top;
			newPanel.Attributes.Pivot = new System.Drawing.PointF(x, y - panelHeight * 3 - 30);
			newPanel.ExpireSolution(true);
		}
	}
}
