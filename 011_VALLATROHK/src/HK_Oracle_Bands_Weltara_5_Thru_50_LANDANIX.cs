/*
 * Scores bars by how many of ten exponential averages of a volume-weighted price-change series are
 * zero or positive, and flags where the CROSSABOVE test of that score against its own three-bar
 * average holds. Run builds every series in one pass, and the package it returns holds only the
 * Event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
	{
	[UserCategoryAttribute("HK")]
	public class HK_Oracle_Bands_Weltara_5_Thru_50_LANDANIX : FormulaBase
		{
		public HK_Oracle_Bands_Weltara_5_Thru_50_LANDANIX ()
			{ }
		public override FormulaPackage Run (IDataProvider DP)
			{
			// Stores the provider on the base class before any series below is built.
			DataProvider = DP; 
			FormulaData WIDTH = (FormulaData) 11;
			WIDTH.Name = "width";
			FormulaData LOWEST = (FormulaData) 0;
			LOWEST.Name = "lowest";
			FormulaData HIGHEST = (FormulaData) 110;
			HIGHEST.Name = "highest";
			// With highest 110, lowest 0 and width 11 the step is 110 / 11 = 10, so band1 is 100
			// and each next band is 10 lower, down to band11 at 0.
			FormulaData BANDWIDTH = (HIGHEST - LOWEST) / WIDTH;
			BANDWIDTH.Name = "BandWidth";
			FormulaData BAND1 = HIGHEST - BANDWIDTH;
			BAND1.Name = "band1";
			BAND1.SetAttrs("Width2,ColorBlack");
			FormulaData BAND2 = BAND1 - BANDWIDTH;
			BAND2.Name = "band2";
			BAND2.SetAttrs("Width2,ColorBlack");
			FormulaData BAND3 = BAND2 - BANDWIDTH;
			BAND3.Name = "band3";
			BAND3.SetAttrs("Width2,ColorBlack");
			FormulaData BAND4 = BAND3 - BANDWIDTH;
			BAND4.Name = "band4";
			BAND4.SetAttrs("Width2,ColorBlack");
			FormulaData BAND5 = BAND4 - BANDWIDTH;
			BAND5.Name = "band5";
			BAND5.SetAttrs("Width2,ColorBlack");
			FormulaData BAND6 = BAND5 - BANDWIDTH;
			BAND6.Name = "band6";
			BAND6.SetAttrs("Width2,ColorBlack");
			FormulaData BAND7 = BAND6 - BANDWIDTH;
			BAND7.Name = "band7";
			BAND7.SetAttrs("Width2,ColorBlack");
			FormulaData BAND8 = BAND7 - BANDWIDTH;
			BAND8.Name = "band8";
			BAND8.SetAttrs("Width2,ColorBlack");
			FormulaData BAND9 = BAND8 - BANDWIDTH;
			BAND9.Name = "band9";
			BAND9.SetAttrs("Width2,ColorBlack");
			FormulaData BAND10 = BAND9 - BANDWIDTH;
			BAND10.Name = "band10";
			BAND10.SetAttrs("Width2,ColorBlack");
			FormulaData BAND11 = BAND10 - BANDWIDTH;
			BAND11.Name = "band11";
			BAND11.SetAttrs("Width2,ColorBlack");
			// A zero two-bar range gives 0 instead of a division by zero; otherwise a close of 105
			// after 100, a range of 10 and volumes 2000 and 1000 give 5 / 10 * 3000 / 2 = 750.
			FormulaData A = IF((HHV (H, 2) - LLV (L, 2)) == 0, 0, (C - REF (C, 1)) / (HHV (H, 2) - LLV (L, 2)) * (V + REF (V, 1)) / (FormulaData) 2);
			A.Name = "A";
			// Each flag is 1 when its average is zero or above, so a flat series counts as up.
			FormulaData A5 = IF (EMA (A, 5) >= 0, 1, 0);
			A5.Name = "A5";
			FormulaData A10 = IF (EMA (A, 10) >= 0, 1, 0);
			A10.Name = "A10";
			FormulaData A15 = IF (EMA (A, 15) >= 0, 1, 0);
			A15.Name = "A15";
			FormulaData A20 = IF (EMA (A, 20) >= 0, 1, 0);
			A20.Name = "A20";
			FormulaData A25 = IF (EMA (A, 25) >= 0, 1, 0);
			A25.Name = "A25";
			FormulaData A30 = IF (EMA (A, 30) >= 0, 1, 0);
			A30.Name = "A30";
			FormulaData A35 = IF (EMA (A, 35) >= 0, 1, 0);
			A35.Name = "A35";
			FormulaData A40 = IF (EMA (A, 40) >= 0, 1, 0);
			A40.Name = "A40";
			FormulaData A45 = IF (EMA (A, 45) >= 0, 1, 0);
			A45.Name = "A45";
			FormulaData A50 = IF (EMA (A, 50) >= 0, 1, 0);
			A50.Name = "A50";
			// Seven flags at 1 give 70; Total moves in steps of 10 from 0 to 100.
			FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");
			// Totals of 70, 80 and 90 give a TotalA of 80.
			FormulaData TotalA = MA (Total, 3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			FormulaData Event = CROSSABOVE (Total, TotalA);
			Event.Name = "Event";
			Event.SetAttrs("ColorGreen");
			return new FormulaPackage (new FormulaData[] { Event }, "");
			}
		public override string LongName
			{ get { return "Event"; } }
		public override string Description
			{ get { return ""; } }
		}
	}
