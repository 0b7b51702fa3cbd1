/*
 * Does the same work as DALDARA_HK_5_MA_Basic_Acorn_Donchain_Channel, step for step, except that
 * its five averages are simple ones over 10, 20, 50, 100 and 200 bars. The result is shaded
 * regions between neighbouring averages, a channel from the PER bars before each bar with a
 * midline and two shaded strips, and candle series coloured by one of four DALDARA modes. The
 * constructor registers the parameters, and Run stores the provider and then builds everything in
 * one pass. Only the series meant for the chart are returned; Mx, Mn, Height, Closeup and CloseDn
 * are steps toward others.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class DALDARA_HK_5_MA_Basic_Donchain_Channel : FormulaBase
    {
        public DALDARA_HK_5_MA_Basic_Donchain_Channel()
        {
            // DALDARA picks the bar colouring mode from 1 to 4. No branch tests for 0, so a value of 0
            // leaves every bar uncoloured.
            AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.None);
            // The channel lookback defaults to 60 bars, within a range of 0 to 100.
            AddParam("per", "60", "0", "100", "", FormulaParamType.None);
        }

        /// <summary>
        /// Run compares this for exact equality with 1 to 4, so a fractional value colours no bar.
        /// </summary>
        public double DALDARA;

        /// <summary>
        /// Passed to HHV and LLV as the number of earlier bars each channel line spans.
        /// </summary>
        public double PER;

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any price series is read, so every series below comes from this call's
            // provider.
            DataProvider = DP;
            // The variable names do not give the periods. MA5 is a 10-bar simple average, MA9 is
            // 20 bars, MA20 is 50, MA50 is 100 and MA100 is 200. The colouring modes therefore
            // test against the 10- and 20-bar averages.
            var MA5 = MA(CLOSE, 10);
            MA5.Name = "M1";
            MA5.SetAttrs("Width2,ColorGreen");

            var MA9 = MA(CLOSE, 20);
            MA9.Name = "M2";
            MA9.SetAttrs("Width2,ColorRed");

            var MA20 = MA(CLOSE, 50);
            MA20.Name = "M3";
            MA20.SetAttrs("Width2,ColorBlue");

            var MA50 = MA(CLOSE, 100);
            MA50.Name = "M4";
            MA50.SetAttrs("Width2,ColorOrange");

            var MA100 = MA(CLOSE, 200);
            MA100.Name = "M5";
            MA100.SetAttrs("Width2,ColorBlack");

            // These are used only by mode 3. Because Mn never exceeds Mx, the tests CLOSE >= Mx,
            // CLOSE < Mn and Mn <= CLOSE < Mx cannot overlap.
            var Mx = MAX(MA5, MA9);
            Mx.Name = "Mx";

            var Mn = MIN(MA5, MA9);
            Mn.Name = "Mn";

            SETTEXTVISIBLE(MA5, false);
            SETTEXTVISIBLE(MA9, false);
            SETTEXTVISIBLE(MA20, false);
            SETTEXTVISIBLE(MA50, false);
            SETTEXTVISIBLE(MA100, false);

            // Two fills per neighbouring pair, split by which average is higher. The comparisons
            // are strict, so a bar where the pair is equal gets neither fill.
            var RGN5 = FILLRGN(MA5 > MA9, MA5, MA9);
            RGN5.SetAttrs("Brush#20008000");

            var RGN6 = FILLRGN(MA5 < MA9, MA5, MA9);
            RGN6.SetAttrs("Brush#50008000");

            var RGN7 = FILLRGN(MA9 > MA20, MA9, MA20);
            RGN7.SetAttrs("Brush#20FF0000");

            var RGN8 = FILLRGN(MA9 < MA20, MA9, MA20);
            RGN8.SetAttrs("Brush#50FF0000");

            var RGN9 = FILLRGN(MA20 > MA50, MA20, MA50);
            RGN9.SetAttrs("Brush#200000FF");

            var RGN10 = FILLRGN(MA20 < MA50, MA20, MA50);
            RGN10.SetAttrs("Brush#500000FF");

            var RGN11 = FILLRGN(MA50 > MA100, MA50, MA100);
            RGN11.SetAttrs("Brush#20FF8000");

            var RGN12 = FILLRGN(MA50 < MA100, MA50, MA100);
            RGN12.SetAttrs("Brush#50FF8000");

            // The one-bar shift keeps the current bar out of its own channel. Example with PER 3:
            // a bar's hh is the highest of the three highs before it, not counting its own.
            var DCA1 = HHV(REF(HIGH, 1), PER);
            DCA1.Name = "hh";
            DCA1.SetAttrs("Width2,ColorBlack");

            var DCA3 = HHV(REF(LOW, 1), PER);
            DCA3.Name = "hl";
            DCA3.SetAttrs("Width2,ColorBlack");

            var DCA5 = LLV(REF(HIGH, 1), PER);
            DCA5.Name = "lh";
            DCA5.SetAttrs("Width2,ColorBlack");

            var DCA7 = LLV(REF(LOW, 1), PER);
            DCA7.Name = "ll";
            DCA7.SetAttrs("Width2,ColorBlack");

            // Example: ll 50 and hh 58 give Height 8 and a midline of 50 + 8 * 0.5 = 54. Height is
            // not returned.
            var DCA9 = DCA1 - DCA7;
            DCA9.Name = "Height";

            var DCA11 = DCA7 + DCA9 * 0.5;
            DCA11.Name = "DCA2";
            DCA11.SetAttrs("Width2,ColorBlue");

            // A constant condition of 1 fills every bar, shading the upper strip from hh down to
            // hl. RGNOS2 shades lh down to ll.
            var RGNOS1 = FILLRGN((FormulaData)1, DCA1, DCA3);
            RGNOS1.SetAttrs("ExtendLR,Brush#40FF0000");

            var RGNOS2 = FILLRGN((FormulaData)1, DCA5, DCA7);
            RGNOS2.SetAttrs("ExtendLR,Brush#4098FB98");

            SETTEXTVISIBLE(DCA1, false);
            SETTEXTVISIBLE(DCA7, false);
            SETTEXTVISIBLE(DCA3, false);
            SETTEXTVISIBLE(DCA5, false);
            SETTEXTVISIBLE(DCA11, false);

            // An unchanged close falls under Closeup, since CloseDn needs a strictly lower close.
            var Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";

            var CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // Each series keeps STOCK on bars that pass its test and NaN on all others. Within a
            // mode the tests are disjoint, so at most one of that mode's series holds any bar.
            // Example in mode 1: MA5 (10-bar) 200, close 205 and previous close 203 give AA1, a
            // white brush with a blue outline.
            var AA1 = IF(DALDARA == 1 & CLOSE >= MA5 & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA2 = IF(DALDARA == 1 & CLOSE >= MA5 & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            var AA3 = IF(DALDARA == 1 & CLOSE < MA5 & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            var AA4 = IF(DALDARA == 1 & CLOSE < MA5 & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Mode 2 uses the same four tests against the 20-bar average held in MA9.
            var AA5 = IF(DALDARA == 2 & CLOSE >= MA9 & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA6 = IF(DALDARA == 2 & CLOSE >= MA9 & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            var AA7 = IF(DALDARA == 2 & CLOSE < MA9 & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            var AA8 = IF(DALDARA == 2 & CLOSE < MA9 & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Mode 3 colours blue at or above both fast averages, red below both, and gold
            // between them (or on Mn).
            var AA9 = IF(DALDARA == 3 & CLOSE >= Mx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA10 = IF(DALDARA == 3 & CLOSE >= Mx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            var AA11 = IF(DALDARA == 3 & CLOSE < Mn & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            var AA12 = IF(DALDARA == 3 & CLOSE < Mn & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            var AA13 = IF(DALDARA == 3 & CLOSE < Mx & CLOSE >= Mn & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            var AA14 = IF(DALDARA == 3 & CLOSE < Mx & CLOSE >= Mn & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 4 colours by the order of the two fast averages rather than by the close: blue
            // while the 10-bar average is at or above the 20-bar one, dark red otherwise.
            var AA15 = IF(DALDARA == 4 & MA5 >= MA9 & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            var AA16 = IF(DALDARA == 4 & MA5 >= MA9 & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            var AA17 = IF(DALDARA == 4 & MA5 < MA9 & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            var AA18 = IF(DALDARA == 4 & MA5 < MA9 & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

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

            // The order of the 38 series matches the other class: the averages, the pair fills,
            // the channel lines and midline, the strip fills and then the candle series. Height,
            // Mx, Mn, Closeup and CloseDn are left out.
            return new FormulaPackage(new FormulaData[]{MA5, MA9, MA20, MA50, MA100, RGN5, RGN6, RGN7, RGN8, RGN9, RGN10, RGN11, RGN12, DCA1, DCA3, DCA5, DCA7, DCA11, RGNOS1, RGNOS2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18}, "");
        }

        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
