/*
 * Builds the same oscillator as the LZ variant: the 5-bar minus the 34-bar moving average of the
 * HO/HC midpoint from STOCKHEIKINASHI. Its band is the oscillator's 34-bar mean plus or minus
 * 1.3185 standard deviations. The only output is Event, which is CROSS of the upper band UZ and
 * the oscillator.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_HA_AG_5_34_5_Osc_XBUZ : FormulaBase
	{
		public HK_HA_AG_5_34_5_Osc_XBUZ()
		{
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			var length1=(FormulaData)5.0d;length1.Name = "Length1";
			var length2=(FormulaData)34.0d;length2.Name = "length2";
			var length3=(FormulaData)5.0d;length3.Name = "length3";
			var HC=STOCKHEIKINASHI;
			HC.Name="HC";
			var HO=HC["O"];
			HO.Name="HO";
			var HH=HC["H"];
			HH.Name="HH";
			var HL=HC["L"];
			HL.Name="HL";
			var Price=(HO+HC)/2.0d;Price.Name = "Price";
			// data1 is the 5-bar mean of Price minus its 34-bar mean. For example, 98.6 − 99.0 =
			// −0.4, which makes Con2 true on that bar.
			var data1=MA(Price,length1)-MA(Price,length2);data1.Name = "data1";
			var data2=EMA(MA(Price,length1)-MA(Price,length2),length3);data2.Name = "data2";data2.SetAttrs("colorBlue");
			var Con1=(data1>=0.0d);Con1.Name = "Con1";
			var Con2=(data1<0.0d);Con2.Name = "Con2";
			// REF(data1, 1) is the previous bar's value, so Con3 and Con4 compare each bar against
			// the one before it.
			var Con3=(data1>REF(data1,1.0d));Con3.Name = "Con3";
			var Con4=(data1<REF(data1,1.0d));Con4.Name = "Con4";
			var BullRise=IF((Con1)&(Con3),(FormulaData)1.0d,(FormulaData)0);BullRise.Name = "BullRise";BullRise.SetAttrs("ColorLime");
			var BullFall=IF((Con1)&(Con4),(FormulaData)1.0d,(FormulaData)0);BullFall.Name = "BullFall";BullFall.SetAttrs("ColorGreen");
			var BearFall=IF((Con2)&(Con4),(FormulaData)1.0d,(FormulaData)0);BearFall.Name = "BearFall";BearFall.SetAttrs("ColorRed");
			var BearRise=IF((Con2)&(Con3),(FormulaData)1.0d,(FormulaData)0);BearRise.Name = "BearRise";BearRise.SetAttrs("ColorDarkRed");
			// With data1 averaging 1.0 over 34 bars and a deviation of 0.5, UZ = 1.0 + 1.3185 ×
			// 0.5 = 1.65925. The lower band mirrors this.
			var UZ=MA((MA(Price,length1)-MA(Price,length2)),34.0d)+(1.3185d*STD((MA(Price,length1)-MA(Price,length2)),34.0d));UZ.Name = "UZ";UZ.SetAttrs("Width2,colorViolet");
			var LZ=MA((MA(Price,length1)-MA(Price,length2)),34.0d)-(1.3185d*STD((MA(Price,length1)-MA(Price,length2)),34.0d));LZ.Name = "LZ";LZ.SetAttrs("Width2,ColorViolet");
			// This is the only line that differs from the LZ variant: CROSS receives UZ in place
			// of LZ.
			var Event=CROSS(UZ,data1);Event.Name = "Event";
			return new FormulaPackage(new FormulaData[] {
				Event
			}, "");
		}
	
		public override string LongName { get { return "Event"; } }
	
		public override string Description { get { return ""; } }
	}
}
