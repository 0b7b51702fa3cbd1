/*
 * Computes a weighted momentum line from closing prices, tags each bar with one of four
 * sign-and-direction states, and signals where the non-negative-and-rising state begins.
 * DataProvider must be assigned before the series calls, which read from it, and the returned
 * package holds Event alone.
 */
using JalveVel.Edge;
using System.Runtime.CompilerServices;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
	[UserCategory("HK")]
	public class HK_Pring_KST_39_52_78_104_BullRise: FormulaBase
	{
		public HK_Pring_KST_39_52_78_104_BullRise(): base() {}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			var KST = ((EMA(ROR(C,39),26)*1 + EMA(ROR(C,52),26)*2 + EMA(ROR(C,78),26)*3 + EMA(ROR(C,104),39)*4)/10);KST.Name="KST";
			var UZ = (MA(KST,34)+1.3185*STD(KST,34));UZ.Name="UZ";UZ.SetAttrs("width2,ColorViolet");
			var LZ = (MA(KST,34)-1.3185*STD(KST,34));LZ.Name="LZ";LZ.SetAttrs("width2,ColorViolet");
			var Con1 = KST>=0;Con1.Name="Con1";
			var Con2 = KST<0;Con2.Name="Con2";
			var Con3 = KST>REF(KST,1);Con3.Name="Con3";
			var Con4 = KST<REF(KST,1);Con4.Name="Con4";
			var BullRise = IF(Con1 & Con3,1,0);BullRise.Name="BullRise";BullRise.SetAttrs("ColorLime");
			var BullFall = IF(Con1 & Con4,1,0);BullFall.Name="BullFall";BullFall.SetAttrs("ColorGreen");
			var BearFall = IF(Con2 & Con4,1,0);BearFall.Name="BearFall";BearFall.SetAttrs("ColorRed");
			var BearRise = IF(Con2 & Con3,1,0);BearRise.Name="BearRise";BearRise.SetAttrs("ColorDarkRed");
			var Signal = MA(KST,2);Signal.Name="Signal";Signal.SetAttrs("ColorBlue");
			// Each state flag is 0 or 1, and at most one flag is 1 on any bar, because Con1/Con2
			// and Con3/Con4 are each exclusive pairs. 0.5 lies between the flag's only two values,
			// so the cross test reacts to a change of state rather than to a level.
			var Event = CROSS(BullRise,0.5);Event.Name="Event";
			return new FormulaPackage(new FormulaData[] { Event }, "");
		}
		public override string LongName { get { return"Event"; } }
		public override string Description { get { return"";} }
	}
}
