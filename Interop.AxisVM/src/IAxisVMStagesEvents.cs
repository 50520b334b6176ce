/*
 * IDispatch-only event interface for the stages server; its one Error callback, bound by DispId
 * 201, delivers an index and error code.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AxisVM
{

[ComImport()]
[Guid("C64FA916-9A00-4E45-A388-E0B041CD2723")]
[TypeLibType(TypeLibTypeFlags.FDispatchable)]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface IAxisVMStagesEvents
{
    [DispId(201)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Error([In] int Index, [In] int ErrCode);
}

}
