/*
 * Plots the gap between the two Ichimoku cloud lines as an oscillator with shaded regions above
 * and below zero. Tenkan and Kijun are each the midpoint of the highest high and lowest low over
 * their periods. SenkouA averages Tenkan and Kijun, and SenkouB takes the same midpoint over twice
 * the Kijun period. Both cloud lines are shifted by KijunPeriod bars before one is subtracted from
 * the other.
 */
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Ichimoku_Senkou_Cloud_Differance : FormulaBase
	{
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		
		public HK_Ichimoku_Senkou_Cloud_Differance()
		{
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DEFAULT);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DEFAULT);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DEFAULT);
		}
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			
			FormulaData Tenkan 	= (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD))/2;
			Tenkan.Name 		= "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			
			FormulaData Kijun 	= (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD))/2;
			Kijun.Name 			= "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			
			FormulaData Chikou	= IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name 		= "Chikou";
			Chikou.SetAttrs("ColorBlack");
			
			FormulaData SenkouA  = REF((Tenkan + Kijun)/2, KIJUNPERIOD);
			SenkouA.Name 		= "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			
			// With the default KijunPeriod of 26, the high/low midpoint spans 52 bars and is then
			// shifted by 26 bars.
			FormulaData SenkouB  = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD))/2 , KIJUNPERIOD);
			SenkouB.Name 		= "SenkouB";
			SenkouB.SetAttrs("Colorred");
			
			// Positive where SenkouA is above SenkouB, negative where it is below.
			FormulaData SenkA = SenkouA - SenkouB;
			SenkA.Name 			= "SenkD";
			SenkA.SetAttrs("Width2,ColorRed");
			
			// Shades between the difference and zero only on bars where the difference is
			// negative.
			FormulaData SenkA_NEG = FILLRGN(SenkA < 0, SenkA, 0);
			SenkA_NEG.SetAttrs("Brush#35FF0000");
			
			// The matching shading for bars where the difference is positive.
			FormulaData SenkA_POS = FILLRGN(SenkA > 0, SenkA, 0);
			SenkA_POS.SetAttrs("Brush#350000FF");
			
			// Only the difference and its two fills are plotted.
			return new FormulaPackage(new FormulaData[] {SenkA, SenkA_NEG, SenkA_POS}, "");
		}

		public override string LongName
		{ get { return "Osc"; } }
		public override string Description
		{ get { return 
@"Tenkan:= (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD))/2,ColorCyan;
Kijun:= (HHV(H,KIJUNPERIOD) + LLV(L, KIJUNPERIOD))/2,ColorMagenta;
Chikou:= If(Chikou_Plt == 0, Nan,Ref(C, -KIJUNPERIOD)),ColorBlack;
SenkouA:= Ref((Tenkan + Kijun)/2, KIJUNPERIOD),colorBlue;
SenkouB:= Ref((HHV(H, 2*KIJUNPERIOD) + LLV(L, 2*KIJUNPERIOD))/2 , KIJUNPERIOD),Colorred;
TKD:Tenkan - Kijun,Width2,ColorCyan;
"; }}

  }
}
