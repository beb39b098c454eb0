/*
 * Pairs a direction with a point as one small value type.
 */
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Types;

namespace wwStarMind;
[StructLayout(LayoutKind.Auto)]
internal struct StarStep
{
    public wwTypes.TDirection Result;
    public Borland.Vcl.Types.TPoint A;
}
