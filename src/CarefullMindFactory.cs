/*
 * Acts as the class reference for TCarefullMind. It records that type's handle and names TwwMind's
 * own class reference as its parent, and CreateInstance builds a new TCarefullMind.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace wwVelvavelMinds
{
    public partial class TCarefullMind : wwMinds.TwwMind
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class CarefullMindFactory : wwMinds.TwwMind.MindClass
        {
            public static new CarefullMindFactory Instance;
            public CarefullMindFactory()
            {
                FInstanceTypeHandle = typeof(TCarefullMind).TypeHandle;
                FClassParent = wwMinds.TwwMind.MindClass.Instance;
            }
            static CarefullMindFactory()
            {
                Instance = new CarefullMindFactory();
                // Makes TCarefullMind's static constructor run as soon as this reference exists.
                RuntimeHelpers.RunClassConstructor(typeof(TCarefullMind).TypeHandle);
            }
            public override object CreateInstance()
            {
                return new TCarefullMind();
            }
        }
    }
}
