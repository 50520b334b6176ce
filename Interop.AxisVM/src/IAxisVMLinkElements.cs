// Interop.AxisVM: interfaces of the link elements (AxisVMLinkElementsClass).
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AxisVM
{
    /// <summary>
    /// Default interface of AxisVMLinkElementsClass, with the members that coclass declares. No
    /// GUID is given for it, so it is a plain interface; the DispIds are the coclass's.
    /// </summary>
    public interface IAxisVMLinkElements
    {
        [DispId(201)]
        int AddNN([In, Out] ref RNNLinkElementRec NNLinkElementRec);

        [DispId(202)]
        int AddLL([In, Out] ref RLLLinkElementRec LLLinkElementRec);

        [DispId(205)]
        int GetRec([In] int Index, [In, Out] ref RLinkElementRec LinkElementRec);

        [DispId(206)]
        int SetRec([In] int Index, [In, Out] ref RLinkElementRec LinkElementRec);

        [DispId(207)]
        int Delete([In] int Index);

        [DispId(208)]
        int Clear();

        [DispId(209)]
        ELongBoolean get_Selected([In] int Index);

        [DispId(209)]
        void set_Selected([In] int Index, [In] ELongBoolean Value);

        [DispId(211)]
        int DeleteSelected();

        [DispId(212)]
        int SelectAll([In] ELongBoolean Select);

        [DispId(213)]
        int GetSelectedItemIds(out Array ItemIds);

        /// <summary>
        /// The members below are the ones GrassHopperToAxisVM calls beyond those
        /// AxisVMLinkElementsClass declares; the coclass gets them in its partial part.
        /// </summary>
        int Count { get; }

        [SpecialName]
        ELinkElementType get_LinkElementType([In] int Index);
    }

    /// <summary>
    /// Coclass interface of AxisVMLinkElementsClass.
    /// </summary>
    public interface AxisVMLinkElements : IAxisVMLinkElements, IAxisVMLinkElementsEvents_Event
    {
    }

    /// <summary>
    /// Event side of AxisVMLinkElementsClass. The coclass declares no events, so none are declared
    /// here.
    /// </summary>
    public interface IAxisVMLinkElementsEvents_Event
    {
    }

    /// <summary>
    /// Event source that AxisVMLinkElementsClass names in ComSourceInterfaces. No members are given
    /// for it.
    /// </summary>
    public interface IAxisVMLinkElementsEvents
    {
    }

    /// <summary>
    /// The members of IAxisVMLinkElements that GrassHopperToAxisVM calls beyond those declared with
    /// the coclass.
    /// </summary>
    public partial class AxisVMLinkElementsClass
    {
        public virtual extern int Count { get; }

        public virtual extern ELinkElementType get_LinkElementType([In] int Index);
    }
}
