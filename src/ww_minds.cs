/*
 * Chooses the controllers that steer worms and keeps their lifetime statistics in an INI file.
 * TwwMindCenter is a list of TwwMind objects. AddMind loads each mind's saved figures from the
 * section named by its Caption, and Dispose writes every mind's figures back before releasing the
 * file. RandomMind picks a mind with odds proportional to its average worm length. A mind's Think
 * records the worm's maxima, gives it a live target if needed, and defers to the subclass's
 * Thinking for a direction; PostMorten folds each finished worm into the totals.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Vcl.Contnrs;
using Borland.Vcl.Types;
using Borland.Vcl.IniFiles;
using wwTypes;
using wwWorms;

using Borland.Delphi.System;

#endregion

namespace wwMinds
{
    public partial class TwwMindCenter : TObjectList, IDisposable
    {
        internal string FDataFileName;
        internal TIniFile FDataFile;
        protected internal bool Disposed_;

        /// <summary>
        /// Returns null if the item at Index is not a TwwMind.
        /// </summary>
        internal TwwMind GetMinds(int Index) { return (base[Index] as TwwMind); }

        public TwwMindCenter(string aDataFileName)
        {
            FDataFileName = aDataFileName;
            FDataFile = new TIniFile(FDataFileName);
        }

        /// <summary>
        /// Each mind's figures are written back before the INI file object is freed. Disposed_
        /// stops a second call from writing again.
        /// </summary>
        public virtual void Dispose()
        {
            if ((!(Disposed_)))
            {
                for (int i = 0; i <= Count - 1; i++)
                    this[i].WriteValues(FDataFile);
                FDataFile.Free();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Roulette-wheel choice over 100 slots. Each mind gets slots in proportion to its
        /// AverageLength, and a mind with no data counts as 50. Example: averages of 0 and 150 give
        /// a Total of 200 and weights of 25 and 75, so slots 0-24 name mind 0 and slots 25-99 name
        /// mind 1. Integer division can leave Filled below 100 (three minds of 50 get 33 each, so
        /// Filled is 99), and Random(Filled) draws only among filled slots. Returns null for an
        /// empty list.
        /// </summary>
        public TwwMind RandomMind()
        {
            int Weight;
            int Filled;
            int[] Slots = new int[100];
            if ((Count > 0))
            {
                int Total = 0;
                for (int i = 0; i <= Count - 1; i++)
                {
                    if ((this[i].AverageLength == 0))
                        Total = (Total + 50);
                    else
                    {
                        Total = (Total + this[i].AverageLength);
                    }
                }
                Filled = 0;
                for (int i = 0; i <= Count - 1; i++)
                {
                    if ((this[i].AverageLength == 0))
                        Weight = (5000/Total);
                    else
                        Weight = ((this[i].AverageLength*100)/Total);
                    for (int j = Filled; j <= Filled + Weight - 1; ++j)
                    {
                        Slots[j] = i;
                    }
                    // Each mind's Weight is overwritten with its current share, and WriteValues
                    // later saves it.
                    this[i].Weight = Weight;
                    Filled = (Filled + Weight);
                }
                return this[Slots[Borland.Delphi.System.Unit.Random(Filled)]];
            }
            else
                return null;
        }

        /// <summary>
        /// The mind's saved figures are read from the INI section named by its Caption.
        /// </summary>
        public void AddMind(TwwMind aMind)
        {
            Add(aMind);
            aMind.ReadValues(FDataFile);
        }

        public void Resort()
        {
            Sort(wwMinds.Unit.CompareLength);
        }

        [IndexerName("Minds"), Browsable(false)]
        public TwwMind this[int Index]
        {
            get { return GetMinds(Index); }
        }
        static TwwMindCenter()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(wwMinds.Unit).TypeHandle);

        }
    }

    public abstract partial class TwwMind
    {
        /// <summary>
        /// Thing currently being steered. Think sets it, and the IsFree, IsBusy, IsMe and IsLegal
        /// helpers read it, so those helpers work only once Think has run.
        /// </summary>
        internal wwClasses.TwwThing f_CurrentThing;
        internal int FMaxThingAge;
        internal int FMaxThingLength;
        internal int FWeight;
        /// <summary>
        /// Sum of the final lengths of all things reported to PostMorten. Together with FTotalWorms
        /// it yields AverageLength.
        /// </summary>
        internal long FTotalLength;
        internal int FTotalWorms;
        internal long FTotalAge;
        /// <summary>
        /// Holds the highest age-per-target ratio seen so far, not a running mean.
        /// </summary>
        internal int FAverageThinkTime;

        protected internal abstract string GetCaption();

        protected internal abstract wwTypes.TDirection Thinking();

        /// <summary>
        /// Whole-number mean: a total of 300 over 4 worms gives 75. Returns 0 before any worm has
        /// been reported.
        /// </summary>
        internal int GetAverageLength()
        {
            if ((TotalWorms != 0))
                return (int)(TotalLength/TotalWorms);
            else
                return 0;
        }

        /// <summary>
        /// True when the cell one step from From in direction Dir holds no live entity, judged
        /// through the current thing's world.
        /// </summary>
        protected internal bool CheckPoint(TPoint From, wwTypes.TDirection Dir)
        {
            return IsFree(wwUtils.Unit.MovePoint(From, Dir));
        }

        protected internal virtual string GetEnglishCaption()
        {
            return Borland.Delphi.System.TObjectHelper.ClassName(Borland.Delphi.System.TObjectHelper.ClassType(this));
        }

        protected internal bool IsFree(TPoint aPOint)
        {
            return Thing.IsFree(aPOint, TwwEntities.weLive);
        }

        protected internal bool IsBusy(TPoint aPOint)
        {
            return Thing.IsBusy(aPOint);
        }

        protected internal bool IsMe(TPoint aPoint)
        {
            return Thing.IsMe(aPoint);
        }

        protected internal wwClasses.TwwThing Thing { get { return f_CurrentThing; } }

        /// <summary>
        /// The maximum length and age are updated from aFor before it becomes the current thing.
        /// Only worms get a direction: a worm whose target is missing or dead gets a new one from
        /// FindTarget. If no target is found, dtNone is returned, which makes Move do nothing.
        /// </summary>
        public TDirection Think(wwClasses.TwwThing aFor)
        {
            FMaxThingLength = Borland.Vcl.Math.Unit.Max(aFor.Length, MaxThingLength);
            FMaxThingAge = Borland.Vcl.Math.Unit.Max(FMaxThingAge, aFor.Age);
            f_CurrentThing = aFor;
            if ((Thing != null))
            {
                if ((Thing is TwwWorm))
                {
                    if (((Thing as TwwWorm).Target == null) || (Thing as TwwWorm).Target.IsDead)
                        (Thing as TwwWorm).Target = FindTarget(Thing);
                    if ((Thing as TwwWorm).Target == null)
                        return wwTypes.TDirection.dtNone;
                    return Thinking();
                }
                else
                    return wwTypes.TDirection.dtNone;
            }
            else
                return wwTypes.TDirection.dtNone;
        }

        /// <summary>
        /// Requires the thing's world to be a TWormsField, and picks the target nearest the thing's
        /// head.
        /// </summary>
        public virtual wwClasses.TwwThing FindTarget(wwClasses.TwwThing aThing)
        {
            return ((aThing.World as WormsWorld.TWormsField).NearestTarget(aThing.Head.Position));
        }

        public bool IsLegal(TPoint aPoint)
        {
            return Thing.World.IsLegal(aPoint);
        }

        /// <summary>
        /// Missing keys default to 0, so a mind with no saved section starts with blank statistics.
        /// </summary>
        public void ReadValues(TIniFile DataFile)
        {
            FMaxThingLength = DataFile.ReadInteger(Caption, "MaxLen", 0);
            FMaxThingAge = DataFile.ReadInteger(Caption, "MaxAge", 0);
            FWeight = DataFile.ReadInteger(Caption, "Weight", 0);
            FTotalLength = DataFile.ReadInteger(Caption, "TotalLen", 0);
            FTotalAge = DataFile.ReadInteger(Caption, "TotalAge", 0);
            FTotalWorms = DataFile.ReadInteger(Caption, "Worms", 0);
            FAverageThinkTime = DataFile.ReadInteger(Caption, "ThinkTime", 0);
        }

        /// <summary>
        /// The long totals are narrowed to int so they fit WriteInteger, matching the integer reads
        /// in ReadValues.
        /// </summary>
        public void WriteValues(TIniFile DataFile)
        {
            DataFile.WriteInteger(Caption, "MaxLen", FMaxThingLength);
            DataFile.WriteInteger(Caption, "MaxAge", FMaxThingAge);
            DataFile.WriteInteger(Caption, "Weight", FWeight);
            DataFile.WriteInteger(Caption, "TotalLen", (int)(FTotalLength));
            DataFile.WriteInteger(Caption, "TotalAge", (int)(FTotalAge));
            DataFile.WriteInteger(Caption, "Worms", FTotalWorms);
            DataFile.WriteInteger(Caption, "ThinkTime", FAverageThinkTime);
        }

        /// <summary>
        /// Adds the thing's age and final length to the totals and counts it. For a worm with at
        /// least one target, the think time becomes the larger of the stored value and age divided
        /// by target count; for example, age 120 with 4 targets gives 30.
        /// </summary>
        public void PostMorten(wwClasses.TwwThing aThing)
        {
            FTotalAge = (FTotalAge + aThing.Age);
            FTotalLength = (FTotalLength + aThing.Length);
            FTotalWorms++;
            if ((aThing is TwwWorm) && ((aThing as TwwWorm).TargetCount > 0))
                FAverageThinkTime = Borland.Vcl.Math.Unit.Max((FAverageThinkTime), (aThing.Age/(aThing as TwwWorm).TargetCount));
        }

        [Browsable(false)]
        public int AverageLength { get { return GetAverageLength(); } }

        /// <summary>
        /// Falls back to the class name when GetCaption returns an empty string. This string is
        /// also the INI section name for the mind's statistics.
        /// </summary>
        [Browsable(false)]
        public string Caption { get { return GetCaption() == "" ? GetEnglishCaption() : GetCaption(); } }

        [Browsable(false)]
        public string EnglishCaption { get { return GetEnglishCaption(); } }

        [Browsable(false)]
        public int MaxThingLength { get { return FMaxThingLength; } }

        [Browsable(false)]
        public int MaxThingAge { get { return FMaxThingAge; } }

        [Browsable(false)]
        public int Weight
        {
            get { return FWeight; }
            set { FWeight = value; }
        }

        [Browsable(false)]
        public long TotalLength { get { return FTotalLength; } }

        [Browsable(false)]
        public int TotalWorms { get { return FTotalWorms; } }

        [Browsable(false)]
        public long TotalAge { get { return FTotalAge; } }

        [Browsable(false)]
        public int AverageThinkTime { get { return FAverageThinkTime; } }

        /// <summary>
        /// These static helpers forward class-level queries for a MindClass reference to
        /// TObjectHelper.
        /// </summary>
        static public string ClassName(MindClass Self)
        {
            return Borland.Delphi.System.TObjectHelper.ClassName(Self);
        }

        static public bool ClassNameIs(MindClass Self, string Name)
        {
            return Borland.Delphi.System.TObjectHelper.ClassNameIs(Self, Name);
        }

        static public TClass ClassParent(MindClass Self)
        {
            return Borland.Delphi.System.TObjectHelper.ClassParent(Self);
        }

        static public Type ClassInfo(MindClass Self)
        {
            return Borland.Delphi.System.TObjectHelper.ClassInfo(Self);
        }

        static public bool InheritsFrom(MindClass Self, TClass AClass)
        {
            return Borland.Delphi.System.TObjectHelper.InheritsFrom(Self, AClass);
        }

        static public System.Reflection.MemberInfo MethodAddress(MindClass Self, string AName)
        {
            return Borland.Delphi.System.TObjectHelper.MethodAddress(Self, AName);
        }

        static public string MethodName(MindClass Self, System.Reflection.MemberInfo ACode)
        {
            return Borland.Delphi.System.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress(string AName)
        {
            return Borland.Delphi.System.TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Forces the wwMinds.Unit type initializer to run before this class is first used.
        /// </summary>
        static TwwMind()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(wwMinds.Unit).TypeHandle);

        }
    }
}
