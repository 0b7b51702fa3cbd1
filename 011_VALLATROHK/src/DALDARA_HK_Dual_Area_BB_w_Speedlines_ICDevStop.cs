/*
 * Builds a chart overlay from price data in one pass of Run: two moving-average bands of the
 * close, two smoothed speed lines, a stack of seven volatility levels, and recoloured candles. The
 * constructor registers ten parameters, and Run reads their values through the public fields. Run
 * first derives the bands, then Tenkan, Kijun and two lagged Senkou lines. It ranks the order of
 * those four lines and the close into a signed score, Total, whose sign decides whether the seven
 * levels are built from recent highs or from recent lows. The speed lines and MID1 then drive the
 * candle series that DALDARA selects. Each series is built before the fills and candles that refer
 * to it, and the drawn ones go back in a single FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]

    public class DALDARA_HK_Dual_Area_BB_w_Speedlines_ICDevStop : FormulaBase
    {
        /// <summary>
        /// Parameter values read by Run. BB1 and BB2 are the window lengths of the two close-price
        /// bands, and P is their width in population standard deviations. N1 and N2 are the filter
        /// periods of the two speed lines, and DISPLACE shifts both lines back in time.
        /// TENKANPERIOD and KIJUNPERIOD set the high-low midpoint windows. CHIKOU_PLT switches
        /// Chikou between NaN and a shifted close, and DALDARA selects the candle scheme.
        /// </summary>
        public double BB1, BB2, P,
            N1, N2, DISPLACE,TENKANPERIOD, KIJUNPERIOD,
            CHIKOU_PLT, DALDARA;
        /// <summary>
        /// AddParam takes a name, a default, a minimum and a maximum. DALDARA picks the candle scheme:
        /// 1 compares the close with the speed lines, 2 with MID1, and 0 repaints no candle.
        /// </summary>
        public DALDARA_HK_Dual_Area_BB_w_Speedlines_ICDevStop()
        {
            // BB1 sets the window of the MID1 band and BB2 that of the MID2 band, so the defaults
            // give a 20-bar band drawn together with a 60-bar band.
            AddParam("BB1", "20", "0", "100", "");
            AddParam("BB2", "60", "0", "100", "");
            // P scales the deviation on both bands at once; with the default 2 and a deviation of
            // 1.5, each edge sits 3 away from its average.
            AddParam("P", "2", "1", "3", "");
            // N1 and N2 are the periods of the two Butterworth filters behind A1 and A2; their
            // stated minimums are 3 and 5.
            AddParam("N1", "3", "3", "100", "");
            AddParam("N2", "5", "5", "100", "");
            // Displace is the bar lag applied to both speed lines, from 0 to 5 bars.
            AddParam("Displace", "2", "0", "5", "");
            // TenkanPeriod and KijunPeriod size the midpoint windows. SenkouB uses twice
            // KijunPeriod, so the default 26 gives a 52-bar window and the maximum of 100 gives a
            // 200-bar window.
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            // Chikou_Plt at 0 makes Chikou NaN on every bar; at 1 it takes the close shifted by
            // KijunPeriod.
            AddParam("Chikou_Plt", "0", "0", "1", "");
            AddParam("DALDARA", "1", "0", "2", "");
        }


/// <summary>
/// Builds each series in dependency order and returns only the drawn ones. The midpoint lines and
/// ranking terms feed later steps but are not placed in the package.
/// </summary>
public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series is derived, because the price series and functions used
            // below work against this provider.
            DataProvider = DP;

            // MA and STD (CLOSE)
            FormulaData MID1 = MA(CLOSE, BB1);             // MID
            MID1.Name = "MID1";
            MID1.SetAttrs("width3,ColorGreen");

            // Each edge is the average plus or minus P population standard deviations of the same
            // BB1 closes. With MID1 at 100, STDP at 2.5 and P at 2, UPPER1 is 105 and LOWER1 is
            // 95, so the band sits symmetrically around MID1.
            FormulaData UPPER1 = MID1 + P * STDP(CLOSE, BB1);     // UPPER
            UPPER1.Name = "UPPER1";
            UPPER1.SetAttrs("Width2,ColorBlack");

            FormulaData LOWER1 = MID1 - P * STDP(CLOSE, BB1);     // LOWER
            LOWER1.Name = "LOWER1";
            LOWER1.SetAttrs("Width2,ColorBlack");

            // A condition of 1 holds on every bar, so the whole BB1 band is shaded.
            FormulaData BB2BFill = FILLRGN(1, LOWER1, UPPER1);       // LINE_STATISITC_REGION_FILLER
            BB2BFill.SetAttrs("Brush#30C0C0C0");

            // The second band repeats the MID1 construction over BB2 bars with the same multiplier
            // P, so only the window length separates the two bands.
            FormulaData MID2 = MA(CLOSE, BB2);             // MID
            MID2.Name = "MID2";
            MID2.SetAttrs("Width2,ColorRed");

            FormulaData UPPER2 = MID2 + P * STDP(CLOSE, BB2);     // UPPER
            UPPER2.Name = "UPPER2";
            UPPER2.SetAttrs("width2,ColorBlue");

            FormulaData LOWER2 = MID2 - P * STDP(CLOSE, BB2);     // LOWER
            LOWER2.Name = "LOWER2";
            LOWER2.SetAttrs("width2,ColorBlue");

            FormulaData BB4BFill = FILLRGN(1, LOWER2, UPPER2);       // LINE_STATISITC_REGION_FILLER
            BB4BFill.SetAttrs("Brush#10D3D3D3");

            // These two fills mark only the bars where the BB1 band reaches outside the BB2 band:
            // above it where UPPER1 exceeds UPPER2, and below it where LOWER1 is under LOWER2.
            // Where the BB1 band lies inside the BB2 band, both conditions fail and nothing extra
            // is shaded.
            FormulaData BB2BAFill = FILLRGN(UPPER1 > UPPER2, UPPER1, UPPER2);       // LINE_STATISITC_REGION_FILLER
            BB2BAFill.SetAttrs("Brush#95A9A9A9");
            FormulaData BB2BBFill = FILLRGN(LOWER1 < LOWER2, LOWER1, LOWER2);       // LINE_STATISITC_REGION_FILLER
            BB2BBFill.SetAttrs("Brush#95A9A9A9");

            // Text is switched off for the six band lines, while the lines themselves still go
            // into the returned package.
            SETTEXTVISIBLE(MID1, false); //Text Visibility
            SETTEXTVISIBLE(MID2, false); //Text Visibility
            SETTEXTVISIBLE(UPPER1, false); //Text Visibility
            SETTEXTVISIBLE(UPPER2, false); //Text Visibility
            SETTEXTVISIBLE(LOWER1, false); //Text Visibility
            SETTEXTVISIBLE(LOWER2, false); //Text Visibility
            
            // Tenkan is the midpoint of the highest high and the lowest low over TENKANPERIOD
            // bars, so a 9-bar window with high 110 and low 100 gives 105. Kijun below follows the
            // same rule over KIJUNPERIOD.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            
            FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN,REF(C,-KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            
            // SenkouA averages Tenkan and Kijun and reads that average KIJUNPERIOD bars back
            // through REF, the same offset direction that REF(CLOSE, 1) uses for the previous
            // close. If Tenkan was 105 and Kijun 103 that many bars earlier, SenkouA is 104 now.
            FormulaData SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            
            // SenkouB takes the high-low midpoint over twice KIJUNPERIOD and lags it by
            // KIJUNPERIOD, so at the default 26 it uses a 52-bar window that ended 26 bars ago.
            FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            
            FormulaData MnTK = MIN(new[] { Tenkan, Kijun });
            MnTK.Name = "MnTK";

            FormulaData MxTK = MAX(new[] { Tenkan, Kijun });
            MxTK.Name = "MxTK";
            
            FormulaData BLTK = (Tenkan >= Kijun);
            BLTK.Name = "BLTK";
            
            FormulaData BRTK = (Tenkan < Kijun);
            BRTK.Name = "BRTK";
            //Table Necessaries
            FormulaData SMA1 = CLOSE; SMA1.Name = "SMA1";
            // The five ranked series are, in order, the close, Tenkan, Kijun, SenkouA and SenkouB,
            // and every condition below compares only these five.
            FormulaData SMA2 = Tenkan.Clone(); SMA2.Name = "SMA2";
            FormulaData SMA3 = Kijun.Clone(); SMA3.Name = "SMA3";
            FormulaData SMA4 = SenkouA.Clone(); SMA4.Name = "SMA4";
            FormulaData SMA5 = SenkouB.Clone(); SMA5.Name = "SMA5";
            
            
            // P10 and each Con term chain four strict comparisons joined with &, so a term is
            // nonzero only when the five series stand in that one exact order on the bar. A tie
            // fails a strict comparison and leaves the term at 0. With close 110, Tenkan 108,
            // Kijun 105, SenkouA 103 and SenkouB 100, only this chain matches, so P10 is 10 and
            // every other term is 0.
            FormulaData P10 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), 10, 0);
            P10.Name = "P10";
            FormulaData Con9A = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), 9, 0);
            Con9A.Name = "Con9A";
            FormulaData Con9B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), 9, 0);
            Con9B.Name = "Con9B";
            FormulaData Con9C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), 9, 0);
            Con9C.Name = "Con9C";
            FormulaData Con9D = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5), 9, 0);
            Con9D.Name = "Con9D";
            // P9 gathers the four 9-point orders. The group totals only regroup the terms, so
            // Total remains the plain sum of every term whatever the grouping.
            FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";
            FormulaData Con8A = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), 8, 0);
            Con8A.Name = "Con8A";
            FormulaData Con8B = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), 8, 0);
            Con8B.Name = "Con8B";
            FormulaData Con8C = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5), 8, 0);
            Con8C.Name = "Con8C";
            FormulaData P8 = Con8A + Con8B + Con8C;
            P8.Name = "P8";
            FormulaData Con7A = IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), 7, 0);
            Con7A.Name = "Con7A";
            FormulaData Con7B = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), 7, 0);
            Con7B.Name = "Con7B";
            FormulaData Con7C = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), 7, 0);
            Con7C.Name = "Con7C";
            FormulaData Con7D = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), 7, 0);
            Con7D.Name = "Con7D";
            FormulaData Con7E = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), 7, 0);
            Con7E.Name = "Con7E";
            FormulaData Con7F = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), 7, 0);
            Con7F.Name = "Con7F";
            FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";
            FormulaData Con6A = IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), 6, 0);
            Con6A.Name = "Con6A";
            FormulaData Con6B = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), 6, 0);
            Con6B.Name = "Con6B";
            FormulaData Con6C = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), 6, 0);
            Con6C.Name = "Con6C";
            FormulaData Con6D = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), 6, 0);
            Con6D.Name = "Con6D";
            FormulaData Con6E = IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), 6, 0);
            Con6E.Name = "Con6E";
            FormulaData Con6F = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), 6, 0);
            Con6F.Name = "Con6F";
            FormulaData Con6G = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), 6, 0);
            Con6G.Name = "Con6G";
            FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name = "P6";
            FormulaData Con5A = IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), 5, 0);
            Con5A.Name = "Con5A";
            FormulaData Con5B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), 5, 0);
            Con5B.Name = "Con5B";
            FormulaData Con5C = IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), 5, 0);
            Con5C.Name = "Con5C";
            FormulaData Con5D = IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), 5, 0);
            Con5D.Name = "Con5D";
            FormulaData Con5E = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), 5, 0);
            Con5E.Name = "Con5E";
            FormulaData Con5F = IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), 5, 0);
            Con5F.Name = "Con5F";
            FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            P5.Name = "P5";
            FormulaData Con4A = IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), 4, 0);
            Con4C.Name = "Con4C";
            FormulaData Con4D = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), 4, 0);
            Con4D.Name = "Con4D";
            FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";
            FormulaData Con3A = IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 3, 0);
            Con3A.Name = "Con3A";
            FormulaData Con3B = IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), 3, 0);
            Con3B.Name = "Con3B";
            FormulaData Con3C = IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 3, 0);
            Con3C.Name = "Con3C";
            FormulaData Con3D = IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), 3, 0);
            Con3D.Name = "Con3D";
            FormulaData Con3E = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), 3, 0);
            Con3E.Name = "Con3E";
            FormulaData Con3F = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2), 3, 0);
            Con3F.Name = "Con3F";
            FormulaData Con3G = IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), 3, 0);
            Con3G.Name = "Con3G";
            FormulaData Con3H = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), 3, 0);
            Con3H.Name = "Con3H";
            FormulaData Con3I = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), 3, 0);
            Con3I.Name = "Con3I";
            FormulaData Con3J = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), 3, 0);
            Con3J.Name = "Con3J";
            FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name = "P3";
            FormulaData Con2A = IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), 2, 0);
            Con2D.Name = "Con2D";
            FormulaData Con2E = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), 2, 0);
            Con2E.Name = "Con2E";
            FormulaData Con2F = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), 2, 0);
            Con2F.Name = "Con2F";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name = "P2";
            FormulaData Con1A = IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 1, 0);
            Con1B.Name = "Con1B";
            FormulaData Con1C = IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 1, 0);
            Con1C.Name = "Con1C";
            FormulaData Con1D = IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), 1, 0);
            Con1D.Name = "Con1D";
            FormulaData Con1E = IF((SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 1, 0);
            Con1E.Name = "Con1E";
            FormulaData Con1F = IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), 1, 0);
            Con1F.Name = "Con1F";
            FormulaData Con1G = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5), 1, 0);
            Con1G.Name = "Con1G";
            FormulaData Con1H = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), 1, 0);
            Con1H.Name = "Con1H";
            FormulaData Con1I = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), 1, 0);
            Con1I.Name = "Con1I";
            FormulaData Con1J = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), 1, 0);
            Con1J.Name = "Con1J";
            FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";
            
            // The negative side scores orders from -1 to -10. M10 is P10 reversed and ConM9A is
            // Con9D reversed, so turning either of those stacks upside down flips the sign of its
            // score.
            FormulaData ConM1A = IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData ConM1C = IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), -1, 0);
            ConM1C.Name = "ConM1C";
            FormulaData ConM1D = IF((SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), -1, 0);
            ConM1D.Name = "ConM1D";
            FormulaData ConM1E = IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), -1, 0);
            ConM1E.Name = "ConM1E";
            FormulaData ConM1F = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1), -1, 0);
            ConM1F.Name = "ConM1F";
            FormulaData ConM1G = IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), -1, 0);
            ConM1G.Name = "ConM1G";
            FormulaData ConM1H = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), -1, 0);
            ConM1H.Name = "ConM1H";
            FormulaData ConM1I = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), -1, 0);
            ConM1I.Name = "ConM1I";
            FormulaData ConM1J = IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), -1, 0);
            ConM1J.Name = "ConM1J";
            FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            M1.Name = "M1";
            FormulaData ConM2A = IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData ConM2E = IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), -2, 0);
            ConM2E.Name = "ConM2E";
            FormulaData ConM2F = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), -2, 0);
            ConM2F.Name = "ConM2F";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            M2.Name = "M2";
            FormulaData ConM3A = IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), -3, 0);
            ConM3A.Name = "ConM3A";
            FormulaData ConM3B = IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), -3, 0);
            ConM3B.Name = "ConM3B";
            FormulaData ConM3C = IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), -3, 0);
            ConM3C.Name = "ConM3C";
            FormulaData ConM3D = IF((SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -3, 0);
            ConM3D.Name = "ConM3D";
            FormulaData ConM3E = IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), -3, 0);
            ConM3E.Name = "ConM3E";
            FormulaData ConM3F = IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), -3, 0);
            ConM3F.Name = "ConM3F";
            FormulaData ConM3G = IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), -3, 0);
            ConM3G.Name = "ConM3G";
            FormulaData ConM3H = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), -3, 0);
            ConM3H.Name = "ConM3H";
            FormulaData ConM3I = IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), -3, 0);
            ConM3I.Name = "ConM3I";
            FormulaData ConM3J = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), -3, 0);
            ConM3J.Name = "ConM3J";
            FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name = "M3";
            FormulaData ConM4A = IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), -4, 0);
            ConM4D.Name = "ConM4D";
            FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
            M4.Name = "M4";
            FormulaData ConM5A = IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), -5, 0);
            ConM5A.Name = "ConM5A";
            FormulaData ConM5B = IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -5, 0);
            ConM5B.Name = "ConM5B";
            FormulaData ConM5C = IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), -5, 0);
            ConM5C.Name = "ConM5C";
            FormulaData ConM5D = IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), -5, 0);
            ConM5D.Name = "ConM5D";
            FormulaData ConM5E = IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -5, 0);
            ConM5E.Name = "ConM5E";
            FormulaData ConM5F = IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), -5, 0);
            ConM5F.Name = "ConM5F";
            FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            M5.Name = "M5";
            FormulaData ConM6A = IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -6, 0);
            ConM6A.Name = "ConM6A";
            FormulaData ConM6B = IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -6, 0);
            ConM6B.Name = "ConM6B";
            FormulaData ConM6C = IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), -6, 0);
            ConM6C.Name = "ConM6C";
            FormulaData ConM6D = IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -6, 0);
            ConM6D.Name = "ConM6D";
            FormulaData ConM6E = IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -6, 0);
            ConM6E.Name = "ConM6E";
            FormulaData ConM6F = IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), -6, 0);
            ConM6F.Name = "ConM6F";
            FormulaData ConM6G = IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -6, 0);
            ConM6G.Name = "ConM6G";
            FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            M6.Name = "M6";
            FormulaData ConM7A = IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -7, 0);
            ConM7A.Name = "ConM7A";
            FormulaData ConM7B = IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -7, 0);
            ConM7B.Name = "ConM7B";
            FormulaData ConM7C = IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -7, 0);
            ConM7C.Name = "ConM7C";
            FormulaData ConM7D = IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -7, 0);
            ConM7D.Name = "ConM7D";
            FormulaData ConM7E = IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -7, 0);
            ConM7E.Name = "ConM7E";
            FormulaData ConM7F = IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), -7, 0);
            ConM7F.Name = "ConM7F";
            FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name = "M7";
            FormulaData ConM8A = IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -8, 0);
            ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -8, 0);
            ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -8, 0);
            ConM8C.Name = "ConM8C";
            FormulaData M8 = ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";
            FormulaData ConM9A = IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -9, 0);
            ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -9, 0);
            ConM9B.Name = "ConM9B";
            FormulaData ConM9C = IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -9, 0);
            ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -9, 0);
            ConM9D.Name = "ConM9D";
            FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";
            // With SenkouB 110, SenkouA 108, Kijun 105, Tenkan 103 and close 100, only this chain
            // holds, so M10 and Total are both -10.
            FormulaData M10 = IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -10, 0);
            M10.Name = "M10";
            // Total sums all 114 chains written above, 57 with positive values and 57 with
            // negative values. On a bar whose order matches one chain, Total takes that chain's
            // value. An order that no chain lists, or any tie among the five series, leaves every
            // term at 0 and Total at 0. Val7 to Val1 use only the sign of Total.
            FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 +
                M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            
            FormulaData RT = REF(Total, 1);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");
            // AVTR averages, over 20 bars, the span covered by the current and previous bar
            // together: the higher of their two highs minus the lower of their two lows. SD is the
            // standard deviation of that same two-bar span and is never negative.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = "AVTR";
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
            SD.Name = "SD";
            
            // Each high-based level is the highest, over 20 bars, of the high minus AVTR and a
            // multiple of SD. Each low-based level is the lowest, over 20 bars, of the low plus
            // AVTR and an offset. For one bar with high 105, low 95, AVTR 4 and SD 1, the inputs
            // are 98 for BLV7, 101 for BLV4, 104 for BLV1, 102 for BrV7, 99 for BrV4 and 96 for
            // BrV1.
            FormulaData BLV7 = HHV(H - AVTR - 3 * SD, 20);
            BLV7.Name = "BLV7";
            FormulaData BrV7 = LLV(L + AVTR + 3 * SD, 20);
            BrV7.Name = "BrV7";
            FormulaData BLV6 = HHV(H - AVTR - 2 * SD, 20);
            BLV6.Name = "BLV6";
            FormulaData BrV6 = LLV(L + AVTR + 2 * SD, 20);
            BrV6.Name = "BrV6";
            FormulaData BLV5 = HHV(H - AVTR - 1 * SD, 20);
            BLV5.Name = "BLV5";
            FormulaData BrV5 = LLV(L + AVTR + 1 * SD, 20);
            BrV5.Name = "BrV5";
            // BLV4 and BrV4 carry no SD term and sit in the middle. Because the offsets step by
            // one SD and SD is not negative, each BLV level is at least as high as the next one
            // down, with BLV1 highest and BLV7 lowest. The BrV levels run the other way, with BrV1
            // lowest and BrV7 highest.
            FormulaData BLV4 = HHV(H - AVTR, 20);
            BLV4.Name = "BLV4";
            FormulaData BrV4 = LLV(L + AVTR, 20);
            BrV4.Name = "BrV4";
            FormulaData BLV3 = HHV(H - AVTR + 1 * SD, 20);
            BLV3.Name = "BLV3";
            FormulaData BrV3 = LLV(L + AVTR - 1 * SD, 20);
            BrV3.Name = "BrV3";
            FormulaData BLV2 = HHV(H - AVTR + 2 * SD, 20);
            BLV2.Name = "BLV2";
            FormulaData BrV2 = LLV(L + AVTR - 2 * SD, 20);
            BrV2.Name = "BrV2";
            FormulaData BLV1 = HHV(H - AVTR + 3 * SD, 20);
            BLV1.Name = "BLV1";
            FormulaData BrV1 = LLV(L + AVTR - 3 * SD, 20);
            BrV1.Name = "BrV1";
            // A Total of 0 or more selects the high-based set and a negative Total selects the
            // low-based set, so a tied or unlisted order counts with the positive side. The choice
            // is made bar by bar, so all seven lines jump together when Total changes sign.
            FormulaData Val7 = IF(Total >= 0, BLV7, BrV7); Val7.Name = "Val7"; Val7.SetAttrs("ColorBlack");
            FormulaData Val6 = IF(Total >= 0, BLV6, BrV6); Val6.Name = "Val6"; Val6.SetAttrs("ColorBlue");
            FormulaData Val5 = IF(Total >= 0, BLV5, BrV5); Val5.Name = "Val5"; Val5.SetAttrs("ColorCyan");
            FormulaData Val4 = IF(Total >= 0, BLV4, BrV4); Val4.Name = "Val4"; Val4.SetAttrs("ColorRed");
            FormulaData Val3 = IF(Total >= 0, BLV3, BrV3); Val3.Name = "Val3"; Val3.SetAttrs("ColorGreen");
            FormulaData Val2 = IF(Total >= 0, BLV2, BrV2); Val2.Name = "Val2"; Val2.SetAttrs("ColorLime");
            FormulaData Val1 = IF(Total >= 0, BLV1, BrV1); Val1.Name = "Val1"; Val1.SetAttrs("ColorGold");

            // The six fills shade between each neighbouring pair of the seven levels, from
            // Val1-Val2 down to Val6-Val7. Both level sets keep their order, so each fill stays
            // one band between neighbours on either side of the switch.
            FormulaData RS7 = FILLRGN(1, Val1, Val2);       // LINE_STATISITC_REGION_FILLER
            RS7.SetAttrs("Brush#45FFD700");
            FormulaData RS6 = FILLRGN(1, Val2, Val3);       // LINE_STATISITC_REGION_FILLER
            RS6.SetAttrs("Brush#55ADFF2F");
            FormulaData RS5 = FILLRGN(1, Val3, Val4);       // LINE_STATISITC_REGION_FILLER
            RS5.SetAttrs("Brush#35008000");
            FormulaData RS4 = FILLRGN(1, Val4, Val5);       // LINE_STATISITC_REGION_FILLER
            RS4.SetAttrs("Brush#30FF0000");
            FormulaData RS3 = FILLRGN(1, Val5, Val6);       // LINE_STATISITC_REGION_FILLER
            RS3.SetAttrs("Brush#2000FFFF");
            FormulaData RS2 = FILLRGN(1, Val6, Val7);       // LINE_STATISITC_REGION_FILLER
            RS2.SetAttrs("Brush#30D3D3D3");

            // Text is switched off for the seven level lines, while the lines and their fills
            // still go into the returned package.
            SETTEXTVISIBLE(Val7, false); //Text Visibility
            SETTEXTVISIBLE(Val6, false); //Text Visibility
            SETTEXTVISIBLE(Val5, false); //Text Visibility
            SETTEXTVISIBLE(Val4, false); //Text Visibility
            SETTEXTVISIBLE(Val3, false); //Text Visibility
            SETTEXTVISIBLE(Val2, false); //Text Visibility
            SETTEXTVISIBLE(Val1, false); //Text Visibility
            
            // Each speed line smooths the typical price, (high + low + close) / 3, with a two-pole
            // Butterworth filter, and REF then shifts it DISPLACE bars back. A bar with high 102,
            // low 98 and close 101 feeds 100.33 into the filter, and with DISPLACE at 2 that
            // filtered value shows two bars later.
            FormulaData A1 = REF(BUTTERWORTHFILTER_2POLE((HIGH+LOW+CLOSE)/3,N1), DISPLACE);
            A1.Name = "A1";
            A1.SetAttrs("width3,ColorCyan");
            FormulaData A2 = REF(BUTTERWORTHFILTER_2POLE((HIGH+LOW+CLOSE)/3,N2), DISPLACE);
            A2.Name = "A2";
            A2.SetAttrs("width3,ColorMagenta");
            
            // SLA1 shades where A1 is above A2 and SLA2 where A2 is above A1, so on bars where the
            // two lines are equal neither fill applies.
            FormulaData SLA1 = FILLRGN(A1>A2, A1, A2);       // LINE_STATISITC_REGION_FILLER
            SLA1.SetAttrs("Brush#FF0000FF");
            
            FormulaData SLA2 = FILLRGN(A2>A1, A1, A2);       // LINE_STATISITC_REGION_FILLER
            SLA2.SetAttrs("Brush#FFFF0000");
            
            
            // SLMx and SLMn are the upper and lower speed line on each bar, whichever filter each
            // comes from. The MID1 fills and the scheme 1 candles test against these two instead
            // of A1 and A2.
            FormulaData SLMx = MAX(new[] { A1, A2 });
            SLMx.Name = "SLMx";
            FormulaData SLMn = MIN(new[] { A1, A2 });
            SLMn.Name = "SLMn";
            
            SETTEXTVISIBLE(A1, false); //Text Visibility
            SETTEXTVISIBLE(A2, false); //Text Visibility
            
            // BB5BFill shades from SLMn to MID1 only when both speed lines are above MID1, and
            // BB6BFill shades from MID1 to SLMx only when both are below it. When MID1 lies
            // between the two speed lines, neither fill holds.
            FormulaData BB5BFill = FILLRGN(SLMn > MID1, SLMn, MID1);       // LINE_STATISITC_REGION_FILLER
            BB5BFill.SetAttrs("Brush#2000FF00");    
            
            FormulaData BB6BFill = FILLRGN(SLMx < MID1, MID1, SLMx);       // LINE_STATISITC_REGION_FILLER
            BB6BFill.SetAttrs("Brush#20FF0000");
            
            
            // Candles Start

            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            // Closeup and CloseDn compare each close with the one before it. An unchanged close
            // counts as up, so on any bar with a prior close exactly one of the two holds.
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // Under DALDARA 1 the six cases split the close into below SLMn, at or above SLMx, and
            // between the two (or on SLMn). A close exactly on SLMn, below SLMx, is gold.
            FormulaData AA1 = IF(DALDARA == 1 & CLOSE < SLMn & Closeup, STOCK, double.NaN);
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA2 = IF(DALDARA == 1 & CLOSE < SLMn & CloseDn, STOCK, double.NaN);
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Scheme 1 pairs a white brush with the outline colour for up closes and a solid brush
            // of that colour for down closes, the same pattern AA7 to AA10 use.
            FormulaData AA3 = IF(DALDARA == 1 & CLOSE >= SLMx & Closeup, STOCK, double.NaN);
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF(DALDARA == 1 & CLOSE >= SLMx & CloseDn, STOCK, double.NaN);
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            // With A1 at 101 and A2 at 99, SLMx is 101 and SLMn is 99. A close of 102 after 100
            // lands in AA3, a close of 100 after 98 in AA5, and a close of 97 after 98 in AA2.
            FormulaData AA5 = IF(DALDARA == 1 & CLOSE < SLMx & CLOSE >= SLMn & Closeup, STOCK, double.NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA6 = IF(DALDARA == 1 & CLOSE < SLMx & CLOSE >= SLMn & CloseDn, STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Under DALDARA 2, MID1 splits the close into below and at-or-above, so every bar with a
            // prior close is covered. Hollow white bodies mark up closes and filled bodies mark
            // down closes.
            FormulaData AA7 = IF(DALDARA == 2 & CLOSE < MID1 & Closeup, STOCK, double.NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA8 = IF(DALDARA == 2 & CLOSE < MID1 & CloseDn, STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // A close of 100 against a MID1 of 99 lands in AA9 when it is at or above the previous
            // close, and in AA10 otherwise. DALDARA is one value for all bars, so under scheme 1
            // these four series are NaN everywhere and under scheme 2 AA1 to AA6 are, and the two
            // schemes never paint the same bar twice.
            FormulaData AA9 = IF(DALDARA == 2 & CLOSE >= MID1 & Closeup, STOCK, double.NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA10 = IF(DALDARA == 2 & CLOSE >= MID1 & CloseDn, STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // Text is switched off for all ten candle series, which then go into the returned
            // package with the bands, levels, speed lines and fills.
            SETTEXTVISIBLE(AA1, false); //Text Visibility
            SETTEXTVISIBLE(AA2, false); //Text Visibility
            SETTEXTVISIBLE(AA3, false); //Text Visibility
            SETTEXTVISIBLE(AA4, false); //Text Visibility
            SETTEXTVISIBLE(AA5, false); //Text Visibility
            SETTEXTVISIBLE(AA6, false); //Text Visibility
            SETTEXTVISIBLE(AA7, false); //Text Visibility
            SETTEXTVISIBLE(AA8, false); //Text Visibility
            SETTEXTVISIBLE(AA9, false); //Text Visibility
            SETTEXTVISIBLE(AA10, false); //Text Visibility

            // Candles End

            return new FormulaPackage(
                new FormulaData[] { MID1, UPPER1, LOWER1, BB2BFill, MID2, UPPER2, LOWER2, BB4BFill, BB2BAFill, BB2BBFill,
                    Val7, Val6, Val5, Val4, Val3, Val2, Val1, RS7, RS6, RS5, RS4, RS3, RS2, A1, A2, SLA1, SLA2, BB5BFill, BB6BFill,
                    AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10
                    }, ""
            );
            
        }


        /// <summary>
        /// Short name of the indicator; the DALDARA key is kept in Description below.
        /// </summary>
        public override string LongName => "Bands";

        /// <summary>
        /// The DALDARA values here name the candle scheme each value selects. Under scheme 2 the 20-bar
        /// line is MID1, which follows BB1.
        /// </summary>
        public override string Description => "DALDARA ==1 : Speedlines \nDALDARA ==2 : 20 SMA";

    }
    
}
