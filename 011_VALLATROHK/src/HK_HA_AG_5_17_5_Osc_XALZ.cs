/*
 * Builds an oscillator from Heikin-Ashi prices: the 5-bar average minus the 17-bar average. Bands
 * sit 1.3185 standard deviations around the oscillator's own 34-bar mean. Only one series, Event,
 * is returned, and it marks bars where the oscillator crosses up through the lower band. The
 * second class gets the same signal by looking the first formula up by name instead of recomputing
 * it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_HA_AG_5_17_5_Osc_XALZ : FormulaBase
	{
		public HK_HA_AG_5_17_5_Osc_XALZ() {}

		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			// The three periods are fixed constants, not inputs; changing Length1 or length2
			// shifts data1 and, through it, both bands and Event.
			FormulaData Length1 = 5; Length1.Name="Length1";
			FormulaData length2 = 17; length2.Name="length2";
			FormulaData length3 = 5; length3.Name="length3";
			FormulaData HC = STOCKHEIKINASHI; HC.Name="HC";
			FormulaData HO = HC["O"]; HO.Name="HO";
			FormulaData HH = HC["H"]; HH.Name="HH";
			FormulaData HL = HC["L"]; HL.Name="HL";
			// Price is the midpoint of the Heikin-Ashi open and the HC series itself, e.g. 10.0
			// and 10.4 give 10.2.
			FormulaData Price = (HO+HC)/2; Price.Name="Price";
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
			FormulaData UZ = MA(MA(Price,Length1)-MA(Price,length2),34)+1.3185*STD(MA(Price,Length1)-MA(Price,length2),34); UZ.Name="UZ";UZ.SetAttrs("Width2,colorViolet");
			// LZ uses the same 34-bar mean and spread of data1 as UZ; with mean 0.2 and deviation
			// 1.0, LZ is 0.2 − 1.3185 = −1.1185.
			FormulaData LZ = MA(MA(Price,Length1)-MA(Price,length2),34)-1.3185*STD(MA(Price,Length1)-MA(Price,length2),34); LZ.Name="LZ";LZ.SetAttrs("Width2,ColorViolet");
			// CROSS(data1,LZ) fires on the bar where data1 moves from below LZ to above it.
			FormulaData Event = CROSS(data1,LZ); Event.Name="Event";
			return new FormulaPackage(new FormulaData[] {Event},""); 
		} 
		public override string LongName {get { return "Event";}}
		public override string Description {get { return "";}}


	}

	[UserCategory("HK")]
	public class HK_HA_AG_5_17_5_Osc_XALZ_WKLY : FormulaBase
	{
		public HK_HA_AG_5_17_5_Osc_XALZ_WKLY() {}

		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			// The string must match the category and class name above, followed by #WEEK1, because
			// it is the only link between the two classes.
			FormulaData Event = FML("HK.HK_HA_AG_5_17_5_Osc_XALZ#WEEK1"); Event.Name="Event";
			return new FormulaPackage(new FormulaData[] {Event},""); 
		} 
		public override string LongName {get { return "Event";}}
		public override string Description {get { return "";}}


	}

}
