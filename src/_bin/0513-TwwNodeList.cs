using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static wwClasses.Unit;
using static wwMinds.Unit;
using static wwStarMind.Unit;

namespace wwStarMind;
public partial class TwwNodeList : Borland.Vcl.Contnrs.TObjectList
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class NodeListFactory : Borland.Vcl.Contnrs.TObjectList.__nbc038c68219c841419d8eb42
    {
        public static NodeListFactory Instance;
        public NodeListFactory()
        {
            FInstanceTypeHandle = typeof(TwwNodeList).TypeHandle;
            FClassParent = Borland.Vcl.Contnrs.TObjectList.__nbc038c68219c841419d8eb42.__nb235c1e93c71e7796b98d39c;
        }
        static NodeListFactory()
        {
            Instance = new NodeListFactory();
            RuntimeHelpers.RunClassConstructor(typeof(TwwNodeList).TypeHandle);
        }
        public override object CreateInstance()
        {
            return new TwwNodeList();
        }
        public override object CreateInstance(bool AOwnsObjects)
        {
            return new TwwNodeList(AOwnsObjects);
        }
	}
}
