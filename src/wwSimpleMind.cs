/*
 * Type initializer for the wwSimpleMind namespace. The first time this Unit is touched, it runs
 * the runtime, mind, type, VCL types, utility, worm, world and wwClasses initializers in that
 * order, then calls the empty wwSimpleMind method.
 */
namespace wwSimpleMind
{
    #pragma warning disable 169
    public class Unit
    {
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(wwMinds.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(wwTypes.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Types.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(wwUtils.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(wwWorms.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WormsWorld.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(wwClasses.Unit).TypeHandle);
            wwSimpleMind();
        }

        /// <summary>
        /// Has no statements; calling it only finishes the static constructor.
        /// </summary>
        public static void wwSimpleMind( )
        { }
    }
}
