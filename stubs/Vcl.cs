// Our own small stand-in of Borland VCL.NET's window units (Borland.Vcl.Forms, Graphics, StdCtrls, ComCtrls,
// Grids): written from what src/ calls, not Borland's code. The form and its controls are handed on to
// Windows Forms; a form reads its .nfm form file (an embedded resource) the way VCL streams a form.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Borland.Vcl.Classes;
using Borland.Vcl.Graphics;
using Borland.Vcl.Types;

namespace Borland.Vcl.Forms
{
    public class Unit
    {
        public static TApplication Application = new TApplication();
    }

    /// <summary>The design class that CreateInstanceWithDummy may be given.</summary>
    public class TDesignClass
    {
    }

    public class TApplication : Component
    {
        public TForm MainForm;

        public string ExeName
        {
            get { return Path.GetFullPath((Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location); }
        }

        public void Initialize()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
        }

        /// <summary>Creates a form through its metaclass; the first one made is the main form.</summary>
        public void CreateForm(TForm.FormFactory InstanceClass, ref object Reference)
        {
            Reference = InstanceClass.CreateInstance(this);
            if (MainForm == null)
                MainForm = (TForm)Reference;
        }

        public void Run()
        {
            // Terminated is never read to end the loop; it ends when MainForm closes, where VCL's
            // Run stops once Terminated is set.
            System.Windows.Forms.Application.Run(MainForm);
        }

        internal int FProcessing;

        // set when the main form is closed while a handler runs ProcessMessages: the program is asked to end
        public bool Terminated;

        public void ProcessMessages()
        {
            FProcessing++;
            try { System.Windows.Forms.Application.DoEvents(); }
            finally { FProcessing--; }
        }
    }

    public class TForm : Form
    {
        public class FormFactory : Borland.Delphi.System.TClass
        {
            public static FormFactory Instance = new FormFactory();

            public FormFactory()
            {
                FInstanceTypeHandle = typeof(TForm).TypeHandle;
            }

            public virtual object CreateInstance(Component AOwner)
            {
                return new TForm(AOwner);
            }

            public virtual object CreateInstanceWithDummy(Component AOwner, int Dummy = 0, TDesignClass ADesignClass = null)
            {
                return new TForm(AOwner, Dummy, ADesignClass);
            }
        }

        public TNotifyEvent OnCreate;
        string[] FTokens;
        int FPos;

        /// <summary>Creates the form from its form file (a descendant's resource "ClassName.nfm"), then runs OnCreate.</summary>
        public TForm(Component AOwner)
        {
            if (GetType() != typeof(TForm))
            {
                Stream Resource = GetType().Assembly.GetManifestResourceStream(GetType().Name + ".nfm");
                if (Resource == null)
                    throw new MissingManifestResourceException("Resource " + GetType().Name + ".nfm not found");
                using (StreamReader Reader = new StreamReader(Resource))
                    FTokens = Regex.Matches(Reader.ReadToEnd(), @"'(?:[^']|'')*'|-?\d+|[\w.]+|\S")
                        .Cast<Match>().Select(m => m.Value).ToArray();
                ReadObject(null);
            }
            OnCreate?.Invoke(this);
        }

        /// <summary>VCL's CreateNew: an empty form, without its form file.</summary>
        public TForm(Component AOwner, int Dummy, TDesignClass ADesignClass)
        {
        }

        Timer FCloseLater;

        // as in VCL, closing the main form only asks the application to end (Terminated): while a handler
        // runs ProcessMessages the form stays, and it closes once that handler has returned
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            bool Later = this == Unit.Application.MainForm && Unit.Application.FProcessing > 0;
            e.Cancel |= Later;
            Unit.Application.Terminated |= Later;
            if (Later && FCloseLater == null)
            {
                FCloseLater = new Timer { Interval = 10, Enabled = true };
                FCloseLater.Tick += delegate { if (Unit.Application.FProcessing == 0) { FCloseLater.Stop(); Close(); } };
            }
            base.OnFormClosing(e);
        }

        public int ClientHeight
        {
            get { return ClientSize.Height; }
            set { ClientSize = new Size(ClientSize.Width, value); }
        }

        string Next()
        {
            return FTokens[FPos++];
        }

        // object Name: TClass <properties> <objects> end
        void ReadObject(Control Parent)
        {
            Next();
            string Name = Next();
            Next();
            string ClassName = Next();
            Control Instance = this;
            if (Parent != null)
            {
                // Looks the class up by name only among this assembly's types and throws when none
                // matches, where VCL finds registered classes and raises EClassNotFound.
                Type ControlClass = typeof(TForm).Assembly.GetTypes().First(t => t.Name == ClassName && typeof(Control).IsAssignableFrom(t));
                Instance = (Control)Activator.CreateInstance(ControlClass);
                Instance.Name = Name;
                Parent.Controls.Add(Instance);
                GetType().GetField(Name)?.SetValue(this, Instance);
            }
            while (FTokens[FPos] != "end")
            {
                if (FTokens[FPos] == "object")
                    ReadObject(Instance);
                else
                    ReadProperty(Instance);
            }
            Next();
        }

        // Name = value; Name = ( values ); Name = < item <properties> end ... >
        void ReadProperty(object Instance)
        {
            string Name = Next();
            Next();
            if (FTokens[FPos] != "<")
            {
                SetProperty(Instance, Name, ReadValue());
                return;
            }
            Next();
            object Collection = Instance.GetType().GetProperty(Name).GetValue(Instance, null);
            MethodInfo Add = Collection.GetType().GetMethods().First(m => m.Name == "Add" && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType != typeof(string));
            while (Next() != ">")
            {
                object Item = Activator.CreateInstance(Add.GetParameters()[0].ParameterType);
                while (FTokens[FPos] != "end")
                    ReadProperty(Item);
                Next();
                Add.Invoke(Collection, new[] { Item });
            }
        }

        object ReadValue()
        {
            string Token = Next();
            if (Token == "(")
            {
                ArrayList Values = new ArrayList();
                while (FTokens[FPos] != ")")
                    Values.Add(ReadValue());
                Next();
                return Values;
            }
            if (Token.StartsWith("'"))
                return Token.Substring(1, Token.Length - 2).Replace("''", "'");
            int Number;
            return int.TryParse(Token, out Number) ? Number : (object)Token;
        }

        void SetProperty(object Instance, string Name, object Value)
        {
            if (Name == "Caption")
                Name = "Text";
            int Dot = Name.LastIndexOf('.');
            if (Dot > 0)
            {
                // Items.Strings = ( ... ): the strings of a list
                IList List = (IList)Instance.GetType().GetProperty(Name.Substring(0, Dot)).GetValue(Instance, null);
                foreach (object S in (IList)Value)
                    List.Add(S);
                return;
            }
            FieldInfo Field = Instance.GetType().GetField(Name);
            PropertyInfo Prop = Field == null ? Instance.GetType().GetProperty(Name) : null;
            Type ValueType = Field != null ? Field.FieldType : Prop.PropertyType;
            if (typeof(Delegate).IsAssignableFrom(ValueType))
                Value = Delegate.CreateDelegate(ValueType, this, (string)Value);
            else if (ValueType.IsEnum)
                Value = Enum.Parse(ValueType, (string)Value);
            else
                Value = Convert.ChangeType(Value, ValueType);
            if (Field != null)
                Field.SetValue(Instance, Value);
            else
                Prop.SetValue(Instance, Value, null);
        }
    }
}

namespace Borland.Vcl.Graphics
{
    /// <summary>A colour as Delphi's $00BBGGRR.</summary>
    public enum TColor
    {
    }

    public class TBrush
    {
        public TColor Color;
    }

    /// <summary>Draws on the control that is painting.</summary>
    public class TCanvas
    {
        public readonly TBrush Brush = new TBrush();
        internal System.Drawing.Graphics FGraphics;

        public void FillRect(TRect Rect)
        {
            // A system colour (high byte set, as clBtnFace) is read here as plain bytes, where VCL
            // first turns it into RGB with ColorToRGB.
            int c = (int)Brush.Color;
            using (SolidBrush b = new SolidBrush(Color.FromArgb(c & 0xFF, (c >> 8) & 0xFF, (c >> 16) & 0xFF)))
                FGraphics.FillRectangle(b, Rect.Left, Rect.Top, Rect.Right - Rect.Left, Rect.Bottom - Rect.Top);
        }
    }

    public class Unit
    {
        public const TColor clMaroon = (TColor)0x000080;
        public const TColor clGreen = (TColor)0x008000;
        public const TColor clPurple = (TColor)0x800080;
        public const TColor clTeal = (TColor)0x808000;
        public const TColor clGray = (TColor)0x808080;
        public const TColor clSilver = (TColor)0xC0C0C0;
        public const TColor clRed = (TColor)0x0000FF;
        public const TColor clBlue = (TColor)0xFF0000;
        public const TColor clWhite = (TColor)0xFFFFFF;
    }
}

namespace Borland.Vcl.StdCtrls
{
    public class TGroupBox : GroupBox
    {
    }

    public class TLabel : Label
    {
        public TLabel()
        {
            AutoSize = true;
        }
    }

    public class TComboBox : ComboBox
    {
        public TComboBox()
        {
            // Every combo box starts as a list the user can't type into, where VCL's default style
            // is csDropDown.
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public int ItemIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }
    }

    public class TButton : Button
    {
        public new TNotifyEvent OnClick;

        public TButton()
        {
            Click += delegate { OnClick?.Invoke(this); };
        }
    }

    public class TCheckBox : CheckBox
    {
        public new TNotifyEvent OnClick;

        public TCheckBox()
        {
            // Only a click runs OnClick here, where in VCL setting Checked in code runs it too.
            Click += delegate { OnClick?.Invoke(this); };
        }
    }

    public class Unit
    {
    }
}

namespace Borland.Vcl.ComCtrls
{
    public enum TViewStyle
    {
        vsIcon,
        vsSmallIcon,
        vsList,
        vsReport,
    }

    public class TListView : ListView
    {
        public new readonly TListItems Items;

        public TListView()
        {
            Items = new TListItems(base.Items);
        }

        public TViewStyle ViewStyle
        {
            get { return (TViewStyle)Array.IndexOf(Views, View); }
            set { View = Views[(int)value]; }
        }

        static readonly View[] Views = { View.LargeIcon, View.SmallIcon, View.List, View.Details };
    }

    public class TListItems
    {
        readonly ListView.ListViewItemCollection FItems;

        public TListItems(ListView.ListViewItemCollection AItems)
        {
            FItems = AItems;
        }

        public TListItem Add()
        {
            TListItem Result = new TListItem();
            FItems.Add(Result);
            return Result;
        }

        public void Clear()
        {
            FItems.Clear();
        }

        public TListItem this[int Index]
        {
            get { return (TListItem)FItems[Index]; }
        }
    }

    public class TListItem : ListViewItem
    {
        public new readonly TSubItems SubItems;

        public TListItem()
        {
            SubItems = new TSubItems(this);
        }

        public string Caption
        {
            get { return Text; }
            set { Text = value; }
        }
    }

    /// <summary>An item's texts after its caption, 0 being the second column.</summary>
    public class TSubItems
    {
        readonly ListViewItem FItem;

        public TSubItems(ListViewItem AItem)
        {
            FItem = AItem;
        }

        public int Add(string S)
        {
            FItem.SubItems.Add(S);
            return FItem.SubItems.Count - 2;
        }

        public void set_Strings(int Index, string S)
        {
            FItem.SubItems[Index + 1].Text = S;
        }
    }

    public class Unit
    {
    }
}

namespace Borland.Vcl.Grids
{
    public enum TGridDrawState
    {
    }

    public delegate void TDrawCellEvent(object Sender, int ACol, int ARow, TRect Rect, TGridDrawState State);

    /// <summary>A grid whose cells its owner draws in OnDrawCell, with a one-pixel line between cells.</summary>
    public class TDrawGrid : Control
    {
        /// <summary>
        /// These are plain fields, so changing them doesn't resize or repaint the grid, where VCL's
        /// properties do.
        /// </summary>
        public int ColCount;
        public int RowCount;
        public int DefaultColWidth;
        public int DefaultRowHeight;
        public TDrawCellEvent OnDrawCell;
        public readonly TCanvas Canvas = new TCanvas();

        public TDrawGrid()
        {
            DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // grid lines, then each cell in the grid's colour (clWindow) before its owner draws it
            e.Graphics.FillRectangle(Brushes.LightGray, 0, 0, ColCount * (DefaultColWidth + 1), RowCount * (DefaultRowHeight + 1));
            for (int ACol = 0; ACol < ColCount; ACol++)
                e.Graphics.FillRectangle(SystemBrushes.Window, ACol * (DefaultColWidth + 1), 0, DefaultColWidth, RowCount * (DefaultRowHeight + 1));
            for (int ARow = 0; ARow < RowCount; ARow++)
                e.Graphics.FillRectangle(Brushes.LightGray, 0, ARow * (DefaultRowHeight + 1) + DefaultRowHeight, ColCount * (DefaultColWidth + 1), 1);
            Canvas.FGraphics = e.Graphics;
            for (int ARow = 0; ARow < RowCount; ARow++)
                for (int ACol = 0; ACol < ColCount; ACol++)
                {
                    TRect Rect;
                    Rect.Left = ACol * (DefaultColWidth + 1);
                    Rect.Top = ARow * (DefaultRowHeight + 1);
                    Rect.Right = Rect.Left + DefaultColWidth;
                    Rect.Bottom = Rect.Top + DefaultRowHeight;
                    // State is always empty here, where VCL sets gdFixed, gdSelected or gdFocused
                    // in it. VCL's default grid also has one fixed row and column and scroll bars,
                    // which this grid lacks.
                    OnDrawCell?.Invoke(this, ACol, ARow, Rect, default(TGridDrawState));
                }
            Canvas.FGraphics = null;
        }
    }

    public class Unit
    {
    }
}
