/*
 * Keeps nodes in ascending Cost order by re-sorting the whole list with CompareCost after every
 * add or remove, so that First() is always the cheapest node for FindDir to expand.
 */
using System;

namespace wwStarMind
{
    using Borland.Vcl.Classes;

    /// <remarks>
    /// TwwSortedNodeList = class(TwwNodeList)
    /// </remarks>
    public partial class TwwSortedNodeList : TwwNodeList
    {
        public override void AddNode(TwwNode aNode)
        {
            base.AddNode(aNode);
            base.Sort(new TListSortCompare(Unit.CompareCost));
        }
        public override void RemoveNode(TwwNode aNode)
        {
            base.RemoveNode(aNode);
            base.Sort(new TListSortCompare(Unit.CompareCost));
        }
        public TwwSortedNodeList()
        {
        }
        public TwwSortedNodeList(bool AOwnsObjects)
        : base(AOwnsObjects)
        {
        }
    }
}
