/*
 * Provides the factory for TwwSortedNodeList, derived from and parented on the node-list factory
 * so the parent chain follows the class chain. Both creation overloads are overridden again, so a
 * NodeListFactory reference holding this factory yields sorted lists.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Types;
using static wwClasses.Unit;
using static wwMinds.Unit;
using static wwStarMind.Unit;

namespace wwStarMind;
public partial class TwwSortedNodeList : TwwNodeList
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class SortedNodeListFactory : TwwNodeList.NodeListFactory
    {
        public static new SortedNodeListFactory Instance;
        public SortedNodeListFactory()
        {
            FInstanceTypeHandle = typeof(TwwSortedNodeList).TypeHandle;
            // Touching NodeListFactory.Instance runs that factory's static setup first.
            FClassParent = TwwNodeList.NodeListFactory.Instance;
        }
        static SortedNodeListFactory()
        {
            Instance = new SortedNodeListFactory();
            RuntimeHelpers.RunClassConstructor(typeof(TwwSortedNodeList).TypeHandle);
        }
        public override object CreateInstance()
        {
            return new TwwSortedNodeList();
        }
        public override object CreateInstance(bool AOwnsObjects)
        {
            return new TwwSortedNodeList(AOwnsObjects);
        }
    }
}
