/*
 * Builds TGourmetMind objects through a factory that derives from the simpleton factory and names
 * it as parent. This matches TGourmetMind's derivation from TSimpletonMind, so a
 * SimpletonMindFactory reference can yield a gourmet mind.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static wwSimpleMind.Unit;

namespace wwSimpleMind;
public partial class TGourmetMind : TSimpletonMind
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class GourmetMindFactory : TSimpletonMind.SimpletonMindFactory
    {
        public static new GourmetMindFactory Instance;
        public GourmetMindFactory()
        {
            FInstanceTypeHandle = typeof(TGourmetMind).TypeHandle;
            FClassParent = TSimpletonMind.SimpletonMindFactory.Instance;
        }
        static GourmetMindFactory()
        {
            Instance = new GourmetMindFactory();
            RuntimeHelpers.RunClassConstructor(typeof(TGourmetMind).TypeHandle);
        }
        /// <summary>
        /// Each call returns a new object; nothing is cached.
        /// </summary>
        public override object CreateInstance()
        {
            return new TGourmetMind();
        }
    }
}
