/*
 * Supplies the factory object that stands for TCowardMind: one static Instance, a recorded type
 * handle, a parent link to the base mind factory, and a CreateInstance override that returns a
 * fresh TCowardMind on each call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static wwMinds.Unit;

namespace wwVelvavelMinds;
public partial class TCowardMind : wwMinds.TwwMind
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class CowardMindFactory : wwMinds.TwwMind.MindClass
    {
        /// <summary>
        /// Hides the base Instance so that each factory level keeps its own singleton.
        /// </summary>
        public static new CowardMindFactory Instance;
        public CowardMindFactory()
        {
            FInstanceTypeHandle = typeof(TCowardMind).TypeHandle;
            FClassParent = wwMinds.TwwMind.MindClass.Instance;
        }
        static CowardMindFactory()
        {
            Instance = new CowardMindFactory();
            RuntimeHelpers.RunClassConstructor(typeof(TCowardMind).TypeHandle);
        }
        public override object CreateInstance()
        {
            return new TCowardMind();
        }
    }
}
