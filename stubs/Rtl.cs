// Our own small stand-in of Borland VCL.NET's run-time units (Borland.Delphi.System, Borland.Vcl.Types,
// Classes, Contnrs, Math, SysUtils, IniFiles and the units that src/ only names): written from what src/
// calls, not Borland's code. Each member does the real work on the .NET Framework.
using System.Collections.Generic;
using System.IO;
using Borland.Delphi.System;

namespace Borland.Delphi.System
{
    using global::System;
    using global::System.Reflection;

    public class Unit
    {
        // the one generator behind Random, Randomize and Math.RandomFrom
        internal static Random RandSeed = new Random();

        public static int Random(int ARange)
        {
            return RandSeed.Next(ARange);
        }

        public static void Randomize()
        {
            RandSeed = new Random(Environment.TickCount);
        }
    }

    /// <summary>A class reference (Delphi's "class of"): the type it creates and its parent's reference.</summary>
    public class TClass
    {
        public RuntimeTypeHandle FInstanceTypeHandle;
        public TClass FClassParent;
    }

    [AttributeUsage(AttributeTargets.Enum)]
    public class TSetElementTypeAttribute : Attribute
    {
        public TSetElementTypeAttribute(Type ElementType)
        {
        }
    }

    /// <summary>TObject's members, by reflection.</summary>
    public static class TObjectHelper
    {
        const BindingFlags AllInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static void Free(object Self)
        {
            (Self as IDisposable)?.Dispose();
        }

        public static TClass ClassType(object Self)
        {
            // Makes a new TClass on every call and leaves FClassParent null, so ClassParent of it
            // gives null and two calls never give the same object. In Delphi, ClassType gives the
            // class's single metaclass.
            return new TClass { FInstanceTypeHandle = Self.GetType().TypeHandle };
        }

        public static Type ClassInfo(TClass Self)
        {
            return Type.GetTypeFromHandle(Self.FInstanceTypeHandle);
        }

        public static string ClassName(TClass Self)
        {
            return ClassInfo(Self).Name;
        }

        public static bool ClassNameIs(TClass Self, string Name)
        {
            return string.Equals(ClassName(Self), Name, StringComparison.OrdinalIgnoreCase);
        }

        public static TClass ClassParent(TClass Self)
        {
            return Self.FClassParent;
        }

        public static bool InheritsFrom(TClass Self, TClass AClass)
        {
            return ClassInfo(AClass).IsAssignableFrom(ClassInfo(Self));
        }

        public static MemberInfo MethodAddress(TClass Self, string AName)
        {
            // Finds any instance method, public or not, ignoring case, where Delphi's
            // MethodAddress finds only published methods.
            return ClassInfo(Self).GetMethod(AName, AllInstance | BindingFlags.IgnoreCase);
        }

        public static string MethodName(TClass Self, MemberInfo ACode)
        {
            return ACode?.Name;
        }

        public static object FieldAddress(object Self, string AName)
        {
            // Gives the field's value, where Delphi's FieldAddress gives the address of a
            // published field.
            return Self.GetType().GetField(AName, AllInstance | BindingFlags.IgnoreCase)?.GetValue(Self);
        }

        /// <summary>Hands Message to Self's method that takes a message of its type; unhandled ones are dropped.</summary>
        public static void Dispatch(object Self, ref object Message)
        {
            // Chooses the handler by the message's type. Delphi chooses by the message ID and
            // hands unhandled messages to DefaultHandler, which is never called here.
            foreach (MethodInfo m in Self.GetType().GetMethods(AllInstance))
            {
                ParameterInfo[] p = m.GetParameters();
                if (p.Length == 1 && p[0].ParameterType.IsByRef && p[0].ParameterType.GetElementType().IsInstanceOfType(Message))
                {
                    object[] args = { Message };
                    m.Invoke(Self, args);
                    Message = args[0];
                    return;
                }
            }
        }
    }
}

namespace Borland.Vcl.Types
{
    public struct TPoint
    {
        public int X;
        public int Y;
    }

    public struct TRect
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }

    public class Unit
    {
        public static TPoint Point(int AX, int AY)
        {
            TPoint Result;
            Result.X = AX;
            Result.Y = AY;
            return Result;
        }
    }
}

namespace Borland.Vcl.Classes
{
    public delegate int TListSortCompare(object Item1, object Item2);

    public delegate void TNotifyEvent(object Sender);

    public class Unit
    {
    }
}

namespace Borland.Vcl.Contnrs
{
    using System;
    using Borland.Vcl.Classes;

    /// <summary>A list of objects that frees the objects it owns when they leave it.</summary>
    public class TObjectList : IDisposable
    {
        public class ObjectListFactory : TClass
        {
            public static ObjectListFactory Instance = new ObjectListFactory();

            public ObjectListFactory()
            {
                FInstanceTypeHandle = typeof(TObjectList).TypeHandle;
            }

            public virtual object CreateInstance()
            {
                return new TObjectList();
            }

            public virtual object CreateInstance(bool AOwnsObjects)
            {
                return new TObjectList(AOwnsObjects);
            }
        }

        readonly List<object> FList = new List<object>();
        readonly bool FOwnsObjects;

        public TObjectList() : this(true)
        {
        }

        public TObjectList(bool AOwnsObjects)
        {
            FOwnsObjects = AOwnsObjects;
        }

        public int Count
        {
            get { return FList.Count; }
        }

        public object this[int Index]
        {
            get { return FList[Index]; }
        }

        public object get_Items(int Index)
        {
            return FList[Index];
        }

        public int Add(object AObject)
        {
            FList.Add(AObject);
            return FList.Count - 1;
        }

        public void Delete(int Index)
        {
            // An index out of range throws ArgumentOutOfRangeException here, where Delphi raises
            // EListError.
            object aObject = FList[Index];
            FList.RemoveAt(Index);
            if (FOwnsObjects)
                TObjectHelper.Free(aObject);
        }

        public int Remove(object AObject)
        {
            int Index = FList.IndexOf(AObject);
            if (Index >= 0)
                Delete(Index);
            return Index;
        }

        public void Clear()
        {
            while (FList.Count > 0)
                Delete(FList.Count - 1);
        }

        public object First()
        {
            return FList[0];
        }

        public void Sort(TListSortCompare Compare)
        {
            FList.Sort((Item1, Item2) => Compare(Item1, Item2));
        }

        public void Dispose()
        {
            Clear();
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }

    public class Unit
    {
    }
}

namespace Borland.Vcl.Math
{
    public class Unit
    {
        public static bool InRange(int AValue, int AMin, int AMax)
        {
            return AValue >= AMin && AValue <= AMax;
        }

        public static int CompareValue(int A, int B)
        {
            return A < B ? -1 : A > B ? 1 : 0;
        }

        public static int Max(int A, int B)
        {
            return A > B ? A : B;
        }

        public static int RandomFrom(int[] AValues)
        {
            return AValues[Borland.Delphi.System.Unit.Random(AValues.Length)];
        }
    }
}

namespace Borland.Vcl.SysUtils
{
    public class Unit
    {
        public static string ChangeFileExt(string FileName, string Extension)
        {
            return Path.ChangeExtension(FileName, Extension);
        }

        public static string IntToStr(int Value)
        {
            return Value.ToString();
        }

        public static void Sleep(int Milliseconds)
        {
            System.Threading.Thread.Sleep(Milliseconds);
        }

        public static void FreeAndNil(ref object Obj)
        {
            object aObject = Obj;
            Obj = null;
            TObjectHelper.Free(aObject);
        }
    }
}

namespace Borland.Vcl.IniFiles
{
    using System;

    /// <summary>An ini file on disk, read and written at each call as Windows' profile functions do.</summary>
    public class TIniFile
    {
        readonly string FFileName;

        public TIniFile(string FileName)
        {
            // A relative name is taken from the current directory here, where Windows' profile
            // functions look for it in the Windows directory.
            FFileName = FileName;
        }

        // the index of Ident's line in Section (or -1), and where Section ends
        int Find(List<string> Lines, string Section, string Ident, out int SectionEnd)
        {
            int Result = -1;
            SectionEnd = -1;
            for (int i = 0; i < Lines.Count; i++)
            {
                string Line = Lines[i].Trim();
                if (Line.StartsWith("["))
                {
                    if (SectionEnd >= 0)
                        break;
                    if (string.Equals(Line.Trim('[', ']'), Section, StringComparison.OrdinalIgnoreCase))
                        SectionEnd = i + 1;
                }
                else if (SectionEnd >= 0 && Line.Length > 0)
                {
                    SectionEnd = i + 1;
                    int Eq = Line.IndexOf('=');
                    if (Eq > 0 && string.Equals(Line.Substring(0, Eq).Trim(), Ident, StringComparison.OrdinalIgnoreCase))
                        Result = i;
                }
            }
            return Result;
        }

        List<string> ReadLines()
        {
            return new List<string>(File.Exists(FFileName) ? File.ReadAllLines(FFileName) : new string[0]);
        }

        public int ReadInteger(string Section, string Ident, int Default)
        {
            List<string> Lines = ReadLines();
            int i = Find(Lines, Section, Ident, out _);
            int Value;
            // Only plain decimal text is read here, where Delphi's ReadInteger also accepts hex
            // such as $1A.
            if (i >= 0 && int.TryParse(Lines[i].Substring(Lines[i].IndexOf('=') + 1).Trim(), out Value))
                return Value;
            return Default;
        }

        public void WriteInteger(string Section, string Ident, int Value)
        {
            List<string> Lines = ReadLines();
            int SectionEnd;
            int i = Find(Lines, Section, Ident, out SectionEnd);
            string Line = Ident + "=" + Value;
            if (i >= 0)
                Lines[i] = Line;
            else if (SectionEnd >= 0)
                Lines.Insert(SectionEnd, Line);
            else
            {
                Lines.Add("[" + Section + "]");
                Lines.Add(Line);
            }
            File.WriteAllLines(FFileName, Lines);
        }

        // nothing is held open between calls
        public void Free()
        {
        }
    }

    public class Unit
    {
    }
}

// units that src/ only names in its static constructors
namespace Borland.Vcl.Windows { public class Unit { } }
namespace Borland.Vcl.Messages { public class Unit { } }
namespace Borland.Vcl.Variants { public class Unit { } }
namespace Borland.Vcl.Controls { public class Unit { } }
namespace Borland.Vcl.Dialogs { public class Unit { } }
