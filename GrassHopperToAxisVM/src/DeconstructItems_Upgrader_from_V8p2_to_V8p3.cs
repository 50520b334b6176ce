/*
 * Upgrades a GH_AxDeconstructItems_OBSOLETE_V8p2 component to GH_AxDeconstructItems. Unlike the
 * other upgraders, it sends only the inputs through the library's migrate and replace calls and
 * rewires the outputs by hand. Upgrade records each old output parameter with a copy of its
 * recipient list and its data mapping. It strips recipients from the fresh component's outputs,
 * migrates the inputs and swaps the component, then points each recorded recipient from old output
 * i to new output i. Data mappings are restored by index, the naming mode is reapplied and the
 * component is expired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Attributes;
using Rhino;
using Rhino.Commands;

namespace GrassHopperToAxisVM
{
	public class DeconstructItems_Upgrader_from_V8p2_to_V8p3 : IGH_UpgradeObject
	{
		static GH_Canvas activeCanvas;
		static GH_Document currentDocument;

		public DateTime Version
		{
			get { return new DateTime(2026, 2, 27, 9, 0, 0); } // Check versioning if two or more upgraders are created.
		}
		// Old Object: AxDeconstructItems - uninstalled
		public Guid UpgradeFrom
		{
			get { return new GH_AxDeconstructItems_OBSOLETE_V8p2().ComponentGuid; } 
		}
		// New Object: AxDeconstructItems - installed
		public Guid UpgradeTo 
		{
			get { return new GH_AxDeconstructItems().ComponentGuid; }
		}

		public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
		{
			// Get old comonent
			var oldInstalledComponent = target as IGH_Component; // AxDeconstructItems - installed
			var oldInputDataMappings = new List<GH_DataMapping>();
			foreach (var input in oldInstalledComponent.Params.Input) oldInputDataMappings.Add(input.DataMapping);
			var oldOutputDataMappings = new List<GH_DataMapping>();
			// The outputs and their recipients are copied into new lists, so the record stays
			// fixed while later steps change the live collections.
			var oldOutputParams = new List<IGH_Param>(oldInstalledComponent.Params.Output);
			var oldOutputRecipients = new List<List<IGH_Param>>();
			foreach (var output in oldOutputParams)
			{
				oldOutputDataMappings.Add(output.DataMapping);
				oldOutputRecipients.Add(output.Recipients.ToList());
			}

			// Create a new Replacement component
			var newComponent = new GH_AxDeconstructItems(); // AxDeconstructItems - installed

			// Remove recipients from any new outputs to prevent inadvertent 
			// connections.
			foreach (var newOutput in newComponent.Params.Output)
			{
				// The loop walks backwards so that removals which shrink Recipients do not skip
				// entries.
				for (int i = newOutput.Recipients.Count - 1; i >= 0; --i)
				{
					newOutput.Recipients[i].RemoveSource(newOutput);
				}
			}

			MigrateSources(oldInstalledComponent, newComponent);
			GH_UpgradeUtil.ReplaceInputParameters(newComponent, oldInstalledComponent);

			// Swap components.
			var installedComponent = SwapComponent(oldInstalledComponent);
			var newInstalledComponent = installedComponent as GH_AxDeconstructItems; // AxDeconstructItems - installed

			// Migrate recipients for outputs from old to new.
			for (int outputIndex = 0; outputIndex < oldOutputParams.Count; outputIndex++)
			{
				IGH_Param oldOutputItem = oldOutputParams[outputIndex];
				IGH_Param newOutputItem = newInstalledComponent.Params.Output[outputIndex];
				List<IGH_Param> recipients = oldOutputRecipients[outputIndex];
				foreach (IGH_Param recipient in recipients)
				{
					// The recipient's link to the old output is exchanged for the matching output
					// on the installed component.
					recipient.ReplaceSource(oldOutputItem, newOutputItem);
				}
			}

			// Migrate data mappings
			for (var i = 0; i < oldInputDataMappings.Count; i++) newInstalledComponent.Params.Input[i].DataMapping = oldInputDataMappings[i];
			// Mappings are restored by position, so the input and output order must match the old
			// component.
			for (var i = 0; i < oldOutputDataMappings.Count; i++) newInstalledComponent.Params.Output[i].DataMapping = oldOutputDataMappings[i];

			// Handle nicknames if required
			activeCanvas = Instances.ActiveCanvas;
			currentDocument = document;
			if (CentralSettings.CanvasFullNames) currentDocument.ConvertNickNamesToFullNames();
			else currentDocument.ConvertFullNamesToNickNames();

			installedComponent.ExpireSolution(false);
			return installedComponent;
		}
		/// <summary>
		/// Moves the sources of old input i to new input i, pairing the inputs by position.
		/// </summary>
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
	}
}
