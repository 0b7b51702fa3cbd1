/*
 * Counts how many of ten pairs of exponential moving averages of the close have the faster average
 * at or above the slower one, and signals when that count weakens against its own recent level.
 * Each pair's percentage gap is turned into a 0/1 flag, and the flags are summed and scaled by 10
 * into a 0–100 score. A 3-bar moving average of the score is built, and the returned series marks
 * bars where the score crosses below that average.
 */
using System.Linq;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Imported from JalveVel Library
	/// </summary>
    [UserCategory("HK")]
	public class HK_Oracle_Bands_PPO_v1_3_Thru_30_XBS : FormulaBase
	{
		public HK_Oracle_Bands_PPO_v1_3_Thru_30_XBS(){}

			public override FormulaPackage Run(IDataProvider DP)
			{
			// The provider is set on the base class before CLOSE and the EMA series are used.
			DataProvider = DP;
					// Each PPO series measures the fast EMA's percent gap to the slow EMA over
					// pairs 2/3, 3/6, then steps of 3 up to 27/30; 102 against 100 gives 2.0.
					var PPO5 = ((EMA(CLOSE, 2.00) - EMA(CLOSE, 3.00)) / EMA(CLOSE, 3.00) * 100.00); 
				PPO5.Name = "PPO5"; 
					var PPO10 = ((EMA(CLOSE, 3.00) - EMA(CLOSE, 6.00)) / EMA(CLOSE, 6.00) * 100.00); 
				PPO10.Name = "PPO10"; 
					var PPO15 = ((EMA(CLOSE, 6.00) - EMA(CLOSE, 9.00)) / EMA(CLOSE, 9.00) * 100.00); 
				PPO15.Name = "PPO15"; 
					var PPO20 = ((EMA(CLOSE, 9.00) - EMA(CLOSE, 12.00)) / EMA(CLOSE, 12.00) * 100.00); 
				PPO20.Name = "PPO20"; 
					var PPO25 = ((EMA(CLOSE, 12.00) - EMA(CLOSE, 15.00)) / EMA(CLOSE, 15.00) * 100.00); 
				PPO25.Name = "PPO25"; 
					var PPO30 = ((EMA(CLOSE, 15.00) - EMA(CLOSE, 18.00)) / EMA(CLOSE, 18.00) * 100.00); 
				PPO30.Name = "PPO30"; 
					var PPO35 = ((EMA(CLOSE, 18.00) - EMA(CLOSE, 21.00)) / EMA(CLOSE, 21.00) * 100.00); 
				PPO35.Name = "PPO35"; 
					var PPO40 = ((EMA(CLOSE, 21.00) - EMA(CLOSE, 24.00)) / EMA(CLOSE, 24.00) * 100.00); 
				PPO40.Name = "PPO40"; 
					var PPO45 = ((EMA(CLOSE, 24.00) - EMA(CLOSE, 27.00)) / EMA(CLOSE, 27.00) * 100.00); 
				PPO45.Name = "PPO45"; 
					var PPO50 = ((EMA(CLOSE, 27.00) - EMA(CLOSE, 30.00)) / EMA(CLOSE, 30.00) * 100.00); 
				PPO50.Name = "PPO50"; 
					// A zero gap is flagged as 1, just like a positive one.
					var A5 = (IF((PPO5 >= 0.00), 1.00, 0.00)); 
				A5.Name = "A5"; 
					var A10 = (IF((PPO10 >= 0.00), 1.00, 0.00)); 
				A10.Name = "A10"; 
					var A15 = (IF((PPO15 >= 0.00), 1.00, 0.00)); 
				A15.Name = "A15"; 
					var A20 = (IF((PPO20 >= 0.00), 1.00, 0.00)); 
				A20.Name = "A20"; 
					var A25 = (IF((PPO25 >= 0.00), 1.00, 0.00)); 
				A25.Name = "A25"; 
					var A30 = (IF((PPO30 >= 0.00), 1.00, 0.00)); 
				A30.Name = "A30"; 
					var A35 = (IF((PPO35 >= 0.00), 1.00, 0.00)); 
				A35.Name = "A35"; 
					var A40 = (IF((PPO40 >= 0.00), 1.00, 0.00)); 
				A40.Name = "A40"; 
					var A45 = (IF((PPO45 >= 0.00), 1.00, 0.00)); 
				A45.Name = "A45"; 
					var A50 = (IF((PPO50 >= 0.00), 1.00, 0.00)); 
				A50.Name = "A50"; 
					// Ten flags times 10 bound Total to 0–100 in steps of 10, so three set flags
					// give 30.
					var Total = ((((((((((A5 +A10) +A15) +A20) +A25) +A30) +A35) +A40) +A45) +A50) * 10.00); 
				Total.Name = "Total"; 
				Total.SetAttrs( "Width2,ColorBlack"); 
					// The 3-bar moving average trails Total, so a sudden drop in Total leaves
					// TotalA above it for a while.
					var TotalA = MA( Total, 3.00); 
				TotalA.Name = "TotalA"; 
				TotalA.SetAttrs( "Width2,ColorRed"); 
					// Fires when the score falls under its lagging average, for example Total
					// dropping from 80 to 50 while TotalA still sits above 50.
					var Event = CROSSBELOW( Total, TotalA); 
				Event.Name = "Event"; 
				Event.SetAttrs( "ColorRed"); 
				// Only Event is returned; every other series is an intermediate step toward it.
				return new FormulaPackage(	new [] { 
					 Event }, ""); 
				 
		}
									public override string LongName { get { return "Event";  } }
						public override string Description { get { return "";  } }
			}
}
