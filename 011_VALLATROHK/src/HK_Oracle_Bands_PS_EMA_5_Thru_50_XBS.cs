/*
 * Builds the same score as its sibling, the share of ten close-price EMAs (periods 5 to 50) whose
 * latest move was up. Here, though, the signal fires when that score crosses below its own 3-bar
 * moving average rather than a fixed level. The chain runs from the per-period up/down bars, to
 * the rising flags, to Total, then to TotalA, and finally to Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider; 
namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_PS_EMA_5_Thru_50_XBS : FormulaBase
	{
		public HK_Oracle_Bands_PS_EMA_5_Thru_50_XBS()
		{
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Must come first so that C and the EMA, REF and BARSSINCE calls work on this
			// provider's bars.
			this.DataProvider = DP;
			// The rising test is a strict comparison with the previous bar's EMA; equal values
			// count as neither rising nor falling.
			FormulaData A5 = EMA(C, 5) > REF(EMA(C,5), 1); A5.Name = "A5";
			FormulaData B5 = EMA(C, 5) < REF(EMA(C,5), 1); B5.Name = "B5";
			// BARSSINCE(A5) < BARSSINCE(B5) means the most recent rise is later than the most
			// recent fall; e.g. 1 versus 4 marks Long5.
			FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
			// Short5 is the reverse comparison; it is only computed and named here.
			FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");
			
			// Each following block is identical apart from the period, 10 through 50.
			FormulaData A10 = EMA(C, 10) > REF(EMA(C,10), 1); A10.Name = "A10";
			FormulaData B10 = EMA(C, 10) < REF(EMA(C,10), 1); B10.Name = "B10";
			FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
			FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");
			
			FormulaData A15 = EMA(C, 15) > REF(EMA(C,15), 1); A15.Name = "A15";
			FormulaData B15 = EMA(C, 15) < REF(EMA(C,15), 1); B15.Name = "B15";
			FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
			FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");
			
			FormulaData A20 = EMA(C, 20) > REF(EMA(C,20), 1); A20.Name = "A20";
			FormulaData B20 = EMA(C, 20) < REF(EMA(C,20), 1); B20.Name = "B20";
			FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
			FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");

			FormulaData A25 = EMA(C, 25) > REF(EMA(C,25), 1); A25.Name = "A25";
			FormulaData B25 = EMA(C, 25) < REF(EMA(C,25), 1); B25.Name = "B25";
			FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
			FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");

			FormulaData A30 = EMA(C, 30) > REF(EMA(C,30), 1); A30.Name = "A30";
			FormulaData B30 = EMA(C, 30) < REF(EMA(C,30), 1); B30.Name = "B30";
			FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
			FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");

			FormulaData A35 = EMA(C, 35) > REF(EMA(C,35), 1); A35.Name = "A35";
			FormulaData B35 = EMA(C, 35) < REF(EMA(C,35), 1); B35.Name = "B35";
			FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
			FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");

			FormulaData A40 = EMA(C, 40) > REF(EMA(C,40), 1); A40.Name = "A40";
			FormulaData B40 = EMA(C, 40) < REF(EMA(C,40), 1); B40.Name = "B40";
			FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
			FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");

			FormulaData A45 = EMA(C, 45) > REF(EMA(C,45), 1); A45.Name = "A45";
			FormulaData B45 = EMA(C, 45) < REF(EMA(C,45), 1); B45.Name = "B45";
			FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
			FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");

			FormulaData A50 = EMA(C, 50) > REF(EMA(C,50), 1); A50.Name = "A50";
			FormulaData B50 = EMA(C, 50) < REF(EMA(C,50), 1); B50.Name = "B50";
			FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
			FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");		
			
			// With each flag worth 0 or 1, ten flags times 10 put Total on a 0 to 100 scale.
			FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
			// TotalA is the simple 3-bar mean of Total and is the moving threshold that Event
			// tests against.
			FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// Example: with Totals of 60, 70 and 70, TotalA is about 66.7 and Total is above it. A
			// next Total of 50 gives an average of (70+70+50)/3 ≈ 63.3, so Total has crossed below
			// it and Event fires.
			FormulaData Event = CROSSBELOW(Total, TotalA);  Event.Name = "Event"; Event.SetAttrs("ColorRed");

			// The returned package carries the Event series alone.
			return new FormulaPackage(new FormulaData[]{Event}, "");
		}
		
		public override string LongName {get {return "Event";}}
		public override string Description {get {return "";}}
	}
}
