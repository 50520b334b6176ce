/*
 * Maps old component ids to new ones so that Grasshopper can upgrade saved documents: each class
 * gives an `UpgradeFrom` id, an `UpgradeTo` id and a `Version` stamp, and its `Upgrade` swaps the
 * old component for the new one through `GH_UpgradeUtil.SwapComponents`. Most classes do only that
 * swap, and some ask it to retain input access. The point and line upgraders first rewire a
 * freshly built target component, swap, convert names across the whole document and expire the new
 * component's solution. No state is shared between classes except the static fields inside those
 * two upgraders.
 */
using System;

using Grasshopper.Kernel;
using GrassHopperToAxisVM.Properties;
using Grasshopper;
using Grasshopper.Kernel.Attributes;

using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel.Special;


namespace GrassHopperToAxisVM
{
    #region "AxisData"
    /// <summary>
    /// Plain swap upgrader; the classes below that call only `SwapComponents` follow the same
    /// pattern and differ only in their ids and in the `retainInputAccess` flag.
    /// </summary>
    public class AxDistributedDomainLoadParameter_Upgrader_from_V4p1_to_V5p0 : IGH_UpgradeObject
    {
        /// <summary>
        /// Timestamp that Grasshopper uses to order upgraders; every V4p1-to-V5p0 class in this
        /// file returns the same value.
        /// </summary>
        public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);

        /// <summary>
        /// Id of the component that is looked for in a loaded document.
        /// </summary>
        public Guid UpgradeFrom => new Guid("b1be05b9-63f9-48a0-ba6a-08fb3ff32ccd");

        /// <summary>
        /// Id of the component that replaces it.
        /// </summary>
        public Guid UpgradeTo => new Guid("65d4b4d4-b6ab-431c-b3e9-9353317013eb");

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            // `as` gives null when the target is not an `IGH_Component`, and that null is handed
            // straight to `SwapComponents`.
            var oldComponent = target as IGH_Component;
            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, this.UpgradeTo);
            // A failed swap is passed on as null; otherwise the new component is returned.
            if (newComponent == null) return null;

            return newComponent;
        }

    }
    #endregion
    #region "AxisData"
    public class AxDistributedLineLoadParameter_Upgrader_from_V4p1_to_V5p0 : IGH_UpgradeObject
    {
        public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);

        public Guid UpgradeFrom => new Guid("9e6ceca7-8205-4909-8b80-3c35a2aeadbe");

        public Guid UpgradeTo => new Guid("12e411ad-549a-451c-9a6b-a9ceba84de14");

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var oldComponent = target as IGH_Component;
            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, this.UpgradeTo);
            if (newComponent == null) return null;

            return newComponent;
        }
    }
    #endregion
    #region "AxisData"
    public class AxDistributedSurfaceLoadParameter_Upgrader_from_V4p1_to_V5p0 : IGH_UpgradeObject
    {
        public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);

        public Guid UpgradeFrom => new Guid("6eefe108-826d-4276-951a-7730af9b15c3");

        public Guid UpgradeTo => new Guid("ed9b867c-a478-45cd-b7f9-49966b1be32e");

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var oldComponent = target as IGH_Component;
            // Unlike the plain swaps, this one passes `retainInputAccess: true` to
            // `SwapComponents`.
            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, this.UpgradeTo, retainInputAccess:true);
            if (newComponent == null) return null;

            return newComponent;
        }
    }
    #endregion
    #region "AxisData"
    public class AxDomainAreaLoadParameter_Upgrader_from_V4p1_to_V5p0 : IGH_UpgradeObject
    {
        public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);

        public Guid UpgradeFrom => new Guid("960b6ab9-d099-4f10-a6a4-5b9a333adb0e");

        public Guid UpgradeTo => new Guid("38735963-6a43-4585-8bcd-5672c4b426d7");

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var oldComponent = target as IGH_Component;
            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, this.UpgradeTo, retainInputAccess: true);
            if (newComponent == null) return null;

            return newComponent;
        }
    }
    #endregion

    #region "AxisData"
    public class AxisDataParameter_Upgrader_from_V4p1_to_V5p0 : IGH_UpgradeObject
    {
        public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);

        public Guid UpgradeFrom => new Guid("259e6fd3-a029-4e9f-8121-f523c28b23fc");

        public Guid UpgradeTo => new Guid("ad31d15f-b71d-4535-b636-70e18416816c");

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var oldComponent = target as IGH_Component;
            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, this.UpgradeTo,retainInputAccess:true);
            if (newComponent == null) return null;

            return newComponent;
        }

    }
    #endregion
    #region "AxisDomain"
    public class AxisDomainParameter_Upgrader_from_V4p1_to_V5p0 : IGH_UpgradeObject
    {
        public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);

        public Guid UpgradeFrom => new Guid("c8c65a8b-2eb3-4c5f-9a99-7c960b16730c");

        /// <summary>
        /// Target id for the domain parameter; this swap keeps the default input access.
        /// </summary>
        public Guid UpgradeTo => new Guid("47110b16-3fcb-0c79-3fe5-f441664908e6");

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var oldComponent = target as IGH_Component;
            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, this.UpgradeTo);
            if (newComponent == null) return null;

            return newComponent;
        }

    }
    #endregion
    #region "AxisLine"
    public class AxisLineParameter_Upgrader_from_V4p1_to_V5p0 : IGH_UpgradeObject
    {
        public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);

        public Guid UpgradeFrom => new Guid("17f715b5-48c2-442b-904a-a64600a919be");

        public Guid UpgradeTo => new Guid("8f1150c1-d766-4e19-963c-083f5e465523");

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var oldComponent = target as IGH_Component;
            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, this.UpgradeTo, retainInputAccess: true);
            if (newComponent == null) return null;

            return newComponent;
        }
    }
    #endregion
    #region "AxisMesh"
    public class AxisMeshParameter_Upgrader_from_V4p1_to_V5p0 : IGH_UpgradeObject
    {
        public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);

        public Guid UpgradeFrom => new Guid("a7791d9f-cdce-4b4e-9b53-a10d3361fa57");

        public Guid UpgradeTo => new Guid("bf2331be-1b24-4a73-a8c2-50c6687ab5f1");

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var oldComponent = target as IGH_Component;
            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, this.UpgradeTo);
            if (newComponent == null) return null;

            return newComponent;
        }

    }
    #endregion
    #region "AxisNodeSup"
    public class AxisNodeSupParameter_Upgrader_from_V4p1_to_V5p0 : IGH_UpgradeObject
    {
        public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);

        public Guid UpgradeFrom => new Guid("6e022dea-d572-48dc-9f7b-f568cf5f5295");

        public Guid UpgradeTo => new Guid("6cdf73a2-7dac-4cea-807e-92df9e117cdf");

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var oldComponent = target as IGH_Component;
            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, this.UpgradeTo);
            if (newComponent == null) return null;

            return newComponent;
        }

    }
    #endregion
    #region "AxisPoint"
    public class AxisPointParameter_Upgrader_from_V4p1_to_V5p0 : IGH_UpgradeObject
    {
        public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);

        public Guid UpgradeFrom => new Guid("71940936-b889-4870-a805-b5ca33b4fcdb");

        public Guid UpgradeTo => new Guid("1c035096-9163-4037-9021-d4f26dc96b4f");

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var oldComponent = target as IGH_Component;
            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, this.UpgradeTo);
            if (newComponent == null) return null;

            return newComponent;
        }

    }
    #endregion
    #region "AxLoadCase"
    public class AAxLoadCaseParameter_Upgrader_from_V4p1_to_V5p0 : IGH_UpgradeObject
    {
        public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);

        public Guid UpgradeFrom => new Guid("64c21283-04d7-44d4-99db-3c62a641e18c");

        public Guid UpgradeTo => new Guid("8fc04ff4-279c-460e-97bd-a6dfe7d8e819");

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var oldComponent = target as IGH_Component;
            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, this.UpgradeTo);
            if (newComponent == null) return null;

            return newComponent;
        }

    }
    #endregion
    #region "NodalLoad"
    public class AxNodalLoadParameter_Upgrader_from_V4p1_to_V5p0 : IGH_UpgradeObject
    {
        public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);

        public Guid UpgradeFrom => new Guid("82e675f3-543d-4659-bd1e-670583e7b539");

        public Guid UpgradeTo => new Guid("59f893b4-3e07-49f9-b977-986ab968459e");

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var oldComponent = target as IGH_Component;
            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, this.UpgradeTo);
            if (newComponent == null) return null;

            return newComponent;
        }

    }
    #endregion
    #region "SelfWeight"
    public class AxSelfWeightParameter_Upgrader_from_V4p1_to_V5p0 : IGH_UpgradeObject
    {
        public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);

        public Guid UpgradeFrom => new Guid("59f9ed62-e455-4709-a12b-e3093dec22b3");

        public Guid UpgradeTo => new Guid("15a2ea05-f3c0-4317-9bcb-28899ad3c3b1");

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var oldComponent = target as IGH_Component;
            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, this.UpgradeTo);
            if (newComponent == null) return null;

            return newComponent;
        }

    }
    #endregion
    #region "CrossSection"
    public class CrossSectionParameter_Upgrader_from_V4p1_to_V5p0 : IGH_UpgradeObject
    {
        public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);

        public Guid UpgradeFrom => new Guid("2eda6d59-12c4-4c67-a3ff-28aeaedc8504");

        public Guid UpgradeTo => new Guid("5d27dc9d-512a-42b2-9530-51ff6afda8ce");

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var oldComponent = target as IGH_Component;
            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, this.UpgradeTo);
            if (newComponent == null) return null;

            return newComponent;
        }
    }
    #endregion
    #region "GrassHopperToAxisVM"
    /// <summary>
    /// Upgrades to V4p2 rather than V5p0, with its own earlier `Version` stamp, but uses the same
    /// plain swap.
    /// </summary>
    public class GrasshopperToAxisVMComponent_Upgrader_from_V4p1_to_V4p2 : IGH_UpgradeObject
    {
        public DateTime Version => new DateTime(2021, 10, 8, 17, 0, 0);

        public Guid UpgradeFrom => new Guid("7028a0c3-0f30-4aae-bfff-91dc41f64006");

        public Guid UpgradeTo => new Guid("92640c28-0d9d-4679-b2ce-83fc7234e1c6");

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var oldComponent = target as IGH_Component;
            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, this.UpgradeTo);
            if (newComponent == null) return null;


            return newComponent;
        }

    }
    #endregion
    #region "AxPoint"
    /// <summary>
    /// Point upgrader that rewires a temporary `GH_AxPoint` before swapping, then normalises names
    /// in the whole document.
    /// </summary>
    public class GH_1_Upgrader_from_V4p1_to_V5p0 : IGH_UpgradeObject
    {
        /// <summary>
        /// Static, so the values from the latest `Upgrade` call are shared by every instance of
        /// this class.
        /// </summary>
        static GH_Canvas activeCanvas;
        static GH_Document currentDocument;

        public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);

        public Guid UpgradeFrom => new Guid("6490d1ea-8d92-4d29-bb28-1bf19f83ef86");

        public Guid UpgradeTo => new Guid("2552884a-217c-4731-9c8c-7c058132d574");

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {




            // Unlike the plain swappers, this cast result is dereferenced directly below.
            var oldComponent = target as IGH_Component;

            // A fresh target-type component, used only as the model whose parameters are moved
            // onto the old component.
            GH_AxPoint temp1 = new GH_AxPoint();



            // Only the first input and the first output have their wires moved; any other inputs
            // or outputs are not migrated here.
            GH_UpgradeUtil.MigrateSources(oldComponent.Params.Input[0], temp1.Params.Input[0]);
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], temp1.Params.Output[0]);
            // After the wires are moved, the input and output parameter sets are replaced between
            // `temp1` and the old component, so the swap that follows works on the rewired
            // parameters.
            GH_UpgradeUtil.ReplaceInputParameters(temp1, oldComponent);
            GH_UpgradeUtil.ReplaceOutputParameters(temp1, oldComponent);



            // The swap has to come after the rewiring so that the new component inherits the
            // migrated connections.
            IGH_DocumentObject myComponent = this.SwapComponent(oldComponent);


            // Names are converted in the document being upgraded.
            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            // Applies to every object in `document`, not only the upgraded one: with full names
            // on, nicknames become full names, and with them off, full names become nicknames.
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            // `false` marks the solution as expired without asking for an immediate recompute.
            myComponent.ExpireSolution(false);
            return myComponent;

        }

        /// <summary>
        /// Thin wrapper over `SwapComponents` that uses this class's `UpgradeTo`; it returns null
        /// when the swap fails.
        /// </summary>
        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, this.UpgradeTo);
            if (newComponent == null) return null;

            return newComponent;
        }
    }
    #endregion
    #region "AxLine"
    /// <summary>
    /// Line upgrader with the same flow as the point upgrader, but it migrates three inputs and
    /// warns about a fourth.
    /// </summary>
    public class GH_2_Upgrader_from_V4p1_to_V5p0 : IGH_UpgradeObject
    {
        /// <summary>
        /// Static, so these values are shared across instances and overwritten by each `Upgrade`
        /// call.
        /// </summary>
        static GH_Canvas activeCanvas;
        static GH_Document currentDocument;

        public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);

        public Guid UpgradeFrom => new Guid("d842be29-e008-4a95-b3d8-5b6614041f1a");

        public Guid UpgradeTo => new Guid("3bb2a0ae-63f0-423b-9537-135faaf5941d");

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {

            var oldComponent = target as IGH_Component;

            // A temporary `GH_AxLine`, whose parameters receive the migrated wiring before the
            // swap.
            GH_AxLine temp1 = new GH_AxLine();

            // Moves the sources of inputs 0 to 2 only; see `MigrateSources` below.
            MigrateSources(oldComponent, temp1);
            GH_UpgradeUtil.MigrateRecipients(oldComponent.Params.Output[0], temp1.Params.Output[0]);
            // Replaces the parameter sets between `temp1` and the old component, as in the point
            // upgrader.
            GH_UpgradeUtil.ReplaceInputParameters(temp1, oldComponent);
            GH_UpgradeUtil.ReplaceOutputParameters(temp1, oldComponent);


            IGH_DocumentObject myComponent = this.SwapComponent(oldComponent);

            // Input index 3 is outside the migrated range 0 to 2, so when nothing feeds it after
            // the swap, a warning tells the user to set it.
            if (((GH_AxLine)myComponent).Params.Input[3].SourceCount == 0)
                ((GH_ActiveObject)myComponent).AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "LineType need to be set after upgrade.");

            // Name conversion runs after the swap and the warning, and it covers the whole
            // document.
            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            // Expiring without a recompute leaves the solve to Grasshopper's next pass.
            myComponent.ExpireSolution(false);
            return (IGH_Component)myComponent;

        }

        /// <summary>
        /// Moves wires from the inputs at indices 0, 1 and 2 of `source` onto the same indices of
        /// `target`; both components need at least three inputs.
        /// </summary>
        private static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            // The inclusive bound `<= 2` gives exactly three passes, i = 0, 1 and 2.
            for (int i = 0; i <= 2; i++)
            {
                GH_UpgradeUtil.MigrateSources(source.Params.Input[i], target.Params.Input[i]);
            }
        }

        /// <summary>
        /// Same wrapper as in the point upgrader, using this class's `UpgradeTo`.
        /// </summary>
        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            var newComponent = GH_UpgradeUtil.SwapComponents(oldComponent, this.UpgradeTo);
            if (newComponent == null) return null;

            return newComponent;
        }
    }
    #endregion
}
