/*
 * Replaces outdated Grasshopper components with their current counterparts, using one
 * IGH_UpgradeObject per pair of component types, which Grasshopper's upgrade mechanism pairs up by
 * the UpgradeFrom and UpgradeTo GUIDs. Every Upgrade runs the same sequence. It records the data
 * mappings of the old component's parameters and moves wires from the old parameters onto a
 * freshly built staging component, resizing or re-indexing where the layouts differ. It then swaps
 * the old object for the new type in the document, re-applies the recorded mappings to the
 * swapped-in instance, converts the document's labels to match the canvas full-name setting, and
 * expires the result. The classes differ only in how old parameter indices correspond to new ones:
 * most keep index for index, while the FEAControl, TDMember, TD_SLS and TD_ULS upgraders resize or
 * remap specific slots.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;


using Rhino.Geometry;

using Grasshopper;
using Grasshopper.Kernel;
using GH_IO.Types;


namespace GrassHopperToAxisVM
{
    /// <summary>
    /// The old component here has a variable number of inputs, so the staging component is resized
    /// to fit the source before any wire is moved onto it.
    /// </summary>
    public class FEAControl_Upgrader_from_V6p2_to_V7p0 : IGH_UpgradeObject
    {
        /// <summary>
        /// Static, so this one field is shared by every instance of this upgrader, and each Upgrade
        /// call overwrites the canvas captured by the previous call.
        /// </summary>
        static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;
        /// <summary>
        /// Holds the document passed to the most recent Upgrade call; the label conversion at the
        /// end of Upgrade goes through this field.
        /// </summary>
        static GH_Document currentDocument;

        /// <summary>
        /// Version stamp reported to Grasshopper for this upgrade; every upgrader in this set
        /// returns the same value.
        /// </summary>
        public DateTime Version { get => new DateTime(2024, 3, 28, 8, 0, 0); }
        /// <summary>
        /// Builds a throwaway instance of the old component on each access just to read its
        /// ComponentGuid, which Grasshopper matches against objects in a loaded document.
        /// </summary>
        public Guid UpgradeFrom { get => (new GH_AxFEA_Control_OBSOLETE_V6p2()).ComponentGuid; }
        /// <summary>
        /// GUID of the replacement type; SwapComponent passes it to GH_UpgradeUtil.SwapComponents
        /// to choose what gets created.
        /// </summary>
        public Guid UpgradeTo { get => (new GH_AxFEA_Control()).ComponentGuid; }
        /// <summary>
        /// Returns the swapped-in component, or null if the swap utility produced none.
        /// </summary>
        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            IGH_Component source = target as IGH_Component;

            // Three inputs are subtracted here and two more below, so the code treats five inputs
            // as the base layout: a source with 7 inputs gives numInputs 4 and numAdditionalInputs
            // 2.
            int numInputs = source.Params.Input.Count - 3;
            // Data mappings (flatten, graft or none) are captured by position before the swap so
            // they can be re-applied to the swapped-in component afterwards.
            List<GH_DataMapping> sourceMappings = new List<GH_DataMapping>();
            foreach (var input in source.Params.Input) sourceMappings.Add(input.DataMapping);

            // Output mappings are captured the same way; only the first two are used later.
            List<GH_DataMapping> outputMappings = new List<GH_DataMapping>();
            foreach (var output in source.Params.Output) outputMappings.Add(output.DataMapping);

            // Staging component: wires are moved onto its parameters, while the object that ends
            // up in the document is the separate instance returned by SwapComponent.
            GH_AxFEA_Control target_GH = new GH_AxFEA_Control();
            //Sets the number of inputs in the new component
            int numAdditionalInputs = numInputs - 2;
            // Extra inputs are created at indices 5, 6 and so on; with 7 source inputs the loop
            // adds parameters at 5 and 6, so MigrateSources finds a target slot for each source
            // index.
            if (numAdditionalInputs > 0)
            {
                for (int i = 0; i < numAdditionalInputs; i++)
                {
                    int t = i + 5;
                    IGH_Param newParam = target_GH.CreateParameter(GH_ParameterSide.Input, t);
                    target_GH.Params.RegisterInputParam(newParam, t);
                    // Called after every single registration so the component can refresh its
                    // variable parameters before the next one is inserted.
                    target_GH.VariableParameterMaintenance();
                }
            }
            else if (numAdditionalInputs == -1)
            {
                // Only the case of exactly four source inputs (numAdditionalInputs of -1) removes
                // anything, and it removes the parameter at index 4; a source with three or fewer
                // inputs leaves the staging component unchanged.
                int t = 4;
                target_GH.DestroyParameter(GH_ParameterSide.Input, t);
                // DestroyParameter gives the component its hook first, then whatever parameter
                // sits at slot 4 is taken out of the input list.
                IGH_Param removedParam = target_GH.Params.Input[t];
                target_GH.Params.UnregisterInputParameter(removedParam);
                target_GH.VariableParameterMaintenance();
            }

            // Must follow the resize above, because MigrateSources pairs source and target inputs
            // by the same index over the full source input count.
            MigrateSources(source, target_GH);
            // Only the recipients of outputs 0 and 1 are moved; wires from any further source
            // output are not carried over.
            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], target_GH.Params.Output[0]);
            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[1], target_GH.Params.Output[1]);

            GH_UpgradeUtil.ReplaceInputParameters(target_GH, source);
            GH_UpgradeUtil.ReplaceOutputParameters(target_GH, source);

            // Replaces the old object in the document with a new instance of the UpgradeTo type;
            // every step after this works on that returned instance, not on target_GH.
            IGH_DocumentObject target_c = this.SwapComponent(source);

            //Sources and Outputs are not correctly migrated
            GH_AxFEA_Control target_c_GH = target_c as GH_AxFEA_Control;

            // Re-applies input mappings by position, so each index i of the source must also exist
            // on the swapped-in component.
            for (int i = 0; i < sourceMappings.Count; i++)
                target_c_GH.Params.Input[i].DataMapping = sourceMappings[i];

            // Only outputs 0 and 1 get their mappings back, matching the two outputs whose
            // recipients were moved.
            target_c_GH.Params.Output[0].DataMapping = outputMappings[0];
            target_c_GH.Params.Output[1].DataMapping = outputMappings[1];

            // Name and Nick Name are updated -->  It depends on the Central Setting of Full Names in Canvas
            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            // The conversion runs over the whole document, not just the upgraded component,
            // so every object's labels follow the canvas full-name setting.
            if (Grasshopper.CentralSettings.CanvasFullNames) currentDocument.ConvertNickNamesToFullNames();
            else currentDocument.ConvertFullNamesToNickNames();

            // Passing false marks the component's solution as expired without asking the document
            // to recompute straight away.
            target_c.ExpireSolution(false);

            // Handed back to Grasshopper as the upgraded object.
            return target_c;
        }
        /// <summary>
        /// Moves the wires feeding each source input onto the target input at the same index; the
        /// target needs at least as many inputs as the source, or the list indexer throws.
        /// </summary>
        static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            int N = source.Params.Input.Count;
            for (int i = 0; i < N; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }
        }
        /// <summary>
        /// Both branches return newComponent, so a null from SwapComponents passes straight through
        /// to Upgrade.
        /// </summary>
        IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, this.UpgradeTo);

            if (newComponent == null) return null;
            else return newComponent;
        }

    }
    /// <summary>
    /// Inputs keep their indices, but outputs are reordered: old output 1 becomes new output 3 and
    /// old output 2 becomes new output 1, which leaves new output 2 with no wires and no restored
    /// mapping.
    /// </summary>
    public class TDMember_Upgrader_from_V6p2_to_V7p0 : IGH_UpgradeObject
    {
        /// <summary>
        /// Static per class: this upgrader has its own copies, separate from the fields of the
        /// other upgraders in this set.
        /// </summary>
        static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;
        static GH_Document currentDocument;

        public DateTime Version { get => new DateTime(2024, 3, 28, 8, 0, 0); }
        /// <summary>
        /// A fresh instance of the old component type is built on each access only to read its
        /// GUID.
        /// </summary>
        public Guid UpgradeFrom { get => (new GH_TD1_OBSOLETE_V6p2()).ComponentGuid; }
        public Guid UpgradeTo { get => (new GH_TD1()).ComponentGuid; }
        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            IGH_Component source = target as IGH_Component;

            // Recorded before the swap, indexed by source position.
            List<GH_DataMapping> sourceMappings = new List<GH_DataMapping>();
            foreach (var input in source.Params.Input) sourceMappings.Add(input.DataMapping);

            // Indexed by source output position; the permutation below reads from this list.
            List<GH_DataMapping> outputMappings = new List<GH_DataMapping>();
            foreach (var output in source.Params.Output) outputMappings.Add(output.DataMapping);

            // Staging target for the moved wires; its output indices follow the new layout.
            GH_TD1 target_GH = new GH_TD1();
            MigrateSources(source, target_GH);
            // Outputs are moved by an explicit permutation: 0→0, 1→3 and 2→1; any source output
            // above index 2 is not moved.
            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], target_GH.Params.Output[0]);
            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[1], target_GH.Params.Output[3]);
            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[2], target_GH.Params.Output[1]);

            GH_UpgradeUtil.ReplaceInputParameters(target_GH, source);
            GH_UpgradeUtil.ReplaceOutputParameters(target_GH, source);

            IGH_DocumentObject target_c = this.SwapComponent(source);

            //Sources and Outputs are not correctly migrated
            GH_TD1 target_c_GH = target_c as GH_TD1;

            for (int i = 0; i < sourceMappings.Count; i++)
                target_c_GH.Params.Input[i].DataMapping = sourceMappings[i];

            // Mappings follow the same permutation as the recipients, read by source position: new
            // 1 takes old 2 and new 3 takes old 1.
            target_c_GH.Params.Output[0].DataMapping = outputMappings[0];
            target_c_GH.Params.Output[1].DataMapping = outputMappings[2];
            target_c_GH.Params.Output[3].DataMapping = outputMappings[1];

            // Name and Nick Name are updated -->  It depends on the Central Setting of Full Names in Canvas
            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            // Runs once per upgraded component, so a document holding several old components is
            // converted again for each one; the outcome depends only on the current canvas
            // setting.
            if (Grasshopper.CentralSettings.CanvasFullNames) currentDocument.ConvertNickNamesToFullNames();
            else currentDocument.ConvertFullNamesToNickNames();

            target_c.ExpireSolution(false);

            return target_c;
        }
        /// <summary>
        /// Straight index-for-index wire move; it relies on the new member component having at
        /// least as many inputs as the old one.
        /// </summary>
        static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            int N = source.Params.Input.Count;
            for (int i = 0; i < N; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }
        }
        /// <summary>
        /// A null from the swap utility is returned unchanged.
        /// </summary>
        IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, this.UpgradeTo);

            if (newComponent == null) return null;
            else return newComponent;
        }

    }
    /// <summary>
    /// Source input 19 has no counterpart in the new layout and source input 20 moves to new index
    /// 22; source inputs 0 to 18 keep their index.
    /// </summary>
    public class TD_SLS_Upgrader_from_V6p2_to_V7p0 : IGH_UpgradeObject
    {
        static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;
        static GH_Document currentDocument;

        public DateTime Version { get => new DateTime(2024, 3, 28, 8, 0, 0); }
        public Guid UpgradeFrom { get => (new GH_TD_SLS_Settings_OBSOLETE_V6p2()).ComponentGuid; }
        public Guid UpgradeTo { get => (new GH_TD_SLS_Settings()).ComponentGuid; }
        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            IGH_Component source = target as IGH_Component;

            List<GH_DataMapping> sourceMappings = new List<GH_DataMapping>();
            foreach (var input in source.Params.Input) sourceMappings.Add(input.DataMapping);

            // Only one output exists on both sides, so a single mapping is kept instead of a list.
            GH_DataMapping outputMappings = source.Params.Output[0].DataMapping;

            GH_TD_SLS_Settings target_GH = new GH_TD_SLS_Settings();
            MigrateSources(source, target_GH);
            // Output wires move one to one because the output layout is unchanged.
            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], target_GH.Params.Output[0]);

            GH_UpgradeUtil.ReplaceInputParameters(target_GH, source);
            GH_UpgradeUtil.ReplaceOutputParameters(target_GH, source);

            IGH_DocumentObject target_c = this.SwapComponent(source);

            //Sources and Outputs are not correctly migrated
            GH_TD_SLS_Settings target_c_GH = target_c as GH_TD_SLS_Settings;

            // Mirrors MigrateSources: i=18 goes to 18, i=19 is skipped and i=20 goes to 22; any
            // other index maps to itself. New inputs 19 and 20 are never assigned here and keep
            // their default mapping.
            for (int i = 0; i < sourceMappings.Count; i++)
                if (i != 19) target_c_GH.Params.Input[i == 20 ? 22 : i].DataMapping = sourceMappings[i];

            target_c_GH.Params.Output[0].DataMapping = outputMappings;

            // Name and Nick Name are updated -->  It depends on the Central Setting of Full Names in Canvas
            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            if (Grasshopper.CentralSettings.CanvasFullNames) currentDocument.ConvertNickNamesToFullNames();
            else currentDocument.ConvertFullNamesToNickNames();

            target_c.ExpireSolution(false);

            return target_c;
        }
        /// <summary>
        /// Hard-coded to the old layout: wires of source inputs 0 to 18 go to the same index,
        /// source 20 goes to target 22, and source 19's wires are dropped. The source therefore
        /// needs at least 21 inputs and the target at least 23.
        /// </summary>
        static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            for (int i = 0; i <= 18; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }

            GH_UpgradeUtil.MigrateSources(source.Params.Input[20], target.Params.Input[22]);
        }
        /// <summary>
        /// Same swap as the other upgraders; a null result is passed through.
        /// </summary>
        IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, this.UpgradeTo);

            if (newComponent == null) return null;
            else return newComponent;
        }

    }
    /// <summary>
    /// The new layout inserts inputs at positions 2 and 5, so every old input from index 2 onward
    /// shifts right.
    /// </summary>
    public class TD_ULS_Upgrader_from_V6p2_to_V7p0 : IGH_UpgradeObject
    {
        static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;
        static GH_Document currentDocument;

        public DateTime Version { get => new DateTime(2024, 3, 28, 8, 0, 0); }
        public Guid UpgradeFrom { get => (new GH_TD_ULS_Settings_OBSOLETE_V6p2()).ComponentGuid; }
        public Guid UpgradeTo { get => (new GH_TD_ULS_Settings()).ComponentGuid; }
        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            IGH_Component source = target as IGH_Component;

            List<GH_DataMapping> sourceMappings = new List<GH_DataMapping>();
            foreach (var input in source.Params.Input) sourceMappings.Add(input.DataMapping);

            // Single output, kept as one mapping value.
            GH_DataMapping outputMappings = source.Params.Output[0].DataMapping;

            GH_TD_ULS_Settings target_GH = new GH_TD_ULS_Settings();
            // Must use the same index shift as the mapping loop further down, or wires and
            // mappings would land on different inputs.
            MigrateSources(source, target_GH);
            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], target_GH.Params.Output[0]);

            GH_UpgradeUtil.ReplaceInputParameters(target_GH, source);
            GH_UpgradeUtil.ReplaceOutputParameters(target_GH, source);

            IGH_DocumentObject target_c = this.SwapComponent(source);

            //Sources and Outputs are not correctly migrated
            GH_TD_ULS_Settings target_c_GH = target_c as GH_TD_ULS_Settings;

            // The index formula leaves inputs below 2 unchanged, shifts 2 and 3 by one, and shifts
            // 4 and above by two: 0→0, 1→1, 2→3, 3→4, 4→6, 5→7, 6→8. New inputs 2 and 5 keep their
            // defaults.
            for (int i = 0; i < sourceMappings.Count; i++)
                target_c_GH.Params.Input[i < 2 ? i : (i < 4 ? i + 1 : i + 2)].DataMapping = sourceMappings[i];

            target_c_GH.Params.Output[0].DataMapping = outputMappings;

            // Name and Nick Name are updated -->  It depends on the Central Setting of Full Names in Canvas
            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            if (Grasshopper.CentralSettings.CanvasFullNames) currentDocument.ConvertNickNamesToFullNames();
            else currentDocument.ConvertFullNamesToNickNames();

            target_c.ExpireSolution(false);

            return target_c;
        }
        /// <summary>
        /// Explicit form of the shift used for the mappings, covering source inputs 0 to 6. It
        /// needs at least seven source inputs and nine target inputs, and it leaves target inputs 2
        /// and 5 unwired.
        /// </summary>
        static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            GH_UpgradeUtil.MigrateSources(source.Params.Input[0], target.Params.Input[0]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[1], target.Params.Input[1]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[2], target.Params.Input[3]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[3], target.Params.Input[4]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[4], target.Params.Input[6]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[5], target.Params.Input[7]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[6], target.Params.Input[8]);
        }
        /// <summary>
        /// A null from SwapComponents is returned as is.
        /// </summary>
        IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, this.UpgradeTo);

            if (newComponent == null) return null;
            else return newComponent;
        }


    }
    /// <summary>
    /// Old and new components share the same parameter layout, so inputs and the single output
    /// carry over index for index.
    /// </summary>
    public class SD_ULS_Upgrader_from_V6p2_to_V7p0 : IGH_UpgradeObject
    {
        static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;
        static GH_Document currentDocument;

        public DateTime Version { get => new DateTime(2024, 3, 28, 8, 0, 0); }
        public Guid UpgradeFrom { get => (new GH_SD_ULS_Settings_OBSOLETE_V6p2()).ComponentGuid; }
        public Guid UpgradeTo { get => (new GH_SD_ULS_Settings()).ComponentGuid; }
        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            IGH_Component source = target as IGH_Component;

            List<GH_DataMapping> sourceMappings = new List<GH_DataMapping>();
            foreach (var input in source.Params.Input) sourceMappings.Add(input.DataMapping);

            // Only output 0 exists to restore.
            GH_DataMapping outputMappings = source.Params.Output[0].DataMapping;

            GH_SD_ULS_Settings target_GH = new GH_SD_ULS_Settings();
            MigrateSources(source, target_GH);
            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], target_GH.Params.Output[0]);

            GH_UpgradeUtil.ReplaceInputParameters(target_GH, source);
            GH_UpgradeUtil.ReplaceOutputParameters(target_GH, source);

            IGH_DocumentObject target_c = this.SwapComponent(source);

            //Sources and Outputs are not correctly migrated
            GH_SD_ULS_Settings target_c_GH = target_c as GH_SD_ULS_Settings;

            // Straight positional copy; valid as long as the new component has at least as many
            // inputs as the old one.
            for (int i = 0; i < sourceMappings.Count; i++)
                target_c_GH.Params.Input[i].DataMapping = sourceMappings[i];

            target_c_GH.Params.Output[0].DataMapping = outputMappings;

            // Name and Nick Name are updated -->  It depends on the Central Setting of Full Names in Canvas
            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            if (Grasshopper.CentralSettings.CanvasFullNames) currentDocument.ConvertNickNamesToFullNames();
            else currentDocument.ConvertFullNamesToNickNames();

            target_c.ExpireSolution(false);

            return target_c;
        }
        /// <summary>
        /// Same index-for-index wire move as the other unchanged-layout upgraders.
        /// </summary>
        static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            int N = source.Params.Input.Count;
            for (int i = 0; i < N; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }
        }
        /// <summary>
        /// Returns whatever SwapComponents produced, null included.
        /// </summary>
        IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, this.UpgradeTo);

            if (newComponent == null) return null;
            else return newComponent;
        }

    }

    /// <summary>
    /// The layout is unchanged between the two component types: wires and mappings for every input,
    /// and for output 0, keep their positions.
    /// </summary>
    public class AxVibration_Upgrader_from_V6p2_to_V7p0 : IGH_UpgradeObject
    {
        static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;
        static GH_Document currentDocument;

        public DateTime Version { get => new DateTime(2024, 3, 28, 8, 0, 0); }
        public Guid UpgradeFrom { get => (new GH_AxVibration_Settings_OBSOLETE_V6p2()).ComponentGuid; }
        public Guid UpgradeTo { get => (new GH_AxVibration_Settings()).ComponentGuid; }
        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            IGH_Component source = target as IGH_Component;

            List<GH_DataMapping> sourceMappings = new List<GH_DataMapping>();
            foreach (var input in source.Params.Input) sourceMappings.Add(input.DataMapping);

            // One output on each side, so a single mapping is stored.
            GH_DataMapping outputMappings = source.Params.Output[0].DataMapping;

            GH_AxVibration_Settings target_GH = new GH_AxVibration_Settings();
            MigrateSources(source, target_GH);
            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], target_GH.Params.Output[0]);

            GH_UpgradeUtil.ReplaceInputParameters(target_GH, source);
            GH_UpgradeUtil.ReplaceOutputParameters(target_GH, source);

            IGH_DocumentObject target_c = this.SwapComponent(source);

            //Sources and Outputs are not correctly migrated
            GH_AxVibration_Settings target_c_GH = target_c as GH_AxVibration_Settings;

            // Mappings are copied by position after the swap, because they are applied to the
            // instance that replaced the old object in the document.
            for (int i = 0; i < sourceMappings.Count; i++)
                target_c_GH.Params.Input[i].DataMapping = sourceMappings[i];

            target_c_GH.Params.Output[0].DataMapping = outputMappings;

            // Name and Nick Name are updated -->  It depends on the Central Setting of Full Names in Canvas
            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            if (Grasshopper.CentralSettings.CanvasFullNames) currentDocument.ConvertNickNamesToFullNames();
            else currentDocument.ConvertFullNamesToNickNames();

            target_c.ExpireSolution(false);

            return target_c;
        }
        /// <summary>
        /// Pairs inputs by index over the full source count; the target must not have fewer inputs
        /// than the source.
        /// </summary>
        static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            int N = source.Params.Input.Count;
            for (int i = 0; i < N; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }
        }
        /// <summary>
        /// A null from the swap utility passes straight through.
        /// </summary>
        IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, this.UpgradeTo);

            if (newComponent == null) return null;
            else return newComponent;
        }

    }

    /// <summary>
    /// Another unchanged-layout upgrade: inputs and output 0 carry over by index.
    /// </summary>
    public class AxSeismicSetting_Upgrader_from_V6p2_to_V7p0 : IGH_UpgradeObject
    {
        static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;
        static GH_Document currentDocument;

        public DateTime Version { get => new DateTime(2024, 3, 28, 8, 0, 0); }
        public Guid UpgradeFrom { get => (new GH_AxSeismic_Settings_OBSOLETE_V6p2()).ComponentGuid; }
        public Guid UpgradeTo { get => (new GH_AxSeismic_Settings()).ComponentGuid; }
        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            IGH_Component source = target as IGH_Component;

            List<GH_DataMapping> sourceMappings = new List<GH_DataMapping>();
            foreach (var input in source.Params.Input) sourceMappings.Add(input.DataMapping);

            // Single output mapping, restored after the swap.
            GH_DataMapping outputMappings = source.Params.Output[0].DataMapping;

            GH_AxSeismic_Settings target_GH = new GH_AxSeismic_Settings();
            MigrateSources(source, target_GH);
            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], target_GH.Params.Output[0]);

            GH_UpgradeUtil.ReplaceInputParameters(target_GH, source);
            GH_UpgradeUtil.ReplaceOutputParameters(target_GH, source);

            IGH_DocumentObject target_c = this.SwapComponent(source);

            //Sources and Outputs are not correctly migrated
            GH_AxSeismic_Settings target_c_GH = target_c as GH_AxSeismic_Settings;

            // Positional copy onto the swapped-in instance; the staging component target_GH is not
            // used here.
            for (int i = 0; i < sourceMappings.Count; i++)
                target_c_GH.Params.Input[i].DataMapping = sourceMappings[i];

            target_c_GH.Params.Output[0].DataMapping = outputMappings;

            // Name and Nick Name are updated -->  It depends on the Central Setting of Full Names in Canvas
            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            if (Grasshopper.CentralSettings.CanvasFullNames) currentDocument.ConvertNickNamesToFullNames();
            else currentDocument.ConvertFullNamesToNickNames();

            target_c.ExpireSolution(false);

            return target_c;
        }
        /// <summary>
        /// Wires move index for index across all source inputs.
        /// </summary>
        static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            int N = source.Params.Input.Count;
            for (int i = 0; i < N; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }
        }
        /// <summary>
        /// Returns the result of SwapComponents, null or not.
        /// </summary>
        IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, this.UpgradeTo);

            if (newComponent == null) return null;
            else return newComponent;
        }

    }

    /// <summary>
    /// Unchanged-layout upgrade as well: every input and output 0 keep their index, so no remapping
    /// table is needed.
    /// </summary>
    public class AxNonlinST_Upgrader_from_V6p2_to_V7p0 : IGH_UpgradeObject
    {
        static Grasshopper.GUI.Canvas.GH_Canvas activeCanvas;
        static GH_Document currentDocument;

        public DateTime Version { get => new DateTime(2024, 3, 28, 8, 0, 0); }
        public Guid UpgradeFrom { get => (new GH_AxNonlinST_Settings_OBSOLETE_V6p2()).ComponentGuid; }
        public Guid UpgradeTo { get => (new GH_AxNonlinST_Settings()).ComponentGuid; }
        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            IGH_Component source = target as IGH_Component;

            List<GH_DataMapping> sourceMappings = new List<GH_DataMapping>();
            foreach (var input in source.Params.Input) sourceMappings.Add(input.DataMapping);

            // Only output 0 exists, so one mapping value is enough.
            GH_DataMapping outputMappings = source.Params.Output[0].DataMapping;

            GH_AxNonlinST_Settings target_GH = new GH_AxNonlinST_Settings();
            MigrateSources(source, target_GH);
            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], target_GH.Params.Output[0]);

            GH_UpgradeUtil.ReplaceInputParameters(target_GH, source);
            GH_UpgradeUtil.ReplaceOutputParameters(target_GH, source);

            IGH_DocumentObject target_c = this.SwapComponent(source);

            //Sources and Outputs are not correctly migrated
            GH_AxNonlinST_Settings target_c_GH = target_c as GH_AxNonlinST_Settings;

            // Restores each input's recorded mapping at the same index on the swapped-in
            // component.
            for (int i = 0; i < sourceMappings.Count; i++)
                target_c_GH.Params.Input[i].DataMapping = sourceMappings[i];

            target_c_GH.Params.Output[0].DataMapping = outputMappings;

            // Name and Nick Name are updated -->  It depends on the Central Setting of Full Names in Canvas
            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            if (Grasshopper.CentralSettings.CanvasFullNames) currentDocument.ConvertNickNamesToFullNames();
            else currentDocument.ConvertFullNamesToNickNames();

            target_c.ExpireSolution(false);

            return target_c;
        }
        /// <summary>
        /// Same-index wire move over the source input count; it relies on the new component having
        /// at least that many inputs.
        /// </summary>
        static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            int N = source.Params.Input.Count;
            for (int i = 0; i < N; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }
        }
        /// <summary>
        /// A null from SwapComponents is handed back to Upgrade unchanged.
        /// </summary>
        IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            IGH_Component newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, this.UpgradeTo);

            if (newComponent == null) return null;
            else return newComponent;
        }

    }

}
