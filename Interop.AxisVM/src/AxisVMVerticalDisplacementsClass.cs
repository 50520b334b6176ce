/*
 * Binds a managed class to a COM object so .NET code can read envelope vertical displacements of
 * nodes; the runtime forwards each extern InternalCall method to the server through the listed
 * interfaces. Two methods take an envelope id and a component, and two shorter forms take neither.
 * Single-node calls fill a caller-owned RVerticalDisplacementValues struct plus a combination
 * string. All-node calls return one record array and no combination strings.
 */
#pragma warning disable 1591

namespace AxisVM
{
    /// <summary>
    /// ComImport with ClassInterfaceType.None: the Guid is the CLSID used when the class is
    /// created. The ComSourceInterfaces entry, null-separated and double-null terminated, connects
    /// IAxisVMVerticalDisplacementsEvents_Event to the server's event source.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("2AA63602-B75C-4AC3-8E79-277E6C2CAAE6")]
    [global::System.Runtime.InteropServices.TypeLibType((short)2)]
    [global::System.Runtime.InteropServices.ComSourceInterfaces("AxisVM.IAxisVMVerticalDisplacementsEvents\0\0")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxisVMVerticalDisplacementsClass : IAxisVMVerticalDisplacements, AxisVMVerticalDisplacements, IAxisVMVerticalDisplacementsEvents_Event
    {
        /// <summary>
        /// VerticalDisplacement is copied to the server and back, so pass an initialised struct and
        /// read it after the call. Combination is returned as a BSTR and converted to a string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(201)]
        public virtual extern int GetEnvelopeNodalDisplacement([global::System.Runtime.InteropServices.In] int NodeId, [global::System.Runtime.InteropServices.In] int EnvelopeID, [global::System.Runtime.InteropServices.In] EVerticalDisplacement Component, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref RVerticalDisplacementValues VerticalDisplacement, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string Combination);

        /// <summary>
        /// Returns a SAFEARRAY of VT_RECORD that arrives as a System.Array of
        /// RVerticalDisplacementValues. Unlike the all-node velocity getters, it has no second
        /// array of combinations.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(202)]
        public virtual extern int GetAllEnvelopeNodalDisplacements([global::System.Runtime.InteropServices.In] int EnvelopeID, [global::System.Runtime.InteropServices.In] EVerticalDisplacement Component, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=global::System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(RVerticalDisplacementValues))] out global::System.Array VerticalDisplacements);

        /// <summary>
        /// Takes only the node; EnvelopeID and Component are not arguments here, while the struct
        /// and string outputs behave as in DispId 201.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(205)]
        public virtual extern int EnvelopeNodalDisplacement([global::System.Runtime.InteropServices.In] int NodeId, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref RVerticalDisplacementValues VerticalDisplacement, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string Combination);

        /// <summary>
        /// Takes no inputs; the output array is marshalled as in DispId 202.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(206)]
        public virtual extern int AllEnvelopeNodalDisplacements([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=global::System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(RVerticalDisplacementValues))] out global::System.Array VerticalDisplacements);
    }
}
