/*
 * Turns price bars into a 0 to 100 breadth of buying pressure and marks where it turns up. Ten
 * flags each test whether the buying share stays above 50. That share is first averaged over 8, 16
 * and so on up to 80 bars, then twice more over 2 bars. Total counts the passing flags in tens,
 * and TotalA smooths Total over 3 bars. Only the Event series, where Total crosses above TotalA,
 * is returned.
 */
using System.Xml.Serialization;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Pct_Buyers_8_Thru_80_LANDANIX : FormulaBase
	{
		public HK_Oracle_Bands_Pct_Buyers_8_Thru_80_LANDANIX()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;


			// (HIGH-OPEN)+(CLOSE-LOW) over (HIGH-LOW), halved, gives 0 to 100; e.g. H10 O8 C9 L6
			// gives (2+3)/4/2*100 = 62.5. A bar with HIGH equal to LOW counts as 50.
			FormulaData _1 = IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),8),2),2)> 50,1,0);
			_1.Name = "AB5";


			// Same test with a 16-bar first average; each later flag adds 8 bars, up to 80 in _10.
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


			// Each flag is 0 or 1, so seven passing flags give 7*10 = 70; a smoothed share of
			// exactly 50 fails the strict > test and adds nothing.
			FormulaData _11 = (_1+_2+_3+_4+_5+_6+_7+_8+_9+_10)*10;
			_11.Name = "Total";
			_11.SetAttrs("width2,ColorBlack");

			FormulaData _12 = MA(_11,3);
			_12.Name = "TotalA";
			_12.SetAttrs("Width2,ColorRed");


			// For example, Totals of 60, 70 and 80 give a TotalA of 70, so the latest Total of 80
			// sits above its own average.
			FormulaData _13 = CROSSABOVE(_11,_12);
			_13.Name = "Event";
			_13.SetAttrs("ColorGreen");

			return new FormulaPackage(new FormulaData[]
			{
				_13,
			}, "");
		}

		public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
	}
}
