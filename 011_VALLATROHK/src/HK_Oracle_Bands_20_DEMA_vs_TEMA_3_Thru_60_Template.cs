/*
 * Builds a count of twenty trend flags for a chart formula. For each period 3, 6, … 60, Run
 * smooths the bar midpoint (OPEN+CLOSE)/2 three times in a row with EMA. It then flags a bar 1
 * when the twice-smoothed series is above the thrice-smoothed one. The twenty flags are summed
 * into Total and averaged over five bars into TotalA, and each flag also yields a change signal
 * and copies lagged by one and two bars. Everything is built in one top-to-bottom pass of Run, and
 * only Total, TotalA, the signals and the lagged flags are returned.
 */
#pragma warning disable CS1591
using JalveVel.Edge.Scripting;
using FormulaData = JalveVel.Edge.Scripting.FormulaData; 
using DataProvider = JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	using JalveVel.Edge;
	/// <summary>
	/// The class holds no fields of its own; all its state is the DataProvider inherited from
	/// FormulaBase, which Run sets on each call.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_20_DEMA_vs_TEMA_3_Thru_60_Template : FormulaBase
	{
		public HK_Oracle_Bands_20_DEMA_vs_TEMA_3_Thru_60_Template()
		{
		}
		/// <summary>
		/// Gets its result by building series expressions in order, where each later expression
		/// reads earlier ones. The EMA chains must exist before the flags, and the flags before
		/// Total, the signals and the lagged copies.
		/// </summary>
		public override FormulaPackage Run(DataProvider.IDataProvider DP) 
		{
			// Stored before anything else, so that OPEN, CLOSE and every series computed below
			// come from the bars of DP.
			DataProvider = DP;
			
			// Group a uses period 3. MA1a smooths the midpoint, MA2a smooths MA1a with the same
			// period, and MA3a smooths MA2a. Each level therefore lags and flattens the price a
			// little more than the one before it.
			FormulaData eMA1a = EMA((OPEN+CLOSE)/2,3);
			eMA1a.Name = "MA1a";
			FormulaData eMA2a = EMA(eMA1a,3);
			eMA2a.Name = "MA2a";
			eMA2a.SetAttrs("Width2,ColorBlue");
			FormulaData eMA3a = EMA(eMA2a,3);
			eMA3a.Name = "MA3a";
			eMA3a.SetAttrs("Width2,ColorRed");
			// Every later group repeats the same three-step chain, and the period grows by 3 per
			// letter: b is 6, c is 9, and so on to t at 60. A new group needs its own MA1, MA2 and
			// MA3, a new flag, a signal and two lagged copies, and entries in Total and in the
			// returned array.
			FormulaData eMA1b = EMA((OPEN+CLOSE)/2,6);
			eMA1b.Name = "MA1b";
			FormulaData eMA2b = EMA(eMA1b,6);
			eMA2b.Name = "MA2b";
			eMA2b.SetAttrs("Width2,ColorBlue");
			FormulaData eMA3b = EMA(eMA2b,6);
			eMA3b.Name = "MA3b";
			eMA3b.SetAttrs("Width2,ColorRed");
			FormulaData eMA1c = EMA((OPEN+CLOSE)/2,9);
			eMA1c.Name = "MA1c";
			FormulaData eMA2c = EMA(eMA1c,9);
			eMA2c.Name = "MA2c";
			eMA2c.SetAttrs("Width2,ColorBlue");
			FormulaData eMA3c = EMA(eMA2c,9);
			eMA3c.Name = "MA3c";
			eMA3c.SetAttrs("Width2,ColorRed");
			FormulaData eMA1d = EMA((OPEN+CLOSE)/2,12);
			eMA1d.Name = "MA1d";
			FormulaData eMA2d = EMA(eMA1d,12);
			eMA2d.Name = "MA2d";
			eMA2d.SetAttrs("Width2,ColorBlue");
			FormulaData eMA3d = EMA(eMA2d,12);
			eMA3d.Name = "MA3d";
			eMA3d.SetAttrs("Width2,ColorRed");
			FormulaData eMA1e = EMA((OPEN+CLOSE)/2,15);
			eMA1e.Name = "MA1e";
			FormulaData eMA2e = EMA(eMA1e,15);
			eMA2e.Name = "MA2e";
			eMA2e.SetAttrs("Width2,ColorBlue");
			FormulaData eMA3e = EMA(eMA2e,15);
			eMA3e.Name = "MA3e";
			eMA3e.SetAttrs("Width2,ColorRed");
			FormulaData eMA1f = EMA((OPEN+CLOSE)/2,18);
			eMA1f.Name = "MA1f";
			FormulaData eMA2f = EMA(eMA1f,18);
			eMA2f.Name = "MA2f";
			eMA2f.SetAttrs("Width2,ColorBlue");
			FormulaData eMA3f = EMA(eMA2f,18);
			eMA3f.Name = "MA3f";
			eMA3f.SetAttrs("Width2,ColorRed");
			FormulaData eMA1g = EMA((OPEN+CLOSE)/2,21);
			eMA1g.Name = "MA1g";
			FormulaData eMA2g = EMA(eMA1g,21);
			eMA2g.Name = "MA2g";
			eMA2g.SetAttrs("Width2,ColorBlue");
			FormulaData eMA3g = EMA(eMA2g,21);
			eMA3g.Name = "MA3g";
			eMA3g.SetAttrs("Width2,ColorRed");
			FormulaData eMA1h = EMA((OPEN+CLOSE)/2,24);
			eMA1h.Name = "MA1h";
			FormulaData eMA2h = EMA(eMA1h,24);
			eMA2h.Name = "MA2h";
			eMA2h.SetAttrs("Width2,ColorBlue");
			FormulaData eMA3h = EMA(eMA2h,24);
			eMA3h.Name = "MA3h";
			eMA3h.SetAttrs("Width2,ColorRed");
			FormulaData eMA1i = EMA((OPEN+CLOSE)/2,27);
			eMA1i.Name = "MA1i";
			FormulaData eMA2i = EMA(eMA1i,27);
			eMA2i.Name = "MA2i";
			eMA2i.SetAttrs("Width2,ColorBlue");
			FormulaData eMA3i = EMA(eMA2i,27);
			eMA3i.Name = "MA3i";
			eMA3i.SetAttrs("Width2,ColorRed");
			FormulaData eMA1j = EMA((OPEN+CLOSE)/2,30);
			eMA1j.Name = "MA1j";
			FormulaData eMA2j = EMA(eMA1j,30);
			eMA2j.Name = "MA2j";
			eMA2j.SetAttrs("Width2,ColorBlue");
			FormulaData eMA3j = EMA(eMA2j,30);
			eMA3j.Name = "MA3j";
			eMA3j.SetAttrs("Width2,ColorRed");
			FormulaData eMA1k = EMA((OPEN+CLOSE)/2,33);
			eMA1k.Name = "MA1k";
			FormulaData eMA2k = EMA(eMA1k,33);
			eMA2k.Name = "MA2k";
			eMA2k.SetAttrs("Width2,ColorBlue");
			FormulaData eMA3k = EMA(eMA2k,33);
			eMA3k.Name = "MA3k";
			eMA3k.SetAttrs("Width2,ColorRed");
			FormulaData eMA1l = EMA((OPEN+CLOSE)/2,36);
			eMA1l.Name = "MA1l";
			FormulaData eMA2l = EMA(eMA1l,36);
			eMA2l.Name = "MA2l";
			eMA2l.SetAttrs("Width2,ColorBlue");
			FormulaData eMA3l = EMA(eMA2l,36);
			eMA3l.Name = "MA3l";
			eMA3l.SetAttrs("Width2,ColorRed");
			FormulaData eMA1m = EMA((OPEN+CLOSE)/2,39);
			eMA1m.Name = "MA1m";
			FormulaData eMA2m = EMA(eMA1m,39);
			eMA2m.Name = "MA2m";
			eMA2m.SetAttrs("Width2,ColorBlue");
			FormulaData eMA3m = EMA(eMA2m,39);
			eMA3m.Name = "MA3m";
			eMA3m.SetAttrs("Width2,ColorRed");
			FormulaData eMA1n = EMA((OPEN+CLOSE)/2,42);
			eMA1n.Name = "MA1n";
			FormulaData eMA2n = EMA(eMA1n,42);
			eMA2n.Name = "MA2n";
			eMA2n.SetAttrs("Width2,ColorBlue");
			FormulaData eMA3n = EMA(eMA2n,42);
			eMA3n.Name = "MA3n";
			eMA3n.SetAttrs("Width2,ColorRed");
			FormulaData eMA1o = EMA((OPEN+CLOSE)/2,45);
			eMA1o.Name = "MA1o";
			FormulaData eMA2o = EMA(eMA1o,45);
			eMA2o.Name = "MA2o";
			eMA2o.SetAttrs("Width2,ColorBlue");
			FormulaData eMA3o = EMA(eMA2o,45);
			eMA3o.Name = "MA3o";
			eMA3o.SetAttrs("Width2,ColorRed");
			FormulaData eMA1p = EMA((OPEN+CLOSE)/2,48);
			eMA1p.Name = "MA1p";
			FormulaData eMA2p = EMA(eMA1p,48);
			eMA2p.Name = "MA2p";
			eMA2p.SetAttrs("Width2,ColorBlue");
			FormulaData eMA3p = EMA(eMA2p,48);
			eMA3p.Name = "MA3p";
			eMA3p.SetAttrs("Width2,ColorRed");
			FormulaData eMA1q = EMA((OPEN+CLOSE)/2,51);
			eMA1q.Name = "MA1q";
			FormulaData eMA2q = EMA(eMA1q,51);
			eMA2q.Name = "MA2q";
			eMA2q.SetAttrs("Width2,ColorBlue");
			FormulaData eMA3q = EMA(eMA2q,51);
			eMA3q.Name = "MA3q";
			eMA3q.SetAttrs("Width2,ColorRed");
			FormulaData eMA1r = EMA((OPEN+CLOSE)/2,54);
			eMA1r.Name = "MA1r";
			FormulaData eMA2r = EMA(eMA1r,54);
			eMA2r.Name = "MA2r";
			eMA2r.SetAttrs("Width2,ColorBlue");
			FormulaData eMA3r = EMA(eMA2r,54);
			eMA3r.Name = "MA3r";
			eMA3r.SetAttrs("Width2,ColorRed");
			FormulaData eMA1s = EMA((OPEN+CLOSE)/2,57);
			eMA1s.Name = "MA1s";
			FormulaData eMA2s = EMA(eMA1s,57);
			eMA2s.Name = "MA2s";
			eMA2s.SetAttrs("Width2,ColorBlue");
			FormulaData eMA3s = EMA(eMA2s,57);
			eMA3s.Name = "MA3s";
			eMA3s.SetAttrs("Width2,ColorRed");
			// Last and slowest group, with period 60. Its chain smooths the midpoint three times
			// with period 60, so it reacts least to short price moves.
			FormulaData eMA1t = EMA((OPEN+CLOSE)/2,60);
			eMA1t.Name = "MA1t";
			FormulaData eMA2t = EMA(eMA1t,60);
			eMA2t.Name = "MA2t";
			eMA2t.SetAttrs("Width2,ColorBlue");
			FormulaData eMA3t = EMA(eMA2t,60);
			eMA3t.Name = "MA3t";
			eMA3t.SetAttrs("Width2,ColorRed");
			// Each flag is 1 when MA2 divided by MA3 is greater than 1, otherwise 0. With positive
			// prices this means MA2 is strictly above MA3. For example, 101.2 / 100.8 ≈ 1.004
			// gives 1, while equal values give a ratio of exactly 1 and so 0. Flag k uses period
			// 3·k, so A1 is period 3 and A20 is period 60.
			FormulaData A1 = IF(eMA2a/eMA3a>1,1,0);
			A1.Name = "A1";
			FormulaData A2 = IF(eMA2b/eMA3b>1,1,0);
			A2.Name = "A2";
			FormulaData A3 = IF(eMA2c/eMA3c>1,1,0);
			A3.Name = "A3";
			FormulaData A4 = IF(eMA2d/eMA3d>1,1,0);
			A4.Name = "A4";
			FormulaData A5 = IF(eMA2e/eMA3e>1,1,0);
			A5.Name = "A5";
			FormulaData A6 = IF(eMA2f/eMA3f>1,1,0);
			A6.Name = "A6";
			FormulaData A7 = IF(eMA2g/eMA3g>1,1,0);
			A7.Name = "A7";
			FormulaData A8 = IF(eMA2h/eMA3h>1,1,0);
			A8.Name = "A8";
			FormulaData A9 = IF(eMA2i/eMA3i>1,1,0);
			A9.Name = "A9";
			FormulaData A10 = IF(eMA2j/eMA3j>1,1,0);
			A10.Name = "A10";
			FormulaData A11 = IF(eMA2k/eMA3k>1,1,0);
			A11.Name = "A11";
			FormulaData A12 = IF(eMA2l/eMA3l>1,1,0);
			A12.Name = "A12";
			FormulaData A13 = IF(eMA2m/eMA3m>1,1,0);
			A13.Name = "A13";
			FormulaData A14 = IF(eMA2n/eMA3n>1,1,0);
			A14.Name = "A14";
			FormulaData A15 = IF(eMA2o/eMA3o>1,1,0);
			A15.Name = "A15";
			FormulaData A16 = IF(eMA2p/eMA3p>1,1,0);
			A16.Name = "A16";
			FormulaData A17 = IF(eMA2q/eMA3q>1,1,0);
			A17.Name = "A17";
			FormulaData A18 = IF(eMA2r/eMA3r>1,1,0);
			A18.Name = "A18";
			FormulaData A19 = IF(eMA2s/eMA3s>1,1,0);
			A19.Name = "A19";
			FormulaData A20 = IF(eMA2t/eMA3t>1,1,0);
			A20.Name = "A20";
			// Counts how many of the twenty periods are flagged on this bar, so Total is a whole
			// number from 0 to 20. For example, if the periods from 3 to 39 (A1 to A13) are
			// flagged and the rest are not, Total is 13.
			FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			// Five-bar moving average of Total, which smooths out one-bar jumps in the count. For
			// example, Totals of 10, 12, 13, 14 and 16 over the last five bars give 65 / 5 = 13.
			FormulaData TotalA = MA(Total,5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			// Change signal for one flag, found by comparing it with its value one bar earlier. A
			// move from 0 to 1 gives +1, a move from 1 to 0 gives -1, and an unchanged flag gives
			// 0. So the sequence 0, 1, 1, 0 yields signals ?, +1, 0, -1. The first value has no
			// earlier bar to compare with. The same rule is applied to all twenty flags below.
			FormulaData A1Sig = IF(A1==1 & REF(A1,1)==0,1,IF(A1==0 & REF(A1,1)==1,-1,0));
			A1Sig.Name = "A1Sig";
			FormulaData A2Sig = IF(A2==1 & REF(A2,1)==0,1,IF(A2==0 & REF(A2,1)==1,-1,0));
			A2Sig.Name = "A2Sig";
			FormulaData A3Sig = IF(A3==1 & REF(A3,1)==0,1,IF(A3==0 & REF(A3,1)==1,-1,0));
			A3Sig.Name = "A3Sig";
			FormulaData A4Sig = IF(A4==1 & REF(A4,1)==0,1,IF(A4==0 & REF(A4,1)==1,-1,0));
			A4Sig.Name = "A4Sig";
			FormulaData A5Sig = IF(A5==1 & REF(A5,1)==0,1,IF(A5==0 & REF(A5,1)==1,-1,0));
			A5Sig.Name = "A5Sig";
			FormulaData A6Sig = IF(A6==1 & REF(A6,1)==0,1,IF(A6==0 & REF(A6,1)==1,-1,0));
			A6Sig.Name = "A6Sig";
			FormulaData A7Sig = IF(A7==1 & REF(A7,1)==0,1,IF(A7==0 & REF(A7,1)==1,-1,0));
			A7Sig.Name = "A7Sig";
			FormulaData A8Sig = IF(A8==1 & REF(A8,1)==0,1,IF(A8==0 & REF(A8,1)==1,-1,0));
			A8Sig.Name = "A8Sig";
			FormulaData A9Sig = IF(A9==1 & REF(A9,1)==0,1,IF(A9==0 & REF(A9,1)==1,-1,0));
			A9Sig.Name = "A9Sig";
			FormulaData A10Sig = IF(A10==1 & REF(A10,1)==0,1,IF(A10==0 & REF(A10,1)==1,-1,0));
			A10Sig.Name = "A10Sig";
			FormulaData A11Sig = IF(A11==1 & REF(A11,1)==0,1,IF(A11==0 & REF(A11,1)==1,-1,0));
			A11Sig.Name = "A11Sig";
			FormulaData A12Sig = IF(A12==1 & REF(A12,1)==0,1,IF(A12==0 & REF(A12,1)==1,-1,0));
			A12Sig.Name = "A12Sig";
			FormulaData A13Sig = IF(A13==1 & REF(A13,1)==0,1,IF(A13==0 & REF(A13,1)==1,-1,0));
			A13Sig.Name = "A13Sig";
			FormulaData A14Sig = IF(A14==1 & REF(A14,1)==0,1,IF(A14==0 & REF(A14,1)==1,-1,0));
			A14Sig.Name = "A14Sig";
			FormulaData A15Sig = IF(A15==1 & REF(A15,1)==0,1,IF(A15==0 & REF(A15,1)==1,-1,0));
			A15Sig.Name = "A15Sig";
			FormulaData A16Sig = IF(A16==1 & REF(A16,1)==0,1,IF(A16==0 & REF(A16,1)==1,-1,0));
			A16Sig.Name = "A16Sig";
			FormulaData A17Sig = IF(A17==1 & REF(A17,1)==0,1,IF(A17==0 & REF(A17,1)==1,-1,0));
			A17Sig.Name = "A17Sig";
			FormulaData A18Sig = IF(A18==1 & REF(A18,1)==0,1,IF(A18==0 & REF(A18,1)==1,-1,0));
			A18Sig.Name = "A18Sig";
			FormulaData A19Sig = IF(A19==1 & REF(A19,1)==0,1,IF(A19==0 & REF(A19,1)==1,-1,0));
			A19Sig.Name = "A19Sig";
			FormulaData A20Sig = IF(A20==1 & REF(A20,1)==0,1,IF(A20==0 & REF(A20,1)==1,-1,0));
			A20Sig.Name = "A20Sig";
			// R1 is the flag one bar back and R2 is the flag two bars back. Returned together with
			// the current-bar signal, they show the last three states of each flag. For example,
			// R2A1 = 0, R1A1 = 1 and A1Sig = 0 mean that A1 turned on one bar ago and has stayed
			// on.
			FormulaData R1A1 = REF(A1,1);
			R1A1.Name = "R1A1";
			FormulaData R2A1 = REF(A1,2);
			R2A1.Name = "R2A1";
			FormulaData R1A2 = REF(A2,1);
			R1A2.Name = "R1A2";
			FormulaData R2A2 = REF(A2,2);
			R2A2.Name = "R2A2";
			FormulaData R1A3 = REF(A3,1);
			R1A3.Name = "R1A3";
			FormulaData R2A3 = REF(A3,2);
			R2A3.Name = "R2A3";
			FormulaData R1A4 = REF(A4,1);
			R1A4.Name = "R1A4";
			FormulaData R2A4 = REF(A4,2);
			R2A4.Name = "R2A4";
			FormulaData R1A5 = REF(A5,1);
			R1A5.Name = "R1A5";
			FormulaData R2A5 = REF(A5,2);
			R2A5.Name = "R2A5";
			FormulaData R1A6 = REF(A6,1);
			R1A6.Name = "R1A6";
			FormulaData R2A6 = REF(A6,2);
			R2A6.Name = "R2A6";
			FormulaData R1A7 = REF(A7,1);
			R1A7.Name = "R1A7";
			FormulaData R2A7 = REF(A7,2);
			R2A7.Name = "R2A7";
			FormulaData R1A8 = REF(A8,1);
			R1A8.Name = "R1A8";
			FormulaData R2A8 = REF(A8,2);
			R2A8.Name = "R2A8";
			FormulaData R1A9 = REF(A9,1);
			R1A9.Name = "R1A9";
			FormulaData R2A9 = REF(A9,2);
			R2A9.Name = "R2A9";
			FormulaData R1A10 = REF(A10,1);
			R1A10.Name = "R1A10";
			FormulaData R2A10 = REF(A10,2);
			R2A10.Name = "R2A10";
			FormulaData R1A11 = REF(A11,1);
			R1A11.Name = "R1A11";
			FormulaData R2A11 = REF(A11,2);
			R2A11.Name = "R2A11";
			FormulaData R1A12 = REF(A12,1);
			R1A12.Name = "R1A12";
			FormulaData R2A12 = REF(A12,2);
			R2A12.Name = "R2A12";
			FormulaData R1A13 = REF(A13,1);
			R1A13.Name = "R1A13";
			FormulaData R2A13 = REF(A13,2);
			R2A13.Name = "R2A13";
			FormulaData R1A14 = REF(A14,1);
			R1A14.Name = "R1A14";
			FormulaData R2A14 = REF(A14,2);
			R2A14.Name = "R2A14";
			FormulaData R1A15 = REF(A15,1);
			R1A15.Name = "R1A15";
			FormulaData R2A15 = REF(A15,2);
			R2A15.Name = "R2A15";
			FormulaData R1A16 = REF(A16,1);
			R1A16.Name = "R1A16";
			FormulaData R2A16 = REF(A16,2);
			R2A16.Name = "R2A16";
			FormulaData R1A17 = REF(A17,1);
			R1A17.Name = "R1A17";
			FormulaData R2A17 = REF(A17,2);
			R2A17.Name = "R2A17";
			FormulaData R1A18 = REF(A18,1);
			R1A18.Name = "R1A18";
			FormulaData R2A18 = REF(A18,2);
			R2A18.Name = "R2A18";
			FormulaData R1A19 = REF(A19,1);
			R1A19.Name = "R1A19";
			FormulaData R2A19 = REF(A19,2);
			R2A19.Name = "R2A19";
			FormulaData R1A20 = REF(A20,1);
			R1A20.Name = "R1A20";
			FormulaData R2A20 = REF(A20,2);
			R2A20.Name = "R2A20";
			// Returns 62 series in this order: Total, TotalA, the twenty signals A1Sig to A20Sig,
			// then the pair R1/R2 for each flag from A1 to A20. The flags and the EMA chains feed
			// these results but are not themselves in the array. Anything that reads outputs by
			// position depends on this order, so new series should be appended at the end rather
			// than inserted.
			return new FormulaPackage(new FormulaData[]{Total,TotalA,A1Sig,A2Sig,A3Sig,A4Sig,A5Sig,A6Sig,A7Sig,A8Sig,A9Sig,A10Sig,A11Sig,A12Sig,A13Sig,A14Sig,A15Sig,A16Sig,A17Sig,A18Sig,A19Sig,A20Sig,R1A1,R2A1,R1A2,R2A2,R1A3,R2A3,R1A4,R2A4,R1A5,R2A5,R1A6,R2A6,R1A7,R2A7,R1A8,R2A8,R1A9,R2A9,R1A10,R2A10,R1A11,R2A11,R1A12,R2A12,R1A13,R2A13,R1A14,R2A14,R1A15,R2A15,R1A16,R2A16,R1A17,R2A17,R1A18,R2A18,R1A19,R2A19,R1A20,R2A20},"");
		}
		/// <summary>
		/// Name shown for this formula; the class name itself is longer.
		/// </summary>
		public override string LongName { get { return @"Template"; } }
		public override string Description { get { return @""; } }
	}
}
