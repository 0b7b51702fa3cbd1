/*
 * Builds five sets of Bollinger-style bands over periods 20, 30, 40, 50 and 60 from a
 * one-bar-lagged typical price, and for each set outputs the close's position within the
 * two-deviation band, its bar-to-bar change, and a signed code for which band line the close
 * crossed. Each block follows the same steps and depends only on Src and the close, so the blocks
 * are independent of one another. The band lines themselves are intermediates and are not part of
 * the returned package.
 */
namespace VALLATRO.HK {
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_CX_Bollinger_Bands_Template : JalveVel.Edge.Scripting.FormulaBase {
        public HK_CX_Bollinger_Bands_Template() { }
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
            this.DataProvider = DP;

            // Typical price (high+low+close)/3, wrapped in SMA with length 1 and then shifted back
            // one bar by REF, so bands at bar t are built only from prices up to t-1.
            JalveVel.Edge.Scripting.FormulaData Src = REF(SMA((this.HIGH + this.LOW + CLOSE) / 3, 1), 1);
            Src.Name = "Src";
            JalveVel.Edge.Scripting.FormulaData BBMID2 = MA(Src, 20);
            BBMID2.Name = "BBMID2";
            // Upper and lower lines sit at 1 and 2 population deviations of Src from the 20-bar
            // mean; with mean 100 and STDP 5 they are 90, 95, 100, 105 and 110.
            JalveVel.Edge.Scripting.FormulaData BBUPPER2_2 = MA(Src, 20) + 2 * STDP(Src, 20);
            BBUPPER2_2.Name = "BBUPPER2_2";
            JalveVel.Edge.Scripting.FormulaData BBLOWER2_2 = MA(Src, 20) - 2 * STDP(Src, 20);
            BBLOWER2_2.Name = "BBLOWER2_2";
            JalveVel.Edge.Scripting.FormulaData BBUPPER2_1 = MA(Src, 20) + 1 * STDP(Src, 20);
            BBUPPER2_1.Name = "BBUPPER2_1";
            JalveVel.Edge.Scripting.FormulaData BBLOWER2_1 = MA(Src, 20) - 1 * STDP(Src, 20);
            BBLOWER2_1.Name = "BBLOWER2_1";
            // Position of C inside the two-deviation band: 0 at the lower line, 0.5 at the mean, 1
            // at the upper, below 0 or above 1 outside; with the lines above and C=95, (95-90)/20
            // = 0.25. The denominator is 4*STDP, which is zero whenever Src is constant over the
            // window.
            JalveVel.Edge.Scripting.FormulaData PB2 = (C - BBLOWER2_2) / (BBUPPER2_2 - BBLOWER2_2);
            PB2.Name = "PB2";
            // One-bar change of that position; positive when the close moved up relative to the
            // band.
            JalveVel.Edge.Scripting.FormulaData PB2_1DC = PB2 - REF(PB2, 1);
            PB2_1DC.Name = "PB2_1DC";
            // The first matching test wins, upward crosses before downward, lowest line first.
            // Upward crosses give 1 (lower 2-dev) through 5 (upper 2-dev); downward give -5 (lower
            // 2-dev) through -1 (upper 2-dev), so the magnitudes run the opposite way on the two
            // sides; 0 means no crossing. A close jumping from 88 to 102 across lines at 90, 95
            // and 100 yields 1, since the lowest crossed line is tested first.
            JalveVel.Edge.Scripting.FormulaData CXBB2 = IF(CROSSABOVE(CLOSE, BBLOWER2_2), 1, (IF(CROSSABOVE(CLOSE, BBLOWER2_1), 2, (IF(CROSSABOVE(CLOSE, BBMID2), 3, (IF(CROSSABOVE(CLOSE, BBUPPER2_1), 4, (IF(CROSSABOVE(CLOSE, BBUPPER2_2), 5, (IF(CROSSBELOW(CLOSE, BBLOWER2_2), -5, (IF(CROSSBELOW(CLOSE, BBLOWER2_1), -4, (IF(CROSSBELOW(CLOSE, BBMID2), -3, (IF(CROSSBELOW(CLOSE, BBUPPER2_1), -2, (IF(CROSSBELOW(CLOSE, BBUPPER2_2), -1, 0)))))))))))))))))));
            CXBB2.Name = "CXBB2";

            // Same construction with a 30-bar window; only the period changes.
            JalveVel.Edge.Scripting.FormulaData BBMID3 = MA(Src, 30);
            BBMID3.Name = "BBMID3";
            JalveVel.Edge.Scripting.FormulaData BBUPPER3_2 = MA(Src, 30) + 2 * STDP(Src, 30);
            BBUPPER3_2.Name = "BBUPPER3_2";
            JalveVel.Edge.Scripting.FormulaData BBLOWER3_2 = MA(Src, 30) - 2 * STDP(Src, 30);
            BBLOWER3_2.Name = "BBLOWER3_2";
            JalveVel.Edge.Scripting.FormulaData BBUPPER3_1 = MA(Src, 30) + 1 * STDP(Src, 30);
            BBUPPER3_1.Name = "BBUPPER3_1";
            JalveVel.Edge.Scripting.FormulaData BBLOWER3_1 = MA(Src, 30) - 1 * STDP(Src, 30);
            BBLOWER3_1.Name = "BBLOWER3_1";
            JalveVel.Edge.Scripting.FormulaData PB3 = (C - BBLOWER3_2) / (BBUPPER3_2 - BBLOWER3_2);
            PB3.Name = "PB3";
            JalveVel.Edge.Scripting.FormulaData PB3_1DC = PB3 - REF(PB3, 1);
            PB3_1DC.Name = "PB3_1DC";
            JalveVel.Edge.Scripting.FormulaData CXBB3 = IF(CROSSABOVE(CLOSE, BBLOWER3_2), 1, (IF(CROSSABOVE(CLOSE, BBLOWER3_1), 2, (IF(CROSSABOVE(CLOSE, BBMID3), 3, (IF(CROSSABOVE(CLOSE, BBUPPER3_1), 4, (IF(CROSSABOVE(CLOSE, BBUPPER3_2), 5, (IF(CROSSBELOW(CLOSE, BBLOWER3_2), -5, (IF(CROSSBELOW(CLOSE, BBLOWER3_1), -4, (IF(CROSSBELOW(CLOSE, BBMID3), -3, (IF(CROSSBELOW(CLOSE, BBUPPER3_1), -2, (IF(CROSSBELOW(CLOSE, BBUPPER3_2), -1, 0)))))))))))))))))));
            CXBB3.Name = "CXBB3";

            // Same construction with a 40-bar window.
            JalveVel.Edge.Scripting.FormulaData BBMID4 = MA(Src, 40);
            BBMID4.Name = "BBMID4";
            JalveVel.Edge.Scripting.FormulaData BBUPPER4_2 = MA(Src, 40) + 2 * STDP(Src, 40);
            BBUPPER4_2.Name = "BBUPPER4_2";
            JalveVel.Edge.Scripting.FormulaData BBLOWER4_2 = MA(Src, 40) - 2 * STDP(Src, 40);
            BBLOWER4_2.Name = "BBLOWER4_2";
            JalveVel.Edge.Scripting.FormulaData BBUPPER4_1 = MA(Src, 40) + 1 * STDP(Src, 40);
            BBUPPER4_1.Name = "BBUPPER4_1";
            JalveVel.Edge.Scripting.FormulaData BBLOWER4_1 = MA(Src, 40) - 1 * STDP(Src, 40);
            BBLOWER4_1.Name = "BBLOWER4_1";
            JalveVel.Edge.Scripting.FormulaData PB4 = (C - BBLOWER4_2) / (BBUPPER4_2 - BBLOWER4_2);
            PB4.Name = "PB4";
            JalveVel.Edge.Scripting.FormulaData PB4_1DC = PB4 - REF(PB4, 1);
            PB4_1DC.Name = "PB4_1DC";
            JalveVel.Edge.Scripting.FormulaData CXBB4 = IF(CROSSABOVE(CLOSE, BBLOWER4_2), 1, (IF(CROSSABOVE(CLOSE, BBLOWER4_1), 2, (IF(CROSSABOVE(CLOSE, BBMID4), 3, (IF(CROSSABOVE(CLOSE, BBUPPER4_1), 4, (IF(CROSSABOVE(CLOSE, BBUPPER4_2), 5, (IF(CROSSBELOW(CLOSE, BBLOWER4_2), -5, (IF(CROSSBELOW(CLOSE, BBLOWER4_1), -4, (IF(CROSSBELOW(CLOSE, BBMID4), -3, (IF(CROSSBELOW(CLOSE, BBUPPER4_1), -2, (IF(CROSSBELOW(CLOSE, BBUPPER4_2), -1, 0)))))))))))))))))));
            CXBB4.Name = "CXBB4";

            // Same construction with a 50-bar window.
            JalveVel.Edge.Scripting.FormulaData BBMID5 = MA(Src, 50);
            BBMID5.Name = "BBMID5";
            JalveVel.Edge.Scripting.FormulaData BBUPPER5_2 = MA(Src, 50) + 2 * STDP(Src, 50);
            BBUPPER5_2.Name = "BBUPPER5_2";
            JalveVel.Edge.Scripting.FormulaData BBLOWER5_2 = MA(Src, 50) - 2 * STDP(Src, 50);
            BBLOWER5_2.Name = "BBLOWER5_2";
            JalveVel.Edge.Scripting.FormulaData BBUPPER5_1 = MA(Src, 50) + 1 * STDP(Src, 50);
            BBUPPER5_1.Name = "BBUPPER5_1";
            JalveVel.Edge.Scripting.FormulaData BBLOWER5_1 = MA(Src, 50) - 1 * STDP(Src, 50);
            BBLOWER5_1.Name = "BBLOWER5_1";
            JalveVel.Edge.Scripting.FormulaData PB5 = (C - BBLOWER5_2) / (BBUPPER5_2 - BBLOWER5_2);
            PB5.Name = "PB5";
            JalveVel.Edge.Scripting.FormulaData PB5_1DC = PB5 - REF(PB5, 1);
            PB5_1DC.Name = "PB5_1DC";
            JalveVel.Edge.Scripting.FormulaData CXBB5 = IF(CROSSABOVE(CLOSE, BBLOWER5_2), 1, (IF(CROSSABOVE(CLOSE, BBLOWER5_1), 2, (IF(CROSSABOVE(CLOSE, BBMID5), 3, (IF(CROSSABOVE(CLOSE, BBUPPER5_1), 4, (IF(CROSSABOVE(CLOSE, BBUPPER5_2), 5, (IF(CROSSBELOW(CLOSE, BBLOWER5_2), -5, (IF(CROSSBELOW(CLOSE, BBLOWER5_1), -4, (IF(CROSSBELOW(CLOSE, BBMID5), -3, (IF(CROSSBELOW(CLOSE, BBUPPER5_1), -2, (IF(CROSSBELOW(CLOSE, BBUPPER5_2), -1, 0)))))))))))))))))));
            CXBB5.Name = "CXBB5";

            // Same construction with a 60-bar window, the last of the five sets.
            JalveVel.Edge.Scripting.FormulaData BBMID6 = MA(Src, 60);
            BBMID6.Name = "BBMID6";
            JalveVel.Edge.Scripting.FormulaData BBUPPER6_2 = MA(Src, 60) + 2 * STDP(Src, 60);
            BBUPPER6_2.Name = "BBUPPER6_2";
            JalveVel.Edge.Scripting.FormulaData BBLOWER6_2 = MA(Src, 60) - 2 * STDP(Src, 60);
            BBLOWER6_2.Name = "BBLOWER6_2";
            JalveVel.Edge.Scripting.FormulaData BBUPPER6_1 = MA(Src, 60) + 1 * STDP(Src, 60);
            BBUPPER6_1.Name = "BBUPPER6_1";
            JalveVel.Edge.Scripting.FormulaData BBLOWER6_1 = MA(Src, 60) - 1 * STDP(Src, 60);
            BBLOWER6_1.Name = "BBLOWER6_1";
            JalveVel.Edge.Scripting.FormulaData PB6 = (C - BBLOWER6_2) / (BBUPPER6_2 - BBLOWER6_2);
            PB6.Name = "PB6";
            JalveVel.Edge.Scripting.FormulaData PB6_1DC = PB6 - REF(PB6, 1);
            PB6_1DC.Name = "PB6_1DC";
            JalveVel.Edge.Scripting.FormulaData CXBB6 = IF(CROSSABOVE(CLOSE, BBLOWER6_2), 1, (IF(CROSSABOVE(CLOSE, BBLOWER6_1), 2, (IF(CROSSABOVE(CLOSE, BBMID6), 3, (IF(CROSSABOVE(CLOSE, BBUPPER6_1), 4, (IF(CROSSABOVE(CLOSE, BBUPPER6_2), 5, (IF(CROSSBELOW(CLOSE, BBLOWER6_2), -5, (IF(CROSSBELOW(CLOSE, BBLOWER6_1), -4, (IF(CROSSBELOW(CLOSE, BBMID6), -3, (IF(CROSSBELOW(CLOSE, BBUPPER6_1), -2, (IF(CROSSBELOW(CLOSE, BBUPPER6_2), -1, 0)))))))))))))))))));
            CXBB6.Name = "CXBB6";

            // For each period the package holds position, its change and crossing code in that
            // order, fifteen series in total.
            return new JalveVel.Edge.Scripting.FormulaPackage(new[] { PB2, PB2_1DC, CXBB2, PB3, PB3_1DC, CXBB3, PB4, PB4_1DC, CXBB4, PB5, PB5_1DC, CXBB5, PB6, PB6_1DC, CXBB6 }, "");
        }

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
