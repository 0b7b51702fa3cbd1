/*
 * Scores each bar by how many of ten Chaikin Volatility readings are non-negative, and flags when
 * that score drops below its own short average. Each reading smooths the bar range HIGH - LOW with
 * an EMA of length L, for L = 9, 18, ..., 90. It then takes the percent change against the same
 * EMA L bars earlier. The ten signs become 0/1 flags, which are summed and scaled into a 0–100
 * Total and averaged over 3 bars; only the crossing series Event is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_Chaikin_Volatility_9_Thru_90_XBS : FormulaBase
	{
		public HK_Oracle_Bands_Chaikin_Volatility_9_Thru_90_XBS()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, so the HIGH, LOW and other price series used
			// below read from this provider.
			base.DataProvider = DP;

			// Chaikin Volatility
			FormulaData EC5 = EMA((HIGH - LOW), 9);
				EC5.Name = "EC5";
			// Percent change of the smoothed range over 9 bars: if EC5 is 12 now and 10 nine bars
			// back, (12 - 10) / 10 * 100 = 20. Each later pair repeats this with length and
			// look-back both set to the next multiple of 9.
			FormulaData CV5 = ((((EC5 - REF(EC5, 9)) / REF(EC5, 9)) * 100));
				CV5.Name = "CV5";
			FormulaData EC10 = EMA((HIGH - LOW), 18);
				EC10.Name = "EC10";
			FormulaData CV10 = ((((EC10 - REF(EC10, 18)) / REF(EC10, 18)) * 100));
				CV10.Name = "CV10";
			FormulaData EC15 = EMA((HIGH - LOW), 27);
				EC15.Name = "EC15";
			FormulaData CV15 = ((((EC15 - REF(EC15, 27)) / REF(EC15, 27)) * 100));
				CV15.Name = "CV15";
			FormulaData EC20 = EMA((HIGH - LOW), 36);
				EC20.Name = "EC20";
			FormulaData CV20 = ((((EC20 - REF(EC20, 36)) / REF(EC20, 36)) * 100));
				CV20.Name = "CV20";
			FormulaData EC25 = EMA((HIGH - LOW), 45);
				EC25.Name = "EC25";
			FormulaData CV25 = ((((EC25 - REF(EC25, 45)) / REF(EC25, 45)) * 100));
				CV25.Name = "CV25";
			FormulaData EC30 = EMA((HIGH - LOW), 54);
				EC30.Name = "EC30";
			FormulaData CV30 = ((((EC30 - REF(EC30, 54)) / REF(EC30, 54)) * 100));
				CV30.Name = "CV30";
			FormulaData EC35 = EMA((HIGH - LOW), 63);
				EC35.Name = "EC35";
			FormulaData CV35 = ((((EC35 - REF(EC35, 63)) / REF(EC35, 63)) * 100));
				CV35.Name = "CV35";
			FormulaData EC40 = EMA((HIGH - LOW), 72);
				EC40.Name = "EC40";
			FormulaData CV40 = ((((EC40 - REF(EC40, 72)) / REF(EC40, 72)) * 100));
				CV40.Name = "CV40";
			FormulaData EC45 = EMA((HIGH - LOW), 81);
				EC45.Name = "EC45";
			FormulaData CV45 = ((((EC45 - REF(EC45, 81)) / REF(EC45, 81)) * 100));
				CV45.Name = "CV45";
			FormulaData EC50 = EMA((HIGH - LOW), 90);
				EC50.Name = "EC50";
			FormulaData CV50 = ((((EC50 - REF(EC50, 90)) / REF(EC50, 90)) * 100));
				CV50.Name = "CV50";

			// Totalize
			FormulaData A5 = IF (CV5 >=  0, 1, 0);
				A5.Name = "A5";
			FormulaData A10 = IF (CV10 >=  0, 1, 0);
				A10.Name = "A10";
			FormulaData A15 = IF (CV15 >=  0, 1, 0);
				A15.Name = "A15";
			FormulaData A20 = IF (CV20 >=  0, 1, 0);
				A20.Name = "A20";
			FormulaData A25 = IF (CV25 >=  0, 1, 0);
				A25.Name = "A25";
			FormulaData A30 = IF (CV30 >=  0, 1, 0);
				A30.Name = "A30";
			FormulaData A35 = IF (CV35 >=  0, 1, 0);
				A35.Name = "A35";
			FormulaData A40 = IF (CV40 >=  0, 1, 0);
				A40.Name = "A40";
			FormulaData A45 = IF (CV45 >=  0, 1, 0);
				A45.Name = "A45";
			FormulaData A50 = IF (CV50 >=  0, 1, 0);
				A50.Name = "A50";
			// Ten flags times 10 keep Total on 0..100 in steps of 10; seven non-negative readings
			// give 70.
			FormulaData Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10);
				Total.Name = "Total";
				Total.SetAttrs("Width2,ColorBlack");
			// Three-bar simple average of Total, e.g. 70, 80, 60 gives 70; Event compares Total
			// against this line.
			FormulaData TotalA = MA(Total, 3);
				TotalA.Name = "TotalA";
				TotalA.SetAttrs("Width2,ColorRed");

			// Event
			FormulaData Event = CROSSBELOW(Total, TotalA);
				Event.Name = "Event";
				Event.SetAttrs("width2,colorRed");

			// Only Event is packaged for output; every other series here serves as an input to it.
			return new FormulaPackage((new FormulaData[] { Event }), "");
		}

		public override string LongName
		{
			get { return ("Event"); }
		}

		public override string Description
		{
			get { return (""); }
		}
	}
}
