/*
 * Grid helpers for the worm game: they convert between directions and one-cell offsets, rotate and
 * invert directions, classify body-segment shapes and measure Manhattan distance. AddPoint is the
 * one table behind movement. IncPoint and both MovePoint overloads add its entries, and CalcDir
 * searches it to turn a unit offset back into a direction. Y grows downward, since dtUp is (0,-1).
 */
using System;

namespace wwUtils
{
    using Borland.Vcl.Types;

    using wwTypes;
    /// <remarks>
    /// Пара шагов от текущей пары, в направлениях движения
    /// ([dtUp..dtLeft])
    /// </remarks>
    public class Unit
    {
        /// <summary>
        /// Indexed by TDirection ordinal: dtNone and dtStop both map to (0,0), then Left (-1,0), Up
        /// (0,-1), Right (1,0) and Down (0,1). A direction outside 0..5 would index past the end.
        /// </summary>
        internal static readonly TPoint[] AddPoint = new TPoint[]
        {
            Borland.Vcl.Types.Unit.Point(0, 0), Borland.Vcl.Types.Unit.Point(0, 0), Borland.Vcl.Types.Unit.Point(-1, 0), Borland.Vcl.Types.Unit.Point(0, -1), Borland.Vcl.Types.Unit.Point(1, 0), Borland.Vcl.Types.Unit.Point(0, 1)
        };

        /// <summary>
        /// Classifies the shape between two cells. The same cell gives ctNone; a shared X gives
        /// ctUp or ctDown depending on which Y is larger; a shared Y gives ctLeft or ctRight. For
        /// diagonal neighbours, ZeroPoint is the corner cell. For example, From (0,1), To (1,0),
        /// Zero (1,1) matches the first diagonal test and gives ctLeftUp. Each bent shape is tested
        /// in both travel directions, and any unmatched diagonal falls through to ctLeftDown.
        /// </summary>
        public static TCurve BodySegment(TPoint FromPoint, TPoint ToPoint, TPoint ZeroPoint)
        {
            TCurve Result_;
            if (Equal(FromPoint, ToPoint))
                Result_ = TCurve.ctNone;
            else if (FromPoint.X == ToPoint.X)
                if (FromPoint.Y > ToPoint.Y)
                    Result_ = TCurve.ctUp;
                else
                    Result_ = TCurve.ctDown;
            else if (FromPoint.Y == ToPoint.Y)
                if (FromPoint.X > ToPoint.X)
                    Result_ = TCurve.ctLeft;
                else
                    Result_ = TCurve.ctRight;
            else if ((FromPoint.X < ToPoint.X) && (FromPoint.Y > ToPoint.Y) && (ZeroPoint.X == ToPoint.X) && (ZeroPoint.Y == FromPoint.Y))
                Result_ = TCurve.ctLeftUp;
            else if ((FromPoint.X > ToPoint.X) && (FromPoint.Y < ToPoint.Y) && (ZeroPoint.X == FromPoint.X) && (ZeroPoint.Y == ToPoint.Y))
                Result_ = TCurve.ctLeftUp;
            else if ((FromPoint.X < ToPoint.X) && (FromPoint.Y < ToPoint.Y) && (ZeroPoint.X == FromPoint.X) && (ZeroPoint.Y == ToPoint.Y))
                Result_ = TCurve.ctRightUp;
            else if ((FromPoint.X > ToPoint.X) && (FromPoint.Y > ToPoint.Y) && (ZeroPoint.X == ToPoint.X) && (ZeroPoint.Y == FromPoint.Y))
                Result_ = TCurve.ctRightUp;
            else if ((FromPoint.X < ToPoint.X) && (FromPoint.Y > ToPoint.Y) && (ZeroPoint.X == FromPoint.X) && (ZeroPoint.Y == ToPoint.Y))
                Result_ = TCurve.ctRightDown;
            else if ((FromPoint.X > ToPoint.X) && (FromPoint.Y < ToPoint.Y) && (ZeroPoint.X == ToPoint.X) && (ZeroPoint.Y == FromPoint.Y))
                Result_ = TCurve.ctRightDown;
            else
                Result_ = TCurve.ctLeftDown;
            return Result_;
        }
        /// <summary>
        /// Compares X and Y separately; true only when both match.
        /// </summary>
        public static bool Equal(TPoint A, TPoint B)
        {
            bool Result_;
            if ((A.X != B.X) || (A.Y != B.Y))
                Result_ = false;
            else
                Result_ = true;
            return Result_;
        }
        /// <summary>
        /// Rotates clockwise Up-&gt;Right-&gt;Down-&gt;Left-&gt;Up; dtNone and dtStop come back
        /// unchanged.
        /// </summary>
        public static TDirection ShiftDir(TDirection ADir)
        {
            TDirection Result_;
            switch (ADir)
            {
                case TDirection.dtUp:
                    Result_ = TDirection.dtRight;
                    break;
                case TDirection.dtRight:
                    Result_ = TDirection.dtDown;
                    break;
                case TDirection.dtDown:
                    Result_ = TDirection.dtLeft;
                    break;
                case TDirection.dtLeft:
                    Result_ = TDirection.dtUp;
                    break;
                default:
                    Result_ = ADir;
                    break;

            }
            return Result_;
        }
        /// <summary>
        /// Rotates counter-clockwise Up-&gt;Left-&gt;Down-&gt;Right-&gt;Up; non-moves come back
        /// unchanged.
        /// </summary>
        public static TDirection ShiftDirLeft(TDirection ADir)
        {
            TDirection Result_;
            switch (ADir)
            {
                case TDirection.dtUp:
                    Result_ = TDirection.dtLeft;
                    break;
                case TDirection.dtRight:
                    Result_ = TDirection.dtUp;
                    break;
                case TDirection.dtDown:
                    Result_ = TDirection.dtRight;
                    break;
                case TDirection.dtLeft:
                    Result_ = TDirection.dtDown;
                    break;
                default:
                    Result_ = ADir;
                    break;

            }
            return Result_;
        }
        /// <summary>
        /// Returns the opposite direction; dtNone and dtStop come back unchanged.
        /// </summary>
        public static TDirection InvertDir(TDirection ADir)
        {
            TDirection Result_;
            switch (ADir)
            {
                case TDirection.dtUp:
                    Result_ = TDirection.dtDown;
                    break;
                case TDirection.dtRight:
                    Result_ = TDirection.dtLeft;
                    break;
                case TDirection.dtDown:
                    Result_ = TDirection.dtUp;
                    break;
                case TDirection.dtLeft:
                    Result_ = TDirection.dtRight;
                    break;
                default:
                    Result_ = ADir;
                    break;

            }
            return Result_;
        }
        /// <summary>
        /// Returns one step from FromPoint toward ToPoint. When both axes differ, ftVertical zeroes
        /// X and ftHorizontal zeroes Y. For example, From (5,5), To (2,7) with ftVertical gives
        /// Delta (3,-2), which becomes (0,-2), then (0,1), which is dtDown.
        /// </summary>
        public static TDirection CalcDir(TPoint FromPoint, TPoint ToPoint, TwwFavoriteType FavoriteDir)
        {
            TDirection Result_;
            int i;
            TPoint Delta = new TPoint();
            Delta.X = FromPoint.X - ToPoint.X;
            Delta.Y = FromPoint.Y - ToPoint.Y;
            if ((Delta.X != 0) && (Delta.Y != 0))
                if (FavoriteDir == TwwFavoriteType.ftVertical)
                    Delta.X = 0;
                else
                    Delta.Y = 0;
            // Delta is From minus To, so its sign is flipped to point toward ToPoint.
            if (Delta.X > 0)
                Delta.X = -1;
            else if (Delta.X < 0)
                Delta.X = 1;
            if (Delta.Y > 0)
                Delta.Y = -1;
            else if (Delta.Y < 0)
                Delta.Y = 1;
            Result_ = TDirection.dtStop;
            // The search starts at dtStop, so equal points (zero delta) return dtStop rather than
            // dtNone.
            for (i = (int)TDirection.dtStop; i <= (int)TDirection.dtDown; ++i)
                if (Equal(AddPoint[i], Delta))
            {
                Result_ = (TDirection)i;
                break;
            }
            return Result_;
        }
        /// <summary>
        /// Moves APoint in place by its AddPoint offset; dtNone and dtStop leave it where it is.
        /// </summary>
        public static void IncPoint(ref TPoint APoint, TDirection ADir)
        {
            APoint.X = APoint.X + (AddPoint[(int)ADir].X);
            APoint.Y = APoint.Y + (AddPoint[(int)ADir].Y);
        }
        public static void MovePoint(TPoint FromPoint, TDirection Dir, ref TPoint ToPoint)
        {
            ToPoint = FromPoint;
            IncPoint(ref ToPoint, Dir);
        }
        public static TPoint MovePoint(TPoint FromPoint, TDirection Dir)
        {
            TPoint Result_;
            Result_ = FromPoint;
            IncPoint(ref Result_, Dir);
            return Result_;
        }
        /// <summary>
        /// Manhattan distance; for example, (1,2) to (4,0) is 3 + 2 = 5. TwwNode uses it for both
        /// its initial cost from the start and its estimate to the finish.
        /// </summary>
        public static int CalcDistance(TPoint A, TPoint B)
        {
            int Result_;
            Result_ = System.Math.Abs(A.X - B.X) + System.Math.Abs(A.Y - B.Y);
            return Result_;
        }
        /// <summary>
        /// True when the cells are more than one step apart in Manhattan terms. The same cell or
        /// side-adjacent cells give false; diagonal neighbours, at distance 2, give true.
        /// </summary>
        public static bool IsTurn(TPoint A, TPoint B)
        {
            bool Result_;
            Result_ = System.Math.Abs(A.X - B.X) + System.Math.Abs(A.Y - B.Y) > 1;
            return Result_;
        }
        /// <summary>
        /// Swaps ftVertical and ftHorizontal.
        /// </summary>
        public static TwwFavoriteType InvertFavorite(TwwFavoriteType aFavorite)
        {
            TwwFavoriteType Result_;
            if (aFavorite == TwwFavoriteType.ftVertical)
                Result_ = TwwFavoriteType.ftHorizontal;
            else
                Result_ = TwwFavoriteType.ftVertical;
            return Result_;
        }
    }
}
