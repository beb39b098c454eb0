/*
 * A worm and a target as things in the world. On resurrection the worm draws a random mind from
 * its mind center and delegates each turn's direction to it. It grows by a target's power when
 * eating it and shrinks, then dies, while stopped. Its body helpers ToHead, ToTail, ToNeck and
 * IsNeck let minds route around their own bodies. A target is resurrected as a random variety
 * whose caption and power come from lookup tables.
 */
namespace wwWorms
{
    using Borland.Vcl.Types;
    using Borland.Vcl.Math;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using wwClasses;
    using wwMinds;
    using wwTypes;
    using wwUtils;
    
    public partial class TwwWorm : TwwThing
    {
        /// <summary>
        /// Null until Ressurect draws a mind; while null, the worm reports dtNone and FindTarget
        /// does nothing.
        /// </summary>
        internal TwwMind f_Mind;
        internal TwwMindCenter f_MindCenter;
        internal TwwFavoriteType FFavorite;
        internal TwwThing FTarget;
        /// <summary>
        /// Counts WhileStop calls since Think last produced a direction other than dtStop.
        /// </summary>
        internal int FStopTurns;
        /// <summary>
        /// Targets eaten since the last Ressurect.
        /// </summary>
        internal int FTargetCount;
        internal void FindTarget()
        {
            if (this.f_Mind != null)
            {
                this.Target = this.f_Mind.FindTarget(this);
            }
        }

        protected internal int GetDefaultLenght()
        {
            return 5;
        }

        protected internal override int GetDefaultLength()
        {
            return 5;
        }

        protected internal override void Think()
        {
            if (this.f_Mind != null)
            {
                this.Direction = this.f_Mind.Think(this);
            }
            else
            {
                this.Direction = TDirection.dtNone;
            }
            // Any non-stop direction, including dtNone, resets the stop counter.
            if (this.Direction != TDirection.dtStop)
            {
                this.FStopTurns = 0;
            }
        }

        protected internal override void WhileStop()
        {
            // Each stopped turn costs five length units; the fourth call without a non-stop move
            // in between kills a living worm.
            this.Enlarge(-5);
            this.FStopTurns++;
            if (this.FStopTurns > 3 && this.IsLive)
            {
                this.Die();
            }
        }

        public TwwWorm(TwwWorld aWorld, TwwMindCenter aMindCenter, int aVariety) : 
                base(aWorld, 5)
        {
            this.Caption = "Worm";
            this.Entity = TwwEntity.weLive;
            this.f_MindCenter = aMindCenter;
            this.Variety = aVariety;
        }

        public override void Die()
        {
            base.Die();
            if (this.f_Mind != null)
            {
                this.f_Mind.PostMorten(this);
            }
        }

        public override bool Eat(TPoint aPOint)
        {
            TwwThing aThing;
            // Reaching the current target's head grows the worm by its Power, counts it, kills the
            // target and clears Target so a new one must be found.
            if (this.Target != null && wwUtils.Unit.Equal(aPOint, this.Target.Head.Position))
            {
                this.Enlarge((this.Target as TwwTarget).Power);
                this.FTargetCount++;
                this.Target.Die();
                this.Target = null;
                return true;
            }
            aThing = this.World.ThingAt(aPOint);
            if (aThing != null)
            {
                // Any other occupant blocks the move unless its Entity is weNotLive; an empty cell
                // is allowed.
                if (aThing.Entity != TwwEntity.weNotLive)
                {
                    return false;
                }
                return true;
            }
            return true;
        }

        public bool IsNeck(TPoint aPoint)
        {
            if (this.Length > 1)
            {
                if (this.IsMe(aPoint))
                {
                    // Only the second segment, index 1, counts as the neck.
                    if (wwUtils.Unit.Equal(this[1].Position, aPoint))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        public override void Ressurect()
        {
            int i;
            base.Ressurect();
            this.f_Mind = this.f_MindCenter.RandomMind();
            if (this.f_Mind != null)
            {
                this.Caption = this.f_Mind.EnglishCaption;
                this.Target = this.f_Mind.FindTarget(this);
            }
            this.Head.Value = 4;
            // Lays the body in a straight line to the left of the head. With Length 5, segments
            // 1..3 go to X-1..X-3, the loop leaves i at 4, and the tail goes to X-4.
            for (i = 1; i <= this.Length - 2; i++)
            {
                this[i].Position = this.Head.Position;
                this[i].Position.X = this.Head.Position.X - i;
                this[i].Value = 2;
            }
            this.Tail.Position = this.Head.Position;
            this.Tail.Position.X = this.Head.Position.X - i;
            this.Tail.Value = 12;
            this.FTargetCount = 0;
        }

        public TDirection ToHead(TPoint A)
        {
            int Index;
            TDirection Result;
            Result = TDirection.dtStop;
            Index = this.PointIndex(A);
            // Only body cells behind the head have a previous segment; the head and cells outside
            // the worm give dtStop.
            if (Index > 0)
            {
                Result = wwUtils.Unit.CalcDir(A, this[Index - 1].Position, TwwFavoriteType.ftVertical);
            }
            return Result;
        }

        public TDirection ToTail(TPoint A)
        {
            int Index;
            TDirection Result;
            Result = TDirection.dtStop;
            Index = this.PointIndex(A);
            if (Index != -1)
            {
                if (Index < this.Length)
                {
                    // When starting on the tail, the index moves one step toward the head so that
                    // Index + 1 exists.
                    while (wwUtils.Unit.Equal(A, this.Tail.Position))
                    {
                        Index--;
                        A = this[Index].Position;
                    }
                    // Moves toward the head while IsTurn reports a turn between the point and its
                    // next segment; the result is the direction from that point to the segment
                    // after it.
                    while (wwUtils.Unit.IsTurn(A, this[Index + 1].Position))
                    {
                        Index--;
                        A = this[Index].Position;
                    }
                    Result = wwUtils.Unit.CalcDir(A, this[Index + 1].Position, TwwFavoriteType.ftVertical);
                }
            }
            return Result;
        }

        public TDirection ToNeck()
        {
            // Needs a second segment; the direction runs from the head to segment 1.
            return wwUtils.Unit.CalcDir(this.Head.Position, this[1].Position, TwwFavoriteType.ftVertical);
        }
        
        [Browsable(false)]
        public TwwFavoriteType Favorite
        {
            get
            {
                return this.FFavorite;
            }
            set
            {
                this.FFavorite = value;
            }
        }

        [Browsable(false)]
        public TwwThing Target
        {
            get
            {
                return this.FTarget;
            }
            set
            {
                this.FTarget = value;
            }
        }
        
        [Browsable(false)]
        public TwwMind Mind
        {
            get
            {
                return this.f_Mind;
            }
        }

        [Browsable(false)]
        public int TargetCount
        {
            get
            {
                return this.FTargetCount;
            }
        }
    }

    public partial class TwwTarget : TwwThing
    {
        internal int f_Power;
        internal int FPower;

        public TwwTarget(TwwWorld aWorld) : 
                base(aWorld, 1)
        {
            this.Caption = "Target";
            this.Entity = TwwEntity.weNotLive;
        }

        public override void Ressurect()
        {
            base.Ressurect();
            // Variety selects both the caption and the power from the tables, so the two always
            // match the same variety.
            this.Variety = Borland.Vcl.Math.Unit.RandomFrom(Unit.TargetsVarieties);
            this.Head.Value = 15;
            this.Caption = Unit.TargetName[this.Variety];
            this.FPower = Unit.TargetPower[this.Variety];
        }

        [Browsable(false)]
        public int Power
        {
            get
            {
                return this.FPower;
            }
        }
    }
}
