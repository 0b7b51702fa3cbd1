/*
 * Scores closing-price momentum from 0 to 100 and returns one event series that marks bars where
 * the score drops under 50. Ten rate-of-change series, with lookbacks from 6 to 60 bars in steps
 * of 6, are each compared with a moving average of half their length, giving a 1 or 0 flag per
 * lookback. The flags are summed and scaled by ten into Total, and CROSSBELOW turns Total into the
 * Event series that Run returns.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_ROC_v2_6_Thru_60_XB50 : FormulaBase
	{
		public HK_Oracle_Bands_ROC_v2_6_Thru_60_XB50 ()
		{
		}
		
		
		public override FormulaPackage Run (IDataProvider DP)
		{
			// The provider passed in is assigned here, before any series below is built from
			// CLOSE.
			DataProvider = DP;
			
			
			// Percentage change of the close over n bars is (close − close n bars back) / close n
			// bars back × 100; a close of 110 against 100 five bars earlier gives 10.
			FormulaData  ROC_5 = (CLOSE - REF (CLOSE ,5))/REF (CLOSE,5)*100; ROC_5.Name = ("ROC5"); 
			FormulaData  ROC_MA_5 = MA (ROC_5, 3); ROC_MA_5.Name = ("ROCMA5"); 
			FormulaData  ROC_10 = (CLOSE - REF (CLOSE ,10))/REF (CLOSE,10)*100; ROC_10.Name = ("ROC10"); 
			FormulaData  ROC_MA_10 = MA (ROC_10, 5); ROC_MA_10.Name = ("ROCMA10"); 
			FormulaData  ROC_15 = (CLOSE - REF (CLOSE ,15))/REF (CLOSE,15)*100;ROC_15.Name = ("ROC15"); 
			FormulaData  ROC_MA_15 = MA (ROC_15, 7);	ROC_MA_15.Name = ("ROCMA15"); 


			// 1.25 ////////////////////////////////////////////////////////////////////////////////////////
			
			
			ROC_5 = (CLOSE - REF (CLOSE ,6))/REF (CLOSE,6)*100; ROC_5.Name = ("ROC5"); 
			// From here the first three lookbacks are 6, 12 and 18 bars, with averages of 3, 6 and
			// 9, so each average spans half its lookback.
			ROC_MA_5 = MA (ROC_5, 3); ROC_MA_5.Name = ("ROCMA5"); 
			ROC_10 = (CLOSE - REF (CLOSE ,12))/REF (CLOSE,12)*100; ROC_10.Name = ("ROC10"); 
			ROC_MA_10 = MA (ROC_10, 6); ROC_MA_10.Name = ("ROCMA10"); 
			ROC_15 = (CLOSE - REF (CLOSE ,18))/REF (CLOSE,18)*100;ROC_15.Name = ("ROC15"); 
			ROC_MA_15 = MA (ROC_15, 9);	ROC_MA_15.Name = ("ROCMA15"); 
			
			// 1.50 ////////////////////////////////////////////////////////////////////////////////////////
		

			FormulaData  ROC_20 = (CLOSE - REF (CLOSE ,24))/REF (CLOSE,24)*100; ROC_20.Name = ("ROC20"); 
			// The same half-length rule holds for every longer lookback: 24 gets 12, 30 gets 15,
			// and so on up to 60 with 30.
			FormulaData  ROC_MA_20 = MA (ROC_20, 12); ROC_MA_20.Name = ("ROCMA20"); 
			FormulaData  ROC_25 = (CLOSE - REF (CLOSE ,30))/REF (CLOSE,30)*100; ROC_25.Name = ("ROC25"); 
			FormulaData  ROC_MA_25 = MA (ROC_25,15); ROC_MA_25.Name = ("ROCMA25"); 
			FormulaData  ROC_30 = (CLOSE - REF (CLOSE ,36))/REF (CLOSE,36)*100;ROC_30.Name = ("ROC30"); 
			FormulaData  ROC_MA_30 = MA (ROC_30, 18);	ROC_MA_30.Name = ("ROCMA30"); 
		
			// 1.75 ////////////////////////////////////////////////////////////////////////////////////////
		

			FormulaData  ROC_35 = (CLOSE - REF (CLOSE ,42))/REF (CLOSE,42)*100; ROC_35.Name = ("ROC35"); 
			FormulaData  ROC_MA_35 = MA (ROC_35, 21); ROC_MA_35.Name = ("ROCMA35"); 
			FormulaData  ROC_40 = (CLOSE - REF (CLOSE ,48))/REF (CLOSE,48)*100; ROC_40.Name = ("ROC40"); 
			FormulaData  ROC_MA_40 = MA (ROC_40, 24); ROC_MA_40.Name = ("ROCMA40"); 
			FormulaData  ROC_45 = (CLOSE - REF (CLOSE ,54))/REF (CLOSE,54)*100;ROC_45.Name = ("ROC45"); 
			FormulaData  ROC_MA_45 = MA (ROC_45, 27);	ROC_MA_45.Name = ("ROCMA45"); 
		
			FormulaData  ROC_50 = (CLOSE - REF (CLOSE ,60))/REF (CLOSE,60)*100; ROC_50.Name = ("ROC50"); 
			FormulaData  ROC_MA_50 = MA (ROC_50, 30); ROC_MA_50.Name = ("ROCMA50"); 
			
			
			// Each flag is 1 on a bar where the rate of change is at or above its own average, so
			// a tie counts as 1, and 0 otherwise.
			FormulaData  A5 = IF (ROC_5 >= ROC_MA_5, 1, 0); A5.Name = ("A5"); 
			FormulaData  A10 = IF (ROC_10>= ROC_MA_10, 1, 0); A10.Name = ("A10"); 
			FormulaData  A15 = IF (ROC_15 >= ROC_MA_15, 1, 0); A15.Name = ("A15"); 
			FormulaData  A20 = IF (ROC_20>= ROC_MA_20, 1, 0); A20.Name = ("A20"); 
			FormulaData  A25 = IF (ROC_25>= ROC_MA_25, 1, 0); A25.Name = ("A25"); 
			FormulaData  A30 = IF (ROC_30>= ROC_MA_30, 1, 0); A30.Name = ("A30"); 
			
			FormulaData  A35 = IF (ROC_35>= ROC_MA_35, 1, 0); A35.Name = ("A35"); 
			FormulaData  A40 = IF (ROC_40>= ROC_MA_40, 1, 0); A40.Name = ("A40"); 
			FormulaData  A45 = IF (ROC_45>= ROC_MA_45, 1, 0); A45.Name = ("A45");
			FormulaData  A50 = IF (ROC_50>= ROC_MA_50, 1, 0); A50.Name = ("A50"); 
			// Ten 0/1 flags times 10 keep Total between 0 and 100 in steps of 10; for example, 7
			// of 10 flags set gives 70.
			FormulaData  Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name = "Total"; Total.SetAttrs ("Width2,ColorBlack"); 
			FormulaData  Total_A = MA (Total, 3); Total_A.Name = "TotalA"; Total_A.SetAttrs ("Width2,ColorRed"); 
			
			// Total moves only in steps of 10, so once it is under 50 it is 40 or lower; a step
			// from 60 on one bar to 40 on the next is such a drop.
			FormulaData  Event1 = CROSSBELOW (Total, 50) ; Event1.Name = ("Event"); Event1.SetAttrs("ColorRed"); // 100-->50			
			// Only Event goes into the package, so it is the single series this formula outputs.
			return new FormulaPackage (new FormulaData[] {Event1}, "");
		}
		
		/// <summary>
		/// Same text as the name given to the returned series.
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
