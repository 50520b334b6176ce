// Interop.AxisVM: interfaces of the application's model list (AxisVMModelsClass).
using System;
using System.Runtime.InteropServices;

namespace AxisVM
{
    /// <summary>
    /// Default interface of AxisVMModelsClass, with the members that coclass declares. No GUID is
    /// given for it, so it is a plain interface; the DispIds are the coclass's.
    /// </summary>
    public interface IAxisVMModels
    {
        [DispId(203)]
        int New();

        /// <summary>
        /// The members below are the ones GrassHopperToAxisVM calls beyond those AxisVMModelsClass
        /// declares; the coclass gets them in its partial part. Models are counted from 1.
        /// </summary>
        int Count { get; }

        AxisVMModel this[int Index] { get; }
    }

    /// <summary>
    /// Coclass interface of AxisVMModelsClass.
    /// </summary>
    public interface AxisVMModels : IAxisVMModels, IAxisVMModelsEvents_Event
    {
    }

    /// <summary>
    /// Event side of AxisVMModelsClass. The coclass declares no events, so none are declared here.
    /// </summary>
    public interface IAxisVMModelsEvents_Event
    {
    }

    /// <summary>
    /// The members of IAxisVMModels that GrassHopperToAxisVM calls beyond those declared with the
    /// coclass.
    /// </summary>
    public partial class AxisVMModelsClass
    {
        public virtual extern int Count { get; }

        public virtual extern AxisVMModel this[int Index] { get; }
    }
}
