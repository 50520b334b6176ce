/*
 * Binds managed code to a COM class, identified by its Guid, that handles nodal supports. The
 * runtime creates the object through COM and forwards each extern call to the COM method with the
 * matching DispId, so none of these methods has a managed body and each returns the COM side's
 * result unchanged. Callers can select, delete and query supports by index. They add supports
 * through Add variants that tie a support to a node alone or also to a beam, an edge with its
 * surfaces and domains, or reference ids. Events come through the implemented events interface.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace AxisVM
{
    [Guid("BC82CBC3-CB93-4C28-B676-045E5F71E89A")]
    [TypeLibType(2)]
    [ClassInterface((short)0)]
    [ComSourceInterfaces("AxisVM.IAxisVMNodalSupportsEvents\0\0")]
    [ComImport]
    public partial class AxisVMNodalSupportsClass : IAxisVMNodalSupports, AxisVMNodalSupports, IAxisVMNodalSupportsEvents_Event
    {
        /// <summary>
        /// Getter and setter share DispId 203 and carry SpecialName, so COM sees them as one
        /// indexed property read and written by Index, with the flag carried as ELongBoolean rather
        /// than bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(203)]
        [SpecialName]
        public virtual extern ELongBoolean get_Selected([In] int Index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(203)]
        [SpecialName]
        public virtual extern void set_Selected([In] int Index, [In] ELongBoolean Value);

        /// <summary>
        /// The int comes straight from the COM side; this class adds no check of Index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(205)]
        public virtual extern int Delete([In] int Index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(206)]
        public virtual extern int DeleteSelected();

        /// <summary>
        /// Stiffnesses, NonLinearity and Resistances are marshaled in and back out, so the COM side
        /// may overwrite the caller's structs, and their prior contents are sent along.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(207)]
        public virtual extern int AddNodalGlobal([In, Out] ref RStiffnesses Stiffnesses, [In, Out] ref RNonLinearity NonLinearity, [In, Out] ref RResistances Resistances, [In] int NodeId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(208)]
        public virtual extern int AddNodalBeamRelative([In, Out] ref RStiffnesses Stiffnesses, [In, Out] ref RNonLinearity NonLinearity, [In, Out] ref RResistances Resistances, [In] int NodeId, [In] int BeamId);

        /// <summary>
        /// Besides the node, the edge is given as a line id, then two surface ids, then two domain
        /// ids, in exactly this order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(209)]
        public virtual extern int AddNodalEdgeRelative([In, Out] ref RStiffnesses Stiffnesses, [In, Out] ref RNonLinearity NonLinearity, [In, Out] ref RResistances Resistances, [In] int NodeId, [In] int LineId, [In] int SurfaceId1, [In] int SurfaceId2, [In] int DomainId1, [In] int DomainId2);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(210)]
        public virtual extern int AddNodalReference([In, Out] ref RStiffnesses Stiffnesses, [In, Out] ref RNonLinearity NonLinearity, [In, Out] ref RResistances Resistances, [In] int NodeId, [In] int ReferenceId);

        /// <summary>
        /// ItemIds is an out SAFEARRAY produced by the COM side, so whatever array the caller's
        /// variable held is replaced.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(211)]
        public virtual extern int GetSelectedItemIds(out Array ItemIds);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(212)]
        [SpecialName]
        public virtual extern ELongBoolean get_HaveStiffnessCalcParams([In] int Index);

        /// <summary>
        /// The caller's RMatrix3x3 goes in and comes back, so the COM side can fill it for the
        /// support at Index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(213)]
        public virtual extern int GetTrMatrix([In] int Index, [In, Out] ref RMatrix3x3 Value);

        /// <summary>
        /// After the node id come two separate reference ids, ReferenceIdx and ReferenceIdz.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(214)]
        public virtual extern int AddNodalLocal([In, Out] ref RStiffnesses Stiffnesses, [In, Out] ref RNonLinearity NonLinearity, [In, Out] ref RResistances Resistances, [In] int NodeId, [In] int ReferenceIdx, [In] int ReferenceIdz);

        /// <summary>
        /// Takes the same trailing ids as AddNodalGlobal but replaces the three structs with one
        /// RNodalSupportSpringParams record; each _V153 method mirrors its counterpart this way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(215)]
        public virtual extern int AddNodalGlobal_V153([In, Out] ref RNodalSupportSpringParams NodalSupportSpringParams, [In] int NodeId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(216)]
        public virtual extern int AddNodalBeamRelative_V153([In, Out] ref RNodalSupportSpringParams NodalSupportSpringParams, [In] int NodeId, [In] int BeamId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(217)]
        public virtual extern int AddNodalEdgeRelative_V153([In, Out] ref RNodalSupportSpringParams NodalSupportSpringParams, [In] int NodeId, [In] int LineId, [In] int SurfaceId1, [In] int SurfaceId2, [In] int DomainId1, [In] int DomainId2);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(218)]
        public virtual extern int AddNodalReference_V153([In, Out] ref RNodalSupportSpringParams NodalSupportSpringParams, [In] int NodeId, [In] int ReferenceId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(219)]
        public virtual extern int AddNodalLocal_V153([In, Out] ref RNodalSupportSpringParams NodalSupportSpringParams, [In] int NodeId, [In] int ReferenceIdx, [In] int ReferenceIdz);

        /// <summary>
        /// Takes the same spring-parameter record and node id as AddNodalGlobal_V153.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(220)]
        public virtual extern int AddIsolator([In, Out] ref RNodalSupportSpringParams NodalSupportSpringParams, [In] int NodeId);
    }
}
