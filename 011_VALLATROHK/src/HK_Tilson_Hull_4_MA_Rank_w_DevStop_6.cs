/*
 * Turns the order of four smoothed price lines into a score from -5 to 5, then uses the score's
 * sign with a volatility stop level to raise long and short flags. The bar's mean of open, high,
 * low and close feeds four chains of six HULLMA stages, with periods 5, 8, 13 and 21. Each chain's
 * stages three to six are combined with fixed weights into one line. The package returns the two
 * flags and three shaded regions built from them.
 */
namespace VALLATRO.HK
{
	using System;
	using System.Drawing;
	using JalveVel.Edge;
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;

	[UserCategory("HK")]
	public class HK_Tilson_Hull_4_MA_Rank_w_DevStop_6 : FormulaBase
	{
		public HK_Tilson_Hull_4_MA_Rank_w_DevStop_6() : base()
		{
			
		}

		/// <summary>
		/// Runs the specified data provider.
		/// </summary>
		/// <param name="DP">The data provider.</param>
		/// <returns>FormulaPackage.</returns>
		public override FormulaPackage Run(IDataProvider DP)
		{

			// DataProvider is set
			this.DataProvider = DP;

			// Every chain below starts from this per-bar mean, so changing it moves all four lines
			// and the score.
			var A1 = (O + H + L + C) / 4d; A1.Name = "A1";

			// Each stage smooths the output of the stage before it, so e6 has passed through six
			// period-5 stages. Only stages three to six feed a combined line.
			var e1a = HULLMA(A1, 5); e1a.Name = "e1";
			var e2a = HULLMA(e1a, 5); e2a.Name = "e2";
			var e3a = HULLMA(e2a, 5); e3a.Name = "e3";
			var e4a = HULLMA(e3a, 5); e4a.Name = "e4";
			var e5a = HULLMA(e4a, 5); e5a.Name = "e5";
			var e6a = HULLMA(e5a, 5); e6a.Name = "e6";

			var e1a1 = HULLMA(A1, 8); e1a1.Name = "e1a";
			var e2a1 = HULLMA(e1a1, 8); e2a1.Name = "e2a";
			var e3a1 = HULLMA(e2a1, 8); e3a1.Name = "e3a";
			var e4a1 = HULLMA(e3a1, 8); e4a1.Name = "e4a";
			var e5a1 = HULLMA(e4a1, 8); e5a1.Name = "e5a";
			var e6a1 = HULLMA(e5a1, 8); e6a1.Name = "e6a";

			var e1a2 = HULLMA(A1, 13); e1a2.Name = "e1b";
			var e2a2 = HULLMA(e1a2, 13); e2a2.Name = "e2b";
			var e3a2 = HULLMA(e2a2, 13); e3a2.Name = "e3b";
			var e4a2 = HULLMA(e3a2, 13); e4a2.Name = "e4b";
			var e5a2 = HULLMA(e4a2, 13); e5a2.Name = "e5b";
			var e6a2 = HULLMA(e5a2, 13); e6a2.Name = "e6b";

			var e1a3 = HULLMA(A1, 21); e1a3.Name = "e1c";
			var e2a3 = HULLMA(e1a3, 21); e2a3.Name = "e2c";
			var e3a3 = HULLMA(e2a3, 21); e3a3.Name = "e3c";
			var e4a3 = HULLMA(e3a3, 21); e4a3.Name = "e4c";
			var e5a3 = HULLMA(e4a3, 21); e5a3.Name = "e5c";
			var e6a3 = HULLMA(e5a3, 21); e6a3.Name = "e6c";

			// The weights add up to 1 (-0.236029032 + 1.853859096 - 4.853631096 + 4.235801032 =
			// 1.0).
			var c1 = (FormulaData)(-0.236029032); c1.Name = "c1"; var c2 = (FormulaData)1.8538590959999999; c2.Name = "c2"; var c3 = (FormulaData)(-4.853631096); c3.Name = "c3"; var c4 = (FormulaData)4.2358010319999995; c4.Name = "c4";
			// The variable names do not follow the periods. T5 uses the period-21 chain and is
			// shown as T13, T8 uses period 13, T13 uses period 8 and is shown as T5, and T21 uses
			// period 5 and is shown as T3.
			var T5 = c1 * e6a3 + c2 * e5a3 + c3 * e4a3 + c4 * e3a3; T5.Name = "T13"; T5.SetAttrs("Width2,ColorBlue");
			var T8 = c1 * e6a2 + c2 * e5a2 + c3 * e4a2 + c4 * e3a2; T8.Name = "T8"; T8.SetAttrs("Width2,ColorCyan");
			var T13 = c1 * e6a1 + c2 * e5a1 + c3 * e4a1 + c4 * e3a1; T13.Name = "T5"; T13.SetAttrs("Width2,ColorRed");
			var T21 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a; T21.Name = "T3"; T21.SetAttrs("Width2,ColorGreen");

			// SMA1 to SMA4 run from the fastest line (period 5) to the slowest (period 21), so
			// SMA1 > SMA2 > SMA3 > SMA4 means the faster lines sit above the slower ones.
			var SMA1 = T21.Clone(); SMA1.Name = "SMA1";
			var SMA2 = T13.Clone(); SMA2.Name = "SMA2";
			var SMA3 = T8.Clone(); SMA3.Name = "SMA3";
			var SMA4 = T5.Clone(); SMA4.Name = "SMA4";

			// lines

			var P5ret = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5ret.Name = "P5"; P5ret.SetAttrs("Width2,PointDot,ColorGreen");


			// Each IF tests one strict ordering of the four lines, so at most one of the 22 tested
			// orderings holds on a bar and Total stays between -5 and 5. The orderings 2-4-1-3 and
			// 3-1-4-2, and any tie between two lines, match no test and give 0.
			var Con4a = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4a.Name = "Con4A";
			var Con4b = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4b.Name = "Con4B";
			var Con4c = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4c.Name = "Con4C";
			var P4ret = Con4a + Con4b + Con4c; P4ret.Name = "P4"; P4ret.SetAttrs("Width2,PointDot,ColorGreen");

			var P3ret = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3ret.Name = "P3"; P3ret.SetAttrs("Width2,PointDot,ColorGreen");

			var Con2a = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2a.Name = "Con2A";
			var Con2b = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2b.Name = "Con2B";
			var Con2c = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2c.Name = "Con2C";
			var Con2d = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2d.Name = "Con2D";
			var P2ret = Con2a + Con2b + Con2c + Con2d; P2ret.Name = "P2"; P2ret.SetAttrs("Width2,PointDot,ColorGreen");

			var Con1a = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1a.Name = "Con1A";
			var Con1b = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1b.Name = "Con1B";
			var P1ret = Con1a + Con1b; P1ret.Name = "P1"; P1ret.SetAttrs("Width2,PointDot,ColorGreen");

			// The negative weights mirror the positive ones. The reverse of each ordering that
			// scores +n scores -n, so 1-2-4-3 gives 4 and 3-4-2-1 gives -4.
			var Mn5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); Mn5.Name = "M5"; Mn5.SetAttrs("Width2,PointDot,ColorRed");

			var Mcon4a = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); Mcon4a.Name = "ConM4A";
			var Mcon4b = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); Mcon4b.Name = "ConM4B";
			var Mcon4c = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); Mcon4c.Name = "ConM4C";
			var Mn4 = Mcon4a + Mcon4b + Mcon4c; Mn4.Name = "M4"; Mn4.SetAttrs("Width2,PointDot,ColorRed");

			var Mn3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); Mn3.Name = "M3"; Mn3.SetAttrs("Width2,PointDot,ColorRed");

			var Mcon2a = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); Mcon2a.Name = "ConM2A";
			var Mcon2b = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); Mcon2b.Name = "ConM2B";
			var Mcon2c = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); Mcon2c.Name = "ConM2C";
			var Mcon2d = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); Mcon2d.Name = "ConM2D";

			var Mn2 = Mcon2a + Mcon2b + Mcon2c + Mcon2d; Mn2.Name = "M2"; Mn2.SetAttrs("Width2,PointDot,ColorRed");

			var Mcon1a = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); Mcon1a.Name = "ConM1A";
			var Mcon1b = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); Mcon1b.Name = "ConM1B";
			var Mn1 = Mcon1a + Mcon1b; Mn1.Name = "M1"; Mn1.SetAttrs("Width2,PointDot,ColorRed");

			var Total = P5ret + P4ret + P3ret + P2ret + P1ret + Mn5 + Mn4 + Mn3 + Mn2 + Mn1; Total.Name = "Total"; Total.SetAttrs("ColorBlack");

			// AVTR is the 20-bar average of the two-bar range (higher high minus lower low over
			// the current and previous bar). SD is the 20-bar standard deviation of that range.
			var AVTR = MA((HHV(H, 2) - LLV(L, 2)), 20); AVTR.Name = "AVTR";
			var SD = STD((HHV(H, 2) - LLV(L, 2)), 20); SD.Name = "SD";

			// A Total above 0 takes the 20-bar highest of high minus AVTR minus k times SD. Any
			// other Total, including 0, takes the 20-bar lowest of low plus AVTR plus k times SD.
			// With a high of 110, AVTR 3 and SD 0.5, the long-side input to Val6 is 110 - 3 - 4 *
			// 0.5 = 105.
			var Val6 = IF(Total > 0, HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20)); Val6.Name = "Val6"; Val6.SetAttrs("pointdot");
			var Val5 = IF(Total > 0, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20)); Val5.Name = "Val5"; Val5.SetAttrs("pointdot");
			var Val4 = IF(Total > 0, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20)); Val4.Name = "Val4"; Val4.SetAttrs("pointdot");
			var Val3 = IF(Total > 0, HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20)); Val3.Name = "Val3"; Val3.SetAttrs("pointdot");
			var Val2 = IF(Total > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20)); Val2.Name = "Val2"; Val2.SetAttrs("pointdot");
			var Val1 = IF(Total > 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20)); Val1.Name = "Val1"; Val1.SetAttrs("pointdot");

			// SUM over two bars equals 2 only when the low was above Val6 on both this bar and the
			// one before.
			var uptrig = IF(Total > 0 & SUM((L > Val6), 2) == 2, 1, 0); uptrig.Name = "Long";
			// Short mirrors Long. Because Long needs Total > 0 and Short needs Total < 0, the two
			// flags are never 1 together.
			var downtrig = IF(Total < 0 & SUM((H < Val6), 2) == 2, 1, 0); downtrig.Name = "Short";

			var Uparrow = FILLRGN((uptrig > 0), 0, uptrig); Uparrow.SetAttrs("Brush#50008000");
			var Dwnarrow = FILLRGN((downtrig > 0), 0, downtrig); Dwnarrow.SetAttrs("Brush#50800000");
			// The three fill conditions exclude each other and together cover every bar, since the
			// flags are only 0 or 1.
			var FCOLOR1 = FILLRGN(uptrig == 0 & downtrig == 0, 0, 1); FCOLOR1.SetAttrs("Brush#501E90FF");

			return new FormulaPackage(new[] {
				uptrig , downtrig , Uparrow , Dwnarrow , FCOLOR1
				}, String.Empty);
    

		}

		/// <summary>
		/// Long name of the formula.
		/// </summary>
		/// <seealso cref="JalveVel.Edge.Scripting.IPerson.LongName" />
		public override string LongName => "System";

		/// <summary>
		/// Description. Defaults to empty string.
		/// </summary>
		/// <seealso cref="JalveVel.Edge.Scripting.IPerson.Description" />
		public override string Description => string.Empty;
	}
}
