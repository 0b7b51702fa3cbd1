/*
 * Builds a chart overlay from price bars in a single Run call. It draws a typical-price band with
 * two pairs of standard-deviation envelopes, an Ichimoku set (Tenkan, Kijun, Chikou and two
 * shifted Senkou lines) with shaded regions, and a short pivot ribbon with its own shading. Bar
 * colouring rests on twenty buying-pressure readings, each smoothed over a period from 4 to 80 and
 * reduced to 0 or 1. The DALDARA parameter picks one of these to drive the sixteen coloured-bar
 * series: one reading, their sum, the pivot ribbon or the Tenkan/Kijun pair. Every bar that fails
 * a series' test is NaN in that series. All parameters are registered in the constructor and read
 * as plain doubles inside Run.
 */
using JalveVel.Edge.Scripting;
using System;


namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_OB20_Morris_Daily_Pressure_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
    {


        #region Edge Formula Parameters
/// <summary>
/// Period of both the typical-price average and the STDP term that set the band; registered with
/// default 60 and bounds 10 to 100.
/// </summary>
public double BBN;
/// <summary>
/// Multiplier for the inner envelope HL/LL. P2 sets HL2/LL2. Their bounds (0.8 to 3 and 1.8 to 4)
/// overlap, so P1=2.5 with P2=2 puts the second pair inside the first.
/// </summary>
public double P1;
public double P2;
/// <summary>
/// Window for the Tenkan midpoint line.
/// </summary>
public double TENKANPERIOD;
/// <summary>
/// Drives the Kijun window, the shift of both Senkou lines and the Chikou shift. Twice its value is
/// the Senkou B window, which is 52 at the default 26.
/// </summary>
public double KIJUNPERIOD;
/// <summary>
/// Switch for Chikou. At the default 0 the Chikou series is all NaN, and any other value plots the
/// shifted close.
/// </summary>
public double CHIKOU_PLT;
public double DALDARA;

/// <summary>
/// Each AddParam call passes name, default, lower bound and upper bound as strings in that order.
/// The DALDARA range noted below relies on the same order.
/// </summary>
public DALDARA_HK_OB20_Morris_Daily_Pressure_4_Thru_80_IC_BB60_PL_Dots()
{

AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
// DALDARA accepts 0 to 23. Only 1 to 23 select a colouring mode.
AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);

}
#endregion
        /// <summary>
        /// Implementation of the Run method for the formula. If using a data provider, store the 
        /// data provider as a global in the Run method and use it throughout the other methods in the formula.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
 
            
            // Centre line: BBN-bar average of typical price (H+L+C)/3, taken one bar back. For
            // example, H=12, L=8, C=10 gives a typical price of 10 for that bar.
            FormulaData mid = REF(MA((H + L + C) / 3, BBN), 1);
            mid.Name = "MID";
            mid.SetAttrs("Width3,ColorBlue");
            // The envelopes add or subtract a multiple of STDP of close around the centre line.
            // Only the centre is shifted one bar; the STDP term uses the current bar. With
            // MID=100, STDP=2, P1=1 and P2=2, HL=102, LL=98, HL2=104 and LL2=96.
            FormulaData hl = mid + P1 * STDP(CLOSE, BBN);
            hl.Name = "HL";
            hl.SetAttrs("Width2,ColorBlack");
            FormulaData ll = mid - P1 * STDP(CLOSE, BBN);
            ll.Name = "LL";
            ll.SetAttrs("Width2,ColorBlack");
            FormulaData hl2 = mid + P2 * STDP(CLOSE, BBN);
            hl2.Name = "HL2";
            hl2.SetAttrs("Width2,ColorBlack");
            FormulaData ll2 = mid - P2 * STDP(CLOSE, BBN);
            ll2.Name = "LL2";
            ll2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(mid, false);
            SETTEXTVISIBLE(hl, false);
            SETTEXTVISIBLE(ll, false);
            SETTEXTVISIBLE(hl2, false);
            SETTEXTVISIBLE(ll2, false);

            // Midpoint of the highest high and lowest low over the window. A highest high of 12
            // and a lowest low of 8 give 10. Kijun below is the same formula over KIJUNPERIOD.
            FormulaData tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            tenkan.Name = "Tenkan";
            tenkan.SetAttrs("ColorCyan");
            FormulaData kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            kijun.Name = "Kijun";
            kijun.SetAttrs("ColorMagenta");
            // CHIKOU_PLT is a plain double, so this condition is fixed for the whole series. REF
            // is given a negative count here, which shifts the close the opposite way from the
            // one-bar lags used elsewhere in Run.
            FormulaData chikou = IF(CHIKOU_PLT == 0, NaN, REF(C, -KIJUNPERIOD));
            chikou.Name = "Chikou";
            chikou.SetAttrs("ColorBlack");
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar. They bound
            // the Tenkan/Kijun-versus-cloud shading and serve as the price band for mode 23.
            FormulaData minTK = MIN(tenkan, kijun);
            minTK.Name = "MnTK";
            FormulaData maxTK = MAX(tenkan, kijun);
            maxTK.Name = "MxTK";
            FormulaData bullTK = tenkan >= kijun;
            bullTK.Name = "BLTK";
            FormulaData bearTK = tenkan < kijun;
            bearTK.Name = "BRTK";
            // Average of Tenkan and Kijun shifted by KIJUNPERIOD bars. Tenkan 10 and Kijun 12 give
            // 11, plotted KIJUNPERIOD bars away from where it was computed.
            FormulaData senkouA = REF((tenkan + kijun) / 2, KIJUNPERIOD);
            senkouA.Name = "SenkouA";
            senkouA.SetAttrs("colorBlue");
            // Midpoint over twice KIJUNPERIOD, shifted by the same KIJUNPERIOD as Senkou A.
            FormulaData senkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
            senkouB.Name = "SenkouB";
            senkouB.SetAttrs("Colorred");
            FormulaData minSAB = MIN(senkouA, senkouB);
            minSAB.Name = "MnSAB";
            FormulaData maxSAB = MAX(senkouA, senkouB);
            maxSAB.Name = "MxSAB";
            FormulaData bullSAB = senkouA >= senkouB;
            bullSAB.Name = "BLSAB";
            FormulaData bearSAB = senkouA < senkouB;
            bearSAB.Name = "BRSAB";
            // Shades between the pair and the cloud only where even the lower of Tenkan/Kijun is
            // above the cloud's upper edge. The next fill is the mirror case, with the upper of
            // the pair below the cloud's lower edge. Where the pair overlaps the cloud, neither
            // region is shaded.
            FormulaData fillTKAboveCloud = FILLRGN(minTK > maxSAB, minTK, maxSAB);
            fillTKAboveCloud.SetAttrs("Brush#307FFF00");
            FormulaData fillTKBelowCloud = FILLRGN(maxTK < minSAB, maxTK, minSAB);
            fillTKBelowCloud.SetAttrs("Brush#30F4A460");
            // The cloud fills use strict comparisons, so bars where SenkouA equals SenkouB get
            // neither shade. The Tenkan/Kijun fills below behave the same way when the two lines
            // are equal.
            FormulaData fillBullCloud = FILLRGN(senkouA > senkouB, senkouA, senkouB);
            fillBullCloud.SetAttrs("Brush#300000FF");
            FormulaData fillBearCloud = FILLRGN(senkouB > senkouA, senkouA, senkouB);
            fillBearCloud.SetAttrs("Brush#30FF0000");
            FormulaData fillBullTK = FILLRGN(tenkan > kijun, tenkan, kijun);
            fillBullTK.SetAttrs("Brush#3500FFFF");
            FormulaData fillBearTK = FILLRGN(kijun > tenkan, tenkan, kijun);
            fillBearTK.SetAttrs("Brush#30FF00FF");
            SETTEXTVISIBLE(tenkan, false);
            SETTEXTVISIBLE(kijun, false);
            SETTEXTVISIBLE(chikou, false);
            SETTEXTVISIBLE(senkouA, false);
            SETTEXTVISIBLE(senkouB, false);

            // Three-bar average of typical price taken one bar back. DD1 is the same line one bar
            // further back, and the pair forms the ribbon whose edges give PLmx and PLmn.
            FormulaData dd = REF(MA((H + L + C) / 3, 3), 1);
            dd.Name = "DD";
            dd.SetAttrs("Width2,ColorDarkGreen");
            FormulaData dd1 = REF(dd, 1);
            dd1.Name = "DD1";
            dd1.SetAttrs("Width2,ColorDarkGreen");
            // Fifteen-bar counterpart of DD, also one bar back. It is returned for drawing but
            // takes part in no colour test.
            FormulaData wd = REF(MA((H + L + C) / 3, 15), 1);
            wd.Name = "WD";
            wd.SetAttrs("Width3,ColorRed");
            // Upper and lower edges of the ribbon for mode 22. For example, DD=51 and DD1=50 give
            // PLmx 51 and PLmn 50.
            FormulaData plMax = MAX(dd, dd1);
            plMax.Name = "PLmx";
            FormulaData plMin = MIN(dd, dd1);
            plMin.Name = "PLmn";
            SETTEXTVISIBLE(dd, false);
            SETTEXTVISIBLE(dd1, false);
            SETTEXTVISIBLE(wd, false);
            // Shading follows the direction of DD against DD1, with strict tests on both sides, so
            // a bar where they are equal is left unshaded.
            FormulaData fillPLUp = FILLRGN(dd > dd1, dd, dd1);
            fillPLUp.SetAttrs("Brush#5000FF00");
            FormulaData fillPLDown = FILLRGN(dd < dd1, dd, dd1);
            fillPLDown.SetAttrs("Brush#80008000");

            // Buying-pressure reading: ((H-O)+(C-L)) over twice the bar range, so a bar gives 0 to
            // 1. For example H=10, L=8, O=8.5, C=9.5 gives (1.5+1.5)/4 = 0.75. The EMA is scaled
            // by 100 and tested against 50, so each A value is 1 when the smoothed pressure is at
            // least half and 0 otherwise. A bar with H equal to L counts as 0.5.
            FormulaData a1 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 4) * 100 >= 50, 1, 0);
            a1.Name = "A1";
            // A1 to A20 share the same pressure formula and threshold and differ only in EMA
            // period, rising by 4 from 4 to 80. Longer periods respond more slowly, so after a
            // turn the short readings can flip while the long ones still hold.
            FormulaData a2 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 8) * 100 >= 50, 1, 0);
            a2.Name = "A2";
            FormulaData a3 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 12) * 100 >= 50, 1, 0);
            a3.Name = "A3";
            FormulaData a4 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 16) * 100 >= 50, 1, 0);
            a4.Name = "A4";
            FormulaData a5 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 20) * 100 >= 50, 1, 0);
            a5.Name = "A5";
            FormulaData a6 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 24) * 100 >= 50, 1, 0);
            a6.Name = "A6";
            FormulaData a7 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 28) * 100 >= 50, 1, 0);
            a7.Name = "A7";
            FormulaData a8 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 32) * 100 >= 50, 1, 0);
            a8.Name = "A8";
            FormulaData a9 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 36) * 100 >= 50, 1, 0);
            a9.Name = "A9";
            FormulaData a10 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 40) * 100 >= 50, 1, 0);
            a10.Name = "A10";
            FormulaData a11 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 44) * 100 >= 50, 1, 0);
            a11.Name = "A11";
            FormulaData a12 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 48) * 100 >= 50, 1, 0);
            a12.Name = "A12";
            FormulaData a13 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 52) * 100 >= 50, 1, 0);
            a13.Name = "A13";
            FormulaData a14 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 56) * 100 >= 50, 1, 0);
            a14.Name = "A14";
            FormulaData a15 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 60) * 100 >= 50, 1, 0);
            a15.Name = "A15";
            FormulaData a16 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 64) * 100 >= 50, 1, 0);
            a16.Name = "A16";
            FormulaData a17 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 68) * 100 >= 50, 1, 0);
            a17.Name = "A17";
            FormulaData a18 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 72) * 100 >= 50, 1, 0);
            a18.Name = "A18";
            FormulaData a19 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 76) * 100 >= 50, 1, 0);
            a19.Name = "A19";
            FormulaData a20 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 80) * 100 >= 50, 1, 0);
            a20.Name = "A20";

            // Counts how many of the twenty readings are at 1, giving a value from 0 to 20.
            // Thirteen readings at 1 give 13. Mode 1 compares this count with its value on the
            // previous bar.
            FormulaData total = a1 + a2 + a3 + a4 + a5 + a6 + a7 + a8 + a9 + a10 + a11 + a12 + a13 + a14 + a15 + a16 + a17 + a18 + a19 + a20;
            total.Name = "Total";
            total.SetAttrs("Width3,ColorBlack");
            FormulaData totalA = MA(total, 5);
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width3,ColorRed");
            // An unchanged close counts as up and CloseDn is strict, so any bar with a previous
            // close is exactly one of the two. Every mode uses this pair to split each colour into
            // a hollow-style up series and a filled down series.
            FormulaData closeUp = CLOSE >= REF(CLOSE, 1);
            closeUp.Name = "Closeup";
            FormulaData closeDn = CLOSE < REF(CLOSE, 1);
            closeDn.Name = "CloseDn";

            // DALDARA picks the colouring mode. 1 compares Total with the previous bar, 2 to 21 test
            // the single reading A(DALDARA-1), 22 uses the short pivot band and 23 uses the
            // Tenkan/Kijun band. AA1 paints bars whose reading is bearish and whose close is up.
            // Values 0 and above 23 match no branch, and only NaN comes out.
            FormulaData aa1 = IF(DALDARA == 1 & total < REF(total, 1) & closeUp, STOCK, IF(DALDARA == 2 & a1 == 0 & closeUp, STOCK, IF(DALDARA == 3 & a2 == 0 & closeUp, STOCK, IF(DALDARA == 4 & a3 == 0 & closeUp, STOCK, IF(DALDARA == 5 & a4 == 0 & closeUp, STOCK, IF(DALDARA == 6 & a5 == 0 & closeUp, STOCK, IF(DALDARA == 7 & a6 == 0 & closeUp, STOCK, IF(DALDARA == 8 & a7 == 0 & closeUp, STOCK, IF(DALDARA == 9 & a8 == 0 & closeUp, STOCK, IF(DALDARA == 10 & a9 == 0 & closeUp, STOCK, IF(DALDARA == 11 & a10 == 0 & closeUp, STOCK, IF(DALDARA == 12 & a11 == 0 & closeUp, STOCK, IF(DALDARA == 13 & a12 == 0 & closeUp, STOCK, IF(DALDARA == 14 & a13 == 0 & closeUp, STOCK, IF(DALDARA == 15 & a14 == 0 & closeUp, STOCK, IF(DALDARA == 16 & a15 == 0 & closeUp, STOCK, IF(DALDARA == 17 & a16 == 0 & closeUp, STOCK, IF(DALDARA == 18 & a17 == 0 & closeUp, STOCK, IF(DALDARA == 19 & a18 == 0 & closeUp, STOCK, IF(DALDARA == 20 & a19 == 0 & closeUp, STOCK, IF(DALDARA == 21 & a20 == 0 & closeUp, STOCK, NaN)))))))))))))))))))));
            aa1.Name = "AA1";
            aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // Same branches as AA1 but with CloseDn. Each A value is 0 or 1 and the tests are
            // complementary, so in modes 1 to 21 a bar with the needed previous values lands in
            // exactly one of AA1 to AA4.
            FormulaData aa2 = IF(DALDARA == 1 & total < REF(total, 1) & closeDn, STOCK, IF(DALDARA == 2 & a1 == 0 & closeDn, STOCK, IF(DALDARA == 3 & a2 == 0 & closeDn, STOCK, IF(DALDARA == 4 & a3 == 0 & closeDn, STOCK, IF(DALDARA == 5 & a4 == 0 & closeDn, STOCK, IF(DALDARA == 6 & a5 == 0 & closeDn, STOCK, IF(DALDARA == 7 & a6 == 0 & closeDn, STOCK, IF(DALDARA == 8 & a7 == 0 & closeDn, STOCK, IF(DALDARA == 9 & a8 == 0 & closeDn, STOCK, IF(DALDARA == 10 & a9 == 0 & closeDn, STOCK, IF(DALDARA == 11 & a10 == 0 & closeDn, STOCK, IF(DALDARA == 12 & a11 == 0 & closeDn, STOCK, IF(DALDARA == 13 & a12 == 0 & closeDn, STOCK, IF(DALDARA == 14 & a13 == 0 & closeDn, STOCK, IF(DALDARA == 15 & a14 == 0 & closeDn, STOCK, IF(DALDARA == 16 & a15 == 0 & closeDn, STOCK, IF(DALDARA == 17 & a16 == 0 & closeDn, STOCK, IF(DALDARA == 18 & a17 == 0 & closeDn, STOCK, IF(DALDARA == 19 & a18 == 0 & closeDn, STOCK, IF(DALDARA == 20 & a19 == 0 & closeDn, STOCK, IF(DALDARA == 21 & a20 == 0 & closeDn, STOCK, NaN)))))))))))))))))))));
            aa2.Name = "AA2";
            aa2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Bullish counterpart of AA1. It takes Total at or above its previous value in mode 1,
            // or the selected reading equal to 1 in modes 2 to 21.
            FormulaData aa3 = IF(DALDARA == 1 & total >= REF(total, 1) & closeUp, STOCK, IF(DALDARA == 2 & a1 == 1 & closeUp, STOCK, IF(DALDARA == 3 & a2 == 1 & closeUp, STOCK, IF(DALDARA == 4 & a3 == 1 & closeUp, STOCK, IF(DALDARA == 5 & a4 == 1 & closeUp, STOCK, IF(DALDARA == 6 & a5 == 1 & closeUp, STOCK, IF(DALDARA == 7 & a6 == 1 & closeUp, STOCK, IF(DALDARA == 8 & a7 == 1 & closeUp, STOCK, IF(DALDARA == 9 & a8 == 1 & closeUp, STOCK, IF(DALDARA == 10 & a9 == 1 & closeUp, STOCK, IF(DALDARA == 11 & a10 == 1 & closeUp, STOCK, IF(DALDARA == 12 & a11 == 1 & closeUp, STOCK, IF(DALDARA == 13 & a12 == 1 & closeUp, STOCK, IF(DALDARA == 14 & a13 == 1 & closeUp, STOCK, IF(DALDARA == 15 & a14 == 1 & closeUp, STOCK, IF(DALDARA == 16 & a15 == 1 & closeUp, STOCK, IF(DALDARA == 17 & a16 == 1 & closeUp, STOCK, IF(DALDARA == 18 & a17 == 1 & closeUp, STOCK, IF(DALDARA == 19 & a18 == 1 & closeUp, STOCK, IF(DALDARA == 20 & a19 == 1 & closeUp, STOCK, IF(DALDARA == 21 & a20 == 1 & closeUp, STOCK, NaN)))))))))))))))))))));
            aa3.Name = "AA3";
            aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa4 = IF(DALDARA == 1 & total >= REF(total, 1) & closeDn, STOCK, IF(DALDARA == 2 & a1 == 1 & closeDn, STOCK, IF(DALDARA == 3 & a2 == 1 & closeDn, STOCK, IF(DALDARA == 4 & a3 == 1 & closeDn, STOCK, IF(DALDARA == 5 & a4 == 1 & closeDn, STOCK, IF(DALDARA == 6 & a5 == 1 & closeDn, STOCK, IF(DALDARA == 7 & a6 == 1 & closeDn, STOCK, IF(DALDARA == 8 & a7 == 1 & closeDn, STOCK, IF(DALDARA == 9 & a8 == 1 & closeDn, STOCK, IF(DALDARA == 10 & a9 == 1 & closeDn, STOCK, IF(DALDARA == 11 & a10 == 1 & closeDn, STOCK, IF(DALDARA == 12 & a11 == 1 & closeDn, STOCK, IF(DALDARA == 13 & a12 == 1 & closeDn, STOCK, IF(DALDARA == 14 & a13 == 1 & closeDn, STOCK, IF(DALDARA == 15 & a14 == 1 & closeDn, STOCK, IF(DALDARA == 16 & a15 == 1 & closeDn, STOCK, IF(DALDARA == 17 & a16 == 1 & closeDn, STOCK, IF(DALDARA == 18 & a17 == 1 & closeDn, STOCK, IF(DALDARA == 19 & a18 == 1 & closeDn, STOCK, IF(DALDARA == 20 & a19 == 1 & closeDn, STOCK, IF(DALDARA == 21 & a20 == 1 & closeDn, STOCK, NaN)))))))))))))))))))));
            aa4.Name = "AA4";
            aa4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 22 sorts the close against the ribbon: below PLmn (AA5/AA6), at or above PLmx
            // (AA7/AA8), or strictly between (AA9/AA10). A close exactly at PLmn while PLmn is
            // below PLmx matches none of these. For example, PLmn 50, PLmx 52 and close 50 leave
            // the bar unpainted. When the edges are equal, a close at that value falls in AA7/AA8.
            FormulaData aa5 = IF(DALDARA == 22 & CLOSE < plMin & closeUp, STOCK, NaN);
            aa5.Name = "AA5";
            aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData aa6 = IF(DALDARA == 22 & CLOSE < plMin & closeDn, STOCK, NaN);
            aa6.Name = "AA6";
            aa6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData aa7 = IF(DALDARA == 22 & CLOSE >= plMax & closeUp, STOCK, NaN);
            aa7.Name = "AA7";
            aa7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa8 = IF(DALDARA == 22 & CLOSE >= plMax & closeDn, STOCK, NaN);
            aa8.Name = "AA8";
            aa8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData aa9 = IF(DALDARA == 22 & CLOSE > plMin & CLOSE < plMax & closeUp, STOCK, NaN);
            aa9.Name = "AA9";
            aa9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData aa10 = IF(DALDARA == 22 & CLOSE > plMin & CLOSE < plMax & closeDn, STOCK, NaN);
            aa10.Name = "AA10";
            aa10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 repeats the three-way split of mode 22, using MnTK and MxTK in place of the
            // ribbon edges, with the same gap for a close exactly at MnTK.
            FormulaData aa11 = IF(DALDARA == 23 & CLOSE < minTK & closeUp, STOCK, NaN);
            aa11.Name = "AA11";
            aa11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData aa12 = IF(DALDARA == 23 & CLOSE < minTK & closeDn, STOCK, NaN);
            aa12.Name = "AA12";
            aa12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData aa13 = IF(DALDARA == 23 & CLOSE >= maxTK & closeUp, STOCK, NaN);
            aa13.Name = "AA13";
            aa13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData aa14 = IF(DALDARA == 23 & CLOSE >= maxTK & closeDn, STOCK, NaN);
            aa14.Name = "AA14";
            aa14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData aa15 = IF(DALDARA == 23 & CLOSE > minTK & CLOSE < maxTK & closeUp, STOCK, NaN);
            aa15.Name = "AA15";
            aa15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData aa16 = IF(DALDARA == 23 & CLOSE > minTK & CLOSE < maxTK & closeDn, STOCK, NaN);
            aa16.Name = "AA16";
            aa16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            SETTEXTVISIBLE(aa1, false);
            SETTEXTVISIBLE(aa2, false);
            SETTEXTVISIBLE(aa3, false);
            SETTEXTVISIBLE(aa4, false);
            SETTEXTVISIBLE(aa5, false);
            SETTEXTVISIBLE(aa6, false);
            SETTEXTVISIBLE(aa7, false);
            SETTEXTVISIBLE(aa8, false);
            SETTEXTVISIBLE(aa9, false);
            SETTEXTVISIBLE(aa10, false);
            SETTEXTVISIBLE(aa11, false);
            SETTEXTVISIBLE(aa12, false);
            SETTEXTVISIBLE(aa13, false);
            SETTEXTVISIBLE(aa14, false);
            SETTEXTVISIBLE(aa15, false);
            SETTEXTVISIBLE(aa16, false);

            // The package holds 37 series in this order: band lines, Ichimoku lines, their six
            // fills, the ribbon lines and two fills, then AA1 to AA16. MnTK, MxTK, PLmx, PLmn,
            // Total and the A readings feed the tests but are not in the array.
            return new FormulaPackage(new FormulaData[] { mid, hl, ll, hl2, ll2, tenkan, kijun, chikou, senkouA, senkouB, fillTKAboveCloud, fillTKBelowCloud, fillBullCloud, fillBearCloud, fillBullTK, fillBearTK, dd, dd1, wd, fillPLUp, fillPLDown, aa1, aa2, aa3, aa4, aa5, aa6, aa7, aa8, aa9, aa10, aa11, aa12, aa13, aa14, aa15, aa16 }, "");

         

        }

        #region Edge Formula Properties
//Clouds
public override string LongName { get { return "Clouds"; } }
public override string Description { get { return ""; } }
#endregion
    }
}
