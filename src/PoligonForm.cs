/*
 * Wires the main form into the VCL creation scheme and holds this unit's state. Form1Factory
 * stands for TForm1 so that Application.CreateForm can build it. Unit keeps the Form1 reference
 * and two colour tables. Its static constructor fills those tables, initializes each unit the form
 * depends on in a fixed order, and then runs the unit's own initialization routine.
 */
using Borland.Delphi.System;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.Controls;
using Borland.Vcl.Dialogs;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using Borland.Vcl.Grids;
using Borland.Vcl.Messages;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Types;
using Borland.Vcl.Variants;
using Borland.Vcl.Windows;
using Borland.Vcl.XPMan;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using wwClasses;
using wwMinds;
using wwTypes;
using wwUtils;
using WormsWorld;
using static Borland.Vcl.Graphics.Unit;
using static wwTypes.Unit;
using static wwWorms.Unit;
using static wwDummyMind.Unit;
using static wwMinds.Unit;
using static wwStarMind.Unit;
using static wwSimpleMind.Unit;
using static wwVelvavelMinds.Unit;
using static WormsWorld.Unit;

namespace PoligonForm;

public partial class TForm1 : Borland.Vcl.Forms.TForm
{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class Form1Factory : Borland.Vcl.Forms.TForm.FormFactory
    {
        public static new Form1Factory Instance;
        public Form1Factory()
        {
            FInstanceTypeHandle = typeof(TForm1).TypeHandle;
            FClassParent = Borland.Vcl.Forms.TForm.FormFactory.Instance;
        }

        static Form1Factory()
        {
            Instance = new Form1Factory();
            RuntimeHelpers.RunClassConstructor(typeof(TForm1).TypeHandle);
        }

        /// <summary>
        /// Builds the form with the given owner; in the VCL the owner component takes charge of the
        /// form's lifetime.
        /// </summary>
        public override object CreateInstance(System.ComponentModel.Component AOwner)
        {
            return new TForm1(AOwner);
        }

        /// <summary>
        /// Forwards the design-time arguments unchanged to the matching TForm1 constructor; both
        /// take their defaults when omitted.
        /// </summary>
        public override object CreateInstanceWithDummy(System.ComponentModel.Component AOwner, int Dummy = 0, Borland.Vcl.Forms.TDesignClass ADesignClass = default(Borland.Vcl.Forms.TDesignClass))
        {
            return new TForm1(AOwner, Dummy, ADesignClass);
        }
    }
}

public class Unit
{
    /// <summary>
    /// Set by the program entry point after Application.CreateForm returns, and null until then.
    /// </summary>
    public static TForm1 Form1;
    /// <summary>
    /// Five colours indexed from 0, so indexes 0 to 4 are valid; for example, index 2 gives clTeal.
    /// </summary>
    internal static readonly TColor[] WormColor;
    /// <summary>
    /// Three colours, indexes 0 to 2; for example, index 1 gives clRed.
    /// </summary>
    internal static readonly TColor[] TargetColor;

    static Unit()
    {
        // The tables are set before any dependent unit is initialized, so a unit that reaches back
        // here during that chain finds them filled.
        WormColor = new TColor[] { clBlue, clGreen, clTeal, clPurple, clGray };
        TargetColor = new TColor[] { clSilver, clRed, clMaroon };

        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.System.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Windows.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Messages.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.SysUtils.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Variants.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Classes.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Graphics.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Controls.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Forms.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Dialogs.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.ComCtrls.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.StdCtrls.Unit).TypeHandle);
        // Initializes the world unit before this form unit finishes, so its types are ready before
        // any form code uses them.
        RuntimeHelpers.RunClassConstructor(typeof(WormsWorld.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.XPMan.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Grids.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Types.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(wwClasses.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(wwTypes.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(wwWorms.Unit).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(wwMinds.Unit).TypeHandle);
        // Runs last, after every listed unit is initialized.
        PoligonForm();
    }

    public static void PoligonForm()
    {
    }
}
