/*
 * Builds a ten-vote momentum score from closing prices and returns an event series for bars where
 * that score falls through 50. Ten percentage price oscillators come from overlapping EMA pairs
 * that step by 3 bars (3/6 up to 30/33). Each oscillator is compared with its own EMA signal line
 * to give a 0 or 1 vote. The votes are summed and scaled to a 0 to 100 Total, and only the
 * crossing series is placed in the returned package.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Oracle_Bands_PPO_v3_3_Thru_30_XB50 : JalveVel.Edge.Scripting.FormulaBase
	{
		public HK_Oracle_Bands_PPO_v3_3_Thru_30_XB50()
		{
		}

		public override FormulaPackage Run(IDataProvider DP) 
		{ 
			// The provider is stored before any series is built, because CLOSE and every indicator
			// call below are evaluated after this point.
			this.DataProvider = DP;
			
			// Percentage gap of the fast EMA over the slow one. With EMA(CLOSE,3)=101 and
			// EMA(CLOSE,6)=100 this gives (101-100)/100*100 = 1, and the value turns negative when
			// the fast average is below the slow one.
			FormulaData PPO5 = (EMA(CLOSE, 3) - EMA(CLOSE, 6)) / EMA(CLOSE, 6) * 100;
			PPO5.Name = "PPO5";
			// Signal line for this oscillator. Later pairs lengthen it by 3 each time, from 2 here
			// to 27 on PPO50.
			FormulaData M5 = EMA(PPO5, 2);
			M5.Name = "M5";
			
			FormulaData PPO10 = (EMA(CLOSE, 6) - EMA(CLOSE, 9)) / EMA(CLOSE, 9) * 100;
			PPO10.Name = "PPO10";
			FormulaData M10 = EMA(PPO10, 3);
			M10.Name = "M10";
			
			FormulaData PPO15 = (EMA(CLOSE, 9) - EMA(CLOSE, 12)) / EMA(CLOSE, 12) * 100;
			PPO15.Name = "PPO15";
			FormulaData M15 = EMA(PPO15, 6);
			M15.Name = "M15";
			
			FormulaData PPO20 = (EMA(CLOSE, 12) - EMA(CLOSE, 15)) / EMA(CLOSE, 15) * 100;
			PPO20.Name = "PPO20";
			FormulaData M20 = EMA(PPO20, 9);
			M20.Name = "M20";
			
			FormulaData PPO25 = (EMA(CLOSE, 15) - EMA(CLOSE, 18)) / EMA(CLOSE, 18) * 100;
			PPO25.Name = "PPO25";
			FormulaData M25 = EMA(PPO25, 12);
			M25.Name = "M25";
			
			FormulaData PPO30 = (EMA(CLOSE, 18) - EMA(CLOSE, 21)) / EMA(CLOSE, 21) * 100;
			PPO30.Name = "PPO30";
			FormulaData M30 = EMA(PPO30, 15);
			M30.Name = "M30";
			
			FormulaData PPO35 = (EMA(CLOSE, 21) - EMA(CLOSE, 24)) / EMA(CLOSE, 24) * 100;
			PPO35.Name = "PPO35";
			FormulaData M35 = EMA(PPO35, 18);
			M35.Name = "M35";
			
			FormulaData PPO40 = (EMA(CLOSE, 24) - EMA(CLOSE, 27)) / EMA(CLOSE, 27) * 100;
			PPO40.Name = "PPO40";
			FormulaData M40 = EMA(PPO40, 21);
			M40.Name = "M40";
			
			FormulaData PPO45 = (EMA(CLOSE, 27) - EMA(CLOSE, 30)) / EMA(CLOSE, 30) * 100;
			PPO45.Name = "PPO45";
			FormulaData M45 = EMA(PPO45, 24);
			M45.Name = "M45";
			
			// Last and slowest pair, so the score needs at least 33 bars of closes before every
			// vote rests on a full slow window.
			FormulaData PPO50 = (EMA(CLOSE, 30) - EMA(CLOSE, 33)) / EMA(CLOSE, 33) * 100;
			PPO50.Name = "PPO50";
			FormulaData M50 = EMA(PPO50, 27);
			M50.Name = "M50";

			// The vote is 1 when the oscillator is at or above its signal, so a tie counts as 1;
			// otherwise it is 0.
			FormulaData A5 = IF(PPO5 >= M5, 1.0f, 0.0f);
			A5.Name = "A5";
			
			FormulaData A10 = IF(PPO10 >= M10, 1.0f, 0.0f);
			A10.Name = "A10";
					
			FormulaData A15 = IF(PPO15 >= M15, 1.0f, 0.0f);
			A15.Name = "A15";
			
			FormulaData A20 = IF(PPO20 >= M20, 1.0f, 0.0f);
			A20.Name = "A20";
						
			FormulaData A25 = IF(PPO25 >= M25, 1.0f, 0.0f);
			A25.Name = "A25";
	
			FormulaData A30 = IF(PPO30 >= M30, 1.0f, 0.0f);
			A30.Name = "A30";
						
			FormulaData A35 = IF(PPO35 >= M35, 1.0f, 0.0f);
			A35.Name = "A35";
			
			FormulaData A40 = IF(PPO40 >= M40, 1.0f, 0.0f);
			A40.Name = "A40";
			
			FormulaData A45 = IF(PPO45 >= M45, 1.0f, 0.0f);
			A45.Name = "A45";
			
			FormulaData A50 = IF(PPO50 >= M50, 1.0f, 0.0f);
			A50.Name = "A50";
			
			// Ten 0/1 votes times 10 give a score from 0 to 100 in steps of 10; for example, six
			// votes yield 60.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
	
			// Three-bar simple average of the score: Totals of 60, 50 and 40 average to 50.
			FormulaData TotalA = MA(Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
	
			// Flags bars where Total crosses beneath the fixed 50 level, such as a drop from 60 to
			// 40.
			FormulaData E1 = CROSSBELOW(Total, 50);
			E1.Name = "Event";
			E1.SetAttrs(new string[] { "ColorRed" });
	
			// E1 is the only series put into the package, with an empty second argument.
			return new FormulaPackage(new FormulaData[] { E1 }, "");
		}
		
		/// <summary>
        /// Returns a user-specified "long" name for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                // Same text as the Name given to E1 in Run.
                return "Event";
            }
        }

        /// <summary>
        /// Returns a user-specified description of this formula.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
	}
}
