/*
 * Flags the bar where a long state begins. A phase score from -3 to 3 comes from where the close
 * sits against its 50- and 200-bar averages. Long holds while the N-bar EMA last rose and the
 * score is positive. Both states are shaded, and Event marks the switch into Long.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;
using System.Drawing;

//Beginning of formula: “HK_PS_EMA_System_w_TADP_Long”
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_EMA_System_w_TADP_Long : FormulaBase
    {
        /// <summary>
        /// EMA period for a and b, registered with default 2 and range 2 to 100.
        /// </summary>
        public Double N;

        public HK_PS_EMA_System_w_TADP_Long()
            : base()
        {
            AddParam("N", "2", "2", "100", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData ML1 = (MA(CLOSE, 50));
			ML1.Name = "ML1";

			FormulaData ML2 = (MA(CLOSE, 200));
			ML2.Name = "ML2";

			// Strict comparisons keep the six tests exclusive, so at most one is nonzero; a tie
			// among ML1, ML2 and the close leaves TD at 0. Example: ML1 120, ML2 110, close 125
			// gives BullP 3.
			FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1, 1, 0);
			RecP.Name = "RecP";
			RecP.SetAttrs("ColorLightGreen");
			FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1, -1, 0);
			WarnP.Name = "WarnP";
			WarnP.SetAttrs("ColorOrange");
			FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1, 2, 0);
			AcumP.Name = "AcumP";
			AcumP.SetAttrs("ColorGreen");
			FormulaData DispP = IF(ML1 > ML2 &  CLOSE < ML2 & CLOSE < ML1, -2, 0);
			DispP.Name = "DispP";
			DispP.SetAttrs("ColorRed");
			FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1, 3, 0);
			BullP.Name = "BullP";
			BullP.SetAttrs("ColorDarkGreen");
			FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1, -3, 0);
			BearP.Name = "BearP";
			BearP.SetAttrs("ColorDarkRed");
			FormulaData TD = (RecP + WarnP + AcumP + DispP + BullP + BearP);
			TD.Name = "TD";

			FormulaData a = (EMA(C, N) > REF(EMA(C, N), 1));
			a.Name = "a";
			FormulaData b = (EMA(C, N) < REF(EMA(C, N), 1));
			b.Name = "b";
			// Example: the EMA rose 2 bars ago and fell 5 bars ago, so 2 < 5 and Long is 1 when TD
			// is 1, 2 or 3.
			FormulaData Long = (((BARSSINCE(a) < BARSSINCE(b)) & TD > 0));
			Long.Name = "Long";
			Long.SetAttrs("ColorGreen");
			FormulaData Short = (((BARSSINCE(a) > BARSSINCE(b)) & TD < 0));
			Short.Name = "Short";
			Short.SetAttrs("ColorRed");
			FormulaData LgFill = (FILLRGN(Long > 0, 0, Long));
			LgFill.SetAttrs("Brush#50008000");
			FormulaData ShRgFill = (FILLRGN(Short > 0, 0, Short));
			ShRgFill.SetAttrs("Brush#50800000");
			// Crossing 0.5 makes Event true only on the bar where Long goes from 0 to 1, and false
			// while Long stays 1.
			FormulaData Event = (CROSS(Long, 0.5));
			Event.Name = "Event";

			return new FormulaPackage(new FormulaData[] { LgFill, ShRgFill,  Event }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
//End of formula “HK_PS_EMA_System_w_TADP_Long”
