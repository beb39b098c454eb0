/*
 * Starts the program. The entry point initializes the VCL application, creates the main form
 * through its factory, stores it in the form unit's Form1 field, and then enters the message loop
 * until the application ends.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Forms;
using Borland.Vcl.SysUtils;
using static Borland.Vcl.Forms.Unit;
using static PoligonForm.Unit;

namespace WormsPoligon
{
    public class Unit
    {
        static Unit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(PoligonForm.Unit).TypeHandle);
        }

        public static void WormsPoligon()
        {
            Application.Initialize();
            // CreateForm takes the variable by reference and writes the new form into it; the
            // result is then cast back.
            object form = Form1;
            Application.CreateForm(PoligonForm.TForm1.Form1Factory.Instance, ref form);
            Form1 = form as PoligonForm.TForm1;
            Application.Run();
        }

        [STAThread]
        static void Main() { WormsPoligon(); }
    }
}
