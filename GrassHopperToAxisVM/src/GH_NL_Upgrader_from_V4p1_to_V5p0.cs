using System;
using Grasshopper.Kernel;
using Rhino;
using Rhino.Geometry;
using System.Windows.Forms;
using Grasshopper;
using Grasshopper.Kernel.Computing;
using Grasshopper.GUI.Canvas;
using Grasshopper.GUI;
using Grasshopper.Kernel.Attributes;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Geometry;
using Grasshopper.Kernel.Parameters.Hints;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;

namespace GrassHopperToAxisVM
{
    /// <summary>
    /// Upgrades to GH_NL_OBSOLETE_V5p0. The three old force inputs and three old moment inputs are
    /// each regrouped into a new GH_XYZ component, which then feeds one vector input.
    /// </summary>
    public class GH_NL_Upgrader_from_V4p1_to_V5p0: IGH_UpgradeObject
    {
        private static GH_Canvas activeCanvas;
        private static GH_Document currentDocument;
        //Declare new components instanaces
        public GH_XYZ  newXYZComponentForce = new GH_XYZ();
        public GH_XYZ  newXYZComponentMoment = new GH_XYZ();

        public DateTime Version => new DateTime(2021, 10, 21, 19, 0, 0);


        public Guid UpgradeFrom => new Guid("3745fa5a-60ba-4204-bb2e-0bc2bcec48c0");


        //Set to new component GUID
        public Guid UpgradeTo => new Guid("cc408d17-ff14-4172-af1d-84db3b0e3527");

        public IGH_DocumentObject Upgrade(IGH_DocumentObject target, GH_Document document)
        {
            var source = target as IGH_Component;
            var newGH_NL_OBSOLETE_V5P0 = new GH_NL_OBSOLETE_V5p0();
            newXYZComponentForce = new GH_XYZ();
            newXYZComponentMoment = new GH_XYZ();



            // The helpers are added to the document being upgraded.
            activeCanvas = Instances.ActiveCanvas;
            currentDocument = document;


            //Add XYZ Components
            currentDocument.AddObject(newXYZComponentForce, false);
            // Connect all force related inputs on the old component to force component
            GH_UpgradeUtil.MigrateSources(source.Params.Input[1], newXYZComponentForce.Params.Input[0]);
            // Old inputs 1 to 3 go to the X, Y and Z inputs of the force helper, in that order.
            GH_UpgradeUtil.MigrateSources(source.Params.Input[2], newXYZComponentForce.Params.Input[1]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[3], newXYZComponentForce.Params.Input[2]);


            currentDocument.AddObject(newXYZComponentMoment, false);
            // Connect all M...related inputs on the old component to moment component
            GH_UpgradeUtil.MigrateSources(source.Params.Input[4], newXYZComponentMoment.Params.Input[0]);
            // Old inputs 4 to 6 go to the X, Y and Z inputs of the moment helper.
            GH_UpgradeUtil.MigrateSources(source.Params.Input[5], newXYZComponentMoment.Params.Input[1]);
            GH_UpgradeUtil.MigrateSources(source.Params.Input[6], newXYZComponentMoment.Params.Input[2]);

            //Copy incoming connections of old parameters to new one
            MigrateSources(source, newGH_NL_OBSOLETE_V5P0);


            //Copy outcoming connections of old parameters to new one
            GH_UpgradeUtil.MigrateRecipients(source.Params.Output[0], newGH_NL_OBSOLETE_V5P0.Params.Output[0]);
            //Replace input parameter with the same name
            GH_UpgradeUtil.ReplaceInputParameters(newGH_NL_OBSOLETE_V5P0, source);
            //Replace output parameter with the same name
            GH_UpgradeUtil.ReplaceOutputParameters(newGH_NL_OBSOLETE_V5P0, source);

            //Put newly created component with same position that old one
            var newObj = SwapComponent(source);
            // The helpers can only be wired after the swap, because the wires must reach the
            // object left in the document, not the template. This cast assumes the swap returned a
            // GH_Component.
            GH_Component Component = newObj as GH_Component;
            // Input 1 takes the force vector and input 2 takes the moment vector.
            Component.Params.Input[1].AddSource(newXYZComponentForce.Params.Output[0]);
            Component.Params.Input[2].AddSource(newXYZComponentMoment.Params.Output[0]);

            SetComponentPosition(Component, newXYZComponentForce, newXYZComponentMoment);

            activeCanvas =Instances.ActiveCanvas;
            currentDocument=document;
            if (CentralSettings.CanvasFullNames)
                currentDocument.ConvertNickNamesToFullNames();
            else
                currentDocument.ConvertFullNamesToNickNames();

            //Recompute new component
            newObj.ExpireSolution(false);
            return newObj;
        }

        private static void MigrateSources(IGH_Component source, IGH_Component target)
        {
            GH_UpgradeUtil.MigrateSources(source.Params.Input[0], target.Params.Input[0]);
            
        }


        private IGH_DocumentObject SwapComponent(IGH_Component oldComponent)
        {
            var replacementObj = GH_UpgradeUtil.SwapComponents(oldComponent, UpgradeTo);

            if (replacementObj == null)
                return null;

            return replacementObj;
        }
        /// <summary>
        /// Stacks the two helpers above and below the new component's vertical centre. It then
        /// moves the component right so it sits past the helper outputs.
        /// </summary>
        private void SetComponentPosition(GH_Component newNLComponent, GH_Component forceXYZComponent, GH_Component momentXYZComponent)
        {

            // The helpers are expired before their bounds are read, so their sizes are laid out
            // first.
            forceXYZComponent.ExpireSolution(true);
            momentXYZComponent.ExpireSolution(true);


            // Some values used for component position estimation
            float forcecomponentheigth = (float)forceXYZComponent.Attributes.Bounds.Height;
            float forcecomponentwidth = (float)forceXYZComponent.Attributes.Bounds.Width;

            // For example, with Left=100, width=80, Top=40 and Bottom=120, the helpers are centred
            // at x=140. Force sits at y=80-h/2-5 and moment at y=80+h/2+5, which leaves a 10 unit
            // gap.
            float xNL = (float)newNLComponent.Attributes.Bounds.Left + forcecomponentwidth / 2;
            float yNL = ((float)newNLComponent.Attributes.Bounds.Top + (float)newNLComponent.Attributes.Bounds.Bottom) / 2;


            // Position the new components relative to the component selected
            forceXYZComponent.Attributes.Pivot = new System.Drawing.PointF(xNL,yNL - forcecomponentheigth / 2 - 5);
            momentXYZComponent.Attributes.Pivot = new System.Drawing.PointF(xNL, yNL + forcecomponentheigth / 2 + 5);

            // The helpers are expired again so their output grips reflect the new pivots before
            // the grip is read below.
            forceXYZComponent.ExpireSolution(true);
            momentXYZComponent.ExpireSolution(true);

            // Estimate the input pin position of the new newNLComponent component that the new XYZ component should be shifted towards
            float xNewPos= (float)forceXYZComponent.Params.Output[0].Attributes.OutputGrip.X + newNLComponent.Attributes.Bounds.Width/2 ; 
            float yNewPos = newNLComponent.Attributes.Pivot.Y;
            // The new pivot is the grip X plus half the component width plus 100, so the wires run
            // left to right with a margin of 100.
            newNLComponent.Attributes.Pivot = new System.Drawing.PointF(xNewPos +100, yNewPos );

            // Recalculate the solution of the new cpomponent and expire running one
            newNLComponent.ExpireSolution(true);

        }

    }
}
