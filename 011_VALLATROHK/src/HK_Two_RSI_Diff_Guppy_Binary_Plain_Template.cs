/*
 * Builds a chart formula on a midpoint price: it computes 24 RSI series over periods from 3 to 240
 * bars, divides shorter-period RSIs by longer-period ones in 14 fixed pairs, and averages those
 * ratios. Each ratio becomes a 0/1 state: 1 when the shorter RSI is at or above the longer one.
 * The averaged ratio becomes a rising-or-flat state. Each state is returned with its one- and
 * two-bar-back copies and a +1/-1/0 signal marking the bars where it flips. All work happens in a
 * single pass through Run, where each series is derived only from series built above it.
 */
namespace VALLATRO.HK
{
    /// <summary>
    /// Files the formula under the "HK" user category.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Two_RSI_Diff_Guppy_Binary_Plain_Template : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Two_RSI_Diff_Guppy_Binary_Plain_Template() : base(){}
        /// <summary>
        /// Assembles every output series from the supplied data provider and returns them in one
        /// package. The series are built in dependency order: price, RSIs, ratios, average, states,
        /// lagged copies, flip signals.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stored on the base class before OPEN and CLOSE are read on the next line.
            this.DataProvider = DP;
            // The input price is the midpoint of each bar's open and close; for example, open 10
            // and close 12 give 11.
            JalveVel.Edge.Scripting.FormulaData Price= (OPEN + CLOSE) / 2;
            // Each Name assignment labels its series. Only the series placed in the returned
            // package are output, so Price and the raw RSIs are intermediates.
            Price.Name = "Price";
            
            // Twenty-four RSI periods in rising order, lettered A to X: 3, 5, 8, 10, 12, 15, 20,
            // 25, 30, 32, 35, 40, 45, 48, 50, 60, 80, 100, 120, 140, 160, 180, 200 and 240.
            JalveVel.Edge.Scripting.FormulaData RSIA = RSI(Price, 3);
            RSIA.Name = "RSIA";
            JalveVel.Edge.Scripting.FormulaData RSIB = RSI(Price, 5);
            RSIB.Name = "RSIB";
            JalveVel.Edge.Scripting.FormulaData RSIC = RSI(Price, 8);
            RSIC.Name = "RSIC";
            JalveVel.Edge.Scripting.FormulaData RSID = RSI(Price, 10);
            RSID.Name = "RSID";
            JalveVel.Edge.Scripting.FormulaData RSIE = RSI(Price, 12);
            RSIE.Name = "RSIE";
            JalveVel.Edge.Scripting.FormulaData RSIF = RSI(Price, 15);
            RSIF.Name = "RSIF";
            JalveVel.Edge.Scripting.FormulaData RSIG = RSI(Price, 20);
            RSIG.Name = "RSIG";
            JalveVel.Edge.Scripting.FormulaData RSIH = RSI(Price, 25);
            RSIH.Name = "RSIH";
            JalveVel.Edge.Scripting.FormulaData RSII = RSI(Price, 30);
            RSII.Name = "RSII";
            JalveVel.Edge.Scripting.FormulaData RSIJ = RSI(Price, 32);
            RSIJ.Name = "RSIJ";
            JalveVel.Edge.Scripting.FormulaData RSIK = RSI(Price, 35);
            RSIK.Name = "RSIK";
            JalveVel.Edge.Scripting.FormulaData RSIL = RSI(Price, 40);
            RSIL.Name = "RSIL";
            JalveVel.Edge.Scripting.FormulaData RSIM = RSI(Price, 45);
            RSIM.Name = "RSIM";
            JalveVel.Edge.Scripting.FormulaData RSIN = RSI(Price, 48);
            RSIN.Name = "RSIN";
            JalveVel.Edge.Scripting.FormulaData RSIO = RSI(Price, 50);
            RSIO.Name = "RSIO";
            JalveVel.Edge.Scripting.FormulaData RSIP = RSI(Price, 60);
            RSIP.Name = "RSIP";
            JalveVel.Edge.Scripting.FormulaData RSIQ = RSI(Price, 80);
            RSIQ.Name = "RSIQ";
            JalveVel.Edge.Scripting.FormulaData RSIR = RSI(Price, 100);
            RSIR.Name = "RSIR";
            JalveVel.Edge.Scripting.FormulaData RSIS = RSI(Price, 120);
            RSIS.Name = "RSIS";
            JalveVel.Edge.Scripting.FormulaData RSIT = RSI(Price, 140);
            RSIT.Name = "RSIT";
            JalveVel.Edge.Scripting.FormulaData RSIU = RSI(Price, 160);
            RSIU.Name = "RSIU";
            JalveVel.Edge.Scripting.FormulaData RSIV = RSI(Price, 180);
            RSIV.Name = "RSIV";
            JalveVel.Edge.Scripting.FormulaData RSIW = RSI(Price, 200);
            RSIW.Name = "RSIW";
            JalveVel.Edge.Scripting.FormulaData RSIX = RSI(Price, 240);
            RSIX.Name = "RSIX";
            
            // Each ratio divides a shorter-period RSI by a longer-period one. The fourteen pairs
            // are A/E, B/G, C/J, D/L, E/N, F/P, G/Q, H/R, I/S, K/T, L/U, M/V, O/W and P/X, so some
            // RSIs feed two ratios. A value above 1 means the shorter RSI is higher; for example,
            // RSIA 60 over RSIE 50 gives Diff1 = 1.2.
            JalveVel.Edge.Scripting.FormulaData Diff1 = RSIA/RSIE;
            Diff1.Name = "Diff1";
            JalveVel.Edge.Scripting.FormulaData Diff2 = RSIB/RSIG;
            Diff2.Name = "Diff2";
            JalveVel.Edge.Scripting.FormulaData Diff3 = RSIC/RSIJ;
            Diff3.Name = "Diff3";
            JalveVel.Edge.Scripting.FormulaData Diff4 = RSID/RSIL;
            Diff4.Name = "Diff4";
            JalveVel.Edge.Scripting.FormulaData Diff5 = RSIE/RSIN;
            Diff5.Name = "Diff5";
            JalveVel.Edge.Scripting.FormulaData Diff6 = RSIF/RSIP;
            Diff6.Name = "Diff6";
            JalveVel.Edge.Scripting.FormulaData Diff7 = RSIG/RSIQ;
            Diff7.Name = "Diff7";
            JalveVel.Edge.Scripting.FormulaData Diff8 = RSIH/RSIR;
            Diff8.Name = "Diff8";
            JalveVel.Edge.Scripting.FormulaData Diff9 = RSII/RSIS;
            Diff9.Name = "Diff9";
            JalveVel.Edge.Scripting.FormulaData Diff10 = RSIK/RSIT;
            Diff10.Name = "Diff10";
            JalveVel.Edge.Scripting.FormulaData Diff11 = RSIL/RSIU;
            Diff11.Name = "Diff11";
            JalveVel.Edge.Scripting.FormulaData Diff12 = RSIM/RSIV;
            Diff12.Name = "Diff12";
            JalveVel.Edge.Scripting.FormulaData Diff13 = RSIO/RSIW;
            Diff13.Name = "Diff13";
            JalveVel.Edge.Scripting.FormulaData Diff14 = RSIP/RSIX;
            Diff14.Name = "Diff14";
            
            // Plain mean of the fourteen ratios. If ten ratios are 1.1 and four are 0.9, the sum
            // is 11 + 3.6 = 14.6 and the mean is about 1.043. Adding or removing a ratio means
            // changing the divisor 14 as well.
            JalveVel.Edge.Scripting.FormulaData TotalDiff = (Diff1 + Diff2 + Diff3 + Diff4 + Diff5 + Diff6 + Diff7 + Diff8 + Diff9 + Diff10 + Diff11 + Diff12 + Diff13 + Diff14) / 14;
            TotalDiff.Name = "TotalDiff";
            
            // Turns the ratio into a 0/1 state using 1 as the threshold, inclusive. Diff1 = 1.0
            // gives 1 and 0.99 gives 0. The next two series hold the state's value one and two
            // bars earlier. This block is repeated identically for D2 to D14.
            JalveVel.Edge.Scripting.FormulaData D1 = IF(Diff1 >= 1,1,0);
            D1.Name = "D1";
            JalveVel.Edge.Scripting.FormulaData R1D1 = REF(D1,1);
            R1D1.Name = "R1D1";
            JalveVel.Edge.Scripting.FormulaData R2D1 = REF(D1,2);
            R2D1.Name = "R2D1";
            
            JalveVel.Edge.Scripting.FormulaData D2 = IF(Diff2 >= 1,1,0);
            D2.Name = "D2";
            JalveVel.Edge.Scripting.FormulaData R1D2 = REF(D2,1);
            R1D2.Name = "R1D2";
            JalveVel.Edge.Scripting.FormulaData R2D2 = REF(D2,2);
            R2D2.Name = "R2D2";
            
            JalveVel.Edge.Scripting.FormulaData D3 = IF(Diff3 >= 1,1,0);
            D3.Name = "D3";
            JalveVel.Edge.Scripting.FormulaData R1D3 = REF(D3,1);
            R1D3.Name = "R1D3";
            JalveVel.Edge.Scripting.FormulaData R2D3 = REF(D3,2);
            R2D3.Name = "R2D3";
            
            JalveVel.Edge.Scripting.FormulaData D4 = IF(Diff4 >= 1,1,0);
            D4.Name = "D4";
            JalveVel.Edge.Scripting.FormulaData R1D4 = REF(D4,1);
            R1D4.Name = "R1D4";
            JalveVel.Edge.Scripting.FormulaData R2D4 = REF(D4,2);
            R2D4.Name = "R2D4";
            
            JalveVel.Edge.Scripting.FormulaData D5 = IF(Diff5 >= 1,1,0);
            D5.Name = "D5";
            JalveVel.Edge.Scripting.FormulaData R1D5 = REF(D5,1);
            R1D5.Name = "R1D5";
            JalveVel.Edge.Scripting.FormulaData R2D5 = REF(D5,2);
            R2D5.Name = "R2D5";
            
            JalveVel.Edge.Scripting.FormulaData D6 = IF(Diff6 >= 1,1,0);
            D6.Name = "D6";
            JalveVel.Edge.Scripting.FormulaData R1D6 = REF(D6,1);
            R1D6.Name = "R1D6";
            JalveVel.Edge.Scripting.FormulaData R2D6 = REF(D6,2);
            R2D6.Name = "R2D6";
            
            JalveVel.Edge.Scripting.FormulaData D7 = IF(Diff7 >= 1,1,0);
            D7.Name = "D7";
            JalveVel.Edge.Scripting.FormulaData R1D7 = REF(D7,1);
            R1D7.Name = "R1D7";
            JalveVel.Edge.Scripting.FormulaData R2D7 = REF(D7,2);
            R2D7.Name = "R2D7";
            
            JalveVel.Edge.Scripting.FormulaData D8 = IF(Diff8 >= 1,1,0);
            D8.Name = "D8";
            JalveVel.Edge.Scripting.FormulaData R1D8 = REF(D8,1);
            R1D8.Name = "R1D8";
            JalveVel.Edge.Scripting.FormulaData R2D8 = REF(D8,2);
            R2D8.Name = "R2D8";
            
            JalveVel.Edge.Scripting.FormulaData D9 = IF(Diff9 >= 1,1,0);
            D9.Name = "D9";
            JalveVel.Edge.Scripting.FormulaData R1D9 = REF(D9,1);
            R1D9.Name = "R1D9";
            JalveVel.Edge.Scripting.FormulaData R2D9 = REF(D9,2);
            R2D9.Name = "R2D9";
            
            JalveVel.Edge.Scripting.FormulaData D10 = IF(Diff10 >= 1,1,0);
            D10.Name = "D10";
            JalveVel.Edge.Scripting.FormulaData R1D10 = REF(D10,1);
            R1D10.Name = "R1D10";
            JalveVel.Edge.Scripting.FormulaData R2D10 = REF(D10,2);
            R2D10.Name = "R2D10";
            
            JalveVel.Edge.Scripting.FormulaData D11 = IF(Diff11 >= 1,1,0);
            D11.Name = "D11";
            JalveVel.Edge.Scripting.FormulaData R1D11 = REF(D11,1);
            R1D11.Name = "R1D11";
            JalveVel.Edge.Scripting.FormulaData R2D11 = REF(D11,2);
            R2D11.Name = "R2D11";
            
            JalveVel.Edge.Scripting.FormulaData D12 = IF(Diff12 >= 1,1,0);
            D12.Name = "D12";
            JalveVel.Edge.Scripting.FormulaData R1D12 = REF(D12,1);
            R1D12.Name = "R1D12";
            JalveVel.Edge.Scripting.FormulaData R2D12 = REF(D12,2);
            R2D12.Name = "R2D12";
            
            JalveVel.Edge.Scripting.FormulaData D13 = IF(Diff13 >= 1,1,0);
            D13.Name = "D13";
            JalveVel.Edge.Scripting.FormulaData R1D13 = REF(D13,1);
            R1D13.Name = "R1D13";
            JalveVel.Edge.Scripting.FormulaData R2D13 = REF(D13,2);
            R2D13.Name = "R2D13";
            
            JalveVel.Edge.Scripting.FormulaData D14 = IF(Diff14 >= 1,1,0);
            D14.Name = "D14";
            JalveVel.Edge.Scripting.FormulaData R1D14 = REF(D14,1);
            R1D14.Name = "R1D14";
            JalveVel.Edge.Scripting.FormulaData R2D14 = REF(D14,2);
            R2D14.Name = "R2D14";
            
            // TD is 1 when the averaged ratio is equal to or higher than on the previous bar, and
            // 0 when it fell. For example, 0.98 followed by 1.02 gives 1, and 1.02 followed by
            // 1.02 also gives 1.
            JalveVel.Edge.Scripting.FormulaData TD = IF(TotalDiff >= REF(TotalDiff,1),1,0);
            TD.Name = "TD";
            JalveVel.Edge.Scripting.FormulaData R1TD = REF(TD,1);
            R1TD.Name = "R1TD";
            JalveVel.Edge.Scripting.FormulaData R2TD = REF(TD,2);
            R2TD.Name = "R2TD";
            
            // The flip signal is +1 on the bar where D1 goes from 0 to 1, -1 where it goes from 1
            // to 0, and 0 while it holds. The D1 sequence 0, 1, 1, 0 yields 0, +1, 0, -1 from the
            // second bar on. The & combines both conditions bar by bar. REF(D1,1) here is the same
            // as R1D1.
            JalveVel.Edge.Scripting.FormulaData D1Sig = IF(D1 == 1 & REF(D1,1) == 0,1,IF(D1 == 0 & REF(D1,1) == 1,-1,0));
            D1Sig.Name = "D1Sig";
            
            // Same flip rule as D1Sig, applied to D2. D3Sig through D14Sig below follow the
            // identical pattern.
            JalveVel.Edge.Scripting.FormulaData D2Sig = IF(D2 == 1 & REF(D2,1) == 0,1,IF(D2 == 0 & REF(D2,1) == 1,-1,0));
            D2Sig.Name = "D2Sig";
            
            JalveVel.Edge.Scripting.FormulaData D3Sig = IF(D3 == 1 & REF(D3,1) == 0,1,IF(D3 == 0 & REF(D3,1) == 1,-1,0));
            D3Sig.Name = "D3Sig";
            
            JalveVel.Edge.Scripting.FormulaData D4Sig = IF(D4 == 1 & REF(D4,1) == 0,1,IF(D4 == 0 & REF(D4,1) == 1,-1,0));
            D4Sig.Name = "D4Sig";
            
            JalveVel.Edge.Scripting.FormulaData D5Sig = IF(D5 == 1 & REF(D5,1) == 0,1,IF(D5 == 0 & REF(D5,1) == 1,-1,0));
            D5Sig.Name = "D5Sig";
            
            JalveVel.Edge.Scripting.FormulaData D6Sig = IF(D6 == 1 & REF(D6,1) == 0,1,IF(D6 == 0 & REF(D6,1) == 1,-1,0));
            D6Sig.Name = "D6Sig";
            
            JalveVel.Edge.Scripting.FormulaData D7Sig = IF(D7 == 1 & REF(D7,1) == 0,1,IF(D7 == 0 & REF(D7,1) == 1,-1,0));
            D7Sig.Name = "D7Sig";
            
            JalveVel.Edge.Scripting.FormulaData D8Sig = IF(D8 == 1 & REF(D8,1) == 0,1,IF(D8 == 0 & REF(D8,1) == 1,-1,0));
            D8Sig.Name = "D8Sig";
            
            JalveVel.Edge.Scripting.FormulaData D9Sig = IF(D9 == 1 & REF(D9,1) == 0,1,IF(D9 == 0 & REF(D9,1) == 1,-1,0));
            D9Sig.Name = "D9Sig";
            
            JalveVel.Edge.Scripting.FormulaData D10Sig = IF(D10 == 1 & REF(D10,1) == 0,1,IF(D10 == 0 & REF(D10,1) == 1,-1,0));
            D10Sig.Name = "D10Sig";
            
            JalveVel.Edge.Scripting.FormulaData D11Sig = IF(D11 == 1 & REF(D11,1) == 0,1,IF(D11 == 0 & REF(D11,1) == 1,-1,0));
            D11Sig.Name = "D11Sig";
            
            JalveVel.Edge.Scripting.FormulaData D12Sig = IF(D12 == 1 & REF(D12,1) == 0,1,IF(D12 == 0 & REF(D12,1) == 1,-1,0));
            D12Sig.Name = "D12Sig";
            
            JalveVel.Edge.Scripting.FormulaData D13Sig = IF(D13 == 1 & REF(D13,1) == 0,1,IF(D13 == 0 & REF(D13,1) == 1,-1,0));
            D13Sig.Name = "D13Sig";
            
            JalveVel.Edge.Scripting.FormulaData D14Sig = IF(D14 == 1 & REF(D14,1) == 0,1,IF(D14 == 0 & REF(D14,1) == 1,-1,0));
            D14Sig.Name = "D14Sig";
            
            // The flip rule applied to TD marks the bars where the averaged ratio switches between
            // rising and falling. For example, TD 0, 1 gives +1.
            JalveVel.Edge.Scripting.FormulaData TDSig = IF(TD == 1 & REF(TD,1) == 0,1,IF(TD == 0 & REF(TD,1) == 1,-1,0));
            TDSig.Name = "TDSig";
            
            // Packages 75 series in a fixed order: the 14 ratios and their mean, each state
            // followed by its one- and two-bar lags, the TD triplet, then the 15 flip signals.
            // Inserting or reordering entries shifts the position of every later series in the
            // package.
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] { Diff1, Diff2, Diff3, Diff4, Diff5, Diff6, Diff7, Diff8, Diff9, Diff10, Diff11, Diff12, Diff13, Diff14, TotalDiff, D1, R1D1, R2D1, D2, R1D2, R2D2, D3, R1D3, R2D3, D4, R1D4, R2D4, D5, R1D5, R2D5, D6, R1D6, R2D6, D7, R1D7, R2D7, D8, R1D8, R2D8, D9, R1D9, R2D9, D10, R1D10, R2D10, D11, R1D11, R2D11, D12, R1D12, R2D12, D13, R1D13, R2D13, D14, R1D14, R2D14, TD, R1TD, R2TD, D1Sig, D2Sig, D3Sig, D4Sig, D5Sig, D6Sig, D7Sig, D8Sig, D9Sig, D10Sig, D11Sig, D12Sig, D13Sig, D14Sig, TDSig }, "");
        }
        /// <summary>
        /// The display name is the fixed string "Template", and the description below is empty.
        /// </summary>
        public override string LongName{get { return "Template"; }}
        public override string Description{get { return ""; }}
    }
}
