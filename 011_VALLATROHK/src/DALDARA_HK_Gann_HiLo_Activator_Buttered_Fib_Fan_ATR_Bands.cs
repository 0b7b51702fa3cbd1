/*
 * Builds a chart study from bar prices. Seven trailing lines each switch between the previous
 * bar's 2-pole Butterworth-filtered low and high, with periods 3, 5, 8, 13, 21, 34 and 55,
 * depending on which side the close broke out of more recently. The fastest line is shaded against
 * each slower line. The slowest line, averaged over 55 bars, centres eight bands spaced by
 * multiples of a 55-bar average of ATR(10). Price bars are coloured by the close's position
 * against one line picked by the DALDARA input and by the close-to-close direction. All series are
 * built in one pass of Run and returned together.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Indicator class with one numeric input and a single Run method that builds every plotted
    /// series from the bar data.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_Gann_HiLo_Activator_Buttered_Fib_Fan_ATR_Bands : FormulaBase
    {
        /// <summary>
        /// Numeric input read by every AA condition in Run, where it is compared for exact equality
        /// with the whole numbers 1 to 7.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Registers the one user input, a double named like the field.
        /// </summary>
        public DALDARA_HK_Gann_HiLo_Activator_Buttered_Fib_Fan_ATR_Bands()
        {
            AddParam("DALDARA", "1", "0", "7", "", FormulaParamType.Double);
        }

        /// <summary>
        /// Builds every series in dependency order: filter breakouts, then trend state, then
        /// activator lines, then shading, bands and bar colouring. Only the activators, shading,
        /// bands and AA series are returned.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any price series is referenced below.
            DataProvider = DP;

            /*
HiLo Activator

{  Set Default HiLo to 3 Periods }
*/

            FormulaData Con1 = IF(C > REF(BUTTERWORTHFILTER_2POLE(HIGH, 3), 1), 1, 0);
            // Each odd Con is 1 when the close is above the previous bar's filtered high. The
            // following even Con, with the same period, is 1 when the close is below the previous
            // bar's filtered low. Using the previous bar keeps the current bar's own high and low
            // out of the threshold.
            Con1.Name = "Con1";
            FormulaData Con2 = IF(C < REF(BUTTERWORTHFILTER_2POLE(LOW, 3), 1), 1, 0);
            Con2.Name = "Con2";
            FormulaData Con3 = IF(C > REF(BUTTERWORTHFILTER_2POLE(HIGH, 5), 1), 1, 0);
            Con3.Name = "Con3";
            FormulaData Con4 = IF(C < REF(BUTTERWORTHFILTER_2POLE(LOW, 5), 1), 1, 0);
            Con4.Name = "Con4";
            FormulaData Con5 = IF(C > REF(BUTTERWORTHFILTER_2POLE(HIGH, 8), 1), 1, 0);
            Con5.Name = "Con5";
            FormulaData Con6 = IF(C < REF(BUTTERWORTHFILTER_2POLE(LOW, 8), 1), 1, 0);
            Con6.Name = "Con6";
            FormulaData Con7 = IF(C > REF(BUTTERWORTHFILTER_2POLE(HIGH, 13), 1), 1, 0);
            Con7.Name = "Con7";
            FormulaData Con8 = IF(C < REF(BUTTERWORTHFILTER_2POLE(LOW, 13), 1), 1, 0);
            Con8.Name = "Con8";
            FormulaData Con9 = IF(C > REF(BUTTERWORTHFILTER_2POLE(HIGH, 21), 1), 1, 0);
            Con9.Name = "Con9";
            FormulaData Con10 = IF(C < REF(BUTTERWORTHFILTER_2POLE(LOW, 21), 1), 1, 0);
            Con10.Name = "Con10";
            FormulaData Con11 = IF(C > REF(BUTTERWORTHFILTER_2POLE(HIGH, 34), 1), 1, 0);
            Con11.Name = "Con11";
            FormulaData Con12 = IF(C < REF(BUTTERWORTHFILTER_2POLE(LOW, 34), 1), 1, 0);
            Con12.Name = "Con12";
            FormulaData Con13 = IF(C > REF(BUTTERWORTHFILTER_2POLE(HIGH, 55), 1), 1, 0);
            Con13.Name = "Con13";
            FormulaData Con14 = IF(C < REF(BUTTERWORTHFILTER_2POLE(LOW, 55), 1), 1, 0);
            Con14.Name = "Con14";

            //Select both for true signals
            FormulaData Result1 = BARSSINCE(Con1 == 1) < BARSSINCE(Con2 == 1);
            // A Result is true when the upward break for its period happened more recently than
            // the downward break. Example: an up break 2 bars ago and a down break 6 bars ago
            // gives 2 < 6, so true. Because the comparison is strict, a tie gives false.
            Result1.Name = "Result1";
            FormulaData Result2 = BARSSINCE(Con3 == 1) < BARSSINCE(Con4 == 1);
            Result2.Name = "Result2";
            FormulaData Result3 = BARSSINCE(Con5 == 1) < BARSSINCE(Con6 == 1);
            Result3.Name = "Result3";
            FormulaData Result4 = BARSSINCE(Con7 == 1) < BARSSINCE(Con8 == 1);
            Result4.Name = "Result4";
            FormulaData Result5 = BARSSINCE(Con9 == 1) < BARSSINCE(Con10 == 1);
            Result5.Name = "Result5";
            FormulaData Result6 = BARSSINCE(Con11 == 1) < BARSSINCE(Con12 == 1);
            Result6.Name = "Result6";
            FormulaData Result7 = BARSSINCE(Con13 == 1) < BARSSINCE(Con14 == 1);
            Result7.Name = "Result7";

            //Plot the lines
            //Line1
            FormulaData HiLoAct1 = IF(Result1 == 1, REF(BUTTERWORTHFILTER_2POLE(LOW, 3), 1), REF(BUTTERWORTHFILTER_2POLE(HIGH, 3), 1));
            HiLoAct1.Name = "HiLoAct1";
            HiLoAct1.SetAttrs("Width3,ColorBlack");

            //{Line2}
            FormulaData HiLoAct2 = IF(Result2 == 1, REF(BUTTERWORTHFILTER_2POLE(LOW, 5), 1), REF(BUTTERWORTHFILTER_2POLE(HIGH, 5), 1));
            HiLoAct2.Name = "HiLoAct2";
            HiLoAct2.SetAttrs("Width2,ColorBlack");

            //{3rd Line}
            FormulaData HiLoAct3 = IF(Result3 == 1, REF(BUTTERWORTHFILTER_2POLE(LOW, 8), 1), REF(BUTTERWORTHFILTER_2POLE(HIGH, 8), 1));
            HiLoAct3.Name = "HiLoAct3";
            HiLoAct3.SetAttrs("Width2,ColorBlack");

            //{4th Line}
            FormulaData HiLoAct4 = IF(Result4 == 1, REF(BUTTERWORTHFILTER_2POLE(LOW, 13), 1), REF(BUTTERWORTHFILTER_2POLE(HIGH, 13), 1));
            HiLoAct4.Name = "HiLoAct4";
            HiLoAct4.SetAttrs("Width2,ColorBlack");
            //{5th Line}
            FormulaData HiLoAct5 = IF(Result5 == 1, REF(BUTTERWORTHFILTER_2POLE(LOW, 21), 1), REF(BUTTERWORTHFILTER_2POLE(HIGH, 21), 1));
            HiLoAct5.Name = "HiLoAct5";
            HiLoAct5.SetAttrs("Width2,ColorBlack");

            //6th Line}
            FormulaData HiLoAct6 = IF(Result6 == 1, REF(BUTTERWORTHFILTER_2POLE(LOW, 34), 1), REF(BUTTERWORTHFILTER_2POLE(HIGH, 34), 1));
            HiLoAct6.Name = "HiLoAct6";
            HiLoAct6.SetAttrs("Width2,ColorBlack");

            //{7th Line}
            FormulaData HiLoAct7 = IF(Result7 == 1, REF(BUTTERWORTHFILTER_2POLE(LOW, 55), 1), REF(BUTTERWORTHFILTER_2POLE(HIGH, 55), 1));
            HiLoAct7.Name = "HiLoAct7";
            HiLoAct7.SetAttrs("Width3,ColorBlack");


            FormulaData shadeOnUp1 = FILLRGN(HiLoAct1 > HiLoAct2, HiLoAct1, HiLoAct2);
            shadeOnUp1.SetAttrs("Brush#15008000");
            FormulaData shadeOnDown1 = FILLRGN(HiLoAct1 < HiLoAct2, HiLoAct1, HiLoAct2);
            shadeOnDown1.SetAttrs("Brush#15800000");

            FormulaData shadeOnUp2 = FILLRGN(HiLoAct1 > HiLoAct3, HiLoAct1, HiLoAct3);
            shadeOnUp2.SetAttrs("Brush#15008000");
            FormulaData shadeOnDown2 = FILLRGN(HiLoAct1 < HiLoAct3, HiLoAct1, HiLoAct3);
            shadeOnDown2.SetAttrs("Brush#15800000");

            FormulaData shadeOnUp3 = FILLRGN(HiLoAct1 > HiLoAct4, HiLoAct1, HiLoAct4);
            shadeOnUp3.SetAttrs("Brush#15008000");
            FormulaData shadeOnDown3 = FILLRGN(HiLoAct1 < HiLoAct4, HiLoAct1, HiLoAct4);
            shadeOnDown3.SetAttrs("Brush#15800000");

            FormulaData shadeOnUp4 = FILLRGN(HiLoAct1 > HiLoAct5, HiLoAct1, HiLoAct5);
            shadeOnUp4.SetAttrs("Brush#15008000");
            FormulaData shadeOnDown4 = FILLRGN(HiLoAct1 < HiLoAct5, HiLoAct1, HiLoAct5);
            shadeOnDown4.SetAttrs("Brush#15800000");

            FormulaData shadeOnUp5 = FILLRGN(HiLoAct1 > HiLoAct6, HiLoAct1, HiLoAct6);
            shadeOnUp5.SetAttrs("Brush#15008000");
            FormulaData shadeOnDown5 = FILLRGN(HiLoAct1 < HiLoAct6, HiLoAct1, HiLoAct6);
            shadeOnDown5.SetAttrs("Brush#15800000");

            FormulaData shadeOnUp6 = FILLRGN(HiLoAct1 > HiLoAct7, HiLoAct1, HiLoAct7);
            shadeOnUp6.SetAttrs("Brush#15008000");
            FormulaData shadeOnDown6 = FILLRGN(HiLoAct1 < HiLoAct7, HiLoAct1, HiLoAct7);
            shadeOnDown6.SetAttrs("Brush#15800000");

// Text display is switched off for all seven activator lines. They still plot, because they are
// returned in the package.
SETTEXTVISIBLE(HiLoAct1, false);
SETTEXTVISIBLE(HiLoAct2, false);
SETTEXTVISIBLE(HiLoAct3, false);
SETTEXTVISIBLE(HiLoAct4, false);
SETTEXTVISIBLE(HiLoAct5, false);
SETTEXTVISIBLE(HiLoAct6, false);
SETTEXTVISIBLE(HiLoAct7, false);

// MID holds the 55-period activator's values. It is not returned itself and feeds only the band
// centre.
FormulaData MID = HiLoAct7.Clone();
MID.Name = "MID";
MID.SetAttrs("Width3,ColorBlack");




// Base is the 55-bar moving average of the slowest activator, so it lags that line further. Every
// band is offset from it.
FormulaData Base = MA(MID, 55);
Base.Name = "Base";
// Determine ATR
FormulaData A = 1 * ATR(10);
// A is ATR(10) scaled by 1.
A.Name = "A";
// TR smooths ATR over 55 bars and is the unit for all band offsets.
FormulaData TR = MA(A, 55);
TR.Name = "TR";


// Upper bands sit at Base plus 6.85, 4.25, 2.618 and 1.618 times TR. Example: Base 100 and TR 2
// give UB4 113.7, UB3 108.5, UB2 105.236 and UB1 103.236.
FormulaData UB4 = Base + 6.85 * TR;
UB4.Name = "UB4";
UB4.SetAttrs("width2,colorGray");
SETTEXTVISIBLE(UB4, false);
FormulaData UB3 = Base + 4.25 * TR;
UB3.Name = "UB3";
UB3.SetAttrs("width2,ColorOrange");
SETTEXTVISIBLE(UB3, false);


FormulaData UB2 = Base + 2.618 * TR;
UB2.Name = "UB2";
UB2.SetAttrs("width2,ColorGray");
SETTEXTVISIBLE(UB2, false);
FormulaData UB1 = Base + 1.618 * TR;
UB1.Name = "UB1";
UB1.SetAttrs("width2,ColorOrange");
SETTEXTVISIBLE(UB1, false);


// Cen plots the same values as Base under its own name and style. Base itself is not returned.
FormulaData Cen = Base.Clone();
Cen.Name = "Cen";
Cen.SetAttrs("Width3,ColorBlue");
SETTEXTVISIBLE(Cen, false);


// Lower bands mirror the upper ones below Base. With Base 100 and TR 2 they are LB1 96.764, LB2
// 94.764, LB3 91.5 and LB4 86.3.
FormulaData LB1 = Base - 1.618 * TR;
LB1.Name = "LB1";
LB1.SetAttrs("width2,ColorOrange");
SETTEXTVISIBLE(LB1, false);
FormulaData LB2 = Base - 2.618 * TR;
LB2.Name = "LB2";
LB2.SetAttrs("width2,ColorGray");
SETTEXTVISIBLE(LB2, false);


FormulaData LB3 = Base - 4.25 * TR;
LB3.Name = "LB3";
LB3.SetAttrs("width2,ColorOrange");
SETTEXTVISIBLE(LB3, false);
FormulaData LB4 = Base - 6.85 * TR;
LB4.Name = "LB4";
LB4.SetAttrs("width2,ColorGray");
SETTEXTVISIBLE(LB4, false);

// Closeup and CloseDn are complementary, so an unchanged close counts as up.
FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
Closeup.Name = "Closeup";
FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
CloseDn.Name = "CloseDn";

// Each Sys is +1 when the close is at or above its activator line and -1 when below, so a close
// exactly on the line counts as above.
FormulaData Sys1 = IF(CLOSE >= HiLoAct1, 1, -1);
Sys1.Name = "Sys1";
FormulaData Sys2 = IF(CLOSE >= HiLoAct2, 1, -1);
Sys2.Name = "Sys2";
FormulaData Sys3 = IF(CLOSE >= HiLoAct3, 1, -1);
Sys3.Name = "Sys3";
FormulaData Sys4 = IF(CLOSE >= HiLoAct4, 1, -1);
Sys4.Name = "Sys4";
FormulaData Sys5 = IF(CLOSE >= HiLoAct5, 1, -1);
Sys5.Name = "Sys5";
FormulaData Sys6 = IF(CLOSE >= HiLoAct6, 1, -1);
Sys6.Name = "Sys6";
FormulaData Sys7 = IF(CLOSE >= HiLoAct7, 1, -1);
Sys7.Name = "Sys7";

// DALDARA selects which activator colours the bars: 1 uses the fastest line and 7 the slowest. Only
// whole values from 1 to 7 match any AA series, so the parameter's default of 1 colours bars by
// line 1, while 0 or a fractional value leaves the bars uncoloured. Each AA series shows STOCK
// only when its condition holds and NaN otherwise, so at most one series draws each bar.
FormulaData AA1 = IF(DALDARA == 1 & Sys1 == -1 & Closeup, STOCK, double.NaN);
// Within one line's group of four, the outline colour marks the close's side of the line: dark red
// below, blue at or above. The body is white when the close rose or held and filled when it fell.
AA1.Name = "AA1";
AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

FormulaData AA2 = IF(DALDARA == 1 & Sys1 == -1 & CloseDn, STOCK, double.NaN);
AA2.Name = "AA2";
AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

FormulaData AA3 = IF(DALDARA == 1 & Sys1 == 1 & Closeup, STOCK, double.NaN);
AA3.Name = "AA3";
AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA4 = IF(DALDARA == 1 & Sys1 == 1 & CloseDn, STOCK, double.NaN);
AA4.Name = "AA4";
AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

FormulaData AA5 = IF(DALDARA == 2 & Sys2 == -1 & Closeup, STOCK, double.NaN);
AA5.Name = "AA5";
AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

FormulaData AA6 = IF(DALDARA == 2 & Sys2 == -1 & CloseDn, STOCK, double.NaN);
AA6.Name = "AA6";
AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

FormulaData AA7 = IF(DALDARA == 2 & Sys2 == 1 & Closeup, STOCK, double.NaN);
AA7.Name = "AA7";
AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA8 = IF(DALDARA == 2 & Sys2 == 1 & CloseDn, STOCK, double.NaN);
AA8.Name = "AA8";
AA8.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

FormulaData AA9 = IF(DALDARA == 3 & Sys3 == -1 & Closeup, STOCK, double.NaN);
AA9.Name = "AA9";
AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

FormulaData AA10 = IF(DALDARA == 3 & Sys3 == -1 & CloseDn, STOCK, double.NaN);
AA10.Name = "AA10";
AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

FormulaData AA11 = IF(DALDARA == 3 & Sys3 == 1 & Closeup, STOCK, double.NaN);
AA11.Name = "AA11";
AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA12 = IF(DALDARA == 3 & Sys3 == 1 & CloseDn, STOCK, double.NaN);
AA12.Name = "AA12";
AA12.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

FormulaData AA13 = IF(DALDARA == 4 & Sys4 == -1 & Closeup, STOCK, double.NaN);
AA13.Name = "AA13";
AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

FormulaData AA14 = IF(DALDARA == 4 & Sys4 == -1 & CloseDn, STOCK, double.NaN);
AA14.Name = "AA14";
AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

FormulaData AA15 = IF(DALDARA == 4 & Sys4 == 1 & Closeup, STOCK, double.NaN);
AA15.Name = "AA15";
AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA16 = IF(DALDARA == 4 & Sys4 == 1 & CloseDn, STOCK, double.NaN);
AA16.Name = "AA16";
AA16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

FormulaData AA17 = IF(DALDARA == 5 & Sys5 == -1 & Closeup, STOCK, double.NaN);
AA17.Name = "AA17";
AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

FormulaData AA18 = IF(DALDARA == 5 & Sys5 == -1 & CloseDn, STOCK, double.NaN);
AA18.Name = "AA18";
AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

FormulaData AA19 = IF(DALDARA == 5 & Sys5 == 1 & Closeup, STOCK, double.NaN);
AA19.Name = "AA19";
AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA20 = IF(DALDARA == 5 & Sys5 == 1 & CloseDn, STOCK, double.NaN);
AA20.Name = "AA20";
AA20.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

FormulaData AA21 = IF(DALDARA == 6 & Sys6 == -1 & Closeup, STOCK, double.NaN);
AA21.Name = "AA21";
AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

FormulaData AA22 = IF(DALDARA == 6 & Sys6 == -1 & CloseDn, STOCK, double.NaN);
AA22.Name = "AA22";
AA22.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

FormulaData AA23 = IF(DALDARA == 6 & Sys6 == 1 & Closeup, STOCK, double.NaN);
AA23.Name = "AA23";
AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA24 = IF(DALDARA == 6 & Sys6 == 1 & CloseDn, STOCK, double.NaN);
AA24.Name = "AA24";
AA24.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

FormulaData AA25 = IF(DALDARA == 7 & Sys7 == -1 & Closeup, STOCK, double.NaN);
AA25.Name = "AA25";
AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

FormulaData AA26 = IF(DALDARA == 7 & Sys7 == -1 & CloseDn, STOCK, double.NaN);
AA26.Name = "AA26";
AA26.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

FormulaData AA27 = IF(DALDARA == 7 & Sys7 == 1 & Closeup, STOCK, double.NaN);
AA27.Name = "AA27";
AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

FormulaData AA28 = IF(DALDARA == 7 & Sys7 == 1 & CloseDn, STOCK, double.NaN);
AA28.Name = "AA28";
AA28.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

// Text display is switched off for all 28 colouring series, leaving only the drawn bars.
SETTEXTVISIBLE(AA1, false);
SETTEXTVISIBLE(AA2, false);
SETTEXTVISIBLE(AA3, false);
SETTEXTVISIBLE(AA4, false);
SETTEXTVISIBLE(AA5, false);
SETTEXTVISIBLE(AA6, false);
SETTEXTVISIBLE(AA7, false);
SETTEXTVISIBLE(AA8, false);
SETTEXTVISIBLE(AA9, false);
SETTEXTVISIBLE(AA10, false);
SETTEXTVISIBLE(AA11, false);
SETTEXTVISIBLE(AA12, false);
SETTEXTVISIBLE(AA13, false);
SETTEXTVISIBLE(AA14, false);
SETTEXTVISIBLE(AA15, false);
SETTEXTVISIBLE(AA16, false);
SETTEXTVISIBLE(AA17, false);
SETTEXTVISIBLE(AA18, false);
SETTEXTVISIBLE(AA19, false);
SETTEXTVISIBLE(AA20, false);
SETTEXTVISIBLE(AA21, false);
SETTEXTVISIBLE(AA22, false);
SETTEXTVISIBLE(AA23, false);
SETTEXTVISIBLE(AA24, false);
SETTEXTVISIBLE(AA25, false);
SETTEXTVISIBLE(AA26, false);
SETTEXTVISIBLE(AA27, false);
SETTEXTVISIBLE(AA28, false);

            // Return order sets the package order: activators, then the six up/down shading pairs,
            // the bands from UB4 down to LB4, and the AA bar series. The intermediate Con, Result,
            // Sys, MID, Base, A and TR series are left out.
            return new FormulaPackage(new FormulaData[] { HiLoAct1, HiLoAct2, HiLoAct3, HiLoAct4, HiLoAct5, HiLoAct6, HiLoAct7, shadeOnUp1, shadeOnDown1, shadeOnUp2, shadeOnDown2, shadeOnUp3, shadeOnDown3, shadeOnUp4, shadeOnDown4, shadeOnUp5, shadeOnDown5, shadeOnUp6, shadeOnDown6, UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26, AA27, AA28 }, "");
        }

        /// <summary>
        /// Name shown for the study.
        /// </summary>
        public override string LongName => "Bands";

        public override string Description => "";
    }
}
