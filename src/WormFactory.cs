/*
 * Provides the factory for TwwWorm, parented on the thing factory. Its added CreateInstance
 * overload takes the world, the mind center and a variety number, hands all three to the worm
 * constructor, and returns a new worm on each call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Math;
using Borland.Vcl.Types;
using wwClasses;
using wwMinds;
using wwTypes;
using wwUtils;
using static wwClasses.Unit;
using static wwMinds.Unit;
using static wwTypes.Unit;
using static wwUtils.Unit;
using static wwWorms.Unit;

namespace wwWorms;
public partial class TwwWorm : TwwThing
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class WormFactory : wwClasses.TwwThing.ThingClass
    {
        public static new WormFactory Instance;
        public WormFactory()
        {
            FInstanceTypeHandle = typeof(TwwWorm).TypeHandle;
            FClassParent = wwClasses.TwwThing.ThingClass.Instance;
        }
        static WormFactory()
        {
            Instance = new WormFactory();
            RuntimeHelpers.RunClassConstructor(typeof(TwwWorm).TypeHandle);
        }
        /// <summary>
        /// Arguments are passed on as given, with no checks here, so null or out-of-range values
        /// reach the constructor unchanged.
        /// </summary>
        public virtual object CreateInstance(TwwWorld aWorld, TwwMindCenter aMindCenter, int aVariety)
        {
            return new TwwWorm(aWorld, aMindCenter, aVariety);
        }
    }
}
