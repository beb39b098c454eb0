/*
 * Supplies the factory object for TImpudentMind, parented on the base mind factory. Its
 * CreateInstance override turns a generic create-a-mind call into a new TImpudentMind.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static wwMinds.Unit;

namespace wwVelvavelMinds;
public partial class TImpudentMind : wwMinds.TwwMind
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class ImpudentMindFactory : wwMinds.TwwMind.MindClass
    {
        public static new ImpudentMindFactory Instance;
        public ImpudentMindFactory()
        {
            FInstanceTypeHandle = typeof(TImpudentMind).TypeHandle;
            FClassParent = wwMinds.TwwMind.MindClass.Instance;
        }
        static ImpudentMindFactory()
        {
            Instance = new ImpudentMindFactory();
            // Runs TImpudentMind's static constructor when the factory itself is first touched,
            // rather than later at first construction.
            RuntimeHelpers.RunClassConstructor(typeof(TImpudentMind).TypeHandle);
        }
        public override object CreateInstance()
        {
            return new TImpudentMind();
        }
    }
}
