/*
 * Holds CompareCost, the comparer that TwwSortedNodeList passes to Sort. It also holds the type
 * initializer that makes the runtime, container, type, mind, utility, worm, world, class, math and
 * VCL class units initialize before this namespace's code runs.
 */
using System;

namespace wwStarMind
{
    #pragma warning disable 169

    public class Unit
    {
        /// <summary>
        /// Orders nodes by ascending Cost through CompareValue, which yields -1, 0 or 1. For
        /// example, costs 7 and 9 give -1, which puts the cost-7 node first. The relative order of
        /// nodes with equal costs is left to the sort.
        /// </summary>
        internal static int CompareCost(object Item1, object Item2)
        {
            int Result_;
            Result_ = Borland.Vcl.Math.Unit.CompareValue(((TwwNode)Item1).Cost, ((TwwNode)Item2).Cost);
            return Result_;
        }

        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Types.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Contnrs.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(wwTypes.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(wwMinds.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(wwUtils.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(wwWorms.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WormsWorld.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(wwClasses.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Math.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
            wwStarMind();
        }

        public static void wwStarMind( )
        { }
    }
}
