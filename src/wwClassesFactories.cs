/*
 * Supplies factory objects for four core types: worlds, things, ideas and points. The world, thing
 * and point factories are roots with no parent. The ideas factory derives from and is parented on
 * the thing factory, matching TwwIdeas deriving from TwwThing. Each static constructor builds the
 * single Instance and runs the built type's static constructor, and each CreateInstance returns a
 * fresh object from the arguments it receives.
 */
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;
using Borland.Vcl.Math;
using Borland.Vcl.Types;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using wwTypes;
using wwUtils;
using static wwTypes.Unit;
using static wwUtils.Unit;

namespace wwClasses;

public partial class TwwWorld :
    IDisposable
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class WorldFactory : Borland.Delphi.System.TClass
    {
        /// <summary>
        /// Base world factory; subclass factories shadow this field with their own.
        /// </summary>
        public static WorldFactory Instance;
        public WorldFactory()
        {
            FInstanceTypeHandle = typeof(TwwWorld).TypeHandle;
        }

        static WorldFactory()
        {
            Instance = new WorldFactory();
            RuntimeHelpers.RunClassConstructor(typeof(TwwWorld).TypeHandle);
        }

        /// <summary>
        /// Virtual so that a subclass factory can return its own world type from the same bounds
        /// argument.
        /// </summary>
        public virtual object CreateInstance(TRect aBounds)
        {
            return new TwwWorld(aBounds);
        }
    }
}

public partial class TwwIdeas : TwwThing
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class IdeasFactory : TwwThing.ThingClass
    {
        public static new IdeasFactory Instance;
        public IdeasFactory()
        {
            FInstanceTypeHandle = typeof(TwwIdeas).TypeHandle;
            FClassParent = TwwThing.ThingClass.Instance;
        }
        static IdeasFactory()
        {
            Instance = new IdeasFactory();
            RuntimeHelpers.RunClassConstructor(typeof(TwwIdeas).TypeHandle);
        }
        /// <summary>
        /// Overrides the thing factory's overload, so a ThingClass reference holding this factory
        /// yields a TwwIdeas for the same world and length.
        /// </summary>
        public override object CreateInstance(TwwWorld aWorld, int aLength)
        {
            return new TwwIdeas(aWorld, aLength);
        }
    }
}
public partial class TwwThing :
    IDisposable
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class ThingClass : Borland.Delphi.System.TClass
    {
        public static ThingClass Instance;
        public ThingClass()
        {
            FInstanceTypeHandle = typeof(TwwThing).TypeHandle;
        }
        static ThingClass()
        {
            Instance = new ThingClass();
            RuntimeHelpers.RunClassConstructor(typeof(TwwThing).TypeHandle);
        }
        /// <summary>
        /// Base thing creation. The ideas factory overrides it, while the target and worm factories
        /// add their own overloads.
        /// </summary>
        public virtual object CreateInstance(TwwWorld aWorld, int aLength)
        {
            return new TwwThing(aWorld, aLength);
        }
    }
}

public partial class TwwPoint
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class PointClass : Borland.Delphi.System.TClass
    {
        public static PointClass Instance;
        public PointClass()
        {
            FInstanceTypeHandle = typeof(TwwPoint).TypeHandle;
        }
        static PointClass()
        {
            Instance = new PointClass();
            RuntimeHelpers.RunClassConstructor(typeof(TwwPoint).TypeHandle);
        }

        public virtual object CreateInstance()
        {
            return new TwwPoint();
        }
    }
}
