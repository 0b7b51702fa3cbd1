/*
 * Computes the weighted KST blend and its UZ zone line, which sits 1.3185 STD units above MA(KST,
 * 34). It returns as its sole output Event, the crossings of KST with UZ. Run stores DP in
 * DataProvider before any series call.
 */
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{ 
	[JalveVel.Edge.UserCategory("HK")]
	public class HK_Pring_KST_10_15_20_30_XAUZ: JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Pring_KST_10_15_20_30_XAUZ ()
        {
		}
		
		public override JalveVel.Edge.Scripting.FormulaPackage Run (IDataProvider DP)
		{
			this.DataProvider = DP;
			// The weights 1, 2, 3 and 4 sum to 10, so the result is a weighted mean. For example,
			// terms of 2, 4, 6 and 8 give (2 + 8 + 18 + 32) / 10 = 6.
			var KST = (EMA(ROR(C, 10), 10) * 1 + EMA(ROR(C, 15), 10) * 2 + EMA(ROR(C, 20), 15) * 3 + EMA(ROR(C, 30), 20) * 4) / 10;
			KST.Name = "KST";

			// With MA(KST, 34) at 5 and STD at 2, UZ = 5 + 2.637 = 7.637.
			var UZ = MA(KST, 34) + 1.3185 * STD(KST, 34);
			UZ.Name = "UZ";
			UZ.SetAttrs("width2,ColorViolet");

			var LZ = MA(KST, 34) - 1.3185 * STD(KST, 34);
			LZ.Name = "LZ";
			LZ.SetAttrs("width2,ColorViolet");

			var Con1 = KST >= 0; Con1.Name = "Con1";
			var Con2 = KST < 0; Con2.Name = "Con2";
			var Con3 = KST > REF(KST, 1); Con3.Name = "Con3";
			var Con4 = KST < REF(KST, 1); Con4.Name = "Con4";


			var BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("ColorLime");
			var BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("ColorGreen");
			var BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("ColorRed");
			var BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("ColorDarkRed");


			var Signal = MA(KST, 2); Signal.Name = "Signal"; Signal.SetAttrs("ColorBlue");
			// Of all the series built above, only KST and UZ feed Event.
			var Event = CROSS(KST, UZ);
			Event.Name = "Event";
			
			return new JalveVel.Edge.Scripting.FormulaPackage(new[] {Event}, "");
		}

        /// <summary>
        /// Echoes Event.Name, the only series in the package.
        /// </summary>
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
