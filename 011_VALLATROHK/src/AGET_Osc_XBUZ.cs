/*
 * Builds an oscillator from a selectable price series and flags the bars where it crosses below
 * the upper edge of a volatility band. The oscillator DATA1 is the fast exponential average minus
 * the slow one. The band is centred on the gap between the N1-bar and N2-bar simple averages. Run
 * assigns the data provider first, because every series reads from it. The package holds only the
 * signal line DATA2 and the crossing flag.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class AGET_Osc_XBUZ : FormulaBase
	{
		public double N1;
		public double N2;
		public double N3;
		public double TYPE1;

		public AGET_Osc_XBUZ()
		{
			AddParam("N1", "5", "2", "200", "");
			AddParam("N2", "17", "3", "400", "");
			AddParam("N3", "5", "2", "200", "");
			AddParam("Type1", "5", "1", "8", "");
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			// TYPE1 values 1 to 7 pick one price or an average; any other value falls through to
			// the four-price mean. For example, TYPE1 7 with high 12, low 9 and close 9 gives 10.
			var Price = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN + CLOSE) / 2, IF(TYPE1 == 6, (HIGH + LOW) / 2, IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, (OPEN + HIGH + LOW + CLOSE) / 4)))))));
			Price.Name = "Price";
			var DATA1 = EMA(Price, N1) - EMA(Price, N2);
			DATA1.Name = "data1";
			var DATA2 = EMA(MA(Price, N1) - EMA(Price, N2), N3);
			DATA2.Name = "data2";
			DATA2.SetAttrs("colorBlue");

			var Con1 = DATA1 >= 0;
			Con1.Name = "Con1";
			var Con2 = DATA1 < 0;
			Con2.Name = "Con2";
			// A bar where DATA1 is unchanged from the previous bar satisfies neither Con3 nor
			// Con4.
			var Con3 = DATA1 > REF(DATA1, 1);
			Con3.Name = "Con3";
			var Con4 = DATA1 < REF(DATA1, 1);
			Con4.Name = "Con4";

			var BullRise = IF(Con1 & Con3, DATA1, 0);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs("Width2,ColorLime");
			var BullFall = IF(Con1 & Con4, DATA1, 0);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs("Width2,ColorGreen");
			var BearFall = IF(Con2 & Con4, DATA1, 0);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("Width2,ColorRed");
			var BearRise = IF(Con2 & Con3, DATA1, 0);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("Width2,ColorDarkRed");

			// The band centre is the 34-bar mean of the simple-average gap, plus a fixed 1.3185
			// multiple of that gap's 34-bar standard deviation. The 34 is not a parameter.
			var Upper = MA(MA(Price, N1) - MA(Price, N2), 34) + 1.3185 * STD(MA(Price, N1)- MA(Price, N2), 34);
			Upper.Name = "Upper";
			Upper.SetAttrs("Width2,colorViolet");
			var Lower = MA(MA(Price, N1) - MA(Price, N2), 34) - 1.3185 * STD(MA(Price, N1)- MA(Price, N2), 34);
			Lower.Name = "Lower";
			Lower.SetAttrs("Width2,ColorViolet");

			// DATA1 is built from exponential averages while Upper is built from simple ones, so
			// the flag marks DATA1 falling back beneath the band's upper edge.
			var Event = CROSSBELOW(DATA1, Upper);
			Event.Name = "Event";
			Event.SetAttrs("Width2,ColorViolet");

			return new FormulaPackage(new FormulaData[] { DATA2, Event }, "");
		}

		public override String LongName { get { return "Event"; } }

		public override String Description
		{
			get
			{
				return
				 "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:5/17/5_5/35/5_10/70/10_4/34/4_25/85/25_25/175/25\n";
			}
		}

	}
}
