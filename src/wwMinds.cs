/*
 * Holds a comparison routine for minds and the initializer for the minds unit. The initializer
 * sets up the units it depends on, including worlds and worms, before running its own routine.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.Contnrs;
using Borland.Vcl.IniFiles;
using Borland.Vcl.Math;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Types;
using wwClasses;
using wwTypes;
using wwUtils;
using static wwClasses.Unit;
using static wwWorms.Unit;

namespace wwMinds;
public class Unit
{
    /// <summary>
    /// Orders two minds by MaxThingLength using CompareValue, which gives -1, 0 or 1; with lengths
    /// 3 and 7 the result is -1, so as a sort comparer it puts the shorter first. Both items must
    /// be TwwMind, because the as cast yields null otherwise and reading the property then throws.
    /// </summary>
    internal static int CompareLength(object Item1, object Item2)
    {
        int Result = Borland.Vcl.Math.Unit.CompareValue((Item1 as TwwMind).MaxThingLength, (Item2 as TwwMind).MaxThingLength);
        return Result;
    }

    static Unit()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Types.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Contnrs.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.IniFiles.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(wwClasses.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(wwTypes.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Math.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(WormsWorld.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(wwWorms.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(wwUtils.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);

        wwMinds();
    }

    public static void wwMinds()
    {
    }
}
