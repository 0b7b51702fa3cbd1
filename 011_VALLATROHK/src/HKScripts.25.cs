/*
 * Two chart formulas score how many of ten exponential averages of C are rising, and mark the bars
 * where that score turns upward. Each Run takes EMAs of C with periods 10 through 100 in steps of
 * 10, applies ROR with 2 to each, and counts how many results are zero or above. It then scales
 * that count to a 0–100 score. The first class signals when the score crosses above the fixed
 * level 50, and the second when it crosses above its own 3-bar moving average. Both return only
 * the Event series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	/// <summary>
	/// This is the fixed-level variant: Event compares the slope score with the constant 50.
	/// </summary>
	[UserCategory("HK")]
	public  class HK_Oracle_Bands_MINOZO_Slope_10_Thru_100_XA50 : FormulaBase
	{
		
		public  HK_Oracle_Bands_MINOZO_Slope_10_Thru_100_XA50 ()
		{
		}
		
		/// <summary>
		/// Builds the result as one chain of series operations, where each step's output feeds the
		/// next. The order of declarations is therefore the order of dependencies.
		/// </summary>
		public  override  FormulaPackage Run(IDataProvider DP)
		{
			// Stores the provider on the base class before any series helper is called, since
			// every series below is derived from C.
			DataProvider = DP;

			// Each variable suffix is half the EMA period: EMA_5 uses period 10 and EMA_50 uses
			// period 100. The Name strings follow the suffix, not the period.
			FormulaData EMA_5 = EMA (C,10);
			EMA_5.Name = "EMA5";
			// Only the sign of each ROR result is used below, and a result of exactly zero counts
			// as upward.
			FormulaData Slope_5 = ROR (EMA_5,2);
			Slope_5.Name = "SLOPE5";

			FormulaData EMA_10 = EMA (C,20);
			EMA_10.Name = "EMA10";
			FormulaData Slope_10 = ROR (EMA_10,2);
			Slope_10.Name = "SLOPE10";

			FormulaData EMA_15 = EMA (C,30);
			EMA_15.Name = "EMA15";
			FormulaData Slope_15 = ROR (EMA_15,2);
			Slope_15.Name = "SLOPE15";

			FormulaData EMA_20 = EMA (C,40);
			EMA_20.Name = "EMA20";
			FormulaData Slope_20 = ROR (EMA_20,2);
			Slope_20.Name = "SLOPE20";

			FormulaData EMA_25 = EMA (C,50);
			EMA_25.Name = "EMA25";
			FormulaData Slope_25 = ROR (EMA_25,2);
			Slope_25.Name = "SLOPE25";

			FormulaData EMA_30 = EMA (C,60);
			EMA_30.Name = "EMA30";
			FormulaData Slope_30 = ROR (EMA_30,2);
			Slope_30.Name = "SLOPE30";

			FormulaData EMA_35 = EMA (C,70);
			EMA_35.Name = "EMA35";
			FormulaData Slope_35 = ROR (EMA_35,2);
			Slope_35.Name = "SLOPE35";

			FormulaData EMA_40 = EMA (C,80);
			EMA_40.Name = "EMA40";
			FormulaData Slope_40 = ROR (EMA_40,2);
			Slope_40.Name = "SLOPE40";

			FormulaData EMA_45 = EMA (C,90);
			EMA_45.Name = "EMA45";
			FormulaData Slope_45 = ROR (EMA_45,2);
			Slope_45.Name = "SLOPE45";

			FormulaData EMA_50 = EMA (C,100);
			EMA_50.Name = "EMA50";
			FormulaData Slope_50 = ROR (EMA_50,2);
			Slope_50.Name = "SLOPE50";

			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";

			FormulaData BandWidth = (highest-lowest)/width;
			BandWidth.Name = "BandWidth";
			FormulaData band1 = highest-BandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");

			FormulaData band2 = band1-BandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");

			FormulaData band3 = band2-BandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");

			FormulaData band4 = band3-BandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");

			FormulaData band5 = band4-BandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");

			FormulaData band6 = band5-BandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");

			FormulaData band7 = band6-BandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");

			FormulaData band8 = band7-BandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");

			FormulaData band9 = band8-BandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");

			FormulaData band10 = band9-BandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");

			FormulaData band11 = band10-BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");

			// Each A flag is 1 when its slope is zero or positive and 0 otherwise, so the ten
			// flags add up to a count from 0 to 10.
			FormulaData A5 = IF(Slope_5>=0,1,0);
			A5.Name = "A5";

			FormulaData A10 = IF(Slope_10>=0,1,0);
			A10.Name = "A10";

			FormulaData A15 = IF(Slope_15>=0,1,0);
			A15.Name = "A15";

			FormulaData A20 = IF(Slope_20>=0,1,0);
			A20.Name = "A20";

			FormulaData A25 = IF(Slope_25>=0,1,0);
			A25.Name = "A25";

			FormulaData A30 = IF(Slope_30>=0,1,0);
			A30.Name = "A30";

			FormulaData A35 = IF(Slope_35>=0,1,0);
			A35.Name = "A35";

			FormulaData A40 = IF(Slope_40>=0,1,0);
			A40.Name = "A40";

			FormulaData A45 = IF(Slope_45>=0,1,0);
			A45.Name = "A45";

			FormulaData A50 = IF(Slope_50>=0,1,0);
			A50.Name = "A50";

			// Multiplying by 10 maps the count onto 0–100 in steps of 10. For example, seven
			// non-negative slopes give 70 and all ten give 100.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			FormulaData TotalA = MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			
			// Total only takes multiples of 10, so rising above 50 means reaching at least 60.
			// That requires six or more of the ten slopes to be non-negative.
			FormulaData Event = CROSSABOVE(Total,50);
			Event.Name = "Event";
			Event.SetAttrs("width2,colorGreen");
			
			// The package holds only Event, so it is the only series the caller receives from this
			// formula.
			return new  FormulaPackage(new FormulaData[]{Event},"");	
		}
	
		/// <summary>
		/// Both classes return the same text here.
		/// </summary>
		public override string LongName {
			get {return "Events";}
		}

		public override string Description {
			get {return "";}
		}
	}  
	/// <summary>
	/// Same computation as the class above except for the signal line: Event compares Total with
	/// its own 3-bar average rather than with a fixed level.
	/// </summary>
	[UserCategory("HK")]
	public  class HK_Oracle_Bands_MINOZO_Slope_10_Thru_100_LANDANIX : FormulaBase
	{
		
		public  HK_Oracle_Bands_MINOZO_Slope_10_Thru_100_LANDANIX ()
		{
		}
		
		/// <summary>
		/// Identical to the first Run up to Total, and no code is shared between the two. When
		/// changing periods, flags or scaling, edit both classes to keep them in step.
		/// </summary>
		public  override  FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			
			FormulaData EMA_5 = EMA (C,10);
			EMA_5.Name = "EMA5";
			FormulaData Slope_5 = ROR (EMA_5,2);
			Slope_5.Name = "SLOPE5";

			FormulaData EMA_10 = EMA (C,20);
			EMA_10.Name = "EMA10";
			FormulaData Slope_10 = ROR (EMA_10,2);
			Slope_10.Name = "SLOPE10";

			FormulaData EMA_15 = EMA (C,30);
			EMA_15.Name = "EMA15";
			FormulaData Slope_15 = ROR (EMA_15,2);
			Slope_15.Name = "SLOPE15";

			FormulaData EMA_20 = EMA (C,40);
			EMA_20.Name = "EMA20";
			FormulaData Slope_20 = ROR (EMA_20,2);
			Slope_20.Name = "SLOPE20";

			FormulaData EMA_25 = EMA (C,50);
			EMA_25.Name = "EMA25";
			FormulaData Slope_25 = ROR (EMA_25,2);
			Slope_25.Name = "SLOPE25";

			FormulaData EMA_30 = EMA (C,60);
			EMA_30.Name = "EMA30";
			FormulaData Slope_30 = ROR (EMA_30,2);
			Slope_30.Name = "SLOPE30";

			FormulaData EMA_35 = EMA (C,70);
			EMA_35.Name = "EMA35";
			FormulaData Slope_35 = ROR (EMA_35,2);
			Slope_35.Name = "SLOPE35";

			FormulaData EMA_40 = EMA (C,80);
			EMA_40.Name = "EMA40";
			FormulaData Slope_40 = ROR (EMA_40,2);
			Slope_40.Name = "SLOPE40";

			FormulaData EMA_45 = EMA (C,90);
			EMA_45.Name = "EMA45";
			FormulaData Slope_45 = ROR (EMA_45,2);
			Slope_45.Name = "SLOPE45";

			FormulaData EMA_50 = EMA (C,100);
			EMA_50.Name = "EMA50";
			FormulaData Slope_50 = ROR (EMA_50,2);
			Slope_50.Name = "SLOPE50";

			FormulaData width = 11;
			width.Name = "width";
			FormulaData lowest = 0;
			lowest.Name = "lowest";
			FormulaData highest = 110;
			highest.Name = "highest";

			FormulaData BandWidth = (highest-lowest)/width;
			BandWidth.Name = "BandWidth";
			FormulaData band1 = highest-BandWidth;
			band1.Name = "band1";
			band1.SetAttrs("Width2,ColorBlack");

			FormulaData band2 = band1-BandWidth;
			band2.Name = "band2";
			band2.SetAttrs("Width2,ColorBlack");

			FormulaData band3 = band2-BandWidth;
			band3.Name = "band3";
			band3.SetAttrs("Width2,ColorBlack");

			FormulaData band4 = band3-BandWidth;
			band4.Name = "band4";
			band4.SetAttrs("Width2,ColorBlack");

			FormulaData band5 = band4-BandWidth;
			band5.Name = "band5";
			band5.SetAttrs("Width2,ColorBlack");

			FormulaData band6 = band5-BandWidth;
			band6.Name = "band6";
			band6.SetAttrs("Width2,ColorBlack");

			FormulaData band7 = band6-BandWidth;
			band7.Name = "band7";
			band7.SetAttrs("Width2,ColorBlack");

			FormulaData band8 = band7-BandWidth;
			band8.Name = "band8";
			band8.SetAttrs("Width2,ColorBlack");

			FormulaData band9 = band8-BandWidth;
			band9.Name = "band9";
			band9.SetAttrs("Width2,ColorBlack");

			FormulaData band10 = band9-BandWidth;
			band10.Name = "band10";
			band10.SetAttrs("Width2,ColorBlack");

			FormulaData band11 = band10-BandWidth;
			band11.Name = "band11";
			band11.SetAttrs("Width2,ColorBlack");

			FormulaData A5 = IF(Slope_5>=0,1,0);
			A5.Name = "A5";

			FormulaData A10 = IF(Slope_10>=0,1,0);
			A10.Name = "A10";

			FormulaData A15 = IF(Slope_15>=0,1,0);
			A15.Name = "A15";

			FormulaData A20 = IF(Slope_20>=0,1,0);
			A20.Name = "A20";

			FormulaData A25 = IF(Slope_25>=0,1,0);
			A25.Name = "A25";

			FormulaData A30 = IF(Slope_30>=0,1,0);
			A30.Name = "A30";

			FormulaData A35 = IF(Slope_35>=0,1,0);
			A35.Name = "A35";

			FormulaData A40 = IF(Slope_40>=0,1,0);
			A40.Name = "A40";

			FormulaData A45 = IF(Slope_45>=0,1,0);
			A45.Name = "A45";

			FormulaData A50 = IF(Slope_50>=0,1,0);
			A50.Name = "A50";

			// Same 0–100 score as in the first class, in steps of 10.
			FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
			Total.Name = "Total";
			Total.SetAttrs("Width2,ColorBlack");

			// TotalA smooths the score over 3 bars and so lags Total. A sudden jump in Total
			// therefore lifts it above TotalA for at least one bar.
			FormulaData TotalA = MA(Total,3);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width2,ColorRed");
			
			// Fires when Total crosses above TotalA. For example, Total sits at 40 for several
			// bars with TotalA also at 40, then Total jumps to 70. TotalA is still below 70 on
			// that bar, so Event marks it.
			FormulaData Event = CROSSABOVE(Total,TotalA);
			Event.Name = "Event";
			Event.SetAttrs("width2,colorGreen");
			
			// As in the first class, the returned package holds only Event.
			return new  FormulaPackage(new FormulaData[]{Event},"");	
		}
	
		/// <summary>
		/// Both classes return the same text here.
		/// </summary>
		public override string LongName {
			get {return "Events";}
		}

		public override string Description {
			get {return "";}
		}
	} 
}
