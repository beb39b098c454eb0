/*
 * Provides the factory object for TwwMindCenter, a TObjectList subclass, parented on the
 * object-list factory. Unlike the mind factories, it adds a new CreateInstance overload that takes
 * a data file name and passes it to the constructor.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.Contnrs;
using Borland.Vcl.SysUtils;
using wwTypes;

namespace wwMinds;
public partial class TwwMindCenter : TObjectList, IDisposable
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class MindCenterFactory : Borland.Vcl.Contnrs.TObjectList.ObjectListFactory
    {
        public static new MindCenterFactory Instance;
        public MindCenterFactory()
        {
            FInstanceTypeHandle = typeof(TwwMindCenter).TypeHandle;
            FClassParent = Borland.Vcl.Contnrs.TObjectList.ObjectListFactory.Instance;
        }
        static MindCenterFactory()
        {
            Instance = new MindCenterFactory();
            RuntimeHelpers.RunClassConstructor(typeof(TwwMindCenter).TypeHandle);
        }
        /// <summary>
        /// Declared virtual rather than override, so it adds to the inherited overloads instead of
        /// replacing one.
        /// </summary>
        public virtual object CreateInstance(string aDataFileName)
        {
            return new TwwMindCenter(aDataFileName);
        }
    }
}
