/*
 * Builds one returned series from ten trend tests on the close series C, with EMA periods from 7
 * to 70 in steps of 7. Each period is called long when BARSSINCE of its rising one-bar EMA test is
 * smaller than BARSSINCE of its falling test. Total adds the ten long series times 10. TotalA
 * takes a 3-bar MA of Total, and Event is CROSSBELOW of Total against TotalA, so the threshold
 * moves with Total itself.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	/// <summary>
	/// Run rebuilds every series from the provider on each call, and the class keeps no fields
	/// between calls.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PS_EMA_7_Thru_70_XBS : FormulaBase
	{
		public HK_Oracle_Bands_PS_EMA_7_Thru_70_XBS()
		{
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// The provider is assigned first, ahead of every series expression built in Run.
			DataProvider = DP;
			
			// The strict comparisons leave a flat bar, where the EMA equals its previous value, in
			// neither A5 nor B5.
			FormulaData A5 = EMA(C,7) > REF(EMA(C,7),1);
			A5.Name = "A5";
			FormulaData B5 = EMA(C,7) < REF(EMA(C,7),1);
			B5.Name = "B5";
			
			// For example, if B5 was last true 1 bar back and A5 4 bars back, 4 < 1 is false, so
			// Long5 is false and Short5 is true. When the counts are equal, both are false.
			FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
			Long5.Name = "Long5";
			Long5.SetAttrs("ColorGreen");
			FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
			Short5.Name = "Short5";
			Short5.SetAttrs("ColorRed");


		
			// The same block repeats for periods 14 through 70. Each one must produce its Long
			// series before Total, which sums all ten.
			FormulaData A10 = EMA(C,14) > REF(EMA(C,14),1);
			A10.Name = "A10";
			FormulaData B10 = EMA(C,14) < REF(EMA(C,14),1);
			B10.Name = "B10";
			
			FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
			Long10.Name = "Long10";
			Long10.SetAttrs("ColorGreen");
			FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
			Short10.Name = "Short10";
			Short10.SetAttrs("ColorRed");
			
			FormulaData A15 = EMA(C,21) > REF(EMA(C,21),1);
			A15.Name = "A15";
			FormulaData B15 = EMA(C,21) < REF(EMA(C,21),1);
			B15.Name = "B15";
			
			FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
			Long15.Name = "Long15";
			Long15.SetAttrs("ColorGreen");
			FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
			Short15.Name = "Short15";
			Short15.SetAttrs("ColorRed");
			
			FormulaData A20 = EMA(C,28) > REF(EMA(C,28),1);
			A20.Name = "A20";
			FormulaData B20 = EMA(C,28) < REF(EMA(C,28),1);
			B20.Name = "B20";
			
			FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
			Long20.Name = "Long20";
			Long20.SetAttrs("ColorGreen");
			FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
			Short20.Name = "Short20";
			Short20.SetAttrs("ColorRed");
			
			FormulaData A25 = EMA(C,35) > REF(EMA(C,35),1);
			A25.Name = "A25";
			FormulaData B25 = EMA(C,35) < REF(EMA(C,35),1);
			B25.Name = "B25";
			
			FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
			Long25.Name = "Long25";
			Long25.SetAttrs("ColorGreen");
			FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
			Short25.Name = "Short25";
			Short25.SetAttrs("ColorRed");
			
			FormulaData A30 = EMA(C,42) > REF(EMA(C,42),1);
			A30.Name = "A30";
			FormulaData B30 = EMA(C,42) < REF(EMA(C,42),1);
			B30.Name = "B30";
			
			FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
			Long30.Name = "Long30";
			Long30.SetAttrs("ColorGreen");
			FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
			Short30.Name = "Short30";
			Short30.SetAttrs("ColorRed");
			
			FormulaData A35 = EMA(C,49) > REF(EMA(C,49),1);
			A35.Name = "A35";
			FormulaData B35 = EMA(C,49) < REF(EMA(C,49),1);
			B35.Name = "B35";
			
			FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
			Long35.Name = "Long35";
			Long35.SetAttrs("ColorGreen");
			FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
			Short35.Name = "Short35";
			Short35.SetAttrs("ColorRed");
			
			FormulaData A40 = EMA(C,56) > REF(EMA(C,56),1);
			A40.Name = "A40";
			FormulaData B40 = EMA(C,56) < REF(EMA(C,56),1);
			B40.Name = "B40";
			
			FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
			Long40.Name = "Long40";
			Long40.SetAttrs("ColorGreen");
			FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
			Short40.Name = "Short40";
			Short40.SetAttrs("ColorRed");
			
			FormulaData A45 = EMA(C,63) > REF(EMA(C,63),1);
			A45.Name = "A45";
			FormulaData B45 = EMA(C,63) < REF(EMA(C,63),1);
			B45.Name = "B45";
			
			FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
			Long45.Name = "Long45";
			Long45.SetAttrs("ColorGreen");
			FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
			Short45.Name = "Short45";
			Short45.SetAttrs("ColorRed");

			FormulaData A50 = EMA(C,70) > REF(EMA(C,70),1);
			A50.Name = "A50";
			FormulaData B50 = EMA(C,70) < REF(EMA(C,70),1);
			B50.Name = "B50";
			
			FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
			Long50.Name = "Long50";
			Long50.SetAttrs("ColorGreen");
			FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
			Short50.Name = "Short50";
			Short50.SetAttrs("ColorRed");
			
			// If each Long series is 0 or 1, Total ranges from 0 to 100 in steps of 10. For
			// example, three long periods give 30.
			FormulaData Total = ( Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50 ) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			
			// TotalA must exist before Event because Event compares against it. If MA is a simple
			// mean, Total values of 40, 70 and 70 give 60.
			FormulaData TotalA = MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			
			// Event marks bars where Total crosses below its own 3-bar average, for example Total
			// falling to 50 while TotalA is still 60.
			FormulaData Event = CROSSBELOW(Total,TotalA);
			Event.Name = "Event";
			Event.SetAttrs("ColorRed");
			
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
		/// <summary>
		/// LongName returns the same text as the Event series name.
		/// </summary>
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
