/*
 * Initializes the runtime, system, class and variant units in that order, then runs this unit's
 * own routine.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi.System;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Variants;

namespace Borland.Vcl.XPMan;
public class Unit
{
    static Unit()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Variants.Unit).TypeHandle);
        XPMan();
    }

    public static void XPMan()
    {
    }
}
