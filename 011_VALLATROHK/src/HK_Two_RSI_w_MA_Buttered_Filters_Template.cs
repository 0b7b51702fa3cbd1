/*
 * Builds an indicator that, for six independent pairs of settings, compares a shorter-default RSI
 * against a longer-default RSI and compares the close against a 2-pole Butterworth-filtered close.
 * Each pair's two comparisons are combined into a three-state series, and the bar-to-bar change of
 * that state is turned into an event code. Run must set the data provider before anything else,
 * then derives every series from CLOSE in a fixed chain: RSIs and filters, binary conditions,
 * states, lagged states, signals. All 54 series, intermediates included, are returned together in
 * one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_Two_RSI_w_MA_Buttered_Filters_Template : FormulaBase
    {
        /// <summary>
        /// N1 to N6 are the filter lengths for a1 to a6, and each filter feeds one of the Con2 to
        /// Con2F close comparisons.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        /// <summary>
        /// R1 to R12 are RSI lengths used in pairs for RSIA to RSIL: (R1,R2), (R3,R4), (R5,R6),
        /// (R7,R8), (R9,R10) and (R11,R12), so R10 belongs with R9 despite the field order.
        /// </summary>
        public double R1;
        public double R10;
        public double R11;
        public double R12;
        public double R2;
        public double R3;
        public double R4;
        public double R5;
        public double R6;
        public double R7;
        public double R8;
        public double R9;

        public HK_Two_RSI_w_MA_Buttered_Filters_Template()
        {
            // Each AddParam call gives a name matching one field, then a default, minimum and
            // maximum; the filter defaults step by 5 from 5 to 30.
            AddParam("N1", "5", "0", "100", "", FormulaParamType.Normal);
            AddParam("N2", "10", "0", "100", "", FormulaParamType.Normal);
            AddParam("N3", "15", "0", "100", "", FormulaParamType.Normal);
            AddParam("N4", "20", "0", "100", "", FormulaParamType.Normal);
            AddParam("N5", "25", "0", "100", "", FormulaParamType.Normal);
            AddParam("N6", "30", "0", "100", "", FormulaParamType.Normal);
            // With the defaults, each pair's first length is a quarter of its second (5/20, 10/40,
            // 15/60, 20/80, 25/100, 30/120); R6 to R11 are capped at 100, the others at 200.
            AddParam("R1", "5", "0", "200", "", FormulaParamType.Normal);
            AddParam("R10", "100", "0", "100", "", FormulaParamType.Normal);
            AddParam("R11", "30", "0", "100", "", FormulaParamType.Normal);
            AddParam("R12", "120", "0", "200", "", FormulaParamType.Normal);
            AddParam("R2", "20", "0", "200", "", FormulaParamType.Normal);
            AddParam("R3", "10", "0", "200", "", FormulaParamType.Normal);
            AddParam("R4", "40", "0", "200", "", FormulaParamType.Normal);
            AddParam("R5", "15", "0", "200", "", FormulaParamType.Normal);
            AddParam("R6", "60", "0", "100", "", FormulaParamType.Normal);
            AddParam("R7", "20", "0", "100", "", FormulaParamType.Normal);
            AddParam("R8", "80", "0", "100", "", FormulaParamType.Normal);
            AddParam("R9", "25", "0", "100", "", FormulaParamType.Normal);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first because CLOSE and every indicator call below are evaluated against
            // this provider.
            DataProvider = DP;

            var RSIA = RSI(CLOSE, R1);
            RSIA.Name = "RSIA";
            var RSIB = RSI(CLOSE, R2);
            RSIB.Name = "RSIB";
            var RSIC = RSI(CLOSE, R3);
            RSIC.Name = "RSIC";
            var RSID = RSI(CLOSE, R4);
            RSID.Name = "RSID";
            var RSIE = RSI(CLOSE, R5);
            RSIE.Name = "RSIE";
            var RSIF = RSI(CLOSE, R6);
            RSIF.Name = "RSIF";
            var RSIG = RSI(CLOSE, R7);
            RSIG.Name = "RSIG";
            var RSIH = RSI(CLOSE, R8);
            RSIH.Name = "RSIH";
            var RSII = RSI(CLOSE, R9);
            RSII.Name = "RSII";
            var RSIJ = RSI(CLOSE, R10);
            RSIJ.Name = "RSIJ";
            var RSIK = RSI(CLOSE, R11);
            RSIK.Name = "RSIK";
            var RSIL = RSI(CLOSE, R12);
            RSIL.Name = "RSIL";
            var a1 = BUTTERWORTHFILTER_2POLE(CLOSE, N1);
            a1.Name = "A1";
            var a2 = BUTTERWORTHFILTER_2POLE(CLOSE, N2);
            a2.Name = "A2";
            var a3 = BUTTERWORTHFILTER_2POLE(CLOSE, N3);
            a3.Name = "A3";
            var a4 = BUTTERWORTHFILTER_2POLE(CLOSE, N4);
            a4.Name = "A4";
            var a5 = BUTTERWORTHFILTER_2POLE(CLOSE, N5);
            a5.Name = "A5";
            var a6 = BUTTERWORTHFILTER_2POLE(CLOSE, N6);
            a6.Name = "A6";
            // Con1 is 1 when RSIA is at or above RSIB, so a tie counts as 1; the other Con1x lines
            // repeat this for the later RSI pairs.
            var Con1 = IF(RSIA >= RSIB, 1, 0);
            Con1.Name = "Con1";
            // Con2 is 1 when the close is at or above the filtered close, and ties again give 1.
            var Con2 = IF(CLOSE >= a1, 1, 0);
            Con2.Name = "Con2";
            var Con1B = IF(RSIC >= RSID, 1, 0);
            Con1B.Name = "Con1B";
            var Con2B = IF(CLOSE >= a2, 1, 0);
            Con2B.Name = "Con2B";
            var Con1C = IF(RSIE >= RSIF, 1, 0);
            Con1C.Name = "Con1C";
            var Con2C = IF(CLOSE >= a3, 1, 0);
            Con2C.Name = "Con2C";
            var Con1D = IF(RSIG >= RSIH, 1, 0);
            Con1D.Name = "Con1D";
            var Con2D = IF(CLOSE >= a4, 1, 0);
            Con2D.Name = "Con2D";
            var Con1E = IF(RSII >= RSIJ, 1, 0);
            Con1E.Name = "Con1E";
            var Con2E = IF(CLOSE >= a5, 1, 0);
            Con2E.Name = "Con2E";
            var Con1F = IF(RSIK >= RSIL, 1, 0);
            Con1F.Name = "Con1F";
            var Con2F = IF(CLOSE >= a6, 1, 0);
            Con2F.Name = "Con2F";
            // s1 is 1 when both conditions hold, -1 when neither holds and 0 when they disagree;
            // for example RSIA 55 over RSIB 50 gives Con1 = 1, a close of 99 under a1 = 100 gives
            // Con2 = 0, so s1 = 0.
            var s1 = IF(Con1 == 1 & Con2 == 1, 1, IF(Con1 == 0 & Con2 == 0, -1, 0));
            s1.Name = "S1";
            var s2 = IF(Con1B == 1 & Con2B == 1, 1, IF(Con1B == 0 & Con2B == 0, -1, 0));
            s2.Name = "S2";
            var s3 = IF(Con1C == 1 & Con2C == 1, 1, IF(Con1C == 0 & Con2C == 0, -1, 0));
            s3.Name = "S3";
            var s4 = IF(Con1D == 1 & Con2D == 1, 1, IF(Con1D == 0 & Con2D == 0, -1, 0));
            s4.Name = "S4";
            var s5 = IF(Con1E == 1 & Con2E == 1, 1, IF(Con1E == 0 & Con2E == 0, -1, 0));
            s5.Name = "S5";
            var s6 = IF(Con1F == 1 & Con2F == 1, 1, IF(Con1F == 0 & Con2F == 0, -1, 0));
            s6.Name = "S6";
            // R2S1 and R1S1 are s1 shifted back two bars and one bar, and they are only exported;
            // the signal expressions below call REF(s1, 1) themselves instead of using R1S1.
            var R2S1 = REF(s1, 2);
            R2S1.Name = "R2S1";
            var R1S1 = REF(s1, 1);
            R1S1.Name = "R1S1";
            var R2S2 = REF(s2, 2);
            R2S2.Name = "R2S2";
            var R1S2 = REF(s2, 1);
            R1S2.Name = "R1S2";
            var R2S3 = REF(s3, 2);
            R2S3.Name = "R2S3";
            var R1S3 = REF(s3, 1);
            R1S3.Name = "R1S3";
            var R2S4 = REF(s4, 2);
            R2S4.Name = "R2S4";
            var R1S4 = REF(s4, 1);
            R1S4.Name = "R1S4";
            var R2S5 = REF(s5, 2);
            R2S5.Name = "R2S5";
            var R1S5 = REF(s5, 1);
            R1S5.Name = "R1S5";
            var R2S6 = REF(s6, 2);
            R2S6.Name = "R2S6";
            var R1S6 = REF(s6, 1);
            R1S6.Name = "R1S6";
            // Branches are tested in order: 2 when s1 becomes 1 from any other state, -2 when it
            // becomes -1, 1 when it drops from 1 to 0, -1 when it drops from -1 to 0, and 0
            // otherwise, including a state that stays unchanged; for example a previous -1
            // followed by 1 gives 2, and a previous 1 followed by 0 gives 1.
            var Signal1 = IF(s1 == 1 & NOT(REF(s1, 1) == 1), 2, IF(s1 == -1 & NOT(REF(s1, 1) == -1), -2, IF(s1 == 0 & REF(s1, 1) == 1, 1, IF(s1 == 0 & REF(s1, 1) == -1, -1, 0))));
            Signal1.Name = "Signal1";
            var Signal2 = IF(s2 == 1 & NOT(REF(s2, 1) == 1), 2, IF(s2 == -1 & NOT(REF(s2, 1) == -1), -2, IF(s2 == 0 & REF(s2, 1) == 1, 1, IF(s2 == 0 & REF(s2, 1) == -1, -1, 0))));
            Signal2.Name = "Signal2";
            var Signal3 = IF(s3 == 1 & NOT(REF(s3, 1) == 1), 2, IF(s3 == -1 & NOT(REF(s3, 1) == -1), -2, IF(s3 == 0 & REF(s3, 1) == 1, 1, IF(s3 == 0 & REF(s3, 1) == -1, -1, 0))));
            Signal3.Name = "Signal3";
            var Signal4 = IF(s4 == 1 & NOT(REF(s4, 1) == 1), 2, IF(s4 == -1 & NOT(REF(s4, 1) == -1), -2, IF(s4 == 0 & REF(s4, 1) == 1, 1, IF(s4 == 0 & REF(s4, 1) == -1, -1, 0))));
            Signal4.Name = "Signal4";
            var Signal5 = IF(s5 == 1 & NOT(REF(s5, 1) == 1), 2, IF(s5 == -1 & NOT(REF(s5, 1) == -1), -2, IF(s5 == 0 & REF(s5, 1) == 1, 1, IF(s5 == 0 & REF(s5, 1) == -1, -1, 0))));
            Signal5.Name = "Signal5";
            var Signal6 = IF(s6 == 1 & NOT(REF(s6, 1) == 1), 2, IF(s6 == -1 & NOT(REF(s6, 1) == -1), -2, IF(s6 == 0 & REF(s6, 1) == 1, 1, IF(s6 == 0 & REF(s6, 1) == -1, -1, 0))));
            Signal6.Name = "Signal6";

            // Every intermediate series goes into the package next to the six signals, so each one
            // can be read by the name set above.
            return new FormulaPackage(new[]
            {
                RSIA, RSIB, RSIC, RSID, RSIE, RSIF, RSIG, RSIH, RSII, RSIJ, RSIK, RSIL, a1, a2, a3, a4, a5, a6,
                Con1, Con2, Con1B, Con2B, Con1C, Con2C, Con1D, Con2D, Con1E, Con2E, Con1F, Con2F,
                s1, s2, s3, s4, s5, s6, R2S1, R1S1, R2S2, R1S2, R2S3, R1S3, R2S4, R1S4, R2S5, R1S5, R2S6, R1S6,
                Signal1, Signal2, Signal3, Signal4, Signal5, Signal6
            }, "");
        }

        /// <summary>
        /// The display name stays fixed whatever the parameter values are, and the description is
        /// empty.
        /// </summary>
        public override string LongName => "Template";

        public override string Description => "";
    }
}
