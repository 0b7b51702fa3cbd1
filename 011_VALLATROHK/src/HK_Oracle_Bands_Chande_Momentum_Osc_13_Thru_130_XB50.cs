/*
 * Builds the same ten-window score Total as the companion formula, but reports when it crosses
 * below the fixed level 50 instead of against a derived line. Rises and falls of C are summed over
 * 13 to 130 bars in steps of 13, and each pair is turned into a ratio in -100..100. Each ratio at
 * or above zero adds 10 to Total. Total therefore takes only the values 0, 10, ..., 100, and
 * Event, made by CROSSBELOW(Total, 50), is the one series returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class  HK_Oracle_Bands_Chande_Momentum_Osc_13_Thru_130_XB50 : FormulaBase
	{
											
		public override FormulaPackage Run(IDataProvider DP)
		{
															
			// The provider is assigned before any series is built, so it must stay ahead of the
			// expressions below.
			DataProvider = DP;
												
			// inc keeps only upward moves of C against REF(C,1) and dec only downward ones, both
			// as non-negative amounts.
			FormulaData inc = IF (C > REF(C,1), C - REF(C,1), 0);  inc.Name="inc"; 
			FormulaData dec = IF (REF(C,1) > C, REF(C,1) - C, 0);  dec.Name="dec"; 

		// B5
			FormulaData sumInc5 = SUM(inc, 13);  sumInc5.Name="sumInc5"; 
			FormulaData sumDec5 = SUM(dec, 13);  sumDec5.Name="sumDec5"; 
			
			// With sums of 5 and 15 the ratio is (5 - 15) / 20 * 100 = -50, which marks this
			// window 0. When both sums are 0 the ratio is set to 0, and the window still counts as
			// 1.
			FormulaData B5 = IF(sumInc5 + sumDec5 == 0, 0, (sumInc5 - sumDec5)/(sumInc5 + sumDec5) * 100);  B5.Name="B5"; 
			
		// B10
			FormulaData sumInc10 = SUM(inc, 26);  sumInc10.Name="sumInc10"; 
			FormulaData sumDec10 = SUM(dec, 26);  sumDec10.Name="sumDec10"; 
			
			FormulaData B10= IF(sumInc10 + sumDec10 == 0, 0, (sumInc10 - sumDec10)/(sumInc10 + sumDec10) * 100); B10.Name="B10"; 
			
		// B15
			FormulaData sumInc15 = SUM(inc, 39);  sumInc15.Name="sumInc15"; 
			FormulaData sumDec15 = SUM(dec, 39);  sumDec15.Name="sumDec15"; 
			
			FormulaData B15=IF(sumInc15 + sumDec15 == 0, 0, (sumInc15 - sumDec15)/(sumInc15 + sumDec15) * 100);  B15.Name="B15"; 
			
		// B20	
			FormulaData sumInc20 = SUM(inc, 52);  sumInc20.Name="sumInc20"; 
			FormulaData sumDec20 = SUM(dec, 52);  sumDec20.Name="sumDec20"; 
			
			FormulaData B20= IF(sumInc20 + sumDec20 == 0, 0 ,(sumInc20 - sumDec20) / (sumInc20 + sumDec20) * 100);  B20.Name="B20"; 
			
		// B25
			FormulaData sumInc25 = SUM(inc, 65);  sumInc25.Name="sumInc25"; 
			FormulaData sumDec25 = SUM(dec, 65);  sumDec25.Name="sumDec25"; 
			
			FormulaData B25= IF(sumInc25 + sumDec25 == 0, 0, (sumInc25 - sumDec25) / (sumInc25 + sumDec25) * 100);  B25.Name="B25"; 
			
		// B30
			FormulaData sumInc30 = SUM(inc, 78);  sumInc30.Name="sumInc30"; 
			FormulaData sumDec30 = SUM(dec, 78);  sumDec30.Name="sumDec30"; 
			
			FormulaData B30=IF(sumInc30 + sumDec30 == 0, 0, (sumInc30 - sumDec30) / (sumInc30 + sumDec30) * 100);  B30.Name="B30"; 
			
		// B35
			FormulaData sumInc35 = SUM(inc, 91);  sumInc35.Name="sumInc35"; 
			FormulaData sumDec35 = SUM(dec, 91);  sumDec35.Name="sumDec35"; 
			
			FormulaData B35= IF(sumInc35 + sumDec35 == 0, 0, (sumInc35 - sumDec35) / (sumInc35 + sumDec35) * 100);  B35.Name="B35"; 
			
		// B40
			FormulaData sumInc40 = SUM(inc, 104);  sumInc40.Name="sumInc40"; 
			FormulaData sumDec40 = SUM(dec, 104);  sumDec40.Name="sumDec40"; 
			
			FormulaData B40=IF(sumInc40 + sumDec40 == 0, 0, (sumInc40 - sumDec40) / (sumInc40 + sumDec40) * 100);  B40.Name="B40"; 
			
		// B45	
			FormulaData sumInc45 = SUM(inc, 117);  sumInc45.Name="sumInc45"; 
			FormulaData sumDec45 = SUM(dec, 117);  sumDec45.Name="sumDec45"; 
			
			FormulaData B45=IF (sumInc45 + sumDec45 == 0, 0, (sumInc45 - sumDec45) / (sumInc45 + sumDec45) * 100);  B45.Name="B45"; 
			
		// B50
			FormulaData sumInc50 = SUM(inc, 130);  sumInc50.Name="sumInc50"; 
			FormulaData sumDec50 = SUM(dec, 130);  sumDec50.Name="sumDec50"; 
			
			// The longest window, 130 bars, uses the same zero guard as the shorter ones.
			FormulaData B50=IF (sumInc50 + sumDec50 == 0, 0, (sumInc50 - sumDec50) / (sumInc50 + sumDec50) * 100);  B50.Name="B50"; 
			
			
		// A5
			FormulaData A5=IF (B5 >= 0, 1, 0);  A5.Name="A5"; 
			
		// A10
			FormulaData A10=IF(B10 >= 0, 1, 0);  A10.Name="A10"; 
			
		// A15
			FormulaData A15=IF(B15 >= 0, 1, 0);  A15.Name="A15"; 
			
		// A20
			FormulaData A20=IF(B20 >= 0, 1, 0);  A20.Name="A20"; 
			
		// A25	
			FormulaData A25=IF(B25 >= 0, 1, 0);  A25.Name="A25"; 
			
		// A30
			FormulaData A30=IF(B30 >= 0, 1, 0);  A30.Name="A30"; 
			
		// A35
			FormulaData A35=IF(B35 >= 0, 1, 0);  A35.Name="A35"; 
			
		// A40
			FormulaData A40=IF(B40 >= 0, 1, 0);  A40.Name="A40"; 
			
		// A45
			FormulaData A45=IF(B45 >= 0, 1, 0);  A45.Name="A45"; 
			
		// A50
			FormulaData A50=IF(B50 >= 0, 1, 0);  A50.Name="A50"; 
			
			// Ten flags times 10 put Total on a 0..100 scale; six windows at or above zero give
			// 60.
			FormulaData Total=(A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) * 10;
			Total.Name="Total";
			Total.SetAttrs("Width2,ColorBlack");
			
			FormulaData TotalA=MA(Total, 3);
			TotalA.Name="TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			
		 // Because Total moves in steps of 10, the level 50 is a value it can actually take: 50
		 // means exactly five of the ten windows are at or above zero.
		 FormulaData Event=CROSSBELOW(Total, 50); 
		 Event.Name="Event";
		
		 Event.SetAttrs("width2,colorRed");
		 		 
		 
		// Event alone is returned, with the empty string as the second argument.
		return new FormulaPackage(new FormulaData[] { Event }, "");
	
	}
	
	/// <summary>
	/// Named "Event" like the series it returns; Description below is empty.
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
