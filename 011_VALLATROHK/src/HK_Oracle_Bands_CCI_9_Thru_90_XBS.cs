/*
 * Counts how many of ten oscillators of the typical price are at or above zero, using periods 9,
 * 18, up to 90. It scales that count to a score from 0 to 100 and flags the bars where the score
 * crosses below its own 3-bar average. Run first binds the data provider, then builds every series
 * from HIGH, LOW and CLOSE, and returns only the Event series. Eleven constant band levels are
 * also computed alongside.
 */
using System.ComponentModel;


using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	//Category
	[UserCategory("HK")]
	public class HK_Oracle_Bands_CCI_9_Thru_90_XBS : FormulaBase
	{
	        public HK_Oracle_Bands_CCI_9_Thru_90_XBS()
	        {

	        }

	        public override FormulaPackage Run(IDataProvider DP)
	        {
	            // The data provider must be set before HIGH, LOW or CLOSE is read, because every
	            // series below draws from it.
	            base.DataProvider = DP;

	            FormulaData  width = 11;      width.Name = "width";
	            FormulaData  lowest = 0;      lowest.Name = "lowest";
	            FormulaData  highest = 110;   highest.Name = "highest";
	            // BandWidth is (110 - 0) / 11 = 10, so band1 through band11 step down from 100 to
	            // 0 in tens.
	            FormulaData  BandWidth = (highest-lowest)/width; BandWidth.Name = "BandWidth";
	            FormulaData  band1 = highest-BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
	            FormulaData  band2 = band1-BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
	            FormulaData  band3 = band2-BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
	            FormulaData  band4 = band3-BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
	            FormulaData  band5 = band4-BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
	            FormulaData  band6 = band5-BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
	            FormulaData  band7 = band6-BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
	            FormulaData  band8 = band7-BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
	            FormulaData  band9 = band8-BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
	            FormulaData  band10 = band9-BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
	            FormulaData  band11 = band10-BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
	            // Typical price is the mean of high, low and close on each bar.
	            FormulaData TYP = (HIGH+LOW+CLOSE)/3; TYP.Name = "TYP";
	            // A term is 1 when the typical price minus its moving average, divided by 0.015
	            // times its average deviation over the same period, is zero or above; otherwise it
	            // is 0.
	            FormulaData A5	= IF( ( ( TYP-MA( TYP, 9.0 )) / ( 0.015 * AVEDEV( TYP, 9.0 )) >= 0.0 ), 1, 0 );  A5.Name = "A5";
	            // The period rises by 9 from one term to the next and reaches 90 in A50.
	            FormulaData A10	= IF( ( ( TYP-MA( TYP, 18.0 )) / ( 0.015 * AVEDEV( TYP, 18.0 )) >= 0.0 ), 1, 0 );  A10.Name = "A10";
	            FormulaData A15	= IF( ( ( TYP-MA( TYP, 27.0 )) / ( 0.015 * AVEDEV( TYP, 27.0 )) >= 0.0 ), 1, 0 );  A15.Name = "A15";
	            FormulaData A20	= IF( ( ( TYP-MA( TYP, 36.0 )) / ( 0.015 * AVEDEV( TYP, 36.0 )) >= 0.0 ), 1, 0 );  A20.Name = "A20";
	            FormulaData A25	= IF( ( ( TYP-MA( TYP, 45.0 )) / ( 0.015 * AVEDEV( TYP, 45.0 )) >= 0.0 ), 1, 0 );  A25.Name = "A25";
	            FormulaData A30	= IF( ( ( TYP-MA( TYP, 54.0 )) / ( 0.015 * AVEDEV( TYP, 54.0 )) >= 0.0 ), 1, 0 );  A30.Name = "A30";
	            FormulaData A35	= IF( ( ( TYP-MA( TYP, 63.0 )) / ( 0.015 * AVEDEV( TYP, 63.0 )) >= 0.0 ), 1, 0 );  A35.Name = "A35";
	            FormulaData A40	= IF( ( ( TYP-MA( TYP, 72.0 )) / ( 0.015 * AVEDEV( TYP, 72.0 )) >= 0.0 ), 1, 0 );  A40.Name = "A40";
	            FormulaData A45	= IF( ( ( TYP-MA( TYP, 81.0 )) / ( 0.015 * AVEDEV( TYP, 81.0 )) >= 0.0 ), 1, 0 );  A45.Name = "A45";
	            FormulaData A50	= IF( ( ( TYP-MA( TYP, 90.0 )) / ( 0.015 * AVEDEV( TYP, 90.0 )) >= 0.0 ), 1, 0 );  A50.Name = "A50";
	            // Ten 0/1 terms summed and multiplied by 10 give a score from 0 to 100 in steps of
	            // 10; for example, seven non-negative periods give 70.
	            FormulaData Total = ( A5+A10+A15+A20+A25+A30+A35+A40+A45+A50 )* 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
	            // The 3-bar moving average trails Total after a jump, which makes a crossing
	            // between the two possible.
	            FormulaData TotalA = MA( Total, 3 );  TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed"); 
	            // Event marks the bars where Total crosses below TotalA, that is, where the score
	            // drops under its recent average.
	            FormulaData Event = CROSSBELOW( Total, TotalA );  Event.Name = "Event"; Event.SetAttrs("width2,colorRed"); 
	            // Only Event goes into the package; every other series exists to feed it.
	            FormulaPackage Package = new FormulaPackage(new FormulaData[]  {Event},"");

				return Package;
	        }

		public override string LongName {
			get {
				// The output's display name matches the name given to the Event series.
				return "Event";
			}
		}
		
		public override string Description{
			get{
				// No description text is supplied.
				return "";
			}
			
		}

	}
}
