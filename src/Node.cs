/*
 * Represents one grid cell visited by the A* search in TAStarMind. Each node holds its position,
 * the search's start and finish points, a parent cell and two costs whose sum, Cost, orders the
 * open list. The constructor seeds both costs with Manhattan distances. CreateNear makes a
 * neighbour one step away whose Parent is this node's position, and FindDir later overwrites that
 * neighbour's CostFromStart with the real path cost.
 */
namespace wwStarMind
{
    using System.ComponentModel;
    using Borland.Vcl.Types;

    /// <remarks>
    /// TwwNode = class(TObject)
    /// </remarks>
    public partial class TwwNode
    {
        /// <summary>
        /// Path cost from the start. It begins as the Manhattan distance and FindDir replaces it
        /// when it finds a cheaper route.
        /// </summary>
        internal int FCostFromStart;
        /// <summary>
        /// Heuristic estimate to the finish. Only the constructor computes it; Clone copies it.
        /// </summary>
        internal int FCostToFinish;
        internal TPoint FFinish;
        /// <summary>
        /// Cell this node was reached from. It starts at (0,0), and BuildPath follows it back
        /// through the closed list.
        /// </summary>
        internal TPoint FParent;
        internal TPoint FPosition;
        internal TPoint FStart;
        internal int GetCost()
        {
            int Result_;
            Result_ = CostFromStart + CostToFinish;
            return Result_;
        }
        public TwwNode(TPoint aPosition, TPoint aStart, TPoint aFinish)
        {
            FStart = aStart;
            FFinish = aFinish;
            FPosition = aPosition;
            FCostFromStart = wwUtils.Unit.CalcDistance(aStart, FPosition);
            FCostToFinish = wwUtils.Unit.CalcDistance(FPosition, aFinish);
            FParent = Borland.Vcl.Types.Unit.Point(0, 0);
        }
        public TwwNode Clone()
        {
            TwwNode Result_;
            // The constructor recomputes both costs from distances, so the fields are copied again
            // afterwards to keep any costs FindDir has changed.
            Result_ = new TwwNode(FPosition, FStart, FFinish);
            Result_.CostFromStart = CostFromStart;
            Result_.CostToFinish = CostToFinish;
            Result_.Parent = Parent;
            return Result_;
        }
        public TwwNode CreateNear(wwTypes.TDirection aDirection)
        {
            TwwNode Result_;
            TPoint NewPosition = new TPoint();
            wwUtils.Unit.MovePoint(FPosition, aDirection, ref NewPosition);
            // The new node gets fresh distance-based costs; only the Parent assignment below links
            // it back to this node.
            Result_ = new TwwNode(NewPosition, FStart, FFinish);
            Result_.Parent = FPosition;
            return Result_;
        }
        public void Free()
        {
            Borland.Delphi.System.TObjectHelper.Free(this);
        }
        [Browsable(false)]
        public int Cost
        {
            get
            {
                return GetCost();
            }
        }
        [Browsable(false)]
        public int CostFromStart
        {
            get
            {
                return FCostFromStart;
            }
            set
            {
                FCostFromStart = value;
            }
        }
        [Browsable(false)]
        public int CostToFinish
        {
            get
            {
                return FCostToFinish;
            }
            set
            {
                FCostToFinish = value;
            }
        }
        [Browsable(false)]
        public TPoint Parent
        {
            get
            {
                return FParent;
            }
            set
            {
                FParent = value;
            }
        }
        [Browsable(false)]
        public TPoint Position
        {
            get
            {
                return FPosition;
            }
        }
    }
}
