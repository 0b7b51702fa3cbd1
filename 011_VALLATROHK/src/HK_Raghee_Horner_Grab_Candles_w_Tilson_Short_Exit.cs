/*
 * Turns each bar's open-close midpoint into two Tilson-style smoothed lines. It then compares the
 * close against those lines and against 34-bar EMAs of the high and low, and returns one 0/1
 * series marking the first bar after a bearish run ends. Run builds every series from the
 * DataProvider assigned at its start, so that assignment must come before any use of O, C, HIGH or
 * LOW.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
    public class HK_Raghee_Horner_Grab_Candles_w_Tilson_Short_Exit : FormulaBase
    {
        public double N1; //3
        public double N2; //4

		public HK_Raghee_Horner_Grab_Candles_w_Tilson_Short_Exit() : base()
		{
			// These parameters share their names with the N1 and N2 fields, which set the EMA
			// period of the T1 chain and the T2 chain, with defaults 3 and 4 and a range of 0 to
			// 100.
			AddParam("N1", "3", "0", "100", "", FormulaParamType.Periods);
            AddParam("N2", "4", "0", "100", "", FormulaParamType.Periods);
		}


		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			this.DataProvider = DP;
			FormulaData A1;
			A1 = (this.O + this.C) / 2;
			A1.Name = "A1";

			//Tilson
			FormulaData e1 = EMA(A1, N1);
			e1.Name = "e1";
			FormulaData e2 = EMA(e1, N1);
			e2.Name = "e2";
			FormulaData e3 = EMA(e2, N1);
			e3.Name = "e3";
			FormulaData e4 = EMA(e3, N1);
			e4.Name = "e4";
			FormulaData e5 = EMA(e4, N1);
			e5.Name = "e5";
			FormulaData e6 = EMA(e5, N1);
			e6.Name = "e6";

			FormulaData e1a = EMA(A1, N2);
			e1a.Name = "e1a";
			FormulaData e2a = EMA(e1a, N2);
			e2a.Name = "e2a";
			FormulaData e3a = EMA(e2a, N2);
			e3a.Name = "e3a";
			FormulaData e4a = EMA(e3a, N2);
			e4a.Name = "e4a";
			FormulaData e5a = EMA(e4a, N2);
			e5a.Name = "e5a";
			FormulaData e6a = EMA(e5a, N2);
			e6a.Name = "e6a";


			// The four weights sum to 1 (-0.236029032 + 1.853859096 - 4.853631096 + 4.235801032 =
			// 1), so on a flat price, where every EMA equals A1, each Tilson line also equals A1.
			FormulaData c1 = -0.236029032;
			c1.Name = "c1";
			FormulaData c2 = 1.853859096;
			c2.Name = "c2";
			FormulaData c3 = -4.853631096;
			c3.Name = "c3";
			FormulaData c4 = 4.235801032;
			c4.Name = "c4";

			FormulaData T2 = c1*e6a + c2*e5a + c3*e4a + c4*e3a;
			T2.Name = "T2";
			T2.SetAttrs("Width2,ColorDARKBLUE");
			FormulaData T1 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3;
			T1.Name = "T1";
			T1.SetAttrs("Width2,ColorTEAL");

			FormulaData HB = EMA(HIGH, 34);
			HB.Name = "HB";
			HB.SetAttrs("width2,ColorGreen");

			FormulaData CB = EMA(CLOSE, 34);
			CB.Name = "CB";
			CB.SetAttrs("width2,ColorBlue");

			FormulaData LB = EMA(LOW, 34);
			LB.Name = "LB";
			LB.SetAttrs("width2,ColorRed");


			// The close must clear both the 34-bar high EMA and the higher Tilson line; for
			// example, C = 10, HB = 9.5, T1 = 9.8 and T2 = 9.9 give 1.
			FormulaData Bullish = IF(C > HB & C > MAX(T1, T2), 1, 0);
			Bullish.Name = "Bullish";
			Bullish.SetAttrs("width2,ColorGreen");
			FormulaData Bearish = IF(C < LB & C < MIN(T1, T2), 1, 0);
			Bearish.Name = "Bearish";
			Bearish.SetAttrs("width2,ColorRed");
			FormulaData Neutral = IF(Bullish == 0 & Bearish == 0, 1, 0);
			Neutral.Name = "Neutral";
			Neutral.SetAttrs("width2,ColorBlue");

			// Event is 1 only on the bar where Bearish drops from 1 to 0; for Bearish values of 1,
			// 1, 0, 0, Event is 1 on the third bar alone.
			FormulaData Event = Bearish == 0 & REF(Bearish,1) == 1;
			Event.Name = "Event";
			Event.SetAttrs("Width2,ColorBlue");

			// Only Event is returned, so the Tilson lines, the EMA bands and the Bullish and
			// Neutral flags serve only as intermediates.
			return new FormulaPackage(new FormulaData[]{
				Event
			}, "");
		}

		public override string LongName
		{
			get
			{
                return "Event";
			}
		}

		public override string Description
		{
			get
			{
                return "";
			}
		}
    }
}
