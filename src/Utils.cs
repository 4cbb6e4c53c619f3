/*
 * Static extension helpers for dates, season colours, conversions and grids of doubles kept as a
 * list of rows. Stack cuts a flat list into rows of seven and Merge flattens rows back, so AddTo
 * can combine grids of different shapes. The arithmetic helpers build new lists instead of editing
 * their input, apart from AddToFirst and RAddToFirst, whose result shares its rows with the input.
 * Get_Season_Brush chains MonthNum into Season_Brushs to pick a colour for a date.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Linq;

namespace MonthValDistro
{
    public static class Utils
    {

        public struct Season
        {
            public static Brush Winter = Brushes.LightBlue;
            public static Brush Spring = Brushes.LightGreen;
            public static Brush Summer = ToBrush( System.Windows.Media.Color.FromArgb(255, 255, 230, 153));
            public static Brush Fall = ToBrush( System.Windows.Media.Color.FromArgb(255, 248, 203, 173));
        }

        /// <summary>
        /// Maps months to season indexes: 1–3 to 0, 4–6 to 1, 7–9 to 2, 10–12 to 3, and 13 to 0.
        /// </summary>
        public static Dictionary< int, int > MonthNum = new Dictionary< int, int >() { { 1, 0 },  { 2, 0 },  { 3, 0 },  { 4, 1 },  { 5, 1 },  { 6, 1 },  { 7, 2 },  { 8, 2 },  { 9, 2 },  { 10, 3 },  { 11, 3 },  { 12, 3 },  { 13, 0 }, };
        public static Dictionary< int, Brush > Season_Brushs = new Dictionary< int, Brush >() { { 0, Season.Winter }, { 1, Season.Spring }, { 2, Season.Summer }, { 3, Season.Fall } };

        public static DateTime First(this DateTime DT)
        {
            return new DateTime( DT.Year, DT.Month, 1 );
        }

        public static DateTime Last( this DateTime DT )
        {
            // First of the month, one month on, one day back: February 2024 gives March 1, then
            // February 29.
            DateTime T = new DateTime( DT.Year, DT.Month, 1 );
            T = T.AddMonths(1);
            T = T.AddDays(-1);
            return T;
        }

        public static DateTime ToDate( this string item)
        {
            int M = 0, D = 0, Y = 0;
            // Text with slashes is read as month/day/year and text with dashes as year-month-day,
            // so "3/15/2024" and "2024-03-15" give the same date.
            if ( item.Contains( '/' ) )
            {
                var Parts = item.Split( '/' );
                Parts.Clean();
                M = Parts[0].ToInt32();
                D = Parts[1].ToInt32();
                Y = Parts[2].ToInt32();
            }
            else if ( item.Contains( '-' ) )
            {
                var Parts = item.Split( '-' );
                Parts.Clean();
                M = Parts[1].ToInt32();
                D = Parts[2].ToInt32();
                Y = Parts[0].ToInt32();
            }
            // A string with neither separator leaves the parts at 0 and ends here, as does any
            // part that parses to 0.
            if ( M == 0 || D == 0 || Y == 0 )
            {
                throw new Exception();
            }
            return ToDate( M, D, Y );
        }
        
        public static DateTime ToDate( string M, string D, string Y)
        {
            return ToDate( M.ToInt32(), D.ToInt32(), Y.ToInt32() );  
        }
        
        public static DateTime ToDate( int M, int D, int Y)
        {
            // Arguments come in month, day, year order but DateTime takes year, month, day, hence
            // the reordering.
            return new DateTime( Y, M, D );
        }

        public static List< List< double > > AddTo(this List< List< double > > DLL1, List< List< double > > DLL2 )
        {
            List< double > DLL3 = new List< double >();
            // Both grids are flattened and summed pairwise up to the shorter length; 35 and 30
            // values give 30 sums, restacked as rows of 7, 7, 7, 7 and 2.
            var D1 = Merge( DLL1 );
            var D2 = Merge( DLL2 );
            int L1 = D1.Count(), L2 = D2.Count; 
            if(L2 < L1)
            {
                L1 = L2;
            }
            for( int I = 0; I < L1; I++ ) 
            {
                DLL3.Add( D1[ I ] + D2[ I ] );
            }
            return Stack( DLL3 );
        }

        public static List< double > N0AddTo(this List< double > Ma, Double Num)
        {
            var N1 = new List< double >();

            foreach ( var item in Ma )
            {
                // Zero entries stay zero and every other entry is shifted, so [0, 2, 3] plus 1
                // gives [0, 3, 4].
                if ( item == 0 )
                {
                    N1.Add( 0 );
                    continue;
                }
                N1.Add( item + Num );
            }
            return N1;
        }

        public static List< List< Double > > N0AddTo( this List< List< Double > > Ma, Double Num )
        {
            var N1 = new List< List< Double > >();

            Ma.ForEach( x => { N1.Add( N0AddTo(x, Num ) ); } );
            return N1;
        }

        public static List<double> MultiplyBy( this List< double > Ma, double Num )
        {
            var N1 = new List< double >();
            Ma.ForEach( x => { N1.Add( x * Num ); } );
            return N1;
        }
        public static List< List< double > > MultiplyBy( this List< List< double > > Ma, double Num)
        {
            var N1 = new List< List< double > >();
            Ma.ForEach( x => { N1.Add( MultiplyBy(x, Num ) ); } );
            return N1;
        }

        public static List<double> RMultiplyBy( this List<double> Ma, double Num )
        {
            var N1 = new List<double>();
            // Each product is rounded to two decimals, e.g. 1.234 times 2 gives 2.47.
            Ma.ForEach( x => { N1.Add( Math.Round(x * Num, 2) ); } );
            return N1;
        }
        public static List<List<double>> RMultiplyBy( this List<List<double>> Ma, double Num )
        {
            var N1 = new List<List<double>>();
            Ma.ForEach( x => { N1.Add( x.RMultiplyBy( Num ) ); } );
            return N1;
        }

        public static double Sum(this List< List< double > > Ma)
        {
            double Sum = 0;
            foreach (var item in Ma)
            {
                Sum += item.Sum();
            }
            return Sum;
        }

        public static List< List< double > > AddToFirst(this List< List< double > > Ma, double Num)
        {
            // Only the outer list is copied; the rows are the same list objects as in Ma, so the
            // change below is seen through Ma as well.
            var N1 = new List< List< double > >(Ma);
            bool GoAgain = false;
            for ( int X = 0; X < Ma.Count; X++ )
            {
                for ( int Y = 0; Y < Ma[ X ].Count; Y++ )
                {
                    // Num goes to the first non-zero entry in row order and both loops then stop;
                    // [[0, 0], [5, 1]] plus 2 gives [[0, 0], [7, 1]], and an all-zero grid comes
                    // back unchanged.
                    if ( Ma[ X ][ Y ] != 0 )
                    {
                        GoAgain = true;
                        N1[ X ][ Y ] += Num;
                    }
                    if ( GoAgain )
                    {
                        break;
                    }
                }
                if ( GoAgain )
                {
                    break;
                }
            }
            return N1;
        }
        public static List< List< double > > RAddToFirst(this List< List< double > > Ma, double Num)
        {
            var N1 = new List< List< double > >(Ma);
            bool GoAgain = false;
            for ( int X = 0; X < Ma.Count; X++ )
            {
                for ( int Y = 0; Y < Ma[ X ].Count; Y++ )
                {
                    if ( Ma[ X ][ Y ] != 0 )
                    {
                        GoAgain = true;
                        N1[ X ][ Y ] += Num;
                        // Same walk as AddToFirst, but the one changed entry is rounded to two
                        // decimals.
                        N1[ X ][ Y ] = Math.Round( N1[ X][ Y], 2);
                    }
                    if ( GoAgain )
                    {
                        break;
                    }
                }
                if ( GoAgain )
                {
                    break;
                }
            }
            return N1;
        }

        public static Double Maxx(this List< Double > Ma)
        {
            // Enumerable.Max throws on an empty list, so an empty row or grid throws here.
            return Ma.Max();
        }
        public static Double Maxx( this List< List< Double > > Ma )
        {
            var N1 = new List< Double >();
            Ma.ForEach( x => { N1.Add( x.Maxx() ); } );
            return N1.Maxx();
        }

        public static List< double > DivideBy(this List< double > Ma, double Num)
        {
            var N1 = new List< double >();
            foreach ( var item in Ma )
            {
                var Quotient = item / Num;
                // Only 0 divided by 0 gives NaN, which becomes 0; a non-zero entry divided by 0
                // stays infinite, so [0, 4] over 0 gives [0, +∞].
                if (double.IsNaN(Quotient))
                {
                    N1.Add( 0 );
                    continue;
                }
                N1.Add( Quotient );
            }
            return N1;
        }

        public static List< List< double > > DivideBy(this List< List< double > > Ma, double Num)
        {
            var N1 = new List< List< double > >();
            Ma.ForEach( x => { N1.Add( DivideBy(x, Num ) ); } );
            return N1;
        }

        public static List< double > Merge( this List< List< double > > tem )
        {
            var DL = new List< double >();
            tem.ForEach( x => { DL.AddRange( x ); } );
            return DL;
        }
        public static List< List< double > > Stack(this List< double > tem)
        {
            var DLL = new List< List< double > >();
            DLL.Add(new List < double >() );
            int I = 0, J = 0;
            foreach ( var item in tem )
            {
                if ( I > 6 )
                {
                    I = 0; J++;
                    DLL.Add( new List< double >() );
                }
                DLL[J].Add( item );
                I++;
            }
            return DLL;
        }

        public static Brush Get_Season_Brush( this DateTime Dat )
        {
            return Season_Brushs[ MonthNum[ Dat.Month ] ];
        }
        
        public static SolidColorBrush ToBrush(this System.Windows.Media.Color myColor )
        {
            return new SolidColorBrush( myColor );
        }

        public static string[] Clean( this string[] tem )
        {
            // Returns a new array without null or empty strings; the array passed in is left as it
            // was.
            return tem.Where( x=> !string.IsNullOrEmpty( x ) ).ToArray();
        }

        public static int ToInt32<T>(this T Obj)
        {
            // Convert.ToInt32 throws on text that is not a number and rounds fractions to the
            // nearest even integer, so 2.5 gives 2.
            return Convert.ToInt32( Obj );
        }
        public static int SafeToInt32<T>(this T Obj)
        {
            try
            {
                return Convert.ToInt32( Obj );
            }
            catch
            {

                // Any conversion failure gives 0, so a result of 0 does not tell a real zero from
                // a failure.
                return 0;
            }
        }

        public static double ToDouble<T>(this T Obj)
        {
            return Convert.ToDouble(Obj);
        }

        public static List< List< double > > Get_Identity( this List< List< double > > Ma )
        {
            var N1 = new List< List< double > >();
            foreach ( var item in Ma )
            {
                var I1 = new List< double >();
                foreach ( var Item in item )
                {
                    // Positive entries become 1 and zero or negative entries become 0, keeping the
                    // grid's shape.
                    if(Item > 0)
                    {
                        I1.Add( 1 );
                    }
                    else
                    {
                        I1.Add( 0 );
                    }
                }
                N1.Add( I1 );
            }
            return N1;
        }

        public static List< T > Revers< T >(this List< T > Ma)
        {
            // The copy is reversed, so Ma keeps its order.
            var N1 = new List< T >( Ma );
            N1.Reverse();
            return N1;
        }
        public static int CountN0( this List<double> Ma)
        {
            var Sum = 0;
            foreach ( var item in Ma )
            {
                // NaN is unequal to 0, so NaN entries are counted.
                if(item != 0)
                {
                    Sum++;
                }
            }
            return Sum;
        }
        public static int CountN0( this List<List<double>> Ma )
        {
            int Sum = 0;
            Ma.ForEach( x=> { Sum += CountN0( x ); } );
            return Sum;
        }
    }
}
