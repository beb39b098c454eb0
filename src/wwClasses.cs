/*
 * Type initializer for the wwClasses namespace. On first use it forces the listed units' static
 * constructors to run, in the order given, and then calls the empty wwClasses method.
 */
using System;

namespace wwClasses
{
    public class Unit
    {
        static Unit()
        {
            // RunClassConstructor runs each type's initializer at most once, so units that
            // reference each other repeatedly do not re-run it.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Types.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Contnrs.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(wwTypes.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Math.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(wwUtils.Unit).TypeHandle);
            wwClasses();
        }

        /// <summary>
        /// Has no statements; calling it only completes the static constructor.
        /// </summary>
        public static void wwClasses( )
        { }
    }
}
