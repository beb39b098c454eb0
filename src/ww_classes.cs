/*
 * Models a moving, segmented object on a world grid. TwwThing keeps an ordered list of TwwPoint
 * cells, with index 0 as the head and the last index as the tail. Each Update call ages the thing
 * and runs the overridable Think hook. Move then shifts every cell one place toward the head and
 * advances the head one step; if the new cell is outside the world or occupied and Eat refuses it,
 * the thing is marked dead instead. After each successful move, CorrectSegments rewrites every
 * point's Value from the positions of its neighbours.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Vcl.Contnrs;
using Borland.Vcl.Types;
using wwTypes;

using Borland.Delphi.System;

#endregion

namespace wwClasses
{
    public partial class TwwThing : IDisposable
    {
        /// <summary>
        /// Body cells in order: index 0 is the head and the last index is the tail. The list holds
        /// TwwPoint objects and is released in Dispose.
        /// </summary>
        internal TObjectList f_Points;
        internal bool f_IsDead;
        internal string f_Caption;
        internal wwTypes.TDirection f_Direction;
        internal wwTypes.TwwEntity f_Entity;
        internal int FVariety;
        internal TwwWorld FWorld;
        internal int FAge;
        internal int FAbsoluteIndex;
        protected internal bool Disposed_;

        /// <summary>
        /// Returns null when the body has no points, so callers of Head must handle an empty body.
        /// </summary>
        internal TwwPoint GetHead()
        {
            if ((Length > 0)) return GetPoint(0);
            else return null;
        }

        internal bool GetIsLive()
        {
            return !(IsDead);
        }

        internal int GetLength()
        {
            return this.f_Points.Count;
        }

        /// <summary>
        /// InRange includes both ends, so valid indices run from 0 to Length-1. Any other index,
        /// including every index on an empty body, yields null rather than throwing.
        /// </summary>
        internal TwwPoint GetPoint(int Index)
        {
            if (Borland.Vcl.Math.Unit.InRange(Index, 0, (Length - 1)))
                return (f_Points[Index] as TwwPoint);
            else return null;
        }

        internal TwwPoint GetTail()
        {
            if ((Length > 0)) return GetPoint((Length - 1));
            else return null;
        }

        internal void SetIsDead(bool Value)
        {
            f_IsDead = Value;
        }

        internal void SetIsLive(bool Value)
        {
            IsDead = !(Value);
        }

        /// <summary>
        /// Rebuilds the body from scratch. All points are discarded, then Enlarge adds Value new
        /// ones, so every previous position is lost. A value of zero leaves the body empty.
        /// </summary>
        internal void SetLength(int Value)
        {
            f_Points.Clear();
            Enlarge(Value);
        }

        /// <summary>
        /// Sets each point's Value from the shape of the body: the head from Direction, each inner
        /// point from the bend formed by its two neighbours, and the tail from the direction
        /// leading to the point before it. Head is read unconditionally, so the body must hold at
        /// least one point.
        /// </summary>
        protected internal virtual void CorrectSegments()
        {
            int i;
            switch (Direction)
            {
                case wwTypes.TDirection.dtUp : 
                    i = 6;
                    break;
                case wwTypes.TDirection.dtDown : 
                    i = 3;
                    break;
                case wwTypes.TDirection.dtLeft : 
                    i = 5;
                    break;
                case wwTypes.TDirection.dtRight : 
                    i = 4;
                    break;
                // When the thing is stopped or has no heading, the head keeps its current Value.
                default :   // dtStop, dtNone
                    i = Head.Value;
                    break;
                };
            Head.Value = i;
            // Inner points exist only when the body has three or more cells. With Length 3 the
            // loop visits only index 1, with points 2 and 0 on either side of it.
            if ((Length > 2))
            {
                for (int idx1 = 1; idx1 <= Length - 2; idx1++)
                {
                    switch (wwUtils.Unit.BodySegment(GetPoint((idx1 + 1)).Position, GetPoint((idx1 - 1)).Position, GetPoint(idx1).Position))
                    {
                        case wwTypes.TCurve.ctUp:
                        case wwTypes.TCurve.ctDown : 
                            i = 1;
                            break;
                        case wwTypes.TCurve.ctLeft:
                        case wwTypes.TCurve.ctRight : 
                            i = 2;
                            break;
                        case wwTypes.TCurve.ctLeftUp : 
                            i = 9;
                            break;
                        case wwTypes.TCurve.ctLeftDown : 
                            i = 7;
                            break;
                        case wwTypes.TCurve.ctRightUp : 
                            i = 10;
                            break;
                        case wwTypes.TCurve.ctRightDown : 
                            i = 8;
                            break;
                        // When no bend is detected, the segment's Value is left unchanged.
                        default :   // ctNone
                            i = GetPoint(idx1).Value;
                            break;
                    };
                    GetPoint(idx1).Value = i;
                }
            };
            // In a one-cell body the head is also the tail, so returning here keeps the head Value
            // that was just set.
            if ((Length < 2)) return;
            // Takes the direction from the tail toward the cell before it, passing ftVertical as
            // the favourite type to CalcDir.
            switch (wwUtils.Unit.CalcDir(GetPoint((Length - 1)).Position, GetPoint(((Length - 1) - 1)).Position, wwTypes.TwwFavoriteType.ftVertical))
            {
                case wwTypes.TDirection.dtUp : 
                    i = 14;
                    break;
                case wwTypes.TDirection.dtDown : 
                    i = 11;
                    break;
                case wwTypes.TDirection.dtLeft : 
                    i = 13;
                    break;
                case wwTypes.TDirection.dtRight : 
                    i = 12;
                    break;
                default :   // dtNone, dtStop
                    i = Tail.Value;
                    break;
            };
            Tail.Value = i;
        }

        /// <summary>
        /// Does nothing for a dead thing or one whose Direction is dtNone. A Direction of dtStop
        /// hands control to WhileStop instead of moving.
        /// </summary>
        protected internal void Move()
        {
            if (IsLive && (Direction != wwTypes.TDirection.dtNone))
            {
                if (Direction == wwTypes.TDirection.dtStop) WhileStop();
                else
                {
                    Borland.Vcl.Types.TPoint p;
                    p = wwUtils.Unit.MovePoint(Head.Position, Direction);
                    // The step succeeds when the new cell lies inside the world and is either free
                    // of both live and non-live entities or accepted by Eat. Otherwise the thing
                    // dies where it stands without moving.
                    if (World.IsLegal(p) && (IsFree(p, (wwTypes.TwwEntities.weLive | wwTypes.TwwEntities.weNotLive)) || Eat(p)))
                    {
                        // The shift runs from the tail toward the head, so each cell copies its
                        // predecessor before that predecessor moves. Example: with head A, then B
                        // and C, and new cell P, C takes B, B takes A, then the head takes P. The
                        // old tail cell is vacated and the length stays the same.
                        for (int idx0 = Length - 1; idx0 >= 1; idx0--)
                            GetPoint(idx0).Position = GetPoint((idx0 - 1)).Position;
                        Head.Position = p;
                        CorrectSegments();
                    }
                    else Die();
                }
            }
        }

        protected internal virtual void WhileStop()
        {
        }

        /// <summary>
        /// Minimum body length. Enlarge marks the thing dead when shrinking reaches it, and
        /// Ressurect resets the body to it.
        /// </summary>
        protected internal virtual int GetDefaultLength()
        {
            return 1;
        }

        protected internal virtual void Think()
        {
        }

        /// <summary>
        /// New things start as weNotLive. Each point Enlarge creates after the first copies the
        /// current tail position, so the body begins stacked on one cell.
        /// </summary>
        public TwwThing(TwwWorld aWorld, int aLength)
        {

            World = aWorld;
            f_Points = new TObjectList();
            f_Caption = "";
            Enlarge(aLength);
            Entity = TwwEntity.weNotLive;
        }

        /// <summary>
        /// Disposed_ makes repeated calls harmless. Only the point list is released here.
        /// </summary>
        public virtual void Dispose()
        {
            if ((!(Disposed_)))
            {
                f_Points.Free();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// A positive aDelta appends that many points at the tail's position, so the added length
        /// shows only as later moves pull the body apart. A negative aDelta removes points from the
        /// tail one at a time and stops early, marking the thing dead, once Length is at or below
        /// DefaultLength. Example: with Length 5 and DefaultLength 1, aDelta -3 removes three and
        /// leaves the thing alive at 2, while -4 removes four and dies at 1. Zero does nothing.
        /// </summary>
        public void Enlarge(int aDelta)
        {
            TwwPoint t;
            int i;
            if ((aDelta > 0))
            {
                for (i = 1; i <= aDelta; ++i)
                {
                    t = new TwwPoint();
                    if ((Length > 0))
                        t.Position = Tail.Position;
                    f_Points.Add(t);
                }
            }
            else
            {
                if ((aDelta < 0))
                {
                    i = 0;
                    while (!(i == System.Math.Abs(aDelta)))
                    {
                        f_Points.Delete((f_Points.Count - 1));
                        i++;
                        if (Length <= DefaultLength)
                        {
                            Die();
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True when any body cell sits on aPoint. Always false once the thing is dead, because
        /// PointIndex skips dead things.
        /// </summary>
        public bool IsMe(TPoint aPoint)
        {
            return !(PointIndex(aPoint) == (-1));
        }

        /// <summary>
        /// One tick of the simulation. Age is counted first so Think sees the new age, then Move
        /// acts on whatever Direction is set at that point.
        /// </summary>
        public virtual void Update()
        {
            FAge++;
            Think();
            Move();
        }

        public virtual void Die()
        {
            IsDead = true;
        }

        /// <summary>
        /// By default the thing may enter a cell only if it is free of live entities. Move consults
        /// this only after the stricter free test has failed.
        /// </summary>
        public virtual bool Eat(TPoint aPOint)
        {
            return IsFree(aPOint, TwwEntities.weLive);
        }

        public bool IsFree(TPoint aPOint, TwwEntities aWhat = TwwEntities.weLive)
        {
            return World.IsFree(aPOint, aWhat);
        }

        public bool IsBusy(TPoint aPOint)
        {
            return World.IsBusy(aPOint, TwwEntities.weLive);
        }

        /// <summary>
        /// Revives the thing: it resets the age, clears the dead flag, picks random cells until one
        /// is free of live entities, rebuilds the body at DefaultLength and places the head on that
        /// cell. Random(n) yields 0 to n-1, so X falls in 5 to Size.Right-1 and Y in 1 to
        /// Size.Bottom-2. For example, a Right of 40 gives X from 5 to 39.
        /// </summary>
        public virtual void Ressurect()
        {
            TPoint p;
            FAge = 0;
            IsLive = true;
            do
            {
                p.X = ((Borland.Delphi.System.Unit.Random((World.Size.Right - 5)) + 5));
                p.Y = ((Borland.Delphi.System.Unit.Random((World.Size.Bottom - 2)) + 1));
            }
            while (!IsFree(p, wwTypes.TwwEntities.weLive));
            Length = DefaultLength;
            Head.Position = p;
        }

        /// <summary>
        /// Scans from tail to head and returns the first match. When cells overlap, this is the
        /// highest index holding aPoint. Returns -1 when nothing matches or the thing is dead.
        /// </summary>
        public int PointIndex(TPoint aPoint)
        {
            int result;
            result = -1;
            if (IsLive)
            {
                for (int idx1 = Length - 1; idx1 >= 0; idx1--)
                {
                    if (wwUtils.Unit.Equal(GetPoint(idx1).Position, aPoint))
                    {
                        result = idx1;
                        break;
                    }
                }
            };
            return result;
        }

        /// <summary>
        /// Appends a cell at an explicit position behind the tail, unlike Enlarge, which copies the
        /// tail's position. Value is left at its default.
        /// </summary>
        public void AddPoint(TPoint aPoint)
        {
            TwwPoint p;
            p = new TwwPoint();
            p.Position = aPoint;
            f_Points.Add(p);
        }

        [Browsable(false)]
        public string Caption
        {
            get { return f_Caption; }
            set { f_Caption = value; }
        }

        [Browsable(false)]
        public int DefaultLength
        {
            get { return GetDefaultLength(); }
        }

        [Browsable(false)]
        public TwwPoint Head
        {
            get { return GetHead(); }
        }

        [Browsable(false)]
        public TwwPoint Tail
        {
            get { return GetTail(); }
        }

        [Browsable(false)]
        public int Length
        {
            get { return GetLength(); }
            set { SetLength(value); }
        }

        /// <summary>
        /// Exposed under the name Points. Out-of-range indices return null through GetPoint.
        /// </summary>
        [Browsable(false), IndexerName("Points")]
        public TwwPoint this[int Index]
        {
            get { return GetPoint(Index); }
        }

        [Browsable(false)]
        public bool IsDead
        {
            get { return f_IsDead; }
            set { SetIsDead(value); }
        }

        [Browsable(false)]
        public bool IsLive
        {
            get { return GetIsLive(); }
            set { SetIsLive(value); }
        }

        [Browsable(false)]
        public wwTypes.TwwEntity Entity
        {
            get { return f_Entity; }
            set { f_Entity = value; }
        }

        [Browsable(false)]
        public wwTypes.TDirection Direction
        {
            get { return f_Direction; }
            set { f_Direction = value; }
        }

        [Browsable(false)]
        public int Variety
        {
            get { return FVariety; }
            set { FVariety = value; }
        }

        [Browsable(false)]
        public TwwWorld World
        {
            get { return FWorld; }
            set { FWorld = value; }
        }

        [Browsable(false)]
        public int Age
        {
            get { return FAge; }
        }

        [Browsable(false)]
        public int AbsoluteIndex
        {
            get { return FAbsoluteIndex; }
        }

        /// <summary>
        /// These static helpers forward class-level queries for a ThingClass reference to
        /// TObjectHelper.
        /// </summary>
        static public string ClassName(ThingClass Self)
        {
            return Borland.Delphi.System.TObjectHelper.ClassName(Self);
        }

        static public bool ClassNameIs(ThingClass Self, string Name)
        {
            return Borland.Delphi.System.TObjectHelper.ClassNameIs(Self, Name);
        }

        static public TClass ClassParent(ThingClass Self)
        {
            return Borland.Delphi.System.TObjectHelper.ClassParent(Self);
        }

        static public Type ClassInfo(ThingClass Self)
        {
            return Borland.Delphi.System.TObjectHelper.ClassInfo(Self);
        }

        static public bool InheritsFrom(ThingClass Self, TClass AClass)
        {
            return Borland.Delphi.System.TObjectHelper.InheritsFrom(Self, AClass);
        }

        static public System.Reflection.MemberInfo MethodAddress(ThingClass Self, string AName)
        {
            return Borland.Delphi.System.TObjectHelper.MethodAddress(Self, AName);
        }

        static public string MethodName(ThingClass Self, System.Reflection.MemberInfo ACode)
        {
            return Borland.Delphi.System.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress(string AName)
        {
            return Borland.Delphi.System.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// Forces the wwClasses.Unit type initializer to run before this class is first used.
        /// </summary>
        static TwwThing()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(wwClasses.Unit).TypeHandle);

        }
    }

    public partial class TwwPoint
    {
        /// <summary>
        /// Grid cell of this segment. Move copies it between neighbouring segments, and MoveTo
        /// shifts it in place.
        /// </summary>
        public TPoint Position;
        /// <summary>
        /// Segment code that CorrectSegments writes from the shape of the body.
        /// </summary>
        public int Value;

        /// <summary>
        /// These static helpers forward class-level queries for a PointClass reference to
        /// TObjectHelper.
        /// </summary>
        static public string ClassName(PointClass Self)
        {
            return Borland.Delphi.System.TObjectHelper.ClassName(Self);
        }

        static public bool ClassNameIs(PointClass Self, string Name)
        {
            return Borland.Delphi.System.TObjectHelper.ClassNameIs(Self, Name);
        }

        static public TClass ClassParent(PointClass Self)
        {
            return Borland.Delphi.System.TObjectHelper.ClassParent(Self);
        }

        static public Type ClassInfo(PointClass Self)
        {
            return Borland.Delphi.System.TObjectHelper.ClassInfo(Self);
        }

        static public bool InheritsFrom(PointClass Self, TClass AClass)
        {
            return Borland.Delphi.System.TObjectHelper.InheritsFrom(Self, AClass);
        }

        static public System.Reflection.MemberInfo MethodAddress(PointClass Self, string AName)
        {
            return Borland.Delphi.System.TObjectHelper.MethodAddress(Self, AName);
        }

        static public string MethodName(PointClass Self, System.Reflection.MemberInfo ACode)
        {
            return Borland.Delphi.System.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress(string AName)
        {
            return Borland.Delphi.System.TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Shifts Position one step in aDirection by reference, with no legality or occupancy
        /// check.
        /// </summary>
        public void MoveTo(wwTypes.TDirection aDirection)
        {
            wwUtils.Unit.IncPoint(ref Position, aDirection);
        }
        static TwwPoint()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(wwClasses.Unit).TypeHandle);

        }
    }
}
