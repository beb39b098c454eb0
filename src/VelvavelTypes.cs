/*
 * Plain data holders: one new head point, a byte depth with an array of head points, and a head
 * point with a direction and its worm. MindDirections is a flag set that gives each direction,
 * stop and none its own bit.
 */
using System;
using System.Runtime.InteropServices;

namespace wwVelvavelMinds
{
    [StructLayout(LayoutKind.Auto)]
    internal struct HeadMove
    {
        public Borland.Vcl.Types.TPoint NewHead;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct PathState
    {
        public byte Depth;
        public Borland.Vcl.Types.TPoint[] NewHead;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct MoveDecision
    {
        public Borland.Vcl.Types.TPoint NewHead;
        public wwTypes.TDirection NewDir;
        public wwWorms.TwwWorm Worm;
    }

    [Serializable]
    [Borland.Delphi.System.TSetElementTypeAttribute(typeof(wwTypes.TDirection))]
    [Flags]
    internal enum MindDirections : byte
    {
        dtNone = 1,
        dtStop = 2,
        dtLeft = 4,
        dtUp = 8,
        dtRight = 16,
        dtDown = 32,
    }
}
