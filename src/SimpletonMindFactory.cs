/*
 * Supplies the factory for TSimpletonMind, parented on the base mind factory. It is itself the
 * parent of the gourmet and lazy factories, and its CreateInstance override returns a new
 * TSimpletonMind instead of throwing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static wwMinds.Unit;

namespace wwSimpleMind;
public partial class TSimpletonMind : wwMinds.TwwMind
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class SimpletonMindFactory : wwMinds.TwwMind.MindClass
    {
        /// <summary>
        /// Shadows the base Instance; derived factories redeclare it in turn.
        /// </summary>
        public static new SimpletonMindFactory Instance;
        public SimpletonMindFactory()
        {
            FInstanceTypeHandle = typeof(TSimpletonMind).TypeHandle;
            FClassParent = wwMinds.TwwMind.MindClass.Instance;
        }
        static SimpletonMindFactory()
        {
            Instance = new SimpletonMindFactory();
            RuntimeHelpers.RunClassConstructor(typeof(TSimpletonMind).TypeHandle);
        }
        public override object CreateInstance()
        {
            return new TSimpletonMind();
        }
    }
}
