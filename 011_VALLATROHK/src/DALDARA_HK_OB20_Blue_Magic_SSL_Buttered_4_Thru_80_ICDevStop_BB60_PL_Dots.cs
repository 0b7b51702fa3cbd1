/*
 * Builds chart series from one price feed. These are a typical-price average with
 * standard-deviation bands, Ichimoku-style lines, and a score for how the close, Tenkan, Kijun and
 * the two shifted spans are ordered. Stepped levels follow that score, then come a short pivot
 * band and twenty Butterworth high/low channels. The constructor registers seven parameters, and
 * Run reads the upper-case fields of the same names, building each series from ones defined above
 * it. The score and the channel count share the variable Total, so statement order decides which
 * one a series sees. The DALDARA field picks one of twenty-three rules that colour price bars
 * through the AA series.
 */
#region Using

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

#endregion

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula in the HK category; the class derives from FormulaBase and overrides Run,
    /// LongName and Description.
    /// </summary>
    [UserCategory("HK")]

    public class DALDARA_HK_OB20_Blue_Magic_SSL_Buttered_4_Thru_80_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Each AddParam call passes name, default, minimum and maximum as strings, with an empty
        /// tooltip. The parameter names differ in case from the fields Run reads (Pz1 against PZ1,
        /// TenkanPeriod against TENKANPERIOD), so renaming one side means checking the other.
        /// </summary>
        public DALDARA_HK_OB20_Blue_Magic_SSL_Buttered_4_Thru_80_ICDevStop_BB60_PL_Dots()
        {
            // add a parameter with following names: name, default value, min value, max value, tooltip
            AddParam("BBN", "60", "10", "100", "");
            // Pz1 scales the inner band and Pz2 the outer one, so with defaults 1 and 2 the bands
            // sit one and two deviations from MID. The ranges overlap: Pz1 runs from 0.8 to 3 and
            // Pz2 from 1.8 to 4. Pz1 can therefore be set above Pz2, and the inner pair then lies
            // outside the outer pair.
            AddParam("Pz1", "1", ".8", "3", "");
            AddParam("Pz2", "2", "1.8", "4", "");
            // TenkanPeriod is the window for Tenkan only. KijunPeriod sets the Kijun window, the
            // shift of both Senkou spans, the doubled window of SenkouB and the offset of Chikou,
            // so changing it moves four series at once.
            AddParam("TenkanPeriod", "9", "0", "100", "");
            AddParam("KijunPeriod", "26", "0", "100", "");
            // Chikou_Plt only switches Chikou: 0 leaves it NaN on every bar, and 1 fills it from
            // the shifted close.
            AddParam("Chikou_Plt", "0", "0", "1", "");
            // DALDARA selects the bar-colour mode: 1 uses the change in channel count, 2 to 21 use a
            // single channel, 22 uses the pivot band and 23 uses Tenkan/Kijun. A value of 0
            // colours no bars.
            AddParam("DALDARA", "2", "0", "23", "");
        }


        /// <summary>
        /// Run builds every series in one pass from DP and returns the plotted subset. Statements
        /// run top to bottom, and each series can only refer to ones defined above it. Moving a
        /// statement past the reassignment of Total changes which value it reads.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            //initialize the DataProvider
            DataProvider = DP;

            
            // MID is the BBN-bar simple average of the typical price (H + L + C) / 3, read from
            // the previous bar by REF(..., 1), so the current bar does not move it. A bar with H
            // 12, L 8 and C 10 adds 10 to that average.
            FormulaData MID = REF(MA((H + L + C)/3, BBN), 1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");
            
            // HL and LL offset MID by PZ1 times STDP of the close over BBN bars. Unlike MID, this
            // deviation is not shifted back a bar, so it includes the current close. With MID 100,
            // PZ1 1 and a deviation of 2, HL is 102 and LL is 98.
            FormulaData HL = MID + PZ1* STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL = MID - PZ1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");
            // HL2 and LL2 use PZ2 with the same deviation; continuing the example with PZ2 at 2,
            // they are 104 and 96.
            FormulaData HL2 = MID + PZ2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - PZ2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            // The five band lines are plotted with SETTEXTVISIBLE set to false, and the same is
            // done later for the Val, pivot and AA series.
            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
            
            // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars,
            // current bar included; a high of 110 and a low of 100 give 105.
            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD))/2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
            
            // Kijun takes the same midpoint over KIJUNPERIOD bars, 26 by default against 9 for
            // Tenkan, so it reacts to fewer new extremes.
            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD))/2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
            
            // When CHIKOU_PLT is 0 every bar gets NaN. Otherwise REF is given the negative offset
            // -KIJUNPERIOD, the opposite direction to the REF(..., 1) calls that read the previous
            // bar.
            FormulaData Chikou = IF(CHIKOU_PLT == 0, NaN, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
            

            // SenkouA averages Tenkan and Kijun and shifts the result by KIJUNPERIOD bars, so each
            // bar shows the average computed KIJUNPERIOD bars earlier. With Tenkan 105 and Kijun
            // 101 back then, SenkouA reads 103 now.
            FormulaData SenkouA = REF((Tenkan + Kijun)/2, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
            
            // SenkouB takes the high-low midpoint over twice KIJUNPERIOD bars, 52 with the
            // default, and applies the same KIJUNPERIOD shift as SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2*KIJUNPERIOD) + LLV(L, 2*KIJUNPERIOD))/2, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
            
            // MnTK and MxTK feed DALDARA mode 23. BLTK and BRTK are computed but nothing reads them.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";
            // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar; when the two
            // lines are equal, nothing lies between them.
            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";
            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";
            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";
            
            // SMA1 to SMA5 name the five series the ordering score compares: the close, Tenkan,
            // Kijun, SenkouA and SenkouB. SMA2 to SMA5 are taken through Clone, and each copy gets
            // its own name.
            FormulaData SMA1 = CLOSE;
            SMA1.Name = "SMA1";
            FormulaData SMA2 = Tenkan.Clone();
            SMA2.Name = "SMA2";
            FormulaData SMA3 = Kijun.Clone();
            SMA3.Name = "SMA3";
            FormulaData SMA4 = SenkouA.Clone();
            SMA4.Name = "SMA4";
            FormulaData SMA5 = SenkouB.Clone();
            SMA5.Name = "SMA5";
            // Each Con term and P10 tests one full strict ordering of the five series, chaining >
            // comparisons with &. It yields its weight when every comparison holds and 0
            // otherwise. P10 is close > Tenkan > Kijun > SenkouA > SenkouB, so 105, 104, 103, 102
            // and 101 give 10. A tie between any two compared series fails the strict test.
            FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
            P10.Name = "P10";
            // Each weight-9 ordering is the P10 order with one adjacent pair swapped, and the four
            // terms cover all four such swaps. Con9A swaps the two spans, so 105, 104, 103, 101,
            // 102 gives 9.
            FormulaData Con9A = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
            Con9A.Name = "Con9A";
            FormulaData Con9B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9B.Name = "Con9B";
            FormulaData Con9C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
            Con9C.Name = "Con9C";
            FormulaData Con9D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
            Con9D.Name = "Con9D";
            // At most one strict ordering of five values can hold on a bar, and these four
            // orderings differ, so P9 is either 9 or 0.
            FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";
            // Each weight-8 ordering is the P10 order with two separate adjacent pairs swapped;
            // Con8A swaps Tenkan with Kijun and SenkouA with SenkouB. The three terms cover every
            // such pair of swaps.
            FormulaData Con8A = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8A.Name = "Con8A";
            FormulaData Con8B = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
            Con8B.Name = "Con8B";
            FormulaData Con8C = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
            Con8C.Name = "Con8C";
            // The three weight-8 orderings differ from each other, so P8 is 8 or 0.
            FormulaData P8 = Con8A + Con8B + Con8C;
            P8.Name = "P8";
            // Each weight-7 ordering moves one series two places from the P10 order, as Con7A
            // lifts SenkouB above Kijun and SenkouA. The six terms cover every such move: two for
            // each run of three neighbours in that order.
            FormulaData Con7A = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
            Con7A.Name = "Con7A";
            FormulaData Con7B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7B.Name = "Con7B";
            FormulaData Con7C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
            Con7C.Name = "Con7C";
            FormulaData Con7D = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
            Con7D.Name = "Con7D";
            FormulaData Con7E = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
            Con7E.Name = "Con7E";
            FormulaData Con7F = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
            Con7F.Name = "Con7F";
            // The six weight-7 orderings differ, so P7 is 7 or 0.
            FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";
            // The weight-6 group and the groups below it keep the same form: each term names one
            // strict ordering and its weight, and the group value adds the terms.
            FormulaData Con6A = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
            Con6A.Name = "Con6A";
            FormulaData Con6B = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6B.Name = "Con6B";
            FormulaData Con6C = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
            Con6C.Name = "Con6C";
            FormulaData Con6D = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
            Con6D.Name = "Con6D";
            FormulaData Con6E = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
            Con6E.Name = "Con6E";
            FormulaData Con6F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
            Con6F.Name = "Con6F";
            FormulaData Con6G = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
            Con6G.Name = "Con6G";
            FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name = "P6";
            FormulaData Con5A = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
            Con5A.Name = "Con5A";
            FormulaData Con5B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
            Con5B.Name = "Con5B";
            FormulaData Con5C = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
            Con5C.Name = "Con5C";
            FormulaData Con5D = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
            Con5D.Name = "Con5D";
            FormulaData Con5E = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
            Con5E.Name = "Con5E";
            FormulaData Con5F = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
            Con5F.Name = "Con5F";
            FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            P5.Name = "P5";
            FormulaData Con4A = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
            Con4C.Name = "Con4C";
            FormulaData Con4D = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
            Con4D.Name = "Con4D";
            FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";
            // P3 adds ten weight-3 terms, the same count as P1.
            FormulaData Con3A = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3A.Name = "Con3A";
            FormulaData Con3B = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
            Con3B.Name = "Con3B";
            FormulaData Con3C = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
            Con3C.Name = "Con3C";
            FormulaData Con3D = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
            Con3D.Name = "Con3D";
            FormulaData Con3E = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3E.Name = "Con3E";
            FormulaData Con3F = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
            Con3F.Name = "Con3F";
            FormulaData Con3G = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
            Con3G.Name = "Con3G";
            FormulaData Con3H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
            Con3H.Name = "Con3H";
            FormulaData Con3I = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
            Con3I.Name = "Con3I";
            FormulaData Con3J = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
            Con3J.Name = "Con3J";
            FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name = "P3";
            FormulaData Con2A = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2D.Name = "Con2D";
            FormulaData Con2E = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0);
            Con2E.Name = "Con2E";
            FormulaData Con2F = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0);
            Con2F.Name = "Con2F";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name = "P2";
            FormulaData Con1A = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1B.Name = "Con1B";
            FormulaData Con1C = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
            Con1C.Name = "Con1C";
            FormulaData Con1D = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
            Con1D.Name = "Con1D";
            FormulaData Con1E = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
            Con1E.Name = "Con1E";
            FormulaData Con1F = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1F.Name = "Con1F";
            FormulaData Con1G = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1G.Name = "Con1G";
            FormulaData Con1H = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
            Con1H.Name = "Con1H";
            FormulaData Con1I = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
            Con1I.Name = "Con1I";
            FormulaData Con1J = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
            Con1J.Name = "Con1J";
            FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";
            // The negative groups use the same form with weights from -1 down to -10. ConM1A, for
            // one, puts SenkouB above all four other series.
            FormulaData ConM1A = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData ConM1C = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
            ConM1C.Name = "ConM1C";
            FormulaData ConM1D = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
            ConM1D.Name = "ConM1D";
            FormulaData ConM1E = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1E.Name = "ConM1E";
            FormulaData ConM1F = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1F.Name = "ConM1F";
            FormulaData ConM1G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
            ConM1G.Name = "ConM1G";
            FormulaData ConM1H = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
            ConM1H.Name = "ConM1H";
            FormulaData ConM1I = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
            ConM1I.Name = "ConM1I";
            FormulaData ConM1J = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1J.Name = "ConM1J";
            FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            M1.Name = "M1";
            FormulaData ConM2A = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData ConM2E = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2E.Name = "ConM2E";
            FormulaData ConM2F = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
            ConM2F.Name = "ConM2F";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            M2.Name = "M2";
            FormulaData ConM3A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
            ConM3A.Name = "ConM3A";
            FormulaData ConM3B = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
            ConM3B.Name = "ConM3B";
            FormulaData ConM3C = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3C.Name = "ConM3C";
            FormulaData ConM3D = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
            ConM3D.Name = "ConM3D";
            FormulaData ConM3E = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
            ConM3E.Name = "ConM3E";
            FormulaData ConM3F = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
            ConM3F.Name = "ConM3F";
            FormulaData ConM3G = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
            ConM3G.Name = "ConM3G";
            FormulaData ConM3H = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3H.Name = "ConM3H";
            FormulaData ConM3I = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
            ConM3I.Name = "ConM3I";
            FormulaData ConM3J = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
            ConM3J.Name = "ConM3J";
            FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name = "M3";
            FormulaData ConM4A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData ConM4D = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
            ConM4D.Name = "ConM4D";
            FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
            M4.Name = "M4";
            FormulaData ConM5A = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
            ConM5A.Name = "ConM5A";
            FormulaData ConM5B = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
            ConM5B.Name = "ConM5B";
            FormulaData ConM5C = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
            ConM5C.Name = "ConM5C";
            FormulaData ConM5D = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
            ConM5D.Name = "ConM5D";
            FormulaData ConM5E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
            ConM5E.Name = "ConM5E";
            FormulaData ConM5F = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
            ConM5F.Name = "ConM5F";
            FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            M5.Name = "M5";
            FormulaData ConM6A = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
            ConM6A.Name = "ConM6A";
            FormulaData ConM6B = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6B.Name = "ConM6B";
            FormulaData ConM6C = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
            ConM6C.Name = "ConM6C";
            FormulaData ConM6D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
            ConM6D.Name = "ConM6D";
            FormulaData ConM6E = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
            ConM6E.Name = "ConM6E";
            FormulaData ConM6F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
            ConM6F.Name = "ConM6F";
            FormulaData ConM6G = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
            ConM6G.Name = "ConM6G";
            FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            M6.Name = "M6";
            FormulaData ConM7A = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
            ConM7A.Name = "ConM7A";
            FormulaData ConM7B = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
            ConM7B.Name = "ConM7B";
            FormulaData ConM7C = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7C.Name = "ConM7C";
            FormulaData ConM7D = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
            ConM7D.Name = "ConM7D";
            FormulaData ConM7E = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
            ConM7E.Name = "ConM7E";
            FormulaData ConM7F = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
            ConM7F.Name = "ConM7F";
            FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name = "M7";
            FormulaData ConM8A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8A.Name = "ConM8A";
            FormulaData ConM8B = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
            ConM8B.Name = "ConM8B";
            FormulaData ConM8C = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
            ConM8C.Name = "ConM8C";
            FormulaData M8 = ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";
            FormulaData ConM9A = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9A.Name = "ConM9A";
            FormulaData ConM9B = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
            ConM9B.Name = "ConM9B";
            FormulaData ConM9C = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
            ConM9C.Name = "ConM9C";
            FormulaData ConM9D = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
            ConM9D.Name = "ConM9D";
            FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";
            // M10 is the full reverse of P10, SenkouB > SenkouA > Kijun > Tenkan > close, and
            // gives -10.
            FormulaData M10 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
            M10.Name = "M10";
            // Total adds all twenty group values, built from 57 terms with positive weights and 57
            // with negative ones. Five values can be strictly ordered in 120 ways. A bar whose
            // ordering matches no term, or that has any tie, scores 0. The P10 example scores 10,
            // and the same numbers reversed score -10.
            FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // RT is the score from the previous bar, so a bar whose score moves from 9 to 10 shows
            // 9 in RT.
            FormulaData RT = REF(Total, 1);
            RT.Name = "RT";
            RT.SetAttrs("width2,ColorBlue");
            
            // AVTR averages over 20 bars the two-bar range, from the higher of two highs to the
            // lower of two lows. Highs of 12 and 13 with lows of 9 and 10 give a range of 4.
            FormulaData AVTR = MA(HHV(H,2)-LLV(L,2),20);
            AVTR.Name = "AVTR";
            // SD is the 20-bar STD of that same two-bar range and sets the spacing between the
            // seven levels below.
            FormulaData SD = STD(HHV(H,2)-LLV(L,2),20);
            SD.Name = "SD";
            // Each BLV level takes the highest value, over 20 bars, of the high minus AVTR plus k
            // times SD. k runs from -3 for BLV7 up to +3 for BLV1. With AVTR 4, SD 1 and a 20-bar
            // high of 110, all held constant, BLV7 is 103, BLV4 106 and BLV1 109.
            FormulaData BLV7 = HHV(H - AVTR-3*SD,20);
            BLV7.Name = "BLV7";
            // The BrV levels mirror this from the lows: the lowest value, over 20 bars, of the low
            // plus AVTR minus k times SD, with BrV7 at k = -3. With a 20-bar low of 90 and the
            // same AVTR and SD, BrV7 is 97, BrV4 94 and BrV1 91.
            FormulaData BrV7 = LLV(L + AVTR+3*SD,20);
            BrV7.Name = "BrV7";
            FormulaData BLV6 = HHV(H - AVTR-2*SD,20);
            BLV6.Name = "BLV6";
            FormulaData BrV6 = LLV(L + AVTR+2*SD,20);
            BrV6.Name = "BrV6";
            FormulaData BLV5 = HHV(H - AVTR-SD,20);
            BLV5.Name = "BLV5";
            FormulaData BrV5 = LLV(L + AVTR+SD,20);
            BrV5.Name = "BrV5";
            // BLV4 and BrV4 carry no SD term and sit in the middle of the seven levels on each
            // side.
            FormulaData BLV4 = HHV(H - AVTR,20);
            BLV4.Name = "BLV4";
            FormulaData BrV4 = LLV(L + AVTR,20);
            BrV4.Name = "BrV4";
            FormulaData BLV3 = HHV(H - AVTR+SD,20);
            BLV3.Name = "BLV3";
            FormulaData BrV3 = LLV(L + AVTR-SD,20);
            BrV3.Name = "BrV3";
            FormulaData BLV2 = HHV(H - AVTR+2*SD,20);
            BLV2.Name = "BLV2";
            FormulaData BrV2 = LLV(L + AVTR-2*SD,20);
            BrV2.Name = "BrV2";
            FormulaData BLV1 = HHV(H - AVTR+3*SD,20);
            BLV1.Name = "BLV1";
            FormulaData BrV1 = LLV(L + AVTR-3*SD,20);
            BrV1.Name = "BrV1";
            // Each Val line takes the BLV level while the score is 0 or more, and the BrV level
            // when it is negative, so a score of exactly 0 counts with the positive side. On the
            // positive side Val1 is the highest of the seven and Val7 the lowest. On the negative
            // side the order flips, since BrV7 lies above BrV1.
            FormulaData Val7 = IF(Total >= 0, BLV7, BrV7);
            Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");
            FormulaData Val6 = IF(Total >= 0, BLV6, BrV6);
            Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");
            FormulaData Val5 = IF(Total >= 0, BLV5, BrV5);
            Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");
            FormulaData Val4 = IF(Total >= 0, BLV4, BrV4);
            Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed");
            FormulaData Val3 = IF(Total >= 0, BLV3, BrV3);
            Val3.Name = "Val3";
            Val3.SetAttrs("ColorGreen");
            FormulaData Val2 = IF(Total >= 0, BLV2, BrV2);
            Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime");
            FormulaData Val1 = IF(Total >= 0, BLV1, BrV1);
            Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");
            // Each FILLRGN call gets the constant condition 1 and two neighbouring Val lines,
            // giving six stacked regions from Val1/Val2 down to Val6/Val7, each with its own
            // brush.
            FormulaData RGN1 = FILLRGN(1, Val1, Val2);
            RGN1.SetAttrs("Brush#45FFD700");
            FormulaData RGN2 = FILLRGN(1, Val2, Val3);
            RGN2.SetAttrs("Brush#55ADFF2F");
            FormulaData RGN3 = FILLRGN(1, Val3, Val4);
            RGN3.SetAttrs("Brush#35008000");
            FormulaData RGN4 = FILLRGN(1, Val4, Val5);
            RGN4.SetAttrs("Brush#30FF0000");
            FormulaData RGN5 = FILLRGN(1, Val5, Val6);
            RGN5.SetAttrs("Brush#2000FFFF");
            FormulaData RGN6 = FILLRGN(1, Val6, Val7);
            RGN6.SetAttrs("Brush#30D3D3D3");
            SETTEXTVISIBLE(Val7, false);
            SETTEXTVISIBLE(Val6, false);
            SETTEXTVISIBLE(Val5, false);
            SETTEXTVISIBLE(Val4, false);
            SETTEXTVISIBLE(Val3, false);
            SETTEXTVISIBLE(Val2, false);
            SETTEXTVISIBLE(Val1, false);
            
            // DD is the 3-bar typical-price average read one bar back, and DD1 is DD one bar
            // further back. On the current bar they hold the averages that ended one bar and two
            // bars earlier.
            FormulaData DD = REF(MA((H + L + C)/3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the same previous-bar typical-price average taken over 15 bars.
            FormulaData WD = REF(MA((H + L + C)/3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn are the upper and lower of DD and DD1 and bound the band used by
            // DALDARA mode 22; with DD 101 and DD1 99, PLmx is 101 and PLmn 99.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // RGNUp fills between DD and DD1 on bars where DD is above DD1, and RGNDwn where it is
            // below; where the two are equal, neither condition holds and neither region is
            // filled.
            FormulaData RGNUp = FILLRGN(DD > DD1, DD, DD1);
            RGNUp.SetAttrs("Brush#5000FF00");
            FormulaData RGNDwn = FILLRGN(DD < DD1, DD, DD1);
            RGNDwn.SetAttrs("Brush#80008000");
            
            // Twenty two-pole Butterworth channels on the highs and lows, with periods from 4 to
            // 80 in steps of 4. The channel index times four gives the period, so H20 and L20 use
            // 80. The nested A1 to A20 numbering used by the DALDARA modes follows this order.
            FormulaData H1 = BUTTERWORTHFILTER_2POLE(HIGH, 4);
            H1.Name = "H1";
            FormulaData L1 = BUTTERWORTHFILTER_2POLE(LOW, 4);
            L1.Name = "L1";
            FormulaData H2 = BUTTERWORTHFILTER_2POLE(HIGH, 8);
            H2.Name = "H2";
            FormulaData L2 = BUTTERWORTHFILTER_2POLE(LOW, 8);
            L2.Name = "L2";
            FormulaData H3 = BUTTERWORTHFILTER_2POLE(HIGH, 12);
            H3.Name = "H3";
            FormulaData L3 = BUTTERWORTHFILTER_2POLE(LOW, 12);
            L3.Name = "L3";
            FormulaData H4 = BUTTERWORTHFILTER_2POLE(HIGH, 16);
            H4.Name = "H4";
            FormulaData L4 = BUTTERWORTHFILTER_2POLE(LOW, 16);
            L4.Name = "L4";
            FormulaData H5 = BUTTERWORTHFILTER_2POLE(HIGH, 20);
            H5.Name = "H5";
            FormulaData L5 = BUTTERWORTHFILTER_2POLE(LOW, 20);
            L5.Name = "L5";
            FormulaData H6 = BUTTERWORTHFILTER_2POLE(HIGH, 24);
            H6.Name = "H6";
            FormulaData L6 = BUTTERWORTHFILTER_2POLE(LOW, 24);
            L6.Name = "L6";
            FormulaData H7 = BUTTERWORTHFILTER_2POLE(HIGH, 28);
            H7.Name = "H7";
            FormulaData L7 = BUTTERWORTHFILTER_2POLE(LOW, 28);
            L7.Name = "L7";
            FormulaData H8 = BUTTERWORTHFILTER_2POLE(HIGH, 32);
            H8.Name = "H8";
            FormulaData L8 = BUTTERWORTHFILTER_2POLE(LOW, 32);
            L8.Name = "L8";
            FormulaData H9 = BUTTERWORTHFILTER_2POLE(HIGH, 36);
            H9.Name = "H9";
            FormulaData L9 = BUTTERWORTHFILTER_2POLE(LOW, 36);
            L9.Name = "L9";
            FormulaData H10 = BUTTERWORTHFILTER_2POLE(HIGH, 40);
            H10.Name = "H10";
            FormulaData L10 = BUTTERWORTHFILTER_2POLE(LOW, 40);
            L10.Name = "L10";
            FormulaData H11 = BUTTERWORTHFILTER_2POLE(HIGH, 44);
            H11.Name = "H11";
            FormulaData L11 = BUTTERWORTHFILTER_2POLE(LOW, 44);
            L11.Name = "L11";
            FormulaData H12 = BUTTERWORTHFILTER_2POLE(HIGH, 48);
            H12.Name = "H12";
            FormulaData L12 = BUTTERWORTHFILTER_2POLE(LOW, 48);
            L12.Name = "L12";
            FormulaData H13 = BUTTERWORTHFILTER_2POLE(HIGH, 52);
            H13.Name = "H13";
            FormulaData L13 = BUTTERWORTHFILTER_2POLE(LOW, 52);
            L13.Name = "L13";
            FormulaData H14 = BUTTERWORTHFILTER_2POLE(HIGH, 56);
            H14.Name = "H14";
            FormulaData L14 = BUTTERWORTHFILTER_2POLE(LOW, 56);
            L14.Name = "L14";
            FormulaData H15 = BUTTERWORTHFILTER_2POLE(HIGH, 60);
            H15.Name = "H15";
            FormulaData L15 = BUTTERWORTHFILTER_2POLE(LOW, 60);
            L15.Name = "L15";
            FormulaData H16 = BUTTERWORTHFILTER_2POLE(HIGH, 64);
            H16.Name = "H16";
            FormulaData L16 = BUTTERWORTHFILTER_2POLE(LOW, 64);
            L16.Name = "L16";
            FormulaData H17 = BUTTERWORTHFILTER_2POLE(HIGH, 68);
            H17.Name = "H17";
            FormulaData L17 = BUTTERWORTHFILTER_2POLE(LOW, 68);
            L17.Name = "L17";
            FormulaData H18 = BUTTERWORTHFILTER_2POLE(HIGH, 72);
            H18.Name = "H18";
            FormulaData L18 = BUTTERWORTHFILTER_2POLE(LOW, 72);
            L18.Name = "L18";
            FormulaData H19 = BUTTERWORTHFILTER_2POLE(HIGH, 76);
            H19.Name = "H19";
            FormulaData L19 = BUTTERWORTHFILTER_2POLE(LOW, 76);
            L19.Name = "L19";
            FormulaData H20 = BUTTERWORTHFILTER_2POLE(HIGH, 80);
            H20.Name = "H20";
            FormulaData L20 = BUTTERWORTHFILTER_2POLE(LOW, 80);
            L20.Name = "L20";
            // Each Hlv value compares the close with one channel: 1 above the filtered high, -1
            // below the filtered low, 0 otherwise. With H1 at 105 and L1 at 100, closes of 106,
            // 102 and 99 give 1, 0 and -1. The value depends only on the current bar.
            FormulaData HlvA = IF(CLOSE > H1, 1, IF(CLOSE < L1, -1, 0));
            HlvA.Name = "HlvA";
            FormulaData HlvB = IF(CLOSE > H2, 1, IF(CLOSE < L2, -1, 0));
            HlvB.Name = "HlvB";
            FormulaData HlvC = IF(CLOSE > H3, 1, IF(CLOSE < L3, -1, 0));
            HlvC.Name = "HlvC";
            FormulaData HlvD = IF(CLOSE > H4, 1, IF(CLOSE < L4, -1, 0));
            HlvD.Name = "HlvD";
            FormulaData HlvE = IF(CLOSE > H5, 1, IF(CLOSE < L5, -1, 0));
            HlvE.Name = "HlvE";
            FormulaData HlvF = IF(CLOSE > H6, 1, IF(CLOSE < L6, -1, 0));
            HlvF.Name = "HlvF";
            FormulaData HlvG = IF(CLOSE > H7, 1, IF(CLOSE < L7, -1, 0));
            HlvG.Name = "HlvG";
            FormulaData HlvH = IF(CLOSE > H8, 1, IF(CLOSE < L8, -1, 0));
            HlvH.Name = "HlvH";
            FormulaData HlvI = IF(CLOSE > H9, 1, IF(CLOSE < L9, -1, 0));
            HlvI.Name = "HlvI";
            FormulaData HlvJ = IF(CLOSE > H10, 1, IF(CLOSE < L10, -1, 0));
            HlvJ.Name = "HlvJ";
            FormulaData HlvK = IF(CLOSE > H11, 1, IF(CLOSE < L11, -1, 0));
            HlvK.Name = "HlvK";
            FormulaData HlvL = IF(CLOSE > H12, 1, IF(CLOSE < L12, -1, 0));
            HlvL.Name = "HlvL";
            FormulaData HlvM = IF(CLOSE > H13, 1, IF(CLOSE < L13, -1, 0));
            HlvM.Name = "HlvM";
            FormulaData HlvN = IF(CLOSE > H14, 1, IF(CLOSE < L14, -1, 0));
            HlvN.Name = "HlvN";
            FormulaData HlvO = IF(CLOSE > H15, 1, IF(CLOSE < L15, -1, 0));
            HlvO.Name = "HlvO";
            FormulaData HlvP = IF(CLOSE > H16, 1, IF(CLOSE < L16, -1, 0));
            HlvP.Name = "HlvP";
            FormulaData HlvQ = IF(CLOSE > H17, 1, IF(CLOSE < L17, -1, 0));
            HlvQ.Name = "HlvQ";
            FormulaData HlvR = IF(CLOSE > H18, 1, IF(CLOSE < L18, -1, 0));
            HlvR.Name = "HlvR";
            FormulaData HlvS = IF(CLOSE > H19, 1, IF(CLOSE < L19, -1, 0));
            HlvS.Name = "HlvS";
            FormulaData HlvT = IF(CLOSE > H20, 1, IF(CLOSE < L20, -1, 0));
            HlvT.Name = "HlvT";
            // For each channel, a negative Hlv swaps the lines: sslDown takes the filtered high
            // and sslUp the filtered low. For Hlv of 0 or 1 they keep the plain order, with sslUp
            // on the high and sslDown on the low.
            FormulaData sslDownA = IF(HlvA < 0, H1, L1);
            sslDownA.Name = "sslDownA";
            FormulaData sslUpA = IF(HlvA < 0, L1, H1);
            sslUpA.Name = "sslUpA";
            FormulaData sslDownB = IF(HlvB < 0, H2, L2);
            sslDownB.Name = "sslDownB";
            FormulaData sslUpB = IF(HlvB < 0, L2, H2);
            sslUpB.Name = "sslUpB";
            FormulaData sslDownC = IF(HlvC < 0, H3, L3);
            sslDownC.Name = "sslDownC";
            FormulaData sslUpC = IF(HlvC < 0, L3, H3);
            sslUpC.Name = "sslUpC";
            FormulaData sslDownD = IF(HlvD < 0, H4, L4);
            sslDownD.Name = "sslDownD";
            FormulaData sslUpD = IF(HlvD < 0, L4, H4);
            sslUpD.Name = "sslUpD";
            FormulaData sslDownE = IF(HlvE < 0, H5, L5);
            sslDownE.Name = "sslDownE";
            FormulaData sslUpE = IF(HlvE < 0, L5, H5);
            sslUpE.Name = "sslUpE";
            FormulaData sslDownF = IF(HlvF < 0, H6, L6);
            sslDownF.Name = "sslDownF";
            FormulaData sslUpF = IF(HlvF < 0, L6, H6);
            sslUpF.Name = "sslUpF";
            FormulaData sslDownG = IF(HlvG < 0, H7, L7);
            sslDownG.Name = "sslDownG";
            FormulaData sslUpG = IF(HlvG < 0, L7, H7);
            sslUpG.Name = "sslUpG";
            FormulaData sslDownH = IF(HlvH < 0, H8, L8);
            sslDownH.Name = "sslDownH";
            FormulaData sslUpH = IF(HlvH < 0, L8, H8);
            sslUpH.Name = "sslUpH";
            FormulaData sslDownI = IF(HlvI < 0, H9, L9);
            sslDownI.Name = "sslDownI";
            FormulaData sslUpI = IF(HlvI < 0, L9, H9);
            sslUpI.Name = "sslUpI";
            FormulaData sslDownJ = IF(HlvJ < 0, H10, L10);
            sslDownJ.Name = "sslDownJ";
            FormulaData sslUpJ = IF(HlvJ < 0, L10, H10);
            sslUpJ.Name = "sslUpJ";
            FormulaData sslDownK = IF(HlvK < 0, H11, L11);
            sslDownK.Name = "sslDownK";
            FormulaData sslUpK = IF(HlvK < 0, L11, H11);
            sslUpK.Name = "sslUpK";
            FormulaData sslDownL = IF(HlvL < 0, H12, L12);
            sslDownL.Name = "sslDownL";
            FormulaData sslUpL = IF(HlvL < 0, L12, H12);
            sslUpL.Name = "sslUpL";
            FormulaData sslDownM = IF(HlvM < 0, H13, L13);
            sslDownM.Name = "sslDownM";
            FormulaData sslUpM = IF(HlvM < 0, L13, H13);
            sslUpM.Name = "sslUpM";
            FormulaData sslDownN = IF(HlvN < 0, H14, L14);
            sslDownN.Name = "sslDownN";
            FormulaData sslUpN = IF(HlvN < 0, L14, H14);
            sslUpN.Name = "sslUpN";
            FormulaData sslDownO = IF(HlvO < 0, H15, L15);
            sslDownO.Name = "sslDownO";
            FormulaData sslUpO = IF(HlvO < 0, L15, H15);
            sslUpO.Name = "sslUpO";
            FormulaData sslDownP = IF(HlvP < 0, H16, L16);
            sslDownP.Name = "sslDownP";
            FormulaData sslUpP = IF(HlvP < 0, L16, H16);
            sslUpP.Name = "sslUpP";
            FormulaData sslDownQ = IF(HlvQ < 0, H17, L17);
            sslDownQ.Name = "sslDownQ";
            FormulaData sslUpQ = IF(HlvQ < 0, L17, H17);
            sslUpQ.Name = "sslUpQ";
            FormulaData sslDownR = IF(HlvR < 0, H18, L18);
            sslDownR.Name = "sslDownR";
            FormulaData sslUpR = IF(HlvR < 0, L18, H18);
            sslUpR.Name = "sslUpR";
            FormulaData sslDownS = IF(HlvS < 0, H19, L19);
            sslDownS.Name = "sslDownS";
            FormulaData sslUpS = IF(HlvS < 0, L19, H19);
            sslUpS.Name = "sslUpS";
            FormulaData sslDownT = IF(HlvT < 0, H20, L20);
            sslDownT.Name = "sslDownT";
            FormulaData sslUpT = IF(HlvT < 0, L20, H20);
            sslUpT.Name = "sslUpT";
            // Each A value is 1 when sslUp is above sslDown. With H1 105 and L1 100, a close of
            // 102 (Hlv 0) puts sslUp 105 over sslDown 100, so A1 is 1. A close of 99 (Hlv -1) puts
            // sslUp 100 under sslDown 105, so A1 is 0. If a filtered low sits above its filtered
            // high, the outcome flips, and equal lines give 0.
            FormulaData A1 = IF(sslUpA > sslDownA, 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF(sslUpB > sslDownB, 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF(sslUpC > sslDownC, 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF(sslUpD > sslDownD, 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF(sslUpE > sslDownE, 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF(sslUpF > sslDownF, 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF(sslUpG > sslDownG, 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF(sslUpH > sslDownH, 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF(sslUpI > sslDownI, 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF(sslUpJ > sslDownJ, 1, 0);
            A10.Name = "A10";
            FormulaData A11 = IF(sslUpK > sslDownK, 1, 0);
            A11.Name = "A11";
            FormulaData A12 = IF(sslUpL > sslDownL, 1, 0);
            A12.Name = "A12";
            FormulaData A13 = IF(sslUpM > sslDownM, 1, 0);
            A13.Name = "A13";
            FormulaData A14 = IF(sslUpN > sslDownN, 1, 0);
            A14.Name = "A14";
            FormulaData A15 = IF(sslUpO > sslDownO, 1, 0);
            A15.Name = "A15";
            FormulaData A16 = IF(sslUpP > sslDownP, 1, 0);
            A16.Name = "A16";
            FormulaData A17 = IF(sslUpQ > sslDownQ, 1, 0);
            A17.Name = "A17";
            FormulaData A18 = IF(sslUpR > sslDownR, 1, 0);
            A18.Name = "A18";
            FormulaData A19 = IF(sslUpS > sslDownS, 1, 0);
            A19.Name = "A19";
            FormulaData A20 = IF(sslUpT > sslDownT, 1, 0);
            A20.Name = "A20";
            // Total is reassigned here, so every later use refers to this count of channels whose
            // up line sits above the down line, ranging from 0 to 20. The ordering score from
            // above no longer exists after this point. Val1 to Val7 and RT were already built from
            // the score and keep it. DALDARA mode 1 in AA1 to AA4 compares this count with its value
            // on the previous bar.
            Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            // The count keeps the name Total and is styled Width3, against Width2 given to the
            // score earlier.
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");
            
            // Closeup is true when the close is at or above the previous close, so an unchanged
            // close counts as up. CloseDn is the strict opposite, so each bar with a previous
            // close falls in exactly one of the two.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            
            // DALDARA chooses the rule for bar colour. Mode 1 marks bars where the channel count fell
            // from the previous bar. Modes 2 to 21 mark bars where channel A(DALDARA-1) is not up, so
            // mode 2 uses A1 and mode 21 uses A20. The nested IFs are exclusive by DALDARA value, and
            // any other DALDARA value yields NaN, so no bar is drawn. AA1 takes up closes and AA2
            // takes down closes. AA3 and AA4 take the complementary up-channel cases, so for modes
            // 1 to 21 each bar is coloured by exactly one of the four.
            FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9== 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, NaN)))))))))))))))))))));
            // Mode 1 example: if the count was 12 on the previous bar and is 11 now, with the
            // close up, AA1 holds the bar; a count of 12 or more sends it to AA3 instead.
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            
            // AA2 repeats the AA1 tests with CloseDn in place of Closeup, and paints with
            // BRUSHDarkRed instead of BRUSHWhite.
            FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9== 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            
            // AA3 is the up-channel counterpart of AA1. Mode 1 needs the count to be no lower than
            // on the previous bar, so an unchanged count lands here. Modes 2 to 21 need the chosen
            // A value to be 1.
            FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9== 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            
            // AA4 takes the same up-channel cases as AA3 on down closes with BRUSHBlue; in mode 5,
            // A4 equal to 1 with a close below the previous close lands here.
            FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9== 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            
            // Mode 22 colours bars against the short pivot band: red when the close is below PLmn,
            // blue at or above PLmx, and gold inside the band (or on PLmn). Up closes use the
            // hollow white brush and down closes the filled brush.
            FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            
            // Mode 22 example with PLmn 99 and PLmx 101: a close of 98 goes to AA5 or AA6, 100 to
            // AA9 or AA10, and 101 or above to AA7 or AA8, split by whether the close rose or
            // fell.
            FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            
            FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            
            FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            
            // When DD equals DD1, PLmn equals PLmx, so no close can be at or above PLmn and below
            // PLmx, and mode 22 then shows only red or blue bars.
            FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            
            FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            
            // Mode 23 applies the same three-way split with MnTK and MxTK in place of PLmn and
            // PLmx. With Tenkan 104 and Kijun 102, a close of 101 is red, 103 is gold and 104 or
            // more is blue.
            FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            
            FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            
            FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            
            FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            
            // As in mode 22, the gold case cannot occur on bars where Tenkan equals Kijun, since
            // MnTK then equals MxTK.
            FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            
            FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // SETTEXTVISIBLE is set to false for each of the sixteen AA series.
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
            
            // The package holds 39 series: five band lines, seven Val lines and their six fills,
            // DD, DD1, WD and their two fills, and the sixteen AA series. Series built above but
            // not listed, such as the score, the channel count and the Butterworth lines, are not
            // part of it.
            return new FormulaPackage(new FormulaData[] {
                MID, HL, LL, HL2, LL2,
                Val7, Val6, Val5, Val4,
                Val3, Val2, Val1,
                RGN1, RGN2, RGN3, RGN4, RGN5, RGN6,
                DD, DD1, WD, RGNUp, RGNDwn,
                AA1, AA2, AA3, AA4, AA5,
                AA6, AA7, AA8, AA9, AA10,
                AA11, AA12, AA13, AA14, AA15,
                AA16
            }, "");
        }

        /// <summary>
        /// LongName returns the fixed text Clouds.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }
    
        /// <summary>
        /// Description returns an empty string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    
        /// <summary>
        /// These fields hold the values Run reads. BBN is the window for both MID and the band
        /// deviation, and PZ1 and PZ2 are the band multipliers.
        /// </summary>
        public double BBN;
        public double PZ1;
        public double PZ2;
        /// <summary>
        /// TENKANPERIOD and KIJUNPERIOD are used as bar counts; KIJUNPERIOD also serves as the
        /// Senkou shift, the Chikou offset and, doubled, the SenkouB window.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        /// <summary>
        /// CHIKOU_PLT is only tested against 0.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// DALDARA is compared with the whole numbers 1 to 23 by ==. Any other value, such as 0 or
        /// a fraction, matches no mode and leaves every AA series NaN.
        /// </summary>
        public double DALDARA;
    }
}
