/*
 * Selects a price series by TYPE1, takes EMA differences over the N1 to N4 spans, and weights them
 * 1:2:3 into a double-smoothed oscillator OST. OST's sign and its comparison with REF(OST, 1)
 * split bars into four 0/1 flags. Event is where the BearRise flag crosses above 0.5. Only Event
 * goes into the returned package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_4_EMA_Osc_BearRise: FormulaBase
	{
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		public double ON;
		public double TYPE1;
		
		public HK_4_EMA_Osc_BearRise()
		{
			AddParam("N1", "18", "2", "300");
			AddParam("N2", "50", "4", "400");
			AddParam("N3", "100", "6", "600");
			AddParam("N4", "200", "8", "800");
			AddParam("ON", "5", "3", "100");
			AddParam("Type1", "5", "1", "8");
		}

		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;

			var FP = IF(TYPE1 == 1, OPEN, IF(TYPE1 == 2, HIGH, IF(TYPE1 == 3, LOW, IF(TYPE1 == 4, CLOSE, IF(TYPE1 == 5, (OPEN+CLOSE)/2, IF(TYPE1 == 6, (HIGH+LOW)/2, IF(TYPE1 == 7, (HIGH+LOW+CLOSE)/3, (OPEN + HIGH + LOW + CLOSE)/4)))))));
			FP.Name = "Price";
			var OS1 = EMA(FP, N1) - EMA(FP, N2);
			OS1.Name = "OS1";
			var OS2 = EMA(FP, N2) - EMA(FP, N3);
			OS2.Name = "OS2";
			var OS3 = EMA(FP, N3) - EMA(FP, N4);
			OS3.Name = "OS3";
			// The weights 1, 2 and 3 over 6 sum to one, so OS1, OS2 and OS3 all at 0.6 blend to
			// 0.6 before the two EMA(..., 2) passes.
			var OST = EMA(EMA((OS1 + OS2 * 2 + OS3 * 3) / 6, 2), 2);
			OST.Name = "OST";
			var Con1 = OST >= 0;
			Con1.Name = "Con1";
			// Con1 and Con2 split on zero with no gap: OST of exactly 0 counts as Con1, so it can
			// never set a Bear flag.
			var Con2 = OST < 0;
			Con2.Name = "Con2";
			var Con3 = OST > REF(OST, 1);
			Con3.Name = "Con3";
			var Con4 = OST < REF(OST, 1);
			Con4.Name = "Con4";
			var BullRise = IF(Con1 & Con3, 1, 0);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs("Width2,ColorLime");
			var BullFall = IF(Con1 & Con4, 1, 0);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs("Width2,ColorGreen");
			var BearFall = IF(Con2 & Con4, 1, 0);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs("Width2,ColorRed");
			var BearRise = IF(Con2 & Con3, 1, 0);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs("Width2,ColorDarkRed");
			var OSTAvg = EMA(OST, ON);
			OSTAvg.Name = "OSTAvg";
			OSTAvg.SetAttrs("width2,ColorBlue");
			var UpperZone = MA(OST, 34) + (1.3185 * STD(OST, 34));
			UpperZone.Name = "UpperZone";
			UpperZone.SetAttrs("width2,colorViolet");
			var LowerZone = MA(OST, 34) - (1.3185 * STD(OST, 34));
			LowerZone.Name = "LowerZone";
			LowerZone.SetAttrs("width2,colorViolet");
			// BearRise is only 0 or 1, so the 0.5 level sits between its two values.
			var Event = CROSSABOVE(BearRise, 0.5);
			Event.Name = "Event";
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}

		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
