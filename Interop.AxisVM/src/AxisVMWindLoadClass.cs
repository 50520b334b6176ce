/*
 * Binds the managed AxisVMWindLoadClass to a COM object so .NET code can add and remove wind
 * substructures and create or delete wind cases; the runtime forwards each extern InternalCall
 * method to the server. The class is declared partial, so more members can be added in another
 * declaration of it.
 */
#pragma warning disable 1591

namespace AxisVM
{
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("3118095A-6854-498E-B97A-C3172CB032BB")]
    [global::System.Runtime.InteropServices.TypeLibType((short)2)]
    [global::System.Runtime.InteropServices.ComSourceInterfaces("AxisVM.IAxisVMWindLoad\0\0")]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public partial class AxisVMWindLoadClass : IAxisVMWindLoad, AxisVMWindLoad, IAxisVMWindLoad_Event
    {
        /// <summary>
        /// Params is passed by value and marked [In] only, so the server gets a copy and nothing
        /// comes back through it. LoadPanels is sent in as a System.Array with no MarshalAs
        /// attribute.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(204)]
        public virtual extern int Add([global::System.Runtime.InteropServices.In] RWindSubStructParams Params, [global::System.Runtime.InteropServices.In] global::System.Array LoadPanels);

        /// <summary>
        /// Takes the Index of a single entry to remove.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(205)]
        public virtual extern int Delete([global::System.Runtime.InteropServices.In] int Index);

        /// <summary>
        /// CreateWindCases and DeleteWindCases take no arguments, so they act on whatever state the
        /// COM object holds when they are called.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(208)]
        public virtual extern int CreateWindCases();

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(209)]
        public virtual extern int DeleteWindCases();
    }
}
