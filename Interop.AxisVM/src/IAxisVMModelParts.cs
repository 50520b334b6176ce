// Interop.AxisVM: the other parts of a model (references, rigid bodies, diaphragms, edge connections, storeys, CLT panels, springs, custom parts), with the members that GrassHopperToAxisVM calls.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AxisVM
{
    /// <summary>
    /// The model's references.
    /// </summary>
    public interface IAxisVMReferences
    {
        int Count { get; }

        int Add([In, Out] ref RReference Reference);

        int GetItem([In] int Index, [In, Out] ref RReference Reference);

        int Delete([In] int Index);

        int SelectAll([In] ELongBoolean Select);

        [SpecialName]
        ELongBoolean get_Selected([In] int Index);

        [SpecialName]
        void set_Selected([In] int Index, [In] ELongBoolean Value);
    }

    /// <summary>
    /// Coclass interface of the references.
    /// </summary>
    public interface AxisVMReferences : IAxisVMReferences
    {
    }

    /// <summary>
    /// The model's rigid bodies.
    /// </summary>
    public interface IAxisVMRigidBodies
    {
        int Count { get; }

        /// <summary>
        /// Makes a rigid body of the given lines and returns its index.
        /// </summary>
        int Add([In] Array LineIds);

        int GetLines([In] int Index, [In, Out] ref Array LineIds);

        int Clear();
    }

    /// <summary>
    /// Coclass interface of the rigid bodies.
    /// </summary>
    public interface AxisVMRigidBodies : IAxisVMRigidBodies
    {
    }

    /// <summary>
    /// The model's diaphragms.
    /// </summary>
    public interface IAxisVMDiaphragm
    {
        int Count { get; }

        /// <summary>
        /// Makes a diaphragm of the given lines, with the degrees of freedom it couples, and
        /// returns its index.
        /// </summary>
        int Add([In] int DOF, [In] Array LineIds);

        int GetLines([In] int Index, [In, Out] ref Array LineIds);

        int GetDOF([In] int Index, [In, Out] ref int DOF);

        int Clear();
    }

    /// <summary>
    /// Coclass interface of the diaphragms.
    /// </summary>
    public interface AxisVMDiaphragm : IAxisVMDiaphragm
    {
    }

    /// <summary>
    /// The model's edge connections.
    /// </summary>
    public interface IAxisVMEdgeConnections
    {
        int Count { get; }

        int Add([In, Out] ref REdgeConnectionRec EdgeConnection);

        int GetRec([In] int Index, [In, Out] ref REdgeConnectionRec EdgeConnection);

        int GetRec_V172([In] int Index, [In, Out] ref REdgeConnectionRec_V172 EdgeConnection);

        int Clear();

        int SelectAll([In] ELongBoolean Select);

        [SpecialName]
        ELongBoolean get_Selected([In] int Index);

        [SpecialName]
        void set_Selected([In] int Index, [In] ELongBoolean Value);
    }

    /// <summary>
    /// Coclass interface of the edge connections.
    /// </summary>
    public interface AxisVMEdgeConnections : IAxisVMEdgeConnections
    {
    }

    /// <summary>
    /// The model's storeys.
    /// </summary>
    public interface IAxisVMStoreys
    {
        int Count { get; }

        /// <summary>
        /// Gives the name, id, height and level of storey Index.
        /// </summary>
        int GetItem([In] int Index, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Name, [In, Out] ref int Id, [In, Out] ref double Height, [In, Out] ref double Z);

        /// <summary>
        /// The index of the storey at level Z.
        /// </summary>
        int IndexOfZ([In] double Z);

        int Delete([In] int Index);

        int DeleteEmptyStoreys();

        ELongBoolean HasEmptyStorey { get; }

        int Add([In] double Z, [In, MarshalAs(UnmanagedType.BStr)] string Name);
    }

    /// <summary>
    /// Coclass interface of the storeys.
    /// </summary>
    public interface AxisVMStoreys : IAxisVMStoreys
    {
    }

    /// <summary>
    /// The model's seismic storeys.
    /// </summary>
    public interface IAxisVMSeismicStoreys
    {
        int Add([In] double Z, [In, MarshalAs(UnmanagedType.BStr)] string Name);

        int Clear();

        int DeleteEmptyStoreys();

        ELongBoolean HasEmptyStorey { get; }
    }

    /// <summary>
    /// Coclass interface of the seismic storeys.
    /// </summary>
    public interface AxisVMSeismicStoreys : IAxisVMSeismicStoreys
    {
    }

    /// <summary>
    /// The model's CLT panels.
    /// </summary>
    public interface IAxisVMXLAMpanels
    {
        int Count { get; }

        /// <summary>
        /// Adds a CLT panel with the given layer thicknesses and returns its index.
        /// </summary>
        int Add([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, Out] ref Array LayerThicknesses);

        int AddFromCatalog([In, MarshalAs(UnmanagedType.BStr)] string Manufacturer, [In, MarshalAs(UnmanagedType.BStr)] string Name);

        int IndexOf([In, MarshalAs(UnmanagedType.BStr)] string Name);

        int Delete([In] int Index);

        int GetLayerThicknesses([In] int Index, [In, Out] ref Array LayerThicknesses);

        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Name([In] int Index);
    }

    /// <summary>
    /// Coclass interface of the CLT panels.
    /// </summary>
    public interface AxisVMXLAMpanels : IAxisVMXLAMpanels
    {
    }

    /// <summary>
    /// The model's spring characteristics.
    /// </summary>
    public interface IAxisVMSpringParams
    {
        AxisVMSpringParam this[int Index] { get; }

        int Add_V161([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, Out] ref RSpringParam_V161 SpringParam);

        int Delete([In] int Index);

        int IndexOfName([In, MarshalAs(UnmanagedType.BStr)] string Name);

        int IndexOfUID([In] int UID);

        [SpecialName]
        int get_UID([In] int Index);

        int Count { get; }

        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Name([In] int Index);
    }

    /// <summary>
    /// Coclass interface of the spring characteristics.
    /// </summary>
    public interface AxisVMSpringParams : IAxisVMSpringParams
    {
    }

    /// <summary>
    /// The model's custom parts.
    /// </summary>
    public interface IAxisVMCustomParts
    {
        int Count { get; }

        AxisVMCustomPartFolder RootFolder { get; }

        IAxisVMCustomPartFolder GetCustomPartFolderByPath([In, MarshalAs(UnmanagedType.BStr)] string Path);

        int DeletePart([In] int Index);

        int SelectPartItems([In] int Index, [In] ESelectMode SelectMode);

        [SpecialName]
        int get_IndexOfUID([In] int UID);
    }

    /// <summary>
    /// Coclass interface of the custom parts.
    /// </summary>
    public interface AxisVMCustomParts : IAxisVMCustomParts
    {
    }

    /// <summary>
    /// A folder of custom parts.
    /// </summary>
    public interface IAxisVMCustomPartFolder
    {
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; }

        int SubFolderCount { get; }

        int PartCount { get; }

        /// <summary>
        /// Adds a sub-folder and returns its index.
        /// </summary>
        int AddSubFolder([In, MarshalAs(UnmanagedType.BStr)] string Name);

        int DeleteSubFolder([In] int Index, [In] EPartControl PartControl);

        /// <summary>
        /// Adds a part made of the given items and returns its index.
        /// </summary>
        int AddPart([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, Out] ref Array Items);

        int GetPart([In] int Index, [In, Out] ref Array Items);

        [SpecialName]
        AxisVMCustomPartFolder get_SubFolder([In] int Index);

        [SpecialName]
        int get_PartId([In] int Index);

        [SpecialName]
        int get_PartUID([In] int Index);
    }

    /// <summary>
    /// One spring characteristic.
    /// </summary>
    public interface IAxisVMSpringParam
    {
        RSpringParam_V161 FullRec_V161 { get; set; }

        /// <summary>
        /// The points of the spring's force-displacement function, as RPoint2d records.
        /// </summary>
        Array FunctionPoints { get; set; }
    }

    /// <summary>
    /// Coclass interface of a spring characteristic.
    /// </summary>
    public interface AxisVMSpringParam : IAxisVMSpringParam
    {
    }

    /// <summary>
    /// Coclass interface of a custom part folder.
    /// </summary>
    public interface AxisVMCustomPartFolder : IAxisVMCustomPartFolder
    {
    }
}
