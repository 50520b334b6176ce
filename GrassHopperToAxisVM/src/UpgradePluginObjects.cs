using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Rhino.PlugIn;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Upgrades the V7.2 LC component to V8.0. The input list was widened and reordered, so wires
    /// and data mappings are moved by an explicit index table.
    /// </summary>
    public class LC_Upgrader_from_V7p2_to_V8p0 : IGH_UpgradeObject
    {
        //This is a Grasshopper object exchange script to upgrade V7.2 components to V8.0

        //These are Grasshopper Document Editor properties
        private static GH_Canvas activeCanvas;
        /// <summary>
        /// These static fields are shared by every instance and only hold values for the duration
        /// of one Upgrade call. Two upgrades running at once would overwrite each other.
        /// </summary>
        private static GH_Document currentDocument;

        //The version for the upgrade
        public DateTime Version => new DateTime(2025, 2, 11, 8, 0, 0);

        //Obsolete GH_Component is the Source to be upgraded from
        //i.e. The object to be upgraded
        //(We are upgrading from an obsolete GH_LC component)
        public Guid UpgradeFrom => new GH_LC_OBSOLETE_V7p2().ComponentGuid;

        //The GH_Component to be upgraded to
        //i.e. The upgraded object's GUID
        //(We are upgrading to an updated GH_LC component)
        public Guid UpgradeTo => new GH_LC().ComponentGuid;

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            IGH_Component source = target as IGH_Component;

            //Add migration of data mapping
            List<GH_DataMapping> dataMapping = new List<GH_DataMapping>();
            // The list is indexed by the old input positions. The fixed reads below, up to
            // dataMapping[20], throw if the obsolete component has fewer than 21 inputs.
            foreach (IGH_Param param in source.Params.Input)
                dataMapping.Add(param.DataMapping);    
            GH_DataMapping dataMappingOutput = source.Params.Output[0].DataMapping;
            
            //Define the new component
            GH_LC target_cmpnt_GH_LC = new GH_LC();

            // Wires are moved onto a throwaway instance first. ReplaceInputParameters and
            // ReplaceOutputParameters then copy those parameter objects onto the source, and
            // SwapComponents carries them over to the placed component.
            MigrateSources(source, target_cmpnt_GH_LC);
            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], target_cmpnt_GH_LC.Params.Output[0]);
            GH_UpgradeUtil.ReplaceInputParameters(target_cmpnt_GH_LC, source);
            GH_UpgradeUtil.ReplaceOutputParameters(target_cmpnt_GH_LC, source);
            
            // The swap has to come after the parameter replacement. If it came first, the placed
            // component would get default parameters with no wires.
            IGH_DocumentObject swappedComponent = SwapComponent(source);

            //Write data mapping transfer back
            GH_LC swappedComponent_GH_LC = swappedComponent as GH_LC;
            // The new indices must match the ones used in MigrateSources, so each input keeps its
            // own wiring and its data mapping together. Old input k goes to new input m exactly as
            // it does there, e.g. old 7 goes to new 16 and old 20 goes to new 5.
            swappedComponent_GH_LC.Params.Input[0].DataMapping = dataMapping[0];
            swappedComponent_GH_LC.Params.Input[1].DataMapping = dataMapping[1];
            swappedComponent_GH_LC.Params.Input[2].DataMapping = dataMapping[2];
            swappedComponent_GH_LC.Params.Input[3].DataMapping = dataMapping[3];
            // Old input 4 (the first stiffness) lands on new input 6, so new inputs 4 and 5 are
            // not filled here. Input 5 is set last, from old input 20.
            swappedComponent_GH_LC.Params.Input[6].DataMapping = dataMapping[4];
            swappedComponent_GH_LC.Params.Input[7].DataMapping = dataMapping[5];
            // The nonlinear block is reordered as well as shifted. Old 6 to 12 go to new 11, 16,
            // 12, 14, 15, 13 and 17, and old 13 to 20 go to new 19, 20, 18, 23, 24, 21, 22 and 5.
            swappedComponent_GH_LC.Params.Input[11].DataMapping = dataMapping[6];
            swappedComponent_GH_LC.Params.Input[16].DataMapping = dataMapping[7];
            swappedComponent_GH_LC.Params.Input[12].DataMapping = dataMapping[8];
            swappedComponent_GH_LC.Params.Input[14].DataMapping = dataMapping[9];
            swappedComponent_GH_LC.Params.Input[15].DataMapping = dataMapping[10];
            swappedComponent_GH_LC.Params.Input[13].DataMapping = dataMapping[11];
            swappedComponent_GH_LC.Params.Input[17].DataMapping = dataMapping[12];
            swappedComponent_GH_LC.Params.Input[19].DataMapping = dataMapping[13];
            swappedComponent_GH_LC.Params.Input[20].DataMapping = dataMapping[14];
            swappedComponent_GH_LC.Params.Input[18].DataMapping = dataMapping[15];
            swappedComponent_GH_LC.Params.Input[23].DataMapping = dataMapping[16];
            swappedComponent_GH_LC.Params.Input[24].DataMapping = dataMapping[17];
            swappedComponent_GH_LC.Params.Input[21].DataMapping = dataMapping[18];
            swappedComponent_GH_LC.Params.Input[22].DataMapping = dataMapping[19];
            swappedComponent_GH_LC.Params.Input[5].DataMapping = dataMapping[20];
            swappedComponent_GH_LC.Params.Output[0].DataMapping = dataMappingOutput;

            // Names are converted in the document being upgraded.
            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            // The whole document is converted, not just the swapped component, so every object's
            // displayed names follow the current canvas setting.
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            // Passing false expires the component without starting a new solution right away. The
            // document recomputes it on its next solve.
            swappedComponent.ExpireSolution(false);
            return swappedComponent;
        }

        /// <summary>
        /// Wires only from old to new inputs. Each call names both indices explicitly because
        /// inputs were inserted and reordered.
        /// </summary>
        static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            //This method is written from scratch for this component
            //Sources migration:

            //Section 1: First 4 inputs (no changes required)
            GH_UpgradeUtil.MigrateSources(source.Params.Input[0], target.Params.Input[0]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[1], target.Params.Input[1]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[2], target.Params.Input[2]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[3], target.Params.Input[3]);

            //Section 2: Stiffnesses (index increement required)
            GH_UpgradeUtil.MigrateSources(source.Params.Input[4], target.Params.Input[6]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[5], target.Params.Input[7]);

            //Section 3: Nonlineary (index increement required)
            GH_UpgradeUtil.MigrateSources(source.Params.Input[6], target.Params.Input[11]); // "NL" type
            GH_UpgradeUtil.MigrateSources(source.Params.Input[7], target.Params.Input[16]); // Start of nonlineary branch, "NL_Start"
            GH_UpgradeUtil.MigrateSources(source.Params.Input[8], target.Params.Input[12]); // "NL_Table"
            GH_UpgradeUtil.MigrateSources(source.Params.Input[9], target.Params.Input[14]); // "qx"
            GH_UpgradeUtil.MigrateSources(source.Params.Input[10], target.Params.Input[15]); // "dx"
            GH_UpgradeUtil.MigrateSources(source.Params.Input[11], target.Params.Input[13]); // "Force multiplier"
            GH_UpgradeUtil.MigrateSources(source.Params.Input[12], target.Params.Input[17]); // "Moment magnitude"
            GH_UpgradeUtil.MigrateSources(source.Params.Input[13], target.Params.Input[19]); // "Moment Multiplier"
            GH_UpgradeUtil.MigrateSources(source.Params.Input[14], target.Params.Input[20]); // "Ec"
            GH_UpgradeUtil.MigrateSources(source.Params.Input[15], target.Params.Input[18]); // "qx Inelastic"
            GH_UpgradeUtil.MigrateSources(source.Params.Input[16], target.Params.Input[23]); // "qz Elastic"
            GH_UpgradeUtil.MigrateSources(source.Params.Input[17], target.Params.Input[24]); // "qz Inelastic"
            GH_UpgradeUtil.MigrateSources(source.Params.Input[18], target.Params.Input[21]); // "dz Elastic"
            GH_UpgradeUtil.MigrateSources(source.Params.Input[19], target.Params.Input[22]); // "dz Inelastic"
            // The old last input moves down to new index 5, not to the end. New input 4, and any
            // new inputs not named in this method, get no sources.
            GH_UpgradeUtil.MigrateSources(source.Params.Input[20], target.Params.Input[5]); // End of nonlineary branch, "NL_Start"
        }

        //Swap the component, linking it to the data downstream
        IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            //Swaps the old object instance to the new object instance
            //While maintaining its connections downstream
            
            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            // A null result is passed on to Upgrade, where it is dereferenced without a check.
            if (newComponent == null) { return null; }
            return newComponent;
        }
    }

    /// <summary>
    /// Upgrades the V7.2 PPLL component to V8.0. One input was inserted at index 2, so every input
    /// from there on moves up by one.
    /// </summary>
    public class PPLL_Upgrader_from_V7p2_to_V8p0 : IGH_UpgradeObject
    {
        //This is a Grasshopper object exchange script to upgrade V7.2 components to V8.0

        //These are Grasshopper Document Editor properties
        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        //The version for the upgrade
        public DateTime Version => new DateTime(2025, 2, 11, 8, 0, 0);

        //Obsolete GH_Component is the Source to be upgraded from
        //i.e. The object to be upgraded
        //(We are upgrading from an obsolete GH_PPLL component)
        public Guid UpgradeFrom => new GH_PPLL_OBSOLETE_V7p2().ComponentGuid;

        //The GH_Component to be upgraded to
        //i.e. The upgraded object's GUID
        //(We are upgrading to an updated GH_PPLL component)
        public Guid UpgradeTo => new GH_PPLL().ComponentGuid;

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            IGH_Component source = target as IGH_Component;

            //Add migration of data mapping
            List<GH_DataMapping> dataMapping = new List<GH_DataMapping>();
            // Seven inputs are expected, since the fixed reads below go up to dataMapping[6].
            foreach (IGH_Param param in source.Params.Input)
                dataMapping.Add(param.DataMapping);
            GH_DataMapping dataMappingOutput = source.Params.Output[0].DataMapping;

            //Define the new component
            GH_PPLL target_cmpnt_GH_PPLL = new GH_PPLL ();

            // The source wiring is remapped with shifted indices. Only output 0 is carried over,
            // so any recipients on other outputs are dropped.
            MigrateSources(source, target_cmpnt_GH_PPLL);
            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], target_cmpnt_GH_PPLL.Params.Output[0]);
            GH_UpgradeUtil.ReplaceInputParameters(target_cmpnt_GH_PPLL, source);
            GH_UpgradeUtil.ReplaceOutputParameters(target_cmpnt_GH_PPLL, source);

            IGH_DocumentObject swappedComponent = SwapComponent(source);

            //Write data mapping transfer back
            GH_PPLL swappedComponent_GH_PPLL = swappedComponent as GH_PPLL;

            swappedComponent_GH_PPLL.Params.Input[0].DataMapping = dataMapping[0];
            swappedComponent_GH_PPLL.Params.Input[1].DataMapping = dataMapping[1];
            // Old input 2 and every input after it move up by one, which leaves new input 2
            // without a data mapping and without sources. These indices must stay the same as in
            // MigrateSources.
            swappedComponent_GH_PPLL.Params.Input[3].DataMapping = dataMapping[2];
            swappedComponent_GH_PPLL.Params.Input[4].DataMapping = dataMapping[3];
            swappedComponent_GH_PPLL.Params.Input[5].DataMapping = dataMapping[4];
            swappedComponent_GH_PPLL.Params.Input[6].DataMapping = dataMapping[5];
            swappedComponent_GH_PPLL.Params.Input[7].DataMapping = dataMapping[6];
            swappedComponent_GH_PPLL.Params.Output[0].DataMapping = dataMappingOutput;


            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            swappedComponent.ExpireSolution(false);
            return swappedComponent;
        }

        static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            //This method is written from scratch 
            //based off of the documentation here https://developer.rhino3d.com/guides/grasshopper/update-parameter-or-component/ .

            //Sources migration:

            //Section 1: Coincident branches (no change)
            GH_UpgradeUtil.MigrateSources(source.Params.Input[0], target.Params.Input[0]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[1], target.Params.Input[1]);

            //Section 2: Post-Coincident branches (+1 increment)
            GH_UpgradeUtil.MigrateSources(source.Params.Input[2], target.Params.Input[3]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[3], target.Params.Input[4]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[4], target.Params.Input[5]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[5], target.Params.Input[6]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[6], target.Params.Input[7]);
        }

        //Swap the component, linking it to the data downstream
        IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            //Swaps the old object instance to the new object instance
            //While maintaining its connections downstream

            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            if (newComponent == null) { return null; }
            return newComponent;
        }
    }

    /// <summary>
    /// Upgrades the V7.2 Spring component to V8.0. Inputs and output 0 are moved by matching index.
    /// </summary>
    public class Spring_Upgrader_from_V7p2_to_V8p0 : IGH_UpgradeObject
    {
        //This is a Grasshopper object exchange script to upgrade V7.2 components to V8.0

        //These are Grasshopper Document Editor properties
        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        //The version for the upgrade
        public DateTime Version => new DateTime(2025, 2, 11, 8, 0, 0);

        //Obsolete GH_Component is the Source to be upgraded from
        //i.e. The object to be upgraded
        //(We are upgrading from an obsolete GH_Spring component)
        public Guid UpgradeFrom => new GH_Spring_OBSOLETE_V7p2().ComponentGuid;

        //The GH_Component to be upgraded to
        //i.e. The upgraded object's GUID
        //(We are upgrading to an updated GH_Spring component)
        public Guid UpgradeTo => new GH_Spring().ComponentGuid;

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            IGH_Component source = target as IGH_Component;
            //Add migration of data mapping
            List<GH_DataMapping> dataMapping = new List<GH_DataMapping>();
            foreach (IGH_Param param in source.Params.Input)
                dataMapping.Add(param.DataMapping);
            GH_DataMapping dataMappingOutput = source.Params.Output[0].DataMapping;

            //Define the new component
            GH_Spring target_cmpnt_GH_Spring = new GH_Spring();

            MigrateSources(source, target_cmpnt_GH_Spring);
            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], target_cmpnt_GH_Spring.Params.Output[0]);
            GH_UpgradeUtil.ReplaceInputParameters(target_cmpnt_GH_Spring, source);
            GH_UpgradeUtil.ReplaceOutputParameters(target_cmpnt_GH_Spring, source);

            IGH_DocumentObject swappedComponent = SwapComponent(source);

            //Write data mapping transfer back
            GH_Spring swappedComponent_GH_Spring = swappedComponent as GH_Spring;
            // The mapping is one-to-one by index, which assumes the new component has at least as
            // many inputs as the old one. Any extra new inputs keep their default mapping.
            for (int i = 0; i < dataMapping.Count; i++)
                swappedComponent_GH_Spring.Params.Input[i].DataMapping = dataMapping[i];
            swappedComponent_GH_Spring.Params.Output[0].DataMapping = dataMappingOutput;

            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            swappedComponent.ExpireSolution(false);
            return swappedComponent;
        }

        static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            //Sources migration:
            for (int i = 0; i < source.Params.Input.Count; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }
        }

        //Swap the component, linking it to the data downstream
        IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            //Swaps the old object instance to the new object instance
            //While maintaining its connections downstream

            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            if (newComponent == null) { return null; }
            return newComponent;
        }
    }

    /// <summary>
    /// Upgrades the V8.0 sec_Text component to V8.1, moving inputs and output 0 by matching index.
    /// </summary>
    public class CrsText_Upgrader_from_V8p0_to_V8p1 : IGH_UpgradeObject
    {
        //This is a Grasshopper object exchange script to upgrade V8.0 components to V8.1

        //These are Grasshopper Document Editor properties
        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        //The version for the upgrade
        public DateTime Version => new DateTime(2025, 7, 25, 8, 0, 0);

        //Obsolete GH_Component is the Source to be upgraded from
        //i.e. The object to be upgraded
        //(We are upgrading from an obsolete GH_sec_Text component)
        public Guid UpgradeFrom => new GH_sec_Text_OBSOLETE_V8p0().ComponentGuid;

        //The GH_Component to be upgraded to
        //i.e. The upgraded object's GUID
        //(We are upgrading to an updated GH_sec_Text component)
        public Guid UpgradeTo => new GH_sec_Text().ComponentGuid;

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, Grasshopper.Kernel.GH_Document document)
        {
            IGH_Component source = target as IGH_Component;
            //Add migration of data mapping
            List<GH_DataMapping> dataMapping = new List<GH_DataMapping>();
            foreach (IGH_Param param in source.Params.Input)
                dataMapping.Add(param.DataMapping);
            GH_DataMapping dataMappingOutput = source.Params.Output[0].DataMapping;

            //Define the new component
            GH_sec_Text target_cmpnt_GH_Spring = new GH_sec_Text();

            MigrateSources(source, target_cmpnt_GH_Spring);
            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], target_cmpnt_GH_Spring.Params.Output[0]);
            GH_UpgradeUtil.ReplaceInputParameters(target_cmpnt_GH_Spring, source);
            GH_UpgradeUtil.ReplaceOutputParameters(target_cmpnt_GH_Spring, source);

            IGH_DocumentObject swappedComponent = SwapComponent(source);

            //Write data mapping transfer back
            GH_sec_Text swappedComponent_GH_Spring = swappedComponent as GH_sec_Text;
            for (int i = 0; i < dataMapping.Count; i++)
                swappedComponent_GH_Spring.Params.Input[i].DataMapping = dataMapping[i];
            swappedComponent_GH_Spring.Params.Output[0].DataMapping = dataMappingOutput;

            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            swappedComponent.ExpireSolution(false);
            return swappedComponent;
        }

        static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            //Sources migration:
            for (int i = 0; i < source.Params.Input.Count; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }
        }

        //Swap the component, linking it to the data downstream
        IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            //Swaps the old object instance to the new object instance
            //While maintaining its connections downstream

            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            if (newComponent == null) { return null; }
            return newComponent;
        }
    }

    /// <summary>
    /// Upgrades the V8.0 sec component to V8.1. Its state is held in properties rather than in
    /// wired inputs.
    /// </summary>
    public class Crs_Upgrader_from_V8p0_to_V8p1 : IGH_UpgradeObject
    {
        //This is a Grasshopper object exchange script to upgrade V8.0 components to V8.1
        //This transfers manual inputs'data via the component properties

        //These are Grasshopper Document Editor properties
        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        //The version for the upgrade
        public DateTime Version => new DateTime(2025, 7, 25, 8, 0, 0);

        //Obsolete GH_Component is the Source to be upgraded from
        //i.e. The object to be upgraded
        //(We are upgrading from an obsolete GH_sec component)
        public Guid UpgradeFrom => new GH_sec_OBSOLETE_V8p0().ComponentGuid;

        //The GH_Component to be upgraded to
        //i.e. The upgraded object's GUID
        //(We are upgrading to an updated GH_sec component)
        public Guid UpgradeTo => new GH_sec_Text().ComponentGuid;

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, Grasshopper.Kernel.GH_Document document)
        {            
            //Collect input data
            IGH_Component source = target as IGH_Component;
            // A plain cast with no check. Any source that is not GH_sec_OBSOLETE_V8p0 causes a
            // NullReferenceException when CSShape is read.
            GH_sec_OBSOLETE_V8p0 obsolete_source = source as GH_sec_OBSOLETE_V8p0;
            string csshape = obsolete_source.CSShape;
            string tf_name = obsolete_source.TableFileName;
            // These values must be read before the swap, because the old instance leaves the
            // document once SwapComponents runs.
            List<string > csnames = obsolete_source.CSName;
            //Add migration of data mapping
            GH_DataMapping dataMappingOutput = source.Params.Output[0].DataMapping;

            //Define the new component
            GH_sec_Text target_cmpnt_GH_Spring = new GH_sec_Text();
            // Inputs are not migrated or replaced here. The saved values are moved through CSName,
            // TableFileName and CSShape instead, so incoming wires are not carried across.
            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], target_cmpnt_GH_Spring.Params.Output[0]);
            GH_UpgradeUtil.ReplaceOutputParameters(target_cmpnt_GH_Spring, source);

            IGH_DocumentObject swappedComponent = SwapComponent(source);

            //Write input data transfer back
            if (csnames.Count > 0)
            {
                GH_sec_Text swappedComponent_GH_Spring = swappedComponent as GH_sec_Text;
                // ConvertAll(x => x) builds a new list, so the upgraded component does not share
                // its CSName list with the old instance.
                ((Grasshopper.Kernel.Parameters.Param_String)swappedComponent_GH_Spring.Params.Input[2]).SetPersistentData(csnames.ConvertAll(x => x));
                ((Grasshopper.Kernel.Parameters.Param_String)swappedComponent_GH_Spring.Params.Input[0]).SetPersistentData(csshape.GetWordWithoutPrefix());
                swappedComponent_GH_Spring.Params.Output[0].DataMapping = dataMappingOutput;
            }

            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            swappedComponent.ExpireSolution(false);
            return swappedComponent;
        }

        //Swap the component, linking it to the data downstream
        IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            //Swaps the old object instance to the new object instance
            //While maintaining its connections downstream

            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            if (newComponent == null) { return null; }
            return newComponent;
        }
    }

    /// <summary>
    /// Upgrades the V8.0 XLAMFromText component to V8.1, moving inputs and output 0 by matching
    /// index.
    /// </summary>
    public class CLTPanelText_Upgrader_from_V8p0_to_V8p1 : IGH_UpgradeObject
    {
        //This is a Grasshopper object exchange script to upgrade V8.0 components to V8.1

        //These are Grasshopper Document Editor properties
        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        //The version for the upgrade
        public DateTime Version => new DateTime(2025, 7, 25, 8, 0, 0);

        //Obsolete GH_Component is the Source to be upgraded from
        //i.e. The object to be upgraded
        //(We are upgrading from an obsolete GH_XLAMFromText component)
        public Guid UpgradeFrom => new GH_XLAMFromText_OBSOLETE_V8p0().ComponentGuid;

        //The GH_Component to be upgraded to
        //i.e. The upgraded object's GUID
        //(We are upgrading to an updated GH_XLAMFromText component)
        public Guid UpgradeTo => new GH_XLAMFromText().ComponentGuid;

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, Grasshopper.Kernel.GH_Document document)
        {
            IGH_Component source = target as IGH_Component;
            //Add migration of data mapping
            List<GH_DataMapping> dataMapping = new List<GH_DataMapping>();
            foreach (IGH_Param param in source.Params.Input)
                dataMapping.Add(param.DataMapping);
            GH_DataMapping dataMappingOutput = source.Params.Output[0].DataMapping;

            //Define the new component
            GH_XLAMFromText target_cmpnt_GH_Spring = new GH_XLAMFromText();

            MigrateSources(source, target_cmpnt_GH_Spring);
            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], target_cmpnt_GH_Spring.Params.Output[0]);
            GH_UpgradeUtil.ReplaceInputParameters(target_cmpnt_GH_Spring, source);
            GH_UpgradeUtil.ReplaceOutputParameters(target_cmpnt_GH_Spring, source);

            IGH_DocumentObject swappedComponent = SwapComponent(source);

            //Write data mapping transfer back
            GH_XLAMFromText swappedComponent_GH_Spring = swappedComponent as GH_XLAMFromText;
            for (int i = 0; i < dataMapping.Count; i++)
                swappedComponent_GH_Spring.Params.Input[i].DataMapping = dataMapping[i];
            swappedComponent_GH_Spring.Params.Output[0].DataMapping = dataMappingOutput;

            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            swappedComponent.ExpireSolution(false);
            return swappedComponent;
        }

        static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            //Sources migration:
            for (int i = 0; i < source.Params.Input.Count; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }
        }

        //Swap the component, linking it to the data downstream
        IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            //Swaps the old object instance to the new object instance
            //While maintaining its connections downstream

            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            if (newComponent == null) { return null; }
            return newComponent;
        }
    }

    /// <summary>
    /// Upgrades the V8.0 AxGetResults component to V8.1. One input was inserted at index 7, and all
    /// outputs keep their positions.
    /// </summary>
    public class GetResults_Upgrader_from_V8p0_to_V8p1 : IGH_UpgradeObject
    {
        //This is a Grasshopper object exchange script to upgrade V8.0 components to V8.1

        //These are Grasshopper Document Editor properties
        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;

        //The version for the upgrade
        public DateTime Version => new DateTime(2025, 8, 24, 9, 0, 0);

        //Obsolete GH_Component is the Source to be upgraded from
        //i.e. The object to be upgraded
        //(We are upgrading from an obsolete GH_AxGetResults component)
        public Guid UpgradeFrom => new GH_AxGetResults_OBSOLETE_V8p0().ComponentGuid;

        //The GH_Component to be upgraded to
        //i.e. The upgraded object's GUID
        //(We are upgrading to an updated GH_AxGetResults component)
        public Guid UpgradeTo => new GH_AxGetResults().ComponentGuid;

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            //Prepare target component
            IGH_Component source = target as IGH_Component;

            //Add migration of data mapping
            List<GH_DataMapping> dataMapping = new List<GH_DataMapping>();
            foreach (IGH_Param param in source.Params.Input)
                dataMapping.Add(param.DataMapping);
            // Unlike the other rules, this one keeps the data mapping for every output, not only
            // output 0.
            List<GH_DataMapping> dataMappingOutput = new List<GH_DataMapping>();
            foreach (IGH_Param param in source.Params.Output)
                dataMappingOutput.Add(param.DataMapping);

            //Define the new component
            GH_AxGetResults target_cmpnt_GH_Spring = new GH_AxGetResults();

            MigrateSources(source, target_cmpnt_GH_Spring);
            MigrateRecipients(source, target_cmpnt_GH_Spring);
            GH_UpgradeUtil.ReplaceInputParameters(target_cmpnt_GH_Spring, source);
            GH_UpgradeUtil.ReplaceOutputParameters(target_cmpnt_GH_Spring, source);

            IGH_DocumentObject swappedComponent = SwapComponent(source);

            //Write data mapping transfer back
            GH_AxGetResults swappedComponent_GH_Spring = swappedComponent as GH_AxGetResults;
            // The shift applied here must match MigrateSources, which moves old input 7 to new
            // input 8.
            for (int i = 0; i < dataMapping.Count; i++)
            {
                // Old inputs 0 to 6 keep their positions and old input 7 moves to new input 8. Old
                // inputs beyond 7 get no mapping, and new input 7 keeps its default.
                if (i<7)
                    swappedComponent_GH_Spring.Params.Input[i].DataMapping = dataMapping[i];
                else if (i == 7)
                    swappedComponent_GH_Spring.Params.Input[i+1].DataMapping = dataMapping[i];
            }
            for (int i = 0; i < dataMappingOutput.Count; i++)
                swappedComponent_GH_Spring.Params.Output[i].DataMapping = dataMappingOutput[i];

            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            swappedComponent.ExpireSolution(false);
            return swappedComponent;
        }

        /// <summary>
        /// This needs at least 8 old inputs and 9 new inputs. New input 7 is left unwired.
        /// </summary>
        static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            //Sources migration:
            for (int i = 0; i <= 6 ; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }
            GH_UpgradeUtil.MigrateSources(source.Params.Input[7], target.Params.Input[8]);
        }
        /// <summary>
        /// Every output's recipients are moved by index. This assumes the new component has at
        /// least as many outputs as the old one.
        /// </summary>
        static void MigrateRecipients(IGH_Component source, IGH_Component target)
        {
            //Recipients migration:
            for (int i = 0; i < source.Params.Output.Count; i++)
            {
                GH_UpgradeUtil.MigrateRecipients(source.Params.Output[i], target.Params.Output[i]);
            }
        }

        //Swap the component, linking it to the data downstream
        IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            //Swaps the old object instance to the new object instance
            //While maintaining its connections downstream

            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);
            if (newComponent == null) { return null; }
            return newComponent;
        }
    }
}
