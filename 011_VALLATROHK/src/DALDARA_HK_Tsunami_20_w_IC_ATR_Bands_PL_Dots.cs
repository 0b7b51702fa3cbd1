/*
 * Draws a price-chart overlay in three parts. The first is a set of bands at fixed multiples of a
 * 60-bar average ATR, placed around a smoothed typical-price average. The second is Ichimoku lines
 * with shaded clouds, and the third is a short typical-price pair with its own fills. Run builds
 * every series from the bars in DP, reading the public fields for periods and modes. The
 * Long/Short signals, the DD/DD1 pair and Tenkan/Kijun each drive a family of AA series that
 * recolour the price bars, and DALDARA picks which family draws.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_Tsunami_20_w_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Run uses BBN as the typical-price average length for MID, and TENKANPERIOD and
        /// KIJUNPERIOD as the Ichimoku lookbacks. It draws Chikou only when CHIKOU_PLT is nonzero.
        /// </summary>
        public double BBN;
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double CHIKOU_PLT;
        public double DALDARA;

        public DALDARA_HK_Tsunami_20_w_IC_ATR_Bands_PL_Dots()
        {
            // After the name, the three numbers are the default, the lowest and the highest value.
            // The existing DALDARA comment depends on this reading of its range.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.DEFAULT);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DEFAULT);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DEFAULT);
            // The default of 0 makes Run replace every Chikou value with NaN, so the line is
            // hidden unless this is raised.
            AddParam("Chikou_Plt", "0", "0", "100", "", FormulaParamType.DEFAULT);
            // DALDARA selects the bar colouring mode: 1 uses the Long/Short signals, 2 the penetration
            // lines, and 3 Tenkan/Kijun. Every AA series tests for exactly 1, 2 or 3, so 0 leaves
            // the bars uncoloured.
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.DEFAULT);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // DataProvider is set first because FML, the price series (H, L, C, CLOSE, STOCK) and
            // ATR all read from it.
            DataProvider = DP;

            // Longの設定
            FormulaData Cond1 = FML("PercentBChg(20,2)") >= 0.4; Cond1.Name = "Cond1";
            FormulaData Cond2 = FML("PercentB(20,2)") >= 0.4; Cond2.Name = "Cond2";
            // Long holds when either the %B change or %B itself is at least 0.4.
            FormulaData Long = (Cond1 | Cond2); Long.Name = "Long"; Long.SetAttrs("Width2,ColorBlack");

            // Shortの設定
            FormulaData Cond3 = FML("PercentBChg(20,2)") <= -0.4; Cond3.Name = "Cond3";
            FormulaData Cond4 = FML("PercentB(20,2)") >= 0.4; Cond4.Name = "Cond4";
            FormulaData Cond5 = FML("PercentB(20,2)") <= 0.4; Cond5.Name = "Cond5";
            // & binds tighter than |, so Short is (Cond3 and Cond4) or Cond5. At %B exactly 0.4,
            // Cond2 and Cond5 both hold, so Long and Short are both true on that bar.
            FormulaData Short = (Cond3 & Cond4 | Cond5); Short.Name = "Short"; Short.SetAttrs("Width2,ColorBlack");

            // Base
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // MID is the previous bar's BBN-period average of (H+L+C)/3. Base smooths it again
            // over 60 bars, and Run centres every band on Base.
            FormulaData Base = MA(MID, 60); Base.Name = "Base";

            // Bands
            FormulaData A = 1 * ATR(10); A.Name = "A";
            // TR is the 60-bar average of the 10-bar ATR. Each band sits a fixed multiple of TR
            // from Base. With Base 100 and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4
            // 113.7, and LB1–LB4 mirror these below 100.
            FormulaData TR = MA(A, 60); TR.Name = "TR";
            FormulaData UB4 = Base + 6.85 * TR; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = Base + 4.25 * TR; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = Base + 2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = Base + 1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);
            // Run draws Base through Cen, because Cen is in the returned package and Base is not.
            FormulaData Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);
            FormulaData LB1 = Base - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = Base - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = Base - 4.25 * TR; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = Base - 6.85 * TR; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);

            // IC
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2; Tenkan.Name = "Tenkan"; Tenkan.SetAttrs("ColorCyan");
            // Tenkan and Kijun are midpoints of the highest high and lowest low over their
            // periods. With the defaults 9 and 26, Kijun spans the longer window.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2; Kijun.Name = "Kijun"; Kijun.SetAttrs("ColorMagenta");
            // REF with a negative offset takes the close KIJUNPERIOD bars later, so each close is
            // drawn KIJUNPERIOD bars back. CHIKOU_PLT of 0 swaps the whole series for NaN.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD)); Chikou.Name = "Chikou"; Chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun. The cloud fills and the
            // mode-3 bar colouring both use them as a band.
            FormulaData MnTK = MIN(Tenkan, Kijun); MnTK.Name = "MnTK";
            FormulaData MxTK = MAX(Tenkan, Kijun); MxTK.Name = "MxTK";
            (Tenkan >= Kijun).Name = "BLTK";
            (Tenkan < Kijun).Name = "BRTK";
            // SenkouA is the Tenkan/Kijun midpoint from KIJUNPERIOD bars ago. SenkouB uses a
            // window of twice KIJUNPERIOD (52 by default) with the same shift.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD); SenkouA.Name = "SenkouA"; SenkouA.SetAttrs("colorBlue");
            FormulaData SenkouB = REF((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2, KIJUNPERIOD); SenkouB.Name = "SenkouB"; SenkouB.SetAttrs("Colorred");
            FormulaData MnSAB = MIN(SenkouA, SenkouB); MnSAB.Name = "MnSAB";
            FormulaData MxSAB = MAX(SenkouA, SenkouB); MxSAB.Name = "MxSAB";
            (SenkouA >= SenkouB).Name = "BLSAB";
            (SenkouA < SenkouB).Name = "BRSAB";
            // TKExBlue shades only where the whole Tenkan/Kijun pair sits above the cloud top, and
            // SABExRed only where the pair sits below the cloud bottom.
            FormulaData TKExBlue = FILLRGN((MnTK) > (MxSAB), MnTK, MxSAB); TKExBlue.SetAttrs("Brush#307FFF00");
            FormulaData SABExRed = FILLRGN((MxTK) < (MnSAB), MxTK, MnSAB); SABExRed.SetAttrs("Brush#30F4A460");
            // Each pair of fills splits on which line is higher. When the two lines are equal,
            // neither fill draws.
            FormulaData BSAB = FILLRGN((SenkouA) > (SenkouB), SenkouA, SenkouB); BSAB.SetAttrs("Brush#300000FF");
            FormulaData RSAB = FILLRGN((SenkouB) > (SenkouA), SenkouA, SenkouB); RSAB.SetAttrs("Brush#30FF0000");
            FormulaData BTK = FILLRGN((Tenkan) > (Kijun), Tenkan, Kijun); BTK.SetAttrs("Brush#3500FFFF");
            FormulaData RTK = FILLRGN((Kijun) > (Tenkan), Tenkan, Kijun); RTK.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            // Penetration Line
            FormulaData DD = REF(MA((H + L + C) / 3, 3), 1); DD.Name = "DD"; DD.SetAttrs("Width2,ColorDarkGreen");
            // DD is the previous bar's 3-bar typical-price average, and DD1 is DD one bar earlier.
            // PLmn and PLmx bound the band between them, and WD is the same measure over 15 bars.
            FormulaData DD1 = REF(DD, 1); DD1.Name = "DD1"; DD1.SetAttrs("Width2,ColorDarkGreen");
            FormulaData WD = REF(MA((H + L + C) / 3, 15), 1); WD.Name = "WD"; WD.SetAttrs("Width3,ColorRed");
            FormulaData PLmx = MAX(DD, DD1); PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1); PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // Tzhonglv shades where DD rose from DD1, and Tzhonglv2 where it fell.
            FormulaData Tzhonglv = FILLRGN((DD) > (DD1), DD, DD1); Tzhonglv.SetAttrs("Brush#5000FF00");
            FormulaData Tzhonglv2 = FILLRGN((DD) < (DD1), DD, DD1); Tzhonglv2.SetAttrs("Brush#80008000");
            // An unchanged close counts as up, so Closeup and CloseDn never both hold on a bar.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            // Shortall挿入ステートメント
            FormulaData AA1 = IF((DALDARA == 1) & (Long < Short) & Closeup, STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // Each AA series carries the bar's STOCK where its test holds and NaN elsewhere, so
            // only matching bars are redrawn in its colours. Up closes get a white brush, and down
            // closes a brush in the outline colour. In mode 1, Long < Short holds only when Short
            // is true and Long is false. Every other combination, including both false, is blue.
            FormulaData AA2 = IF((DALDARA == 1) & (Long < Short) & CloseDn, STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA3 = IF((DALDARA == 1) & (Long >= Short) & Closeup, STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF((DALDARA == 1) & (Long >= Short) & CloseDn, STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            // In mode 2, a close exactly on PLmn, below PLmx, is gold. When DD equals DD1, PLmn
            // equals PLmx and a close at that level takes the blue rule.
            FormulaData AA5 = IF((DALDARA == 2) & (CLOSE < PLmn) & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            // The three mode-2 zones are below PLmn, from PLmn up to PLmx, and at or above PLmx.
            // These zones cover every close. With DD 101 and DD1 99, an up close at 100 is gold
            // (AA9), and a down close at 98 is red (AA6).
            FormulaData AA6 = IF((DALDARA == 2) & (CLOSE < PLmn) & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF((DALDARA == 2) & (CLOSE >= PLmx) & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF((DALDARA == 2) & (CLOSE >= PLmx) & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA9 = IF((DALDARA == 2) & (CLOSE >= PLmn) & (CLOSE < PLmx) & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF((DALDARA == 2) & (CLOSE >= PLmn) & (CLOSE < PLmx) & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 3 works the same way, with MnTK/MxTK as the band. A close exactly on MnTK,
            // below MxTK, is gold.
            FormulaData AA11 = IF((DALDARA == 3) & (CLOSE < MnTK) & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF((DALDARA == 3) & (CLOSE < MnTK) & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF((DALDARA == 3) & (CLOSE >= MxTK) & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF((DALDARA == 3) & (CLOSE >= MxTK) & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF((DALDARA == 3) & (CLOSE >= MnTK) & (CLOSE < MxTK) & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF((DALDARA == 3) & (CLOSE >= MnTK) & (CLOSE < MxTK) & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // The sixteen bar series are hidden from the value text, while their colours still
            // draw.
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

            // This list sets what Run returns. Long, Short, MID, Base, TR, PLmx/PLmn and MnTK/MxTK
            // are absent from it and serve only as inputs to the series listed.
            return new FormulaPackage(new FormulaData[] { UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4,
                Tenkan, Kijun, Chikou, SenkouA, SenkouB,
                TKExBlue,SABExRed,BSAB,RSAB,BTK,RTK,
                DD,DD1,WD,Tzhonglv,Tzhonglv2,
                AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
            }, "");
        }
        /// <summary>
        /// LongName returns the label "Bands", and Description is left empty.
        /// </summary>
        public override string LongName { get => "Bands"; }
        public override string Description { get => ""; }
    }
}
