/*
 * Scores the trend of a momentum series across twenty smoothing lengths and returns the result as
 * chart series. Run first builds one momentum value per bar from price and volume. It then turns
 * the sign of that value's EMA over 4, 8, … 80 bars into twenty 0/1 flags. From those flags it
 * derives a 0–50 score, a 3-bar average of the score, a turn signal for each flag and copies of
 * each flag lagged one and two bars. All of these go into a single package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_Weltara_4_Thru_80_Template : FormulaBase {

        public HK_Oracle_Bands_20_Weltara_4_Thru_80_Template() {
        }

        /// <summary>
        /// Every result is built as a whole-series expression over the bars the provider supplies,
        /// and each Name set below labels the series under that name in the output.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {

            // Stored before any expression below is built, because DP is the only input and the H,
            // L, C and V series used afterwards come from no other argument.
            this.DataProvider = DP;

            // Momentum per bar: the close change divided by the two-bar high-low range, times the
            // mean volume of this bar and the previous one. If the two-bar high equals the two-bar
            // low the divisor is zero, and A is taken as 0.
            var HHLL = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, ((C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2))) * (V + REF(V, 1)) / 2d);
            // The momentum series is labelled A but is not in the returned package; only the flags
            // and values derived from it are.
            HHLL.Name = "A";
            
            // A1 is 1 when the 4-bar EMA of the momentum is zero or above, and 0 otherwise. Each
            // following flag uses a span 4 bars longer, so flag An uses 4×n bars; for example A5
            // uses 20 and A20 uses 80.
            var A1 = IF( EMA(HHLL, 4) >= 0, 1, 0);
            A1.Name = "A1";
            var A2 = IF( EMA(HHLL, 8) >= 0, 1, 0);
            A2.Name = "A2";
            var A3 = IF( EMA(HHLL, 12) >= 0, 1, 0);
            A3.Name = "A3";
            var A4 = IF( EMA(HHLL, 16) >= 0, 1, 0);
            A4.Name = "A4";
            var A5 = IF( EMA(HHLL, 20) >= 0, 1, 0);
            A5.Name = "A5";
            var A6 = IF( EMA(HHLL, 24) >= 0, 1, 0);
            A6.Name = "A6";
            var A7 = IF( EMA(HHLL, 28) >= 0, 1, 0);
            A7.Name = "A7";
            var A8 = IF( EMA(HHLL, 32) >= 0, 1, 0);
            A8.Name = "A8";
            var A9 = IF( EMA(HHLL, 36) >= 0, 1, 0);
            A9.Name = "A9";
            var A10 = IF( EMA(HHLL, 40) >= 0, 1, 0);
            A10.Name = "A10";
            var A11 = IF( EMA(HHLL, 44) >= 0, 1, 0);
            A11.Name = "A11";
            var A12 = IF( EMA(HHLL, 48) >= 0, 1, 0);
            A12.Name = "A12";
            var A13 = IF( EMA(HHLL, 52) >= 0, 1, 0);
            A13.Name = "A13";
            var A14 = IF( EMA(HHLL, 56) >= 0, 1, 0);
            A14.Name = "A14";
            var A15 = IF( EMA(HHLL, 60) >= 0, 1, 0);
            A15.Name = "A15";
            var A16 = IF( EMA(HHLL, 64) >= 0, 1, 0);
            A16.Name = "A16";
            var A17 = IF( EMA(HHLL, 68) >= 0, 1, 0);
            A17.Name = "A17";
            var A18 = IF( EMA(HHLL, 72) >= 0, 1, 0);
            A18.Name = "A18";
            var A19 = IF( EMA(HHLL, 76) >= 0, 1, 0);
            A19.Name = "A19";
            var A20 = IF( EMA(HHLL, 80) >= 0, 1, 0);
            A20.Name = "A20";
                        

            // Counts how many of the twenty EMAs are at or above zero and scales the count by 2.5,
            // so the score runs from 0 (none) to 50 (all). For example, if 12 flags are 1, Total
            // is 12 × 2.5 = 30.
            var Total = ((A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20) * 2.5d);
            Total.Name = "Total";
            // Sets the drawing attributes for the score line, using the same attribute string
            // format as the red average line below.
            Total.SetAttrs("Width2,ColorBlack");
            // Smooths the score with a 3-bar moving average. Scores of 30, 32.5 and 35 on three
            // bars in a row give TotalA = 97.5 / 3 = 32.5 on the last of them.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            
            // The signal is +1 on the bar where A1 changes from 0 to 1 and −1 where it changes
            // from 1 to 0. It is 0 while A1 keeps its value, so A1 = 0, 1, 1, 0 gives signals of
            // 1, 0, −1 on the last three bars.
            var A1Sig = IF( A1 == 1 & REF(A1, 1) == 0, 1, IF( A1 == 0 & REF(A1, 1) == 1, -1, 0 ));
            A1Sig.Name = "A1Sig";
            // The same transition rule as A1Sig, applied to each of the longer-span flags in turn.
            var A2Sig = IF( A2 == 1 & REF(A2, 1) == 0, 1, IF( A2 == 0 & REF(A2, 1) == 1, -1, 0 ));
            A2Sig.Name = "A2Sig";
            var A3Sig = IF( A3 == 1 & REF(A3, 1) == 0, 1, IF( A3 == 0 & REF(A3, 1) == 1, -1, 0 ));
            A3Sig.Name = "A3Sig";
            var A4Sig = IF( A4 == 1 & REF(A4, 1) == 0, 1, IF( A4 == 0 & REF(A4, 1) == 1, -1, 0 ));
            A4Sig.Name = "A4Sig";
            var A5Sig = IF( A5 == 1 & REF(A5, 1) == 0, 1, IF( A5 == 0 & REF(A5, 1) == 1, -1, 0 ));
            A5Sig.Name = "A5Sig";
            var A6Sig = IF( A6 == 1 & REF(A6, 1) == 0, 1, IF( A6 == 0 & REF(A6, 1) == 1, -1, 0 ));
            A6Sig.Name = "A6Sig";
            var A7Sig = IF( A7 == 1 & REF(A7, 1) == 0, 1, IF( A7 == 0 & REF(A7, 1) == 1, -1, 0 ));
            A7Sig.Name = "A7Sig";
            var A8Sig = IF( A8 == 1 & REF(A8, 1) == 0, 1, IF( A8 == 0 & REF(A8, 1) == 1, -1, 0 ));
            A8Sig.Name = "A8Sig";
            var A9Sig = IF( A9 == 1 & REF(A9, 1) == 0, 1, IF( A9 == 0 & REF(A9, 1) == 1, -1, 0 ));
            A9Sig.Name = "A9Sig";
            var A10Sig = IF( A10 == 1 & REF(A10, 1) == 0, 1, IF( A10 == 0 & REF(A10, 1) == 1, -1, 0 ));
            A10Sig.Name = "A10Sig";
            var A11Sig = IF( A11 == 1 & REF(A11, 1) == 0, 1, IF( A11 == 0 & REF(A11, 1) == 1, -1, 0 ));
            A11Sig.Name = "A11Sig";
            var A12Sig = IF( A12 == 1 & REF(A12, 1) == 0, 1, IF( A12 == 0 & REF(A12, 1) == 1, -1, 0 ));
            A12Sig.Name = "A12Sig";
            var A13Sig = IF( A13 == 1 & REF(A13, 1) == 0, 1, IF( A13 == 0 & REF(A13, 1) == 1, -1, 0 ));
            A13Sig.Name = "A13Sig";
            var A14Sig = IF( A14 == 1 & REF(A14, 1) == 0, 1, IF( A14 == 0 & REF(A14, 1) == 1, -1, 0 ));
            A14Sig.Name = "A14Sig";
            var A15Sig = IF( A15 == 1 & REF(A15, 1) == 0, 1, IF( A15 == 0 & REF(A15, 1) == 1, -1, 0 ));
            A15Sig.Name = "A15Sig";
            var A16Sig = IF( A16 == 1 & REF(A16, 1) == 0, 1, IF( A16 == 0 & REF(A16, 1) == 1, -1, 0 ));
            A16Sig.Name = "A16Sig";
            var A17Sig = IF( A17 == 1 & REF(A17, 1) == 0, 1, IF( A17 == 0 & REF(A17, 1) == 1, -1, 0 ));
            A17Sig.Name = "A17Sig";
            var A18Sig = IF( A18 == 1 & REF(A18, 1) == 0, 1, IF( A18 == 0 & REF(A18, 1) == 1, -1, 0 ));
            A18Sig.Name = "A18Sig";
            var A19Sig = IF( A19 == 1 & REF(A19, 1) == 0, 1, IF( A19 == 0 & REF(A19, 1) == 1, -1, 0 ));
            A19Sig.Name = "A19Sig";
            var A20Sig = IF( A20 == 1 & REF(A20, 1) == 0, 1, IF( A20 == 0 & REF(A20, 1) == 1, -1, 0 ));
            A20Sig.Name = "A20Sig";
            

            // Each flag is copied one bar back (R1) and two bars back (R2), so the package carries
            // a flag's current and two prior values side by side. If A1 is 0, 1, 1 on bars t−2,
            // t−1 and t, then at bar t R1A1 is 1 and R2A1 is 0.
            var R1A1 = REF(A1, 1);
            R1A1.Name = "R1A1";
            // The two-bar copies follow the same pattern as R1A1, and every flag from A1 to A20
            // gets both an R1 and an R2 series.
            var R2A1 = REF(A1, 2);
            R2A1.Name = "R2A1";
            var R1A2 = REF(A2, 1);
            R1A2.Name = "R1A2";
            var R2A2 = REF(A2, 2);
            R2A2.Name = "R2A2";
            var R1A3 = REF(A3, 1);
            R1A3.Name = "R1A3";
            var R2A3 = REF(A3, 2);
            R2A3.Name = "R2A3";
            var R1A4 = REF(A4, 1);
            R1A4.Name = "R1A4";
            var R2A4 = REF(A4, 2);
            R2A4.Name = "R2A4";
            var R1A5 = REF(A5, 1);
            R1A5.Name = "R1A5";
            var R2A5 = REF(A5, 2);
            R2A5.Name = "R2A5";
            var R1A6 = REF(A6, 1);
            R1A6.Name = "R1A6";
            var R2A6 = REF(A6, 2);
            R2A6.Name = "R2A6";
            var R1A7 = REF(A7, 1);
            R1A7.Name = "R1A7";
            var R2A7 = REF(A7, 2);
            R2A7.Name = "R2A7";
            var R1A8 = REF(A8, 1);
            R1A8.Name = "R1A8";
            var R2A8 = REF(A8, 2);
            R2A8.Name = "R2A8";
            var R1A9 = REF(A9, 1);
            R1A9.Name = "R1A9";
            var R2A9 = REF(A9, 2);
            R2A9.Name = "R2A9";
            var R1A10 = REF(A10, 1);
            R1A10.Name = "R1A10";
            var R2A10 = REF(A10, 2);
            R2A10.Name = "R2A10";
            var R1A11 = REF(A11, 1);
            R1A11.Name = "R1A11";
            var R2A11 = REF(A11, 2);
            R2A11.Name = "R2A11";
            var R1A12 = REF(A12, 1);
            R1A12.Name = "R1A12";
            var R2A12 = REF(A12, 2);
            R2A12.Name = "R2A12";
            var R1A13 = REF(A13, 1);
            R1A13.Name = "R1A13";
            var R2A13 = REF(A13, 2);
            R2A13.Name = "R2A13";
            var R1A14 = REF(A14, 1);
            R1A14.Name = "R1A14";
            var R2A14 = REF(A14, 2);
            R2A14.Name = "R2A14";
            var R1A15 = REF(A15, 1);
            R1A15.Name = "R1A15";
            var R2A15 = REF(A15, 2);
            R2A15.Name = "R2A15";
            var R1A16 = REF(A16, 1);
            R1A16.Name = "R1A16";
            var R2A16 = REF(A16, 2);
            R2A16.Name = "R2A16";
            var R1A17 = REF(A17, 1);
            R1A17.Name = "R1A17";
            var R2A17 = REF(A17, 2);
            R2A17.Name = "R2A17";
            var R1A18 = REF(A18, 1);
            R1A18.Name = "R1A18";
            var R2A18 = REF(A18, 2);
            R2A18.Name = "R2A18";
            var R1A19 = REF(A19, 1);
            R1A19.Name = "R1A19";
            var R2A19 = REF(A19, 2);
            R2A19.Name = "R2A19";
            var R1A20 = REF(A20, 1);
            R1A20.Name = "R1A20";
            var R2A20 = REF(A20, 2);
            R2A20.Name = "R2A20";
            
            // The package holds 82 series in this order: the twenty flags, Total, TotalA, the
            // twenty signals, then an R1, R2 pair for each flag. Reordering or adding an entry
            // shifts the position of every series after it.
            return new FormulaPackage(new FormulaData[] {
                A1,A2,A3,A4,A5,A6,A7,A8,A9,A10,A11,A12,A13,A14,A15,A16,A17,A18,A19,A20,Total,TotalA,A1Sig,A2Sig,A3Sig,A4Sig,A5Sig,A6Sig,A7Sig,A8Sig,A9Sig,A10Sig,A11Sig,A12Sig,A13Sig,A14Sig,A15Sig,A16Sig,A17Sig,A18Sig,A19Sig,A20Sig,
                R1A1,R2A1,R1A2,R2A2,R1A3,R2A3,R1A4,R2A4,R1A5,R2A5,R1A6,R2A6,R1A7,R2A7,R1A8,R2A8,R1A9,R2A9,R1A10,R2A10,R1A11,R2A11,R1A12,R2A12,R1A13,R2A13,R1A14,R2A14,R1A15,R2A15,R1A16,R2A16,R1A17,R2A17,R1A18,R2A18,R1A19,R2A19,R1A20,R2A20
            }, "");
        }

        /// <summary>
        /// Returns a fixed display name for this formula.
        /// </summary>
        public override string LongName {
            get {
                return "Template";
            }
        }

        public override string Description {
            get {
                return "";
            }
        }
    }
}
