/*
 * Draws three moving averages of each bar's open-close midpoint, shades the gap between
 * neighbouring averages, and repaints price bars in one of four colouring schemes chosen by
 * DALDARA. Run builds every series in one pass. The averages feed min/max bands and a six-way
 * phase code, and those feed 28 conditional bar series. Each bar series holds the bar's price only
 * where its condition is true and NaN elsewhere. Each condition also tests the close against the
 * prior close, so up and down bars get different bodies.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using System.ComponentModel;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_SyneVo_3_8__20 : FormulaBase
    {
        /// <summary>
        /// P1 is the EMA length for MA1 and for the fast series in the phase tests. P2 is MA2's EMA
        /// length and P3 is MA3's SMA length.
        /// </summary>
        public double P1;
        public double P2;
        public double P3;
        /// <summary>
        /// DALDARA picks the bar colouring mode. Only the whole values 1 to 4 match any AA
        /// condition, so a value such as 1.5 leaves bars uncoloured just as 0 does.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_SyneVo_3_8__20()
        {
            // Each parameter is registered as name, default, minimum, maximum. DALDARA runs from 0 to
            // 4 and selects the bar colouring mode.
            AddParam("P1", "3", "2", "100", "", FormulaParamType.Simple);
            AddParam("P2", "8", "3", "100", "", FormulaParamType.Simple);
            AddParam("P3", "20", "10", "100", "", FormulaParamType.Simple);
            AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.Simple);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            this.DataProvider = DP;
            // Midpoint of each bar's open and close: open 10 and close 12 give 11. All three
            // averages run on it.
            FormulaData price = (OPEN + CLOSE) / (FormulaData)2;
            price.Name = "Price";
            FormulaData ma1 = EMA(price, P1);
            ma1.Name = "MA1";
            ma1.SetAttrs("width3,ColorCyan");
            FormulaData ma2 = EMA(price, P2);
            ma2.Name = "MA2";
            ma2.SetAttrs("width3,ColorRed");
            FormulaData ma3 = SMA(price, P3);
            ma3.Name = "MA3";
            ma3.SetAttrs("width3,ColorBlue");

            // Per-bar upper and lower edges of the MA1/MA2 band, read only by mode 3. mx2 and mn2
            // below do the same for MA2/MA3 in mode 4.
            FormulaData mx1 = MAX(ma1, ma2);
            mx1.Name = "Mx1";
            FormulaData mn1 = MIN(ma1, ma2);
            mn1.Name = "Mn1";

            FormulaData mx2 = MAX(ma2, ma3);
            mx2.Name = "Mx2";
            FormulaData mn2 = MIN(ma2, ma3);
            mn2.Name = "Mn2";

            // Each pair of fills shades the gap between two averages, with a brush picked by which
            // average is on top. Because the comparisons are strict, a bar where the two are equal
            // gets neither fill.
            FormulaData f1 = FILLRGN(ma1 > ma2, ma1, ma2);
            f1.SetAttrs(",Brush#3000FFFF");
            FormulaData f2 = FILLRGN(ma2 > ma1, ma2, ma1);
            f2.SetAttrs(",Brush#30FF00FF");
            FormulaData f3 = FILLRGN(ma2 > ma3, ma2, ma3);
            f3.SetAttrs(",Brush#200000FF");
            FormulaData f4 = FILLRGN(ma3 > ma2, ma3, ma2);
            f4.SetAttrs(",Brush#20FF0000");

            SETTEXTVISIBLE(ma1, false);
            SETTEXTVISIBLE(ma2, false);
            SETTEXTVISIBLE(ma3, false);

            // ml1 and ml2 use the fixed lengths 8 and 20, not P2 and P3. With the defaults they
            // match MA2 and MA3, but changing P2 or P3 moves those lines without moving the phase
            // tests.
            FormulaData ml1 = EMA((OPEN + CLOSE) / 2, 8);
            ml1.Name = "ML1";
            FormulaData ml2 = SMA((OPEN + CLOSE) / 2, 20);
            ml2.Name = "ML2";
            // Each phase test places the P1-length EMA, e, against ml1 and ml2. With ml1 below
            // ml2: e below both is Bear, between them is Rec, above both is Acum. With ml1 above
            // ml2: e above both is Bull, between is Warn, below both is Disp. The six cases cannot
            // overlap, and any tie makes all six zero. Example: ml1 10, ml2 12 and e 11 give RecP
            // 1.
            FormulaData RecP = IF(ml1 < ml2 & EMA((OPEN + CLOSE) / 2, P1) < ml2 & EMA((OPEN + CLOSE) / 2, P1) > ml1, 1, 0);
            RecP.Name = "RecP";
            RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP = IF(ml1 > ml2 & EMA((OPEN + CLOSE) / 2, P1) > ml2 & EMA((OPEN + CLOSE) / 2, P1) < ml1, -1, 0);
            WarnP.Name = "WarnP";
            WarnP.SetAttrs("ColorOrange");
            FormulaData AcumP = IF(ml1 < ml2 & EMA((OPEN + CLOSE) / 2, P1) > ml2 & EMA((OPEN + CLOSE) / 2, P1) > ml1, 2, 0);
            AcumP.Name = "AcumP";
            AcumP.SetAttrs("ColorGreen");
            FormulaData DispP = IF(ml1 > ml2 & EMA((OPEN + CLOSE) / 2, P1) < ml2 & EMA((OPEN + CLOSE) / 2, P1) < ml1, -2, 0);
            DispP.Name = "DispP";
            DispP.SetAttrs("ColorRed");
            FormulaData BullP = IF(ml1 > ml2 & EMA((OPEN + CLOSE) / 2, P1) > ml2 & EMA((OPEN + CLOSE) / 2, P1) > ml1, 3, 0);
            BullP.Name = "BullP";
            BullP.SetAttrs("ColorDarkGreen");
            FormulaData BearP = IF(ml1 < ml2 & EMA((OPEN + CLOSE) / 2, P1) < ml2 & EMA((OPEN + CLOSE) / 2, P1) < ml1, -3, 0);
            BearP.Name = "BearP";
            BearP.SetAttrs("ColorDarkRed");


            // At most one phase is non-zero on a bar, so Total is that phase's code, from -3 to 3,
            // or 0 on a tie. For example, WarnP alone gives -1.
            FormulaData Total = RecP + WarnP + AcumP + DispP + BullP + BearP;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Closeup and CloseDn split bars by the previous close, and an unchanged close counts
            // as up.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // Every AA series equals STOCK only where its condition holds and NaN elsewhere, so
            // each bar is drawn by at most one series of the selected mode. DALDARA 0 matches no
            // series and leaves the price bars uncoloured. Mode 1 colours by the sign of Total:
            // blue for 0 or above, dark red below.
            FormulaData AA1 = IF(DALDARA == 1 & Total >= 0 & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            // Up closes get a white brush with the mode colour as outline, and down closes get a
            // brush filled with that colour. Every AA pair below repeats this pattern.
            AA1.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA2 = IF(DALDARA == 1 & Total >= 0 & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width3,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA3 = IF(DALDARA == 1 & Total < 0 & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA4 = IF(DALDARA == 1 & Total < 0 & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Mode 2 gives each of the six phases its own colour pair. A bar where Total is 0
            // matches no mode-2 series and stays uncoloured, whereas mode 1 paints it blue.
            FormulaData AA5 = IF(DALDARA == 2 & RecP == 1 & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORLightGreen");
            FormulaData AA6 = IF(DALDARA == 2 & RecP == 1 & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width3,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");

            FormulaData AA7 = IF(DALDARA == 2 & WarnP == -1 & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLOROrange");
            FormulaData AA8 = IF(DALDARA == 2 & WarnP == -1 & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width3,MONOSTOCK,BRUSHOrange,COLOROrange");

            FormulaData AA9 = IF(DALDARA == 2 & AcumP == 2 & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA10 = IF(DALDARA == 2 & AcumP == 2 & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width3,MONOSTOCK,BRUSHGreen,COLORGreen");

            FormulaData AA11 = IF(DALDARA == 2 & DispP == -2 & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF(DALDARA == 2 & DispP == -2 & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width3,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData AA13 = IF(DALDARA == 2 & BullP == 3 & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            FormulaData AA14 = IF(DALDARA == 2 & BullP == 3 & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width3,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");

            FormulaData AA15 = IF(DALDARA == 2 & BearP == -3 & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA16 = IF(DALDARA == 2 & BearP == -3 & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");



            // Mode 3 places the close against the MA1/MA2 band. Below the band is dark red, at or
            // above the top is blue, and inside (or on mn1) is gold. A close exactly on mn1,
            // below mx1, is gold.
            FormulaData AA17 = IF(DALDARA == 3 & CLOSE < mn1 & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA18 = IF(DALDARA == 3 & CLOSE < mn1 & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Example: MA1 10 and MA2 12 give mn1 10 and mx1 12. A close of 9.5 is dark red, a
            // close of 10 or 11.9 is gold, and a close of 12 or more is blue.
            FormulaData AA19 = IF(DALDARA == 3 & CLOSE >= mx1 & Closeup, STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA20 = IF(DALDARA == 3 & CLOSE >= mx1 & CloseDn, STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width3,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // When MA1 equals MA2, mn1 equals mx1 and no close can meet both bounds, so a close on
            // that value is blue rather than gold.
            FormulaData AA21 = IF(DALDARA == 3 & CLOSE < mx1 & CLOSE >= mn1 & Closeup, STOCK, double.NaN);
            AA21.Name = "AA21";
            AA21.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA22 = IF(DALDARA == 3 & CLOSE < mx1 & CLOSE >= mn1 & CloseDn, STOCK, double.NaN);
            AA22.Name = "AA22";
            AA22.SetAttrs("width3,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 4 uses the same three-way split, but against the MA2/MA3 band, and has the same
            // rule at a close equal to mn2.
            FormulaData AA23 = IF(DALDARA == 4 & CLOSE < mn2 & Closeup, STOCK, double.NaN);
            AA23.Name = "AA23";
            AA23.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA24 = IF(DALDARA == 4 & CLOSE < mn2 & CloseDn, STOCK, double.NaN);
            AA24.Name = "AA24";
            AA24.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA25 = IF(DALDARA == 4 & CLOSE >= mx2 & Closeup, STOCK, double.NaN);
            AA25.Name = "AA25";
            AA25.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA26 = IF(DALDARA == 4 & CLOSE >= mx2 & CloseDn, STOCK, double.NaN);
            AA26.Name = "AA26";
            AA26.SetAttrs("width3,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // As in mode 3, equal MA2 and MA3 leave the gold range empty, so a close on their
            // common value falls to the blue pair.
            FormulaData AA27 = IF(DALDARA == 4 & CLOSE < mx2 & CLOSE >= mn2 & Closeup, STOCK, double.NaN);
            AA27.Name = "AA27";
            AA27.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA28 = IF(DALDARA == 4 & CLOSE < mx2 & CLOSE >= mn2 & CloseDn, STOCK, double.NaN);
            AA28.Name = "AA28";
            AA28.SetAttrs("width3,MONOSTOCK,BRUSHGold,COLORGold");

            // Hides the text for all 28 bar series, as was done above for the three averages.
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



            // The package holds the three averages, four fills and 28 bar series in this order.
            // Total, the phase series, Closeup, CloseDn and the band edges serve only as inputs to
            // the conditions above.
            return new FormulaPackage(new FormulaData[] { ma1, ma2, ma3, f1, f2, f3, f4, 
                AA1, AA2, AA3, AA4,AA5, AA6, AA7, AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18,AA19,AA20,
                AA21,AA22,AA23,AA24,AA25,AA26,AA27,AA28}, "");
        }
        /// <summary>
        /// Short display name of the indicator.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "MAs";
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
