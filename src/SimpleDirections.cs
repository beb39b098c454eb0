/*
 * Defines a flag set over the six directions, with one bit each, so several directions combine in
 * one byte; for example, dtLeft with dtUp is 4 | 8 = 12.
 */
using System;
using Borland.Delphi.System;
using Borland.Vcl.Math;
using Borland.Vcl.Types;
using wwClasses;
using wwMinds;
using wwTypes;
using wwUtils;
using wwWorms;
using static wwClasses.Unit;
using static wwMinds.Unit;
using static wwTypes.Unit;
using static wwUtils.Unit;
using static wwWorms.Unit;

namespace wwSimpleMind;
[
Borland.Delphi.System.TSetElementTypeAttribute(typeof(wwTypes.TDirection))]
[Flags]
[Serializable]
internal enum SimpleDirections : byte
{
    dtNone = 1,
    dtStop = 2,
    dtLeft = 4,
    dtUp = 8,
    dtRight = 16,
    dtDown = 32,
}
