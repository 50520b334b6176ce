#pragma warning disable 1591

namespace AxisVM
{
    /// <summary>
    /// ComImport with ClassInterfaceType.None means no class interface is generated. `new
    /// AxisVMVelocityClass()` creates the COM object named by the Guid, and calls reach it through
    /// IAxisVMVelocity and AxisVMVelocity. The ComSourceInterfaces string lists event interface
    /// names separated by null characters and ends with a double null, which ties
    /// IAxisVMVelocityEvents_Event to the server's event source.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.ComSourceInterfaces("AxisVM.IAxisVMVelocityEvents\0\0")]
    [global::System.Runtime.InteropServices.Guid("9E952FFC-9C3A-4088-B3E2-4079889AA4AA")]
    [global::System.Runtime.InteropServices.TypeLibType((short)2)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxisVMVelocityClass : IAxisVMVelocity, AxisVMVelocity, IAxisVMVelocityEvents_Event
    {
        /// <summary>
        /// The DispId has to match the server's dispatch id for this member, because late-bound
        /// callers invoke by that number. VelocityValues is marshalled in and copied back, so the
        /// caller passes an existing struct and reads the result from the same variable.
        /// Combination comes back as a BSTR and is converted to a managed string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(201)]
        public virtual extern int GetNodalVelocityByLoadCaseId([global::System.Runtime.InteropServices.In] int NodeId, [global::System.Runtime.InteropServices.In] int LoadCaseId, [global::System.Runtime.InteropServices.In] int TimeStep, [global::System.Runtime.InteropServices.In] EAnalysisType AnalysisType, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref RVelocityValues VelocityValues, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string Combination);

        /// <summary>
        /// Uses the same in/out struct and BSTR pattern as DispId 201. It selects by MinMaxType and
        /// Component instead of load case and time step, so the result depends on which extreme and
        /// which velocity component is requested.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(202)]
        public virtual extern int GetEnvelopeNodalVelocity([global::System.Runtime.InteropServices.In] int NodeId, [global::System.Runtime.InteropServices.In] EMinMaxType MinMaxType, [global::System.Runtime.InteropServices.In] EAnalysisType AnalysisType, [global::System.Runtime.InteropServices.In] EVelocity Component, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref RVelocityValues VelocityValues, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string Combination);

        /// <summary>
        /// Returns results for all nodes at once. VelocityValues arrives as a SAFEARRAY of
        /// VT_RECORD elements and is marshalled into a System.Array whose elements are
        /// RVelocityValues, so callers cast or enumerate it as that struct. Combinations is a
        /// second output array returned alongside it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(203)]
        public virtual extern int GetAllNodalVelocitiesByLoadCaseId([global::System.Runtime.InteropServices.In] int LoadCaseId, [global::System.Runtime.InteropServices.In] int TimeStep, [global::System.Runtime.InteropServices.In] EAnalysisType AnalysisType, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=global::System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(RVelocityValues))] out global::System.Array VelocityValues, out global::System.Array Combinations);

        /// <summary>
        /// All-node form of DispId 202. The envelope is chosen by MinMaxType, AnalysisType and
        /// Component, and the two output arrays are built as in GetAllNodalVelocitiesByLoadCaseId.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(204)]
        public virtual extern int GetAllEnvelopeNodalVelocities([global::System.Runtime.InteropServices.In] EMinMaxType MinMaxType, [global::System.Runtime.InteropServices.In] EAnalysisType AnalysisType, [global::System.Runtime.InteropServices.In] EVelocity Component, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=global::System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(RVelocityValues))] out global::System.Array VelocityValues, out global::System.Array Combinations);

        /// <summary>
        /// Takes only the node, unlike DispId 201, so load case, time step and analysis type are
        /// not arguments of this call. The struct and string outputs work as they do there.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(210)]
        public virtual extern int NodalVelocityByLoadCaseId([global::System.Runtime.InteropServices.In] int NodeId, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref RVelocityValues VelocityValues, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string Combination);

        /// <summary>
        /// Short form of DispId 202 with MinMaxType, AnalysisType and Component left out of the
        /// argument list. The struct is still passed by ref in/out.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(211)]
        public virtual extern int EnvelopeNodalVelocity([global::System.Runtime.InteropServices.In] int NodeId, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] ref RVelocityValues VelocityValues, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] out string Combination);

        /// <summary>
        /// Has no input arguments: every result comes back from the server in the two output
        /// arrays, which are marshalled as in DispId 203.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(212)]
        public virtual extern int AllNodalVelocitiesByLoadCaseId([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=global::System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(RVelocityValues))] out global::System.Array VelocityValues, out global::System.Array Combinations);

        /// <summary>
        /// Envelope counterpart of DispId 212, also without inputs, with output arrays marshalled
        /// like DispId 204.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(213)]
        public virtual extern int AllEnvelopeNodalVelocities([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=global::System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(RVelocityValues))] out global::System.Array VelocityValues, out global::System.Array Combinations);
    }
}
