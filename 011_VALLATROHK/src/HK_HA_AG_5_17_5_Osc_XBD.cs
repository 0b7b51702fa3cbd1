/*
 * Computes a Heikin-Ashi oscillator (5-bar minus 17-bar average of the Heikin-Ashi open/close
 * midpoint) and a 5-bar EMA of it. It returns one Event series marking bars where the EMA line
 * rises above the raw oscillator. In other words, the oscillator falls below its smoothed line.
 * The weekly class obtains the same Event by naming this formula.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_HA_AG_5_17_5_Osc_XBD : FormulaBase
	{
		public HK_HA_AG_5_17_5_Osc_XBD() {}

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
			FormulaData Price = (HO+HC)/2; Price.Name="Price";
			// data1 is MA5(Price) − MA17(Price); e.g. 10.4 − 10.1 = 0.3.
			FormulaData data1 = MA(Price,Length1)-MA(Price,length2); data1.Name="data1";
			// data2 smooths the same difference with a length3 (5-bar) EMA, so it lags data1 and
			// trails it after turns.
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
			FormulaData LZ = MA(MA(Price,Length1)-MA(Price,length2),34)-1.3185*STD(MA(Price,Length1)-MA(Price,length2),34); LZ.Name="LZ";LZ.SetAttrs("Width2,ColorViolet");
			// The argument order matters: CROSS(data2,data1) fires when data2 moves from below
			// data1 to above it, which happens when data1 drops under its EMA; swapping the
			// arguments would flag upward crosses instead.
			FormulaData Event = CROSS(data2,data1); Event.Name="Event";
			return new FormulaPackage(new FormulaData[] {Event},""); 
		} 
		public override string LongName {get { return "Event";}}
		public override string Description {get { return "";}}


	}

	[UserCategory("HK")]
	public class HK_HA_AG_5_17_5_Osc_XBD_WKLY : FormulaBase
	{
		public HK_HA_AG_5_17_5_Osc_XBD_WKLY() {}

		public override FormulaPackage Run(IDataProvider DP)
		{
			base.DataProvider = DP;
			// The name in the string must stay in step with the class name and category above,
			// plus the #WEEK1 suffix.
			FormulaData Event = FML("HK.HK_HA_AG_5_17_5_Osc_XBD#WEEK1"); Event.Name="Event";
			return new FormulaPackage(new FormulaData[] {Event},""); 
		} 
		public override string LongName {get { return "Event";}}
		public override string Description {get { return "";}}


	}

}
