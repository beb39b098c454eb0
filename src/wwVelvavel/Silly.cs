/*
 * Three target-chasing minds share one greedy step rule. TSimpletonMind moves along its favourite
 * axis until it lines up with the target, then along the other axis. When the chosen cell is not
 * free, it rotates through the remaining directions and picks the rotation sense from how the
 * blocking body runs. TLazyMind retargets to the nearest target before each step and TGourmetMind
 * to the strongest one, and both then defer to the simpleton logic, so the target they set is what
 * the step aims at.
 */
namespace wwSimpleMind
{
    using System;
    using Borland.Vcl.Types;
    using WormsWorld;
    using wwClasses;
    using wwMinds;
    using wwTypes;
    using wwUtils;
    using wwWorms;
    
    public partial class TSimpletonMind : TwwMind
    {
        protected internal override string GetCaption()
        {
            return "";
        }

        protected internal override string GetEnglishCaption()
        {
            return "Simpleton";
        }

        protected internal override TDirection Thinking()
        {
            TDirection Result = default(TDirection);
            SimpleDirections Dirs;
            TDirection FHeadDir;
            TwwWorm TempWorm;
            TPoint F = default(TPoint);
            
            TempWorm = ((TwwWorm)(this.Thing));
            // Example with vertical preference: head (3,5) and target (7,5) have equal Y, so the X
            // difference of 4 gives dtRight; an equal X as well falls through to dtLeft. If
            // Favorite is neither value, Result stays at default(TDirection).
            if (TempWorm.Favorite == TwwFavoriteType.ftVertical)
            {
                if (TempWorm.Target.Head.Position.Y != TempWorm.Head.Position.Y)
                {
                    if ((TempWorm.Target.Head.Position.Y - TempWorm.Head.Position.Y) > 0)
                    {
                        Result = TDirection.dtDown;
                    }
                    else
                    {
                        Result = TDirection.dtUp;
                    }
                }
                else if ((TempWorm.Target.Head.Position.X - TempWorm.Head.Position.X) > 0)
                {
                    Result = TDirection.dtRight;
                }
                else
                {
                    Result = TDirection.dtLeft;
                }
            }
             else if (TempWorm.Favorite == TwwFavoriteType.ftHorizontal)
             {
                if (TempWorm.Target.Head.Position.X != TempWorm.Head.Position.X)
                {
                    if ((TempWorm.Target.Head.Position.X - TempWorm.Head.Position.X) > 0)
                    {
                        Result = TDirection.dtRight;
                    }
                    else
                    {
                        Result = TDirection.dtLeft;
                    }
                }
                else if ((TempWorm.Target.Head.Position.Y - TempWorm.Head.Position.Y) > 0)
                {
                    Result = TDirection.dtDown;
                }
                else
                {
                    Result = TDirection.dtUp;
                }
            }
            wwUtils.Unit.MovePoint(TempWorm.Head.Position, Result, ref F);
            if (!(this.IsFree(F)))
            {
                Dirs = SimpleDirections.dtLeft | SimpleDirections.dtUp | SimpleDirections.dtRight | SimpleDirections.dtDown;
                FHeadDir = TDirection.dtStop;
                // If the blocked cell is this worm's own body, the first retry follows the body
                // toward the tail; a ToTail result of dtStop keeps the original direction.
                if (TempWorm.IsMe(F))
                {
                    FHeadDir = TempWorm.ToTail(F);
                    if (FHeadDir != TDirection.dtStop)
                    {
                        Result = FHeadDir;
                    }
                }
                wwUtils.Unit.MovePoint(TempWorm.Head.Position, Result, ref F);
                do
                {
                    if (!(this.IsFree(F)))
                    {
                        // A direction whose bit is already cleared has been tried, so the search
                        // ends there rather than cycling, and Result keeps that direction.
                        if (((byte)Result >= 8) || (((byte)(Dirs) & (1 << (byte)Result)) == 0))
                        {
                            break;
                        }
                        if ((byte)Result < 8)
                        {
                            Dirs = (SimpleDirections)(((byte)(Dirs) & ~(1 << (byte)Result)));
                        }
                        // When the blocking body leads toward its head in the direction one
                        // ShiftDir past FHeadDir, the search turns the other way with
                        // ShiftDirLeft; otherwise it continues with ShiftDir.
                        if (wwUtils.Unit.ShiftDir(FHeadDir) == TempWorm.ToHead(F))
                        {
                            Result = wwUtils.Unit.ShiftDirLeft(Result);
                        }
                        else
                        {
                            Result = wwUtils.Unit.ShiftDir(Result);
                        }
                        wwUtils.Unit.MovePoint(TempWorm.Head.Position, Result, ref F);
                    }
                }
                while (!(this.IsFree(F)) && (Dirs != 0));
                // Every direction tried and blocked means the worm stops.
                if (Dirs == 0)
                {
                    Result = TDirection.dtStop;
                }
            }
            return Result;
        }
    }
    
    public partial class TLazyMind : TSimpletonMind
    {
        protected internal override string GetCaption()
        {
            return "";
        }

        protected internal override string GetEnglishCaption()
        {
            return "Lazy Simpleton";
        }

        protected internal override TDirection Thinking()
        {
            (this.Thing as TwwWorm).Target = ((TWormsField)this.Thing.World).NearestTarget(this.Thing.Head.Position);
            // The target was just reset to the nearest one, so each turn the simpleton step aims
            // at whichever target is closest at that moment.
            return base.Thinking();
        }
    }
    
    public partial class TGourmetMind : TSimpletonMind
    {
        protected internal override string GetCaption()
        {
            return "";
        }

        protected internal override string GetEnglishCaption()
        {
            return "Gourmet";
        }

        protected internal override TDirection Thinking()
        {
            TwwTarget PowerestTarget;
            TwwTarget NearestTarget;

            PowerestTarget = ((TWormsField)this.Thing.World).PowerestTarget();
            NearestTarget = ((TWormsField)this.Thing.World).NearestTarget(this.Thing.Head.Position);
            // Equal power favours the nearer target. For example, a nearest power of 3 against a
            // strongest of 5 chooses the strongest, while 5 against 5 keeps the nearer one.
            if (NearestTarget.Power == PowerestTarget.Power)
            {
                (this.Thing as TwwWorm).Target = NearestTarget;
            }
            else
            {
                (this.Thing as TwwWorm).Target = PowerestTarget;
            }
            return base.Thinking();
        }
    }
}
