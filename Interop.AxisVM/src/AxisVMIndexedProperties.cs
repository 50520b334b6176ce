// Interop.AxisVM: indexed-property syntax (x.Name[i], x.get_Item(i)) over the get_/set_ methods of the interfaces.
using System;
using AxisVM;

namespace AxisVM
{
    /// <summary>
    /// An indexed property as callers of a COM interop assembly see it: x.Name[i] reads get_Name(i) and
    /// x.Name[i] = v calls set_Name(i, v). C# interfaces cannot declare indexed properties other than the
    /// default indexer, so the interfaces here declare the get_/set_ methods and AxisVMIndexedProperties
    /// gives the callers the x.Name[i] syntax over them.
    /// </summary>
    public sealed class AxisVMIndexedProperty<TIndex, TValue>
    {
        /// <summary>
        /// Holds the function that reads one indexed value. Each wrapper built below gets either a
        /// method group such as obj.get_UID or a lambda over obj's default indexer, so the receiver
        /// is fixed when the wrapper is created, not when it is indexed.
        /// </summary>
        private readonly Func<TIndex, TValue> getter;
        /// <summary>
        /// This is null for read-only properties. Only the indexer's set accessor checks it, not
        /// the constructor, so a read-only wrapper is built without error and fails only when
        /// something is assigned through it.
        /// </summary>
        private readonly Action<TIndex, TValue> setter;

        /// <summary>
        /// The setter defaults to null, so passing just a getter makes a read-only property. The
        /// extensions below pass obj.set_X as the second argument only for the properties that are
        /// meant to be writable.
        /// </summary>
        public AxisVMIndexedProperty(Func<TIndex, TValue> getter, Action<TIndex, TValue> setter = null)
        {
            this.getter = getter;
            this.setter = setter;
        }

        /// <summary>
        /// For x.Name[i], the extension property runs first and builds this object, then this
        /// indexer runs. A read is therefore getter(i), and a write x.Name[i] = v is setter(i, v).
        /// </summary>
        public TValue this[TIndex index]
        {
            get { return getter(index); }
            set
            {
                // An assignment such as x.UID[i] = 5 compiles, because this indexer always has a
                // set accessor. It throws here at run time instead.
                if (setter == null) throw new NotSupportedException("The property is read-only.");
                // The index is passed first and the value second. That order follows from
                // Action<TIndex, TValue>, which every set_X method group passed in must match.
                setter(index, value);
            }
        }
    }
}

/// <summary>
/// The indexed properties that GrassHopperToAxisVM reads and writes with the x.Name[i] syntax, and
/// get_Item(i) for the collections whose default indexer callers also call by that name. It is in
/// the global namespace, as COM indexed properties need no using directive either.
/// </summary>
public static class AxisVMIndexedProperties
{
    /// <summary>
    /// Each extension block names its receiver obj, and each property in it reads like a member of
    /// the interface. Every access builds a new wrapper and delegate, so x.Selected[i] =
    /// ELongBoolean.lbTrue allocates both once per statement, and nothing is cached between
    /// statements.
    /// </summary>
    extension(IAxisVMNodes obj)
    {
        // IndexOfUID and UID are read-only and map int to int through get_IndexOfUID and get_UID.
        // The same pair recurs for lines, surfaces, domains and load cases.
        public AxisVMIndexedProperty<int, int> IndexOfUID => new AxisVMIndexedProperty<int, int>(obj.get_IndexOfUID);

        public AxisVMIndexedProperty<int, int> UID => new AxisVMIndexedProperty<int, int>(obj.get_UID);

        // Selected is writable: x.Selected[i] = v calls set_Selected(i, v). This getter/setter
        // pair is repeated unchanged in every later block that declares Selected.
        public AxisVMIndexedProperty<int, ELongBoolean> Selected => new AxisVMIndexedProperty<int, ELongBoolean>(obj.get_Selected, obj.set_Selected);
    }

    extension(IAxisVMLines obj)
    {
        public AxisVMIndexedProperty<int, int> IndexOfUID => new AxisVMIndexedProperty<int, int>(obj.get_IndexOfUID);

        public AxisVMIndexedProperty<int, int> UID => new AxisVMIndexedProperty<int, int>(obj.get_UID);

        public AxisVMIndexedProperty<int, ELongBoolean> Selected => new AxisVMIndexedProperty<int, ELongBoolean>(obj.get_Selected, obj.set_Selected);

        public AxisVMIndexedProperty<int, int> MidPointId => new AxisVMIndexedProperty<int, int>(obj.get_MidPointId);

        public AxisVMIndexedProperty<int, int> LineByMidPoint => new AxisVMIndexedProperty<int, int>(obj.get_LineByMidPoint);

        // C# cannot name an indexer as a method group, so Item wraps the default indexer in a
        // lambda. x.Item[i] then returns exactly what x[i] returns, and it is read-only.
        public AxisVMIndexedProperty<int, AxisVMLine> Item => new AxisVMIndexedProperty<int, AxisVMLine>(i => obj[i]);
    }

    extension(IAxisVMMembers obj)
    {
        public AxisVMIndexedProperty<int, int> IndexOfUID => new AxisVMIndexedProperty<int, int>(obj.get_IndexOfUID);

        public AxisVMIndexedProperty<int, AxisVMMember> Item => new AxisVMIndexedProperty<int, AxisVMMember>(i => obj[i]);
    }

    extension(IAxisVMSurfaces obj)
    {
        public AxisVMIndexedProperty<int, int> IndexOfUID => new AxisVMIndexedProperty<int, int>(obj.get_IndexOfUID);

        public AxisVMIndexedProperty<int, int> UID => new AxisVMIndexedProperty<int, int>(obj.get_UID);

        public AxisVMIndexedProperty<int, ELongBoolean> Selected => new AxisVMIndexedProperty<int, ELongBoolean>(obj.get_Selected, obj.set_Selected);
    }

    extension(IAxisVMDomains obj)
    {
        public AxisVMIndexedProperty<int, int> IndexOfUID => new AxisVMIndexedProperty<int, int>(obj.get_IndexOfUID);

        public AxisVMIndexedProperty<int, int> UID => new AxisVMIndexedProperty<int, int>(obj.get_UID);

        public AxisVMIndexedProperty<int, ELongBoolean> Selected => new AxisVMIndexedProperty<int, ELongBoolean>(obj.get_Selected, obj.set_Selected);

        // The Is... properties of domains are all read-only and typed ELongBoolean, so callers
        // compare the result with ELongBoolean.lbTrue rather than using it as a bool.
        public AxisVMIndexedProperty<int, ELongBoolean> IsCompositeRib => new AxisVMIndexedProperty<int, ELongBoolean>(obj.get_IsCompositeRib);

        public AxisVMIndexedProperty<int, ELongBoolean> IsExcentic => new AxisVMIndexedProperty<int, ELongBoolean>(obj.get_IsExcentic);

        public AxisVMIndexedProperty<int, ELongBoolean> IsHollowCore => new AxisVMIndexedProperty<int, ELongBoolean>(obj.get_IsHollowCore);

        public AxisVMIndexedProperty<int, ELongBoolean> IsRibbed => new AxisVMIndexedProperty<int, ELongBoolean>(obj.get_IsRibbed);

        public AxisVMIndexedProperty<int, ELongBoolean> IsTrapezoidal => new AxisVMIndexedProperty<int, ELongBoolean>(obj.get_IsTrapezoidal);

        public AxisVMIndexedProperty<int, ELongBoolean> IsXLAM => new AxisVMIndexedProperty<int, ELongBoolean>(obj.get_IsXLAM);

        // As with lines, Item over domains forwards to obj[i] through a lambda and offers no
        // setter.
        public AxisVMIndexedProperty<int, AxisVMDomain> Item => new AxisVMIndexedProperty<int, AxisVMDomain>(i => obj[i]);
    }

    extension(IAxisVMDomain obj)
    {
        // Unlike the collection-level properties, HoleLines is read from a single domain. It
        // yields a System.Array, so the caller casts or converts its elements itself.
        public AxisVMIndexedProperty<int, Array> HoleLines => new AxisVMIndexedProperty<int, Array>(obj.get_HoleLines);
    }

    extension(IAxisVMMaterials obj)
    {
        public AxisVMIndexedProperty<int, int> UID => new AxisVMIndexedProperty<int, int>(obj.get_UID);
    }

    extension(IAxisVMCrossSections obj)
    {
        public AxisVMIndexedProperty<int, int> UID => new AxisVMIndexedProperty<int, int>(obj.get_UID);

        public AxisVMIndexedProperty<int, AxisVMCrossSection> Item => new AxisVMIndexedProperty<int, AxisVMCrossSection>(i => obj[i]);
    }

    extension(IAxisVMLoadCases obj)
    {
        public AxisVMIndexedProperty<int, int> IndexOfUID => new AxisVMIndexedProperty<int, int>(obj.get_IndexOfUID);

        public AxisVMIndexedProperty<int, int> UID => new AxisVMIndexedProperty<int, int>(obj.get_UID);

        public AxisVMIndexedProperty<int, string> Name => new AxisVMIndexedProperty<int, string>(obj.get_Name);

        // GroupID is the only writable indexed property here besides the Selected ones:
        // x.GroupID[i] = g calls set_GroupID(i, g).
        public AxisVMIndexedProperty<int, int> GroupID => new AxisVMIndexedProperty<int, int>(obj.get_GroupID, obj.set_GroupID);

        public AxisVMIndexedProperty<int, int> LoadCount => new AxisVMIndexedProperty<int, int>(obj.get_LoadCount);

        public AxisVMIndexedProperty<int, int> SeismicGroupID => new AxisVMIndexedProperty<int, int>(obj.get_SeismicGroupID);
    }

    extension(IAxisVMLoadCombinations obj)
    {
        public AxisVMIndexedProperty<int, int> IndexOfUID => new AxisVMIndexedProperty<int, int>(obj.get_IndexOfUID);
    }

    extension(IAxisVMLoadPanels obj)
    {
        public AxisVMIndexedProperty<int, int> UID => new AxisVMIndexedProperty<int, int>(obj.get_UID);
    }

    extension(IAxisVMLinkElements obj)
    {
        public AxisVMIndexedProperty<int, ELongBoolean> Selected => new AxisVMIndexedProperty<int, ELongBoolean>(obj.get_Selected, obj.set_Selected);

        // LinkElementType is read-only and returns the ELinkElementType of the element at the
        // given index.
        public AxisVMIndexedProperty<int, ELinkElementType> LinkElementType => new AxisVMIndexedProperty<int, ELinkElementType>(obj.get_LinkElementType);
    }

    extension(IAxisVMNodalSupports obj)
    {
        public AxisVMIndexedProperty<int, ELongBoolean> Selected => new AxisVMIndexedProperty<int, ELongBoolean>(obj.get_Selected, obj.set_Selected);
    }

    extension(IAxisVMNodesSupports obj)
    {
        public AxisVMIndexedProperty<int, ELongBoolean> Selected => new AxisVMIndexedProperty<int, ELongBoolean>(obj.get_Selected, obj.set_Selected);
    }

    extension(IAxisVMLineSupports obj)
    {
        public AxisVMIndexedProperty<int, ELongBoolean> Selected => new AxisVMIndexedProperty<int, ELongBoolean>(obj.get_Selected, obj.set_Selected);
    }

    extension(IAxisVMSurfaceSupports obj)
    {
        public AxisVMIndexedProperty<int, ELongBoolean> Selected => new AxisVMIndexedProperty<int, ELongBoolean>(obj.get_Selected, obj.set_Selected);
    }

    extension(IAxisVMDomainSupports obj)
    {
        public AxisVMIndexedProperty<int, ELongBoolean> Selected => new AxisVMIndexedProperty<int, ELongBoolean>(obj.get_Selected, obj.set_Selected);
    }

    extension(IAxisVMMembersSupports obj)
    {
        public AxisVMIndexedProperty<int, ELongBoolean> Selected => new AxisVMIndexedProperty<int, ELongBoolean>(obj.get_Selected, obj.set_Selected);
    }

    extension(IAxisVMEdgeConnections obj)
    {
        public AxisVMIndexedProperty<int, ELongBoolean> Selected => new AxisVMIndexedProperty<int, ELongBoolean>(obj.get_Selected, obj.set_Selected);
    }

    extension(IAxisVMReferences obj)
    {
        public AxisVMIndexedProperty<int, ELongBoolean> Selected => new AxisVMIndexedProperty<int, ELongBoolean>(obj.get_Selected, obj.set_Selected);
    }

    extension(IAxisVMSteelDesignMembers obj)
    {
        public AxisVMIndexedProperty<int, ELongBoolean> Selected => new AxisVMIndexedProperty<int, ELongBoolean>(obj.get_Selected, obj.set_Selected);
    }

    extension(IAxisVMTimberDesignMembers obj)
    {
        public AxisVMIndexedProperty<int, ELongBoolean> Selected => new AxisVMIndexedProperty<int, ELongBoolean>(obj.get_Selected, obj.set_Selected);
    }

    extension(IAxisVMSpringParams obj)
    {
        public AxisVMIndexedProperty<int, int> UID => new AxisVMIndexedProperty<int, int>(obj.get_UID);

        // Item over spring parameters follows the same lambda pattern as lines and domains, so
        // x.Item[i] equals x[i].
        public AxisVMIndexedProperty<int, AxisVMSpringParam> Item => new AxisVMIndexedProperty<int, AxisVMSpringParam>(i => obj[i]);
    }

    extension(IAxisVMXLAMpanels obj)
    {
        public AxisVMIndexedProperty<int, string> Name => new AxisVMIndexedProperty<int, string>(obj.get_Name);
    }

    extension(IAxisVMCustomParts obj)
    {
        public AxisVMIndexedProperty<int, int> IndexOfUID => new AxisVMIndexedProperty<int, int>(obj.get_IndexOfUID);
    }

    extension(IAxisVMCustomPartFolder obj)
    {
        // SubFolder is indexed on a single folder, not on a collection, and returns a folder. It
        // is read-only.
        public AxisVMIndexedProperty<int, AxisVMCustomPartFolder> SubFolder => new AxisVMIndexedProperty<int, AxisVMCustomPartFolder>(obj.get_SubFolder);
    }

    extension(IAxisVMCrossSectionOptimization obj)
    {
        // GroupName and OptimizationType are both read-only and both take an int index.
        public AxisVMIndexedProperty<int, string> GroupName => new AxisVMIndexedProperty<int, string>(obj.get_GroupName);

        public AxisVMIndexedProperty<int, ECrossSectionOptimizationType> OptimizationType => new AxisVMIndexedProperty<int, ECrossSectionOptimizationType>(obj.get_OptimizationType);
    }

    /// <summary>
    /// These static methods allow the spelling x.get_Item(i) for six collections. Each simply
    /// returns obj[Index], so it behaves exactly like the default indexer, including on an index
    /// that is out of range.
    /// </summary>
    public static AxisVMLine get_Item(this IAxisVMLines obj, int Index) => obj[Index];

    public static AxisVMMember get_Item(this IAxisVMMembers obj, int Index) => obj[Index];

    public static AxisVMDomain get_Item(this IAxisVMDomains obj, int Index) => obj[Index];

    public static AxisVMCrossSection get_Item(this IAxisVMCrossSections obj, int Index) => obj[Index];

    /// <summary>
    /// Materials and surfaces get get_Item but no Item property, so for them x.get_Item(i) compiles
    /// while x.Item[i] does not.
    /// </summary>
    public static AxisVMMaterial get_Item(this IAxisVMMaterials obj, int Index) => obj[Index];

    public static AxisVMSurface get_Item(this IAxisVMSurfaces obj, int Index) => obj[Index];
}
