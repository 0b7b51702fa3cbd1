/*
 * Condenses Ichimoku-style lines into two step series that score the close against them. TKtrend
 * gives ±2 or 0 against the Tenkan/Kijun pair, and STrend gives ±1 or 0 against the two Senkou
 * lines. Each is drawn as a fill between zero and its value. Only these two series and their four
 * fills are returned, so the underlying lines are not plotted.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Ichimoku_Clouds_Trend:FormulaBase
	{
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		
		public HK_Ichimoku_Clouds_Trend()
		{
			this.AddParam("TenkanPeriod","9","0","100","",FormulaParamType.ptInt);
			this.AddParam("KijunPeriod","26","0","200","",FormulaParamType.ptInt);
		}
		
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			// Midpoint of the highest high and lowest low over the last TENKANPERIOD bars. Kijun
			// does the same over KIJUNPERIOD.
			FormulaData Tenkan = ( HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD) ) / 2.0;Tenkan.Name="Tenkan";Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0;Kijun.Name="Kijun";Kijun.SetAttrs("ColorMagenta");
			// REF by KIJUNPERIOD means each bar uses the value computed KIJUNPERIOD bars earlier.
			// SenkouB's window is twice KIJUNPERIOD, which is 52 bars at the default 26.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2.0, KIJUNPERIOD);SenkouA.Name="SenkouA";SenkouA.SetAttrs("colorBlue");
			FormulaData SenkouB = REF((HHV(H, (2.0 * KIJUNPERIOD)) + LLV(L, (2.0 * KIJUNPERIOD))) / 2.0, KIJUNPERIOD);SenkouB.Name="SenkouB";SenkouB.SetAttrs("Colorred");
			
			FormulaData TKMx = MAX(Tenkan, Kijun);TKMx.Name="TKMx";
			FormulaData TKMn = MIN(Tenkan, Kijun);TKMn.Name="TKMn";
			FormulaData SMx = MAX(SenkouA, SenkouB);SMx.Name="SMx";
			FormulaData SMn = MIN(SenkouA, SenkouB);SMn.Name="SMn";
			
			// The at-or-above test runs first. When Tenkan equals Kijun and the close equals both,
			// TKtrend is 2, not -2. For Tenkan 10, Kijun 12 and close 11, neither test holds and
			// TKtrend is 0.
			FormulaData TKtrend = IF(CLOSE >= TKMx, 2.0, IF(CLOSE <= TKMn, -2.0, 0.0));TKtrend.Name="TKtrend";
			FormulaData STrend = IF(CLOSE >= SMx, 1.0, IF(CLOSE <= SMn, -1.0, 0.0));STrend.Name="STrend";
			
			// Each fill spans from 0 to the series value on bars with that sign. Bars scoring 0
			// get no shading.
			FormulaData FILLbull = FILLRGN((STrend>0), STrend, 0.0);FILLbull.SetAttrs("Brush#350000FF");
			FormulaData FILLbear = FILLRGN((STrend<0), STrend, 0.0);FILLbear.SetAttrs("Brush#35FF0000");
			FormulaData FILLbull2 = FILLRGN(TKtrend>0, TKtrend,0.0);FILLbull2.SetAttrs("Brush#3500FFFF");
			FormulaData FILLbear2 = FILLRGN(TKtrend<0, TKtrend,0.0);FILLbear2.SetAttrs("Brush#35FF00FF");
			
			SETTEXTVISIBLE(TKtrend,false);
			SETTEXTVISIBLE(STrend,false);
			
			return new FormulaPackage(new FormulaData[]{TKtrend,STrend,FILLbull,FILLbear,FILLbull2,FILLbear2},"");
			
		}
			
		public override string LongName { get { return "Binary"; } }
		public override string Description { get { return "Indicator developed in the late 1930s by Goichi Hosoda who used to be known as Ichimoku Sanjin. He spent 30 years perfecting the technique before releasing his findings to the public in the late 1960s.\n\nIchimoku Kinko Hyo translates to 'one glance equilibrium chart' and is sometimes referred to as 'one glance cloud chart'."; } }				
	}
}
