/*
 * Chooses a worm's next move by A* search toward a target. Thinking picks a target and calls
 * FindDir; if no path exists it tries the other targets and finally falls back to the greedy
 * DummyThing. FindDir expands nodes from the cost-sorted f_Open list into f_Closed. BuildPath then
 * walks Parent links through f_Closed to recover the first step. Both lists are instance state
 * shared by these methods and are cleared at the end of every FindDir call, so each search starts
 * with them empty.
 */
using System;

namespace wwStarMind
{
    using Borland.Vcl.Types;

    /// <remarks>
    /// TAStarMind = class(TwwMind)
    /// </remarks>
    public partial class TAStarMind : wwMinds.TwwMind, System.IDisposable
    {
        internal TwwSortedNodeList f_Open;
        internal TwwNodeList f_Closed;
        protected internal bool Disposed_;
        /// <summary>
        /// Step cost between adjacent cells: 1, plus 65535 if A is occupied and is not the worm's
        /// head, plus 65535 if B is occupied. For example, a step from the head into a busy cell
        /// costs 1 + 65535 = 65536.
        /// </summary>
        internal int CalcCost(TPoint A, TPoint B)
        {
            int Result_;
            Result_ = 1;
            if (IsBusy(A) && !wwUtils.Unit.Equal(A, Thing.Head.Position))
                Result_ = Result_ + 65535;
            if (IsBusy(B))
                Result_ = Result_ + 65535;
            return Result_;
        }
        internal wwTypes.TDirection FindDir(TPoint A, TPoint B)
        {
            StarStep Path = new StarStep();
            Path.A = A;
            TwwNode Neighbour;
            TwwNode ReturnPath;
            TwwNode Known;
            wwTypes.TDirection Dir;
            int NewCost;
            bool Need_Nb;
            // Stays dtStop when the open list empties without reaching B, and Thinking reads that
            // as "no path".
            Path.Result = wwTypes.TDirection.dtStop;
            f_Open.AddNode(new TwwNode(Path.A, Path.A, B));
            while (f_Open.Count != 0)
            {
                // Works on a clone because RemoveNode deletes the stored node at this position;
                // the clone is what later goes into f_Closed.
                ReturnPath = ((TwwNode)(f_Open.First())).Clone();
                f_Open.RemoveNode(ReturnPath);
                if (wwUtils.Unit.Equal(ReturnPath.Position, B))
                {
                    BuildPath(this, ref Path, ReturnPath);
                    ReturnPath.Free();
                    break;
                }
                // Tries dtLeft, dtUp, dtRight and dtDown in enum order; the loop ends once Dir
                // passes dtDown.
                Dir = wwTypes.TDirection.dtLeft;
                do
                {
                    Need_Nb = true;
                    Neighbour = ReturnPath.CreateNear(Dir);
                    if (IsFree(Neighbour.Position))
                    {
                        NewCost = ReturnPath.CostFromStart + CalcCost(ReturnPath.Position, Neighbour.Position);
                        Known = f_Open.NodeAt(Neighbour.Position) ?? f_Closed.NodeAt(Neighbour.Position);
                        // A node already known at this cell with an equal or lower path cost wins,
                        // and the new neighbour is dropped.
                        if ((Known != null) && (Known.CostFromStart <= NewCost))
                        {
                        }
                        else
                        {
                            Neighbour.CostFromStart = NewCost;
                            // Any older entry for this cell is taken out of both lists before the
                            // cheaper neighbour is queued, so each position appears at most once
                            // in f_Open.
                            f_Closed.RemoveNode(Neighbour);
                            f_Open.RemoveNode(Neighbour);
                            f_Open.AddNode(Neighbour);
                            // f_Open now holds Neighbour, so it must not be freed below.
                            Need_Nb = false;
                        }
                    }
                    if (Need_Nb)
                        Neighbour.Free();
                    Dir = (wwTypes.TDirection)((byte)Dir + 1);
                } while (Dir <= wwTypes.TDirection.dtDown);
                // The expanded clone becomes the closed record that BuildPath follows through
                // Parent.
                f_Closed.AddNode(ReturnPath);
            }
            f_Open.Clear();
            f_Closed.Clear();
            return Path.Result;
        }
        /// <summary>
        /// Greedy fallback used when no A* path exists. It aims straight at the target along the
        /// worm's favourite axis, and switches axis if that move would turn into its neck. If the
        /// next cell is busy, it strikes rejected directions from the Acc_dirs bitmask and rotates
        /// clockwise with ShiftDir until CheckPoint accepts one. It returns dtStop once all four
        /// moves are struck.
        /// </summary>
        internal wwTypes.TDirection DummyThing()
        {
            TPoint MyPos = new TPoint();
            wwWorms.TwwWorm me = (wwWorms.TwwWorm)(Thing);
            wwTypes.TDirection Result_;
            wwTypes.TDirection Ideal_dir;
            wwTypes.TDirections Acc_dirs;
            wwTypes.TDirection To_Tail;
            Ideal_dir = wwUtils.Unit.CalcDir(me.Head.Position, me.Target.Head.Position, me.Favorite);
            if (Ideal_dir == me.ToNeck())
                if (me.Favorite == wwTypes.TwwFavoriteType.ftVertical)
                    Ideal_dir = wwUtils.Unit.CalcDir(me.Head.Position, me.Target.Head.Position, wwTypes.TwwFavoriteType.ftHorizontal);
                else
                    Ideal_dir = wwUtils.Unit.CalcDir(me.Head.Position, me.Target.Head.Position, wwTypes.TwwFavoriteType.ftVertical);
            Result_ = Ideal_dir;
            wwUtils.Unit.MovePoint(me.Head.Position, Result_, ref MyPos);
            // Each bit is 1 << the direction's ordinal; for example, dtLeft (2) is bit 4, so the
            // four moves together give 60.
            Acc_dirs = wwTypes.TDirections.dtLeft | wwTypes.TDirections.dtUp | wwTypes.TDirections.dtRight | wwTypes.TDirections.dtDown;
            if (IsBusy(MyPos))
            {
                if ((byte)Ideal_dir < 8)
                    Acc_dirs = (wwTypes.TDirections)(byte)((byte)Acc_dirs & ~(1 << (byte)Ideal_dir));
                // When the blocked cell belongs to this worm, the worm heads toward its tail and
                // the opposite direction is ruled out.
                if (IsMe(MyPos))
                {
                    To_Tail = me.ToTail(MyPos);
                    Ideal_dir = wwUtils.Unit.InvertDir(To_Tail);
                    if ((byte)Ideal_dir < 8)
                        Acc_dirs = (wwTypes.TDirections)(byte)((byte)Acc_dirs & ~(1 << (byte)Ideal_dir));
                    Result_ = To_Tail;
                }
                while (!CheckPoint(me.Head.Position, Result_))
                {
                    if ((byte)Result_ < 8)
                        Acc_dirs = (wwTypes.TDirections)(byte)((byte)Acc_dirs & ~(1 << (byte)Result_));
                    if (Acc_dirs == 0)
                    {
                        Result_ = wwTypes.TDirection.dtStop;
                        break;
                    }
                    Result_ = wwUtils.Unit.ShiftDir(Result_);
                }
            }
            return Result_;
        }
        protected internal override string GetCaption()
        {
            return "";
        }
        protected internal override string GetEnglishCaption()
        {
            return "Slowcoach";
        }
        /// <summary>
        /// Picks the nearest target. If that target's head cell is busy, it walks the other targets
        /// in order and keeps the first with a free head, or the last one checked if none is free.
        /// If FindDir then returns dtStop, every other target is tried in turn. When all of them
        /// fail, the original target is restored and DummyThing decides.
        /// </summary>
        protected internal override wwTypes.TDirection Thinking()
        {
            wwWorms.TwwWorm me = (wwWorms.TwwWorm)(Thing);
            wwTypes.TDirection Result_;
            wwClasses.TwwThing OldTarget;
            int i;
            me.Target = ((WormsWorld.TWormsField)(Thing.World)).NearestTarget(Thing.Head.Position);
            if (IsBusy(me.Target.Head.Position))
            {
                OldTarget = me.Target;
                for (i = 0; i <= ((WormsWorld.TWormsField)(Thing.World)).TargetCount - 1; ++i)
                    if (!(Object.Equals(((WormsWorld.TWormsField)(Thing.World))[i], OldTarget)))
                {
                    me.Target = ((WormsWorld.TWormsField)(Thing.World))[i];
                    if (IsFree(me.Target.Head.Position))
                        break;
                }
            }
            Result_ = FindDir(me.Head.Position, me.Target.Head.Position);
            if (Result_ == wwTypes.TDirection.dtStop)
            {
                OldTarget = me.Target;
                for (i = 0; i <= ((WormsWorld.TWormsField)(Thing.World)).TargetCount - 1; ++i)
                    if (!(Object.Equals(((WormsWorld.TWormsField)(Thing.World))[i], OldTarget)))
                {
                    me.Target = ((WormsWorld.TWormsField)(Thing.World))[i];
                    Result_ = FindDir(me.Head.Position, me.Target.Head.Position);
                    if (wwTypes.TDirection.dtStop != Result_)
                        break;
                }
                if (Result_ == wwTypes.TDirection.dtStop)
                {
                    me.Target = OldTarget;
                    Result_ = DummyThing();
                }
            }
            return Result_;
        }
        public TAStarMind()
        {
            f_Open = new TwwSortedNodeList();
            f_Closed = new TwwNodeList();
        }
        /// <summary>
        /// Frees both lists on the first call; later calls do nothing because Disposed_ is set.
        /// </summary>
        public virtual void Dispose()
        {
            if (!(Disposed_))
            {
                f_Open.Free();
                f_Closed.Free();
                Disposed_ = true;
            }
        }
        /// <summary>
        /// Walks back from the goal node through Parent links found in f_Closed until it reaches
        /// the start Path.A or a cell that is not free. Each step overwrites Path.Result with the
        /// move from parent to node, so the value left is the first move out of the start. For
        /// example, the path (2,2)-&gt;(3,2)-&gt;(3,3) ends with dtRight. A step that CheckPoint
        /// rejects from the head becomes dtStop, and a goal equal to the start gives dtStop.
        /// </summary>
        private static void BuildPath(TAStarMind Self, ref StarStep Path, TwwNode aNode)
        {
            TwwNode Node;
            Path.Result = wwTypes.TDirection.dtStop;
            Node = aNode;
            while (!wwUtils.Unit.Equal(Node.Position, Path.A) && Self.IsFree(Node.Position))
            {
                Path.Result = wwUtils.Unit.CalcDir(Node.Parent, Node.Position, wwTypes.TwwFavoriteType.ftVertical);
                Node = Self.f_Closed.NodeAt(Node.Parent);
                if (!Self.CheckPoint(Self.Thing.Head.Position, Path.Result))
                    Path.Result = wwTypes.TDirection.dtStop;
            }
        }
    }
}
