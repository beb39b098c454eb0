/*
 * Defines the root factory object for TwwMind, where every mind factory's parent chain starts. It
 * sets no parent, and its CreateInstance always throws, so only subclass factories that override
 * it can produce minds.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using wwTypes;
using static wwClasses.Unit;
using static wwMinds.Unit;

namespace wwMinds;
public partial class TwwMind
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MindClass : Borland.Delphi.System.TClass
    {
        public static MindClass Instance;
        public MindClass()
        {
            FInstanceTypeHandle = typeof(TwwMind).TypeHandle;
        }
        static MindClass()
        {
            Instance = new MindClass();
            RuntimeHelpers.RunClassConstructor(typeof(TwwMind).TypeHandle);
        }
        public virtual object CreateInstance()
        {
            throw new MemberAccessException("TwwMind is abstract: create one of its minds");
        }
    }
}
