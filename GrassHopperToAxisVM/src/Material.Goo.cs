/*
 * Wraps a Structs.Material for Grasshopper: a design code, a name, optional material properties in
 * matProps and an isCustom flag. GetIGHGooList splits it into outputs, the first three fixed and
 * the rest taken one per entry of matProps.MatParameterList. Equality goes through the value and
 * the hash is a constant. CastTo hands out the inner value as IAXISVMItem.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;
using static GrassHopperToAxisVM.Structs;
using Mesh = Rhino.Geometry.Mesh;
using Brep = Rhino.Geometry.Brep;
using Curve = Rhino.Geometry.Curve;
using System.Reflection.Emit;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;
using Grasshopper.GUI.Canvas;
using AxisVM;
using GrassHopperToAxisVM.Properties;
using static GrassHopperToAxisVM.Properties.Resources;
using System.Windows.Forms;
using Grasshopper.GUI;
using Rhino.Render;
using Rhino.Display;
using Grasshopper.Kernel.Data;

namespace GrassHopperToAxisVM
{
    public class Material : GH_Goo<Structs.Material>, IAXISVMImport
    {
        /// <summary>
        /// Because of the optional argument, a call written as new Material() binds to the
        /// parameterless constructor below, which C# prefers, so only an explicit null or a null
        /// variable reaches this one.
        /// </summary>
        public Material(Material axMatSource = null) : base()
        {
            if (axMatSource != null)
            {
                //Copy of the dataincase of changes in the form of mutation
                Value = new Structs.Material(String.Copy(axMatSource.Value.designCode), String.Copy(axMatSource.Value.name),
                    axMatSource.Value.matProps?.Clone());
                // The three-argument call does not pass isCustom, so it is copied here.
                Value.isCustom = axMatSource.Value.isCustom;
            }
            else
            {
                // A null source gives a null Value, unlike the parameterless constructor, which
                // uses Default.
                Value = null;
            }
        }
        /// <summary>
        /// Both strings go through String.Copy, and no material properties are passed.
        /// </summary>
        public Material(String designCode, String name) : base()
        {
            Value = new Structs.Material(String.Copy(designCode), String.Copy(name));
        }
        public Material(String designCode, String name, AxMatProps matProperties) : base()
        {
            Value = new Structs.Material(String.Copy(designCode), String.Copy(name), matProperties?.Clone());
        }

        public Material() : base()
        {
            Value = Structs.Material.Default;
        }

        /// <summary>
        /// Index 0 gives the design code without prefix, 1 the name and 2 MatDesignName. Index 3
        /// and up map to MatParameterList[index - 3], so index 5 gives the third parameter. Indices
        /// from 2 up give an empty list when matProps is null, and an index past the end of the
        /// list throws ArgumentOutOfRangeException. The &amp; operands are plain bools, so the
        /// result matches &amp;&amp;.
        /// </summary>
        public List<IGH_Goo> GetIGHGooList(int index)
        {
            bool IsMaterialProperty = Value.matProps != null;
            List<IGH_Goo> outputs = new List<IGH_Goo>();
            int miscelaneousInput = 3;

            if (index == 0)
                outputs.Add(new GH_String(CamelCaseStringTools.GetWordWithoutPrefix(Value.designCode)));
            else if (index == 1)
                outputs.Add(new GH_String(Value.name));
            else if (index == 2 & IsMaterialProperty)
                outputs.Add(new GH_String(Value.matProps.MatDesignName));
            else if (index >= miscelaneousInput & IsMaterialProperty)
            {
                List<AxMatParameter> matParameters = Value.matProps.MatParameterList;
                IGH_Goo axIGHListItem = matParameters[index - miscelaneousInput].SetupIGHGoo();
                outputs.Add(axIGHListItem);
            }

            return outputs;
        }
        #region basic_overrides
        public override IGH_Goo Duplicate()=> new Material(this);
        public override bool IsValid => true;
        public override string TypeName => "AxMaterial";
        public override string TypeDescription => "AXISVM Material";
        public override string ToString() => Value?.ToString();
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            else
            {
                var other = (Material)obj;
                return other.Value.Equals(this.Value);
            }
        }
        public override bool CastTo<Q>(ref Q target)
        {
            if (typeof(Q) == typeof(IAXISVMItem))
            {
                object item = Value;
                target = (Q)item;
                return true;
            }

            return false;
        }
        /// <summary>
        /// Constant hash: every instance hashes alike, which keeps it consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return 1;
        }
        #endregion

    }
}
