// Interop.AxisVM: steel and timber design members, with the members that GrassHopperToAxisVM calls.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AxisVM
{
    /// <summary>
    /// The model's steel design members.
    /// </summary>
    public interface IAxisVMSteelDesignMembers
    {
        int Count { get; }

        int BulkAdd([In, Out] ref Array LineIds, [In, Out] ref Array DesignMemberIds);

        int BulkAdd_V172([In, Out] ref Array LineIds, [In, Out] ref Array DesignMemberIds);

        int GetLineIds([In] int Index, [In, Out] ref Array LineIds);

        int SetLateralSupports([In] int Index, [In, Out] ref Array LateralSupports);

        int Clear();

        int DeleteSelected();

        int SelectAll([In] ELongBoolean Select);

        [SpecialName]
        void set_CrossSetionID([In] int Index, [In] int Value);

        [SpecialName]
        ELongBoolean get_Selected([In] int Index);

        [SpecialName]
        void set_Selected([In] int Index, [In] ELongBoolean Value);
    }

    /// <summary>
    /// Coclass interface of the steel design members.
    /// </summary>
    public interface AxisVMSteelDesignMembers : IAxisVMSteelDesignMembers
    {
    }

    /// <summary>
    /// The model's timber design members.
    /// </summary>
    public interface IAxisVMTimberDesignMembers
    {
        int Count { get; }

        int BulkAdd([In, Out] ref Array LineIds, [In, Out] ref Array DesignMemberIds);

        int GetLineIds([In] int Index, [In, Out] ref Array LineIds);

        int Clear();

        int DeleteSelected();

        int SelectAll([In] ELongBoolean Select);

        [SpecialName]
        ELongBoolean get_Selected([In] int Index);

        [SpecialName]
        void set_Selected([In] int Index, [In] ELongBoolean Value);
    }

    /// <summary>
    /// Coclass interface of the timber design members.
    /// </summary>
    public interface AxisVMTimberDesignMembers : IAxisVMTimberDesignMembers
    {
    }
}
