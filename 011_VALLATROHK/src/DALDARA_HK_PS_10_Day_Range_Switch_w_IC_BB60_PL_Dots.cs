/*
 * Builds the chart series for an overlay indicator on price bars. It draws a typical-price moving
 * average that lags one bar, with two pairs of standard-deviation bands around it, and a set of
 * Tenkan/Kijun/Senkou lines with shaded regions between them. It also draws a short and a long
 * typical-price average and a ten-bar breakout switch. The DALDARA value chooses which of three
 * rules recolours the price bars. Run builds every series in one pass from the bar data and
 * returns the ones to be plotted.
 */
#pragma warning disable CS0108 // Suppress warning for hiding inherited members
#pragma warning disable CS1591 // Suppress warning for missing XML comments
#region Using Directives

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

#endregion Using Directives
namespace VALLATRO.HK
{

    [UserCategory("HK")]
    public class DALDARA_HK_PS_10_Day_Range_Switch_w_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Run reads these fields. The names match the parameters registered in the constructor,
        /// written in upper case.
        /// </summary>
        public double BBN;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double P1;
        public double P2;
        public double DALDARA;
        
        /// <summary>
        /// Each parameter is registered with its name followed by three numeric strings. These read
        /// as default, lower and upper value, so BBN defaults to 60 within 10 to 100, and DALDARA
        /// defaults to 1 within 0 to 3.
        /// </summary>
        public DALDARA_HK_PS_10_Day_Range_Switch_w_IC_BB60_PL_Dots()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.LookBack);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.LookBack);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.LookBack);
            AddParam("Chikou_Plt", "0", "0", "100", "", FormulaParamType.LookBack);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.LookBack);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.LookBack);
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.LookBack);
    }

        /// <summary>
        /// The data provider has to be attached first, because the price series H, L, C, CLOSE and
        /// STOCK are read through it by every step below.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP; // Link in IDataProvider
            // Mid is the BBN-bar average of (high + low + close) / 3, taken from the previous bar,
            // so the current bar never feeds its own centre line.
            var Mid = REF(MA((H + L + C) / 3, BBN), 1);
            Mid.Name = "MID";
            Mid.SetAttrs("Width3,ColorBlue");
            // The width of each band comes from the population standard deviation of the close
            // over BBN bars at the current bar, not shifted like Mid. For example, Mid 100 and
            // deviation 2 give HL 102 and LL 98 with P1 = 1, and HL2 104 and LL2 96 with P2 = 2.
            var HL = Mid + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            var LL = Mid - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            var HL2 = Mid + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            var LL2 = Mid - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(Mid, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            // Tenkan and Kijun are each the midpoint of the highest high and lowest low over their
            // lookback. With a period of 9, a 9-bar high of 110 and low of 100 give 105.
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            // When CHIKOU_PLT is 0, the default, every value is NaN and no line is drawn. Any
            // other value plots the close with a negative offset, which reaches KIJUNPERIOD bars
            // forward.
            var Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            var MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            var BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            var BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";

            // The Tenkan/Kijun midpoint is shifted KIJUNPERIOD bars back, so each bar shows the
            // value computed KIJUNPERIOD bars earlier.
            var SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            // The lookback here is double the Kijun period, then shifted by the same KIJUNPERIOD.
            // With the default of 26, this is a 52-bar high/low midpoint taken from 26 bars ago.
            var SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            var MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";
            var MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";
            var BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";
            var BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";

            // Shades between the lower Tenkan/Kijun line and the upper Senkou line only where both
            // Tenkan and Kijun sit above both Senkou lines.
            var FillRGN5 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            FillRGN5.SetAttrs("Brush#307FFF00");
            // Mirror of the region above: it shades only where both Tenkan and Kijun sit below
            // both Senkou lines.
            var FillRGN6 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            FillRGN6.SetAttrs("Brush#30F4A460");
            // SAB
            var FillRGN13 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            FillRGN13.SetAttrs("Brush#300000FF");
            // Only one of this pair and the one above can shade a given bar. Where SenkouA equals
            // SenkouB, neither condition holds and nothing is shaded.
            var FillRGN14 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            FillRGN14.SetAttrs("Brush#30FF0000");
            // TK
            var FillRGN15 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            FillRGN15.SetAttrs("Brush#3500FFFF");
            var FillRGN16 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            FillRGN16.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // DD is the three-bar typical-price average from the previous bar. DD1 below is the
            // same value one bar further back, and WD uses 15 bars.
            var DD = REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            var DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            var WD = REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn order DD and DD1 on each bar, so the mode 2 bands are right whichever
            // way the average moved.
            var PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            var PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

            // Shades between DD and DD1 in one colour when DD is rising and in another when it is
            // falling. Equal values get no shade.
            var FillRGN2 = FILLRGN(DD > DD1, DD, DD1);
            FillRGN2.SetAttrs("Brush#5000FF00");
            var FillRGN3 = FILLRGN(DD < DD1, DD, DD1);
            FillRGN3.SetAttrs("Brush#80008000");

            // The nested MAX/MIN calls span the current bar and the nine before it, giving a
            // ten-bar high and low. After a close above the previous bar's ten-bar high, D17
            // becomes the ten-bar low, otherwise the ten-bar high. For example, with a prior
            // ten-bar high of 105 and a close of 106, D17 drops to the ten-bar low, say 98.
            var D17 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3),
            MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), REF(H, 9)))))))))), 1)
            , MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5),
            MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), REF(L, 9)))))))))),
            MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5),
            MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), REF(H, 9)))))))))));

            D17.Name = "D17";
            // Mirror of D17. After a close below the previous bar's ten-bar low, D18 becomes the
            // ten-bar high, otherwise the ten-bar low.
            var D18 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3),
            MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), REF(L, 9)))))))))), 1)
            , MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4),
            MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), REF(H, 9)))))))))),
            MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5),
            MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), REF(L, 9)))))))))));

            D18.Name = "D18";

            // A10 marks bars where the close crosses above D17, and B10 marks bars where the close
            // crosses below D18. Long10 and Short10 measure the distance back to these events.
            var A10 = CROSS(C, D17);
            A10.Name = "A10";
            var B10 = CROSS(D18, C);
            B10.Name = "B10";
            // The side whose signal happened more recently wins. If neither side has fired, or
            // both fired on the same bar, Long10 and Short10 are both false, and the DALDARA 1 bars
            // are left uncoloured there.
            var Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            var Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");
            // A close equal to the prior close counts as Closeup, so every bar with a prior close
            // falls in exactly one of the two.
            var Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // DALDARA picks the colouring rule: 1 uses the ten-bar switch, 2 uses the pivot pair
            // DD/DD1, and 3 uses Tenkan/Kijun. Any other value, including 0, draws no coloured
            // bars. Within each rule, the body is hollow on an up or unchanged close and filled on
            // a down close.
            var AA1 = IF(DALDARA == 1 & Short10 == 1 & Closeup, STOCK, double.NaN);
            // Each AA series holds the bar's own STOCK value where its condition is true and NaN
            // elsewhere, so the bar is redrawn in that style only on matching bars.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA2 = IF(DALDARA == 1 & Short10 == 1 & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA3 = IF(DALDARA == 1 & Long10 == 1 & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA4 = IF(DALDARA == 1 & Long10 == 1 & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // Bars at or above PLmx are blue, bars below PLmn are red, and bars between the two
            // (or on PLmn) are gold.
            var AA5 = IF(DALDARA == 2 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
            // With mode 2, take PLmn 99 and PLmx 101. A close of 98.5 is red, a close of 100 or
            // exactly 99 is gold, and a close of 101 or higher is blue.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA6 = IF(DALDARA == 2 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA7 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA9 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA10 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 3 uses the same three zones, bounded by the lower and upper of Tenkan and
            // Kijun. With Tenkan 101 and Kijun 99, a close of 98 is red, 100 is gold and 101 is
            // blue.
            var AA11 = IF(DALDARA == 3 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA12 = IF(DALDARA == 3 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA13 = IF(DALDARA == 3 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA14 = IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA15 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // The text display is switched off for every coloured-bar series, as it is for the
            // lines above.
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

            // Only the series in this array are returned for plotting. The comparison and min/max
            // helpers built above are used inside the formulas but are not plotted themselves.
            return new FormulaPackage(new FormulaData[] { Mid, HL, LL, HL2, LL2, Tenkan, Kijun,
                Chikou, SenkouA, SenkouB, FillRGN5, FillRGN6, FillRGN13, FillRGN14, FillRGN15, FillRGN16, DD,
                DD1, WD, FillRGN2, FillRGN3, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10,
                AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }
        /// <summary>
        /// The name shown for this formula is a fixed string.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        /// <summary>
        /// The description is an empty string.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
#pragma warning restore CS1591 // Restore warning for missing XML comments
#pragma warning restore CS0108 // Restore warning for hiding inherited members
