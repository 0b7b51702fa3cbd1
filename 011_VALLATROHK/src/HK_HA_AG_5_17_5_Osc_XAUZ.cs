/*
 * Computes the same Heikin-Ashi moving-average oscillator and 34-bar deviation bands as its
 * sibling formulas. It returns a single Event series that flags bars where the oscillator crosses
 * up through the upper band. The weekly class reuses that result through a name lookup.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_HA_AG_5_17_5_Osc_XAUZ : FormulaBase
	{
		public HK_HA_AG_5_17_5_Osc_XAUZ() {}

		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			// These periods feed every later series, so editing one changes data1, both bands and
			// the Event condition together.
			FormulaData Length1 = 5; Length1.Name="Length1";
			FormulaData length2 = 17; length2.Name="length2";
			FormulaData length3 = 5; length3.Name="length3";
			FormulaData HC = STOCKHEIKINASHI; HC.Name="HC";
			FormulaData HO = HC["O"]; HO.Name="HO";
			FormulaData HH = HC["H"]; HH.Name="HH";
			FormulaData HL = HC["L"]; HL.Name="HL";
			FormulaData Price = (HO+HC)/2; Price.Name="Price";
			// data1 is positive when the short average leads. For example, MA5 of 10.4 and MA17 of
			// 10.1 give 0.3.
			FormulaData data1 = MA(Price,Length1)-MA(Price,length2); data1.Name="data1";
			FormulaData data2 = EMA(MA(Price,Length1)-MA(Price,length2),length3); data2.Name="data2";data2.SetAttrs("colorBlue");
			FormulaData Con1 = data1>=0; Con1.Name="Con1";
			FormulaData Con2 = data1<0; Con2.Name="Con2";
			FormulaData Con3 = data1>REF(data1,1); Con3.Name="Con3";
			FormulaData Con4 = data1<REF(data1,1); Con4.Name="Con4";
			FormulaData BullRise = IF(Con1&Con3,1,0); BullRise.Name="BullRise";BullRise.SetAttrs("ColorLime");
			FormulaData BullFall = IF(Con1&Con4,1,0); BullFall.Name="BullFall";BullFall.SetAttrs("ColorGreen");
			FormulaData BearFall = IF(Con2&Con4,1,0); BearFall.Name="BearFall";BearFall.SetAttrs("ColorRed");
			FormulaData BearRise = IF(Con2&Con3,1,0); BearRise.Name="BearRise";BearRise.SetAttrs("ColorDarkRed");
			// UZ is the 34-bar mean of data1 plus 1.3185 of its 34-bar standard deviation; with
			// mean 0.2 and deviation 1.0 that is 1.5185.
			FormulaData UZ = MA(MA(Price,Length1)-MA(Price,length2),34)+1.3185*STD(MA(Price,Length1)-MA(Price,length2),34); UZ.Name="UZ";UZ.SetAttrs("Width2,colorViolet");
			FormulaData LZ = MA(MA(Price,Length1)-MA(Price,length2),34)-1.3185*STD(MA(Price,Length1)-MA(Price,length2),34); LZ.Name="LZ";LZ.SetAttrs("Width2,ColorViolet");
			// Event is true only on the bar where data1 moves from below UZ to above it, not on
			// later bars that stay above.
			FormulaData Event = CROSS(data1,UZ); Event.Name="Event";
			return new FormulaPackage(new FormulaData[] {Event},""); 
		} 
		public override string LongName {get { return "Event";}}
		public override string Description {get { return "";}}


	}

	[UserCategory("HK")]
	public class HK_HA_AG_5_17_5_Osc_XAUZ_WKLY : FormulaBase
	{
		public HK_HA_AG_5_17_5_Osc_XAUZ_WKLY() {}

		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			// The looked-up name must track the class and category above, with #WEEK1 appended.
			FormulaData Event = FML("HK.HK_HA_AG_5_17_5_Osc_XAUZ#WEEK1"); Event.Name="Event";
			return new FormulaPackage(new FormulaData[] {Event},""); 
		} 
		public override string LongName {get { return "Event";}}
		public override string Description {get { return "";}}


	}

}
