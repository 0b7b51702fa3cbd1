/*
 * Draws a chart overlay from one bar series: three exponential averages (3, 6 and 18 closes) and
 * two simple ones (50 and 200), with shaded bands between neighbouring averages, a channel built
 * from the previous PER bars with shaded top and bottom zones and a midline, and bars recoloured
 * by the rule DALDARA selects. The constructor declares the two inputs and Run builds every series
 * in one pass from the provider it is handed. Run returns only the drawable series and keeps the
 * rest as intermediates.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_5_MA_Basic_TelneVia_Donchain_Channel : FormulaBase
    {
        /// <summary>
        /// Nothing in this class assigns these fields, so Run uses whatever values they hold when
        /// it is called.
        /// </summary>
        public double DALDARA, PER;
        public DALDARA_HK_5_MA_Basic_TelneVia_Donchain_Channel()
        {
            // Arguments after the name are default, minimum and maximum. DALDARA selects the
            // bar-colouring rule and per is the channel lookback, and both are read in Run.
            AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.Input);
            AddParam("per", "60", "0", "100", "", FormulaParamType.Input);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // CLOSE, HIGH, LOW and STOCK are read only after this assignment, so every series
            // below is built from DP.
            DataProvider = DP;
            FormulaData M1 = FormulaBase.EMA(CLOSE, 3);
            M1.Name = "M1";
            M1.SetAttrs("Width2,ColorGreen");
            FormulaData M2 = FormulaBase.EMA(CLOSE, 6);
            M2.Name = "M2";
            M2.SetAttrs("Width2,ColorRed");
            FormulaData M3 = FormulaBase.EMA(CLOSE, 18);
            M3.Name = "M3";
            M3.SetAttrs("Width2,ColorBlue");
            FormulaData M4 = FormulaBase.MA(CLOSE, 50);
            M4.Name = "M4";
            M4.SetAttrs("Width2,ColorOrange");
            FormulaData M5 = FormulaBase.MA(CLOSE, 200);
            M5.Name = "M5";
            M5.SetAttrs("Width2,ColorBlack");
            // Mx and Mn are the upper and lower of the two fastest averages on each bar. For
            // example, M1 = 10.2 and M2 = 10.0 give Mx = 10.2 and Mn = 10.0. Only rule 3 uses
            // them.
            FormulaData Mx = FormulaBase.MAX(M1, M2);
            Mx.Name = "Mx";
            FormulaData Mn = FormulaBase.MIN(M1, M2);
            Mn.Name = "Mn";
            SETTEXTVISIBLE(M1, false);
            SETTEXTVISIBLE(M2, false);
            SETTEXTVISIBLE(M3, false);
            SETTEXTVISIBLE(M4, false);
            SETTEXTVISIBLE(M5, false);
            // Each neighbouring pair gets two fills with opposite strict conditions, so at most
            // one is drawn per bar. The brushes differ only in their first byte (20 or 50), which
            // marks whether the faster average is above or below. When the two are equal neither
            // fill applies.
            FormulaData Fill12 = FILLRGN(M1 > M2, M1, M2);
            Fill12.SetAttrs("Brush#20008000");
            FormulaData Fill13 = FILLRGN(M1 < M2, M1, M2);
            Fill13.SetAttrs("Brush#50008000");
            FormulaData Fill23 = FILLRGN(M2 > M3, M2, M3);
            Fill23.SetAttrs("Brush#20FF0000");
            FormulaData Fill24 = FILLRGN(M2 < M3, M2, M3);
            Fill24.SetAttrs("Brush#50FF0000");
            FormulaData Fill34 = FILLRGN(M3 > M4, M3, M4);
            Fill34.SetAttrs("Brush#200000FF");
            FormulaData Fill35 = FILLRGN(M3 < M4, M3, M4);
            Fill35.SetAttrs("Brush#500000FF");
            FormulaData Fill45 = FILLRGN(M4 > M5, M4, M5);
            Fill45.SetAttrs("Brush#20FF8000");
            FormulaData Fill46 = FILLRGN(M4 < M5, M4, M5);
            Fill46.SetAttrs("Brush#50FF8000");
            // REF shifts by one bar, so the current bar is left out of the channel. With PER = 60,
            // on bar 100 the window covers bars 40 to 99. hh is the highest high and ll the lowest
            // low. hl is the highest low and lh the lowest high.
            FormulaData hh = FormulaBase.HHV(FormulaBase.REF(HIGH, 1), PER);
            hh.Name = "hh";
            hh.SetAttrs("Width2,ColorBlack");
            FormulaData hl = FormulaBase.HHV(FormulaBase.REF(LOW, 1), PER);
            hl.Name = "hl";
            hl.SetAttrs("Width2,ColorBlack");
            FormulaData lh = FormulaBase.LLV(FormulaBase.REF(HIGH, 1), PER);
            lh.Name = "lh";
            lh.SetAttrs("Width2,ColorBlack");
            FormulaData ll = FormulaBase.LLV(FormulaBase.REF(LOW, 1), PER);
            ll.Name = "ll";
            ll.SetAttrs("Width2,ColorBlack");
            // The midline is the centre of the outer channel. For example, hh = 12 and ll = 8 give
            // Height = 4 and DCA2 = 10.
            FormulaData Height = hh - ll;
            Height.Name = "Height";
            FormulaData DCA2 = ll + Height * .5;
            DCA2.Name = "DCA2";
            DCA2.SetAttrs("Width2,ColorBlue");
            // A constant condition of 1 shades every bar. One band runs from the highest low up to
            // the highest high, and the other from the lowest low up to the lowest high.
            FormulaData DCA2_FILL = FILLRGN(1, hh, hl);
            DCA2_FILL.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData DCA2_FILL2 = FILLRGN(1, lh, ll);
            DCA2_FILL2.SetAttrs("ExtendLR,Brush#4098FB98");
            SETTEXTVISIBLE(hh, false);
            SETTEXTVISIBLE(ll, false);
            SETTEXTVISIBLE(hl, false);
            SETTEXTVISIBLE(lh, false);
            SETTEXTVISIBLE(DCA2, false);
            // Because of >=, an unchanged close counts as an up bar, so Closeup and CloseDn never
            // hold on the same bar.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // Each AA series is the bar itself or NaN. Because every rule checks a different DALDARA
            // value, only one family of four (six for rule 3) can show at a time. An DALDARA of 0
            // draws no coloured bars.
            FormulaData AA1 = IF(DALDARA == 1 & CLOSE >= M1 & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // Each rule crosses a side of a reference line with the bar direction, giving four
            // cases. For example, close 10.5 against M1 10.3 with a previous close of 10.6 falls
            // in AA2 (above and down).
            FormulaData AA2 = IF(DALDARA == 1 & CLOSE >= M1 & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA3 = IF(DALDARA == 1 & CLOSE < M1 & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA4 = IF(DALDARA == 1 & CLOSE < M1 & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Rule 2 repeats rule 1's four cases with the 6-bar average as the reference.
            FormulaData AA5 = IF(DALDARA == 2 & CLOSE >= M2 & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA6 = IF(DALDARA == 2 & CLOSE >= M2 & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA7 = IF(DALDARA == 2 & CLOSE < M2 & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA8 = IF(DALDARA == 2 & CLOSE < M2 & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Rule 3 has three zones: at or above both fast averages, below both, or in between
            // (gold). A close exactly on Mx counts as above and one on Mn counts as between. For
            // example, with Mx 10.2, Mn 10.0 and a close of 10.1, the bar falls in AA13 or AA14.
            FormulaData AA9 = IF(DALDARA == 3 & CLOSE >= Mx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA10 = IF(DALDARA == 3 & CLOSE >= Mx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA11 = IF(DALDARA == 3 & CLOSE < Mn & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA12 = IF(DALDARA == 3 & CLOSE < Mn & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA13 = IF(DALDARA == 3 & CLOSE < Mx & CLOSE >= Mn & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA14 = IF(DALDARA == 3 & CLOSE < Mx & CLOSE >= Mn & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Rule 4 ignores where the close sits and only asks whether the 3-bar average is at or
            // above the 6-bar one.
            FormulaData AA15 = IF(DALDARA == 4 & M1 >= M2 & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA16 = IF(DALDARA == 4 & M1 >= M2 & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA17 = IF(DALDARA == 4 & M1 < M2 & Closeup, STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA18 = IF(DALDARA == 4 & M1 < M2 & CloseDn, STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Labels are hidden for all eighteen bar series. Most of them are NaN on any given
            // bar.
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
            // Only these series are returned. Mx, Mn, Height, Closeup and CloseDn are used above
            // but not drawn themselves.
            return new FormulaPackage(new FormulaData[]{M1, M2, M3, M4, M5, Fill12, Fill13,Fill23, Fill24,Fill34, Fill35,Fill45, Fill46,
            hh, hl, lh, ll, DCA2, DCA2_FILL, DCA2_FILL2,
            AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18}, "");

        }

        /// <summary>
        /// Returns a fixed name whatever the parameter values are, and Description below returns an
        /// empty string.
        /// </summary>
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
