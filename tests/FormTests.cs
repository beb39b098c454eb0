/*
 * Drives the Worms Poligon window through Windows Forms. NewForm builds and shows TForm1 through
 * its factory. Run clicks Start, feeds the counted 40 ms timer ticks to the test's callback, and
 * clicks Stop when the callback returns true, so each test reads the buttons, table, map colours
 * or data file at chosen ticks. Tests share the static Application and the data file beside the
 * executable, so the close test clears Terminated and the save test deletes the file first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Borland.Vcl.Graphics;
using PoligonForm;
using Xunit;
using static Borland.Vcl.Forms.Unit;
using Colour = Borland.Vcl.Graphics.Unit;
using ListViewItem = System.Windows.Forms.ListViewItem;
using Timer = System.Windows.Forms.Timer;

public class FormTests
{
    // an exception in a handler fails the test instead of opening Windows Forms' error dialog
    static FormTests()
    {
        System.Windows.Forms.Application.SetUnhandledExceptionMode(System.Windows.Forms.UnhandledExceptionMode.ThrowException);
    }

    /// <summary>
    /// The eight mind names the table's first column must hold, one row each after Stop.
    /// </summary>
    static readonly string[] Minds = { "Dummy", "Carefull", "Impudent", "Coward", "Simpleton", "Lazy Simpleton", "Gourmet", "Slowcoach" };

    internal static string DataFile
    {
        // Takes the executable's full path with its extension changed, so a program at
        // run\host.exe gives run\host.dat.
        get { return Borland.Vcl.SysUtils.Unit.ChangeFileExt(Application.ExeName, ".dat"); }
    }

    // TForm1 as Application.CreateForm creates it, shown
    static TForm1 NewForm()
    {
        TForm1 Form = (TForm1)TForm1.Form1Factory.Instance.CreateInstance(Application);
        Form.Show();
        return Form;
    }

    // clicks Start; Tick is called at each timer tick of the run and clicks Stop when it returns true
    static void Run(TForm1 Form, Func<int, bool> Tick)
    {
        Timer Timer = new Timer { Interval = 40 };
        int Ticks = 0;
        Timer.Tick += delegate
        {
            // Ticks counts from 1, so Tick == 5 is the fifth tick, about 200 ms after Start at the
            // 40 ms interval.
            if (Timer.Enabled && Tick(++Ticks))
            {
                Timer.Stop();
                Form.Button2.PerformClick();
            }
        };
        Timer.Start();
        Form.Button1.PerformClick();
        // The timer is disposed as soon as the click returns, so every tick that counts arrives
        // while Start's handler is still pumping messages.
        Timer.Dispose();
    }

    static int Rows(TForm1 Form)
    {
        // Casts to the Windows Forms ListView because TListView.Items hides its Items with
        // TListItems, which has no Count.
        return ((System.Windows.Forms.ListView)Form.ListView1).Items.Count;
    }

    static string Cell(TForm1 Form, int Row, int Col)
    {
        // On the Windows Forms item, SubItems[0] is the caption itself, so Col 1 is the table's
        // second column.
        return ((ListViewItem)Form.ListView1.Items[Row]).SubItems[Col].Text;
    }

    [Fact]
    public void TheWindowOpensOnTheSettingsAndTheTable()
    {
        TForm1 Form = NewForm();
        Assert.Equal("Worms Poligon", Form.Text);
        Assert.Equal(Form.GroupBox2.Top + Form.GroupBox2.Height + 10, Form.ClientHeight);
        Assert.Equal(360, Form.Width);
        Assert.Equal(new object[] { "40 x 30", "50 x 37", "64 x 48", "80 x 64" }, Form.ComboBox1.Items.Cast<object>());
        Assert.Equal(5, Form.ComboBox2.Items.Count);
        Assert.Equal(4, Form.ListView1.Columns.Count);
        Assert.True(Form.Button1.Enabled && !Form.Button2.Enabled && !Form.Button3.Enabled);
        Form.Close();
    }

    [Fact]
    public void StartShowsEachWormAndItsMindUntilStop()
    {
        TForm1 Form = NewForm();
        Form.ComboBox2.ItemIndex = 2;
        Form.ComboBox3.ItemIndex = 1;
        List<string> Seen = new List<string>();
        bool Switched = false;
        Run(Form, Tick =>
        {
            Switched = !Form.Button1.Enabled && Form.Button2.Enabled && Form.Button3.Enabled && !Form.GroupBox1.Enabled;
            // Samples the first three rows from tick 6 on, giving the run time to fill them.
            // Column 1 must be a positive number and column 3 must end in a percent sign.
            for (int i = 0; i < 3 && Tick > 5; i++)
                Seen.Add(Form.ListView1.Items[i].Caption + "/" + Cell(Form, i, 1) + "/" + Cell(Form, i, 3));
            return Tick == 15;
        });
        Assert.True(Switched);
        Assert.All(Seen, s => Assert.Contains(s.Split('/')[0], Minds));
        Assert.All(Seen, s => Assert.True(int.Parse(s.Split('/')[1]) > 0 && s.EndsWith("%")));
        Form.Close();
    }

    [Fact]
    public void MapShowsWormsAndTargetsInTheirColoursAndHidesAgain()
    {
        TForm1 Form = NewForm();
        // The height with the map closed; Button3 shows the map at tick 1 and hides it again at
        // tick 10.
        int Closed = Form.ClientHeight;
        HashSet<TColor> Colours = new HashSet<TColor>();
        var Draw = Form.MapGrid.OnDrawCell;
        // Wraps the form's own draw handler and records the brush colour it leaves after each
        // cell.
        Form.MapGrid.OnDrawCell = (s, c, r, Rect, State) => { Draw(s, c, r, Rect, State); Colours.Add(Form.MapGrid.Canvas.Brush.Color); };
        int Shown = 0, Hidden = 0;
        Run(Form, Tick =>
        {
            if (Tick == 1 || Tick == 10)
            {
                Form.Button3.PerformClick();
                if (Tick == 1)
                    Shown = Form.ClientHeight;
                else
                    Hidden = Form.ClientHeight;
            }
            return Tick == 10;
        });
        Assert.Equal(Form.MapGrid.Top + Form.MapGrid.Height + 10, Shown);
        Assert.Equal(Closed, Hidden);
        Assert.Contains(Colour.clBlue, Colours);
        Assert.True(Colours.Contains(Colour.clRed) || Colours.Contains(Colour.clMaroon));
        Form.Close();
    }

    [Fact]
    public void StopListsTheMindsBestFirstAndSavesThemThenStartRunsAgain()
    {
        // Deletes the file so that the sections found afterwards come only from these runs.
        File.Delete(DataFile);
        TForm1 Form = NewForm();
        for (int Round = 0; Round < 2; Round++)
        {
            Run(Form, Tick => Tick == 5);
            Assert.True(Form.Button1.Enabled && !Form.Button2.Enabled && !Form.Button3.Enabled && Form.GroupBox1.Enabled);
            Assert.Equal(8, Rows(Form));
            Assert.Equal(Minds.OrderBy(m => m), Enumerable.Range(0, 8).Select(i => Form.ListView1.Items[i].Caption).OrderBy(m => m));
            int[] Best = Enumerable.Range(0, 8).Select(i => int.Parse(Cell(Form, i, 2))).ToArray();
            // The third column, read as integers, must not rise from one row to the next.
            Assert.Equal(Best.OrderByDescending(b => b), Best);
            string Data = File.ReadAllText(DataFile);
            for (int i = 0; i < 8; i++)
                Assert.Contains("[" + Form.ListView1.Items[i].Caption + "]", Data);
        }
        Form.Close();
    }

    [Fact]
    public void TheMapRepaintsOnEachIdeaWhenShowIdeasIsTicked()
    {
        TForm1 Form = NewForm();
        int IdeaPaints = 0;
        bool OnIdea = false, Silver = false;
        var Draw = Form.MapGrid.OnDrawCell;
        Form.MapGrid.OnDrawCell = (s, c, r, Rect, State) =>
        {
            Draw(s, c, r, Rect, State);
            // Checks only cell 0,0, so each paint is counted once when a method named NewIdea is
            // on the call stack. OnIdea then keeps that answer for the rest of that paint's cells.
            if (c == 0 && r == 0 && (OnIdea = new System.Diagnostics.StackTrace().GetFrames().Any(f => f.GetMethod().Name == "NewIdea")))
                IdeaPaints++;
            Silver |= OnIdea && Form.MapGrid.Canvas.Brush.Color == Colour.clSilver;
        };
        Run(Form, Tick =>
        {
            if (Tick == 1)
                Form.Button3.PerformClick();
            if (Tick == 6)
            {
                Form.CheckBox1.Checked = true;
                // Setting Checked in code doesn't run OnClick, so the handler is called directly.
                Form.CheckBox1.OnClick(Form.CheckBox1);
            }
            // Tick 500, about 20 s, bounds the run if ideas never repaint the map.
            return IdeaPaints > 20 || Tick == 500;
        });
        Assert.True(IdeaPaints > 20 && Silver);
        Form.Close();
    }

    [Fact]
    public void ClosingTheWindowDuringARunEndsTheRunAndThenTheProgram()
    {
        object Form = null;
        // Created through CreateForm so that it becomes MainForm, which the deferred close in
        // OnFormClosing needs.
        Application.CreateForm(TForm1.Form1Factory.Instance, ref Form);
        TForm1 Form1 = (TForm1)Form;
        bool Stayed = false;
        int LastTick = 0;
        Timer Timer = new Timer { Interval = 100 };
        Timer.Tick += delegate
        {
            Timer.Stop();
            // Run starts from a tick of Application.Run's loop, 100 ms after start, so Start's
            // handler runs inside a real message loop.
            Run(Form1, Tick =>
            {
                if (Tick == 2)
                    Form1.Close();
                Stayed = Form1.Visible && !Form1.IsDisposed;
                LastTick = Tick;
                return Tick == 50;
            });
        };
        Timer.Start();
        Application.Run();
        // Application is static and shared, so Terminated is cleared for the tests that run after
        // this one.
        Application.Terminated = false;
        Assert.True(Stayed && Form1.IsDisposed);
        Assert.True(LastTick < 50, "the run went on until Stop");
        // The table still gets all eight rows, as it does after a normal Stop.
        Assert.Equal(8, Rows(Form1));
    }
}
