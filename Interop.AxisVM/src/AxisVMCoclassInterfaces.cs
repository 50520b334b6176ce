// Interop.AxisVM: coclass and event-side interfaces of the result and wind-load coclasses whose default interfaces IAxisVMVelocityToWindSubStructure.cs already declares.
using System;
using System.Runtime.InteropServices;

namespace AxisVM
{
    /// <summary>
    /// Coclass interface of AxisVMVelocityClass.
    /// </summary>
    public interface AxisVMVelocity : IAxisVMVelocity, IAxisVMVelocityEvents_Event
    {
    }

    /// <summary>
    /// Event side of AxisVMVelocityClass. The coclass declares no events, so none are declared
    /// here.
    /// </summary>
    public interface IAxisVMVelocityEvents_Event
    {
    }

    /// <summary>
    /// Coclass interface of AxisVMVerticalDisplacementsClass.
    /// </summary>
    public interface AxisVMVerticalDisplacements : IAxisVMVerticalDisplacements, IAxisVMVerticalDisplacementsEvents_Event
    {
    }

    /// <summary>
    /// Event side of AxisVMVerticalDisplacementsClass. The coclass declares no events, so none are
    /// declared here.
    /// </summary>
    public interface IAxisVMVerticalDisplacementsEvents_Event
    {
    }

    /// <summary>
    /// Coclass interface of AxisVMVirtualBeamsClass.
    /// </summary>
    public interface AxisVMVirtualBeams : IAxisVMVirtualBeams, IAxisVMVirtualBeamsEvents_Event
    {
    }

    /// <summary>
    /// Event side of AxisVMVirtualBeamsClass. The coclass declares no events, so none are declared
    /// here.
    /// </summary>
    public interface IAxisVMVirtualBeamsEvents_Event
    {
    }

    /// <summary>
    /// Coclass interface of AxisVMWindLoadClass.
    /// </summary>
    public interface AxisVMWindLoad : IAxisVMWindLoad, IAxisVMWindLoad_Event
    {
        /// <summary>
        /// IAxisVMWindLoad is declared in IAxisVMVelocityToWindSubStructure.cs with the members of its type library; the members
        /// below are the ones GrassHopperToAxisVM calls beyond them, and AxisVMWindLoadClass gets
        /// them in its partial part.
        /// </summary>
        int Count { get; }

        AxisVMWindSubStructure this[int Index] { get; }

        /// <summary>
        /// Whether the national design code of the model allows wind loads.
        /// </summary>
        ELongBoolean CodeAllowed { get; }

        RWindLoadParams_V171 Params_V171 { get; set; }
    }

    /// <summary>
    /// Event side of AxisVMWindLoadClass. That coclass names IAxisVMWindLoad itself as its event
    /// source, and IAxisVMVelocityToWindSubStructure.cs declares IAxisVMWindLoad_...EventHandler delegates for its methods; events
    /// of those names would clash with the coclass's methods of the same names, and the coclass
    /// declares no events, so none are declared here.
    /// </summary>
    public interface IAxisVMWindLoad_Event
    {
    }

    /// <summary>
    /// Coclass interface of AxisVMWindSubStructureClass.
    /// </summary>
    public interface AxisVMWindSubStructure : IAxisVMWindSubStructure, IAxisVMWindSubStructure_Event
    {
    }

    /// <summary>
    /// Event side of AxisVMWindSubStructureClass. As with the wind load, the coclass names
    /// IAxisVMWindSubStructure itself as its event source and declares no events, so none are
    /// declared here.
    /// </summary>
    public interface IAxisVMWindSubStructure_Event
    {
    }

    /// <summary>
    /// The members of AxisVMWindLoad that GrassHopperToAxisVM calls beyond those declared with the
    /// coclass.
    /// </summary>
    public partial class AxisVMWindLoadClass
    {
        public virtual extern int Count { get; }

        public virtual extern AxisVMWindSubStructure this[int Index] { get; }

        public virtual extern ELongBoolean CodeAllowed { get; }

        public virtual extern RWindLoadParams_V171 Params_V171 { get; set; }
    }
}
