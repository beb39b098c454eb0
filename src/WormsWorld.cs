/*
 * Provides the factory for TWormsField, a world type, and the unit initializer for this part of
 * the program. The factory is parented on the base world factory and overrides its bounds-taking
 * CreateInstance, so code holding a WorldFactory builds a field. The unit's static constructor
 * initializes the units it depends on, including every mind unit, before calling its own
 * initialization routine.
 */
using Borland.Delphi.System;
using Borland.Vcl.Forms;
using Borland.Vcl.Math;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Types;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using wwClasses;
using wwMinds;
using wwTypes;
using wwUtils;
using static wwTypes.Unit;
using static wwWorms.Unit;
using static wwDummyMind.Unit;
using static wwMinds.Unit;
using static wwStarMind.Unit;
using static wwSimpleMind.Unit;
using static wwVelvavelMinds.Unit;

namespace WormsWorld;

public partial class TWormsField : wwClasses.TwwWorld
{
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class WormsFieldFactory : wwClasses.TwwWorld.WorldFactory
    {
        public static new WormsFieldFactory Instance;
        public WormsFieldFactory()
        {
            FInstanceTypeHandle = typeof(TWormsField).TypeHandle;
            // Reading the base world factory's Instance runs its static setup first, so the parent
            // is already built.
            FClassParent = wwClasses.TwwWorld.WorldFactory.Instance;
        }
        static WormsFieldFactory()
        {
            Instance = new WormsFieldFactory();
            RuntimeHelpers.RunClassConstructor(typeof(TWormsField).TypeHandle);
        }
        /// <summary>
        /// The bounds rectangle goes to the constructor as given.
        /// </summary>
        public override object CreateInstance(TRect aBounds)
        {
            return new TWormsField(aBounds);
        }
    }
}

public class Unit
{
    /// <summary>
    /// Several of these units also initialize this one. The runtime does not re-enter a type
    /// initializer that is already running on the same thread, so such a call returns at once, and
    /// the order here matters.
    /// </summary>
    static Unit()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Types.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(wwClasses.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(wwWorms.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(wwMinds.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Forms.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(wwDummyMind.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(wwUtils.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(wwSimpleMind.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(wwVelvavelMinds.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(wwStarMind.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
        WormsWorld();
    }

    public static void WormsWorld()
    {
    }
}
