/*
 * Computes the same smoothed EMA-spread oscillator B and its four state flags as the plain
 * BearFall formula. The Event is narrower: BearFall must switch on directly after a bar that was
 * BullRise or BullFall. DataProvider is assigned before any series is built, because all of them
 * are derived from it. Only the Event series is returned, though Signal, the flags and the UZ/LZ
 * band are also named and styled.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_AG_4_Osc_Comb_BearFall_XB0:FormulaBase
	{

        public double TYPE1;
        public double X1, X2, X3, X4;
        public double Y1, Y2, Y3, Y4;
        public HK_AG_4_Osc_Comb_BearFall_XB0()
        {
            AddParam("Type1", "5", "1", "8", "");
            AddParam("X1", "5", "2", "200", "");
            AddParam("X2", "5", "2", "200", "");
            AddParam("X3", "10", "2", "400", "");
            AddParam("X4", "25", "2", "300", "");
            AddParam("Y1", "17", "3", "300", "");
            AddParam("Y2", "35", "3", "300", "");
            AddParam("Y3", "70", "3", "500", "");
            AddParam("Y4", "85", "3", "600", "");
        }


        public override string LongName
        {
            get { return @"Event"; }
        }

        public override string Description
        {
            get { return @""; }
        }

		public override FormulaPackage Run(IDataProvider DP)
		{
        	this.DataProvider = DP;

        	// When TYPE1 is outside 1 to 7, Price is the average of all four prices. For example,
        	// HIGH 12 and LOW 8 with TYPE1 6 give 10.
        	var Price = IF(TYPE1 == 1, OPEN,
        		IF(TYPE1 == 2, HIGH,
        		IF(TYPE1 == 3, LOW,
        		IF(TYPE1 == 4, CLOSE,
        		IF(TYPE1 == 5, (OPEN + CLOSE) / 2,
        		IF(TYPE1 == 6, (HIGH + LOW) / 2,
        		IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3,
        		(OPEN + HIGH + LOW + CLOSE) / 4)))))));
			Price.Name = "Price";
        	// The multipliers 1 to 4 add up to 10, so dividing their sum by 10 yields a weighted
        	// mean of the four spreads.
        	var A1 = (EMA(Price, X1) - EMA(Price, Y1)) * 1; A1.Name = "A1";
        	var A2 = (EMA(Price, X2) - EMA(Price, Y2)) * 2; A2.Name = "A2";
        	var A3 = (EMA(Price, X3) - EMA(Price, Y3)) * 3; A3.Name = "A3";
        	var A4 = (EMA(Price, X4) - EMA(Price, Y4)) * 4; A4.Name = "A4";
        	var B = MA(MA(MA((A1 + A2 + A3 + A4) / 10, 2), 2), 2); B.Name = "B";
        	var Signal = MA(B, 5); Signal.Name = "Signal";
			Signal.SetAttrs("ColorBlue");
        	// At most one of BullRise, BullFall, BearFall and BearRise is 1 per bar. If B does not
        	// change against REF(B, 1), all four are 0.
        	var Con1 = B >= 0; Con1.Name = "Con1";
        	var Con2 = B < 0; Con2.Name = "Con2";
        	var Con3 = B > REF(B, 1); Con3.Name = "Con3";
        	var Con4 = B < REF(B, 1); Con4.Name = "Con4";
        	var BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise";
			BullRise.SetAttrs("ColorLime");
        	var BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall";
			BullFall.SetAttrs("ColorGreen");
        	var BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall";
			BearFall.SetAttrs("ColorRed");
        	var BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise";
			BearRise.SetAttrs("ColorDarkRed");
        	var UZ = MA(B, 34) + 1.3185 * STD(B, 34); UZ.Name = "UZ";
			UZ.SetAttrs("Width2,ColorViolet");
        	var LZ = MA(B, 34) - 1.3185 * STD(B, 34); LZ.Name = "LZ";
			LZ.SetAttrs("Width2,ColorViolet");

        	// The previous bar must be BullRise or BullFall, meaning B was at or above zero and
        	// moving. B going 0.3, 0.2, -0.1 fires on the last bar. A BearRise bar followed by a
        	// BearFall bar does not fire.
        	var Event = CROSS(BearFall, 0.5) & (REF(BullFall, 1) > 0 | REF(BullRise, 1) > 0); Event.Name = "Event";

			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
	};
}
