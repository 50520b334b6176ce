/*
 * Wraps the obsolete V5p0 AXISVM settings record as Grasshopper goo. The record holds an isNew
 * flag, a file path and five more boolean options. The file also registers a hidden persistent
 * parameter that carries the goo between components. Duplicate goes through the copy constructor,
 * which rebuilds the record field by field. CastFrom lets a Grasshopper boolean, or anything
 * convertible to an integer, become settings by setting isNew and resetting every other field. The
 * parameter's prompts never ask the user and return a default item or an empty list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using GrassHopperToAxisVM.Properties;
namespace GrassHopperToAxisVM
{
    public class AxisData_OBSOLETE_V5p0 : GH_Goo<Structs.AxisData_OBSOLETE_V5p0>
    {
        public AxisData_OBSOLETE_V5p0(AxisData_OBSOLETE_V5p0 axisData)
        {
            // The copy gets its own Value object here. The seven assignments below then overwrite
            // every one of these constructor arguments with the source's fields.
            this.Value = new Structs.AxisData_OBSOLETE_V5p0(false, "", false, false, false, false, false);
            this.Value.isNew = axisData.Value.isNew;
            this.Value.filePath = axisData.Value.filePath;
            this.Value.justPoints = axisData.Value.justPoints;
            this.Value.sendOnlyChanges = axisData.Value.sendOnlyChanges;
            this.Value.checkDouble = axisData.Value.checkDouble;
            this.Value.intersectLines = axisData.Value.intersectLines;
            this.Value.axAnalysis = axisData.Value.axAnalysis;
        }

        public AxisData_OBSOLETE_V5p0(bool isNew, string filePath, bool justPoints, bool sendOnlyChanges, bool checkDouble, bool intersectLines, bool axAnalysis)
        {
            this.Value = new Structs.AxisData_OBSOLETE_V5p0(isNew, filePath,justPoints,sendOnlyChanges,checkDouble,intersectLines,axAnalysis);
        }

        public AxisData_OBSOLETE_V5p0()
        {
            this.Value = Structs.AxisData_OBSOLETE_V5p0.Default;
        }

        public override IGH_Goo Duplicate()
        {
            return new AxisData_OBSOLETE_V5p0(this);
        }

        public override bool IsValid
        {
            get { return true; }
        }

        public override string TypeName
        {
            get { return "AxSettings_V5p0"; }
        }

        public override string TypeDescription
        {
            get { return "AXISVM Settings"; }
        }

        public override string ToString()
        {
            return Value.ToString();
        }

        /// <summary>
        /// A null source returns false and leaves Value unchanged.
        /// </summary>
        public override bool CastFrom(object source)
        {
            if (source == null)
                return false;
            // Booleans are checked before the integer conversion. A GH_Boolean sets isNew from its
            // own value, and the path becomes empty and all other options false.
            if (source is GH_Boolean)
            {
                GH_Boolean fromBool = source as GH_Boolean;

                this.Value = new Structs.AxisData_OBSOLETE_V5p0(fromBool.Value, "", false, false, false, false, false);
                return true;
            }
            int int32At;
            // GH_Conversion.Both also allows secondary conversions. Any integer above zero gives
            // isNew true, so 3 gives true while 0 or -2 give false.
            if (GH_Convert.ToInt32(source, out int32At, GH_Conversion.Both))
            {
                this.Value = new Structs.AxisData_OBSOLETE_V5p0(int32At > 0, "", false, false, false, false, false);
                return true;
            }
            return false;
        }
    }

    public class AxisDataParameter_OBSOLETE_V5p0 : GH_PersistentParam<AxisData_OBSOLETE_V5p0>
    {
        public AxisDataParameter_OBSOLETE_V5p0()
            : base("AXISVM Settings_V5p0", "AxStt_V5p0", "AXISVM Settings Parameter", "AXISVM", " Params")
        {
        }

        /// <summary>
        /// Hidden exposure keeps this parameter off the component toolbar.
        /// </summary>
        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        protected override Bitmap Icon
        {
            get { return Resource1.ip_AxSettings; }
        }

        /// <summary>
        /// Grasshopper matches saved parameters to this type by this GUID, so it must stay
        /// unchanged for existing files to resolve it.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("ad31d15f-b71d-4535-b636-70e18416816c"); }
        }

        /// <summary>
        /// There is no interactive picking: the prompt hands back a default settings item and
        /// reports success.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref AxisData_OBSOLETE_V5p0 value)
        {

            value = new AxisData_OBSOLETE_V5p0();
            return GH_GetterResult.success;
        }

        protected override GH_GetterResult Prompt_Plural(ref List<AxisData_OBSOLETE_V5p0> values)
        {
            values = new List<AxisData_OBSOLETE_V5p0>();
            return GH_GetterResult.success;
        }
    }

}
