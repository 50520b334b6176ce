/*
 * Upgrades GH_AxResultsDisplaySettings_OBSOLETE_V8p2 to GH_AxResultsDisplaySettings, keeping its
 * wires and data mappings. Upgrade records every input and output mapping and copies them by index
 * onto a fresh component. It moves each input's sources and each output's recipients to the
 * matching positions on that component, runs the library's parameter replace calls and swaps the
 * component. It then reapplies the document's naming mode and expires the installed component.
 */
using System;
using System.Collections.Generic;
using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Attributes;
using Rhino;
using Rhino.Commands;

namespace GrassHopperToAxisVM
{
	public class ResultDisplaySettings_Upgrader_from_V8p2_to_V8p3 : IGH_UpgradeObject
	{
		static GH_Canvas activeCanvas;
		static GH_Document currentDocument;
		public DateTime Version
		{
			get { return new DateTime(2026, 2, 11, 9, 0, 0); } // Check versioning if two or more upgraders are created.
		}
		public Guid UpgradeFrom
		{
			get { return new GH_AxResultsDisplaySettings_OBSOLETE_V8p2().ComponentGuid; } // Old Object: GH_AxResultsDisplaySettings - installed
		}

		public Guid UpgradeTo  // Latest
		{
			get { return new GH_AxResultsDisplaySettings().ComponentGuid; }
		}

		public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
		{

			var oldInstalledComponent = target as IGH_Component;
			var oldInputDataMappings = new List<GH_DataMapping>();
			foreach (var input in oldInstalledComponent.Params.Input) oldInputDataMappings.Add(input.DataMapping);
			var oldOutputDataMappings = new List<GH_DataMapping>();
			foreach (var output in oldInstalledComponent.Params.Output) oldOutputDataMappings.Add(output.DataMapping);

			var newComponent = new GH_AxResultsDisplaySettings();
			// Mappings are placed on the fresh component, not on the installed one after the swap.
			// The index loops need the new component to have at least as many inputs and outputs
			// as the old one.
			for (var i = 0; i < oldInputDataMappings.Count; i++) newComponent.Params.Input[i].DataMapping = oldInputDataMappings[i];
			for (var i = 0; i < oldOutputDataMappings.Count; i++) newComponent.Params.Output[i].DataMapping = oldOutputDataMappings[i];
			MigrateSources(oldInstalledComponent, newComponent);
			MigrateRecipients(oldInstalledComponent, newComponent);


			GH_UpgradeUtil.ReplaceInputParameters(newComponent, oldInstalledComponent);
			GH_UpgradeUtil.ReplaceOutputParameters(newComponent, oldInstalledComponent);

			var installedComponent = SwapComponent(oldInstalledComponent);

			activeCanvas = Instances.ActiveCanvas;
			currentDocument = document;

			// The conversion applies to the whole document, so every object's labels follow the
			// canvas full-name setting.
			if (CentralSettings.CanvasFullNames) currentDocument.ConvertNickNamesToFullNames();
			else currentDocument.ConvertFullNamesToNickNames();

			// Passing false marks the component for recomputation without starting a solution
			// immediately.
			installedComponent.ExpireSolution(false);
			return installedComponent;
		}

		/// <summary>
		/// Pairs old input i with new input i and moves the wires feeding it.
		/// </summary>
		private static void MigrateSources(IGH_Component source, IGH_Component target)
		{
			for (var i = 0; i < source.Params.Input.Count; i++)
			{
				GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]); // ; <> ReplaceSource
			}
		}

		/// <summary>
		/// Pairs old output i with new output i and moves the wires leaving it.
		/// </summary>
		private static void MigrateRecipients(IGH_Component source, IGH_Component target)
		{
			for (var i = 0; i < source.Params.Output.Count; i++)
			{
				GH_UpgradeUtil.MigrateRecipients(source.Params.Output[i], target.Params.Output[i]);
			}
		}

		private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
		{
			var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
			return newComponent ?? null;
		}

	}
}
