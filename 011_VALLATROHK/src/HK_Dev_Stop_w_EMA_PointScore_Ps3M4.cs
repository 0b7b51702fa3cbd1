/*
 * Builds a trend score from the ordering of four EMAs of the average bar price, then derives
 * volatility-based trailing levels from a 20-bar range average and its standard deviation. The
 * score's sign picks the side: a positive Total puts levels below price, and zero or negative puts
 * them above. Run computes every series in sequence on the given data provider, but the package
 * holds only Event, which fires on the first bar where the close sits beyond the third level on
 * the short side.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;


namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_Dev_Stop_w_EMA_PointScore_Ps3M4  : FormulaBase
	{
		public double N1;
		public double N2;
		public double N3;
		public double N4;
		public HK_Dev_Stop_w_EMA_PointScore_Ps3M4() 
		{
			AddParam("N1","18","5","100","");
			AddParam("N2","50","20","150","");
			AddParam("N3","100","60","200","");
			AddParam("N4","200","120","300","");
		}

    	public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			// Typical price: the mean of open, high, low and close for each bar.
			var Dev_Stop_EMA_PointScore_Ps3M4 = (O + H + L + C)/4; 
			Dev_Stop_EMA_PointScore_Ps3M4.Name="Price";
			var SMA1 = EMA(Dev_Stop_EMA_PointScore_Ps3M4, N1);
			SMA1.Name="SMA1";
			var SMA2 = EMA(Dev_Stop_EMA_PointScore_Ps3M4, N2);
			SMA2.Name="SMA2";
			var SMA3 = EMA(Dev_Stop_EMA_PointScore_Ps3M4, N3);
			SMA3.Name="SMA3";
			var SMA4 = EMA(Dev_Stop_EMA_PointScore_Ps3M4, N4);
			SMA4.Name="SMA4";
			// Every condition below is one strict ordering of the four EMAs, and no ordering
			// appears twice, so on any bar at most one term is nonzero. Ties match nothing and
			// score 0. For example, SMA1>SMA2>SMA3>SMA4 gives P5=5, and Total is then 5.
			var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5.Name="P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
			var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name="Con4A";
			var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name="Con4B";
			var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name="Con4C";
			var P4 = Con4A + Con4B + Con4C; P4.Name="P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
			var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name="P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
			var Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name="Con2A";
			var Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name="Con2B";
			var Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name="Con2C";
			var Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name="Con2D";
			var P2 = Con2A + Con2B + Con2C + Con2D; P2.Name="P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
			var Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name="Con1A";
			var Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name="Con1B";
			var P1 = Con1A + Con1B; P1.Name="P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");
			// The negative side mirrors the positive one: a fully reversed stack,
			// SMA4>SMA3>SMA2>SMA1, scores -5.
			var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); M5.Name="M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
			var ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); ConM4A.Name="ConM4A";
			var ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); ConM4B.Name="ConM4B";
			var ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); ConM4C.Name="ConM4C";
			var M4 = ConM4A + ConM4B + ConM4C; M4.Name="M4"; M4.SetAttrs("Width2,PointDot,ColorRed");
			var M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); M3.Name="M3"; M3.SetAttrs("Width2,PointDot,ColorRed");
			var ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); ConM2A.Name="ConM2A";
			var ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); ConM2B.Name="ConM2B";
			var ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); ConM2C.Name="ConM2C";
			var ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name="ConM2D";
			var M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name="M2"; M2.SetAttrs("Width2,PointDot,ColorRed");
			var ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name="ConM1A";
			var ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name="ConM1B";
			var M1 = ConM1A + ConM1B; M1.Name="M1"; M1.SetAttrs("Width2,PointDot,ColorRed");
			// Total stays within -5..5 and is 0 when the ordering is unlisted or tied.
			var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name="Total"; Total.SetAttrs("ColorStick,ColorBlack");
			// The range measured is the highest high of the last two bars minus their lowest low,
			// averaged over 20 bars; SD is the spread of that same range.
			var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20); AVTR.Name="AVTR";
			var SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name="SD";
			// Val6 through Val1 step the offset from -4 SD up to +1 SD, so Val1 sits nearest the
			// price. The short branch also handles Total == 0. Example for the short side: L=100,
			// AVTR=2 and SD=0.5 give 102.5 in Val3's formula, and the level is the lowest of such
			// values over 20 bars.
			var Val6 = IF(Total > 0, HHV(H - AVTR - 4*SD, 20), LLV(L + AVTR + 4*SD, 20)); Val6.Name="Val6"; Val6.SetAttrs("crossdot");
			var Val5 = IF(Total > 0, HHV(H - AVTR - 3*SD, 20), LLV(L + AVTR + 3*SD, 20)); Val5.Name="Val5"; Val5.SetAttrs("crossdot");
			var Val4 = IF(Total > 0, HHV(H - AVTR - 2*SD, 20), LLV(L + AVTR + 2*SD, 20)); Val4.Name="Val4"; Val4.SetAttrs("crossdot");
			var Val3 = IF(Total > 0, HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20)); Val3.Name="Val3"; Val3.SetAttrs("crossdot");
			var Val2 = IF(Total > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20)); Val2.Name="Val2"; Val2.SetAttrs("crossdot");
			var Val1 = IF(Total > 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20)); Val1.Name="Val1"; Val1.SetAttrs("crossdot");
			// Levels nearer the price earn larger magnitudes: Val1 scores ±6 and Val6 scores ±1. A
			// zero Total always yields 0.
			var PS1 = IF(Total > 0 & C > Val1, 6, IF(Total < 0 & C < Val1, -6, 0)); PS1.Name="PS1";
			var PS2 = IF(Total > 0 & C > Val2, 5, IF(Total < 0 & C < Val2, -5, 0)); PS2.Name="PS2";
			var PS3 = IF(Total > 0 & C > Val3, 4, IF(Total < 0 & C < Val3, -4, 0)); PS3.Name="PS3";
			var PS4 = IF(Total > 0 & C > Val4, 3, IF(Total < 0 & C < Val4, -3, 0)); PS4.Name="PS4";
			var PS5 = IF(Total > 0 & C > Val5, 2, IF(Total < 0 & C < Val5, -2, 0)); PS5.Name="PS5";
			var PS6 = IF(Total > 0 & C > Val6, 1, IF(Total < 0 & C < Val6, -1, 0)); PS6.Name="PS6";
			// True only on the first bar where PS3 is -4, meaning Total < 0 and the close is below
			// Val3, and not on the following bars while that holds.
			var Event = PS3 == -4 & NOT(REF(PS3,1)==-4); Event.Name="Event";
			return new FormulaPackage(new[] {Event});
		}

		public override string LongName
		{
			get { return "Event"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
