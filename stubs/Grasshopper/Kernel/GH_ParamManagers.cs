// Stand-in for Grasshopper: the managers that components register their inputs and outputs with.
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel.Parameters;
using Rhino.Geometry;

namespace Grasshopper.Kernel
{
    public abstract partial class GH_Component
    {
        /// <summary>Adds inputs; each Add returns the index of the new input, and an index gives the input back.</summary>
        public class GH_InputParamManager
        {
            private readonly GH_Component m_owner;

            internal GH_InputParamManager(GH_Component owner) { m_owner = owner; }

            public IGH_Param this[int index] => m_owner.Params.Input[index];

            public int ParamCount => m_owner.Params.Input.Count;

            public void HideParameter(int index)
            {
                if (m_owner.Params.Input[index] is IGH_PreviewObject preview) preview.Hidden = true;
            }

            public int AddParameter(IGH_Param parameter)
            {
                m_owner.Params.RegisterInputParam(parameter);
                return ParamCount - 1;
            }

            public int AddParameter(IGH_Param parameter, string name, string nickname, string description, GH_ParamAccess access)
            {
                parameter.Name = name;
                parameter.NickName = nickname;
                parameter.Description = description;
                parameter.Access = access;
                return AddParameter(parameter);
            }

            private int Add<P>(P parameter, string name, string nickname, string description, GH_ParamAccess access, object[] defaults) where P : IGH_Param
            {
                int index = AddParameter(parameter, name, nickname, description, access);
                if (defaults != null && parameter is IGH_PersistentDataOwner owner)
                {
                    owner.SetDefaults(defaults);
                }
                return index;
            }

            /// <summary>
            /// Only some kinds of input can be added through this stub, and only Number, Integer,
            /// Boolean, Text, Colour and Point accept a default. Grasshopper's input manager also
            /// has adders for kinds such as Brep, Geometry and Interval, and it accepts defaults
            /// for Vector and Plane as well.
            /// </summary>
            public int AddNumberParameter(string name, string nickname, string description, GH_ParamAccess access)
                => Add(new Param_Number(), name, nickname, description, access, null);
            public int AddNumberParameter(string name, string nickname, string description, GH_ParamAccess access, double @default)
                => Add(new Param_Number(), name, nickname, description, access, new object[] { @default });
            public int AddNumberParameter(string name, string nickname, string description, GH_ParamAccess access, IEnumerable<double> @default)
                => Add(new Param_Number(), name, nickname, description, access, new object[] { @default });

            public int AddIntegerParameter(string name, string nickname, string description, GH_ParamAccess access)
                => Add(new Param_Integer(), name, nickname, description, access, null);
            public int AddIntegerParameter(string name, string nickname, string description, GH_ParamAccess access, int @default)
                => Add(new Param_Integer(), name, nickname, description, access, new object[] { @default });

            public int AddBooleanParameter(string name, string nickname, string description, GH_ParamAccess access)
                => Add(new Param_Boolean(), name, nickname, description, access, null);
            public int AddBooleanParameter(string name, string nickname, string description, GH_ParamAccess access, bool @default)
                => Add(new Param_Boolean(), name, nickname, description, access, new object[] { @default });

            public int AddTextParameter(string name, string nickname, string description, GH_ParamAccess access)
                => Add(new Param_String(), name, nickname, description, access, null);
            public int AddTextParameter(string name, string nickname, string description, GH_ParamAccess access, string @default)
                => Add(new Param_String(), name, nickname, description, access, new object[] { @default });

            public int AddColourParameter(string name, string nickname, string description, GH_ParamAccess access)
                => Add(new Param_Colour(), name, nickname, description, access, null);
            public int AddColourParameter(string name, string nickname, string description, GH_ParamAccess access, Color @default)
                => Add(new Param_Colour(), name, nickname, description, access, new object[] { @default });

            public int AddPointParameter(string name, string nickname, string description, GH_ParamAccess access)
                => Add(new Param_Point(), name, nickname, description, access, null);
            public int AddPointParameter(string name, string nickname, string description, GH_ParamAccess access, Point3d @default)
                => Add(new Param_Point(), name, nickname, description, access, new object[] { @default });

            public int AddVectorParameter(string name, string nickname, string description, GH_ParamAccess access)
                => Add(new Param_Vector(), name, nickname, description, access, null);

            public int AddLineParameter(string name, string nickname, string description, GH_ParamAccess access)
                => Add(new Param_Line(), name, nickname, description, access, null);

            public int AddCurveParameter(string name, string nickname, string description, GH_ParamAccess access)
                => Add(new Param_Curve(), name, nickname, description, access, null);

            public int AddMeshParameter(string name, string nickname, string description, GH_ParamAccess access)
                => Add(new Param_Mesh(), name, nickname, description, access, null);

            public int AddPlaneParameter(string name, string nickname, string description, GH_ParamAccess access)
                => Add(new Param_Plane(), name, nickname, description, access, null);

            public int AddMatrixParameter(string name, string nickname, string description, GH_ParamAccess access)
                => Add(new Param_Matrix(), name, nickname, description, access, null);

            public int AddGenericParameter(string name, string nickname, string description, GH_ParamAccess access)
                => Add(new Param_GenericObject(), name, nickname, description, access, null);
        }

        /// <summary>Adds outputs; each Add returns the index of the new output, and an index gives the output back.</summary>
        public class GH_OutputParamManager
        {
            private readonly GH_Component m_owner;

            internal GH_OutputParamManager(GH_Component owner) { m_owner = owner; }

            public IGH_Param this[int index] => m_owner.Params.Output[index];

            public int ParamCount => m_owner.Params.Output.Count;

            public void HideParameter(int index)
            {
                if (m_owner.Params.Output[index] is IGH_PreviewObject preview) preview.Hidden = true;
            }

            public int AddParameter(IGH_Param parameter)
            {
                m_owner.Params.RegisterOutputParam(parameter);
                return ParamCount - 1;
            }

            public int AddParameter(IGH_Param parameter, string name, string nickname, string description, GH_ParamAccess access)
            {
                parameter.Name = name;
                parameter.NickName = nickname;
                parameter.Description = description;
                parameter.Access = access;
                return AddParameter(parameter);
            }

            /// <summary>
            /// Grasshopper's output manager also has adders for kinds such as Brep, Geometry and
            /// Interval, which this stub lacks.
            /// </summary>
            public int AddNumberParameter(string name, string nickname, string description, GH_ParamAccess access) => AddParameter(new Param_Number(), name, nickname, description, access);
            public int AddIntegerParameter(string name, string nickname, string description, GH_ParamAccess access) => AddParameter(new Param_Integer(), name, nickname, description, access);
            public int AddBooleanParameter(string name, string nickname, string description, GH_ParamAccess access) => AddParameter(new Param_Boolean(), name, nickname, description, access);
            public int AddTextParameter(string name, string nickname, string description, GH_ParamAccess access) => AddParameter(new Param_String(), name, nickname, description, access);
            public int AddColourParameter(string name, string nickname, string description, GH_ParamAccess access) => AddParameter(new Param_Colour(), name, nickname, description, access);
            public int AddPointParameter(string name, string nickname, string description, GH_ParamAccess access) => AddParameter(new Param_Point(), name, nickname, description, access);
            public int AddVectorParameter(string name, string nickname, string description, GH_ParamAccess access) => AddParameter(new Param_Vector(), name, nickname, description, access);
            public int AddLineParameter(string name, string nickname, string description, GH_ParamAccess access) => AddParameter(new Param_Line(), name, nickname, description, access);
            public int AddCurveParameter(string name, string nickname, string description, GH_ParamAccess access) => AddParameter(new Param_Curve(), name, nickname, description, access);
            public int AddMeshParameter(string name, string nickname, string description, GH_ParamAccess access) => AddParameter(new Param_Mesh(), name, nickname, description, access);
            public int AddPlaneParameter(string name, string nickname, string description, GH_ParamAccess access) => AddParameter(new Param_Plane(), name, nickname, description, access);
            public int AddMatrixParameter(string name, string nickname, string description, GH_ParamAccess access) => AddParameter(new Param_Matrix(), name, nickname, description, access);
            public int AddGenericParameter(string name, string nickname, string description, GH_ParamAccess access) => AddParameter(new Param_GenericObject(), name, nickname, description, access);
        }
    }

    /// <summary>Parameters whose own data the input manager can set as a default.</summary>
    internal interface IGH_PersistentDataOwner
    {
        void SetDefaults(object[] values);
    }
}
