/*
 * Rates each bar by where its open and close sit inside its high–low range, smooths that rating
 * over ten look-back periods from 3 to 30 in steps of 3, and counts how many smoothed ratings sit
 * above 50. The count, scaled to 0–100, is compared with its own 3-bar average. The single output
 * series marks the bars where the score drops under that average. Run builds every series in one
 * pass, and only the final crossing series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory ("HK")]
	public class HK_Oracle_Bands_Pct_Buyers_3_Thru_30_XBS : FormulaBase
	{
		public HK_Oracle_Bands_Pct_Buyers_3_Thru_30_XBS() { }

		/// <summary>
		/// Each ABn flag computes (HIGH-OPEN + CLOSE-LOW)/(HIGH-LOW)/2*100 per bar and averages it
		/// over its period. It then applies two more 2-bar averages and tests the result with a
		/// strict &gt; 50, giving 1 or 0 per bar.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			//AB5:=IF(MA(MA(MA((HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100,3),2),2)>50,1,0);NAME:AB5;
			var AB5 = IF (MA(MA(MA(IF(HIGH-LOW==0, 50, ((HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW))/2*100), 3), 2), 2) > 50,1,0) ;
			// Example: HIGH 10, LOW 6, OPEN 7, CLOSE 9 gives (3+3)/4/2*100 = 75. A flat bar where
			// HIGH equals LOW would divide by zero, so it gets 50, which on its own never passes
			// the strict > 50 test.
			AB5.Name = "AB5" ;

			//AB10:=IF(MA(MA(MA((HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100,6),2),2)>50,1,0);NAME:AB10;
			var AB10 = IF(MA (MA (MA (IF(HIGH - LOW == 0, 50, ((HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 6), 2), 2) > 50, 1, 0) ;
			// The AB suffixes are labels only, and the periods here run 3, 6, 9 and so on up to
			// 30.
			AB10.Name = "AB10" ;

			//AB15:=IF(MA(MA(MA((HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100,9),2),2)>50,1,0);NAME:AB15;
			var AB15 = IF(MA (MA (MA (IF(HIGH - LOW == 0, 50, ((HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 9), 2), 2) > 50, 1, 0) ;
			AB15.Name = "AB15" ;

			//AB20:=IF(MA(MA(MA((HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100,12),2),2)>50,1,0);NAME:AB20;
			var AB20 = IF(MA (MA (MA (IF(HIGH - LOW == 0, 50, ((HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 12), 2), 2) > 50, 1, 0) ;
			AB20.Name = "AB20" ;

			//AB25:=IF(MA(MA(MA((HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100,15),2),2)>50,1,0);NAME:AB25;
			var AB25 = IF(MA (MA (MA (IF(HIGH - LOW == 0, 50, ((HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 15), 2), 2) > 50, 1, 0) ;
			AB25.Name = "AB25" ;

			//AB30:=IF(MA(MA(MA((HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100,18),2),2)>50,1,0);NAME:AB30;
			var AB30 = IF(MA (MA (MA (IF(HIGH - LOW == 0, 50, ((HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 18), 2), 2) > 50, 1, 0) ;
			AB30.Name = "AB30" ;

			//AB35:=IF(MA(MA(MA((HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100,21),2),2)>50,1,0);NAME:AB35;
			var AB35 = IF(MA (MA (MA (IF(HIGH - LOW == 0, 50, ((HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 21), 2), 2) > 50, 1, 0) ;
			AB35.Name = "AB35" ;

			//AB40:=IF(MA(MA(MA((HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100,24),2),2)>50,1,0);NAME:AB40;
			var AB40 = IF(MA (MA (MA (IF(HIGH - LOW == 0, 50, ((HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 24), 2), 2) > 50, 1, 0) ;
			AB40.Name = "AB40" ;

			//AB45:=IF(MA(MA(MA((HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100,27),2),2)>50,1,0);NAME:AB45;
			var AB45 = IF(MA (MA (MA (IF(HIGH - LOW == 0, 50, ((HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 27), 2), 2) > 50, 1, 0) ;
			AB45.Name = "AB45" ;

			//AB50:=IF(MA(MA(MA((HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100,30),2),2)>50,1,0);NAME:AB50;
			var AB50 = IF(MA (MA (MA (IF(HIGH - LOW == 0, 50, ((HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW)) / 2 * 100), 30), 2), 2) > 50, 1, 0) ;
			AB50.Name = "AB50" ;


			//Total:=(AB5+AB10+AB15+AB20+AB25+AB30+AB35+AB40+AB45+AB50)*10;NAME:Total;WIDTH2;COLORBLACK;
			var Total = (AB5+AB10+AB15+AB20+AB25+AB30+AB35+AB40+AB45+AB50) * 10 ;
			// Ten 0/1 flags times 10 keep Total between 0 and 100 in steps of 10; for example,
			// seven flags at 1 give 70.
			Total.Name = "Total" ;
			Total.SetAttrs ("width2,ColorBlack") ;

			//TotalA:=MA(Total,3);NAME:TotalA;WIDTH2;COLORRED;
			var TotalA = MA(Total, 3) ;
			// TotalA is the 3-bar simple average of Total, so 40, 60 and 80 give 60.
			TotalA.Name = "TotalA" ;
			TotalA.SetAttrs ("Width2,ColorRed") ;

			//Event:=CROSSBELOW(Total,TotalA);NAME:Event;COLORRED;
			var Event = CROSSBELOW (Total, TotalA) ;
			// Marks the bars where Total passes from above TotalA to below it, that is, where the
			// count of periods above 50 turns down against its recent average.
			Event.Name = "Event" ;
			Event.SetAttrs ("ColorRed") ;

			// Total and TotalA are not packaged and serve only to produce Event.
			return new FormulaPackage (new FormulaData[] { Event }, "") ;
		}

		public override string LongName => "Event" ;

		public override string Description => "" ;
	}
}
