/*
 * Four chart formulas built on FormulaBase. Each Run stores the given provider in DataProvider,
 * derives named series from CLOSE and returns them in a FormulaPackage. Three formulas compute
 * MA(CLOSE, N1) through MA(CLOSE, N4) and fill between the first pair and between the last pair.
 * Two of those add six STOCK-or-NaN series, chosen by where the close sits against the first two
 * lines and gated by DALDARA. They also draw bands around the N4 line, one from ATR(10) with fixed
 * multipliers, the other from STDP scaled by PZ1 and PZ2. The fourth gives the percentage gap of
 * SMA(CLOSE, 21) over SMA(CLOSE, 200), plus that gap shifted back one to four bars.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    namespace LANDERA
    {
		#region LANDERA
/// <summary>
/// 4 Period Moving Averages
/// </summary>
    [UserCategory("LANDERA")]
    public class HK_4_MA : FormulaBase
    {
		/// <summary>
		/// Run reads these as the MA lengths for C0 to C3. Nothing in this class assigns them, so
		/// their values come from outside it, matched by the name strings the constructor gives to
		/// AddParam.
		/// </summary>
		public double N1, N2, N3, N4;

		public HK_4_MA()
        {
            AddParam("N1", "5", "3", "100");
			AddParam("N2", "8", "5", "100");
			AddParam("N3", "20", "10", "100");
			AddParam("N4", "50", "20", "200");
        }
		public override FormulaPackage Run(IDataProvider DP)
        {
            // 设置数据源
            DataProvider = DP;




			// C0 to C3 take MA of CLOSE over N1 to N4 in turn. C0 and C1 feed the first fill pair,
			// and C2 and C3 feed the second.
			FormulaData C0 = MA(CLOSE, N1);
			C0.Name = "SMA1";
			C0.SetAttrs("width2,ColorCyan");

			FormulaData C1 = MA(CLOSE, N2);
			C1.Name = "SMA2";
			C1.SetAttrs("Width2,ColorMagenta");

			FormulaData C2 = MA(CLOSE, N3);
			C2.Name = "SMA3";
			C2.SetAttrs("Width2,ColorBlue");

			FormulaData C3 = MA(CLOSE, N4);
			C3.Name = "SMA4";
			C3.SetAttrs("Width2,ColorRed");


			// C10 and C11 take opposite conditions on the same pair C0, C1, and C12 and C13 do the
			// same for C2, C3. Both tests are strict, so on a bar where the two lines are equal
			// neither condition holds.
			FormulaData C10 = FILLRGN(C0 > C1, C0, C1);
			C10.SetAttrs("Brush#9500FFFF");

			FormulaData C11 = FILLRGN(C0 < C1, C0, C1);
			C11.SetAttrs("Brush#95FF00FF");

			FormulaData C12 = FILLRGN(C2 > C3, C2, C3);
			C12.SetAttrs("Brush#300000FF");

			FormulaData C13 = FILLRGN(C2 < C3, C2, C3);
			C13.SetAttrs("Brush#30FF0000");


			return new FormulaPackage(new FormulaData[] { C0, C1, C2, C3, C10, C11, C12, C13 }, "");
        }
        #region 公式属性
        /// <summary>
        /// 名称 长
        /// </summary>
		public override string LongName
        {
            // This is the same LongName as the two DALDARA classes below, so LongName alone does
            // not tell these three formulas apart.
            get { return "MA"; }
        }

        /// <summary>
        /// 备注
        /// </summary>
		public override string Description
        {
            get { return ""; }
        }
        #endregion
    }
		#endregion




		#region DALDARA_HK
/// <summary>
/// 4 Period Moving Averages
/// </summary>
    [UserCategory("LANDERA")]
    public class DALDARA_HK_4_MA : FormulaBase
    {
		/// <summary>
		/// DALDARA is used only in the AA conditions and is compared with == 1. Any value other
		/// than exactly 1, not just 0, makes those conditions false.
		/// </summary>
		public double N1, N2, N3, N4, DALDARA;

		public DALDARA_HK_4_MA()
        {
            AddParam("N1", "5", "3", "100");
			AddParam("N2", "8", "5", "100");
			AddParam("N3", "20", "10", "100");
			AddParam("N4", "50", "20", "200");
			AddParam("DALDARA", "1", "0", "1");

		}
		public override FormulaPackage Run(IDataProvider DP)
        {
            // 设置数据源
            DataProvider = DP;




			// C0 to C3 and the four fills match HK_4_MA line for line. Here C0 and C1 also define
			// MX and MN below.
			FormulaData C0 = MA(CLOSE, N1);
			C0.Name = "SMA1";
			C0.SetAttrs("width2,ColorCyan");

			FormulaData C1 = MA(CLOSE, N2);
			C1.Name = "SMA2";
			C1.SetAttrs("Width2,ColorMagenta");

			FormulaData C2 = MA(CLOSE, N3);
			C2.Name = "SMA3";
			C2.SetAttrs("Width2,ColorBlue");

			FormulaData C3 = MA(CLOSE, N4);
			C3.Name = "SMA4";
			C3.SetAttrs("Width2,ColorRed");

			SETTEXTVISIBLE(C0, false);
			SETTEXTVISIBLE(C1, false);
			SETTEXTVISIBLE(C2, false);
			SETTEXTVISIBLE(C3, false);

			FormulaData C10 = FILLRGN(C0 > C1, C0, C1);
			C10.SetAttrs("Brush#9500FFFF");

			FormulaData C11 = FILLRGN(C0 < C1, C0, C1);
			C11.SetAttrs("Brush#95FF00FF");

			FormulaData C12 = FILLRGN(C2 > C3, C2, C3);
			C12.SetAttrs("Brush#300000FF");

			FormulaData C13 = FILLRGN(C2 < C3, C2, C3);
			C13.SetAttrs("Brush#30FF0000");

			// MX is MAX(C0, C1) and MN is MIN(C0, C1). They serve only as zone edges in the AA
			// conditions and are not returned.
			FormulaData MX = MAX(C0, C1);
			MX.Name = "Mx";

			FormulaData MN = MIN(C0, C1);
			MN.Name = "Mn";


			FormulaData BASE = C3.Clone();
			BASE.Name = "Base";

			// A scales ATR(10) by 1, and TR is MA of A over 50 bars, a fixed length tied to no
			// parameter. Every band below is measured in TR units from BASE, so it follows N4
			// through C3.
			FormulaData A = (1) * ATR(10);
			A.Name = "A";

			FormulaData TR = MA(A, 50);
			TR.Name = "TR";

			// The bands sit symmetrically around BASE at 1.618, 2.618, 4.25 and 6.85 times TR.
			// With BASE 100 and TR 2, UB1 is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7. LB1 is
			// 96.764, LB2 94.764, LB3 91.5 and LB4 86.3.
			FormulaData UB4 =  BASE + (6.85) * TR;
			UB4.Name = "UB4";
			UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4, false);

			FormulaData UB3 = BASE + (4.25) * TR;
			UB3.Name = "UB3";
			UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3, false);

			FormulaData UB2 = BASE + (2.618) * TR;
			UB2.Name = "UB2";
			UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2, false);




			FormulaData UB1 = BASE + (1.618) * TR;
			UB1.Name = "UB1";
			UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1, false);

			// CEN is the band centre that is returned, while BASE only feeds the arithmetic above
			// and below.
			FormulaData CEN = BASE.Clone();
			CEN.Name = "Cen";
			CEN.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(CEN, false);

			FormulaData LB1 = BASE - (1.618) * TR;
			LB1.Name = "LB1";
			LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1, false);

			FormulaData LB2 = BASE - (2.618) * TR;
			LB2.Name = "LB2";
			LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2, false);

			FormulaData LB3 = BASE - (4.25) * TR;
			LB3.Name = "LB3";
			LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3, false);

			FormulaData LB4 = BASE - (6.85) * TR;
			LB4.Name = "LB4";
			LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4, false);

			// Closeup uses >= and CloseDn uses <, so a close equal to the previous one counts as
			// up, and the two never both hold on one bar.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";

			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";

			// The six AA series split bars by zone and direction. The zones are below MN, at or
			// above MX, and between them (or on MN), and each is split into up or down. A close
			// exactly on MN, below MX, is gold. DALDARA set to 0 turns all six series off.
			FormulaData AA1 = IF(DALDARA == 1 & CLOSE < MN & Closeup, STOCK, NaN);
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			FormulaData AA2 = IF(DALDARA == 1 & CLOSE < MN & CloseDn, STOCK, NaN);
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			// The >= MX test puts a close exactly on MX into AA3 or AA4, and the AA5/AA6 range
			// excludes it with < MX. With MN 10 and MX 12, closes of 9.5, 12 and 10 fall in
			// AA1/AA2, AA3/AA4 and AA5/AA6. If MN and MX coincide, the middle range is empty.
			FormulaData AA3 = IF(DALDARA == 1 & CLOSE >= MX & Closeup, STOCK, NaN);
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA4 = IF(DALDARA == 1 & CLOSE >= MX & CloseDn, STOCK, NaN);
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

			FormulaData AA5 = IF(DALDARA == 1 & CLOSE < MX & CLOSE >= MN & Closeup, STOCK, NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA6 = IF(DALDARA == 1 & CLOSE < MX & CLOSE >= MN & CloseDn, STOCK, NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			SETTEXTVISIBLE(AA1, false);
			SETTEXTVISIBLE(AA2, false);
			SETTEXTVISIBLE(AA3, false);
			SETTEXTVISIBLE(AA4, false);
			SETTEXTVISIBLE(AA5, false);
			SETTEXTVISIBLE(AA6, false);


			// The return list omits MX, MN, BASE, A, TR, Closeup and CloseDn, which only feed the
			// series that are listed.
			return new FormulaPackage(new FormulaData[] { C0, C1, C2, C3, C10, C11, C12, C13, UB4, UB3, UB2, UB1, CEN, LB1, LB2, LB3, LB4, AA1, AA2, AA3, AA4, AA5, AA6 }, "");
        }
        #region 公式属性
        /// <summary>
        /// 名称 长
        /// </summary>
		public override string LongName
        {
            get { return "MA"; }
        }

        /// <summary>
        /// 备注
        /// </summary>
		public override string Description
        {
            get { return ""; }
        }
        #endregion
    }



#endregion
		#region LANDERA
/// <summary>
/// 21 vs 200 Period SMA Oscillator
/// </summary>
    [UserCategory("LANDERA")]
    public class HK_21_vs_200SMA : FormulaBase
    {


		/// <summary>
		/// No parameters are added, so the 21 and 200 lengths in Run are fixed and can only change
		/// by editing the code.
		/// </summary>
		public HK_21_vs_200SMA()
        {
		}
		public override FormulaPackage Run(IDataProvider DP)
        {
            // 设置数据源
            DataProvider = DP;

		FormulaData A = SMA(CLOSE, 21);
		A.Name = "A";
		FormulaData A2 = SMA(CLOSE, 200);
		A2.Name = "A2";
		// B is the gap of A over A2 as a percentage of A2. With A at 105 and A2 at 100, B is (105
		// - 100) / 100 * 100 = 5.
		FormulaData B = ((A - A2) / A2 * 100);

		B.Name = "B";
		B.SetAttrs("Width2,ColorGray");

		// Bup and BDn split B by its change from REF(B, 1) using >= and <, so a flat reading goes
		// to Bup. The same split repeats for each shifted copy below.
		FormulaData Bup = IF(B >= REF(B,1),B, NaN);
		Bup.Name = "Bup";
		Bup.SetAttrs("Partline,Width2,ColorGreen");
		FormulaData BDn = IF(B < REF(B, 1), B, NaN);
		BDn.Name = "BDn";
		BDn.SetAttrs("Partline,Width2,ColorRed");

		// R1B to R4B are REF(B, 1) through REF(B, 4). Each one gets its own up/down split against
		// REF of itself at 1.
		FormulaData R1B = REF(B, 1);
		R1B.Name = "R1B";
		R1B.SetAttrs("width2,ColorGray");

		FormulaData R1Bup = IF(R1B >= REF(R1B, 1), R1B, NaN);
		R1Bup.Name = "R1Bup";
		R1Bup.SetAttrs("Partline,Width2,ColorGreen");
		FormulaData R1BDn = IF(R1B < REF(R1B, 1), R1B, NaN);
		R1BDn.Name = "R1BDn";
		R1BDn.SetAttrs("Partline,Width2,ColorRed");

		FormulaData R2B = REF(B, 2);
		R2B.Name = "R2B";
		R2B.SetAttrs("width2,ColorGray");

		FormulaData R2Bup = IF(R2B >= REF(R2B, 1), R2B, NaN);
		R2Bup.Name = "R2Bup";
		R2Bup.SetAttrs("Partline,Width2,ColorGreen");
		FormulaData R2BDn = IF(R2B < REF(R2B, 1), R2B, NaN);
		R2BDn.Name = "R2BDn";
		R2BDn.SetAttrs("Partline,Width2,ColorRed");

		FormulaData R3B = REF(B, 3);
		R3B.Name = "R3B";
		R3B.SetAttrs("width2,ColorGray");

		FormulaData R3Bup = IF(R3B >= REF(R3B, 1), R3B, NaN);
		R3Bup.Name = "R3Bup";
		R3Bup.SetAttrs("Partline,Width2,ColorGreen");
		FormulaData R3BDn = IF(R3B < REF(R3B, 1), R3B, NaN);
		R3BDn.Name = "R3BDn";
		R3BDn.SetAttrs("Partline,Width2,ColorRed");

		FormulaData R4B = REF(B, 4);
		R4B.Name = "R4B";
		R4B.SetAttrs("width2,ColorGray");

		FormulaData R4Bup = IF(R4B >= REF(R4B, 1), R4B, NaN);
		R4Bup.Name = "R4Bup";
		R4Bup.SetAttrs("Partline,Width2,ColorGreen");
		FormulaData R4BDn = IF(R4B < REF(R4B, 1), R4B, NaN);
		R4BDn.Name = "R4BDn";
		R4BDn.SetAttrs("Partline,Width2,ColorRed");



		// MX and MN fold B and the four shifted copies through nested MAX and MIN calls. They only
		// bound the two zero-based fills and are not returned.
		FormulaData MX = MAX(B, MAX(R1B, MAX(R2B, MAX(R3B, R4B))));
		MX.Name = "Mx";
		FormulaData MN = MIN(B, MIN(R1B, MIN(R2B, MIN(R3B, R4B))));
		MN.Name = "Mn";

		// The constant 0 is cast to FormulaData so the < and > comparisons take FormulaData on
		// both sides. C10 fills from zero to MN when 0 < MN, and C11 fills from zero to MX when 0
		// > MX.
		FormulaData C10 = FILLRGN((FormulaData)0 < MN, 0, MN);
		C10.SetAttrs("Brush#30008000");

		FormulaData C11 = FILLRGN((FormulaData)0 > MX, 0, MX);
		C11.SetAttrs("Brush#30800000");



		// C12 to C19 fill between B and each shifted copy in turn, one fill per direction. The
		// tests are strict, so bars where B equals that copy get neither fill.
		FormulaData C12 = FILLRGN(B > R1B, B, R1B);
		C12.SetAttrs("Brush#20008000");

		FormulaData C13 = FILLRGN(B < R1B, B, R1B);
		C13.SetAttrs("Brush#20800000");

		FormulaData C14 = FILLRGN(B > R2B, B, R2B);
		C14.SetAttrs("Brush#20008000");

		FormulaData C15 = FILLRGN(B < R2B, B, R2B);
		C15.SetAttrs("Brush#20800000");

		FormulaData C16 = FILLRGN(B > R3B, B, R3B);
		C16.SetAttrs("Brush#20008000");

		FormulaData C17 = FILLRGN(B < R3B, B, R3B);
		C17.SetAttrs("Brush#20800000");

		FormulaData C18 = FILLRGN(B > R4B, B, R4B);
		C18.SetAttrs("Brush#20008000");

		FormulaData C19 = FILLRGN(B < R4B, B, R4B);
		C19.SetAttrs("Brush#20800000");

		SETTEXTVISIBLE(R1B, false);
		SETTEXTVISIBLE(R2B, false);
		SETTEXTVISIBLE(R3B, false);
		SETTEXTVISIBLE(R4B, false);
		SETTEXTVISIBLE(R1Bup, false);
		SETTEXTVISIBLE(R2Bup, false);
		SETTEXTVISIBLE(R3Bup, false);
		SETTEXTVISIBLE(R4Bup, false);
		SETTEXTVISIBLE(R1BDn, false);
		SETTEXTVISIBLE(R2BDn, false);
		SETTEXTVISIBLE(R3BDn, false);
		SETTEXTVISIBLE(R4BDn, false);
		SETTEXTVISIBLE(BDn, false);
		SETTEXTVISIBLE(Bup, false);
		SETTEXTVISIBLE(B, false);
		// Each of the five lines is returned with its up and down halves, followed by the ten
		// fills C10 to C19. A, A2, MX and MN stay internal.
		return new FormulaPackage(new FormulaData[] {B,Bup, BDn, R1B, R1Bup, R1BDn, R2B, R2Bup, R2BDn, R3B, R3Bup, R3BDn, R4B, R4Bup, R4BDn,  C10, C11, C12, C13, C14, C15, C16, C17, C18, C19 }, "");
        }
        #region 公式属性
        /// <summary>
        /// 名称 长
        /// </summary>
		public override string LongName
        {
            get { return "OSC"; }
        }

        /// <summary>
        /// 备注
        /// </summary>
		public override string Description
        {
            get { return ""; }
        }
        #endregion
    }
		#endregion
		#region DALDARA_HK
/// <summary>
/// DALDARA
/// </summary>
    [UserCategory("LANDERA")]
    public class DALDARA_HK_4_MA_w_BB : FormulaBase
    {
		/// <summary>
		/// PZ1 and PZ2 scale the STDP width of the inner and outer band pairs. DALDARA gates the AA
		/// series through == 1, exactly as in DALDARA_HK_4_MA.
		/// </summary>
		public double N1, N2, N3, N4, PZ1, PZ2, DALDARA;


		public DALDARA_HK_4_MA_w_BB()
        {
            AddParam("N1", "5", "3", "100");
			AddParam("N2", "8", "5", "100");
			AddParam("N3", "20", "10", "100");
			AddParam("N4", "50", "20", "200");
			AddParam("PZ1", "1", ".8", "2");
			AddParam("PZ2", "2", "1.8", "4");
			AddParam("DALDARA", "1", "0", "1");

		}
		public override FormulaPackage Run(IDataProvider DP)
        {
            // 设置数据源
            DataProvider = DP;

			FormulaData C0 = MA(CLOSE, N1);
			C0.Name = "SMA1";
			C0.SetAttrs("width2,ColorCyan");

			FormulaData C1 = MA(CLOSE, N2);
			C1.Name = "SMA2";
			C1.SetAttrs("Width2,ColorMagenta");

			FormulaData C2 = MA(CLOSE, N3);
			C2.Name = "SMA3";
			C2.SetAttrs("Width2,ColorBlue");

			FormulaData C3 = MA(CLOSE, N4);
			C3.Name = "SMA4";
			C3.SetAttrs("Width2,ColorRed");


			SETTEXTVISIBLE(C0, false);
			SETTEXTVISIBLE(C1, false);
			SETTEXTVISIBLE(C2, false);
			SETTEXTVISIBLE(C3, false);


			FormulaData C10 = FILLRGN(C0 > C1, C0, C1);
			C10.SetAttrs("Brush#9500FFFF");

			FormulaData C11 = FILLRGN(C0 < C1, C0, C1);
			C11.SetAttrs("Brush#95FF00FF");

			FormulaData C12 = FILLRGN(C2 > C3, C2, C3);
			C12.SetAttrs("Brush#300000FF");

			FormulaData C13 = FILLRGN(C2 < C3, C2, C3);
			C13.SetAttrs("Brush#30FF0000");

			FormulaData MX = MAX(C0, C1);
			MX.Name = "Mx";

			FormulaData MN = MIN(C0, C1);
			MN.Name = "Mn";


			// MID comes from C3, and the STDP window is also N4. Changing N4 therefore moves the
			// centre and resizes the bands together.
			FormulaData MID = C3.Clone();
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");


			// With MID at 100, STDP(CLOSE, N4) at 3, PZ1 at 1 and PZ2 at 2, HL is 103, LL 97, HL2
			// 106 and LL2 94.
			FormulaData HL = MID + PZ1 * STDP(CLOSE, N4);
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");
			FormulaData LL = MID - PZ1 * STDP(CLOSE, N4);
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");


			FormulaData HL2 = MID + PZ2 * STDP(CLOSE, N4);
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			FormulaData LL2 = MID - PZ2 * STDP(CLOSE, N4);
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");

			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);

			// Closeup, CloseDn and the six AA series repeat DALDARA_HK_4_MA line for line. A
			// change to the zone rules in one class needs mirroring in the other to keep them in
			// step.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";

			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";

			FormulaData AA1 = IF(DALDARA == 1 & CLOSE < MN & Closeup, STOCK, NaN);
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			FormulaData AA2 = IF(DALDARA == 1 & CLOSE < MN & CloseDn, STOCK, NaN);
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			FormulaData AA3 = IF(DALDARA == 1 & CLOSE >= MX & Closeup, STOCK, NaN);
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA4 = IF(DALDARA == 1 & CLOSE >= MX & CloseDn, STOCK, NaN);
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

			FormulaData AA5 = IF(DALDARA == 1 & CLOSE < MX & CLOSE >= MN & Closeup, STOCK, NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA6 = IF(DALDARA == 1 & CLOSE < MX & CLOSE >= MN & CloseDn, STOCK, NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			SETTEXTVISIBLE(AA1, false);
			SETTEXTVISIBLE(AA2, false);
			SETTEXTVISIBLE(AA3, false);
			SETTEXTVISIBLE(AA4, false);
			SETTEXTVISIBLE(AA5, false);
			SETTEXTVISIBLE(AA6, false);


			// Compared with DALDARA_HK_4_MA, this list returns the four STDP bands in place of the
			// nine ATR-based lines. The MA lines, fills and AA series are the same.
			return new FormulaPackage(new FormulaData[] { C0, C1, C2, C3, C10, C11, C12, C13, HL, LL, HL2, LL2, AA1, AA2, AA3, AA4, AA5, AA6 }, "");
        }
        #region 公式属性
        /// <summary>
        /// 名称 长
        /// </summary>
		public override string LongName
        {
            get { return "MA"; }
        }

        /// <summary>
        /// 备注
        /// </summary>
		public override string Description
        {
            get { return ""; }
        }
        #endregion
    }
		#endregion
	}
}
