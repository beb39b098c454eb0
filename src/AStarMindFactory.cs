/*
 * Creates TAStarMind objects through one shared factory object that stands for the class at run
 * time. Its parent link points at the base mind factory, so code holding any TwwMind.MindClass can
 * build this mind without naming the type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Types;
using static wwClasses.Unit;
using static wwMinds.Unit;
using static wwStarMind.Unit;

namespace wwStarMind;
public partial class TAStarMind : wwMinds.TwwMind, IDisposable
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class AStarMindFactory : wwMinds.TwwMind.MindClass
    {
        public static new AStarMindFactory Instance;
        public AStarMindFactory()
        {
            FInstanceTypeHandle = typeof(TAStarMind).TypeHandle;
            FClassParent = wwMinds.TwwMind.MindClass.Instance;
        }
        static AStarMindFactory()
        {
            Instance = new AStarMindFactory();
            // Forces TAStarMind's static setup as soon as the factory is first touched.
            RuntimeHelpers.RunClassConstructor(typeof(TAStarMind).TypeHandle);
        }
        public override object CreateInstance()
        {
            return new TAStarMind();
        }
    }
}
