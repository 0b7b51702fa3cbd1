/*
 * Scores buying pressure across ten lookbacks and marks where that score weakens against its own
 * short average. Each flag is 1 when the buying share, averaged over 8 to 80 bars in steps of 8
 * and then twice over 2 bars, exceeds 50. Total sums the flags times 10, and TotalA averages Total
 * over 3 bars. Event, the only returned series, marks Total crossing below TotalA.
 */
using System.Xml.Serialization;

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Pct_Buyers_8_Thru_80_XBS : FormulaBase
	{
		public HK_Oracle_Bands_Pct_Buyers_8_Thru_80_XBS()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;


			// Buying share per bar (0 to 100, 50 when HIGH equals LOW), smoothed with 8, 2,
			// 2 before the half test.
			FormulaData _1 = IF(MA(MA(MA(IF(HIGH-LOW==0, 50, (HIGH-OPEN+(CLOSE-LOW))/(HIGH-LOW)/2*100),8),2),2)> 50,1,0);
			_1.Name = "AB5";


			// Only the first average's length changes between flags: 16 here, then 24 and so on by
			// 8 up to 80 in _10, so later flags react more slowly.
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


			// For example, Totals of 80, 80 and 50 give a TotalA of 70, leaving Total 20 below it.
			FormulaData _13 = CROSSBELOW(_11,_12);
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
