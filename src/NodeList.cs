/*
 * Holds search nodes in a TObjectList and finds them by grid position rather than by reference, so
 * a clone and its source count as the same entry. Every lookup and removal is a linear scan from
 * index 0.
 */
namespace wwStarMind
{
    using Borland.Vcl.Types;
    using Borland.Vcl.Contnrs;

    /// <remarks>
    /// TwwNodeList = class(TObjectList)
    /// </remarks>
    public partial class TwwNodeList : TObjectList
    {
        public virtual void AddNode(TwwNode aNode)
        {
            base.Add(aNode);
        }
        public bool HaveNode(TwwNode aNode)
        {
            bool Result_;
            Result_ = NodeAt(aNode.Position) != null;
            return Result_;
        }
        /// <summary>
        /// Returns the first node whose Position equals aPoint, or null when nothing matches or the
        /// list is empty.
        /// </summary>
        public TwwNode NodeAt(TPoint aPoint)
        {
            TwwNode Result_;
            int i;
            Result_ = null;
            for (i = 0; i <= base.Count - 1; ++i)
                if (wwUtils.Unit.Equal(((TwwNode)(base.get_Items(i))).Position, aPoint))
            {
                Result_ = (TwwNode)(base.get_Items(i));
                break;
            }
            return Result_;
        }
        /// <summary>
        /// Removes only the first stored node at aNode's position, which may be a different object
        /// from aNode. It does nothing if no position matches.
        /// </summary>
        public virtual void RemoveNode(TwwNode aNode)
        {
            TwwNode Node;
            int i;
            for (i = 0; i <= base.Count - 1; ++i)
            {
                Node = (TwwNode)(base.get_Items(i));
                if (wwUtils.Unit.Equal(aNode.Position, Node.Position))
                {
                    base.Remove(Node);
                    break;
                }
            }
        }
        public TwwNodeList()
        {
        }
        public TwwNodeList(bool AOwnsObjects)
        : base(AOwnsObjects)
        {
        }
    }
}
