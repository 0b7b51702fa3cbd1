/*
 * Three chart formulas share one pipeline over closing prices. Each takes ten RSI series with
 * periods 10 through 100 and turns each into a 1 when it is at or above 50, or a 0 otherwise. The
 * ten flags are summed and scaled to a 0–100 score, and that score is smoothed with a 3-bar MA.
 * Eleven band levels are also built and styled. The three classes differ only in the crossing test
 * that produces the single "Event" series they return: score above its MA, score below 50, or
 * score below its MA.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	/// <summary>
	/// Signals the bar where the breadth score crosses above its own 3-bar MA. The whole
	/// computation is rebuilt inside Run on every call, and the class holds no state of its own.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_RSI_10_Thru_100_LANDANIX : FormulaBase
	{
		public HK_Oracle_Bands_RSI_10_Thru_100_LANDANIX()
        {
        }

		/// <summary>
		/// Builds every series from the provider given for this call and returns a package holding
		/// only the crossing series c.
		/// </summary>
		override public FormulaPackage Run( IDataProvider DP )
		{
		  // Assigned before the first use of CLOSE, so that every series below is built from the
		  // provider passed to this run rather than from whatever was set earlier.
		  DataProvider = DP;
		  // Periods rise by 10 per line, from 10 up to 100. The numeric suffix in each variable
		  // name counts in steps of 5, so the names do not equal the periods.
		  FormulaData PlotRSI5 = RSI(CLOSE,10);		  PlotRSI5.Name = "PlotRSI5"; 
		  FormulaData PlotRSI10 = RSI(CLOSE,20);	  PlotRSI10.Name = "PlotRSI10";
		  FormulaData PlotRSI15 = RSI(CLOSE,30);		  PlotRSI15.Name = "PlotRSI15";
		  FormulaData PlotRSI20 = RSI(CLOSE,40);		  PlotRSI20.Name = "PlotRSI20";
		  FormulaData PlotRSI25 = RSI(CLOSE,50);		  PlotRSI25.Name = "PlotRSI25";
		  FormulaData PlotRSI30 = RSI(CLOSE,60);		  PlotRSI30.Name = "PlotRSI30";
          FormulaData PlotRSI35 = RSI(CLOSE,70);		  PlotRSI35.Name = "PlotRSI35";
		  FormulaData PlotRSI40 = RSI(CLOSE,80);		  PlotRSI40.Name = "PlotRSI40";
		  FormulaData PlotRSI45 = RSI(CLOSE,90);		  PlotRSI45.Name = "PlotRSI45";
		  FormulaData PlotRSI50 = RSI(CLOSE,100);		  PlotRSI50.Name = "PlotRSI50";
	
		  FormulaData width = 	11; 		 		width.Name = "width";
		  FormulaData lowest = 0; 	   			lowest.Name = "lowest";
		  FormulaData highest = 	110;   			highest.Name = "highest";
		  // BandWidth works out to (110 - 0) / 11 = 10. Because 110 divides evenly by 11, the
		  // result is exact whether the division is integral or fractional.
		  FormulaData BandWidth = 	(  highest - lowest ) / width ;  		BandWidth.Name = "BandWidth";
		
		  // Each band steps down by BandWidth from the one above. band1 = 100, band2 = 90, and so
		  // on to band11 = 110 - 11 × 10 = 0, which gives gridlines every 10 across the 0–100
		  // range that total can take.
		  FormulaData band1 = 	highest - BandWidth ;  			band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
		  FormulaData band2 = 	band1 - BandWidth ;  			band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
		  FormulaData band3 = 	band2 - BandWidth ;  			band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
		  FormulaData band4 = 	band3 - BandWidth ;  			band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
		  FormulaData band5 = 	band4 - BandWidth ;  			band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
		  FormulaData band6 = 	band5 - BandWidth ;  			band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
		  FormulaData band7 = 	band6 - BandWidth ;  			band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
		  FormulaData band8 = 	band7 - BandWidth ;  			band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
		  FormulaData band9 = 	band8 - BandWidth ;  			band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
		  FormulaData band10 = 	band9 - BandWidth ;  			band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
		  FormulaData band11 = 	band10 - BandWidth ;  			band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

		  // The flag is 1 when the RSI is at or above 50, so an RSI of exactly 50 counts as 1.
		  // Changing >= to > would shift that edge case.
		  FormulaData A5 = 	IF(PlotRSI5>=50,1,0);   	 			A5.Name = "A5";
		  FormulaData A10 = 	IF(PlotRSI10>=50,1,0);  	 			A10.Name = "A10";
		  FormulaData A15 = 	IF(PlotRSI15>=50,1,0);  	 			A15.Name = "A15";
		  FormulaData A20 = 	IF(PlotRSI20>=50,1,0);  	 			A20.Name = "A20";
		  FormulaData A25 = 	IF(PlotRSI25>=50,1,0);  	 			A25.Name = "A25";
		  FormulaData A30 = 	IF(PlotRSI30>=50,1,0);  	 			A30.Name = "A30";
		  FormulaData A35 = 	IF(PlotRSI35>=50,1,0);  	 			A35.Name = "A35";
		  FormulaData A40 = 	IF(PlotRSI40>=50,1,0);  	 			A40.Name = "A40";
		  FormulaData A45 = 	IF(PlotRSI45>=50,1,0);  	 			A45.Name = "A45";
		  FormulaData A50 = 	IF(PlotRSI50>=50,1,0);  	 			A50.Name = "A50";
		  
		  // The sum of ten 0/1 flags runs from 0 to 10, and multiplying by 10 puts total on 0–100
		  // in steps of 10. For example, if seven of the ten RSIs are at or above 50, total is 70.
		  FormulaData total = 	( A5+A10+A15+A20+A25+A30+A35+A40+A45+A50 ) * 10 ;  	 			total.Name = "Total"; total.SetAttrs("Width2,ColorBlack");
		  // Smooths total with a 3-bar MA, so totalA can take values between the steps of 10. For
		  // example, with totals of 60, 70 and 80, a simple average gives 70.
		  FormulaData totalA = 	MA( total , 3) ;  	 			totalA.Name = "TotalA";totalA.SetAttrs("Width2,ColorRed");
		  // The event is the CROSSABOVE result of total against totalA. Because total moves in
		  // jumps of 10 and totalA lags it, a single jump upward after a flat stretch is enough to
		  // produce a cross.
		  FormulaData c = 	CROSSABOVE( total , totalA ) ;  	 			c.Name = "Event";c.SetAttrs("width2,ColorGreen");
		
		// Only c is placed in the array. Band, RSI and total series get names and attributes but
		// are not part of what this run returns.
		return new FormulaPackage(new FormulaData[]{c},"");	
		}
        /// <summary>
        /// All three classes report the same LongName, "Event", so only the class name tells them
        /// apart.
        /// </summary>
        public override string LongName { get {return  "Event" ;} }
        public override string Description { get { return ""; } }
	}

	/// <summary>
	/// Same pipeline as the class above, except the event tests the score against the fixed level
	/// 50 instead of against its moving average.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_RSI_10_Thru_100_XB50 : FormulaBase
	{
		public HK_Oracle_Bands_RSI_10_Thru_100_XB50()
        {
        }

		/// <summary>
		/// Builds the same RSI flags, bands, total and totalA as the first class. Only the last
		/// series differs.
		/// </summary>
		override public FormulaPackage Run( IDataProvider DP )
		{
		  DataProvider = DP;
		  FormulaData PlotRSI5 = RSI(CLOSE,10);		  PlotRSI5.Name = "PlotRSI5"; 
		  FormulaData PlotRSI10 = RSI(CLOSE,20);	  PlotRSI10.Name = "PlotRSI10";
		  FormulaData PlotRSI15 = RSI(CLOSE,30);		  PlotRSI15.Name = "PlotRSI15";
		  FormulaData PlotRSI20 = RSI(CLOSE,40);		  PlotRSI20.Name = "PlotRSI20";
		  FormulaData PlotRSI25 = RSI(CLOSE,50);		  PlotRSI25.Name = "PlotRSI25";
		  FormulaData PlotRSI30 = RSI(CLOSE,60);		  PlotRSI30.Name = "PlotRSI30";
          FormulaData PlotRSI35 = RSI(CLOSE,70);		  PlotRSI35.Name = "PlotRSI35";
		  FormulaData PlotRSI40 = RSI(CLOSE,80);		  PlotRSI40.Name = "PlotRSI40";
		  FormulaData PlotRSI45 = RSI(CLOSE,90);		  PlotRSI45.Name = "PlotRSI45";
		  FormulaData PlotRSI50 = RSI(CLOSE,100);		  PlotRSI50.Name = "PlotRSI50";
	
		  FormulaData width = 	11; 		 		width.Name = "width";
		  FormulaData lowest = 0; 	   			lowest.Name = "lowest";
		  FormulaData highest = 	110;   			highest.Name = "highest";
		  FormulaData BandWidth = 	(  highest - lowest ) / width ;  		BandWidth.Name = "BandWidth";
		
		  FormulaData band1 = 	highest - BandWidth ;  			band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
		  FormulaData band2 = 	band1 - BandWidth ;  			band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
		  FormulaData band3 = 	band2 - BandWidth ;  			band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
		  FormulaData band4 = 	band3 - BandWidth ;  			band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
		  FormulaData band5 = 	band4 - BandWidth ;  			band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
		  FormulaData band6 = 	band5 - BandWidth ;  			band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
		  FormulaData band7 = 	band6 - BandWidth ;  			band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
		  FormulaData band8 = 	band7 - BandWidth ;  			band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
		  FormulaData band9 = 	band8 - BandWidth ;  			band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
		  FormulaData band10 = 	band9 - BandWidth ;  			band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
		  FormulaData band11 = 	band10 - BandWidth ;  			band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

		  FormulaData A5 = 	IF(PlotRSI5>=50,1,0);   	 			A5.Name = "A5";
		  FormulaData A10 = 	IF(PlotRSI10>=50,1,0);  	 			A10.Name = "A10";
		  FormulaData A15 = 	IF(PlotRSI15>=50,1,0);  	 			A15.Name = "A15";
		  FormulaData A20 = 	IF(PlotRSI20>=50,1,0);  	 			A20.Name = "A20";
		  FormulaData A25 = 	IF(PlotRSI25>=50,1,0);  	 			A25.Name = "A25";
		  FormulaData A30 = 	IF(PlotRSI30>=50,1,0);  	 			A30.Name = "A30";
		  FormulaData A35 = 	IF(PlotRSI35>=50,1,0);  	 			A35.Name = "A35";
		  FormulaData A40 = 	IF(PlotRSI40>=50,1,0);  	 			A40.Name = "A40";
		  FormulaData A45 = 	IF(PlotRSI45>=50,1,0);  	 			A45.Name = "A45";
		  FormulaData A50 = 	IF(PlotRSI50>=50,1,0);  	 			A50.Name = "A50";
		  
		  FormulaData total = 	( A5+A10+A15+A20+A25+A30+A35+A40+A45+A50 ) * 10 ;  	 			total.Name = "Total"; total.SetAttrs("Width2,ColorBlack");
		  FormulaData totalA = 	MA( total , 3) ;  	 			totalA.Name = "TotalA";totalA.SetAttrs("Width2,ColorRed");
		  // The CROSSBELOW test compares total against the constant 50. Since total only takes
		  // multiples of 10, the cross happens when the score moves from 50 or above to 40 or
		  // below, that is, when six or more flags drop to five or fewer.
		  FormulaData c = 	CROSSBELOW( total , 50 ) ;  	 			c.Name = "Event";c.SetAttrs("width2,ColorRed");
		
		return new FormulaPackage(new FormulaData[]{c},"");	
		}
        public override string LongName { get {return  "Event" ;} }
        public override string Description { get { return ""; } }
	}

	/// <summary>
	/// Mirror of the first class: signals the bar where the breadth score crosses below its own
	/// 3-bar MA.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_RSI_10_Thru_100_XBS : FormulaBase
	{
		public HK_Oracle_Bands_RSI_10_Thru_100_XBS()
        {
        }

		override public FormulaPackage Run( IDataProvider DP )
		{
		  DataProvider = DP;
		  FormulaData PlotRSI5 = RSI(CLOSE,10);		  PlotRSI5.Name = "PlotRSI5"; 
		  FormulaData PlotRSI10 = RSI(CLOSE,20);	  PlotRSI10.Name = "PlotRSI10";
		  FormulaData PlotRSI15 = RSI(CLOSE,30);		  PlotRSI15.Name = "PlotRSI15";
		  FormulaData PlotRSI20 = RSI(CLOSE,40);		  PlotRSI20.Name = "PlotRSI20";
		  FormulaData PlotRSI25 = RSI(CLOSE,50);		  PlotRSI25.Name = "PlotRSI25";
		  FormulaData PlotRSI30 = RSI(CLOSE,60);		  PlotRSI30.Name = "PlotRSI30";
          FormulaData PlotRSI35 = RSI(CLOSE,70);		  PlotRSI35.Name = "PlotRSI35";
		  FormulaData PlotRSI40 = RSI(CLOSE,80);		  PlotRSI40.Name = "PlotRSI40";
		  FormulaData PlotRSI45 = RSI(CLOSE,90);		  PlotRSI45.Name = "PlotRSI45";
		  FormulaData PlotRSI50 = RSI(CLOSE,100);		  PlotRSI50.Name = "PlotRSI50";
	
		  FormulaData width = 	11; 		 		width.Name = "width";
		  FormulaData lowest = 0; 	   			lowest.Name = "lowest";
		  FormulaData highest = 	110;   			highest.Name = "highest";
		  FormulaData BandWidth = 	(  highest - lowest ) / width ;  		BandWidth.Name = "BandWidth";
		
		  FormulaData band1 = 	highest - BandWidth ;  			band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
		  FormulaData band2 = 	band1 - BandWidth ;  			band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
		  FormulaData band3 = 	band2 - BandWidth ;  			band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
		  FormulaData band4 = 	band3 - BandWidth ;  			band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
		  FormulaData band5 = 	band4 - BandWidth ;  			band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
		  FormulaData band6 = 	band5 - BandWidth ;  			band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
		  FormulaData band7 = 	band6 - BandWidth ;  			band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
		  FormulaData band8 = 	band7 - BandWidth ;  			band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
		  FormulaData band9 = 	band8 - BandWidth ;  			band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
		  FormulaData band10 = 	band9 - BandWidth ;  			band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
		  FormulaData band11 = 	band10 - BandWidth ;  			band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

		  FormulaData A5 = 	IF(PlotRSI5>=50,1,0);   	 			A5.Name = "A5";
		  FormulaData A10 = 	IF(PlotRSI10>=50,1,0);  	 			A10.Name = "A10";
		  FormulaData A15 = 	IF(PlotRSI15>=50,1,0);  	 			A15.Name = "A15";
		  FormulaData A20 = 	IF(PlotRSI20>=50,1,0);  	 			A20.Name = "A20";
		  FormulaData A25 = 	IF(PlotRSI25>=50,1,0);  	 			A25.Name = "A25";
		  FormulaData A30 = 	IF(PlotRSI30>=50,1,0);  	 			A30.Name = "A30";
		  FormulaData A35 = 	IF(PlotRSI35>=50,1,0);  	 			A35.Name = "A35";
		  FormulaData A40 = 	IF(PlotRSI40>=50,1,0);  	 			A40.Name = "A40";
		  FormulaData A45 = 	IF(PlotRSI45>=50,1,0);  	 			A45.Name = "A45";
		  FormulaData A50 = 	IF(PlotRSI50>=50,1,0);  	 			A50.Name = "A50";
		  
		  FormulaData total = 	( A5+A10+A15+A20+A25+A30+A35+A40+A45+A50 ) * 10 ;  	 			total.Name = "Total"; total.SetAttrs("Width2,ColorBlack");
		  FormulaData totalA = 	MA( total , 3) ;  	 			totalA.Name = "TotalA";totalA.SetAttrs("Width2,ColorRed");
		  // CROSSBELOW of total against totalA. With totals of 80, 80 and 60, the 3-bar average is
		  // about 73.3, so the drop to 60 falls below it.
		  FormulaData c = 	CROSSBELOW( total , totalA ) ;  	 			c.Name = "Event";c.SetAttrs("width2,ColorRed");
		
		return new FormulaPackage(new FormulaData[]{c},"");	
		}
        /// <summary>
        /// The name is shared with the other two classes, and Description is empty here as well.
        /// </summary>
        public override string LongName { get {return  "Event" ;} }
        public override string Description { get { return ""; } }
	}
}
