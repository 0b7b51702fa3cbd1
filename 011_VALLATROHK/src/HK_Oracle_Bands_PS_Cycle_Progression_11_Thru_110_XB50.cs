/*
 * Scores trend agreement across ten look-back windows of 11, 22, and so on up to 110 bars, and
 * flags the bar where that agreement falls past the midpoint. For each window it compares the
 * count of up-closes with the count of down-closes and latches a long state from whichever side
 * won most recently. It then adds the ten long states into a score from 0 to 100. Only the
 * cross-below-50 signal on that score is returned to the caller.
 */
#region Using directives
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
#endregion

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Cycle_Progression_11_Thru_110_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_PS_Cycle_Progression_11_Thru_110_XB50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Counts, over the last 11 bars, the closes above the prior close and the closes below
            // it. B5 holds on bars where the downs outnumber the ups. A close equal to the prior
            // one adds to neither sum, so 4 up, 6 down and 1 flat makes B5 true.
            FormulaData B5 = SUM(IF(C > REF(C, 1), 1, 0), 11) < SUM(IF(C < REF(C, 1), 1, 0), 11);
    		B5.Name = "B5";
    		
    		// Mirror of B5, true where the ups outnumber the downs. On a tie, such as 5 up, 5 down
    		// and 1 flat, both A5 and B5 are false.
    		FormulaData A5 = SUM(IF(C > REF(C, 1), 1, 0), 11) > SUM(IF(C < REF(C, 1), 1, 0), 11);
    		A5.Name = "A5";
    		
    		// Latches direction: long while the latest A5 bar is newer than the latest B5 bar. Tie
    		// bars, where neither fires, therefore keep the previous state instead of dropping it.
    		// Example: A5 two bars ago and B5 nine bars ago gives 2 < 9, so the state is long.
    		FormulaData LONG5 = (BARSSINCE(A5) < BARSSINCE(B5));
            LONG5.Name = "Long5";
            LONG5.SetAttrs("ColorGreen");


            // Opposite latch; on any bar where the two bar counts differ, exactly one of LONG5 and
            // SHORT5 is true.
            FormulaData SHORT5 = (BARSSINCE(A5) > BARSSINCE(B5));
            SHORT5.Name = "Short5";
            SHORT5.SetAttrs("ColorRed");

            // The same block repeats with the window growing by 11 bars per step. The name suffix
            // is the window divided by 2.2, so suffix 10 uses 22 bars and suffix 50 uses 110.
            FormulaData B10 = SUM(IF(C > REF(C, 1), 1, 0), 22) < SUM(IF(C < REF(C, 1), 1, 0), 22);
    		B10.Name = "B10";
    		
    		FormulaData A10 = SUM(IF(C > REF(C, 1), 1, 0), 22) > SUM(IF(C < REF(C, 1), 1, 0), 22);
    		A10.Name = "A10";
    		
    		FormulaData LONG10 = (BARSSINCE(A10) < BARSSINCE(B10));
            LONG10.Name = "Long10";
            LONG10.SetAttrs("ColorGreen");


            FormulaData SHORT10 = (BARSSINCE(A10) > BARSSINCE(B10));
            SHORT10.Name = "Short10";
            SHORT10.SetAttrs("ColorRed");

            FormulaData B15 = SUM(IF(C > REF(C, 1), 1, 0), 33) < SUM(IF(C < REF(C, 1), 1, 0), 33);
    		B15.Name = "B15";
    		
    		FormulaData A15 = SUM(IF(C > REF(C, 1), 1, 0), 33) > SUM(IF(C < REF(C, 1), 1, 0), 33);
    		A15.Name = "A15";
    		
    		FormulaData LONG15 = (BARSSINCE(A15) < BARSSINCE(B15));
            LONG15.Name = "Long15";
            LONG15.SetAttrs("ColorGreen");


            FormulaData SHORT15 = (BARSSINCE(A15) > BARSSINCE(B15));
            SHORT15.Name = "Short15";
            SHORT15.SetAttrs("ColorRed");

            FormulaData B20 = SUM(IF(C > REF(C, 1), 1, 0), 44) < SUM(IF(C < REF(C, 1), 1, 0), 44);
    		B20.Name = "B20";
    		
    		FormulaData A20 = SUM(IF(C > REF(C, 1), 1, 0), 44) > SUM(IF(C < REF(C, 1), 1, 0), 44);
    		A20.Name = "A20";
    		
    		FormulaData LONG20 = (BARSSINCE(A20) < BARSSINCE(B20));
            LONG20.Name = "Long20";
            LONG20.SetAttrs("ColorGreen");


            FormulaData SHORT20 = (BARSSINCE(A20) > BARSSINCE(B20));
            SHORT20.Name = "Short20";
            SHORT20.SetAttrs("ColorRed");

            FormulaData B25 = SUM(IF(C > REF(C, 1), 1, 0), 55) < SUM(IF(C < REF(C, 1), 1, 0), 55);
    		B25.Name = "B25";
    		
    		FormulaData A25 = SUM(IF(C > REF(C, 1), 1, 0), 55) > SUM(IF(C < REF(C, 1), 1, 0), 55);
    		A25.Name = "A25";
    		
    		FormulaData LONG25 = (BARSSINCE(A25) < BARSSINCE(B25));
            LONG25.Name = "Long25";
            LONG25.SetAttrs("ColorGreen");


            FormulaData SHORT25 = (BARSSINCE(A25) > BARSSINCE(B25));
            SHORT25.Name = "Short25";
            SHORT25.SetAttrs("ColorRed");

            FormulaData B30 = SUM(IF(C > REF(C, 1), 1, 0), 66) < SUM(IF(C < REF(C, 1), 1, 0), 66);
    		B30.Name = "B30";
    		
    		FormulaData A30 = SUM(IF(C > REF(C, 1), 1, 0), 66) > SUM(IF(C < REF(C, 1), 1, 0), 66);
    		A30.Name = "A30";
    		
    		FormulaData LONG30 = (BARSSINCE(A30) < BARSSINCE(B30));
            LONG30.Name = "Long30";
            LONG30.SetAttrs("ColorGreen");


            FormulaData SHORT30 = (BARSSINCE(A30) > BARSSINCE(B30));
            SHORT30.Name = "Short30";
            SHORT30.SetAttrs("ColorRed");

            FormulaData B35 = SUM(IF(C > REF(C, 1), 1, 0), 77) < SUM(IF(C < REF(C, 1), 1, 0), 77);
    		B35.Name = "B35";
    		
    		FormulaData A35 = SUM(IF(C > REF(C, 1), 1, 0), 77) > SUM(IF(C < REF(C, 1), 1, 0), 77);
    		A35.Name = "A35";
    		
    		FormulaData LONG35 = (BARSSINCE(A35) < BARSSINCE(B35));
            LONG35.Name = "Long35";
            LONG35.SetAttrs("ColorGreen");


            FormulaData SHORT35 = (BARSSINCE(A35) > BARSSINCE(B35));
            SHORT35.Name = "Short35";
            SHORT35.SetAttrs("ColorRed");

            FormulaData B40 = SUM(IF(C > REF(C, 1), 1, 0), 88) < SUM(IF(C < REF(C, 1), 1, 0), 88);
    		B40.Name = "B40";
    		
    		FormulaData A40 = SUM(IF(C > REF(C, 1), 1, 0), 88) > SUM(IF(C < REF(C, 1), 1, 0), 88);
    		A40.Name = "A40";
    		
    		FormulaData LONG40 = (BARSSINCE(A40) < BARSSINCE(B40));
            LONG40.Name = "Long40";
            LONG40.SetAttrs("ColorGreen");


            FormulaData SHORT40 = (BARSSINCE(A40) > BARSSINCE(B40));
            SHORT40.Name = "Short40";
            SHORT40.SetAttrs("ColorRed");

            FormulaData B45 = SUM(IF(C > REF(C, 1), 1, 0), 99) < SUM(IF(C < REF(C, 1), 1, 0), 99);
    		B45.Name = "B45";
    		
    		FormulaData A45 = SUM(IF(C > REF(C, 1), 1, 0), 99) > SUM(IF(C < REF(C, 1), 1, 0), 99);
    		A45.Name = "A45";
    		
    		FormulaData LONG45 = (BARSSINCE(A45) < BARSSINCE(B45));
            LONG45.Name = "Long45";
            LONG45.SetAttrs("ColorGreen");


            FormulaData SHORT45 = (BARSSINCE(A45) > BARSSINCE(B45));
            SHORT45.Name = "Short45";
            SHORT45.SetAttrs("ColorRed");

            FormulaData B50 = SUM(IF(C > REF(C, 1), 1, 0), 110) < SUM(IF(C < REF(C, 1), 1, 0), 110);
    		B50.Name = "B50";
    		
    		FormulaData A50 = SUM(IF(C > REF(C, 1), 1, 0), 110) > SUM(IF(C < REF(C, 1), 1, 0), 110);
    		A50.Name = "A50";
    		
    		FormulaData LONG50 = (BARSSINCE(A50) < BARSSINCE(B50));
            LONG50.Name = "Long50";
            LONG50.SetAttrs("ColorGreen");


            FormulaData SHORT50 = (BARSSINCE(A50) > BARSSINCE(B50));
            SHORT50.Name = "Short50";
            SHORT50.SetAttrs("ColorRed");

            // Each long latch counts as 1 or 0, so the sum runs from 0 to 10. Multiplying by 10
            // gives the percentage of windows currently long; 7 long windows give 70.
            FormulaData TOTAL = (LONG5 + LONG10 + LONG15 + LONG20 + LONG25 + LONG30 + LONG35 + LONG40 + LONG45 + LONG50) * 10;
            TOTAL.Name = "Total";
            TOTAL.SetAttrs("Width2,ColorBlack");

            // Three-bar simple average of the score; for example, 70, 60 and 50 average to 60.
            FormulaData TOTALA = MA(TOTAL, 3);
            TOTALA.Name = "TotalA";
            TOTALA.SetAttrs("Width2,ColorRed");
            
		// Fires on the bar where the raw score, not the average, drops through 50, such as 60 on
		// one bar and 40 on the next. Staying below 50 does not fire again.
		FormulaData EVENT = CROSSBELOW(TOTAL, 50);
		EVENT.Name="Event";
		EVENT.SetAttrs("width2,colorRed");	
	
            // Only EVENT goes into the package, so it is the sole output series of this formula.
            return new FormulaPackage(new FormulaData[] { EVENT}, "");
        }
        /// <summary>
        /// Display name matches the name given to the returned series.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
