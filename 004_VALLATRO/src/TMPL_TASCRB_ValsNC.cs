/*
 * Rates how often bars straddle or clear the SL series from FML("SwingLine()") over seven lookback
 * lengths, N1 to N7. A bar is NOISE when H is above SL and L is below it, and CLEAR when L is
 * above SL or H is below it; a bar with H or L exactly at SL is neither. COUNT of each flag over a
 * length is divided by that length, and the resulting shares are returned in pairs for each
 * length, noise first and then clear.
 */
using JalveVel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO
{
    // noise and clear based on TASC magazine
    [UserCategory("Template Vals")]
    public class TMPL_TASCRB_ValsNC : FormulaBase
    {

        /// <summary>
        /// Each length sets both the COUNT window and the divisor of its own two shares.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public double N5;

        public double N6;

        public double N7;


        /// <summary>
        /// The defaults are 5, 10, 20, 50, 100, 200 and 252 bars, each with a lower bound of 1 and
        /// an upper bound of 10000.
        /// </summary>
        public TMPL_TASCRB_ValsNC()
        {

            AddParam("N1", "5", "1", "10000", "", FormulaParamType.Integer);
            AddParam("N2", "10", "1", "10000", "", FormulaParamType.Integer);
            AddParam("N3", "20", "1", "10000", "", FormulaParamType.Integer);
            AddParam("N4", "50", "1", "10000", "", FormulaParamType.Integer);
            AddParam("N5", "100", "1", "10000", "", FormulaParamType.Integer);
            AddParam("N6", "200", "1", "10000", "", FormulaParamType.Integer);
            AddParam("N7", "252", "1", "10000", "", FormulaParamType.Integer);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            /********* Formula Data Definitions *********/
            var SL = FML("SwingLine()"); SL.Name = "SL";
            // With H 12, L 9 and SL 10, NOISE holds. If L is 10.5 instead, CLEAR holds through L >
            // SL.
            var NOISE = (H > SL) & (L < SL); NOISE.Name = "NOISE";
            var CLEAR = (L > SL) | (H < SL); CLEAR.Name = "CLEAR";

            // NOISE and CLEAR cannot both hold on one bar, so NPCT1 + CPCT1 is at most 1. With
            // NOISE on 2 of the last 5 bars, NPCT1 is 0.4.
            var NC1 = COUNT(NOISE, N1); NC1.Name = "NC1";
            var NPCT1 = NC1 / (FormulaData)N1; NPCT1.Name = "NPCT1";
            var CC1 = COUNT(CLEAR, N1); CC1.Name = "CC1";
            var CPCT1 = CC1 / (FormulaData)N1; CPCT1.Name = "CPCT1";

            // Each later block repeats the same count-and-divide steps for its own length.
            var NC2 = COUNT(NOISE, N2); NC2.Name = "NC2";
            var NPCT2 = NC2 / (FormulaData)N2; NPCT2.Name = "NPCT2";
            var CC2 = COUNT(CLEAR, N2); CC2.Name = "CC2";
            var CPCT2 = CC2 / (FormulaData)N2; CPCT2.Name = "CPCT2";

            var NC3 = COUNT(NOISE, N3); NC3.Name = "NC3";
            var NPCT3 = NC3 / (FormulaData)N3; NPCT3.Name = "NPCT3";
            var CC3 = COUNT(CLEAR, N3); CC3.Name = "CC3";
            var CPCT3 = CC3 / (FormulaData)N3; CPCT3.Name = "CPCT3";

            var NC4 = COUNT(NOISE, N4); NC4.Name = "NC4";
            var NPCT4 = NC4 / (FormulaData)N4; NPCT4.Name = "NPCT4";
            var CC4 = COUNT(CLEAR, N4); CC4.Name = "CC4";
            var CPCT4 = CC4 / (FormulaData)N4; CPCT4.Name = "CPCT4";

            var NC5 = COUNT(NOISE, N5); NC5.Name = "NC5";
            var NPCT5 = NC5 / (FormulaData)N5; NPCT5.Name = "NPCT5";
            var CC5 = COUNT(CLEAR, N5); CC5.Name = "CC5";
            var CPCT5 = CC5 / (FormulaData)N5; CPCT5.Name = "CPCT5";

            var NC6 = COUNT(NOISE, N6); NC6.Name = "NC6";
            var NPCT6 = NC6 / (FormulaData)N6; NPCT6.Name = "NPCT6";
            var CC6 = COUNT(CLEAR, N6); CC6.Name = "CC6";
            var CPCT6 = CC6 / (FormulaData)N6; CPCT6.Name = "CPCT6";

            // The N7 block covers the longest default window, 252 bars.
            var NC7 = COUNT(NOISE, N7); NC7.Name = "NC7";
            var NPCT7 = NC7 / (FormulaData)N7; NPCT7.Name = "NPCT7";
            var CC7 = COUNT(CLEAR, N7); CC7.Name = "CC7";
            var CPCT7 = CC7 / (FormulaData)N7; CPCT7.Name = "CPCT7";

            /********* Return *********/
            return new FormulaPackage(new FormulaData[]
            {
                NPCT1, CPCT1,
                NPCT2, CPCT2,
                NPCT3, CPCT3,
                NPCT4, CPCT4,
                NPCT5, CPCT5,
                NPCT6, CPCT6,
                NPCT7, CPCT7
            });
        }

        public override string LongName { get => "TASC Magazine Ned Walsh Template Values for Noise and Clear"; }
        public override string Description { get => ""; }
    }

}
