/*
 * Builds a chart indicator from one data provider: bands around a lagged average of typical price,
 * Ichimoku lines with shaded regions, short and mid-length typical-price averages, a combined
 * daily and weekly state, and 18 candlestick series. The constructor declares seven parameters,
 * and Run uses the matching public fields as its settings. Run assigns DataProvider first, then
 * derives each series from earlier ones, and returns them in one fixed order. The DALDARA setting
 * decides which group of six candle series can show values.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_Bongo_D_W : FormulaBase
    {
        /// <summary>
        /// DALDARA picks the signal group: 1 keys candles on SYSTEM, 2 on the LINE1/LINE2 band, 3
        /// on the Tenkan/Kijun band. Any other value matches no block, so all 18 candle series stay
        /// NaN.
        /// </summary>
        public double BBN, P1, P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;

        public DALDARA_HK_Bongo_D_W()
        {
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Normal);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Normal);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Normal);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Normal);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Normal);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Normal);
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Normal);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // This is assigned before any price series is read, so H, L, C, CLOSE and STOCK below
            // are taken from DP.
            DataProvider = DP;

            // Bongo Curves and Bollinger
            var MID = REF(MA((H + L + C) / 3.0, BBN), 1);
            // MID is the BBN-bar average of typical price (H+L+C)/3, shifted back one bar so the
            // current bar's prices are left out of it. With BBN 60, bar 100's MID averages bars 40
            // to 99.
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // The four bands add multiples of the unshifted population deviation of CLOSE to the
            // shifted MID. With MID 100, deviation 2, P1 1 and P2 2, HL is 102, LL 98, HL2 104 and
            // LL2 96.
            var A1L1 = MID + P1 * STDP(CLOSE, BBN);
            A1L1.Name = "HL";
            A1L1.SetAttrs("Width2,ColorBlack");

            var A1L2 = MID - P1 * STDP(CLOSE, BBN);
            A1L2.Name = "LL";
            A1L2.SetAttrs("Width2,ColorBlack");

            var A2L1 = MID + P2 * STDP(CLOSE, BBN);
            A2L1.Name = "HL2";
            A2L1.SetAttrs("Width2,ColorBlack");

            var A2L2 = MID - P2 * STDP(CLOSE, BBN);
            A2L2.Name = "LL2";
            A2L2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(A1L1, false);
            SETTEXTVISIBLE(A1L2, false);
            SETTEXTVISIBLE(A2L1, false);
            SETTEXTVISIBLE(A2L2, false);

            // Ichimoku Cloud Calculation
            var Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0;
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars: a
            // high of 110 and a low of 90 give 100. Kijun does the same over KIJUNPERIOD.
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            var Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

            // When CHIKOU_PLT is 0 the line is all NaN and draws nothing. Otherwise the negative
            // offset takes the close from KIJUNPERIOD bars later.
            var Chikou = IF(CHIKOU_PLT == 0, new FormulaData(double.NaN), REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // The min and max of Tenkan and Kijun mark the edges of the band that Cloud1, Cloud2
            // and the DALDARA 3 blocks test against.
            var MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            var MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            var BLTK = Tenkan >= Kijun;   BLTK.Name = "BLTK";
            var BRTK = Tenkan < Kijun;   BRTK.Name = "BRTK";

            var SenkouA = REF((Tenkan + Kijun) / 2.0, KIJUNPERIOD);
            // SenkouA at each bar holds the Tenkan/Kijun average from KIJUNPERIOD bars earlier.
            // SenkouB uses a window twice as long, 52 bars at the default of 26, with the same
            // shift.
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            var SenkouB = REF((HHV(H, 2.0 * KIJUNPERIOD) + LLV(L, 2.0 * KIJUNPERIOD)) / 2.0, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            var MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
            var MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
            var BLSAB = SenkouA >= SenkouB;   BLSAB.Name = "BLSAB";
            var BRSAB = SenkouA < SenkouB;   BRSAB.Name = "BRSAB";

            // Cloud1 fills only where the whole Tenkan/Kijun band lies above both Senkou lines,
            // and Cloud2 only where it lies entirely below them. Cloud3 to Cloud6 shade between
            // each pair by which line is higher.
            var Cloud1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB); Cloud1.SetAttrs("Brush#307FFF00");
            var Cloud2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB); Cloud2.SetAttrs("Brush#30F4A460");
            var Cloud3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB); Cloud3.SetAttrs("Brush#300000FF");
            var Cloud4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB); Cloud4.SetAttrs("Brush#30FF0000");
            var Cloud5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun); Cloud5.SetAttrs("Brush#3500FFFF");
            var Cloud6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun); Cloud6.SetAttrs("Brush#30FF00FF");

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // Daily & Weekly Bongo
            var LINE1 = REF(MA((H + L + C) / 3.0, 3), 1);
            // DD averages the typical price over 3 bars, lagged one bar. DD1 is that series lagged
            // once more, so it ends two bars back. WD uses a 15-bar window with the same one-bar
            // lag.
            LINE1.Name = "DD";
            LINE1.SetAttrs("Width2,ColorDarkGreen");

            var LINE2 = REF(LINE1, 1);
            LINE2.Name = "DD1";
            LINE2.SetAttrs("Width2,ColorDarkGreen");

            var WI1 = REF(MA((H + L + C) / 3.0, 15), 1);
            WI1.Name = "WD";
            WI1.SetAttrs("Width3,ColorRed");

            // PLmx and PLmn are the upper and lower edges between DD and DD1, and the DALDARA 2
            // blocks test the close against them.
            var PLmx = MAX(LINE1, LINE2); PLmx.Name = "PLmx";
            var PLmn = MIN(LINE1, LINE2); PLmn.Name = "PLmn";

            SETTEXTVISIBLE(LINE1, false);
            SETTEXTVISIBLE(LINE2, false);
            SETTEXTVISIBLE(WI1, false);

            var BLIN = FILLRGN(LINE1 > LINE2, LINE1, LINE2); BLIN.SetAttrs("Brush#5000FF00");
            var BRIN = FILLRGN(LINE1 < LINE2, LINE1, LINE2); BRIN.SetAttrs("Brush#80008000");

            // Each series is compared with exactly 1 below, so any other value counts as not set.
            var DailyDn = FML(DP, "Bongo[BongoDn]#DAY1");  DailyDn.Name = "DailyDn";
            var DailyUp = FML(DP, "Bongo[BongoUp]#DAY1");  DailyUp.Name = "DailyUp";
            var WeeklyDn = FML(DP, "Bongo[BongoDn]#Week1"); WeeklyDn.Name = "WeeklyDn";
            var WeeklyUp = FML(DP, "Bongo[BongoUp]#Week1"); WeeklyUp.Name = "WeeklyUp";

            // Up is tested first, so if all four flags are 1, SYSTEM is 1. With DailyUp 1 and
            // WeeklyUp 0, but both down flags 1, SYSTEM is -1. Any mixed case gives 0.
            var SYSTEM = IF(DailyUp == 1 & WeeklyUp == 1, new FormulaData(1),
                         IF(WeeklyDn == 1 & DailyDn == 1, new FormulaData(-1), new FormulaData(0)));
            SYSTEM.Name = "Sys";

            // Signal Candlesticks
            var Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            var CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            // 18 SIGNAL BLOCKS
            var L1 = IF((DALDARA == 1) & SYSTEM == -1 & Closeup, STOCK, new FormulaData(double.NaN)); L1.Name = "AA1"; L1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var L2 = IF((DALDARA == 1) & SYSTEM == -1 & CloseDn, STOCK, new FormulaData(double.NaN)); L2.Name = "AA2"; L2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var L3 = IF((DALDARA == 1) & SYSTEM == 1 & Closeup, STOCK, new FormulaData(double.NaN)); L3.Name = "AA3"; L3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var L4 = IF((DALDARA == 1) & SYSTEM == 1 & CloseDn, STOCK, new FormulaData(double.NaN)); L4.Name = "AA4"; L4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            var L5 = IF((DALDARA == 1) & SYSTEM == 0 & Closeup, STOCK, new FormulaData(double.NaN)); L5.Name = "AA5"; L5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var L6 = IF((DALDARA == 1) & SYSTEM == 0 & CloseDn, STOCK, new FormulaData(double.NaN)); L6.Name = "AA6"; L6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // A close exactly on PLmn, below PLmx, is gold. When LINE1 equals LINE2, PLmn equals
            // PLmx, and a close at that value is caught by the ">= PLmx" blocks.
            var L7 = IF((DALDARA == 2) & CLOSE < PLmn & Closeup, STOCK, new FormulaData(double.NaN)); L7.Name = "AA7"; L7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var L8 = IF((DALDARA == 2) & CLOSE < PLmn & CloseDn, STOCK, new FormulaData(double.NaN)); L8.Name = "AA8"; L8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // With DD 101 and DD1 99, PLmx is 101 and PLmn is 99. An up close at 100 lands in AA11
            // (gold), a close at 101 in AA9 or AA10 (blue), and a down close at 98.5 in AA8 (red).
            var L9 = IF((DALDARA == 2) & CLOSE >= PLmx & Closeup, STOCK, new FormulaData(double.NaN)); L9.Name = "AA9"; L9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var L10 = IF((DALDARA == 2) & CLOSE >= PLmx & CloseDn, STOCK, new FormulaData(double.NaN)); L10.Name = "AA10"; L10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var L11 = IF((DALDARA == 2) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, new FormulaData(double.NaN)); L11.Name = "AA11"; L11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var L12 = IF((DALDARA == 2) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, new FormulaData(double.NaN)); L12.Name = "AA12"; L12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA mode 3 has the same boundary rule as mode 2. A close exactly on MnTK,
            // below MxTK, is gold.
            var L13 = IF((DALDARA == 3) & CLOSE < MnTK & Closeup, STOCK, new FormulaData(double.NaN)); L13.Name = "AA13"; L13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var L14 = IF((DALDARA == 3) & CLOSE < MnTK & CloseDn, STOCK, new FormulaData(double.NaN)); L14.Name = "AA14"; L14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // DALDARA 3 keeps the layout of mode 2 but swaps in the Tenkan/Kijun edges: at or
            // above MxTK is blue, and below MnTK is red.
            var L15 = IF((DALDARA == 3) & CLOSE >= MxTK & Closeup, STOCK, new FormulaData(double.NaN)); L15.Name = "AA15"; L15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var L16 = IF((DALDARA == 3) & CLOSE >= MxTK & CloseDn, STOCK, new FormulaData(double.NaN)); L16.Name = "AA16"; L16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var L17 = IF((DALDARA == 3) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, new FormulaData(double.NaN)); L17.Name = "AA17"; L17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var L18 = IF((DALDARA == 3) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, new FormulaData(double.NaN)); L18.Name = "AA18"; L18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // The labels of all 18 candle series are hidden, as for the lines above.
            var lines = new FormulaData[] { L1, L2, L3, L4, L5, L6, L7, L8, L9, L10, L11, L12, L13, L14, L15, L16, L17, L18 };
            foreach (var l in lines) SETTEXTVISIBLE(l, false);

            // The package holds the bands, the Ichimoku lines, the clouds, the short averages and
            // their fills, SYSTEM, and then AA1 to AA18. Series built only as intermediates, such
            // as PLmx and MnTK, are not included.
            return new FormulaPackage(new[] {
                MID, A1L1, A1L2, A2L1, A2L2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, Cloud1, Cloud2, Cloud3, Cloud4, Cloud5, Cloud6,
                LINE1, LINE2, WI1, BLIN, BRIN, SYSTEM, L1, L2, L3, L4, L5, L6, L7, L8, L9, L10, L11, L12, L13, L14, L15, L16, L17, L18 }, "");
        }

        public override string LongName => "";
        public override string Description => "";
    }
}
