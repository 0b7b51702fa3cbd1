/*
 * Builds the same ten-flag buying breadth as the sibling indicators but signals a loss of
 * majority. Event marks bars where Total, the count of smoothed buying shares above 50 scaled to 0
 * to 100, crosses below the fixed level 50. TotalA, the 3-bar average of Total, is computed, but
 * the returned package holds only Event.
 */
using System.Xml.Serialization;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Pct_Buyers_8_Thru_80_XB50 : FormulaBase
	{
		public HK_Oracle_Bands_Pct_Buyers_8_Thru_80_XB50()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;


			// Per-bar buying share is (HIGH-OPEN)+(CLOSE-LOW) over twice the range, times 100, and
			// is 50 for a bar whose HIGH equals LOW. It is averaged over 8 bars, then over 2 and
			// 2, and scores 1 only when above 50.
			FormulaData _1 = IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),8),2),2)> 50,1,0);
			_1.Name = "AB5";


			FormulaData _2 = IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),16),2),2)> 50,1,0);
			_2.Name = "AB10";


			FormulaData _3 = IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),24),2),2)> 50,1,0);
			_3.Name = "AB15";


			FormulaData _4 = IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),32),2),2)> 50,1,0);
			_4.Name = "AB20";


			FormulaData _5 = IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),40),2),2)> 50,1,0);
			_5.Name = "AB25";


			FormulaData _6 = IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),48),2),2)> 50,1,0);
			_6.Name = "AB30";


			FormulaData _7 = IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),56),2),2)> 50,1,0);
			_7.Name = "AB35";


			FormulaData _8 = IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),64),2),2)> 50,1,0);
			_8.Name = "AB40";


			FormulaData _9 = IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),72),2),2)> 50,1,0);
			_9.Name = "AB45";


			FormulaData _10 = IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),80),2),2)> 50,1,0);
			_10.Name = "AB50";


			FormulaData _11 = (_1+_2+_3+_4+_5+_6+_7+_8+_9+_10)*10;
			_11.Name = "Total";
			_11.SetAttrs("width2,ColorBlack");

			FormulaData _12 = MA(_11,3);
			_12.Name = "TotalA";
			_12.SetAttrs("Width2,ColorRed");


			// Total moves in steps of 10, so a drop from 60 to 40 means two flags lost their
			// majority and Total crosses the 50 line.
			FormulaData _13 = CROSSBELOW(_11,50);
			_13.Name = "Event";
			_13.SetAttrs("ColorRed");

			return new FormulaPackage(new FormulaData[]
			{
				_13,
			}, "");
		}

		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}
}
