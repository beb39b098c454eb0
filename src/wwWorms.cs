/*
 * Holds the target tables for the worms unit and initializes the units it depends on.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl.Math;
using Borland.Vcl.Types;
using wwClasses;
using wwTypes;
using wwUtils;
using static wwTypes.Unit;
using static wwUtils.Unit;
using static wwClasses.Unit;

namespace wwWorms;
public class Unit
{
    /// <summary>
    /// Two variety numbers, 0 and 1, matching the two entries of each table below.
    /// </summary>
    internal static readonly int[] TargetsVarieties;
    internal static readonly string[] TargetName;
    internal static readonly int[] TargetPower;

    static Unit()
    {
        // The tables are filled before the dependency units are initialized, so a unit that
        // reaches back here during that chain, as wwMinds does, finds them set.
        TargetsVarieties = new int[] { 0, 1 };

        // Parallel to TargetPower: variety 0 pairs "Apple" with 5, and variety 1 pairs "Orange"
        // with 3.
        TargetName = new string[] { "Apple", "Orange" };

        TargetPower = new int[] { 5, 3 };

        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Types.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(wwClasses.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(wwTypes.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(wwMinds.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Math.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(wwUtils.Unit).TypeHandle);
        wwWorms();
    }

    public static void wwWorms()
    {
    }
}
