/*
 * Scores the trend from how four moving averages of the bar's mean price are ordered, then builds
 * trailing stop bands from the two-bar range. Run reads prices through the data provider, averages
 * open, high, low and close, and smooths that over the lengths N1 to N4. It maps each ordering of
 * the averages to a score from -5 to +5 and sums the scores into Total. The sign of Total picks
 * whether the bands trail the highs or the lows. Only the Long and Short flags and three shaded
 * regions are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class HK_4_MA_Rank_w_DevStop_5 : FormulaBase
	{

		/// <summary>
		/// Registers the four tunable lengths under the same names as the public fields N1 to N4,
		/// which Run passes to MA.
		/// </summary>
		public HK_4_MA_Rank_w_DevStop_5 (){
			AddParam ("N1", "5", "2", "200", "", FormulaParamType.Optimizable);
			AddParam ("N2", "20", "4", "250", "", FormulaParamType.Optimizable);
			AddParam ("N3", "60", "8", "300", "", FormulaParamType.Optimizable);
			AddParam ("N4", "120", "10", "350", "", FormulaParamType.Optimizable);
		}

		public double N1;
		public double N2;
		public double N3;
		public double N4;
		public override FormulaPackage Run(IDataProvider DP)
		{
				
			// Must come before the O, H, L and C series are read, since they are drawn from this
			// provider.
			DataProvider = DP;
			FormulaData Price = (O + H + L + C) / 4;
			Price.Name = "Price";
			
			FormulaData SMA1 = MA (Price, N1);
			SMA1.Name = "SMA1";
			FormulaData SMA2 = MA (Price, N2);
			SMA2.Name = "SMA2";
			FormulaData SMA3 = MA (Price, N3);
			SMA3.Name = "SMA3";
			FormulaData SMA4 = MA (Price, N4);
			SMA4.Name = "SMA4";
			// Each condition is a strict chain over all four averages, so on any bar at most one
			// of the scored orderings matches. Ties, and two of the 24 orderings that have no
			// entry, score 0.
			FormulaData Po5 = IF (SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
			Po5.Name = "P5";
			Po5.SetAttrs ("Width2,PointDot,ColorGreen");
			FormulaData Con4a = IF (SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
			Con4a.Name = "Con4A";
			FormulaData Con4b = IF (SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
			Con4b.Name = "Con4B";
			FormulaData Con4c = IF (SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
			Con4c.Name = "Con4C";
			// The three orderings are mutually exclusive, so P4 is either 4 or 0 on each bar,
			// never 8 or 12.
			FormulaData Po4 = Con4a + Con4b + Con4c;
			Po4.Name = "P4";		
			Po4.SetAttrs ("Width2,PointDot,ColorGreen");
			
			FormulaData Po3 = IF (SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
			Po3.Name = "P3";		
			Po3.SetAttrs ("Width2,PointDot,ColorGreen");
			FormulaData Con2a = IF (SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
			Con2a.Name = "Con2A";
			FormulaData Con2b = IF (SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
			Con2b.Name = "Con2B";
			FormulaData Con2c = IF (SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
			Con2c.Name = "Con2C";
			FormulaData Con2d = IF (SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
			Con2d.Name = "Con2D";
			FormulaData Po2 = Con2a + Con2b + Con2c + Con2d;
			Po2.Name = "P2";		
			Po2.SetAttrs ("Width2,PointDot,ColorGreen");
			FormulaData Con1a = IF (SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
			Con1a.Name = "Con1A";
			FormulaData Con1b = IF (SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
			Con1b.Name = "Con1B";
			FormulaData Po1 = Con1a + Con1b;
			Po1.Name = "P1";		
			Po1.SetAttrs ("Width2,PointDot,ColorGreen");
			
			FormulaData M5 = IF (SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
			M5.Name = "M5";		
			M5.SetAttrs ("Width2,PointDot,ColorRed");
			FormulaData ConM4a = IF (SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
			ConM4a.Name = "ConM4A";
			FormulaData ConM4b = IF (SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
			ConM4b.Name = "ConM4B";
			FormulaData ConM4c = IF (SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
			ConM4c.Name = "ConM4C";
			FormulaData M4 = ConM4a + ConM4b + ConM4c;
			M4.Name = "M4";		
			M4.SetAttrs ("Width2,PointDot,ColorRed");
			
			FormulaData M3 = IF (SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
			M3.Name = "M3";		
			M3.SetAttrs ("Width2,PointDot,ColorRed");
			FormulaData ConM2a = IF (SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
			ConM2a.Name = "ConM2A";
			FormulaData ConM2b = IF (SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
			ConM2b.Name = "ConM2B";
			FormulaData ConM2c = IF (SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
			ConM2c.Name = "ConM2C";
			FormulaData ConM2d = IF (SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
			ConM2d.Name = "ConM2D";
			FormulaData M2 = ConM2a + ConM2b + ConM2c + ConM2d;
			M2.Name = "M2";		
			M2.SetAttrs ("Width2,PointDot,ColorRed");
			FormulaData ConM1a = IF (SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
			ConM1a.Name = "ConM1A";
			FormulaData ConM1b = IF (SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
			ConM1b.Name = "ConM1B";
			FormulaData M1 = ConM1a + ConM1b;
			M1.Name = "M1";		
			M1.SetAttrs ("Width2,PointDot,ColorRed");
			// At most one term is nonzero, so Total is that bar's single score. For example, SMA1
			// > SMA2 > SMA3 > SMA4 gives 5, and the reverse order gives -5.
			FormulaData Total = Po5 + Po4 + Po3 + Po2 + Po1 + M5 + M4 + M3 + M2 + M1;
			Total.Name = "Total";		
			Total.SetAttrs ("ColorBlack");
			// The two-bar range is the highest high of this bar and the previous one minus the
			// lowest low of the pair. AVTR is its 20-bar mean and SD its 20-bar deviation.
			FormulaData AVTR = MA (HHV (H, 2) - LLV (L, 2), 20);
			AVTR.Name = "AVTR";
			FormulaData SD = STD (HHV (H, 2) - LLV (L, 2), 20);
			SD.Name = "SD";
			// When Total is above 0, the band is the 20-bar highest of H - AVTR - 4*SD. For
			// example, H=100, AVTR=2 and SD=0.5 give 96 before the maximum is taken. Otherwise,
			// including Total == 0, it uses the lowest of the lows shifted up.
			FormulaData Val6 = IF (Total > 0, HHV (H - AVTR - 4 * SD, 20), LLV (L + AVTR + 4 * SD, 20));
			Val6.Name = "Val6";
			Val6.SetAttrs ("pointdot");
			FormulaData Val5 = IF (Total > 0, HHV (H - AVTR - 3 * SD, 20), LLV (L + AVTR + 3 * SD, 20));
			Val5.Name = "Val5";
			Val5.SetAttrs ("pointdot");
			FormulaData Val4 = IF (Total > 0, HHV (H - AVTR - 2 * SD, 20), LLV (L + AVTR + 2 * SD, 20));
			Val4.Name = "Val4";
			Val4.SetAttrs ("pointdot");
			FormulaData Val3 = IF (Total > 0, HHV (H - AVTR - SD, 20), LLV (L + AVTR + SD, 20));
			Val3.Name = "Val3";
			Val3.SetAttrs ("pointdot");
			FormulaData Val2 = IF (Total > 0, HHV (H - AVTR, 20), LLV (L + AVTR, 20));
			Val2.Name = "Val2";
			Val2.SetAttrs ("pointdot");
			// The sign on SD is flipped here, so Val1 sits closest to price and Val6 farthest.
			FormulaData Val1 = IF (Total > 0, HHV (H - AVTR + SD, 20), LLV (L + AVTR - SD, 20));
			Val1.Name = "Val1";
			Val1.SetAttrs ("pointdot");
			// SUM over 2 bars of the boolean equals 2 only when the low stayed above Val5 on both
			// this bar and the previous one.
			FormulaData Long = IF (Total > 0 & SUM (L > Val5, 2) == 2, 1, 0);
			Long.Name = "Long";
			FormulaData Short = IF (Total < 0 & SUM (H < Val5, 2) == 2, 1, 0);
			Short.Name = "Short";
			// Shades from 0 up to the flag's height wherever the flag is set.
			FormulaData FL = FILLRGN (Long > 0, 0, Long);
			FL.SetAttrs ("Brush#50008000");
			FormulaData FS = FILLRGN (Short > 0, 0, Short);
			FS.SetAttrs ("Brush#50800000");
			// Covers bars with neither flag, including every bar where Total is 0.
			FormulaData FN = FILLRGN (Long == 0 & Short == 0, 0, 1);
			FN.SetAttrs ("Brush#501E90FF");
			// The scores, averages and Val bands are built and named but are not part of the
			// returned package.
			return new FormulaPackage (new FormulaData[] { Long, Short, FL, FS, FN }, "");
		}
		public override string LongName
		{
			get{ return "System";}
		}
		public override string  Description
		{
			get{ return "";}
		}
	}
}
