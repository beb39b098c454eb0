/*
 * Provides the factory for TwwNodeList, parented on the object-list factory. Both inherited
 * creation overloads are overridden, so either one yields a TwwNodeList rather than a plain
 * TObjectList.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static wwClasses.Unit;
using static wwMinds.Unit;
using static wwStarMind.Unit;

namespace wwStarMind;
public partial class TwwNodeList : Borland.Vcl.Contnrs.TObjectList
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class NodeListFactory : Borland.Vcl.Contnrs.TObjectList.ObjectListFactory
    {
        public static new NodeListFactory Instance;
        public NodeListFactory()
        {
            FInstanceTypeHandle = typeof(TwwNodeList).TypeHandle;
            FClassParent = Borland.Vcl.Contnrs.TObjectList.ObjectListFactory.Instance;
        }
        static NodeListFactory()
        {
            Instance = new NodeListFactory();
            RuntimeHelpers.RunClassConstructor(typeof(TwwNodeList).TypeHandle);
        }
        public override object CreateInstance()
        {
            return new TwwNodeList();
        }
        /// <summary>
        /// Passes the ownership flag through unchanged; in a TObjectList this flag decides whether
        /// removed or cleared items are freed.
        /// </summary>
        public override object CreateInstance(bool AOwnsObjects)
        {
            return new TwwNodeList(AOwnsObjects);
        }
	}
}
