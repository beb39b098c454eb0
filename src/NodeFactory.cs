/*
 * Supplies a root factory object for TwwNode with no parent link. Its CreateInstance passes a
 * position, a start point and a finish point straight to the TwwNode constructor and returns a new
 * node on each call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Types;
using static wwStarMind.Unit;

namespace wwStarMind;
public partial class TwwNode
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class NodeFactory : Borland.Delphi.System.TClass
    {
        public static NodeFactory Instance;
        public NodeFactory()
        {
            FInstanceTypeHandle = typeof(TwwNode).TypeHandle;
        }
        static NodeFactory()
        {
            Instance = new NodeFactory();
            RuntimeHelpers.RunClassConstructor(typeof(TwwNode).TypeHandle);
        }
        public virtual object CreateInstance(TPoint aPosition, TPoint aStart, TPoint aFinish)
        {
            return new TwwNode(aPosition, aStart, aFinish);
        }
    }
}
