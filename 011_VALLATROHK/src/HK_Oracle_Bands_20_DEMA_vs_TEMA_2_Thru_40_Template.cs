/*
 * Scores how well trends agree across twenty smoothing lengths of the bar midpoint, and returns
 * that score, its average, per-length flip signals and lagged flags as chart series. For each even
 * period from 2 to 40, the (OPEN+CLOSE)/2 series passes through three chained EMAs. The second and
 * third stages are then compared to give a 0/1 flag. The twenty flags are added into a count from
 * 0 to 20. Each flag is also turned into +1/−1 flip signals and copied one and two bars back.
 * Everything is built inside Run from the provider it is given and returned as one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	/// <summary>
	/// Registers the formula under the "HK" user category.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_DEMA_vs_TEMA_2_Thru_40_Template : FormulaBase
	{
		public HK_Oracle_Bands_20_DEMA_vs_TEMA_2_Thru_40_Template()
		{
		}

		/// <summary>
		/// Every intermediate series here is a local of this call, and the only member written is
		/// DataProvider. Nothing carries over on the instance from one call to the next.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Set before the first use of OPEN and CLOSE, so all the expressions below are built
			// after the given provider is assigned.
			DataProvider = DP;

			// First stage for period 2 is an EMA of the bar midpoint; a bar with open 10 and close
			// 12 feeds in 11. Each later block of three lines repeats this with the period raised
			// by 2.
			FormulaData MA1a = EMA((OPEN+CLOSE)/2,2); MA1a.Name="MA1a";
			// Second stage smooths the first stage again with the same period, giving an EMA of an
			// EMA. Name labels the series and SetAttrs passes its width and colour string.
			FormulaData MA2a = EMA((MA1a),2); MA2a.Name="MA2a"; MA2a.SetAttrs("Width2,ColorBlue");
			// Third stage is the EMA of the second stage. Flag A1 below compares this stage with
			// MA2a.
			FormulaData MA3a = EMA((MA2a),2); MA3a.Name="MA3a"; MA3a.SetAttrs("Width2,ColorRed");
			// Block letters a to t map to periods 2, 4, … 40, so the block with letter index n
			// (a=1) uses period 2n. Flag An below reads the block with the matching letter.
			FormulaData MA1b = EMA((OPEN+CLOSE)/2,4); MA1b.Name="MA1b";
			FormulaData MA2b = EMA((MA1b),4); MA2b.Name="MA2b"; MA2b.SetAttrs("Width2,ColorBlue");
			FormulaData MA3b = EMA((MA2b),4); MA3b.Name="MA3b"; MA3b.SetAttrs("Width2,ColorRed");
			FormulaData MA1c = EMA((OPEN+CLOSE)/2,6); MA1c.Name="MA1c";
			FormulaData MA2c = EMA((MA1c),6); MA2c.Name="MA2c"; MA2c.SetAttrs("Width2,ColorBlue");
			FormulaData MA3c = EMA((MA2c),6); MA3c.Name="MA3c"; MA3c.SetAttrs("Width2,ColorRed");
			FormulaData MA1d = EMA((OPEN+CLOSE)/2,8); MA1d.Name="MA1d";
			FormulaData MA2d = EMA((MA1d),8); MA2d.Name="MA2d"; MA2d.SetAttrs("Width2,ColorBlue");
			FormulaData MA3d = EMA((MA2d),8); MA3d.Name="MA3d"; MA3d.SetAttrs("Width2,ColorRed");
			FormulaData MA1e = EMA((OPEN+CLOSE)/2,10); MA1e.Name="MA1e";
			FormulaData MA2e = EMA((MA1e),10); MA2e.Name="MA2e"; MA2e.SetAttrs("Width2,ColorBlue");
			FormulaData MA3e = EMA((MA2e),10); MA3e.Name="MA3e"; MA3e.SetAttrs("Width2,ColorRed");
			FormulaData MA1f = EMA((OPEN+CLOSE)/2,12); MA1f.Name="MA1f";
			FormulaData MA2f = EMA((MA1f),12); MA2f.Name="MA2f"; MA2f.SetAttrs("Width2,ColorBlue");
			FormulaData MA3f = EMA((MA2f),12); MA3f.Name="MA3f"; MA3f.SetAttrs("Width2,ColorRed");
			FormulaData MA1g = EMA((OPEN+CLOSE)/2,14); MA1g.Name="MA1g";
			FormulaData MA2g = EMA((MA1g),14); MA2g.Name="MA2g"; MA2g.SetAttrs("Width2,ColorBlue");
			FormulaData MA3g = EMA((MA2g),14); MA3g.Name="MA3g"; MA3g.SetAttrs("Width2,ColorRed");
			FormulaData MA1h = EMA((OPEN+CLOSE)/2,16); MA1h.Name="MA1h";
			FormulaData MA2h = EMA((MA1h),16); MA2h.Name="MA2h"; MA2h.SetAttrs("Width2,ColorBlue");
			FormulaData MA3h = EMA((MA2h),16); MA3h.Name="MA3h"; MA3h.SetAttrs("Width2,ColorRed");
			FormulaData MA1i = EMA((OPEN+CLOSE)/2,18); MA1i.Name="MA1i";
			FormulaData MA2i = EMA((MA1i),18); MA2i.Name="MA2i"; MA2i.SetAttrs("Width2,ColorBlue");
			FormulaData MA3i = EMA((MA2i),18); MA3i.Name="MA3i"; MA3i.SetAttrs("Width2,ColorRed");
			FormulaData MA1j = EMA((OPEN+CLOSE)/2,20); MA1j.Name="MA1j";
			FormulaData MA2j = EMA((MA1j),20); MA2j.Name="MA2j"; MA2j.SetAttrs("Width2,ColorBlue");
			FormulaData MA3j = EMA((MA2j),20); MA3j.Name="MA3j"; MA3j.SetAttrs("Width2,ColorRed");
			FormulaData MA1k = EMA((OPEN+CLOSE)/2,22); MA1k.Name="MA1k";
			FormulaData MA2k = EMA((MA1k),22); MA2k.Name="MA2k"; MA2k.SetAttrs("Width2,ColorBlue");
			FormulaData MA3k = EMA((MA2k),22); MA3k.Name="MA3k"; MA3k.SetAttrs("Width2,ColorRed");
			FormulaData MA1l = EMA((OPEN+CLOSE)/2,24); MA1l.Name="MA1l";
			FormulaData MA2l = EMA((MA1l),24); MA2l.Name="MA2l"; MA2l.SetAttrs("Width2,ColorBlue");
			FormulaData MA3l = EMA((MA2l),24); MA3l.Name="MA3l"; MA3l.SetAttrs("Width2,ColorRed");
			FormulaData MA1m = EMA((OPEN+CLOSE)/2,26); MA1m.Name="MA1m";
			FormulaData MA2m = EMA((MA1m),26); MA2m.Name="MA2m"; MA2m.SetAttrs("Width2,ColorBlue");
			FormulaData MA3m = EMA((MA2m),26); MA3m.Name="MA3m"; MA3m.SetAttrs("Width2,ColorRed");
			FormulaData MA1n = EMA((OPEN+CLOSE)/2,28); MA1n.Name="MA1n";
			FormulaData MA2n = EMA((MA1n),28); MA2n.Name="MA2n"; MA2n.SetAttrs("Width2,ColorBlue");
			FormulaData MA3n = EMA((MA2n),28); MA3n.Name="MA3n"; MA3n.SetAttrs("Width2,ColorRed");
			FormulaData MA1o = EMA((OPEN+CLOSE)/2,30); MA1o.Name="MA1o";
			FormulaData MA2o = EMA((MA1o),30); MA2o.Name="MA2o"; MA2o.SetAttrs("Width2,ColorBlue");
			FormulaData MA3o = EMA((MA2o),30); MA3o.Name="MA3o"; MA3o.SetAttrs("Width2,ColorRed");
			FormulaData MA1p = EMA((OPEN+CLOSE)/2,32); MA1p.Name="MA1p";
			FormulaData MA2p = EMA((MA1p),32); MA2p.Name="MA2p"; MA2p.SetAttrs("Width2,ColorBlue");
			FormulaData MA3p = EMA((MA2p),32); MA3p.Name="MA3p"; MA3p.SetAttrs("Width2,ColorRed");
			FormulaData MA1q = EMA((OPEN+CLOSE)/2,34); MA1q.Name="MA1q";
			FormulaData MA2q = EMA((MA1q),34); MA2q.Name="MA2q"; MA2q.SetAttrs("Width2,ColorBlue");
			FormulaData MA3q = EMA((MA2q),34); MA3q.Name="MA3q"; MA3q.SetAttrs("Width2,ColorRed");
			FormulaData MA1r = EMA((OPEN+CLOSE)/2,36); MA1r.Name="MA1r";
			FormulaData MA2r = EMA((MA1r),36); MA2r.Name="MA2r"; MA2r.SetAttrs("Width2,ColorBlue");
			FormulaData MA3r = EMA((MA2r),36); MA3r.Name="MA3r"; MA3r.SetAttrs("Width2,ColorRed");
			FormulaData MA1s = EMA((OPEN+CLOSE)/2,38); MA1s.Name="MA1s";
			FormulaData MA2s = EMA((MA1s),38); MA2s.Name="MA2s"; MA2s.SetAttrs("Width2,ColorBlue");
			FormulaData MA3s = EMA((MA2s),38); MA3s.Name="MA3s"; MA3s.SetAttrs("Width2,ColorRed");
			FormulaData MA1t = EMA((OPEN+CLOSE)/2,40); MA1t.Name="MA1t";
			FormulaData MA2t = EMA((MA1t),40); MA2t.Name="MA2t"; MA2t.SetAttrs("Width2,ColorBlue");
			FormulaData MA3t = EMA((MA2t),40); MA3t.Name="MA3t"; MA3t.SetAttrs("Width2,ColorRed");

			// The flag is 1 when the ratio of the second stage to the third is above 1, else 0.
			// With positive prices this equals MA2a > MA3a: 10.2/10.0 = 1.02 gives 1, and 9.9/10.0
			// gives 0. A ratio of exactly 1 also gives 0.
			FormulaData A1 = IF(MA2a/MA3a > 1, 1, 0); A1.Name="A1";
			FormulaData A2 = IF(MA2b/MA3b > 1, 1, 0); A2.Name="A2";
			FormulaData A3 = IF(MA2c/MA3c > 1, 1, 0); A3.Name="A3";
			FormulaData A4 = IF(MA2d/MA3d > 1, 1, 0); A4.Name="A4";
			FormulaData A5 = IF(MA2e/MA3e > 1, 1, 0); A5.Name="A5";
			FormulaData A6 = IF(MA2f/MA3f > 1, 1, 0); A6.Name="A6";
			FormulaData A7 = IF(MA2g/MA3g > 1, 1, 0); A7.Name="A7";
			FormulaData A8 = IF(MA2h/MA3h > 1, 1, 0); A8.Name="A8";
			FormulaData A9 = IF(MA2i/MA3i > 1, 1, 0); A9.Name="A9";
			FormulaData A10 = IF(MA2j/MA3j > 1, 1, 0); A10.Name="A10";
			FormulaData A11 = IF(MA2k/MA3k > 1, 1, 0); A11.Name="A11";
			FormulaData A12 = IF(MA2l/MA3l > 1, 1, 0); A12.Name="A12";
			FormulaData A13 = IF(MA2m/MA3m > 1, 1, 0); A13.Name="A13";
			FormulaData A14 = IF(MA2n/MA3n > 1, 1, 0); A14.Name="A14";
			FormulaData A15 = IF(MA2o/MA3o > 1, 1, 0); A15.Name="A15";
			FormulaData A16 = IF(MA2p/MA3p > 1, 1, 0); A16.Name="A16";
			FormulaData A17 = IF(MA2q/MA3q > 1, 1, 0); A17.Name="A17";
			FormulaData A18 = IF(MA2r/MA3r > 1, 1, 0); A18.Name="A18";
			FormulaData A19 = IF(MA2s/MA3s > 1, 1, 0); A19.Name="A19";
			// A20 comes from the period-40 pair, so A1 through A20 run from the fastest period to
			// the slowest.
			FormulaData A20 = IF(MA2t/MA3t > 1, 1, 0); A20.Name="A20";

			// Counts how many of the twenty periods have the second stage above the third on each
			// bar, so the value is an integer from 0 to 20. Adding or removing blocks changes this
			// ceiling, and the sum must be edited to match.
			FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20; Total.Name="Total"; Total.SetAttrs("Width3,ColorBlack");
			// A 5-period MA of Total, which turns the integer count into a smoother line that can
			// take fractional values. For example, if the last five counts are 10, 11, 12, 13 and
			// 14, an equal-weight average gives 12.
			FormulaData TotalA = MA(Total,5); TotalA.Name="TotalA"; TotalA.SetAttrs("Width3,ColorRed");

			// Gives +1 on the bar where A1 turns from 0 to 1, −1 where it turns from 1 to 0, and 0
			// while it holds. The outer IF tests the rise and the inner IF tests the fall. The &
			// requires both comparisons on the same bar to hold. A run of flags 0, 1, 1, 0 yields
			// signals …, 1, 0, −1.
			FormulaData A1Sig = IF(A1==1 & REF(A1,1)==0, 1, IF(A1==0 & REF(A1,1)==1, -1, 0)); A1Sig.Name="A1Sig";
			FormulaData A2Sig = IF(A2==1 & REF(A2,1)==0, 1, IF(A2==0 & REF(A2,1)==1, -1, 0)); A2Sig.Name="A2Sig";
			FormulaData A3Sig = IF(A3==1 & REF(A3,1)==0, 1, IF(A3==0 & REF(A3,1)==1, -1, 0)); A3Sig.Name="A3Sig";
			FormulaData A4Sig = IF(A4==1 & REF(A4,1)==0, 1, IF(A4==0 & REF(A4,1)==1, -1, 0)); A4Sig.Name="A4Sig";
			FormulaData A5Sig = IF(A5==1 & REF(A5,1)==0, 1, IF(A5==0 & REF(A5,1)==1, -1, 0)); A5Sig.Name="A5Sig";
			FormulaData A6Sig = IF(A6==1 & REF(A6,1)==0, 1, IF(A6==0 & REF(A6,1)==1, -1, 0)); A6Sig.Name="A6Sig";
			FormulaData A7Sig = IF(A7==1 & REF(A7,1)==0, 1, IF(A7==0 & REF(A7,1)==1, -1, 0)); A7Sig.Name="A7Sig";
			FormulaData A8Sig = IF(A8==1 & REF(A8,1)==0, 1, IF(A8==0 & REF(A8,1)==1, -1, 0)); A8Sig.Name="A8Sig";
			FormulaData A9Sig = IF(A9==1 & REF(A9,1)==0, 1, IF(A9==0 & REF(A9,1)==1, -1, 0)); A9Sig.Name="A9Sig";
			FormulaData A10Sig = IF(A10==1 & REF(A10,1)==0, 1, IF(A10==0 & REF(A10,1)==1, -1, 0)); A10Sig.Name="A10Sig";
			FormulaData A11Sig = IF(A11==1 & REF(A11,1)==0, 1, IF(A11==0 & REF(A11,1)==1, -1, 0)); A11Sig.Name="A11Sig";
			FormulaData A12Sig = IF(A12==1 & REF(A12,1)==0, 1, IF(A12==0 & REF(A12,1)==1, -1, 0)); A12Sig.Name="A12Sig";
			FormulaData A13Sig = IF(A13==1 & REF(A13,1)==0, 1, IF(A13==0 & REF(A13,1)==1, -1, 0)); A13Sig.Name="A13Sig";
			FormulaData A14Sig = IF(A14==1 & REF(A14,1)==0, 1, IF(A14==0 & REF(A14,1)==1, -1, 0)); A14Sig.Name="A14Sig";
			FormulaData A15Sig = IF(A15==1 & REF(A15,1)==0, 1, IF(A15==0 & REF(A15,1)==1, -1, 0)); A15Sig.Name="A15Sig";
			FormulaData A16Sig = IF(A16==1 & REF(A16,1)==0, 1, IF(A16==0 & REF(A16,1)==1, -1, 0)); A16Sig.Name="A16Sig";
			FormulaData A17Sig = IF(A17==1 & REF(A17,1)==0, 1, IF(A17==0 & REF(A17,1)==1, -1, 0)); A17Sig.Name="A17Sig";
			FormulaData A18Sig = IF(A18==1 & REF(A18,1)==0, 1, IF(A18==0 & REF(A18,1)==1, -1, 0)); A18Sig.Name="A18Sig";
			FormulaData A19Sig = IF(A19==1 & REF(A19,1)==0, 1, IF(A19==0 & REF(A19,1)==1, -1, 0)); A19Sig.Name="A19Sig";
			// Every flag uses the same flip rule. So wherever the previous bar exists, the twenty
			// signals on a bar add up to that bar's Total minus the previous bar's Total. Example:
			// three rises and one fall give +2.
			FormulaData A20Sig = IF(A20==1 & REF(A20,1)==0, 1, IF(A20==0 & REF(A20,1)==1, -1, 0)); A20Sig.Name="A20Sig";

			// R1 holds a flag one bar back and R2 holds it two bars back, for each period. The
			// signal compares the current flag with the R1 value, so together these series
			// describe each flag's recent path.
			FormulaData R1A1 = REF(A1,1); R1A1.Name="R1A1";
			FormulaData R2A1 = REF(A1,2); R2A1.Name="R2A1";
			FormulaData R1A2 = REF(A2,1); R1A2.Name="R1A2";
			FormulaData R2A2 = REF(A2,2); R2A2.Name="R2A2";
			FormulaData R1A3 = REF(A3,1); R1A3.Name="R1A3";
			FormulaData R2A3 = REF(A3,2); R2A3.Name="R2A3";
			FormulaData R1A4 = REF(A4,1); R1A4.Name="R1A4";
			FormulaData R2A4 = REF(A4,2); R2A4.Name="R2A4";
			FormulaData R1A5 = REF(A5,1); R1A5.Name="R1A5";
			FormulaData R2A5 = REF(A5,2); R2A5.Name="R2A5";
			FormulaData R1A6 = REF(A6,1); R1A6.Name="R1A6";
			FormulaData R2A6 = REF(A6,2); R2A6.Name="R2A6";
			FormulaData R1A7 = REF(A7,1); R1A7.Name="R1A7";
			FormulaData R2A7 = REF(A7,2); R2A7.Name="R2A7";
			FormulaData R1A8 = REF(A8,1); R1A8.Name="R1A8";
			FormulaData R2A8 = REF(A8,2); R2A8.Name="R2A8";
			FormulaData R1A9 = REF(A9,1); R1A9.Name="R1A9";
			FormulaData R2A9 = REF(A9,2); R2A9.Name="R2A9";
			FormulaData R1A10 = REF(A10,1); R1A10.Name="R1A10";
			FormulaData R2A10 = REF(A10,2); R2A10.Name="R2A10";
			FormulaData R1A11 = REF(A11,1); R1A11.Name="R1A11";
			FormulaData R2A11 = REF(A11,2); R2A11.Name="R2A11";
			FormulaData R1A12 = REF(A12,1); R1A12.Name="R1A12";
			FormulaData R2A12 = REF(A12,2); R2A12.Name="R2A12";
			FormulaData R1A13 = REF(A13,1); R1A13.Name="R1A13";
			FormulaData R2A13 = REF(A13,2); R2A13.Name="R2A13";
			FormulaData R1A14 = REF(A14,1); R1A14.Name="R1A14";
			FormulaData R2A14 = REF(A14,2); R2A14.Name="R2A14";
			FormulaData R1A15 = REF(A15,1); R1A15.Name="R1A15";
			FormulaData R2A15 = REF(A15,2); R2A15.Name="R2A15";
			FormulaData R1A16 = REF(A16,1); R1A16.Name="R1A16";
			FormulaData R2A16 = REF(A16,2); R2A16.Name="R2A16";
			FormulaData R1A17 = REF(A17,1); R1A17.Name="R1A17";
			FormulaData R2A17 = REF(A17,2); R2A17.Name="R2A17";
			FormulaData R1A18 = REF(A18,1); R1A18.Name="R1A18";
			FormulaData R2A18 = REF(A18,2); R2A18.Name="R2A18";
			FormulaData R1A19 = REF(A19,1); R1A19.Name="R1A19";
			FormulaData R2A19 = REF(A19,2); R2A19.Name="R2A19";
			FormulaData R1A20 = REF(A20,1); R1A20.Name="R1A20";
			FormulaData R2A20 = REF(A20,2); R2A20.Name="R2A20";
			// Returns 62 series in a fixed order: Total, TotalA, the twenty signals, then the
			// lagged pairs interleaved per period as R1A1, R2A1, R1A2 and so on. Inserting or
			// removing a series shifts the position of every series after it.
			return new FormulaPackage(new FormulaData[]{Total,TotalA,A1Sig,A2Sig,A3Sig,A4Sig,A5Sig,A6Sig,A7Sig,A8Sig,A9Sig,A10Sig,A11Sig,A12Sig,A13Sig,A14Sig,A15Sig,A16Sig,A17Sig,A18Sig,A19Sig,A20Sig,R1A1,R2A1,R1A2,R2A2,R1A3,R2A3,R1A4,R2A4,R1A5,R2A5,R1A6,R2A6,R1A7,R2A7,R1A8,R2A8,R1A9,R2A9,R1A10,R2A10,R1A11,R2A11,R1A12,R2A12,R1A13,R2A13,R1A14,R2A14,R1A15,R2A15,R1A16,R2A16,R1A17,R2A17,R1A18,R2A18,R1A19,R2A19,R1A20,R2A20},"");
		}

		/// <summary>
		/// Display name, returned as a fixed string.
		/// </summary>
		public override string LongName
		{
			get
			{ return "Template"; }
		}

		/// <summary>
		/// Description text, returned as an empty string.
		/// </summary>
		public override string Description
		{
			get
			{ return ""; }
		}
	}
}
