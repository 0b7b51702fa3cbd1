/*
 * Builds a trading-system formula from price series. Each bar's open, high, low and close are
 * averaged, then fed through four chains of six repeated Hull moving averages, with lengths 5, 8,
 * 13 and 21. Levels three to six of each chain are blended with fixed weights into four smoothed
 * lines. The ordering of those lines is scored from +5 to −5. The sign of that score picks which
 * side the 20-bar band stops sit on. Run computes everything as whole series and returns only the
 * Long and Short flags plus three shaded regions.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK {
	[JalveVel.Edge.UserCategory("HK")]
public class HK_Tilson_Hull_4_MA_Rank_w_DevStop_5 : FormulaBase {


public override string LongName {
	get {
		return "System";
	}
}

public override string Description {
	get {
		return "";
	}
}
public HK_Tilson_Hull_4_MA_Rank_w_DevStop_5(){			
		}

		/// <summary>
		/// DataProvider is assigned before anything else because every later series starts from O,
		/// H, L and C.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;
            FormulaData A1 = (O + H + L + C) / 4; A1.Name = "A1";
            // Each step feeds the previous result back into HULLMA, so e6 is six passes of length
            // 5 over A1. Only levels three to six of each chain are used below.
            FormulaData e1 = HULLMA(A1, 5); e1.Name = "e1";
            FormulaData e2 = HULLMA(e1, 5); e2.Name = "e2";
            FormulaData e3 = HULLMA(e2, 5); e3.Name = "e3";
            FormulaData e4 = HULLMA(e3, 5); e4.Name = "e4";
            FormulaData e5 = HULLMA(e4, 5); e5.Name = "e5";
            FormulaData e6 = HULLMA(e5, 5); e6.Name = "e6";
            FormulaData e1a = HULLMA(A1, 8); e1a.Name = "e1a";
            FormulaData e2a = HULLMA(e1a, 8); e2a.Name = "e2a";
            FormulaData e3a = HULLMA(e2a, 8); e3a.Name = "e3a";
            FormulaData e4a = HULLMA(e3a, 8); e4a.Name = "e4a";
            FormulaData e5a = HULLMA(e4a, 8); e5a.Name = "e5a";
            FormulaData e6a = HULLMA(e5a, 8); e6a.Name = "e6a";
            FormulaData e1b = HULLMA(A1, 13); e1b.Name = "e1b";
            FormulaData e2b = HULLMA(e1b, 13); e2b.Name = "e2b";
            FormulaData e3b = HULLMA(e2b, 13); e3b.Name = "e3b";
            FormulaData e4b = HULLMA(e3b, 13); e4b.Name = "e4b";
            FormulaData e5b = HULLMA(e4b, 13); e5b.Name = "e5b";
            FormulaData e6b = HULLMA(e5b, 13); e6b.Name = "e6b";
            FormulaData e1c = HULLMA(A1, 21); e1c.Name = "e1c";
            FormulaData e2c = HULLMA(e1c, 21); e2c.Name = "e2c";
            FormulaData e3c = HULLMA(e2c, 21); e3c.Name = "e3c";
            FormulaData e4c = HULLMA(e3c, 21); e4c.Name = "e4c";
            FormulaData e5c = HULLMA(e4c, 21); e5c.Name = "e5c";
            FormulaData e6c = HULLMA(e5c, 21); e6c.Name = "e6c";
            // The four weights sum to exactly 1 (−0.236029032 + 1.853859096 − 4.853631096 +
            // 4.235801032 = 1.0), so the blend keeps the overall level of its inputs.
            FormulaData c1 = - 0.236029032; c1.Name = "c1";
            FormulaData c2 = 1.8538590959999999; c2.Name = "c2";
            FormulaData c3 = - 4.853631096; c3.Name = "c3";
            FormulaData c4 = 4.2358010319999995; c4.Name = "c4";
            // T13 blends the length-21 chain, T8 the 13 chain, T5 the 8 chain and T3 the 5 chain.
            // The names do not match the lengths.
            FormulaData T13 = c1 * e6c + c2 * e5c + c3 * e4c + c4 * e3c; T13.Name = "T13"; T13.SetAttrs("Width2,ColorBlue");
            FormulaData T8 = c1 * e6b + c2 * e5b + c3 * e4b + c4 * e3b; T8.Name = "T8"; T8.SetAttrs("Width2,ColorCyan");
            FormulaData T5 = c1 * e6a + c2 * e5a + c3 * e4a + c4 * e3a; T5.Name = "T5"; T5.SetAttrs("Width2,ColorRed");
            FormulaData T3 = c1 * e6 + c2 * e5 + c3 * e4 + c4 * e3; T3.Name = "T3"; T3.SetAttrs("Width2,ColorGreen");
            // From here on, SMA1 is the fastest line (length 5) and SMA4 the slowest (length 21).
            FormulaData SMA1 = T3.Clone(); SMA1.Name = "SMA1";
            FormulaData SMA2 = T5.Clone(); SMA2.Name = "SMA2";
            FormulaData SMA3 = T8.Clone(); SMA3.Name = "SMA3";
            FormulaData SMA4 = T13.Clone(); SMA4.Name = "SMA4";
            // Each condition requires one strict ordering of all four lines. Any bar can match at
            // most one condition. For example, SMA1..SMA4 = 4, 3, 2, 1 gives P5 = 5 and every
            // other term 0. Ties match nothing and score 0.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C";
            FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");
            // The negative conditions mirror the positive ones in reversed order. M5 is the exact
            // reverse of P5, and ConM4A is the reverse of Con4A.
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, - 5, 0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, - 4, 0); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, - 4, 0); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, - 4, 0); ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, - 3, 0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, - 2, 0); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, - 2, 0); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, - 2, 0); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, - 2, 0); ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, - 1, 0); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, - 1, 0); ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");
            // Because at most one term is nonzero, Total lies in −5..5. Orderings that are not
            // listed, and ties, give 0.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total"; Total.SetAttrs("ColorBlack");
            // The range is the highest high minus the lowest low over the current and previous
            // bar. AVTR is its 20-bar mean and SD its 20-bar standard deviation.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20); AVTR.Name = "AVTR";
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name = "SD";
            // When Total > 0, the stop trails below price as the 20-bar highest of H − AVTR −
            // k·SD. Otherwise, including Total == 0, it sits above price as the 20-bar lowest of L
            // + AVTR + k·SD. For example, H = 100, AVTR = 2 and SD = 0.5 give a Val5 candidate of
            // 96.5.
            FormulaData Val6 = IF(Total > 0, HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20)); Val6.Name = "Val6"; Val6.SetAttrs("pointdot");
            FormulaData Val5 = IF(Total > 0, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20)); Val5.Name = "Val5"; Val5.SetAttrs("pointdot");
            FormulaData Val4 = IF(Total > 0, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20)); Val4.Name = "Val4"; Val4.SetAttrs("pointdot");
            FormulaData Val3 = IF(Total > 0, HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20)); Val3.Name = "Val3"; Val3.SetAttrs("pointdot");
            FormulaData Val2 = IF(Total > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20)); Val2.Name = "Val2"; Val2.SetAttrs("pointdot");
            // Val1 flips the sign of SD, so it sits one deviation closer to price than Val2.
            FormulaData Val1 = IF(Total > 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20)); Val1.Name = "Val1"; Val1.SetAttrs("pointdot");
            // SUM(..., 2) == 2 requires the condition on both the current and the previous bar.
            // Long needs a positive Total with both lows above Val5. Short mirrors this with a
            // negative Total and both highs below Val5.
            FormulaData Long = IF(Total > 0 & SUM(L > Val5, 2) == 2, 1, 0); Long.Name = "Long";
            FormulaData Short = IF(Total < 0 & SUM(H < Val5, 2) == 2, 1, 0); Short.Name = "Short";
            // Each region shades between 0 and the given value wherever its condition holds. FILL0
            // covers long bars, FILL1 short bars, and FILL2 bars with neither flag, filled up to
            // 1.
            FormulaData FILL0 = FILLRGN(Long > 0, 0, Long); FILL0.SetAttrs("Brush#50008000");
            FormulaData FILL1 = FILLRGN(Short > 0, 0, Short); FILL1.SetAttrs("Brush#50800000");
            FormulaData FILL2 = FILLRGN(Long == 0 & Short == 0, 0, 1); FILL2.SetAttrs("Brush#501E90FF");
			// The package lists only these five series, so the earlier lines and scores are not
			// part of the output.
			return new FormulaPackage(new FormulaData[] {Long, Short, FILL0, FILL1, FILL2}, "");
	}
}
}
