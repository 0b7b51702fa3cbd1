/*
 * Builds a 20-band volume-weighted momentum breadth indicator over price and volume series, one
 * bar at a time across the whole history. Run creates each band (B1 to B20) from a lookback of 4
 * to 80 bars in steps of 4, turns each band into a 0/1 flag, and counts the flags into a total
 * with a 5-bar average. It also derives, for every flag, a cross signal and the flag's values one
 * and two bars back. All these values are plain series expressions built in order, and each one
 * depends only on series defined above it.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel;
using JalveVel.Edge;

//*************************************************************************************
// BRALEMEX
// ****************
// 20 bands compare the close to the close 4, 8, ... 80 periods ago. Each band is +1 or -1
// times the volume ratio to its average, averaged over the same period.
// A band at or above 0 counts 1, else 0. Total sums the twenty bands (0 to 20).
//*************************************************************************************

namespace VALLATRO.HK
{
    /// <summary>
    /// Chart formula whose whole output is produced by Run; it keeps no state of its own between
    /// calls.
    /// </summary>
    [UserCategory("HK")]
	public class HK_Oracle_Bands_20_BRALEMEX_Relative_Volume_Index_4_Thru_80_Template : FormulaBase
	{
		/// <summary>
		/// Returns 82 named series: 20 flags, Total, TotalA, 20 cross signals and 40 lagged flags,
		/// in that order.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored on the base before any use of C, V or REF, since every expression below is
			// built from these series.
			DataProvider = DP; 
		// For each bar, the sign is +1 only when the close is strictly above the close n bars
		// back, so an equal close gives -1. The sign is weighted by volume over its n-bar average,
		// and the result is averaged over n bars. Example with n=4: a rise on volume 1500 against
		// a 4-bar volume average of 1000 gives +1.5 for that bar.
		FormulaData KD = MA((IF(C > REF(C, 4), 1, (-1)) * V/MA(V, 4)), 4); // KD
		// The band keeps its name, but the returned package holds only the flags derived from it,
		// not the band itself.
		KD.Name = "B1";
		FormulaData E = MA((IF(C > REF(C, 8), 1, (-1)) * V/MA(V, 8)), 8);  // E
		E.Name = "B2";
		FormulaData F = MA((IF(C > REF(C, 12), 1, (-1)) * V/MA(V, 12)), 12); // F
		F.Name = "B3";
		FormulaData G = MA((IF(C > REF(C, 16), 1, (-1)) * V/MA(V, 16)), 16); // G
		G.Name = "B4";
		FormulaData H = MA((IF(C > REF(C, 20), 1, (-1)) * V/MA(V, 20)), 20); // H
		H.Name = "B5";
		FormulaData I = MA((IF(C > REF(C, 24), 1, (-1)) * V/MA(V, 24)), 24); // I
		I.Name = "B6";
		FormulaData J = MA((IF(C > REF(C, 28), 1, (-1)) * V/MA(V, 28)), 28); // J
		J.Name = "B7";
		FormulaData K = MA((IF(C > REF(C, 32), 1, (-1)) * V/MA(V, 32)), 32); // K
		K.Name = "B8";
		FormulaData L = MA((IF(C > REF(C, 36), 1, (-1)) * V/MA(V, 36)), 36); // L
		L.Name = "B9";
		FormulaData M = MA((IF(C > REF(C, 40), 1, (-1)) * V/MA(V, 40)), 40); // M
		M.Name = "B10";
		FormulaData N = MA((IF(C > REF(C, 44), 1, (-1)) * V/MA(V, 44)), 44); // N
		N.Name = "B11";
		FormulaData O = MA((IF(C > REF(C, 48), 1, (-1)) * V/MA(V, 48)), 48); // O
		O.Name = "B12";
		// Same expression as the other bands. The missing outer parentheses do not change the
		// grouping, because the whole product is still the first argument of MA.
		FormulaData P = MA(IF(C > REF(C, 52), 1, (-1)) * V/MA(V, 52), 52);   // P
		P.Name = "B13";
		FormulaData Q = MA((IF(C > REF(C, 56), 1, (-1)) * V/MA(V, 56)), 56);  // Q
		Q.Name = "B14";
		FormulaData R = MA(IF(C > REF(C, 60), 1, (-1)) * V/MA(V, 60), 60);   // R
		R.Name = "B15";
		FormulaData S = MA((IF(C > REF(C, 64), 1, (-1)) * V/MA(V, 64)), 64);  // S
		S.Name = "B16";
		FormulaData T = MA(IF(C > REF(C, 68), 1, (-1)) * V/MA(V, 68), 68);   // T
		T.Name = "B17";
		FormulaData U = MA((IF(C > REF(C, 72), 1, (-1)) * V/MA(V, 72)), 72);  // U
		U.Name = "B18";
		// Named V1 because V already denotes the volume series used inside every band expression.
		FormulaData V1 = MA(IF(C > REF(C, 76), 1, (-1)) * V/MA(V, 76), 76);  // V
		V1.Name = "B19";
		FormulaData W = MA((IF(C > REF(C, 80), 1, (-1)) * V/MA(V, 80)), 80);  // W
		W.Name = "B20";
		// A band of exactly 0 counts as 1, because the test is >= rather than >. Each flag is
		// therefore always 0 or 1.
		FormulaData BA = IF(KD >= 0, 1, 0);
		BA.Name = "A1";
		FormulaData BB = IF(E >= 0, 1, 0);
		BB.Name = "A2";
		FormulaData BC = IF(F >= 0, 1, 0);
		BC.Name = "A3";
		FormulaData BD = IF(G >= 0, 1, 0);
		BD.Name = "A4";
		FormulaData BE = IF(H >= 0, 1, 0);
		BE.Name = "A5";
		FormulaData BF = IF(I >= 0, 1, 0);
		BF.Name = "A6";
		FormulaData BG = IF(J >= 0, 1, 0);
		BG.Name = "A7";
		FormulaData BH = IF(K >= 0, 1, 0);
		BH.Name = "A8";
		FormulaData BI = IF(L >= 0, 1, 0);
		BI.Name = "A9";
		FormulaData BJ = IF(M >= 0, 1, 0);
		BJ.Name = "A10";
		FormulaData BK = IF(N >= 0, 1, 0);
		BK.Name = "A11";
		FormulaData BL = IF(O >= 0, 1, 0);
		BL.Name = "A12";
		FormulaData BM = IF(P >= 0, 1, 0);
		BM.Name = "A13";
		FormulaData BN = IF(Q >= 0, 1, 0);
		BN.Name = ("A14");
		FormulaData BO = IF(R >= 0, 1, 0);
		BO.Name = ("A15");
		FormulaData BP = IF(S >= 0, 1, 0);
		BP.Name = ("A16");
		FormulaData BQ = IF(T >= 0, 1, 0);
		BQ.Name = ("A17");
		FormulaData BR = IF(U >= 0, 1, 0);
		BR.Name = ("A18");
		FormulaData BS = IF(V1 >= 0, 1, 0);
		BS.Name = ("A19");
		FormulaData BT = IF(W >= 0, 1, 0);
		BT.Name = ("A20");
		// Adds the twenty 0/1 flags, so Total lies between 0 and 20. For example, 13 bands at or
		// above zero give 13.
		FormulaData SUM = BA + BB + BC + BD + BE + BF + BG + BH + BI + BJ + BK + BL + BM + BN + BO + BP + BQ + BR + BS + BT;
		SUM.Name = ("Total");
		SUM.SetAttrs("Width3,ColorBlack");
		// Five-bar average of Total. Totals of 10, 12, 14, 16 and 18 give 14, so TotalA also stays
		// within 0 to 20.
		FormulaData AVG = MA(SUM, 5);
		AVG.Name = ("TotalA");
		AVG. SetAttrs("Width3,ColorRed");

		// Is +1 on the bar where the flag turns from 0 to 1, -1 where it turns from 1 to 0, and 0
		// while it holds. For example, flags 0, 1, 1, 0 give signals 0, +1, 0, -1 from the second
		// bar onward. The same pattern repeats for A2Sig through A20Sig.
		FormulaData W1 = IF(BA == 1 & REF(BA, 1) == 0, 1, IF(BA == 0 & REF(BA, 1) == 1, -1, 0));
		W1.Name = ("A1Sig");
		FormulaData XB = IF(BB == 1 & REF(BB, 1) == 0, 1, IF(BB == 0 & REF(BB, 1) == 1, -1, 0));
		XB.Name = ("A2Sig");
		FormulaData XC = IF(BC == 1 & REF(BC, 1) == 0, 1, IF(BC == 0 & REF(BC, 1) == 1, -1, 0));
		XC.Name = ("A3Sig");
		FormulaData XD = IF(BD == 1 & REF(BD, 1) == 0, 1, IF(BD == 0 & REF(BD, 1) == 1, -1, 0));
		XD.Name = ("A4Sig");
		FormulaData XE = IF(BE == 1 & REF(BE, 1) == 0, 1, IF(BE == 0 & REF(BE, 1) == 1, -1, 0));
		XE.Name = ("A5Sig");
		FormulaData XF = IF(BF == 1 & REF(BF, 1) == 0, 1, IF(BF == 0 & REF(BF, 1) == 1, -1, 0));
		XF.Name = ("A6Sig");
		FormulaData XG = IF(BG == 1 & REF(BG, 1) == 0, 1, IF(BG == 0 & REF(BG, 1) == 1, -1, 0));
		XG.Name = ("A7Sig");
		FormulaData XH = IF(BH == 1 & REF(BH, 1) == 0, 1, IF(BH == 0 & REF(BH, 1) == 1, -1, 0));
		XH.Name = ("A8Sig");
		FormulaData XI = IF(BI == 1 & REF(BI, 1) == 0, 1, IF(BI == 0 & REF(BI, 1) == 1, -1, 0));
		XI.Name = ("A9Sig");
		FormulaData XJ = IF(BJ == 1 & REF(BJ, 1) == 0, 1, IF(BJ == 0 & REF(BJ, 1) == 1, -1, 0));
		XJ.Name = ("A10Sig");
		FormulaData XK = IF(BK == 1 & REF(BK, 1) == 0, 1, IF(BK == 0 & REF(BK, 1) == 1, -1, 0));
		XK.Name = ("A11Sig");
		FormulaData XL = IF(BL == 1 & REF(BL, 1) == 0, 1, IF(BL == 0 & REF(BL, 1) == 1, -1, 0));
		XL.Name = ("A12Sig");
		FormulaData XM = IF(BM == 1 & REF(BM, 1) == 0, 1, IF(BM == 0 & REF(BM, 1) == 1, -1, 0));
		XM.Name = ("A13Sig");
		FormulaData XN = IF(BN == 1 & REF(BN, 1) == 0, 1, IF(BN == 0 & REF(BN, 1) == 1, -1, 0));
		XN.Name = ("A14Sig");
		FormulaData XO = IF(BO == 1 & REF(BO, 1) == 0, 1, IF(BO == 0 & REF(BO, 1) == 1, -1, 0));
		XO.Name = ("A15Sig");
		FormulaData XP = IF(BP == 1 & REF(BP, 1) == 0, 1, IF(BP == 0 & REF(BP, 1) == 1, -1, 0));
		XP.Name = ("A16Sig");
		FormulaData XQ = IF(BQ == 1 & REF(BQ, 1) == 0, 1, IF(BQ == 0 & REF(BQ, 1) == 1, -1, 0));
		XQ.Name = ("A17Sig");
		FormulaData XR = IF(BR == 1 & REF(BR, 1) == 0, 1, IF(BR == 0 & REF(BR, 1) == 1, -1, 0));
		XR.Name = ("A18Sig");
		FormulaData XS = IF(BS == 1 & REF(BS, 1) == 0, 1, IF(BS == 0 & REF(BS, 1) == 1, -1, 0));
		XS.Name = ("A19Sig");
		FormulaData XT = IF(BT == 1 & REF(BT, 1) == 0, 1, IF(BT == 0 & REF(BT, 1) == 1, -1, 0));
		XT.Name = ("A20Sig");
		// Each flag is shifted back one bar (R1) and two bars (R2), giving two series per band.
		// Their names tie each to its flag: R1A1 is A1 one bar back.
		FormulaData R1 = REF(BA, 1);
		R1.Name = ("R1A1");
		FormulaData R2 = REF(BA, 2);
		R2.Name = ("R2A1");
		FormulaData R3 = REF(BB, 1);
		R3.Name = ("R1A2");
		FormulaData R4 = REF(BB, 2);
		R4.Name = ("R2A2");
		FormulaData R5 = REF(BC, 1);
		R5.Name = ("R1A3");
		FormulaData R6 = REF(BC, 2);
		R6.Name = ("R2A3");
		FormulaData R7 = REF(BD, 1);
		R7.Name = ("R1A4");
		FormulaData R8 = REF(BD, 2);
		R8.Name = ("R2A4");
		FormulaData R9 = REF(BE, 1);
		R9.Name = ("R1A5");
		FormulaData R10 = REF(BE, 2);
		R10.Name = ("R2A5");
		FormulaData R11 = REF(BF, 1);
		R11.Name = ("R1A6");
		FormulaData R12 = REF(BF, 2);
		R12.Name = ("R2A6");
		FormulaData R13 = REF(BG, 1);
		R13.Name = ("R1A7");
		FormulaData R14 = REF(BG, 2);
		R14.Name = ("R2A7");
		FormulaData R15 = REF(BH, 1);
		R15.Name = ("R1A8");
		FormulaData R16 = REF(BH, 2);
		R16.Name = ("R2A8");
		FormulaData R17 = REF(BI, 1);
		R17.Name = ("R1A9");
		FormulaData R18 = REF(BI, 2);
		R18.Name = ("R2A9");
		FormulaData R19 = REF(BJ, 1);
		R19.Name = ("R1A10");
		FormulaData R20 = REF(BJ, 2);
		R20.Name = ("R2A10");
		FormulaData R21 = REF(BK, 1);
		R21.Name = ("R1A11");
		FormulaData R22 = REF(BK, 2);
		R22.Name = ("R2A11");
		FormulaData R23 = REF(BL, 1);
		R23.Name = ("R1A12");
		FormulaData R24 = REF(BL, 2);
		R24.Name = ("R2A12");
		FormulaData R25 = REF(BM, 1);
		R25.Name = ("R1A13");
		FormulaData R26 = REF(BM, 2);
		R26.Name = ("R2A13");
		FormulaData R27 = REF(BN, 1);
		R27.Name = ("R1A14");
		FormulaData R28 = REF(BN, 2);
		R28.Name = ("R2A14");
		FormulaData R29 = REF(BO, 1);
		R29.Name = ("R1A15");
		FormulaData R30 = REF(BO, 2);
		R30.Name = ("R2A15");
		FormulaData R31 = REF(BP, 1);
		R31.Name = ("R1A16");
		FormulaData R32 = REF(BP, 2);
		R32.Name = ("R2A16");
		FormulaData R33 = REF(BQ, 1);
		R33.Name = ("R1A17");
		FormulaData R34 = REF(BQ, 2);
		R34.Name = ("R2A17");
		FormulaData R35 = REF(BR, 1);
		R35.Name = ("R1A18");
		FormulaData R36 = REF(BR, 2);
		R36.Name = ("R2A18");
		FormulaData R37 = REF(BS, 1);
		R37.Name = ("R1A19");
		FormulaData R38 = REF(BS, 2);
		R38.Name = ("R2A19");
		FormulaData R39 = REF(BT, 1);
		R39.Name = ("R1A20");
		FormulaData R40 = REF(BT, 2);
		R40.Name = ("R2A20");

		// The series are returned in this order: flags A1 to A20, Total, TotalA, signals A1Sig to
		// A20Sig, and the lagged pairs grouped by band. Anything that reads the package by
		// position depends on this order.
		return new FormulaPackage(new FormulaData[] { BA, BB, BC, BD, BE, BF, BG, BH, BI, BJ, BK, BL, BM, BN, BO, BP,
			BQ, BR, BS, BT, SUM, AVG, W1, XB, XC, XD, XE, XF, XG, XH, XI, XJ, XK, XL, XM,
			XN, XO, XP, XQ, XR, XS, XT, R1, R2, R3, R4, R5, R6, R7, R8,
			R9, R10, R11, R12, R13, R14, R15, R16, R17, R18,
			R19, R20, R21, R22, R23, R24, R25, R26, R27, R28,
			R29, R30, R31, R32, R33, R34, R35, R36, R37, R38,
			R39, R40 }, "");
		}
		/// <summary>
		/// Display name reported for this formula.
		/// </summary>
		public override string LongName { get {return "Template";} }
		public override string Description {  get {return ""; } }
	}
}
