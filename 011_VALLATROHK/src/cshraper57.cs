/*
 * Two chart formulas share one pipeline. Each turns volume into a signed series, compares smoothed
 * signed volume with smoothed plain volume over ten periods, and counts how many of those ten
 * ratios are at or above zero. They also build a fixed ladder of band levels and a typical price.
 * The classes differ only in the Event line: the first tests Total against a fixed level of 50,
 * the second against Total's own 3-bar average. Only Event goes into the returned package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel;
using JalveVel.Edge;
namespace VALLATRO.HK
{
[JalveVel.Edge.UserCategoryAttribute("HK")]

    //; Oracle bands VZO 10 thru 100 XA50

    //; Event when the total of the VZO columns crosses above the middle line (50)

    	public class HK_Oracle_bands_VZO_10_Thru_100_XA50: FormulaBase
	{
	    
	
	public override FormulaPackage Run(IDataProvider DP)
		 {
			 // The provider is stored first, before any price or volume series such as C, V, HIGH
			 // or LOW is read from the base class.
			 DataProvider = DP;
			
						// R carries the bar's volume as positive when the close rose from the
						// previous close, and as negative otherwise, so an unchanged close counts
						// as negative.
						var R=IF(C>REF(C,1),V, -V )                        ;	R.Name="R";
						// Since R always has the size of V, this ratio stays between -100 and 100
						// for nonnegative volume. Three rising bars give 100 and three falling
						// bars give -100. The name suffix is half the EMA period, so VZO5 uses
						// period 10 and VZO50 uses period 100.
						var VZO5=100*EMA(R,10)/EMA(V,10)                        ;	VZO5.Name="VZO5";

						var VZO10=100*EMA(R,20)/EMA(V,20)                        ;	VZO10.Name="VZO10";

						var VZO15=100*EMA(R,30)/EMA(V,30)                        ;	VZO15.Name="VZO15";

						var VZO20=100*EMA(R,40)/EMA(V,40)                        ;	VZO20.Name="VZO20";

						var VZO25=100*EMA(R,50)/EMA(V,50)                        ;	VZO25.Name="VZO25";

						var VZO30=100*EMA(R,60)/EMA(V,60)                        ;	VZO30.Name="VZO30";

						var VZO35=100*EMA(R,70)/EMA(V,70)                        ;	VZO35.Name="VZO35";

						var VZO40=100*EMA(R,80)/EMA(V,80)                        ;	VZO40.Name="VZO40";

						var VZO45=100*EMA(R,90)/EMA(V,90)                        ;	VZO45.Name="VZO45";

						var VZO50=100*EMA(R,100)/EMA(V,100)                        ;	VZO50.Name="VZO50";


						// With lowest 0, highest 110 and width 11, BandWidth is (110-0)/11 = 10.
						FormulaData  width=11                        ;	width.Name="width";
						
						FormulaData lowest=0                        ;	lowest.Name="lowest";
						FormulaData highest=110                        ;	highest.Name="highest";

						var BandWidth=(highest-lowest)/width                        ;	BandWidth.Name="BandWidth";

						// Each band is one BandWidth below the last, so band1 is 100 and band11 is
						// 110-11*10 = 0. The eleven lines sit on the values Total can take: 0, 10,
						// up to 100.
						var band1=highest-BandWidth                        ;	band1.Name="band1";
						band1.SetAttrs("Width2,ColorBlack");

						var band2=band1-BandWidth                        ;	band2.Name="band2";
						band2.SetAttrs("Width2,ColorBlack");

						var band3=band2-BandWidth                        ;	band3.Name="band3";
						band3.SetAttrs("Width2,ColorBlack");

						var band4=band3-BandWidth                        ;	band4.Name="band4";
						band4.SetAttrs("Width2,ColorBlack");

						var band5=band4-BandWidth                        ;	band5.Name="band5";
						band5.SetAttrs("Width2,ColorBlack");

						var band6=band5-BandWidth                        ;	band6.Name="band6";
						band6.SetAttrs("Width2,ColorBlack");

						var band7=band6-BandWidth                        ;	band7.Name="band7";
						band7.SetAttrs("Width2,ColorBlack");

						var band8=band7-BandWidth                        ;	band8.Name="band8";
						band8.SetAttrs("Width2,ColorBlack");

						var band9=band8-BandWidth                        ;	band9.Name="band9";
						band9.SetAttrs("Width2,ColorBlack");

						var band10=band9-BandWidth                        ;	band10.Name="band10";
						band10.SetAttrs("Width2,ColorBlack");

						var band11=band10-BandWidth                        ;	band11.Name="band11";
						band11.SetAttrs("Width2,ColorBlack");


                                                                                                 
						((HIGH+LOW+CLOSE)/3).Name="TYP";


     		// Each flag is 1 when its ratio is zero or above and 0 otherwise, so a flat oscillator
     		// counts as positive.
     		var A5=IF(VZO5>=0,1,0)                        ;	A5.Name="A5";
					var A10=IF(VZO10>=0,1,0)                        ;	A10.Name="A10";
					var A15=IF(VZO15>=0,1,0)                        ;	A15.Name="A15";
					var A20=IF(VZO20>=0,1,0)                        ;	A20.Name="A20";
					var A25=IF(VZO25>=0,1,0)                        ;	A25.Name="A25";

					var A30=IF(VZO30>=0,1,0)                        ;	A30.Name="A30";

					var A35=IF(VZO35>=0,1,0)                        ;	A35.Name="A35";

					var A40=IF(VZO40>=0,1,0)                        ;	A40.Name="A40";

					var A45=IF(VZO45>=0,1,0)                        ;	A45.Name="A45";

					var A50=IF(VZO50>=0,1,0)                        ;	A50.Name="A50";




						// Total is ten times the number of nonnegative ratios, in steps of 10 from
						// 0 to 100. For example, six ratios at or above zero give 60.
						var Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10                        ;	Total.Name="Total";
						Total.SetAttrs("Width2,ColorBlack");

						// TotalA averages the last three Totals, so 40, 50 and 90 give 60. It is
						// plotted in red against the black Total.
						var TotalA=MA(Total, 3)                        ;	TotalA.Name="TotalA";
						TotalA.SetAttrs("Width2,ColorRed");

						// Total moves only in multiples of 10, so rising above 50 here means Total
						// has reached at least 60.
						var Event=CROSSABOVE(Total, 50)     ;	Event.Name="Event";
						Event.SetAttrs("width2,colorGreen");


			// Only Event is placed in the package. R, the ratios, the bands, the flags, Total and
			// TotalA are named and styled here but are not passed back.
			return new FormulaPackage(
            	new []{Event},""
            );
        }



        /// <summary>
        /// Both classes report the same LongName, "Event", so only the class name tells them apart.
        /// </summary>
        public override string LongName {get {return "Event" ;}}

        public override string Description {get {return "";}}



    }



[JalveVel.Edge.UserCategoryAttribute("HK")]

    //; Oracle bands VZO 10 thru 100 XA50

    //; Event when the total of the VZO columns crosses above its 3 bar moving average

    	public class HK_Oracle_bands_VZO_10_Thru_100_LANDANIX: FormulaBase
	{
	    
	
	/// <summary>
	/// This body matches the first class line for line up to the Event line, so a change to the
	/// pipeline has to be made in both places to keep them in step.
	/// </summary>
	public override FormulaPackage Run(IDataProvider DP)
		 {
			 DataProvider = DP;
			
						// This is the same signed volume as above: plus V on a higher close, minus
						// V on an equal or lower close.
						var R=IF(C>REF(C,1),V, -V )                        ;	R.Name="R";
						var VZO5=100*EMA(R,10)/EMA(V,10)                        ;	VZO5.Name="VZO5";

						var VZO10=100*EMA(R,20)/EMA(V,20)                        ;	VZO10.Name="VZO10";

						var VZO15=100*EMA(R,30)/EMA(V,30)                        ;	VZO15.Name="VZO15";

						var VZO20=100*EMA(R,40)/EMA(V,40)                        ;	VZO20.Name="VZO20";

						var VZO25=100*EMA(R,50)/EMA(V,50)                        ;	VZO25.Name="VZO25";

						var VZO30=100*EMA(R,60)/EMA(V,60)                        ;	VZO30.Name="VZO30";

						var VZO35=100*EMA(R,70)/EMA(V,70)                        ;	VZO35.Name="VZO35";

						var VZO40=100*EMA(R,80)/EMA(V,80)                        ;	VZO40.Name="VZO40";

						var VZO45=100*EMA(R,90)/EMA(V,90)                        ;	VZO45.Name="VZO45";

						var VZO50=100*EMA(R,100)/EMA(V,100)                        ;	VZO50.Name="VZO50";


						// The ladder math is the same as before: BandWidth 10, with bands falling
						// from 100 to 0.
						FormulaData  width=11                        ;	width.Name="width";
						
						FormulaData lowest=0                        ;	lowest.Name="lowest";
						FormulaData highest=110                        ;	highest.Name="highest";

						var BandWidth=(highest-lowest)/width                        ;	BandWidth.Name="BandWidth";

						var band1=highest-BandWidth                        ;	band1.Name="band1";
						band1.SetAttrs("Width2,ColorBlack");

						var band2=band1-BandWidth                        ;	band2.Name="band2";
						band2.SetAttrs("Width2,ColorBlack");

						var band3=band2-BandWidth                        ;	band3.Name="band3";
						band3.SetAttrs("Width2,ColorBlack");

						var band4=band3-BandWidth                        ;	band4.Name="band4";
						band4.SetAttrs("Width2,ColorBlack");

						var band5=band4-BandWidth                        ;	band5.Name="band5";
						band5.SetAttrs("Width2,ColorBlack");

						var band6=band5-BandWidth                        ;	band6.Name="band6";
						band6.SetAttrs("Width2,ColorBlack");

						var band7=band6-BandWidth                        ;	band7.Name="band7";
						band7.SetAttrs("Width2,ColorBlack");

						var band8=band7-BandWidth                        ;	band8.Name="band8";
						band8.SetAttrs("Width2,ColorBlack");

						var band9=band8-BandWidth                        ;	band9.Name="band9";
						band9.SetAttrs("Width2,ColorBlack");

						var band10=band9-BandWidth                        ;	band10.Name="band10";
						band10.SetAttrs("Width2,ColorBlack");

						var band11=band10-BandWidth                        ;	band11.Name="band11";
						band11.SetAttrs("Width2,ColorBlack");


                                                                                                 
						((HIGH+LOW+CLOSE)/3).Name="TYP";


     		// These are the same zero-or-above flags, each worth 1 toward the count.
     		var A5=IF(VZO5>=0,1,0)                        ;	A5.Name="A5";
					var A10=IF(VZO10>=0,1,0)                        ;	A10.Name="A10";
					var A15=IF(VZO15>=0,1,0)                        ;	A15.Name="A15";
					var A20=IF(VZO20>=0,1,0)                        ;	A20.Name="A20";
					var A25=IF(VZO25>=0,1,0)                        ;	A25.Name="A25";

					var A30=IF(VZO30>=0,1,0)                        ;	A30.Name="A30";

					var A35=IF(VZO35>=0,1,0)                        ;	A35.Name="A35";

					var A40=IF(VZO40>=0,1,0)                        ;	A40.Name="A40";

					var A45=IF(VZO45>=0,1,0)                        ;	A45.Name="A45";

					var A50=IF(VZO50>=0,1,0)                        ;	A50.Name="A50";




						// Total again runs from 0 to 100 in steps of 10.
						var Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10                        ;	Total.Name="Total";
						Total.SetAttrs("Width2,ColorBlack");

						var TotalA=MA(Total, 3)                        ;	TotalA.Name="TotalA";
						TotalA.SetAttrs("Width2,ColorRed");

						// Here the event compares Total with its own 3-bar average rather than a
						// fixed level. For example, Totals of 40, 40 and 70 give TotalA 50 on the
						// last bar, where Total stands 20 above it.
						var Event=CROSSABOVE(Total, TotalA)     ;	Event.Name="Event";
						Event.SetAttrs("width2,colorGreen");


			// As in the first class, only Event is handed back.
			return new FormulaPackage(
            	new []{Event},""
            );
        }



        /// <summary>
        /// LongName is the same as the first class's, and Description is empty.
        /// </summary>
        public override string LongName {get {return "Event" ;}}

        public override string Description {get {return "";}}



    }
}
