/*
 * Computes the shared Heikin-Ashi oscillator and its 34-bar deviation bands, then returns one
 * Event series. Event marks bars where the oscillator drops below the lower band, which is the
 * reverse of the upward cross through that band. The weekly class refers to this formula by name
 * rather than repeating the calculation.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_HA_AG_5_17_5_Osc_XBLZ : FormulaBase
	{
		public HK_HA_AG_5_17_5_Osc_XBLZ() {}

		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			FormulaData Length1 = 5; Length1.Name="Length1";
			FormulaData length2 = 17; length2.Name="length2";
			FormulaData length3 = 5; length3.Name="length3";
			FormulaData HC = STOCKHEIKINASHI; HC.Name="HC";
			FormulaData HO = HC["O"]; HO.Name="HO";
			FormulaData HH = HC["H"]; HH.Name="HH";
			FormulaData HL = HC["L"]; HL.Name="HL";
			// Price averages the Heikin-Ashi open with the HC series; with 9.8 and 10.2 it is
			// 10.0.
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
			// LZ sits 1.3185 standard deviations of data1 below data1's 34-bar mean; mean 0.2 with
			// deviation 1.0 gives −1.1185.
			FormulaData LZ = MA(MA(Price,Length1)-MA(Price,length2),34)-1.3185*STD(MA(Price,Length1)-MA(Price,length2),34); LZ.Name="LZ";LZ.SetAttrs("Width2,ColorViolet");
			// With LZ first, CROSS fires on the bar where LZ moves from below data1 to above it,
			// meaning data1 has fallen through the lower band.
			FormulaData Event = CROSS(LZ,data1); Event.Name="Event";
			return new FormulaPackage(new FormulaData[] {Event},""); 
		} 
		public override string LongName {get { return "Event";}}
		public override string Description {get { return "";}}


	}

	[UserCategory("HK")]
	public class HK_HA_AG_5_17_5_Osc_XBLZ_WKLY : FormulaBase
	{
		public HK_HA_AG_5_17_5_Osc_XBLZ_WKLY() {}

		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			// This lookup depends on the exact category and class name above with #WEEK1 appended;
			// renaming that class breaks the link.
			FormulaData Event = FML("HK.HK_HA_AG_5_17_5_Osc_XBLZ#WEEK1"); Event.Name="Event";
			return new FormulaPackage(new FormulaData[] {Event},""); 
		} 
		public override string LongName {get { return "Event";}}
		public override string Description {get { return "";}}


	}

}
