/*
 * Declares the enums shared by the worm code: movement directions and their set form, body-segment
 * shapes, entity kinds and the preferred axis. It also has a type initializer that forces the
 * listed units' static constructors to run.
 */
using Borland.Delphi.System;
using Borland.Vcl.Graphics;
using Borland.Vcl.Math;
using Borland.Vcl.Messages;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Types;
using Borland.Vcl.Windows;
using System;
using System.Runtime.CompilerServices;
using wwClasses;
using wwUtils;
using static wwClasses.Unit;
using static wwUtils.Unit;

namespace wwTypes;

/// <summary>
/// Ordinals index wwUtils.AddPoint, and the four moves dtLeft..dtDown are contiguous, which
/// FindDir's direction loop relies on.
/// </summary>
public enum TDirection : byte
{
    dtNone = 0,
    dtStop = 1,
    dtLeft = 2,
    dtUp = 3,
    dtRight = 4,
    dtDown = 5,
}

/// <summary>
/// Each flag equals 1 &lt;&lt; the matching TDirection ordinal, e.g. dtUp 3 gives 8, so code can
/// clear a direction with ~(1 &lt;&lt; (byte)dir).
/// </summary>
[
Borland.Delphi.System.TSetElementTypeAttribute(typeof(TDirection))]
[Flags]
[Serializable]
public enum TDirections : byte
{
    dtNone = 1,
    dtStop = 2,
    dtLeft = 4,
    dtUp = 8,
    dtRight = 16,
    dtDown = 32,
}

/// <summary>
/// Segment shapes returned by wwUtils.BodySegment.
/// </summary>
public enum TCurve : byte
{
    ctNone = 0,
    ctUp = 1,
    ctDown = 2,
    ctLeft = 3,
    ctRight = 4,
    ctLeftUp = 5,
    ctLeftDown = 6,
    ctRightUp = 7,
    ctRightDown = 8,
}

public enum TwwEntity : byte
{
    weLive = 0,
    weNotLive = 1,
}

/// <summary>
/// Set form of TwwEntity: each flag is 1 &lt;&lt; its ordinal.
/// </summary>
[
Borland.Delphi.System.TSetElementTypeAttribute(typeof(TwwEntity))]
[Flags]
[Serializable]
public enum TwwEntities : byte
{
    weLive = 1,
    weNotLive = 2,
}

/// <summary>
/// Selects which axis CalcDir keeps when the target differs on both axes.
/// </summary>
public enum TwwFavoriteType : byte
{
    ftVertical = 0,
    ftHorizontal = 1,
}

public class Unit
{

    static Unit()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Graphics.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Math.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Messages.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Types.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(wwClasses.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(wwUtils.Unit).TypeHandle);
        wwTypes();
    }

    public static void wwTypes()
    {
    }
}
