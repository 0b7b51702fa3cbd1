/*
 * Scores money flow over ten lookbacks of 10 to 100 bars as a value from 0 to 100, and flags the
 * bars where that score crosses above 50. Each bar's volume is weighted by where the close sits in
 * the bar's range. That weighted series is averaged over each lookback and divided by the average
 * volume over the same lookback. Each ratio that is zero or above adds 10 to the score, and only
 * the Event series is returned.
 */
using System.ComponentModel;


using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	//Category
	[UserCategory("HK")]

	public class HK_Oracle_Bands_Chaikin_Money_Flow_10_Thru_100_XA50 : FormulaBase
	{
	        public HK_Oracle_Bands_Chaikin_Money_Flow_10_Thru_100_XA50()
	        {

	        }

	        public override FormulaPackage Run(IDataProvider DP)
	        {
	            base.DataProvider = DP;
	            
	            FormulaData D = HIGH-LOW;    D.Name = "D";
	            // AD runs from -VOL to +VOL, and a zero range gives 0 so there is no division by
	            // zero. For example, high 10, low 8 and close 9.5 give (1.5 - 0.5) / 2 = 0.5 times
	            // the volume.
	            FormulaData AD = IF( D == 0, 0, ((CLOSE-LOW)-(HIGH-CLOSE))/D*VOL );          AD.Name = "AD";
	            // MV5 through MV50 average volume over 10, 20 and so on up to 100 bars, matching
	            // the AD averages in A5 through A50.
	            FormulaData MV5 = MA( VOL, 10.0 );  MV5.Name = "MV5";
	            FormulaData MV10 = MA( VOL, 20.0 );  MV10.Name = "MV10";
	            FormulaData MV15 = MA( VOL, 30.0 );  MV15.Name = "MV15";
	            FormulaData MV20 = MA( VOL, 40.0 );  MV20.Name = "MV20";
	            FormulaData MV25 = MA( VOL, 50.0 );  MV25.Name = "MV25";
	            FormulaData MV30 = MA( VOL, 60.0 );  MV30.Name = "MV30";
	            FormulaData MV35 = MA( VOL, 70.0 );  MV35.Name = "MV35";
	            FormulaData MV40 = MA( VOL, 80.0 );  MV40.Name = "MV40";
	            FormulaData MV45 = MA( VOL, 90.0 );  MV45.Name = "MV45";
	            FormulaData MV50 = MA( VOL, 100.0 );  MV50.Name = "MV50";
	           
				// A term is 1 when the averaged AD divided by the matching volume average is zero
				// or above. A zero volume average sets the ratio to 0, which still counts as 1.
				FormulaData A5	= IF( ( IF( MV5 == 0, 0, ( MA( AD, 10.0 )/MV5 )) >= 0.0 ), 1, 0 );  A5.Name = "A5";
				FormulaData A10	= IF( ( IF( MV10 == 0, 0, ( MA( AD, 20.0 ) / MV10 )) >= 0.0 ), 1, 0 );  A10.Name = "A10";
				FormulaData A15	= IF( ( IF( MV15 == 0, 0, ( MA( AD, 30.0 ) / MV15 )) >= 0.0 ), 1, 0 );  A15.Name = "A15";
				FormulaData A20	= IF( ( IF( MV20 == 0, 0, ( MA( AD, 40.0 ) / MV20 )) >= 0.0 ), 1, 0 );  A20.Name = "A20";
				FormulaData A25	= IF( ( IF( MV25 == 0, 0, ( MA( AD, 50.0 ) / MV25 )) >= 0.0 ), 1, 0 );  A25.Name = "A25";
				FormulaData A30	= IF( ( IF( MV30 == 0, 0, ( MA( AD, 60.0 ) / MV30 )) >= 0.0 ), 1, 0 );  A30.Name = "A30";
				FormulaData A35	= IF( ( IF( MV35 == 0, 0, ( MA( AD, 70.0 ) / MV35 )) >= 0.0 ), 1, 0 );  A35.Name = "A35";
				FormulaData A40	= IF( ( IF( MV40 == 0, 0, ( MA( AD, 80.0 ) / MV40 )) >= 0.0 ), 1, 0 );  A40.Name = "A40";
				FormulaData A45	= IF( ( IF( MV45 == 0, 0, ( MA( AD, 90.0 ) / MV45 )) >= 0.0 ), 1, 0);	  A45.Name = "A45";
				FormulaData A50	= IF( ( IF( MV50 == 0, 0, ( MA( AD, 100.0 ) / MV50 )) >= 0.0 ), 1, 0 );  A50.Name = "A50";
				// Ten 0/1 terms multiplied by 10 give a score from 0 to 100 in steps of 10.
				FormulaData Total	= ( A5+A10+A15+A20+A25+A30+A35+A40+A45+A50 ) * 10;     Total.Name = "Total"; Total.SetAttrs("width2,ColorBlack");
				FormulaData TotalA = MA( Total, 3 );	  TotalA.Name = "TotalA";	TotalA.SetAttrs("Width2,ColorRed");
	            // Event compares Total with the fixed level 50 rather than with TotalA, and marks
	            // the bars where Total crosses above it.
	            FormulaData Event = CROSSABOVE( Total, 50 );  Event.Name = "Event"; Event.SetAttrs("width2,colorGreen"); 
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
