namespace wwTypes
{
    public class Unit
    {
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            wwTypes();
        }

        public static void wwTypes( )
        { }
    }
}
