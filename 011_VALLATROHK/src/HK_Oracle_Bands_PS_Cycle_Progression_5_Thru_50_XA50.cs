/*
 * For each window from 5 to 50 bars in steps of 5, counts up closes and down closes, flags which
 * side outnumbers the other, and marks the window long when the up-dominant flag fired more
 * recently than the down-dominant one, or short for the opposite. The ten long flags are summed
 * and scaled by 10 into a score from 0 to 100, which is also averaged over 3 bars. Only the bars
 * where that score crosses above 50 are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using static JalveVel.Edge.Scripting.FormulaBase;
namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_Oracle_Bands_PS_Cycle_Progression_5_Thru_50_XA50 : FormulaBase
{
	public HK_Oracle_Bands_PS_Cycle_Progression_5_Thru_50_XA50()
	{
	}
	#region Run
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Stored first, before any series below is built from the inherited helpers such as C,
			// REF and SUM.
			DataProvider = DP;

			FormulaData B5;
			FormulaData A5;
			FormulaData Long5;
			FormulaData Short5;
			
			FormulaData B10;
			FormulaData A10;
			FormulaData Long10;
			FormulaData Short10;
			
			FormulaData B15;
			FormulaData A15;
			FormulaData Long15;
			FormulaData Short15;
			
			
			FormulaData B20;
			FormulaData A20;
			FormulaData Long20;
			FormulaData Short20;
			
			
			FormulaData B25;
			FormulaData A25;
			FormulaData Long25;
			FormulaData Short25;
			
			FormulaData B30;
			FormulaData A30;
			FormulaData Long30;
			FormulaData Short30;
			
			FormulaData B35;
			FormulaData A35;
			FormulaData Long35;
			FormulaData Short35;
			
			FormulaData B40;
			FormulaData A40;
			FormulaData Long40;
			FormulaData Short40;
			
			FormulaData B45;
			FormulaData A45;
			FormulaData Long45;
			FormulaData Short45;
			

			// IF(C>REF(C,1),1,0) is 1 on a bar that closed above the prior close, so the SUM
			// counts up closes over the last 5 bars, and the second SUM counts down closes. B5
			// holds when down closes outnumber up closes. Unchanged closes count for neither side,
			// and a tie leaves both B5 and A5 false. For example, 3 up, 1 down and 1 flat make A5
			// true, while 2 up, 2 down and 1 flat make both false.
			B5 = SUM(IF((C>REF(C,1d)),1d,0d),5d)<SUM(IF((C<REF(C,1d)),1d,0d),5d);
			B5.Name = "B5";
			A5 = SUM(IF((C>REF(C,1d)),1d,0d),5d)>SUM(IF((C<REF(C,1d)),1d,0d),5d);
			A5.Name = "A5";

			// BARSSINCE gives the distance back to the last bar where the flag held. If A5 last
			// held 2 bars ago and B5 held 7 bars ago, 2 < 7 makes Long5 true and Short5 false.
			Long5 = BARSSINCE(A5)<BARSSINCE(B5);
			Long5.Name = "Long5";
			Long5.SetAttrs("ColorGreen");
			Short5 = BARSSINCE(A5)>BARSSINCE(B5);
			Short5.Name = "Short5";
			Short5.SetAttrs("ColorRed");
			
			// The same test as the 5-bar block, with only the window length changed. Each later
			// block repeats it up to 50.
			B10 = SUM(IF((C>REF(C,1d)),1d,0d),10d)<SUM(IF((C<REF(C,1d)),1d,0d),10d);
			B10.Name = "B10";
			A10 = SUM(IF((C>REF(C,1d)),1d,0d),10d)>SUM(IF((C<REF(C,1d)),1d,0d),10d);
			A10.Name = "A10";

			Long10 = BARSSINCE(A10)<BARSSINCE(B10);
			Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen");
			Short10 = BARSSINCE(A10)>BARSSINCE(B10);
			Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed");
				
			B15 = SUM(IF((C>REF(C,1d)),1d,0d),15d)<SUM(IF((C<REF(C,1d)),1d,0d),15d);
			B15.Name = "B15";
			A15 = SUM(IF((C>REF(C,1d)),1d,0d),15d)>SUM(IF((C<REF(C,1d)),1d,0d),15d);
			A15.Name = "A15";

			Long15 = BARSSINCE(A15)<BARSSINCE(B15);
			Long15.Name = "Long15";
			Long15.SetAttrs("ColorGreen");
			Short15 = BARSSINCE(A15)>BARSSINCE(B15);
			Short15.Name = "Short15";
			Short15.SetAttrs("ColorRed");
			
			B20 = SUM(IF((C>REF(C,1d)),1d,0d),20d)<SUM(IF((C<REF(C,1d)),1d,0d),20d);
			B20.Name = "B20";
			A20 = SUM(IF((C>REF(C,1d)),1d,0d),20d)>SUM(IF((C<REF(C,1d)),1d,0d),20d);
			A20.Name = "A20";
			
			Long20 = BARSSINCE(A20)<BARSSINCE(B20);
			Long20.Name = "Long20";
			Long20.SetAttrs("ColorGreen");
			Short20 = BARSSINCE(A20)>BARSSINCE(B20);
			Short20.Name = "Short20";
			Short20.SetAttrs("ColorRed");
			
			B25 = SUM(IF((C>REF(C,1d)),1d,0d),25d)<SUM(IF((C<REF(C,1d)),1d,0d),25d);
			B25.Name = "B25";
			A25 = SUM(IF((C>REF(C,1d)),1d,0d),25d)>SUM(IF((C<REF(C,1d)),1d,0d),25d);
			A25.Name = "A25";
			
			

			Long25 = BARSSINCE(A25)<BARSSINCE(B25);
			Long25.Name = "Long25";
			Long25.SetAttrs("ColorGreen");
			Short25 = BARSSINCE(A25)>BARSSINCE(B25);
			Short25.Name = "Short25";
			Short25.SetAttrs("ColorRed");
			
			B30 = SUM(IF((C>REF(C,1d)),1d,0d),30d)<SUM(IF((C<REF(C,1d)),1d,0d),30d);
			B30.Name = "B30";
			A30 = SUM(IF((C>REF(C,1d)),1d,0d),30d)>SUM(IF((C<REF(C,1d)),1d,0d),30d);
			A30.Name = "A30";
			
			Long30 = BARSSINCE(A30)<BARSSINCE(B30);
			Long30.Name = "Long30";
			Long30.SetAttrs("ColorGreen");
			Short30 = BARSSINCE(A30)>BARSSINCE(B30);
			Short30.Name = "Short30";
			Short30.SetAttrs("ColorRed");
			
			B35 = SUM(IF((C>REF(C,1d)),1d,0d),35d)<SUM(IF((C<REF(C,1d)),1d,0d),35d);
			B35.Name = "B35";
			A35 = SUM(IF((C>REF(C,1d)),1d,0d),35d)>SUM(IF((C<REF(C,1d)),1d,0d),35d);
			A35.Name = "A35";
			
			Long35 = BARSSINCE(A35)<BARSSINCE(B35);
			Long35.Name = "Long35";
			Long35.SetAttrs("ColorGreen");
			Short35 = BARSSINCE(A35)>BARSSINCE(B35);
			Short35.Name = "Short35";
			Short35.SetAttrs("ColorRed");
			
			B40 = SUM(IF((C>REF(C,1d)),1d,0d),40d)<SUM(IF((C<REF(C,1d)),1d,0d),40d);
			B40.Name = "B40";
			A40 = SUM(IF((C>REF(C,1d)),1d,0d),40d)>SUM(IF((C<REF(C,1d)),1d,0d),40d);
			A40.Name = "A40";
			
			Long40 = BARSSINCE(A40)<BARSSINCE(B40);
			Long40.Name = "Long40";
			Long40.SetAttrs("ColorGreen");
			Short40 = BARSSINCE(A40)>BARSSINCE(B40);
			Short40.Name = "Short40";
			Short40.SetAttrs("ColorRed");
			
			B45 = SUM(IF((C>REF(C,1d)),1d,0d),45d)<SUM(IF((C<REF(C,1d)),1d,0d),45d);
			B45.Name = "B45";
			A45 = SUM(IF((C>REF(C,1d)),1d,0d),45d)>SUM(IF((C<REF(C,1d)),1d,0d),45d);
			A45.Name = "A45";
			
			// B50 and A50 are built before Long45, but the order has no effect because each Long
			// and Short pair reads only its own two flags.
			FormulaData B50 = SUM(IF((C>REF(C,1d)),1d,0d),50d)<SUM(IF((C<REF(C,1d)),1d,0d),50d);
			B50.Name = "B50";
			FormulaData A50 = SUM(IF((C>REF(C,1d)),1d,0d),50d)>SUM(IF((C<REF(C,1d)),1d,0d),50d);
			A50.Name = "A50";
			
			Long45 = BARSSINCE(A45)<BARSSINCE(B45);
			Long45.Name = "Long45";
			Long45.SetAttrs("ColorGreen");
			Short45 = BARSSINCE(A45)>BARSSINCE(B45);
			Short45.Name = "Short45";
			Short45.SetAttrs("ColorRed");
			
			FormulaData Long50 = BARSSINCE(A50)<BARSSINCE(B50);
			Long50.Name = "Long50";
			Long50.SetAttrs("ColorGreen");
			FormulaData Short50 = BARSSINCE(A50)>BARSSINCE(B50);
			Short50.Name = "Short50";
			Short50.SetAttrs("ColorRed");

			// Each Long flag counts as one per window that is long. With 7 of the 10 windows long,
			// Total is 70. Short flags are not used in the score.
			FormulaData Total = ((Long5+Long10+
									Long15+
									Long20+
									Long25+Long30+Long35+
									Long40+Long45+Long50)*10);
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Three-bar simple average of Total. For example, 40, 60 and 80 average to 60.
			FormulaData TotalA = MA(Total,3d);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// Fires when Total rises from 50 or below to above 50. Since Total moves in steps of
			// 10, this means at least six windows are long, as in a move from 50 to 60. A move
			// from 60 to 70 does not fire.
			FormulaData Event = CROSSABOVE(Total,50);
			Event.Name = "Event";
			Event.SetAttrs("ColorGreen");

        	// The package carries the Event series alone, with an empty second argument.
        	return new FormulaPackage(new FormulaData[]{Event}, "");
		}

	#endregion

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
