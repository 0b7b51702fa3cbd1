/*
 * Draws horizontal levels at the highest high and lowest low of four lookback windows, each ending
 * OFFSET bars before the last bar. Every window follows the same steps. First a shifted HHV or LLV
 * series is built. Next a flat line holds that series' last value across the final
 * lookback-plus-offset bars. Finally two copies of the line are split by the OFFSET marker. Each
 * window has its own colour pair, and the package holds the hidden full line and the solid copy
 * for every high and low.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("JalveVel")]
    public class HighsAndLows : FormulaBase
    {
        /// <summary>
        /// Number of most recent bars left out of every window; OFFSET also sets how many trailing
        /// bars fall under the OTRUE marker.
        /// </summary>
        public double OFFSET;
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HighsAndLows()
        {

            this.AddParam("OFFSET", "1", "0", "10000", "", FormulaParamType.Generic);
            this.AddParam("N1", "5", "0", "10000", "", FormulaParamType.Generic);
            this.AddParam("N2", "10", "0", "10000", "", FormulaParamType.Generic);
            this.AddParam("N3", "30", "0", "10000", "", FormulaParamType.Generic);
            this.AddParam("N4", "150", "0", "10000", "", FormulaParamType.Generic);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Marks the last OFFSET bars; multiplying by 1 makes the mark numeric so it can be
            // tested with ISNAN and > 0 below.
            FormulaData OTRUE = BACKSET(ISLASTVALUE(C), OFFSET) * 1;
            OTRUE.Name = "OTRUE";

            // Highest high of N1 bars, shifted back OFFSET bars, and NaN wherever the close is
            // NaN.
            FormulaData HN1 = IF(ISNAN(C), double.NaN, REF(HHV(H, N1), OFFSET));
            HN1.Name = "HN1";
                
            // A constant line at the last value of HN1, spread over the final N1 + OFFSET bars;
            // with N1 = 5 and OFFSET = 1, it spans the last 6 bars at the highest high of the 5
            // bars ending one bar before the last.
            FormulaData HHN1 = BACKSET(ISLASTVALUE(C), N1 + OFFSET) * HN1.LASTVALUE;
            HHN1.Name = "HHN1";
            // Hidden from drawing; the coloured copies below carry the visible line.
            HHN1.SetAttrs("norender");

            // Solid copy: the bars of HHN1 where OTRUE is NaN.
            FormulaData HHN1a = IF(ISNAN(OTRUE), HHN1, double.NaN);
            HHN1a.Name = "HHN1a";
            HHN1a.SetAttrs("colorblue,width2");

            // Dotted copy: the bars of HHN1 where OTRUE is positive, that is the last OFFSET bars.
            FormulaData HHN1b = IF(OTRUE > 0, HHN1, double.NaN);
            HHN1b.Name = "HHN1b";
            HHN1b.SetAttrs("pointdot,colorlightblue");

            // Hides the value text of both copies so only the lines show.
            SETTEXTVISIBLE(HHN1a, false);
            SETTEXTVISIBLE(HHN1b, false);


            // Same steps as the N1 high, using LLV of the low instead of HHV of the high.
            FormulaData LN1 = IF(ISNAN(C), double.NaN, REF(LLV(L, N1), OFFSET));
            LN1.Name = "LN1";

            FormulaData LLN1 = BACKSET(ISLASTVALUE(C), N1 + OFFSET) * LN1.LASTVALUE;
            LLN1.Name = "LLN1";
            LLN1.SetAttrs("norender");

            FormulaData LLN1a = IF(ISNAN(OTRUE), LLN1, double.NaN);
            LLN1a.Name = "LLN1a";
            LLN1a.SetAttrs("colorblue,width2");

            FormulaData LLN1b = IF(OTRUE > 0, LLN1, double.NaN);
            LLN1b.Name = "LLN1b";
            LLN1b.SetAttrs("pointdot,colorlightblue");

            SETTEXTVISIBLE(LLN1a, false);
            SETTEXTVISIBLE(LLN1b, false);


            // The N2, N3 and N4 blocks repeat the N1 steps with their own lookback and colours:
            // green, red with orange, and black with gray.
            FormulaData HN2 = IF(ISNAN(C), double.NaN, REF(HHV(H, N2), OFFSET));
            HN2.Name = "HN2";
                
            FormulaData HHN2 = BACKSET(ISLASTVALUE(C), N2 + OFFSET) * HN2.LASTVALUE;
            HHN2.Name = "HHN2";
            HHN2.SetAttrs("norender");

            FormulaData HHN2a = IF(ISNAN(OTRUE), HHN2, double.NaN);
            HHN2a.Name = "HHN2a";
            HHN2a.SetAttrs("colorgreen,width2");

            FormulaData HHN2b = IF(OTRUE > 0, HHN2, double.NaN);
            HHN2b.Name = "HHN2b";
            HHN2b.SetAttrs("pointdot,colorlightgreen");

            SETTEXTVISIBLE(HHN2a, false);
            SETTEXTVISIBLE(HHN2b, false);


            FormulaData LN2 = IF(ISNAN(C), double.NaN, REF(LLV(L, N2), OFFSET));
            LN2.Name = "LN2";

            FormulaData LLN2 = BACKSET(ISLASTVALUE(C), N2 + OFFSET) * LN2.LASTVALUE;
            LLN2.Name = "LLN2";
            LLN2.SetAttrs("norender");

            FormulaData LLN2a = IF(ISNAN(OTRUE), LLN2, double.NaN);
            LLN2a.Name = "LLN2a";
            LLN2a.SetAttrs("colorgreen,width2");

            FormulaData LLN2b = IF(OTRUE > 0, LLN2, double.NaN);
            LLN2b.Name = "LLN2b";
            LLN2b.SetAttrs("pointdot,colorlightgreen");

            SETTEXTVISIBLE(LLN2a, false);
            SETTEXTVISIBLE(LLN2b, false);


            FormulaData HN3 = IF(ISNAN(C), double.NaN, REF(HHV(H, N3), OFFSET));
            HN3.Name = "HN3";
                
            FormulaData HHN3 = BACKSET(ISLASTVALUE(C), N3 + OFFSET) * HN3.LASTVALUE;
            HHN3.Name = "HHN3";
            HHN3.SetAttrs("norender");

            FormulaData HHN3a = IF(ISNAN(OTRUE), HHN3, double.NaN);
            HHN3a.Name = "HHN3a";
            HHN3a.SetAttrs("colorred,width2");

            FormulaData HHN3b = IF(OTRUE > 0, HHN3, double.NaN);
            HHN3b.Name = "HHN3b";
            HHN3b.SetAttrs("pointdot,colororange");

            SETTEXTVISIBLE(HHN3a, false);
            SETTEXTVISIBLE(HHN3b, false);


            FormulaData LN3 = IF(ISNAN(C), double.NaN, REF(LLV(L, N3), OFFSET));
            LN3.Name = "LN3";

            FormulaData LLN3 = BACKSET(ISLASTVALUE(C), N3 + OFFSET) * LN3.LASTVALUE;
            LLN3.Name = "LLN3";
            LLN3.SetAttrs("norender");

            FormulaData LLN3a = IF(ISNAN(OTRUE), LLN3, double.NaN);
            LLN3a.Name = "LLN3a";
            LLN3a.SetAttrs("colorred,width2");

            FormulaData LLN3b = IF(OTRUE > 0, LLN3, double.NaN);
            LLN3b.Name = "LLN3b";
            LLN3b.SetAttrs("pointdot,colororange");

            SETTEXTVISIBLE(LLN3a, false);
            SETTEXTVISIBLE(LLN3b, false);


            FormulaData HN4 = IF(ISNAN(C), double.NaN, REF(HHV(H, N4), OFFSET));
            HN4.Name = "HN4";
                
            FormulaData HHN4 = BACKSET(ISLASTVALUE(C), N4 + OFFSET) * HN4.LASTVALUE;
            HHN4.Name = "HHN4";
            HHN4.SetAttrs("norender");

            FormulaData HHN4a = IF(ISNAN(OTRUE), HHN4, double.NaN);
            HHN4a.Name = "HHN4a";
            HHN4a.SetAttrs("colorblack,width2");

            FormulaData HHN4b = IF(OTRUE > 0, HHN4, double.NaN);
            HHN4b.Name = "HHN4b";
            HHN4b.SetAttrs("pointdot,colorgray");

            SETTEXTVISIBLE(HHN4a, false);
            SETTEXTVISIBLE(HHN4b, false);


            FormulaData LN4 = IF(ISNAN(C), double.NaN, REF(LLV(L, N4), OFFSET));
            LN4.Name = "LN4";

            FormulaData LLN4 = BACKSET(ISLASTVALUE(C), N4 + OFFSET) * LN4.LASTVALUE;
            LLN4.Name = "LLN4";
            LLN4.SetAttrs("norender");

            FormulaData LLN4a = IF(ISNAN(OTRUE), LLN4, double.NaN);
            LLN4a.Name = "LLN4a";
            LLN4a.SetAttrs("colorblack,width2");

            FormulaData LLN4b = IF(OTRUE > 0, LLN4, double.NaN);
            LLN4b.Name = "LLN4b";
            LLN4b.SetAttrs("pointdot,colorgray");

            SETTEXTVISIBLE(LLN4a, false);
            SETTEXTVISIBLE(LLN4b, false);
            // Each window contributes its hidden full line and its solid copy, with highs before
            // lows and windows in order N1 to N4.
            return new FormulaPackage(new FormulaData[] { HHN1, HHN1a, LLN1, LLN1a, HHN2, HHN2a, LLN2, LLN2a, HHN3, HHN3a, LLN3, LLN3a, HHN4, HHN4a, LLN4, LLN4a }, "");
        }

        public override string LongName
        {
            get { return "Highest High and Lowest Low Levels for 4 lookback periods with Offset"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }

}
