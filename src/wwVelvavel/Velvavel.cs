/*
 * Three worm minds look ahead before committing to a move. TCarefullMind accepts a step only if
 * the new cell has a free neighbour that itself leads to another free cell. TImpudentMind requires
 * a self-avoiding path of free cells whose length grows with the worm. TCowardMind follows
 * single-exit corridors to refuse moves into dead ends. Each picks a direction toward its target,
 * replaces a move into its own body with the ToTail direction, then tries alternatives in a fixed
 * order and returns dtStop when none passes. The static helpers read the proposed head from the
 * state passed by reference and judge cells only through IsFree.
 */
namespace wwVelvavelMinds
{
    using System;
    using Borland.Vcl.Types;
    using wwClasses;
    using wwMinds;
    using wwTypes;
    using wwUtils;
    using wwWorms;
    
    public partial class TCarefullMind : TwwMind
    {
        protected internal override string GetCaption()
        {
            return "";
        }

        protected internal override string GetEnglishCaption()
        {
            return "Carefull";
        }

        protected internal override TDirection Thinking()
        {
            HeadMove Move = default(HeadMove);
            TDirection Result;
            TDirection FHeadDir;
            TDirections Dirs;
            TwwWorm TempWorm;
            TempWorm = ((TwwWorm)(this.Thing));
            // While the worm is shorter than 50, the favourite axis is inverted on every call, so
            // the preferred axis alternates from turn to turn.
            if (TempWorm.Length < 50)
            {
                TempWorm.Favorite = wwUtils.Unit.InvertFavorite(TempWorm.Favorite);
            }
            FHeadDir = wwUtils.Unit.CalcDir(TempWorm.Head.Position, TempWorm.Target.Head.Position, TempWorm.Favorite);
            Result = FHeadDir;
            wwUtils.Unit.MovePoint(TempWorm.Head.Position, Result, ref Move.NewHead);
            // Stepping into its own body is replaced by following the body toward the tail, unless
            // ToTail gives dtStop.
            if (TempWorm.IsMe(Move.NewHead))
            {
                if (TempWorm.ToTail(Move.NewHead) != TDirection.dtStop)
                {
                    Result = TempWorm.ToTail(Move.NewHead);
                }
            }
            // NewHead is recomputed because Result may have changed above; HasFreeSpace reads only
            // Move.NewHead.
            wwUtils.Unit.MovePoint(TempWorm.Head.Position, Result, ref Move.NewHead);
            if (!HasFreeSpace(ref Move, this))
            {
                // Each rejected direction clears its bit before ShiftDir moves on; after four
                // rejections Dirs is empty and the loop ends with dtStop.
                Dirs = TDirections.dtLeft | TDirections.dtUp | TDirections.dtRight | TDirections.dtDown;
                do
                {
                    if ((byte)Result < 8)
                    {
                        Dirs = (TDirections)(((byte)(Dirs) & ~(1 << (byte)Result)));
                    }
                    Result = wwUtils.Unit.ShiftDir(Result);
                    wwUtils.Unit.MovePoint(TempWorm.Head.Position, Result, ref Move.NewHead);
                }
                while (!(HasFreeSpace(ref Move, this)) && (Dirs != 0));
                if (Dirs == 0)
                {
                    Result = TDirection.dtStop;
                }
            }
            return Result;
        }

        /// <summary>
        /// Two-step lookahead: true when NewHead is free and some free neighbour of it has a
        /// further free neighbour other than NewHead itself. Both loops run to completion, and
        /// Result only ever switches from false to true. For example, a free cell whose only free
        /// neighbour is a closed pocket gives false.
        /// </summary>
        private static bool HasFreeSpace(ref HeadMove Move, TCarefullMind Self)
        {
            TDirection FDir;
            bool Result = false;
            int Counter;
            int Index;
            TDirection NearDir;
            TPoint Near = default(TPoint);
            TPoint Far = default(TPoint);
            if (Self.IsFree(Move.NewHead))
            {
                NearDir = TDirection.dtStop;
                // NearDir starts at dtStop and is incremented, so the four enum values after
                // dtStop serve as neighbour directions.
                Counter = 4;
                do
                {
                    NearDir++;
                    wwUtils.Unit.MovePoint(Move.NewHead, NearDir, ref Near);
                    if (Self.IsFree(Near))
                    {
                        FDir = TDirection.dtLeft;
                        // FDir starts at dtLeft and is shifted before each use, so four successive
                        // ShiftDir results are checked around Near.
                        Index = 4;
                        do
                        {
                            FDir = wwUtils.Unit.ShiftDir(FDir);
                            wwUtils.Unit.MovePoint(Near, FDir, ref Far);
                            // Excluding NewHead stops the lookahead from counting the cell it came
                            // from.
                            if ((Self.IsFree(Far)) && !(wwUtils.Unit.Equal(Far, Move.NewHead)))
                            {
                                Result = true;
                            }
                            Index--;
                        }
                        while (!(Index == 0));
                    }
                    Counter--;
                }
                while (!(Counter == 0));
            }
            else
            {
                Result = false;
            }
            return Result;
        }
    }
    
    public partial class TImpudentMind : TwwMind
    {
        protected internal override string GetCaption()
        {
            return "";
        }

        protected internal override string GetEnglishCaption()
        {
            return "Impudent";
        }

        protected internal override TDirection Thinking()
        {
            TDirection Result = default(TDirection);
            TDirections Dirs;
            TwwWorm TempWorm;
            PathState f = default(PathState);
            // Forty slots hold the trial path; only indices up to Depth are written, and Depth
            // never exceeds 9.
            f.NewHead = new TPoint[40];
            
            TempWorm = ((TwwWorm)(this.Thing));
            // Lookahead depth scales with length and is clamped to 2..9. Length 5 gives 1, raised
            // to 2; length 23 gives 4.6, rounded to 5; length 60 gives 12, lowered to 9.
            f.Depth = (byte)Math.Round(TempWorm.Length / 5d);
            if (f.Depth < 2)
            {
                f.Depth = 2;
            }
            if (f.Depth > 9)
            {
                f.Depth = 9;
            }
            // Same greedy choice as the simpleton: the favourite axis until aligned, then the
            // other axis; an unmatched Favorite leaves the default direction.
            switch (TempWorm.Favorite)
            {
                case TwwFavoriteType.ftVertical:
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
                    
                    break;
                }
                
                case TwwFavoriteType.ftHorizontal:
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
                    
                    break;
                }
            }
            wwUtils.Unit.MovePoint(TempWorm.Head.Position, Result, ref f.NewHead[0]);
            if ((TempWorm.IsMe(f.NewHead[0])) && (TempWorm.ToTail(f.NewHead[0]) != TDirection.dtStop))
            {
                Result = TempWorm.ToTail(f.NewHead[0]);
            }
            // NewHead[0] is recomputed because Result may have changed, and the search at level 1
            // starts from this cell.
            wwUtils.Unit.MovePoint(TempWorm.Head.Position, Result, ref f.NewHead[0]);
            if (!CanExtendPath(this, ref f, 1))
            {
                // Rejected directions are removed from Dirs and the next ShiftDir is tried, until
                // a path of Depth cells exists or all four have failed.
                Dirs = TDirections.dtLeft | TDirections.dtUp | TDirections.dtRight | TDirections.dtDown;
                do
                {
                    if ((byte)Result < 8)
                    {
                        Dirs = (TDirections)(((byte)(Dirs) & ~(1 << (byte)Result)));
                    }
                    Result = wwUtils.Unit.ShiftDir(Result);
                    wwUtils.Unit.MovePoint(TempWorm.Head.Position, Result, ref f.NewHead[0]);
                }
                while (!(CanExtendPath(this, ref f, 1)) && (Dirs != 0));
                if (Dirs == 0)
                {
                    Result = TDirection.dtStop;
                }
            }
            return Result;
        }

        /// <summary>
        /// Depth-first search for a path. Level N checks NewHead[N-1] and rejects it if it repeats
        /// an earlier cell of the same path or is not free; otherwise it tries four neighbours
        /// written to NewHead[N]. Reaching N greater than Depth means Depth cells were placed, so
        /// the result is true. For example, Depth 2 succeeds once NewHead[0] and one free neighbour
        /// NewHead[1] are found. Each level can branch four ways, so work grows quickly with Depth.
        /// </summary>
        private static bool CanExtendPath(TImpudentMind Self, ref PathState f, byte N)
        {
            int Counter;
            int Index;
            TDirection NextDir;
            bool Result = false;

            if (N > f.Depth)
            {
                return true;
            }
            // Comparing against cells 0..N-2 keeps the path from revisiting itself.
            for (Index = 1; Index <= N - 1; Index++)
            {
                if (wwUtils.Unit.Equal(f.NewHead[N - 1], f.NewHead[Index - 1]))
                {
                    return false;
                }
            }
            if (Self.IsFree(f.NewHead[N - 1]))
            {
                NextDir = TDirection.dtLeft;
                Counter = 4;
                do
                {
                    NextDir = wwUtils.Unit.ShiftDir(NextDir);
                    // The candidate is written in place, and a failed branch is simply overwritten
                    // by the next direction.
                    wwUtils.Unit.MovePoint(f.NewHead[N - 1], NextDir, ref f.NewHead[N]);
                    if (CanExtendPath(Self, ref f, (byte)(N + 1)))
                    {
                        return true;
                    }
                    Counter--;
                }
                while (!(Counter == 0));
            }
            else
            {
                Result = false;
            }
            return Result;
        }
    }
    
    public partial class TCowardMind : TwwMind
    {
        protected internal override string GetCaption()
        {
            return "";
        }

        protected internal override string GetEnglishCaption()
        {
            return "Coward";
        }

        protected internal override TDirection Thinking()
        {
            MoveDecision d = default(MoveDecision);
            TDirection TempHorzDir;
            TDirection TempDir;
            
            d.Worm = ((TwwWorm)(this.Thing));
            // Picks the favourite axis: a larger or equal X distance selects vertical, so the
            // shorter axis is closed first. Example: head (0,0) and target (5,2) give vertical and
            // a first step of dtDown.
            if (System.Math.Abs(d.Worm.Target.Head.Position.X - d.Worm.Head.Position.X) >= System.Math.Abs(d.Worm.Target.Head.Position.Y - d.Worm.Head.Position.Y))
            {
                d.Worm.Favorite = TwwFavoriteType.ftVertical;
            }
            else
            {
                d.Worm.Favorite = TwwFavoriteType.ftHorizontal;
            }
            // Alignment overrides: equal Y forces horizontal, then equal X forces vertical, so
            // when both are equal vertical wins.
            if (d.Worm.Target.Head.Position.Y == d.Worm.Head.Position.Y)
            {
                d.Worm.Favorite = TwwFavoriteType.ftHorizontal;
            }
            // TempDir and TempHorzDir are the vertical and horizontal steps toward the target; a
            // zero difference yields dtUp or dtLeft.
            if ((d.Worm.Target.Head.Position.Y - d.Worm.Head.Position.Y) > 0)
            {
                TempDir = TDirection.dtDown;
            }
            else
            {
                TempDir = TDirection.dtUp;
            }
            if (d.Worm.Target.Head.Position.X == d.Worm.Head.Position.X)
            {
                d.Worm.Favorite = TwwFavoriteType.ftVertical;
            }
            if ((d.Worm.Target.Head.Position.X - d.Worm.Head.Position.X) > 0)
            {
                TempHorzDir = TDirection.dtRight;
            }
            else
            {
                TempHorzDir = TDirection.dtLeft;
            }
            if (d.Worm.Favorite == TwwFavoriteType.ftHorizontal)
            {
                d.NewDir = TempHorzDir;
            }
            else
            {
                d.NewDir = TempDir;
            }
            wwUtils.Unit.MovePoint(d.Worm.Head.Position, d.NewDir, ref d.NewHead);
            if (d.Worm.IsMe(d.NewHead) && (d.Worm.ToTail(d.NewHead) != TDirection.dtStop))
            {
                d.NewDir = d.Worm.ToTail(d.NewHead);
            }
            wwUtils.Unit.MovePoint(d.Worm.Head.Position, d.NewDir, ref d.NewHead);
            // Fallback order: the other axis toward the target, then away from the target on the
            // favourite axis, then away on the other axis, then dtStop.
            if (!HasFreeMove(ref d, this))
            {
                if (d.Worm.Favorite == TwwFavoriteType.ftHorizontal)
                {
                    d.NewDir = TempDir;
                }
                else
                {
                    d.NewDir = TempHorzDir;
                }
                wwUtils.Unit.MovePoint(d.Worm.Head.Position, d.NewDir, ref d.NewHead);
                if (!HasFreeMove(ref d, this))
                {
                    if (d.Worm.Favorite == TwwFavoriteType.ftHorizontal)
                    {
                        d.NewDir = wwUtils.Unit.InvertDir(TempHorzDir);
                    }
                    else
                    {
                        d.NewDir = wwUtils.Unit.InvertDir(TempDir);
                    }
                    wwUtils.Unit.MovePoint(d.Worm.Head.Position, d.NewDir, ref d.NewHead);
                    if (!HasFreeMove(ref d, this))
                    {
                        if (d.Worm.Favorite == TwwFavoriteType.ftHorizontal)
                        {
                            d.NewDir = wwUtils.Unit.InvertDir(TempDir);
                        }
                        else
                        {
                            d.NewDir = wwUtils.Unit.InvertDir(TempHorzDir);
                        }
                        wwUtils.Unit.MovePoint(d.Worm.Head.Position, d.NewDir, ref d.NewHead);
                        if (!HasFreeMove(ref d, this))
                        {
                            d.NewDir = TDirection.dtStop;
                        }
                    }
                }
            }
            return d.NewDir;
        }

        /// <summary>
        /// Corridor check: from the head it walks along NewDir and, at each cell, counts free cells
        /// in the three directions reached by shifting from the way it came. Exactly one free exit
        /// means a corridor, so it moves into that exit and repeats. No exit means a dead end and
        /// false; two or more mean an opening and true. A NewHead that is not free gives false at
        /// once.
        /// </summary>
        private static bool HasFreeMove(ref MoveDecision d, TCowardMind Self)
        {
            TDirection PrevDir;
            int Index;
            byte Counter;
            TDirection FDir;
            bool Result;
            TPoint F;
            TPoint Next = default(TPoint);
            
            if (Self.IsFree(d.NewHead))
            {
                FDir = d.NewDir;
                F = d.Worm.Head.Position;
                do
                {
                    PrevDir = wwUtils.Unit.InvertDir(FDir);
                    wwUtils.Unit.MovePoint(F, FDir, ref F);
                    Counter = 0;
                    Index = 3;
                    do
                    {
                        PrevDir = wwUtils.Unit.ShiftDir(PrevDir);
                        wwUtils.Unit.MovePoint(F, PrevDir, ref Next);
                        if (Self.IsFree(Next))
                        {
                            Counter++;
                            // FDir keeps the last free exit found; it is only followed when that
                            // exit is the sole one.
                            FDir = PrevDir;
                        }
                        Index--;
                    }
                    while (!(Index == 0));
                }
                while (Counter == 1);
                if (Counter == 0)
                {
                    Result = false;
                }
                else
                {
                    Result = true;
                }
            }
            else
            {
                Result = false;
            }
            return Result;
        }
    }
}
