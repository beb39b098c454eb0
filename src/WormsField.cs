/*
 * Specializes the generic world into a worm game that owns a mind center, loaded from a .dat file
 * named after the executable and given eight minds. It also creates worms and targets whenever
 * MaxWormsCount or MaxTargetCount is assigned. It adds target and worm views over the single thing
 * list: the Targets indexer and TargetCount see only live targets, WormsCount counts only live
 * worms, and get_Worms indexes every worm, live or dead. After each base update it resurrects all
 * targets or all worms when none of that kind is alive. Its Ressurect override lets the
 * instant-resurrection flags decide whether a single dead thing comes back.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using wwClasses;
using wwWorms;
using wwTypes;
using wwMinds;
using wwStarMind;
using wwDummyMind;
using wwVelvavelMinds;
using wwSimpleMind;

using Borland.Delphi;
using Borland.Vcl.Types;
using Borland.Vcl.Classes;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Forms;

namespace WormsWorld
{
    public partial class TWormsField : TwwWorld
    {
        public TWormsField([In] TRect aBounds) : base(aBounds)
        {
            // The mind center must exist before MaxWormsCount is set, because each new worm is
            // given it.
            FMindCenter = new TwwMindCenter(Borland.Vcl.SysUtils.Unit.ChangeFileExt(Borland.Vcl.Forms.Unit.Application.ExeName, ".dat"));
            FMindCenter.AddMind(new TDummyMind());
            FMindCenter.AddMind(new TCarefullMind());
            FMindCenter.AddMind(new TImpudentMind());
            FMindCenter.AddMind(new TCowardMind());
            FMindCenter.AddMind(new TSimpletonMind());
            FMindCenter.AddMind(new TLazyMind());
            FMindCenter.AddMind(new TGourmetMind());
            FMindCenter.AddMind(new TAStarMind());
        }

        /// <summary>
        /// The mind center is freed before the base disposes the things, and the flag stops a
        /// second call from freeing again.
        /// </summary>
        public override void Dispose() {
            if (!(Disposed_)) 
            {
                FMindCenter.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Uses the Targets indexer, so only live targets are scanned. The strict &lt; keeps the
        /// first of several equally close targets. Returns null when no target is live.
        /// </summary>
        public TwwTarget NearestTarget([In] TPoint aPoint)  {
            int i;
            int k;
            int l;
            TwwTarget Result = null;
            int aIndex = -1;
            l = int.MaxValue;
            for (i = 0; i <= TargetCount - 1; i++) 
            {
                if (this[i].IsLive) 
                {
                    k = wwUtils.Unit.CalcDistance(aPoint, this[i].Head.Position);
                    if (k < l) 
                    {
                        l = k;
                        aIndex = i;
                    }
                }
            }
            if (aIndex > -1) 
            {
                Result = this[aIndex];
            }
            return Result;
        }
        /// <summary>
        /// The running best starts at 0, so a target wins only with Power above 0. If none does, k
        /// stays 0 and the first live target is returned; for example, powers 0, 3, 3 give index 1.
        /// With no live targets the result is null.
        /// </summary>
        public TwwTarget PowerestTarget()  {
            int i;
            int j = 0;
            int k = 0;
            TwwTarget Result = null;
            for (i = 0; i <= TargetCount - 1; i++) 
            {
                if (this[i].Power > j && this[i].IsLive) 
                {
                    j = this[i].Power;
                    k = i;
                }
            }
            Result = this[k];
            return Result;
        }
        public TwwTarget RandomTarget([In] TPoint aPoint) {
            // aPoint does not affect the choice. Random(TargetCount) picks an index from 0 to
            // TargetCount - 1 among live targets.
            return this[Borland.Delphi.System.Unit.Random(TargetCount)];
        }
        public override void Update() {
            base.Update();
            // This catches the case where every target is dead, for example when instant
            // resurrection is off.
            if (TargetCount == 0) 
            {
                RessurectTargets();
            }
            if (WormsCount == 0) 
            {
                RessurectWorms();
            }
        }
        internal int GetTargetCount()  {
            TwwThing aThing;
            int i;
            int k = 0;
            for (i = 0; i <= Count - 1; i++) 
            {
                aThing = base[i];
                if (aThing is TwwTarget && aThing.IsLive) 
                {
                    k++;
                }
            }
            return k;
        }
        /// <summary>
        /// Index counts only live targets, so index 0 is the first live target in list order.
        /// Returns null when Index is past the last live target.
        /// </summary>
        internal TwwTarget GetTargets(int Index)  {
            TwwThing aThing;
            int i;
            int k = 0;
            TwwTarget Result = null;
            for (i = 0; i <= Count - 1; i++) 
            {
                aThing = base[i];
                if (aThing is TwwTarget && aThing.IsLive) 
                {
                    if (k == Index) 
                    {
                        Result = (TwwTarget)aThing;
                        break;
                    }
                    k++;
                }
            }
            return Result;
        }
        /// <summary>
        /// Unlike GetTargets, this counts dead worms too, so indexes stay stable while worms die.
        /// This means WormsCount, which counts only live worms, can be smaller than the number of
        /// worms this method reaches.
        /// </summary>
        internal TwwWorm GetWorms(int Index)  {
            int i;
            TwwThing aThing;
            int k = 0;
            TwwWorm Result = null;
            for (i = 0; i <= Count - 1; i++) 
            {
                aThing = base[i];
                if (aThing is TwwWorm) 
                {
                    if (k == Index) 
                    {
                        Result = (TwwWorm)aThing;
                        break;
                    }
                    k++;
                }
            }
            return Result;
        }
        internal int GetWormsCount()  {
            TwwThing aThing;
            int i;
            int k = 0;
            for (i = 0; i <= Count - 1; i++) 
            {
                aThing = base[i];
                if (aThing is TwwWorm && aThing.IsLive) 
                {
                    k++;
                }
            }
            return k;
        }
        internal void SetInstantRessurecctTargets([In] bool Value)  {
            FInstantRessurecctTargets = Value;
        }
        internal void SetInstantRessurecctWorms([In] bool Value)  {
            FInstantRessurecctWorms = Value;
        }
        /// <summary>
        /// Every existing target is deleted and Value new ones are created. The index is not
        /// advanced after a delete, because the next thing has shifted into that slot.
        /// </summary>
        internal void SetMaxTargetCount([In] int Value)  {
            int i;
            FMaxTargetCount = Value;
            i = 0;
            while (i < Count) 
            {
                if (base[i] is TwwTarget) 
                {
                    DeleteThing(i);
                } 
                else
                {
                     i++;
                }
            }
            for (i = 0; i <= MaxTargetCount - 1; i++)
            {
                // AddThing resurrects each new target, which places it in the world at once.
                AddThing(new TwwTarget(this));
            }
        }
        internal void SetMaxWormsCount([In] int Value) {
            int i;
            FMaxWormsCount = Value;
            i = 0;
            while (i < Count) 
            {
                if (base[i] is TwwWorm) 
                {
                    DeleteThing(i);
                } 
                else
                {
                    i++;
                }
            }
            for (i = 0; i <= MaxWormsCount - 1; i++)
            {
                // Each worm receives the shared mind center and its ordinal from 0 to Value - 1.
                AddThing(new TwwWorm(this, FMindCenter, i));
            }
        }
		/// <summary>
		/// Overrides the base, which always resurrects. When the matching flag is off, a dead thing
		/// stays dead until Update finds none of its kind alive.
		/// </summary>
		protected internal override void Ressurect([In] TwwThing aThing) {
	        if (aThing is TwwWorm && InstantRessurectWorms) 
	        {
	            aThing.Ressurect();
	        }
	        else if (aThing is TwwTarget && InstantRessurectTargets) 
	        {
	            aThing.Ressurect();
	        }
        }
        protected internal void RessurectTargets() {
            int i;

            for (i = 0; i <= Count - 1; i++)
            {
                if (base[i] is TwwTarget) base[i].Ressurect();
            }
        }
        protected internal void RessurectWorms() {
            int i;

            // get_Worms counts dead worms as well, so indexes 0..MaxWormsCount-1 reach every worm
            // created by SetMaxWormsCount.
            for (i = 0; i <= MaxWormsCount - 1; i++)
            {
                get_Worms(i).Ressurect();
            }
        }

        [BrowsableAttribute(false)]
        public int TargetCount  {
            get
            {
                return GetTargetCount();
            }
        }
        /// <summary>
        /// Hides the base indexer. On this class, this[i] means the i-th live target, while base[i]
        /// means the i-th thing of any kind.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Targets")]
        [BrowsableAttribute(false)]
        public new TwwTarget this[int Index]  {
            get
            {
                return GetTargets(Index);
            }
        }
        public TwwWorm get_Worms(int Index)  {
            return GetWorms(Index);
        }
        [BrowsableAttribute(false)]
        public int WormsCount  {
            get
            {
                return GetWormsCount();
            }
        }
        /// <summary>
        /// Read by the Ressurect override each time a target dies.
        /// </summary>
        [BrowsableAttribute(false)]
        public bool InstantRessurectTargets {
            get
            {
                return FInstantRessurecctTargets;
            }
            set
            {
                SetInstantRessurecctTargets(value);
            }
        }
        [BrowsableAttribute(false)]
        public bool InstantRessurectWorms {
            get
            {
                return FInstantRessurecctWorms;
            }
            set
            {
                SetInstantRessurecctWorms(value);
            }
        }
        /// <summary>
        /// Assigning this property rebuilds all targets, not just the limit.
        /// </summary>
        [BrowsableAttribute(false)]
        public int MaxTargetCount {
            get
            {
                return FMaxTargetCount;
            }
            set
            {
                SetMaxTargetCount(value);
            }
        }
        /// <summary>
        /// Assigning this property replaces every worm with new ones.
        /// </summary>
        [BrowsableAttribute(false)]
        public int MaxWormsCount {
            get
            {
                return FMaxWormsCount;
            }
            set
            {
                SetMaxWormsCount(value);
            }
        }
        [BrowsableAttribute(false)]
        public TwwMindCenter MindCenter {
            get
            {
                return FMindCenter;
            }
        }

        internal TwwMindCenter FMindCenter;
        internal bool FInstantRessurecctTargets;
        internal bool FInstantRessurecctWorms;
        internal int FMaxTargetCount;
        internal int FMaxWormsCount;

    }

}
