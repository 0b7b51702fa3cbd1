/*
 * Computes a per-bar buyer percentage from open, close, high and low, and smooths it over ten
 * periods from 4 to 40 in steps of 4. Each period yields a 0/1 flag for a smoothed value above 50,
 * and the flags are summed and scaled to a 0–100 Total. The single output series marks the bars
 * where Total rises above the fixed level 50. All work happens in one call to Run.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory ("HK")]
	public class HK_Oracle_Bands_Pct_Buyers_4_Thru_40_XA50 : FormulaBase
	{
		public HK_Oracle_Bands_Pct_Buyers_4_Thru_40_XA50() { }

		/// <summary>
		/// Each flag follows the same chain: the raw percentage, an n-bar average, two 2-bar
		/// averages, then a strict &gt; 50 test that produces 1 or 0.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			//AB5:=IF(MA(MA(MA((HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100,4),2),2)>50,1,0);NAME:AB5;
			var AB5 = IF (MA(MA(MA(IF(HIGH-LOW==0, 50, ((HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW))/2*100), 4), 2), 2) > 50,1,0) ;
			// Example: HIGH 12, LOW 8, OPEN 9, CLOSE 11 gives (3+3)/4/2*100 = 75. When HIGH equals
			// LOW the value is set to 50 to avoid dividing by zero, which sits exactly on the
			// threshold and does not count as above it.
			AB5.Name = "AB5" ;

			//AB10:=IF(MA(MA(MA((HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100,8),2),2)>50,1,0);NAME:AB10;
			var AB10 = IF(MA (MA (MA (IF(HIGH - LOW == 0, 50, ((HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 8), 2), 2) > 50, 1, 0) ;
			// The periods go 4, 8, 12 and so on up to 40, so the AB suffix does not equal the
			// period.
			AB10.Name = "AB10" ;

			//AB15:=IF(MA(MA(MA((HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100,12),2),2)>50,1,0);NAME:AB15;
			var AB15 = IF(MA (MA (MA (IF(HIGH - LOW == 0, 50, ((HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 12), 2), 2) > 50, 1, 0) ;
			AB15.Name = "AB15" ;

			//AB20:=IF(MA(MA(MA((HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100,16),2),2)>50,1,0);NAME:AB20;
			var AB20 = IF(MA (MA (MA (IF(HIGH - LOW == 0, 50, ((HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 16), 2), 2) > 50, 1, 0) ;
			AB20.Name = "AB20" ;

			//AB25:=IF(MA(MA(MA((HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100,20),2),2)>50,1,0);NAME:AB25;
			var AB25 = IF(MA (MA (MA (IF(HIGH - LOW == 0, 50, ((HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 20), 2), 2) > 50, 1, 0) ;
			AB25.Name = "AB25" ;

			//AB30:=IF(MA(MA(MA((HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100,24),2),2)>50,1,0);NAME:AB30;
			var AB30 = IF(MA (MA (MA (IF(HIGH - LOW == 0, 50, ((HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 24), 2), 2) > 50, 1, 0) ;
			AB30.Name = "AB30" ;

			//AB35:=IF(MA(MA(MA((HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100,28),2),2)>50,1,0);NAME:AB35;
			var AB35 = IF(MA (MA (MA (IF(HIGH - LOW == 0, 50, ((HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 28), 2), 2) > 50, 1, 0) ;
			AB35.Name = "AB35" ;

			//AB40:=IF(MA(MA(MA((HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100,32),2),2)>50,1,0);NAME:AB40;
			var AB40 = IF(MA (MA (MA (IF(HIGH - LOW == 0, 50, ((HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 32), 2), 2) > 50, 1, 0) ;
			AB40.Name = "AB40" ;

			//AB45:=IF(MA(MA(MA((HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100,36),2),2)>50,1,0);NAME:AB45;
			var AB45 = IF(MA (MA (MA (IF(HIGH - LOW == 0, 50, ((HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 36), 2), 2) > 50, 1, 0) ;
			AB45.Name = "AB45" ;
			//AB50:=IF(MA(MA(MA((HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100,40),2),2)>50,1,0);NAME:AB50;
			var AB50 = IF(MA (MA (MA (IF(HIGH - LOW == 0, 50, ((HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 40), 2), 2) > 50, 1, 0) ;
			AB50.Name = "AB50" ;


			//Total:=(AB5+AB10+AB15+AB20+AB25+AB30+AB35+AB40+AB45+AB50)*10;NAME:Total;WIDTH2;COLORBLACK;
			var Total = (AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * 10 ;
			// Ten flags times 10 bound Total to 0–100 in steps of 10, so six flags set give 60.
			Total.Name = "Total" ;
			Total.SetAttrs ("width2,ColorBlack") ;

			//TotalA:=MA(Total,3);NAME:TotalA;WIDTH2;COLORRED;
			var TotalA = MA(Total, 3) ;
			TotalA.Name = "TotalA" ;
			TotalA.SetAttrs ("Width2,ColorRed") ;

			//Event:=CROSSABOVE(Total,50);NAME:Event;COLORGREEN;
			var Event = CROSSABOVE(Total, 50) ;
			// Because Total moves in steps of 10, passing above 50 means reaching 60 or more,
			// meaning at least six of the ten smoothed periods are above 50. For example, a move
			// from 50 to 60 fires.
			Event.Name = "Event" ;
			Event.SetAttrs ("ColorGreen") ;

			// The package holds only Event, so the other series are not plotted or returned.
			return new FormulaPackage (new FormulaData[] { Event }, "") ;
		}

		public override string LongName => "Event" ;

		public override string Description => "" ;
	}
}
