/*
 * Keeps every thing in the world in one list and a fixed 1000 by 1000 occupancy grid, FMap, which
 * holds the list index of the thing covering each cell, or -1. IsBusy answers occupancy questions
 * against FMap and also records each probed point in a TwwIdeas thing, raising OnNewIdea, unless
 * FNotIdea suppresses this. Update rebuilds FMap from live things, then updates each thing in
 * turn, clearing the idea trail before each one and resurrecting any thing that has died. AddThing
 * and DeleteThing keep each thing's FAbsoluteIndex equal to its list position, which FMap relies
 * on.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi.System;
using Borland.Vcl.Classes;
using Borland.Vcl.Contnrs;
using Borland.Vcl.Types;

namespace wwClasses 
{
public partial class TwwWorld : IDisposable {
	public TwwWorld([System.Runtime.InteropServices.In] TRect aBounds) 
	{
		f_Things = new TObjectList();
		f_Bounds = aBounds;
		f_Ideas = new TwwIdeas(this, 0);
		FNotIdea = false;
		ClearMap();
	}
	
	public virtual void Dispose() 
	{
		if (!(Disposed_)) 
		{
			f_Ideas.Free();
			f_Things.Free();
			Disposed_ = true;
		}
	}
	
	public bool IsFree([System.Runtime.InteropServices.In] TPoint aPOint, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue(wwTypes.TwwEntities.weLive)] wwTypes.TwwEntities aWhat)  {
		return !(IsBusy(aPOint, aWhat));
	}
	
	public bool IsBusy([System.Runtime.InteropServices.In] TPoint aPOint, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue(wwTypes.TwwEntities.weLive)] wwTypes.TwwEntities aWhat)  {
		TwwThing aThing = null;
		return IsBusy(aPOint, ref aThing, aWhat);
	}
	
	/// <summary>
	/// A point outside the bounds counts as busy, but aThing stays null. A point inside is busy
	/// only if its thing's entity bit is set in the aWhat mask; for example, an entity with ordinal
	/// 1 matches only when bit value 2 is in aWhat.
	/// </summary>
	public bool IsBusy([System.Runtime.InteropServices.In] TPoint aPoint, ref TwwThing aThing, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue(wwTypes.TwwEntities.weLive)] wwTypes.TwwEntities aWhat)  {
		bool Result = false;
		int Index;
		TwwThing TheThing;
		wwTypes.TwwEntity CurrentEntity;
		aThing = null;
		Result = false;
		if (!FNotIdea) 
		{
			f_Ideas.AddPoint(aPoint);
			if (f_OnNewIdea != null) f_OnNewIdea(this);
		}
		if (IsLegal(aPoint)) 
		{
			Index = FMap[aPoint.X, aPoint.Y];
			if (Index > -1) 
			{
				TheThing = this[Index];
				CurrentEntity = TheThing.Entity;
				if (((byte) CurrentEntity < 8 ? (1 << (byte) CurrentEntity) & ((byte) aWhat) : 0) != 0) 
				{
					aThing = TheThing;
					Result = true;
					return Result;
				}
			}
		}
		else 
		{
			Result = true;
		}
		return Result;
	}
	
	public TwwThing ThingAt([System.Runtime.InteropServices.In] TPoint aPoint)  {
		TwwThing Result = null;
		// Probes made while painting or inspecting the map are kept out of the idea trail. The
		// finally block restores recording even if IsBusy throws.
		FNotIdea = true;
		try 
		{
			TwwThing aThing = null;
			if (IsBusy(aPoint, ref aThing, wwTypes.TwwEntities.weLive | wwTypes.TwwEntities.weNotLive)) 
			{
				Result = aThing;
				return Result;
			}
			else if (f_Ideas.IsMe(aPoint)) 
			{
				Result = f_Ideas;
			}
		}
		finally 
		{
			FNotIdea = false;
		}
		return Result;
	}
	public virtual void Update() {
		int i;
		TwwThing aThing;
		// Occupancy is rebuilt from live things before any of them moves in this tick.
		ClearMap();
		for (i = 0; i <= Count - 1; i++) 
		{
			aThing = this[i];
			if (aThing.IsLive) 
			{
				AddThingToMap(aThing);
			}
		}
		for (i = 0; i <= Count - 1; i++) 
		{
			// The idea trail is emptied before each thing updates, so it holds only the points
			// probed by the thing currently updating.
			f_Ideas.Ressurect();
			this[i].Update();
			if (this[i].IsDead) 
			{
				Ressurect(this[i]);
			}
		}
	}
	

	public void DeleteThing(int aIndex) {
		object aObject;
		aObject = f_Things.get_Items(aIndex);
		f_Things.Delete(aIndex);
		// Later things shift down by one, so their indexes are renumbered to match the new list
		// positions that FMap refers to.
		for (int i = aIndex; i <= Count - 1; i++) this[i].FAbsoluteIndex = i;
		Borland.Vcl.SysUtils.Unit.FreeAndNil(ref aObject);
	}

	public void AddThing([System.Runtime.InteropServices.In] TwwThing aThing) {
		// The index equals the position the thing is about to take in the list.
		aThing.FAbsoluteIndex = f_Things.Count;
		f_Things.Add(aThing);
		aThing.Ressurect();
	}

	public bool IsLegal([System.Runtime.InteropServices.In] TPoint aPoint)  {
		// Both ends are inclusive. Bounds must stay within 0..999, because AddThingToMap indexes
		// FMap directly.
		return Borland.Vcl.Math.Unit.InRange(aPoint.X, f_Bounds.Left, f_Bounds.Right) &&
			Borland.Vcl.Math.Unit.InRange(aPoint.Y, f_Bounds.Top, f_Bounds.Bottom);
	}
	
	internal void AddThingToMap([System.Runtime.InteropServices.In] TwwThing aThing) {
		int i;
		for (i = 0; i <= aThing.Length - 1; i++) 
		{
			FMap[aThing[i].Position.X, aThing[i].Position.Y] = aThing.AbsoluteIndex;
		}
	}
	
	internal void ClearMap() {
		int i;
		int j;
		for (i = 0; i != 1000; i++) 
		{
			for (j = 0; j != 1000; j++) 
			{
				FMap[i, j] = -1;
			}
		}
	}
	
	/// <summary>
	/// Counts every thing in the list, live or dead, including the idea trail created in the
	/// constructor.
	/// </summary>
	internal int GetCount()  {
		return f_Things.Count;
	}
	
	/// <summary>
	/// Returns null for an out-of-range index instead of throwing.
	/// </summary>
	internal TwwThing GetThings(int Index)  {
		TwwThing Result = null;
		if (Borland.Vcl.Math.Unit.InRange(Index, 0, Count - 1)) 
		{
			Result = f_Things.get_Items(Index) as TwwThing;
		}
		return Result;
	}
	
	internal int[,] FMap = new int[1000, 1000];

	protected internal virtual void Ressurect([System.Runtime.InteropServices.In] TwwThing aThing) {
		aThing.Ressurect();
	}

	internal TObjectList f_Things;
	internal TRect f_Bounds;
	internal TwwIdeas f_Ideas;

	internal TNotifyEvent f_OnNewIdea;
	internal bool FNotIdea;
	protected internal bool Disposed_;
	[System.ComponentModel.BrowsableAttribute(false)]
	public int Count {
		get 
		{
			return GetCount();
		}
	}
	[System.Runtime.CompilerServices.IndexerName("Things")]
	[System.ComponentModel.BrowsableAttribute(false)]
	public TwwThing this[int Index]  {
		get 
		{
			return GetThings(Index);
		}
	}
	[System.ComponentModel.BrowsableAttribute(false)]
	public TRect Size {
		get 
		{
			return f_Bounds;
		}
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	public TNotifyEvent get_OnNewIdea() {
		return f_OnNewIdea;
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void set_OnNewIdea(TNotifyEvent Value) {
		f_OnNewIdea = Value;
	}
	[System.ComponentModel.BrowsableAttribute(false)]
	public event TNotifyEvent OnNewIdea {
		[MethodImpl(MethodImplOptions.Synchronized)]
		add {
			set_OnNewIdea(value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove {
			if (get_OnNewIdea() == value) 
			{
				set_OnNewIdea(null);
			}
		}
	}
	public void Free()  {
		TObjectHelper.Free(this);
	}
}


public partial class TwwIdeas : TwwThing {
	/// <summary>
	/// Starts empty. Variety -1 marks the trail for the form's colour lookup.
	/// </summary>
	public TwwIdeas([System.Runtime.InteropServices.In] TwwWorld aWorld, [System.Runtime.InteropServices.In] int aLength) : base(aWorld, 0) {
		Variety = -1;
	}
	public override void Ressurect() {
		Length = 0;
	}
}

}
