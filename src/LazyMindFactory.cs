/*
 * Builds TLazyMind objects through a factory that sits under the simpleton factory, just as
 * TLazyMind sits under TSimpletonMind. The shared static Instance is what callers pass around in
 * place of the class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using wwTypes;
using static wwSimpleMind.Unit;
using static wwTypes.Unit;

namespace wwSimpleMind;
public partial class TLazyMind : TSimpletonMind
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class LazyMindFactory : TSimpletonMind.SimpletonMindFactory
    {
        public static new LazyMindFactory Instance;
        public LazyMindFactory()
        {
            FInstanceTypeHandle = typeof(TLazyMind).TypeHandle;
            // The parent is the simpleton factory, not the base mind factory.
            FClassParent = TSimpletonMind.SimpletonMindFactory.Instance;
        }
        static LazyMindFactory()
        {
            Instance = new LazyMindFactory();
            RuntimeHelpers.RunClassConstructor(typeof(TLazyMind).TypeHandle);
        }
        public override object CreateInstance()
        {
            return new TLazyMind();
        }
    }
}
