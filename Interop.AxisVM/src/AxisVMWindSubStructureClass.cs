/*
 * Binds a managed class to a COM object for one wind substructure, letting .NET code set and read
 * its load panels as a System.Array. The runtime forwards each extern InternalCall to the server.
 */
#pragma warning disable 1591

namespace AxisVM
{
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("054FF4D3-3B7C-496A-B5A9-FA7998DEC869")]
    [global::System.Runtime.InteropServices.TypeLibType((short)2)]
    [global::System.Runtime.InteropServices.ComSourceInterfaces("AxisVM.IAxisVMWindSubStructure\0\0")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxisVMWindSubStructureClass : IAxisVMWindSubStructure, AxisVMWindSubStructure, IAxisVMWindSubStructure_Event
    {
        /// <summary>
        /// LoadPanels is [In] only: the server reads the array, and any changes it makes are not
        /// copied back to the caller.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(202)]
        public virtual extern int SetPanels([global::System.Runtime.InteropServices.In] global::System.Array LoadPanels);

        /// <summary>
        /// Out only: the server creates the returned array, so the caller passes an unassigned
        /// variable.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(203)]
        public virtual extern int GetPanels(out global::System.Array LoadPanels);
    }
}
