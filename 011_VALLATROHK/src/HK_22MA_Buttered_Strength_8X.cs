/*
 * Builds a trend-strength oscillator from 22 two-pole Butterworth filters of the bar midpoint
 * (OPEN + CLOSE) / 2, with periods 8 to 176 in steps of 8. For each filter it tests whether it
 * sits at or above every slower filter (up tests) and whether each slower filter sits at or above
 * every faster one (down tests). It counts both sets and takes half their difference as Str,
 * plotted with its one-bar lag StrR. The lines are split into rising and falling pieces for
 * colouring, and the gaps between Str and StrR and between both lines and zero are shaded. Clamped
 * 34-bar bands and fixed ±10.5 guides frame the oscillator.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_22MA_Buttered_Strength_8X : FormulaBase
    {
        public HK_22MA_Buttered_Strength_8X()
        {
        }
        /// <summary>
        /// Runs in one pass: filters, then comparison series, then counts, then the Str value and
        /// its plots, and finally the package of series to draw.
        /// </summary>
        public override FormulaPackage Run( IDataProvider DP )
        {
            // The provider is stored before any series is built from OPEN and CLOSE.
            DataProvider = DP;
            // Filter n uses period 8 * n, so X1 (8) is the fastest and X22 (176) the slowest. The
            // input is the bar midpoint: open 10, close 12 gives 11.
            FormulaData X1 = BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2, 8 );
            X1.Name = "X1";
            FormulaData X2 = BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2, 16 );
            X2.Name = "X2";
            FormulaData X3 = BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2, 24 );
            X3.Name = "X3";
            FormulaData X4 = BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2, 32 );
            X4.Name = "X4";
            FormulaData X5 = BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2, 40 );
            X5.Name = "X5";
            FormulaData X6 = BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2, 48 );
            X6.Name = "X6";
            FormulaData X7 = BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2, 56 );
            X7.Name = "X7";
            FormulaData X8 = BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2, 64 );
            X8.Name = "X8";
            FormulaData X9 = BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2, 72 );
            X9.Name = "X9";
            FormulaData X10 = BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2, 80 );
            X10.Name = "X10";
            FormulaData X11 = BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2, 88 );
            X11.Name = "X11";
            FormulaData X12 = BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2, 96 );
            X12.Name = "X12";
            FormulaData X13 = BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2, 104 );
            X13.Name = "X13";
            FormulaData X14 = BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2, 112 );
            X14.Name = "X14";
            FormulaData X15 = BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2, 120 );
            X15.Name = "X15";
            FormulaData X16 = BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2, 128 );
            X16.Name = "X16";
            FormulaData X17 = BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2, 136 );
            X17.Name = "X17";
            FormulaData X18 = BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2, 144 );
            X18.Name = "X18";
            FormulaData X19 = BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2, 152 );
            X19.Name = "X19";
            FormulaData X20 = BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2, 160 );
            X20.Name = "X20";
            FormulaData X21 = BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2, 168 );
            X21.Name = "X21";
            FormulaData X22 = BUTTERWORTHFILTER_2POLE( ( OPEN + CLOSE ) / 2, 176 );
            X22.Name = "X22";

            // Each Cu test is true where a filter is at or above the largest of all slower
            // filters; Cu1 compares X1 against X2..X22. Tup adds these results, so each true test
            // counts as one.
            FormulaData Cu1 = X1 >= MAX( X2, MAX( X3, MAX( X4, MAX( X5, MAX( X6, MAX( X7, MAX( X8, MAX( X9, MAX( X10, MAX( X11, MAX( X12, MAX( X13, MAX( X14, MAX( X15, MAX( X16, MAX( X17, MAX( X18, MAX( X19, MAX( X20, MAX( X21, X22 ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) );
            Cu1.Name = "Cu1";
            FormulaData Cu2 = X2 >= MAX( X3, MAX( X4, MAX( X5, MAX( X6, MAX( X7, MAX( X8, MAX( X9, MAX( X10, MAX( X11, MAX( X12, MAX( X13, MAX( X14, MAX( X15, MAX( X16, MAX( X17, MAX( X18, MAX( X19, MAX( X20, MAX( X21, X22 ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) );
            Cu2.Name = "Cu2";
            FormulaData Cu3 = X3 >= MAX( X4, MAX( X5, MAX( X6, MAX( X7, MAX( X8, MAX( X9, MAX( X10, MAX( X11, MAX( X12, MAX( X13, MAX( X14, MAX( X15, MAX( X16, MAX( X17, MAX( X18, MAX( X19, MAX( X20, MAX( X21, X22 ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) );
            Cu3.Name = "Cu3";
            FormulaData Cu4 = X4 >= MAX( X5, MAX( X6, MAX( X7, MAX( X8, MAX( X9, MAX( X10, MAX( X11, MAX( X12, MAX( X13, MAX( X14, MAX( X15, MAX( X16, MAX( X17, MAX( X18, MAX( X19, MAX( X20, MAX( X21, X22 ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) );
            Cu4.Name = "Cu4";
            FormulaData Cu5 = X5 >= MAX( X6, MAX( X7, MAX( X8, MAX( X9, MAX( X10, MAX( X11, MAX( X12, MAX( X13, MAX( X14, MAX( X15, MAX( X16, MAX( X17, MAX( X18, MAX( X19, MAX( X20, MAX( X21, X22 ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) );
            Cu5.Name = "Cu5";
            FormulaData Cu6 = X6 >= MAX( X7, MAX( X8, MAX( X9, MAX( X10, MAX( X11, MAX( X12, MAX( X13, MAX( X14, MAX( X15, MAX( X16, MAX( X17, MAX( X18, MAX( X19, MAX( X20, MAX( X21, X22 ) ) ) ) ) ) ) ) ) ) ) ) ) ) );
            Cu6.Name = "Cu6";
            FormulaData Cu7 = X7 >= MAX( X8, MAX( X9, MAX( X10, MAX( X11, MAX( X12, MAX( X13, MAX( X14, MAX( X15, MAX( X16, MAX( X17, MAX( X18, MAX( X19, MAX( X20, MAX( X21, X22 ) ) ) ) ) ) ) ) ) ) ) ) ) );
            Cu7.Name = "Cu7";
            FormulaData Cu8 = X8 >= MAX( X9, MAX( X10, MAX( X11, MAX( X12, MAX( X13, MAX( X14, MAX( X15, MAX( X16, MAX( X17, MAX( X18, MAX( X19, MAX( X20, MAX( X21, X22 ) ) ) ) ) ) ) ) ) ) ) ) );
            Cu8.Name = "Cu8";
            FormulaData Cu9 = X9 >= MAX( X10, MAX( X11, MAX( X12, MAX( X13, MAX( X14, MAX( X15, MAX( X16, MAX( X17, MAX( X18, MAX( X19, MAX( X20, MAX( X21, X22 ) ) ) ) ) ) ) ) ) ) ) );
            Cu9.Name = "Cu9";
            FormulaData Cu10 = X10 >= MAX( X11, MAX( X12, MAX( X13, MAX( X14, MAX( X15, MAX( X16, MAX( X17, MAX( X18, MAX( X19, MAX( X20, MAX( X21, X22 ) ) ) ) ) ) ) ) ) ) );
            Cu10.Name = "Cu10";
            FormulaData Cu11 = X11 >= MAX( X12, MAX( X13, MAX( X14, MAX( X15, MAX( X16, MAX( X17, MAX( X18, MAX( X19, MAX( X20, MAX( X21, X22 ) ) ) ) ) ) ) ) ) );
            Cu11.Name = "Cu11";
            FormulaData Cu12 = X12 >= MAX( X13, MAX( X14, MAX( X15, MAX( X16, MAX( X17, MAX( X18, MAX( X19, MAX( X20, MAX( X21, X22 ) ) ) ) ) ) ) ) );
            Cu12.Name = "Cu12";
            FormulaData Cu13 = X13 >= MAX( X14, MAX( X15, MAX( X16, MAX( X17, MAX( X18, MAX( X19, MAX( X20, MAX( X21, X22 ) ) ) ) ) ) ) );
            Cu13.Name = "Cu13";
            FormulaData Cu14 = X14 >= MAX( X15, MAX( X16, MAX( X17, MAX( X18, MAX( X19, MAX( X20, MAX( X21, X22 ) ) ) ) ) ) );
            Cu14.Name = "Cu14";
            FormulaData Cu15 = X15 >= MAX( X16, MAX( X17, MAX( X18, MAX( X19, MAX( X20, MAX( X21, X22 ) ) ) ) ) );
            Cu15.Name = "Cu15";
            FormulaData Cu16 = X16 >= MAX( X17, MAX( X18, MAX( X19, MAX( X20, MAX( X21, X22 ) ) ) ) );
            Cu16.Name = "Cu16";
            FormulaData Cu17 = X17 >= MAX( X18, MAX( X19, MAX( X20, MAX( X21, X22 ) ) ) );
            Cu17.Name = "Cu17";
            FormulaData Cu18 = X18 >= MAX( X19, MAX( X20, MAX( X21, X22 ) ) );
            Cu18.Name = "Cu18";
            FormulaData Cu19 = X19 >= MAX( X20, MAX( X21, X22 ) );
            Cu19.Name = "Cu19";
            // The nesting shrinks by one filter per test until only a single pair is left: Cu20
            // compares X20 with X21 and X22, and Cu21 compares X21 with X22.
            FormulaData Cu20 = X20 >= MAX( X21, X22 );
            Cu20.Name = "Cu20";
            FormulaData Cu21 = X21 >= X22;
            Cu21.Name = "Cu21";

            // Each Cd test mirrors a Cu test from the slow end: Cd1 is true where X22 is at or
            // above X1..X21, and Cd21 where X2 is at or above X1. Both tests use >=, so where
            // filters are equal a Cu test and its Cd mirror can both be true.
            FormulaData Cd1 = X22 >= MAX( X21, MAX( X20, MAX( X19, MAX( X18, MAX( X17, MAX( X16, MAX( X15, MAX( X14, MAX( X13, MAX( X12, MAX( X11, MAX( X10, MAX( X9, MAX( X8, MAX( X7, MAX( X6, MAX( X5, MAX( X4, MAX( X3, MAX( X2, X1 ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) );
            Cd1.Name = "Cd1";
            FormulaData Cd2 = X21 >= MAX( X20, MAX( X19, MAX( X18, MAX( X17, MAX( X16, MAX( X15, MAX( X14, MAX( X13, MAX( X12, MAX( X11, MAX( X10, MAX( X9, MAX( X8, MAX( X7, MAX( X6, MAX( X5, MAX( X4, MAX( X3, MAX( X2, X1 ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) );
            Cd2.Name = "Cd2";
            FormulaData Cd3 = X20 >= MAX( X19, MAX( X18, MAX( X17, MAX( X16, MAX( X15, MAX( X14, MAX( X13, MAX( X12, MAX( X11, MAX( X10, MAX( X9, MAX( X8, MAX( X7, MAX( X6, MAX( X5, MAX( X4, MAX( X3, MAX( X2, X1 ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) );
            Cd3.Name = "Cd3";
            FormulaData Cd4 = X19 >= MAX( X18, MAX( X17, MAX( X16, MAX( X15, MAX( X14, MAX( X13, MAX( X12, MAX( X11, MAX( X10, MAX( X9, MAX( X8, MAX( X7, MAX( X6, MAX( X5, MAX( X4, MAX( X3, MAX( X2, X1 ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) );
            Cd4.Name = "Cd4";
            FormulaData Cd5 = X18 >= MAX( X17, MAX( X16, MAX( X15, MAX( X14, MAX( X13, MAX( X12, MAX( X11, MAX( X10, MAX( X9, MAX( X8, MAX( X7, MAX( X6, MAX( X5, MAX( X4, MAX( X3, MAX( X2, X1 ) ) ) ) ) ) ) ) ) ) ) ) ) ) ) );
            Cd5.Name = "Cd5";
            FormulaData Cd6 = X17 >= MAX( X16, MAX( X15, MAX( X14, MAX( X13, MAX( X12, MAX( X11, MAX( X10, MAX( X9, MAX( X8, MAX( X7, MAX( X6, MAX( X5, MAX( X4, MAX( X3, MAX( X2, X1 ) ) ) ) ) ) ) ) ) ) ) ) ) ) );
            Cd6.Name = "Cd6";
            FormulaData Cd7 = X16 >= MAX( X15, MAX( X14, MAX( X13, MAX( X12, MAX( X11, MAX( X10, MAX( X9, MAX( X8, MAX( X7, MAX( X6, MAX( X5, MAX( X4, MAX( X3, MAX( X2, X1 ) ) ) ) ) ) ) ) ) ) ) ) ) );
            Cd7.Name = "Cd7";
            FormulaData Cd8 = X15 >= MAX( X14, MAX( X13, MAX( X12, MAX( X11, MAX( X10, MAX( X9, MAX( X8, MAX( X7, MAX( X6, MAX( X5, MAX( X4, MAX( X3, MAX( X2, X1 ) ) ) ) ) ) ) ) ) ) ) ) );
            Cd8.Name = "Cd8";
            FormulaData Cd9 = X14 >= MAX( X13, MAX( X12, MAX( X11, MAX( X10, MAX( X9, MAX( X8, MAX( X7, MAX( X6, MAX( X5, MAX( X4, MAX( X3, MAX( X2, X1 ) ) ) ) ) ) ) ) ) ) ) );
            Cd9.Name = "Cd9";
            FormulaData Cd10 = X13 >= MAX( X12, MAX( X11, MAX( X10, MAX( X9, MAX( X8, MAX( X7, MAX( X6, MAX( X5, MAX( X4, MAX( X3, MAX( X2, X1 ) ) ) ) ) ) ) ) ) ) );
            Cd10.Name = "Cd10";
            FormulaData Cd11 = X12 >= MAX( X11, MAX( X10, MAX( X9, MAX( X8, MAX( X7, MAX( X6, MAX( X5, MAX( X4, MAX( X3, MAX( X2, X1 ) ) ) ) ) ) ) ) ) );
            Cd11.Name = "Cd11";
            FormulaData Cd12 = X11 >= MAX( X10, MAX( X9, MAX( X8, MAX( X7, MAX( X6, MAX( X5, MAX( X4, MAX( X3, MAX( X2, X1 ) ) ) ) ) ) ) ) );
            Cd12.Name = "Cd12";
            FormulaData Cd13 = X10 >= MAX( X9, MAX( X8, MAX( X7, MAX( X6, MAX( X5, MAX( X4, MAX( X3, MAX( X2, X1 ) ) ) ) ) ) ) );
            Cd13.Name = "Cd13";
            FormulaData Cd14 = X9 >= MAX( X8, MAX( X7, MAX( X6, MAX( X5, MAX( X4, MAX( X3, MAX( X2, X1 ) ) ) ) ) ) );
            Cd14.Name = "Cd14";
            FormulaData Cd15 = X8 >= MAX( X7, MAX( X6, MAX( X5, MAX( X4, MAX( X3, MAX( X2, X1 ) ) ) ) ) );
            Cd15.Name = "Cd15";
            FormulaData Cd16 = X7 >= MAX( X6, MAX( X5, MAX( X4, MAX( X3, MAX( X2, X1 ) ) ) ) );
            Cd16.Name = "Cd16";
            FormulaData Cd17 = X6 >= MAX( X5, MAX( X4, MAX( X3, MAX( X2, X1 ) ) ) );
            Cd17.Name = "Cd17";
            FormulaData Cd18 = X5 >= MAX( X4, MAX( X3, MAX( X2, X1 ) ) );
            Cd18.Name = "Cd18";
            FormulaData Cd19 = X4 >= MAX( X3, MAX( X2, X1 ) );
            Cd19.Name = "Cd19";
            FormulaData Cd20 = X3 >= MAX( X2, X1 );
            Cd20.Name = "Cd20";
            FormulaData Cd21 = X2 >= X1;
            Cd21.Name = "Cd21";

            // Tup runs from 0 to 21 and reaches 21 when the filters are ordered fastest on top,
            // e.g. X1 > X2 > ... > X22.
            FormulaData Tup = Cu1 + Cu2 + Cu3 + Cu4 + Cu5 + Cu6 + Cu7 + Cu8 + Cu9 + Cu10 + Cu11 + Cu12 + Cu13 + Cu14 + Cu15 + Cu16 + Cu17 + Cu18 + Cu19 + Cu20 + Cu21;
            Tup.Name = "Tup";

            // Tdn also runs from 0 to 21 and reaches 21 when the slowest filter is on top and each
            // faster one lies below it.
            FormulaData Tdn = Cd1 + Cd2 + Cd3 + Cd4 + Cd5 + Cd6 + Cd7 + Cd8 + Cd9 + Cd10 + Cd11 + Cd12 + Cd13 + Cd14 + Cd15 + Cd16 + Cd17 + Cd18 + Cd19 + Cd20 + Cd21;
            Tdn.Name = "Tdn";

            // Str lies between -10.5 and 10.5. A fully fast-over-slow order gives Tup 21 and Tdn
            // 0, so Str is 10.5. Twelve up and four down tests give 4. All filters equal give Tup
            // 21 and Tdn 21, so Str is 0.
            FormulaData Str = 0.5 * ( Tup - Tdn );
            Str.Name = "Str";

            // StrR is Str delayed by one bar and serves as the signal line for the shading below.
            FormulaData StrR = REF( Str, 1 );
            StrR.Name = "StrR";

            // StrBull keeps Str only on bars where it did not fall, and StrBear only where it did
            // not rise. All other bars are NaN, which breaks each line into pieces. A flat bar
            // satisfies both tests, so the blue and red pieces overlap there.
            FormulaData StrBull = IF( Str >= REF( Str, 1 ), Str, double.NaN );
            StrBull.Name = "StrBull";
            StrBull.SetAttrs( "ColorBlue,Partline,Width2" );
            FormulaData StrBear = IF( Str <= REF( Str, 1 ), Str, double.NaN );
            StrBear.Name = "StrBear";
            StrBear.SetAttrs( "ColorRed,Partline,Width2" );
            // Splits the lagged line the same way, comparing StrR with its own value one bar
            // earlier.
            FormulaData StrRBull = IF( StrR >= REF( StrR, 1 ), StrR, double.NaN );
            StrRBull.Name = "StrRBull";
            StrRBull.SetAttrs( "ColorBlue,Partline,Width2" );
            FormulaData StrRBear = IF( StrR <= REF( StrR, 1 ), StrR, double.NaN );
            StrRBear.Name = "StrRBear";
            StrRBear.SetAttrs( "ColorRed,Partline,Width2" );
            // R1 shades between Str and StrR where Str is above, and R2 where StrR is above. Bars
            // where the two are equal get neither fill.
            FormulaData R1 = FILLRGN( Str > StrR, Str, StrR );
            R1.SetAttrs( "Brush#FF0000FF" );
            FormulaData R2 = FILLRGN( StrR > Str, Str, StrR );
            R2.SetAttrs( "Brush#FFFF0000" );

            // The upper band is the 34-bar mean of Str plus 1.618 standard deviations, capped at
            // 10.5, the largest value Str can reach. Mean 6 and deviation 3 give 10.854, which is
            // capped to 10.5. The mean and deviation are computed twice, once for the test and
            // once for the value.
            FormulaData mUZA = IF( ( MA( Str, 34 ) + 1.618 * STD( Str, 34 ) ) >= 10.5 , 10.5, ( MA( Str, 34 ) + 1.618 * STD( Str, 34 ) ) );
            mUZA.Name = "UZA";
            mUZA.SetAttrs( "width2,ColorBlack" );
            // The lower band is the mean minus 1.618 deviations, floored at -10.5. Mean -2 and
            // deviation 2 give -5.236, which is kept as is.
            FormulaData mLZA = IF( ( MA( Str, 34 ) - 1.618 * STD( Str, 34 ) ) <= -10.5, -10.5, ( MA( Str, 34 ) - 1.618 * STD( Str, 34 ) ) );
            mLZA.Name = "LZA";
            mLZA.SetAttrs( "Width2,ColorBlack" );
            // UL and LL are fixed guide lines at the highest and lowest values Str can take.
            FormulaData UL = 10.5;
            UL.Name = "UL";
            UL.SetAttrs( "Width1,ColorGray" );

            FormulaData LL = -10.5;
            LL.Name = "LL";
            LL.SetAttrs( "Width1,ColorGray" );

            // mx and mn bound the pair Str and StrR on each bar, so the zero fills below cover
            // both lines at once.
            FormulaData mx = MAX(Str, StrR);
            mx.Name = "mx";
            FormulaData mn = MIN(Str, StrR);
            mn.Name = "mn";
            // Cu0 shades from zero up to the lower of the two lines only when both are above zero,
            // and Cd0 shades from zero down to the higher one only when both are below zero. Bars
            // where Str and StrR lie on opposite sides of zero get neither fill.
            FormulaData Cu0 = FILLRGN(mn > 0, mn, 0);
            Cu0.SetAttrs("Brush#200000FF");
            FormulaData Cd0 = FILLRGN(mx < 0, mx, 0);
            Cd0.SetAttrs("Brush#20FF0000");


            // Hides the value labels of the eight line series. The four fill series are not passed
            // to SETTEXTVISIBLE.
            SETTEXTVISIBLE( StrBull, false );
            SETTEXTVISIBLE( StrBear, false );
            SETTEXTVISIBLE( StrRBull, false );
            SETTEXTVISIBLE( StrRBear, false );
            SETTEXTVISIBLE( mUZA, false );
            SETTEXTVISIBLE( mLZA, false );
            SETTEXTVISIBLE( UL, false );
            SETTEXTVISIBLE( LL, false );

            // Only these twelve series are returned. The filters, comparison tests, counts, Str,
            // StrR, mx and mn are never drawn themselves and are used only to build them. The
            // second argument is an empty string.
            return new FormulaPackage(
                new FormulaData[]
                {
                    StrBull,StrBear,StrRBull,StrRBear,R1,R2,mUZA,mLZA,UL,LL,Cu0,Cd0
                }, ""
              );
        }
        /// <summary>
        /// LongName and Description both return the empty string.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
