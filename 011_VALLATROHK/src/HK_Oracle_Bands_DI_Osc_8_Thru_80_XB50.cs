/*
 * Builds the agreement score from ten PDI-minus-MDI oscillators with periods 8 through 80, and
 * marks bars where the score falls through the fixed level 50. It is the downward counterpart of
 * the XA50 formula, and its Event is drawn in red instead of green.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{ 
  [UserCategory("HK")]
	public class HK_Oracle_Bands_DI_Osc_8_Thru_80_XB50 : FormulaBase
	{
		public HK_Oracle_Bands_DI_Osc_8_Thru_80_XB50() {}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// Names and periods differ; for example, DIOsc25 uses period 40, not 25.
			var DIOsc5 = PDI(HIGH,LOW,CLOSE,8) - MDI(HIGH,LOW,CLOSE,8);
			DIOsc5.Name = "DIOsc5";
			var DIOsc10 = PDI(HIGH,LOW,CLOSE,16) - MDI(HIGH,LOW,CLOSE,16);
			DIOsc10.Name = "DIOsc10";
			var DIOsc15 = PDI(HIGH,LOW,CLOSE,24) - MDI(HIGH,LOW,CLOSE,24);
			DIOsc15.Name = "DIOsc15";
			var DIOsc20 = PDI(HIGH,LOW,CLOSE,32) - MDI(HIGH,LOW,CLOSE,32);
			DIOsc20.Name = "DIOsc20";
			var DIOsc25 = PDI(HIGH,LOW,CLOSE,40) - MDI(HIGH,LOW,CLOSE,40);
			DIOsc25.Name = "DIOsc25";
			var DIOsc30 = PDI(HIGH,LOW,CLOSE,48) - MDI(HIGH,LOW,CLOSE,48);
			DIOsc30.Name = "DIOsc30";
			var DIOsc35 = PDI(HIGH,LOW,CLOSE,56) - MDI(HIGH,LOW,CLOSE,56);
			DIOsc35.Name = "DIOsc35";
			var DIOsc40 = PDI(HIGH,LOW,CLOSE,64) - MDI(HIGH,LOW,CLOSE,64);
			DIOsc40.Name = "DIOsc40";
			var DIOsc45 = PDI(HIGH,LOW,CLOSE,72) - MDI(HIGH,LOW,CLOSE,72);
			DIOsc45.Name = "DIOsc45";
			var DIOsc50 = PDI(HIGH,LOW,CLOSE,80) - MDI(HIGH,LOW,CLOSE,80);
			DIOsc50.Name = "DIOsc50";

			// Each IF yields 1 for a non-negative oscillator and 0 otherwise, so the ten flags
			// count the agreeing periods.
			var A5 = IF((DIOsc5 >= 0),1,0);
			A5.Name = "A5";
			var A10 = IF((DIOsc10 >= 0),1,0);
			A10.Name = "A10";
			var A15 = IF((DIOsc15 >= 0),1,0);
			A15.Name = "A15";
			var A20 = IF((DIOsc20 >= 0),1,0);
			A20.Name = "A20";
			var A25 = IF((DIOsc25 >= 0),1,0);
			A25.Name = "A25";
			var A30 = IF((DIOsc30 >= 0),1,0);
			A30.Name = "A30";
			var A35 = IF((DIOsc35 >= 0),1,0);
			A35.Name = "A35";
			var A40 = IF((DIOsc40 >= 0),1,0);
			A40.Name = "A40";
			var A45 = IF((DIOsc45 >= 0),1,0);
			A45.Name = "A45";
			var A50 = IF((DIOsc50 >= 0),1,0);
			A50.Name = "A50";

			// Example: flags that sum to 6 give a Total of 60, and flags that sum to 4 give 40.
			var Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			var TotalA = MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");

			// If Total drops from 60 on one bar to 40 on the next, it crosses below 50, and Event
			// is set on the later bar.
			var Event = CROSSBELOW(Total,50);
			Event.Name = "Event";
			Event.SetAttrs("ColorRed");

			FormulaData[] plots = { Event };

			return new FormulaPackage(plots, "");
		}

		/// <summary>
		/// LongName and Description return the same text in all four formulas shown, and the
		/// description is empty.
		/// </summary>
		public override string LongName { get { return "Event"; } }
		public override string Description { get { return "";    } }

	}
}
