/*
 * Draws a price-chart overlay and recolours the price bars. A one-bar-lagged 60-bar average of a
 * BBN-bar typical-price average sets the centre of nine bands, spaced by multiples of a 60-bar
 * average of ATR(10). Tenkan, Kijun, Chikou and Senkou A/B midpoint lines follow, with shaded
 * regions between them, and then short lagged typical-price averages with their own fills. An
 * oscillator built from two stochastic averages and RSI(2) feeds the DALDARA colouring scheme,
 * which repaints bars red, blue or gold and fills each bar or leaves it white by the close's
 * direction. All work happens in Run, which reads the public fields named like the constructor's
 * parameters.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_Savage_3_w_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Period of the typical-price average behind MID; the constructor allows 10 to 100,
        /// default 60.
        /// </summary>
        public double BBN;
        public double TENKANPERIOD;
        /// <summary>
        /// Besides the Kijun lookback, this sets the Senkou shift, the Chikou shift and half of
        /// Senkou B's lookback.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Zero makes Chikou all NaN, so nothing is drawn; any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
        public double P1;
        public double P2;
        /// <summary>
        /// Picks the bar-colouring scheme: 1 compares Bull with Bear, 2 compares the close with
        /// PLmn/PLmx, 3 compares it with MnTK/MxTK.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_Savage_3_w_IC_ATR_Bands_PL_Dots()
        {
            // P1 and P2 carry fractional limits although they are typed INTEGER. DALDARA values other
            // than 1, 2 or 3 leave every price bar uncoloured.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.INTEGER);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.INTEGER);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.INTEGER);
            // A default of 0 leaves the Chikou line hidden until it is changed.
            AddParam("Chikou_Plt", "0", "0", "100", "", FormulaParamType.INTEGER);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.INTEGER);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.INTEGER);
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.INTEGER);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // H, L, C and the series functions below read from this provider, so it must be
            // assigned before any of them.
            DataProvider = DP;


            // The one-bar lag means each bar's MID uses data only up to the previous bar.
            FormulaData BB      = REF(MA((H + L + C) / 3, BBN), 1);
            BB.Name = "MID";
            BB.SetAttrs("Width3,ColorBlue");

            // The 60-bar smoothing is fixed and does not follow BBN; every band is built around
            // this Base.
            FormulaData BBW = MA(BB, 60);
            BBW.Name = "Base";

            FormulaData atr1 = 1.0 * ATR(10);
            atr1.Name = "A";

            // Band width comes from this 60-bar average of ATR, not from a standard deviation.
            FormulaData a1 = MA(atr1, 60);
            a1.Name = "TR";

            // Example: with Base 100 and TR 2, UB4 through UB1 are 113.7, 108.5, 105.236 and
            // 103.236, and LB1 through LB4 mirror them at 96.764, 94.764, 91.5 and 86.3.
            FormulaData BBD1 = BBW + 6.85 * a1;
            BBD1.Name = "UB4";
            BBD1.SetAttrs("width2,colorGray");
            SETTEXTVISIBLE(BBD1, false);

            FormulaData BBD2 = BBW + 4.25 * a1;
            BBD2.Name = "UB3";
            BBD2.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(BBD2, false);

            FormulaData BBD3 = BBW + 2.618 * a1;
            BBD3.Name = "UB2";
            BBD3.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(BBD3, false);

            FormulaData BBD4 = BBW + 1.618 * a1;

            BBD4.Name = "UB1";
            BBD4.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(BBD4, false);

            FormulaData BBD5 = BBW.Clone();
            BBD5.Name = "Cen";
            BBD5.SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(BBD5, false);

            FormulaData BBD6 = BBW - 1.618 * a1;
            BBD6.Name = "LB1";
            BBD6.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(BBD6, false);

            FormulaData BBD7 = BBW - 2.618 * a1;
            BBD7.Name = "LB2";
            BBD7.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(BBD7, false);

            FormulaData BBD8 = BBW - 4.25 * a1;
            BBD8.Name = "LB3";
            BBD8.SetAttrs("width2,ColorOrange");
            SETTEXTVISIBLE(BBD8, false);

            FormulaData BBD9 = BBW - 6.85 * a1;
            BBD9.Name = "LB4";
            BBD9.SetAttrs("width2,ColorGray");
            SETTEXTVISIBLE(BBD9, false);


            //TENKAN LINE

            FormulaData TENKANLine = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2d;

            TENKANLine.Name = "Tenkan";
            TENKANLine.SetAttrs("ColorCyan");

            //KIJUN LINE

            FormulaData KIJUNLine = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2d;

            KIJUNLine.Name = "Kijun";
            KIJUNLine.SetAttrs("ColorMagenta");

            //CHIKOU PLOT

            FormulaData CHIKOUPlot = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));

            CHIKOUPlot.Name = "Chikou";
            CHIKOUPlot.SetAttrs("ColorBlack");

            //CLOUD AND FILL

            FormulaData ITenkan = MIN(TENKANLine, KIJUNLine);

            ITenkan.Name = "MnTK";

            FormulaData ITenkanUpper = MAX(TENKANLine, KIJUNLine);

            ITenkanUpper.Name = "MxTK";

            (TENKANLine >= KIJUNLine).Name = "BLTK";

            (TENKANLine < KIJUNLine).Name = "BRTK";

            // REF with a positive offset gives each bar the value from KIJUNPERIOD bars earlier,
            // which draws the line that far to the right of where it was computed.
            FormulaData SenkouA = REF((TENKANLine + KIJUNLine) / 2, KIJUNPERIOD);

            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");


            // With the default 26, Senkou B is the midpoint of a 52-bar range, shifted 26 bars.
            FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);

            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            FormulaData CloudBottom = MIN(SenkouA, SenkouB);

            CloudBottom.Name = "MnSAB";

            FormulaData CloudTop = MAX(SenkouA, SenkouB);

            CloudTop.Name = "MxSAB";

            (SenkouA >= SenkouB).Name = "BLSAB";

            (SenkouA < SenkouB).Name = "BRSAB";

            // Shading appears only where the whole Tenkan/Kijun pair, i.e. MnTK, is above the
            // cloud top.
            FormulaData oFill = FILLRGN((ITenkan > CloudTop), ITenkan, CloudTop);

            oFill.SetAttrs("Brush#307FFF00");


            // The counterpart shading appears where MxTK is below the cloud bottom, so the pair
            // sits fully under the cloud.
            FormulaData oFill1 = FILLRGN((ITenkanUpper < CloudBottom), ITenkanUpper, CloudBottom);

            oFill1.SetAttrs("Brush#30F4A460");


            // The cloud gets one of two shades by which Senkou line is higher; bars where the two
            // are equal get neither.
            FormulaData oFill2 = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);

            oFill2.SetAttrs("Brush#300000FF");


            FormulaData oFill3 = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);

            oFill3.SetAttrs("Brush#30FF0000");

            // Same split for Tenkan against Kijun; equal values leave the bar unshaded.
            FormulaData oFill4 = FILLRGN((TENKANLine > KIJUNLine), TENKANLine, KIJUNLine);

            oFill4.SetAttrs("Brush#3500FFFF");


            FormulaData oFill5 = FILLRGN((KIJUNLine > TENKANLine), TENKANLine, KIJUNLine);

            oFill5.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(TENKANLine, false);
            SETTEXTVISIBLE(KIJUNLine, false);
            SETTEXTVISIBLE(CHIKOUPlot, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // DD averages the typical price over 3 bars, lagged one bar; DD1 lags it once more, so
            // it trails DD by one bar.
            FormulaData MIDC1 = REF(MA((H + L + C) / 3, 3), 1);

            MIDC1.Name = "DD";
            MIDC1.SetAttrs("Width2,ColorDarkGreen");

            FormulaData MIDC1a = REF(MIDC1, 1);

            MIDC1a.Name = "DD1";
            MIDC1a.SetAttrs("Width2,ColorDarkGreen");

            // WD uses the same lagged typical price over 15 bars.
            FormulaData MIDC2 = REF(MA((H + L + C) / 3, 15), 1);

            MIDC2.Name = "WD";
            MIDC2.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn bound the DD/DD1 pair and define the three zones of DALDARA 2.
            FormulaData MIDC1mx = MAX(MIDC1, MIDC1a);

            MIDC1mx.Name = "PLmx";

            FormulaData MIDC1mn = MIN(MIDC1, MIDC1a);

            MIDC1mn.Name = "PLmn";

            SETTEXTVISIBLE(MIDC1, false);
            SETTEXTVISIBLE(MIDC1a, false);
            SETTEXTVISIBLE(MIDC2, false);

            // Shades the DD/DD1 gap one way while DD rises and the other while it falls; an
            // unchanged DD gets no fill.
            FormulaData ocldRGN = FILLRGN((MIDC1 > MIDC1a), MIDC1, MIDC1a);

            ocldRGN.SetAttrs("Brush#5000FF00");

            FormulaData oopnRGN = FILLRGN((MIDC1 < MIDC1a), MIDC1, MIDC1a);

            oopnRGN.SetAttrs("Brush#80008000");

            // Places the close within the 34-bar range on a 0–100 scale, e.g. low 90, high 110 and
            // close 105 give 75.
            FormulaData oK1   = (C - LLV(L, 34)) / (HHV(H, 34) - LLV(L, 34)) * 100;
            oK1.Name = "K1";
            FormulaData ol1D1 = MA(oK1, 5);
            ol1D1.Name = "D1";
            ol1D1.SetAttrs("Width2,ColorBlack");

            // Same measure over 68 bars, smoothed by the same 5-bar average into D2.
            FormulaData oK2   = (C - LLV(L, 68)) / (HHV(H, 68) - LLV(L, 68)) * 100;
            oK2.Name = "K2";
            FormulaData ol2D1 = MA(oK2, 5);
            ol2D1.Name = "D2";
            ol2D1.SetAttrs("Width2,ColorBlack");

            // RSI(2) comes from the platform's formula library through FML, taking its RSI line.
            FormulaData oR1   = FML(DP, "RSI(2)[RSI]");
            oR1.Name = "R1";
            // Clamps to ±100 and maps 50 to 0; dividing by 50.01 keeps a 0–100 input just inside
            // ±1, e.g. 75 gives about 0.4999.
            FormulaData oRS1  = (MAX(-100, MIN(100, ol1D1)) - 50) / 50.01;
            oRS1.Name = "S1";
            FormulaData oRS2  = (MAX(-100, MIN(100, ol2D1)) - 50) / 50.01;
            oRS2.Name = "S2";
            FormulaData oRS3  = (MAX(-100, MIN(100, oR1)) - 50) / 50.01;
            oRS3.Name = "S3";
            // Each S term lies within ±1 and EMA is a weighted average, so Bull stays within about
            // ±10.
            FormulaData oV1   = EMA((oRS1 + oRS2 + oRS3) / 3, 1) * 10;
            oV1.Name = "Bull";
            oV1.SetAttrs("Width2,ColorGreen");
            // Example: Bull 2 and a 10-bar WMA of Bull of 1 give SpdChng −0.5 and Bear −2.5, so
            // Bull ≥ Bear and DALDARA 1 colours the bar blue.
            FormulaData oV2   = IF(oV1 < 1.5, WMA(oV1, 20) - 1.5, WMA(oV1, 10) - 1.5);
            oV2.Name = "SpdChng";
            FormulaData oV3   = oV2 - oV1;
            oV3.Name = "Bear";
            oV3.SetAttrs("Width2,ColorRed");
            // Closeup includes an unchanged close and CloseDn is strictly lower, so on each bar
            // with a previous close exactly one holds and decides white versus filled bars.
            FormulaData oClsUp = (CLOSE >= REF(CLOSE, 1));
            oClsUp.Name = "Closeup";
            FormulaData oclsDn = (CLOSE < REF(CLOSE, 1));
            oclsDn.Name = "CloseDn";
            // Operator precedence: (DALDARA == 1) & oV1 < oV3 & oClsUp groups as ((DALDARA == 1) & oV1) <
            // (oV3 & oClsUp). Rewriting it as comparisons joined by & changes which bars are
            // coloured.
            FormulaData or11  = IF((DALDARA == 1) & oV1 < oV3 & oClsUp, STOCK, double.NaN);
            or11.Name = "AA1";
            or11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData or12 = IF((DALDARA == 1) & oV1 < oV3 & oclsDn, STOCK, double.NaN);
            or12.Name = "AA2";
            or12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            FormulaData or21 = IF((DALDARA == 1) & oV1 >= oV3 & oClsUp, STOCK, double.NaN);
            or21.Name = "AA3";
            or21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData or22 = IF((DALDARA == 1) & oV1 >= oV3 & oclsDn, STOCK, double.NaN);
            or22.Name = "AA4";
            or22.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // For DALDARA 2, a close below PLmn, at or above PLmx, or between them (or on PLmn)
            // selects red, blue or gold. A close exactly on PLmn, below PLmx, is gold.
            FormulaData or31 = IF((DALDARA == 2) & (CLOSE < MIDC1mn) & oClsUp, STOCK, double.NaN);
            or31.Name = "AA5";
            or31.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData or32 = IF((DALDARA == 2) & (CLOSE < MIDC1mn) & oclsDn, STOCK, double.NaN);
            or32.Name = "AA6";
            or32.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // A close exactly on PLmx counts as blue, not gold.
            FormulaData or41 = IF((DALDARA == 2) & (CLOSE >= MIDC1mx) & oClsUp, STOCK, double.NaN);
            or41.Name = "AA7";
            or41.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData or42 = IF((DALDARA == 2) & (CLOSE >= MIDC1mx) & oclsDn, STOCK, double.NaN);
            or42.Name = "AA8";
            or42.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData or51 = IF((DALDARA == 2) & (CLOSE >= MIDC1mn) & (CLOSE < MIDC1mx) & oClsUp, STOCK, double.NaN);
            or51.Name = "AA9";
            or51.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData or52 = IF((DALDARA == 2) & (CLOSE >= MIDC1mn) & (CLOSE < MIDC1mx) & oclsDn, STOCK, double.NaN);

            or52.Name = "AA10";
            or52.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // For DALDARA 3 the same three-way split uses MnTK/MxTK. A close exactly on MnTK,
            // below MxTK, is gold.
            FormulaData or61 = IF((DALDARA == 3) & (CLOSE < ITenkan) & oClsUp, STOCK, double.NaN);

            or61.Name = "AA11";
            or61.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            FormulaData or62 = IF((DALDARA == 3) & (CLOSE < ITenkan) & oclsDn, STOCK, double.NaN);

            or62.Name = "AA12";
            or62.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // A close exactly on MxTK counts as blue, not gold.
            FormulaData or71 = IF((DALDARA == 3) & (CLOSE >= ITenkanUpper) & oClsUp, STOCK, double.NaN);

            or71.Name = "AA13";
            or71.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData or72 = IF((DALDARA == 3) & (CLOSE >= ITenkanUpper) & oclsDn, STOCK, double.NaN);

            or72.Name = "AA14";
            or72.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData or81 = IF((DALDARA == 3) & (CLOSE >= ITenkan) & (CLOSE < ITenkanUpper) & oClsUp, STOCK, double.NaN);

            or81.Name = "AA15";
            or81.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData or82 = IF((DALDARA == 3) & (CLOSE >= ITenkan) & (CLOSE < ITenkanUpper) & oclsDn, STOCK, double.NaN);

            or82.Name = "AA16";
			or82.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Hides the value text of all sixteen bar-colouring series.
			SETTEXTVISIBLE(or11, false);
			SETTEXTVISIBLE(or12, false);
			SETTEXTVISIBLE(or21, false);
			SETTEXTVISIBLE(or22, false);
			SETTEXTVISIBLE(or31, false);
			SETTEXTVISIBLE(or32, false);
			SETTEXTVISIBLE(or41, false);
			SETTEXTVISIBLE(or42, false);
			SETTEXTVISIBLE(or51, false);
			SETTEXTVISIBLE(or52, false);
			SETTEXTVISIBLE(or61, false);
			SETTEXTVISIBLE(or62, false);
			SETTEXTVISIBLE(or71, false);
			SETTEXTVISIBLE(or72, false);
			SETTEXTVISIBLE(or81, false);
			SETTEXTVISIBLE(or82, false);

            // Only these 41 series reach the chart, in this order: the bands, the midpoint lines,
            // their fills, DD/DD1/WD, their fills, and the sixteen bar-colouring series; MID,
            // Base, TR and the oscillator series serve only as inputs.
            return new FormulaPackage(new FormulaData[] {


                BBD1,

                BBD2,

                BBD3,

                BBD4,

                BBD5,

                BBD6,

                BBD7,

                BBD8,

                BBD9,

                TENKANLine,

                KIJUNLine,

                CHIKOUPlot,

                SenkouA,

                SenkouB,

                oFill,

                oFill1,

                oFill2,

                oFill3,

                oFill4,

                oFill5,

                MIDC1,

                MIDC1a,

                MIDC2,

                ocldRGN,

                oopnRGN,

                or11,

                or12,

                or21,

                or22,

                or31,

                or32,

                or41,

                or42,

                or51,

                or52,

                or61,

                or62,

                or71,

                or72,

                or81,

                or82

            }, "");

        }


        /// <summary>
        /// Name shown for the overlay, which differs from the class name.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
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
