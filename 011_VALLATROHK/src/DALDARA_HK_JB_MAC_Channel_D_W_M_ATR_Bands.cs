/*
 * Draws a price overlay with three parts. The first is a centre line: a 60-bar average of a
 * one-bar-lagged BBN-bar mean of (H+L+C)/3, with four ATR-scaled bands on each side. The second is
 * three high/low moving-average channels of increasing length, each shaded between its lines. The
 * third is bar colouring driven by the trend state of one channel chosen by DALDARA. Run builds
 * every series in one pass from the given data provider. It turns closes against each channel's
 * edges into a state of 1, -1 or 0 per bar, then splits that state by whether the close rose,
 * giving eighteen conditional price series of which only one group of six can ever hold prices.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    using JalveVel.Edge;

    [UserCategory("HK")]
    public class DALDARA_HK_JB_MAC_Channel_D_W_M_ATR_Bands : FormulaBase
    {
        /// <summary>
        /// Parameter values whose names match the AddParam declarations in the constructor; Run
        /// reads them as doubles, BBN as an averaging length.
        /// </summary>
        public double BBN, DALDARA;

        public DALDARA_HK_JB_MAC_Channel_D_W_M_ATR_Bands()
        {
            // BBN defaults to 60 bars with a declared range of 0 to 100.
            AddParam("BBN", "60", "0", "100", "", FormulaParamType.Common);
            // DALDARA selects which channel colours the bars: 1 daily, 2 weekly, 3 monthly.
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Common);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first so that H, L, C, CLOSE, STOCK and the ATR below are built from this
            // provider.
            DataProvider = DP;

            // 创建变量
            var MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // Base smooths the lagged typical-price mean over a further 60 bars, and every band is
            // offset from it.
            var Base = MA(MID, 60); Base.Name = "Base";
            // A is the 10-bar ATR, and TR averages it over 60 bars, so band width reacts slowly to
            // volatility changes.
            var A = 1.0 * ATR(10); A.Name = "A";
            var TR = MA(A, 60); TR.Name = "TR";
            // Each band is Base plus or minus a multiple of TR: 1.618, 2.618, 4.25 or 6.85. With
            // Base 100 and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and the LB
            // lines mirror these below 100.
            var UB4 = Base + 6.85 * TR; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
            var UB3 = Base + 4.25 * TR; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
            var UB2 = Base + 2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
            var UB1 = Base + 1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);
            // Cen carries the Base values under its own name and attributes, so the centre line is
            // drawn as a separate series.
            var Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);
            var LB1 = Base - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
            var LB2 = Base - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
            var LB3 = Base - 4.25 * TR; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
            var LB4 = Base - 6.85 * TR; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);

            // The three channels pair a high average with a low average: 10/8, 50/40 and 200/160
            // bars. Each FILLRGN uses the constant condition 1, so the area between the pair is
            // shaded on every bar.
            var MAH = MA(H, 10); MAH.Name = "MAH"; MAH.SetAttrs("Width2,ColorGreen");
            var MAL = MA(L, 8); MAL.Name = "MAL"; MAL.SetAttrs("Width2,ColorRed");
            var FR1 = FILLRGN((FormulaData)1, MAH, MAL); FR1.SetAttrs("ExtendLR,Brush#8000CED1");
            var MAHW = MA(H, 50); MAHW.Name = "MAHW"; MAHW.SetAttrs("Width3,ColorGreen");
            var MALW = MA(L, 40); MALW.Name = "MALW"; MALW.SetAttrs("Width3,ColorRed");
            var FR2 = FILLRGN((FormulaData)1, MAHW, MALW); FR2.SetAttrs("ExtendLR,Brush#4090EE90");
            var MAHM = MA(H, 200); MAHM.Name = "MAHM"; MAHM.SetAttrs("Width4,ColorGreen");
            var MALM = MA(L, 160); MALM.Name = "MALM"; MALM.SetAttrs("Width4,ColorRed");
            var FR3 = FILLRGN((FormulaData)1, MAHM, MALM); FR3.SetAttrs("ExtendLR,Brush#30DDA0DD");
            SETTEXTVISIBLE(MAH, false);
            SETTEXTVISIBLE(MAL, false);
            SETTEXTVISIBLE(MAHW, false);
            SETTEXTVISIBLE(MALW, false);
            SETTEXTVISIBLE(MAHM, false);
            SETTEXTVISIBLE(MALM, false);

            // The edges take MAX and MIN because the two averages use different lengths, so the
            // low average can rise above the high average in a strong move. The edges must not
            // assume which line is on top.
            var MXCD = MAX(MAH, MAL); MXCD.Name = "MXCD";
            var MNCD = MIN(MAH, MAL); MNCD.Name = "MNCD";
            var MXCW = MAX(MAHW, MALW); MXCW.Name = "MXCW";
            var MNCW = MIN(MAHW, MALW); MNCW.Name = "MNCW";
            var MXCM = MAX(MAHM, MALM); MXCM.Name = "MXCM";
            var MNCM = MIN(MAHM, MALM); MNCM.Name = "MNCM";

            // A long condition needs the close at or above the upper edge and a short one needs it
            // strictly below the lower edge. A close between the edges meets neither.
            var LongD_Cond = CLOSE >= MXCD;
            var ShortD_Cond = CLOSE < MNCD;
            var LongW_Cond = CLOSE >= MXCW;
            var ShortW_Cond = CLOSE < MNCW;
            var LongM_Cond = CLOSE >= MXCM;
            var ShortM_Cond = CLOSE < MNCM;

            // SUM of a condition over 2 bars exceeding 1 means the condition held on this bar and
            // the previous one. Each long series uses the matching two-bar short condition as its
            // reset, and each short series uses the long one. The result is used below only as a
            // true or false value in IF.
            var LongD = BARSSINCEWITHRESET(SUM(LongD_Cond, 2) > 1, SUM(ShortD_Cond, 2) > 1); LongD.Name = "LongD";
            var ShortD = BARSSINCEWITHRESET(SUM(ShortD_Cond, 2) > 1, SUM(LongD_Cond, 2) > 1); ShortD.Name = "ShortD";
            var LongW = BARSSINCEWITHRESET(SUM(LongW_Cond, 2) > 1, SUM(ShortW_Cond, 2) > 1); LongW.Name = "LongW";
            var ShortW = BARSSINCEWITHRESET(SUM(ShortW_Cond, 2) > 1, SUM(LongW_Cond, 2) > 1); ShortW.Name = "ShortW";
            var LongM = BARSSINCEWITHRESET(SUM(LongM_Cond, 2) > 1, SUM(ShortM_Cond, 2) > 1); LongM.Name = "LongM";
            var ShortM = BARSSINCEWITHRESET(SUM(ShortM_Cond, 2) > 1, SUM(LongM_Cond, 2) > 1); ShortM.Name = "ShortM";

            // 产生最终系统变量
            var Sys1 = IF(LongD, (FormulaData)1, IF(ShortD, (FormulaData)(-1), 0)); Sys1.Name = "Sys1";
            // In each state the long test comes first, so it wins if both are true. The state is
            // -1 only when the short series is true and the long one is not, and 0 when neither
            // is.
            var Sys2 = IF(LongW, (FormulaData)1, IF(ShortW, (FormulaData)(-1), 0)); Sys2.Name = "Sys2";
            var Sys3 = IF(LongM, (FormulaData)1, IF(ShortM, (FormulaData)(-1), 0)); Sys3.Name = "Sys3";

            // The test includes equality, so an unchanged close counts as up. Exactly one of
            // Closeup and CloseDn is true on a bar with a prior close.
            var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            // Only the six series for the selected DALDARA value carry prices. All others are NaN on
            // every bar and draw nothing, so DALDARA 0 leaves the bars uncoloured. DALDARA is a double and
            // is compared for exact equality with 1, 2 and 3.
            var LongAA_1 = IF(DALDARA == 1 & Sys1 == (FormulaData)(-1) & Closeup, STOCK, (FormulaData)double.NaN); LongAA_1.Name = "AA1"; LongAA_1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var LongAA_2 = IF(DALDARA == 1 & Sys1 == (FormulaData)(-1) & CloseDn, STOCK, (FormulaData)double.NaN); LongAA_2.Name = "AA2"; LongAA_2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // State 1 colours bars blue, -1 dark red and 0 gold. Up bars get a white body and down
            // bars a filled one. Within one DALDARA group the six conditions exclude each other,
            // so at most one series holds the price on any bar.
            var LongAA_3 = IF(DALDARA == 1 & Sys1 == 1 & Closeup, STOCK, (FormulaData)double.NaN); LongAA_3.Name = "AA3"; LongAA_3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var LongAA_4 = IF(DALDARA == 1 & Sys1 == 1 & CloseDn, STOCK, (FormulaData)double.NaN); LongAA_4.Name = "AA4"; LongAA_4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            var LongAA_5 = IF(DALDARA == 1 & Sys1 == 0 & Closeup, STOCK, (FormulaData)double.NaN); LongAA_5.Name = "AA5"; LongAA_5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var LongAA_6 = IF(DALDARA == 1 & Sys1 == 0 & CloseDn, STOCK, (FormulaData)double.NaN); LongAA_6.Name = "AA6"; LongAA_6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // The weekly group repeats the daily pattern with Sys2 and needs DALDARA exactly 2.
            var LongAA_7 = IF(DALDARA == 2 & Sys2 == (FormulaData)(-1) & Closeup, STOCK, (FormulaData)double.NaN); LongAA_7.Name = "AA7"; LongAA_7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var LongAA_8 = IF(DALDARA == 2 & Sys2 == (FormulaData)(-1) & CloseDn, STOCK, (FormulaData)double.NaN); LongAA_8.Name = "AA8"; LongAA_8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var LongAA_9 = IF(DALDARA == 2 & Sys2 == 1 & Closeup, STOCK, (FormulaData)double.NaN); LongAA_9.Name = "AA9"; LongAA_9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var LongAA_10 = IF(DALDARA == 2 & Sys2 == 1 & CloseDn, STOCK, (FormulaData)double.NaN); LongAA_10.Name = "AA10"; LongAA_10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            var LongAA_11 = IF(DALDARA == 2 & Sys2 == 0 & Closeup, STOCK, (FormulaData)double.NaN); LongAA_11.Name = "AA11"; LongAA_11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var LongAA_12 = IF(DALDARA == 2 & Sys2 == 0 & CloseDn, STOCK, (FormulaData)double.NaN); LongAA_12.Name = "AA12"; LongAA_12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // The monthly group uses Sys3 and needs DALDARA exactly 3.
            var LongAA_13 = IF(DALDARA == 3 & Sys3 == (FormulaData)(-1) & Closeup, STOCK, (FormulaData)double.NaN); LongAA_13.Name = "AA13"; LongAA_13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var LongAA_14 = IF(DALDARA == 3 & Sys3 == (FormulaData)(-1) & CloseDn, STOCK, (FormulaData)double.NaN); LongAA_14.Name = "AA14"; LongAA_14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var LongAA_15 = IF(DALDARA == 3 & Sys3 == 1 & Closeup, STOCK, (FormulaData)double.NaN); LongAA_15.Name = "AA15"; LongAA_15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var LongAA_16 = IF(DALDARA == 3 & Sys3 == 1 & CloseDn, STOCK, (FormulaData)double.NaN); LongAA_16.Name = "AA16"; LongAA_16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            var LongAA_17 = IF(DALDARA == 3 & Sys3 == 0 & Closeup, STOCK, (FormulaData)double.NaN); LongAA_17.Name = "AA17"; LongAA_17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var LongAA_18 = IF(DALDARA == 3 & Sys3 == 0 & CloseDn, STOCK, (FormulaData)double.NaN); LongAA_18.Name = "AA18"; LongAA_18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Labels are hidden for all eighteen colouring series, as they were for the bands and
            // channel lines.
            SETTEXTVISIBLE(LongAA_1, false);
            SETTEXTVISIBLE(LongAA_2, false);
            SETTEXTVISIBLE(LongAA_3, false);
            SETTEXTVISIBLE(LongAA_4, false);
            SETTEXTVISIBLE(LongAA_5, false);
            SETTEXTVISIBLE(LongAA_6, false);
            SETTEXTVISIBLE(LongAA_7, false);
            SETTEXTVISIBLE(LongAA_8, false);
            SETTEXTVISIBLE(LongAA_9, false);
            SETTEXTVISIBLE(LongAA_10, false);
            SETTEXTVISIBLE(LongAA_11, false);
            SETTEXTVISIBLE(LongAA_12, false);
            SETTEXTVISIBLE(LongAA_13, false);
            SETTEXTVISIBLE(LongAA_14, false);
            SETTEXTVISIBLE(LongAA_15, false);
            SETTEXTVISIBLE(LongAA_16, false);
            SETTEXTVISIBLE(LongAA_17, false);
            SETTEXTVISIBLE(LongAA_18, false);

            // Only the nine bands, the six channel lines with their three fills, and the eighteen
            // colouring series are output. MID, Base, A, TR, the edges, the conditions and the
            // states feed these and are not returned.
            return new FormulaPackage(new FormulaData[] { 
                UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, 
                MAH, MAL, FR1, MAHW, MALW, FR2, MAHM, MALM, FR3, 
                LongAA_1, LongAA_2, LongAA_3, LongAA_4, LongAA_5, LongAA_6, LongAA_7, LongAA_8, LongAA_9, LongAA_10, LongAA_11, LongAA_12, LongAA_13, LongAA_14, LongAA_15, LongAA_16, LongAA_17, LongAA_18,
                }, "");
        }

        public override string LongName
        {
            // The display name is "Channels" rather than the class name.
            get { return "Channels"; }
        }

        public override string Description
        {
            // No description text is supplied.
            get { return ""; }
        }
    }
}
