/*
 * Runs and displays a worm simulation in a form. The Start handler builds a TWormsField from the
 * chosen map size and worm and target counts. It then drives a loop that calls Update, copies each
 * worm's stats into the list view, repaints the grid and yields to the message queue until Stop is
 * pressed or the application ends. Afterwards it lists the minds' results and frees the world. The
 * grid's draw handler and the NewIdea event read FWorld while that loop runs, so they depend on
 * FCAncel and FMapVisible to decide whether to draw.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.Forms;
using Borland.Vcl.Classes;
using Borland.Vcl.Grids;
using Borland.Vcl.Graphics;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Types;

using wwClasses;
using WormsWorld;
using wwMinds;
using wwWorms;
using wwUtils;
using wwStarMind;
using wwDummyMind;
using wwVelvavelMinds;
using wwSimpleMind;

namespace PoligonForm 
{
public partial class TForm1 : TForm
{
	public TGroupBox GroupBox1;
	public TLabel Label1;
	public TComboBox ComboBox1;
	public TComboBox ComboBox2;
	public TComboBox ComboBox3;
	public TLabel Label3;
	public TLabel Label2;
	public TButton Button1;
	public TButton Button2;
	public TGroupBox GroupBox2;
	public TListView ListView1;
	public TButton Button3;
	public TDrawGrid MapGrid;
	public TCheckBox CheckBox1;
	/// <summary>
	/// Exists only while Button1Click runs; it is freed in that method's finally block.
	/// </summary>
	internal TWormsField FWorld;
	/// <summary>
	/// Set by the Stop button and polled by the run loop; the grid draw handler also skips drawing
	/// while it is true.
	/// </summary>
	internal bool FCAncel;
	internal bool FMapVisible;
	internal bool FShowIdeas;

	public TForm1(System.ComponentModel.Component AOwner) : base(AOwner) 
	{
	}

	public TForm1(System.ComponentModel.Component AOwner, int Dummy, TDesignClass ADesignClass) : base(AOwner, Dummy, ADesignClass) 
	{
	}

	public void Button1Click(object Sender) {
		int i;
		TListItem aItem;
		TRect aRect;

		// A new TRect starts at zero, so if ComboBox1 has no valid selection the world is a single
		// cell from (0,0) to (0,0).
		aRect = new TRect();
		aRect.Left = 0;
		aRect.Top = 0;
		switch (ComboBox1.ItemIndex) {
			case 0 :
				aRect.Right = 40;
				aRect.Bottom = 30;
				break;
			case 1 :
				aRect.Right = 50;
				aRect.Bottom = 37;
				break;
			case 2 :
				aRect.Right = 64;
				aRect.Bottom = 48;
				break;
			case 3 :
				aRect.Right = 80;
				aRect.Bottom = 64;
				break;
		}
		// Bounds are inclusive (IsLegal uses InRange on both ends), so Right = 40 needs 41
		// columns, numbered 0..40.
		MapGrid.ColCount = aRect.Right + 1;
		// One pixel per column is taken off before dividing; for example, a 330-pixel grid with 41
		// columns gets (330 - 41) / 41 = 7 pixels per column.
		MapGrid.DefaultColWidth = (MapGrid.Width - MapGrid.ColCount) / MapGrid.ColCount;
		MapGrid.RowCount = aRect.Bottom + 1;
		MapGrid.DefaultRowHeight = (MapGrid.Height - MapGrid.RowCount) / MapGrid.RowCount;
		ListView1.Items.Clear();
		// Five blank rows are created in advance so the run loop can write into ListView1.Items[i]
		// by worm position instead of adding rows on every tick.
		for (i = 0; i != 5; i++) {
			aItem = ListView1.Items.Add();
			aItem.Caption = "";
			aItem.SubItems.Add("");
			aItem.SubItems.Add("");
			aItem.SubItems.Add("");
		}
		FCAncel = false;
		Button1.Enabled = false;
		Button2.Enabled = true;
		Button3.Enabled = true;
		GroupBox1.Enabled = false;
		FWorld = new TWormsField(aRect);
		// Hooked before the counts are set, because setting MaxWormsCount and MaxTargetCount
		// creates and resurrects things immediately.
		FWorld.OnNewIdea += NewIdea;
		try {
			// The counts come from zero-based combo indexes, so index 0 means one worm or one
			// target.
			FWorld.MaxWormsCount = ComboBox2.ItemIndex + 1;
			FWorld.MaxTargetCount = ComboBox3.ItemIndex + 1;
			FWorld.InstantRessurectTargets = true;
			FWorld.InstantRessurectWorms = true;
			FCAncel = false;
			// This clears idea display for the new run even if CheckBox1 is still checked, until
			// the box is clicked again.
			FShowIdeas = false;
			do 
			{
				FWorld.Update();
				for (i = 0; i <= FWorld.WormsCount - 1; i++) 
				{
					aItem = ListView1.Items[i];
					aItem.Caption = FWorld.get_Worms(i).Mind.Caption;
					aItem.SubItems.set_Strings(0, Borland.Vcl.SysUtils.Unit.IntToStr(FWorld.get_Worms(i).Length));
					aItem.SubItems.set_Strings(1, Borland.Vcl.SysUtils.Unit.IntToStr(FWorld.get_Worms(i).Mind.MaxThingLength));
					aItem.SubItems.set_Strings(2, Borland.Vcl.SysUtils.Unit.IntToStr(FWorld.get_Worms(i).Mind.Weight) + "%");
				}
				MapGrid.Invalidate();
				// Lets Stop, the map toggle and grid painting run inside this loop; without it
				// FCAncel could never become true.
				Borland.Vcl.Forms.Unit.Application.ProcessMessages();
				Borland.Vcl.SysUtils.Unit.Sleep(25);
			} 
			while(FCAncel == false && !Borland.Vcl.Forms.Unit.Application.Terminated);
			// After the run the list switches from live worms to per-mind totals, taken from the
			// mind center in reverse index order after Resort.
			FWorld.MindCenter.Resort();
			ListView1.Items.Clear();
			for (i = FWorld.MindCenter.Count - 1; i >= 0; i--) 
			{
				aItem = ListView1.Items.Add();
				aItem.Caption = FWorld.MindCenter[i].Caption;
				aItem.SubItems.Add(Borland.Vcl.SysUtils.Unit.IntToStr(FWorld.MindCenter[i].AverageLength));
				aItem.SubItems.Add(Borland.Vcl.SysUtils.Unit.IntToStr(FWorld.MindCenter[i].MaxThingLength));
				aItem.SubItems.Add(Borland.Vcl.SysUtils.Unit.IntToStr(FWorld.MindCenter[i].Weight) + "%");
			}
		}
		finally {
			// Runs even if the loop raises an exception, so the buttons and settings group are
			// always re-enabled.
			FWorld.Free();
			Button3.Enabled = false;
			Button2.Enabled = false;
			Button1.Enabled = true;
			GroupBox1.Enabled = true;
		}
	}

	public void Button2Click(object Sender) {
		FCAncel = true;
	}


	public void Button3Click(object Sender) {
		// Only the form height changes. The map lies below GroupBox2, so a shorter client area
		// hides it.
		FMapVisible = !(FMapVisible);
		if (FMapVisible == true) {
			ClientHeight = MapGrid.Top + MapGrid.Height + 10;
			Width = 360;
		}
		else {
			ClientHeight = GroupBox2.Top + GroupBox2.Height + 10;
			Width = 360;
		}
	}

	public void FormCreate(object Sender) {
		// Seeds the random generator used elsewhere, for example by TWormsField.RandomTarget.
		Borland.Delphi.System.Unit.Randomize();
		ClientHeight = GroupBox2.Top + GroupBox2.Height + 10;
		Width = 360;
		FMapVisible = false;
	}

	public void MapGridDrawCell(System.Object Sender, int ACol, int ARow, TRect Rect, TGridDrawState State) {
		if (FCAncel == false) 
		{
			if (FMapVisible == true) 
			{
				MapGrid.Canvas.Brush.Color = Borland.Vcl.Graphics.Unit.clWhite;
				// ThingAt does not record probe points, so painting does not add to the idea
				// trail. Empty cells stay white.
				TwwThing aThing = FWorld.ThingAt(Borland.Vcl.Types.Unit.Point(ACol, ARow));
				if (aThing != null) 
				{
					if (aThing.Entity == wwTypes.TwwEntity.weLive) 
					{
						MapGrid.Canvas.Brush.Color = Unit.WormColor[aThing.Variety];
					}
					else 
					{
						// Targets and the idea trail share this table. TwwIdeas has Variety -1, so
						// probed cells use TargetColor[0] and target varieties are shifted up by
						// one.
						MapGrid.Canvas.Brush.Color = Unit.TargetColor[aThing.Variety + 1];
					}
				}
				MapGrid.Canvas.FillRect(Rect);
			}
		}
	}

	public void CheckBox1Click(object Sender) {
		FShowIdeas = CheckBox1.Checked;
	}

	/// <summary>
	/// Raised by the world each time a point is probed. Refresh repaints synchronously so the probe
	/// can be seen at once, and ProcessMessages keeps the form responsive during long searches.
	/// </summary>
	internal void NewIdea(object Sender) {
		if (FMapVisible == true && FShowIdeas == true) 
		{
			MapGrid.Refresh();
		}
		Borland.Vcl.Forms.Unit.Application.ProcessMessages();
	}
}
}
