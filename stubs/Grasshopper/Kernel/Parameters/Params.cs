// Stand-in for Grasshopper: the standard parameters (numbers, integers, text, booleans, colours, geometry, generic data).
using System;
using System.Collections.Generic;
using Grasshopper.Kernel.Types;

namespace Grasshopper.Kernel.Parameters
{
    /// <summary>The shared base of the standard parameters: a persistent parameter whose prompts ask for nothing.</summary>
    public abstract class GH_StandardParam<T> : GH_PersistentParam<T> where T : class, IGH_Goo
    {
        private readonly Guid m_guid;

        private protected GH_StandardParam(string name, string nickname, string description, Guid guid)
            : base(new GH_InstanceDescription(name, nickname, description, "Params", "Primitive"))
        {
            m_guid = guid;
        }

        /// <summary>
        /// The ids passed by the constructors below are this stub's own. They are not the
        /// ComponentGuid values of Grasshopper's parameters with the same names.
        /// </summary>
        public override Guid ComponentGuid => m_guid;
        /// <summary>
        /// Both prompts return cancel at once here. Grasshopper's standard parameters ask the user
        /// in Rhino for a value, such as a number or a point, when persistent data is set from
        /// their menu.
        /// </summary>
        protected override GH_GetterResult Prompt_Singular(ref T value) => GH_GetterResult.cancel;
        protected override GH_GetterResult Prompt_Plural(ref List<T> values) => GH_GetterResult.cancel;
    }

    public class Param_Number : GH_StandardParam<GH_Number>
    {
        public Param_Number() : base("Number", "Num", "Contains a collection of floating point numbers", new Guid("00000000-0000-4000-8000-000000000b01")) { }
    }

    public class Param_Integer : GH_StandardParam<GH_Integer>
    {
        public Param_Integer() : base("Integer", "Int", "Contains a collection of integer numbers", new Guid("00000000-0000-4000-8000-000000000b02")) { }
    }

    public class Param_String : GH_StandardParam<GH_String>
    {
        public Param_String() : base("Text", "Txt", "Contains a collection of text fragments", new Guid("00000000-0000-4000-8000-000000000b03")) { }
    }

    public class Param_Boolean : GH_StandardParam<GH_Boolean>
    {
        public Param_Boolean() : base("Boolean", "Bool", "Contains a collection of boolean values", new Guid("00000000-0000-4000-8000-000000000b04")) { }
    }

    public class Param_Colour : GH_StandardParam<GH_Colour>
    {
        public Param_Colour() : base("Colour", "Col", "Contains a collection of colours", new Guid("00000000-0000-4000-8000-000000000b05")) { }
    }

    public class Param_Point : GH_StandardParam<GH_Point>
    {
        public Param_Point() : base("Point", "Pt", "Contains a collection of three-dimensional points", new Guid("00000000-0000-4000-8000-000000000b06")) { }
    }

    public class Param_Vector : GH_StandardParam<GH_Vector>
    {
        public Param_Vector() : base("Vector", "Vec", "Contains a collection of three-dimensional vectors", new Guid("00000000-0000-4000-8000-000000000b07")) { }
    }

    public class Param_Line : GH_StandardParam<GH_Line>
    {
        public Param_Line() : base("Line", "Ln", "Contains a collection of line segments", new Guid("00000000-0000-4000-8000-000000000b08")) { }
    }

    public class Param_Curve : GH_StandardParam<GH_Curve>
    {
        public Param_Curve() : base("Curve", "Crv", "Contains a collection of curves", new Guid("00000000-0000-4000-8000-000000000b09")) { }
    }

    public class Param_Mesh : GH_StandardParam<GH_Mesh>
    {
        public Param_Mesh() : base("Mesh", "Mesh", "Contains a collection of polygon meshes", new Guid("00000000-0000-4000-8000-000000000b0a")) { }
    }

    public class Param_Plane : GH_StandardParam<GH_Plane>
    {
        public Param_Plane() : base("Plane", "Pln", "Contains a collection of planes", new Guid("00000000-0000-4000-8000-000000000b0b")) { }
    }

    public class Param_Matrix : GH_StandardParam<GH_Matrix>
    {
        public Param_Matrix() : base("Matrix", "Mat", "Contains a collection of matrices", new Guid("00000000-0000-4000-8000-000000000b0c")) { }
    }

    /// <summary>Holds goo of any kind; plain values put in are wrapped in their goo (or an object wrapper).</summary>
    public class Param_GenericObject : GH_Param<IGH_Goo>
    {
        public Param_GenericObject()
            : base(new GH_InstanceDescription("Data", "Data", "Contains a collection of generic data", "Params", "Primitive"), GH_ParamAccess.item) { }

        public override Guid ComponentGuid => new Guid("00000000-0000-4000-8000-000000000b0d");
    }
}
