/*
 * Builds TwwTarget objects through a factory parented on the thing factory. It adds a
 * CreateInstance overload that takes only the world, passes it to the constructor and returns a
 * new target on each call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Math;
using wwClasses;
using wwTypes;
using wwUtils;
using static wwClasses.Unit;
using static wwTypes.Unit;
using static wwUtils.Unit;
using static wwWorms.Unit;

namespace wwWorms;
public partial class TwwTarget : wwClasses.TwwThing
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class TargetFactory : wwClasses.TwwThing.ThingClass
    {
        public static new TargetFactory Instance;
        public TargetFactory()
        {
            FInstanceTypeHandle = typeof(TwwTarget).TypeHandle;
            FClassParent = wwClasses.TwwThing.ThingClass.Instance;
        }
        static TargetFactory()
        {
            Instance = new TargetFactory();
            RuntimeHelpers.RunClassConstructor(typeof(TwwTarget).TypeHandle);
        }
        public virtual object CreateInstance(TwwWorld aWorld)
        {
            // The target gets no length argument, unlike the thing factory's overload.
            return new TwwTarget(aWorld);
        }
    }
}
