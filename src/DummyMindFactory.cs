/*
 * Provides the factory object for TDummyMind, used wherever a mind is created from a
 * TwwMind.MindClass reference. The CreateInstance override makes that base call return a new
 * TDummyMind instead of throwing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Contnrs;
using Borland.Vcl.IniFiles;
using Borland.Vcl.Math;
using Borland.Vcl.Types;
using wwClasses;
using wwTypes;
using wwUtils;
using static wwClasses.Unit;
using static wwMinds.Unit;
using static wwTypes.Unit;
using static wwUtils.Unit;
using static wwWorms.Unit;

namespace wwDummyMind
{
    public partial class TDummyMind : wwMinds.TwwMind
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class DummyMindFactory : wwMinds.TwwMind.MindClass
        {
            public static new DummyMindFactory Instance;
            public DummyMindFactory()
            {
                FInstanceTypeHandle = typeof(TDummyMind).TypeHandle;
                // Reading the base factory's static Instance runs that factory's static
                // constructor first, so the parent is set up before this factory records it.
                FClassParent = wwMinds.TwwMind.MindClass.Instance;
            }
            static DummyMindFactory()
            {
                Instance = new DummyMindFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TDummyMind).TypeHandle);
            }
            public override object CreateInstance()
            {
                return new TDummyMind();
            }
        }
    }
}
