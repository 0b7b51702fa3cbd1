/*
 * Counts how many of ten weighted moving averages of the close are trending up, using periods 3
 * through 30 in steps of 3, and returns one signal series. For each period the code flags bars
 * that rose or fell against the prior bar, then sets a Long flag when the latest rise is more
 * recent than the latest fall. The ten Long flags are summed and scaled into Total, and Event is
 * built by CROSSABOVE from Total and the fixed level 50.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
//4) Vary Parameters to optimize the outcome   PARAMETERS WMA(C,3) WMA(C,6) WMA(C,9) WMA(C,12) WMA(C,15) WMA(C,18) WMA(C,21) WMA(C,24) WMA(C,27) WMA(C,30)   AND    RESULT: TOTALA > 50

//CODED on 2019-07-25
//  CROSS()   BUG!  Makes LSD / HUGE  especially on MA(5) wma(3),6,9) 

[UserCategory("HK")]
public class HK_Oracle_Bands_PS_WMA_3_Thru_30_XA50 : FormulaBase
	{
		// Runs the formula
		public override FormulaPackage Run(IDataProvider DP)
			{
			// DP must be stored on the base before C and the series functions below are used.
			base.DataProvider = DP;

	// REF(x, 1) is the previous bar's value, so this flags each bar where the 3-period WMA went
	// up; equal values set neither this nor SN5.
	FormulaData LN5 = WMA(C,3) > REF(WMA(C,3), 1);
	LN5.Name = "A5";
	
	FormulaData SN5 = WMA(C,3) < REF(WMA(C,3), 1);
	SN5.Name = "B5";
	
	// A rise that is more recent than any fall makes the count on the left smaller, so Long5 holds
	// through flat bars until a fall occurs. Equal counts leave both Long5 and Short5 false.
	FormulaData Long5 = BARSSINCE(LN5) < BARSSINCE(SN5);
	Long5.Name = "Long5";
	Long5.SetAttrs("ColorGreen");
	
	FormulaData Short5 = BARSSINCE(LN5) > BARSSINCE(SN5);
	Short5.Name = "Short5";
	Short5.SetAttrs("ColorRed");
	
	// The same block is repeated for periods 6 to 30, and name suffixes step by 5 rather than
	// matching the period.
	FormulaData LN10 = WMA(C,6) > REF(WMA(C,6), 1);
	LN10.Name = "A10";
	
	FormulaData SN10 = WMA(C,6) < REF(WMA(C,6), 1);
	SN10.Name = "B10";
	
	
	FormulaData Long10 = BARSSINCE(LN10) < BARSSINCE(SN10);
	Long10.Name = "Long10";
	Long10.SetAttrs("ColorGreen");
	
	FormulaData Short10 = BARSSINCE(LN10) > BARSSINCE(SN10);
	Short10.Name = "Short10";
	Short10.SetAttrs("ColorRed");
	
	
	FormulaData LN15 = WMA(C,9) > REF(WMA(C,9), 1);
	LN15.Name = "A15";
	
	FormulaData SN15 = WMA(C,9) < REF(WMA(C,9), 1);
	SN15.Name = "B15";
	
	FormulaData Long15 = BARSSINCE(LN15) < BARSSINCE(SN15);
	Long15.Name = "Long15";
	Long15.SetAttrs("ColorGreen");
	
	FormulaData Short15 = BARSSINCE(LN15) > BARSSINCE(SN15);
	Short15.Name = "Short15";
	Short15.SetAttrs("ColorRed");
	
	FormulaData LN20 = WMA(C,12) > REF(WMA(C,12), 1);
	LN20.Name = "A20";
	
	FormulaData SN20 = WMA(C,12) < REF(WMA(C,12), 1);
	SN20.Name = "B20";
	
	
	FormulaData Long20 = BARSSINCE(LN20) < BARSSINCE(SN20);
	Long20.Name = "Long20";
	Long20.SetAttrs("ColorGreen");
	
	FormulaData Short20 = BARSSINCE(LN20) > BARSSINCE(SN20);
	Short20.Name = "Short20";
	Short20.SetAttrs("ColorRed");
	


	FormulaData LN25 = WMA(C,15) > REF(WMA(C,15), 1);
	LN25.Name = "A25";
	
	FormulaData SN25 = WMA(C,15) < REF(WMA(C,15), 1);
	SN25.Name = "B25";
	
	
	FormulaData Long25 = BARSSINCE(LN25) < BARSSINCE(SN25);
	Long25.Name = "Long25";
	Long25.SetAttrs("ColorGreen");
	
	FormulaData Short25 = BARSSINCE(LN25) > BARSSINCE(SN25);
	Short25.Name = "Short25";
	Short25.SetAttrs("ColorRed");
	
	
	
	FormulaData LN30 = WMA(C,18) > REF(WMA(C,18), 1);
	LN30.Name = "A30";
	
	FormulaData SN30 = WMA(C,18) < REF(WMA(C,18), 1);
	SN30.Name = "B30";
	
	
	FormulaData Long30 = BARSSINCE(LN30) < BARSSINCE(SN30);
	Long30.Name = "Long30";
	Long30.SetAttrs("ColorGreen");
	
	FormulaData Short30 = BARSSINCE(LN30) > BARSSINCE(SN30);
	Short30.Name = "Short30";
	Short30.SetAttrs("ColorRed");
	

	FormulaData LN35 = WMA(C,21) > REF(WMA(C,21), 1);
	LN35.Name = "A35";

	FormulaData SN35 = WMA(C,21) < REF(WMA(C,21), 1);
	SN35.Name = "B35";


	FormulaData Long35 = BARSSINCE(LN35) < BARSSINCE(SN35);
	Long35.Name = "Long35";
	Long35.SetAttrs("ColorGreen");

	FormulaData Short35 = BARSSINCE(LN35) > BARSSINCE(SN35);
	Short35.Name = "Short35";
	Short35.SetAttrs("ColorRed");

	FormulaData LN40 = WMA(C,24) > REF(WMA(C,24), 1);
	LN40.Name = "A40";
	
	FormulaData SN40 = WMA(C,24) < REF(WMA(C,24), 1);
	SN40.Name = "B40";


	FormulaData Long40 = BARSSINCE(LN40) < BARSSINCE(SN40);
	Long40.Name = "Long40";
	Long40.SetAttrs("ColorGreen");
	
	FormulaData Short40 = BARSSINCE(LN40) > BARSSINCE(SN40);
	Short40.Name = "Short40";
	Short40.SetAttrs("ColorRed");


	FormulaData LN45 = WMA(C,27) > REF(WMA(C,27), 1);
	LN45.Name = "A45";
	
	FormulaData SN45 = WMA(C,27) < REF(WMA(C,27), 1);
	SN45.Name = "B45";


	FormulaData Long45 = BARSSINCE(LN45) < BARSSINCE(SN45);
	Long45.Name = "Long45";
	Long45.SetAttrs("ColorGreen");
	
	FormulaData Short45 = BARSSINCE(LN45) > BARSSINCE(SN45);
	Short45.Name = "Short45";
	Short45.SetAttrs("ColorRed");
	
	
	FormulaData LN50 = WMA(C,30) > REF(WMA(C,30), 1);
	LN50.Name = "A50";
	
	FormulaData SN50 = WMA(C,30) < REF(WMA(C,30), 1);
	SN50.Name = "B50";


	FormulaData Long50 = BARSSINCE(LN50) < BARSSINCE(SN50);
	Long50.Name = "Long50";
	Long50.SetAttrs("ColorGreen");
	
	FormulaData Short50 = BARSSINCE(LN50) > BARSSINCE(SN50);
	Short50.Name = "Short50";
	Short50.SetAttrs("ColorRed");
	
	
	
	
	// The ×10 scale maps 0 to 10 rising periods onto 0 to 100 in steps of 10, so 6 rising periods
	// give 60.
	FormulaData Total = (Long5 + Long10 + Long15 + Long20 +  Long25 +  Long30 + Long35 + Long40 + Long45 + Long50) * 10;
	Total.Name = "Total";
	Total.SetAttrs("Width2,ColorBlack");
	
	FormulaData TotalA = MA(Total, 3);
	TotalA.Name = "TotalA";
	TotalA.SetAttrs("Width2,ColorRed");
	
	
	// Because Total moves in steps of 10, getting above 50 means reaching at least 60, which is 6
	// or more of the 10 periods rising.
	FormulaData Event = CROSSABOVE(Total, 50);
	Event.Name = "Event";
	Event.SetAttrs("ColorGreen");
	
	
	
			// Event is the only series returned to the caller.
			return new FormulaPackage(new FormulaData[] {  Event }, "");
			}

		// Long name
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
