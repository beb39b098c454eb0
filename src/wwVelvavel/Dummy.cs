/*
 * Steers a worm toward its target using one preferred axis and a simple fallback. Thinking aims at
 * the target's head and switches axis when that aim would turn back into the neck. If the next
 * cell is busy, it rotates through directions with ShiftDir until CheckPoint accepts one or all
 * four are ruled out. FindTarget supplies the target nearest the head.
 */
namespace wwDummyMind
{
    using Borland.Vcl.Types;
    using WormsWorld;
    using wwClasses;
    using wwMinds;
    using wwTypes;
    using wwUtils;
    using wwWorms;
    
    public partial class TDummyMind : TwwMind
    {
        protected internal override string GetCaption()
        {
            return "";
        }

        protected internal override string GetEnglishCaption()
        {
            return "Dummy";
        }

        protected internal override TDirection Thinking()
        {
            TPoint A = default(TPoint);
            TDirection Result;
            TDirection FTempDir;
            TDirections Dirs;
            TwwWorm TempWorm;
            
            TempWorm = (TwwWorm)this.Thing;
            FTempDir = wwUtils.Unit.CalcDir(TempWorm.Head.Position, TempWorm.Target.Head.Position, TempWorm.Favorite);
            // A move straight back onto the neck is replaced by the same aim computed on the other
            // axis.
            if (FTempDir == TempWorm.ToNeck())
            {
                if (TempWorm.Favorite == TwwFavoriteType.ftVertical)
                {
                    FTempDir = wwUtils.Unit.CalcDir(TempWorm.Head.Position, TempWorm.Target.Head.Position, TwwFavoriteType.ftHorizontal);
                }
                else
                {
                    FTempDir = wwUtils.Unit.CalcDir(TempWorm.Head.Position, TempWorm.Target.Head.Position, TwwFavoriteType.ftVertical);
                }
            }
            Result = FTempDir;
            wwUtils.Unit.MovePoint(TempWorm.Head.Position, Result, ref A);
            Dirs = TDirections.dtLeft | TDirections.dtUp | TDirections.dtRight | TDirections.dtDown;
            // Dirs holds the directions not yet ruled out; each is removed by clearing the bit at
            // its ordinal, and the guard keeps the shift inside the byte.
            if (this.IsBusy(A))
            {
                if ((byte)FTempDir < 8)
                {
                    Dirs = (TDirections)(((byte)Dirs & ~(1 << (byte)FTempDir)));
                }
                // When IsMe reports the blocked cell as this worm's body, the move follows the
                // body toward the tail, and the inverse of that direction is also ruled out.
                if (this.IsMe(A))
                {
                    Result = TempWorm.ToTail(A);
                    FTempDir = wwUtils.Unit.InvertDir(Result);
                    if ((byte)FTempDir < 8)
                    {
                        Dirs = (TDirections)(((byte)Dirs & ~(1 << (byte)FTempDir)));
                    }
                }
                while (!this.CheckPoint(TempWorm.Head.Position, Result))
                {
                    if ((byte)Result < 8)
                    {
                        Dirs = (TDirections)(((byte)Dirs & ~(1 << (byte)Result)));
                    }
                    // Once all four bits are cleared the worm stops instead of rotating again.
                    if (Dirs == 0)
                    {
                        Result = TDirection.dtStop;
                        break;
                    }
                    Result = wwUtils.Unit.ShiftDir(Result);
                }
            }
            return Result;
        }

        public override TwwThing FindTarget(TwwThing aThing)
        {
            // Picks the target nearest the thing's head, and expects the world to be a
            // TWormsField.
            return (aThing.World as TWormsField).NearestTarget(aThing.Head.Position);
        }

        public TDummyMind()
        {
        }
    }
}
