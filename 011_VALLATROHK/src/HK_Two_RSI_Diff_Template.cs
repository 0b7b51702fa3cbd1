/*
 * Builds a chart formula that turns the midpoint of each bar's open and close into 24 RSI series
 * with rising lookbacks, then divides them in 14 short-over-long pairs to get ratio series. For
 * every ratio it derives lagged copies, crossings of the level 1, a 34-bar band of mean plus and
 * minus 1.3185 standard deviations with a three-state band signal, and a five-state signal from
 * the ratio's side of 1 and its direction since the prior bar. The constructor registers the
 * lookback parameters N1 to N24, and Run reads those fields after the data provider is attached,
 * so each stage uses only series built above it. Run returns the ratios and everything derived
 * from them as one package of 210 series; the RSI series are named but only feed the ratios.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	/// <summary>
	/// Formula type listed under the HK user category; all computation happens in Run, while
	/// LongName and Description return fixed display strings.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Two_RSI_Diff_Template : FormulaBase
	{
		/// <summary>
		/// Fields N1 to N24 each hold the period of one RSI series and are declared out of numeric
		/// order. Run maps them by number, N1 to RSIA through N24 to RSIX, so declaration order has
		/// no effect. The first numbers registered for them in the constructor rise from 3 for N1
		/// to 240 for N24, which keeps lower-numbered series on the shorter lookbacks.
		/// </summary>
		public double N1;
		public double N10;
		public double N2;
		public double N3;
		public double N4;
		public double N5;
		public double N6;
		public double N7;
		public double N8;
		public double N9;
		public double N11;
		public double N12;
		public double N13;
		public double N14;
		public double N15;
		public double N16;
		public double N17;
		public double N18;
		public double N19;
		public double N20;
		public double N21;
		public double N22;
		public double N23;
		public double N24;

		/// <summary>
		/// Registers one parameter per N field, under the field's exact name. The first number
		/// passed rises with the index (3, 5, 8, 10 and so on up to 200 and 240), the second is 0
		/// in every call, and the third widens from 100 for the short lookbacks to 600 for N23 and
		/// N24. Calls are sorted by string (N1, N10 ... N19, N2, N20 ...), so a new call can go
		/// anywhere in the list. Keep each name string identical to its field, since the names are
		/// the only shown link between these calls and the fields Run reads.
		/// </summary>
		public HK_Two_RSI_Diff_Template()
		{
			this.AddParam("N1", 3.ToString(), 0.ToString(), 100.ToString(), "", FormulaParamType.Default);
			this.AddParam("N10", 32.ToString(), 0.ToString(), 200.ToString(), "", FormulaParamType.Default);
			this.AddParam("N11", 35.ToString(), 0.ToString(), 200.ToString(), "", FormulaParamType.Default);
			this.AddParam("N12", 40.ToString(), 0.ToString(), 200.ToString(), "", FormulaParamType.Default);
			this.AddParam("N13", 45.ToString(), 0.ToString(), 200.ToString(), "", FormulaParamType.Default);
			this.AddParam("N14", 48.ToString(), 0.ToString(), 200.ToString(), "", FormulaParamType.Default);
			this.AddParam("N15", 50.ToString(), 0.ToString(), 300.ToString(), "", FormulaParamType.Default);
			this.AddParam("N16", 60.ToString(), 0.ToString(), 300.ToString(), "", FormulaParamType.Default);
			this.AddParam("N17", 80.ToString(), 0.ToString(), 400.ToString(), "", FormulaParamType.Default);
			this.AddParam("N18", 100.ToString(), 0.ToString(), 500.ToString(), "", FormulaParamType.Default);
			this.AddParam("N19", 120.ToString(), 0.ToString(), 500.ToString(), "", FormulaParamType.Default);
			this.AddParam("N2", 5.ToString(), 0.ToString(), 100.ToString(), "", FormulaParamType.Default);
			this.AddParam("N20", 140.ToString(), 0.ToString(), 500.ToString(), "", FormulaParamType.Default);
			this.AddParam("N21", 160.ToString(), 0.ToString(), 500.ToString(), "", FormulaParamType.Default);
			this.AddParam("N22", 180.ToString(), 0.ToString(), 500.ToString(), "", FormulaParamType.Default);
			this.AddParam("N23", 200.ToString(), 0.ToString(), 600.ToString(), "", FormulaParamType.Default);
			this.AddParam("N24", 240.ToString(), 0.ToString(), 600.ToString(), "", FormulaParamType.Default);
			this.AddParam("N3", 8.ToString(), 0.ToString(), 100.ToString(), "", FormulaParamType.Default);
			this.AddParam("N4", 10.ToString(), 0.ToString(), 100.ToString(), "", FormulaParamType.Default);
			this.AddParam("N5", 12.ToString(), 0.ToString(), 100.ToString(), "", FormulaParamType.Default);
			this.AddParam("N6", 15.ToString(), 0.ToString(), 100.ToString(), "", FormulaParamType.Default);
			this.AddParam("N7", 20.ToString(), 0.ToString(), 100.ToString(), "", FormulaParamType.Default);
			this.AddParam("N8", 25.ToString(), 0.ToString(), 200.ToString(), "", FormulaParamType.Default);
			this.AddParam("N9", 30.ToString(), 0.ToString(), 200.ToString(), "", FormulaParamType.Default);
		}

		/// <summary>
		/// Builds every series in a fixed order: 24 RSIs, then 14 ratios with their lags and
		/// crossings, then 14 standard-deviation bands with band signals, then 14 five-state
		/// signals with lags, and finally the package. Each later block only reads variables
		/// created above it, so a new series that depends on a ratio must be placed after that
		/// ratio's block. Assigning Name only labels a series; it must also be added to the
		/// returned array to appear in the result.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned ahead of the first OPEN and CLOSE reads below, so DP is in place when every
			// series in this run is built.
			base.DataProvider = DP;
			// Every RSI takes the same input, the mean of a bar's open and close (open 10 and
			// close 12 give 11), and differs only in its period field. With the registered values,
			// RSIA on N1 is the shortest lookback and RSIX on N24 the longest. Each series gets
			// both a Name and a separate SETNAME label.
			FormulaData plotRSIA = RSI((OPEN + CLOSE) / 2, this.N1);
			plotRSIA.Name = "PlotRSIA";
			this.SETNAME(plotRSIA, "RSIA");

			FormulaData plotRSIB = RSI((OPEN + CLOSE) / 2, this.N2);
			plotRSIB.Name = "PlotRSIB";
			this.SETNAME(plotRSIB, "RSIB");

			FormulaData plotRSIC = RSI((OPEN + CLOSE) / 2, this.N3);
			plotRSIC.Name = "PlotRSIC";
			this.SETNAME(plotRSIC, "RSIC");

			FormulaData plotRSID = RSI((OPEN + CLOSE) / 2, this.N4);
			plotRSID.Name = "PlotRSID";
			this.SETNAME(plotRSID, "RSID");

			FormulaData plotRSIE = RSI((OPEN + CLOSE) / 2, this.N5);
			plotRSIE.Name = "PlotRSIE";
			this.SETNAME(plotRSIE, "RSIE");

			FormulaData plotRSIF = RSI((OPEN + CLOSE) / 2, this.N6);
			plotRSIF.Name = "PlotRSIF";
			this.SETNAME(plotRSIF, "RSIF");

			FormulaData plotRSIG = RSI((OPEN + CLOSE) / 2, this.N7);
			plotRSIG.Name = "PlotRSIG";
			this.SETNAME(plotRSIG, "RSIG");

			FormulaData plotRSIH = RSI((OPEN + CLOSE) / 2, this.N8);
			plotRSIH.Name = "PlotRSIH";
			this.SETNAME(plotRSIH, "RSIH");

			FormulaData plotRSII = RSI((OPEN + CLOSE) / 2, this.N9);
			plotRSII.Name = "PlotRSII";
			this.SETNAME(plotRSII, "RSII");

			FormulaData plotRSIJ = RSI((OPEN + CLOSE) / 2, this.N10);
			plotRSIJ.Name = "PlotRSIJ";
			this.SETNAME(plotRSIJ, "RSIJ");

			FormulaData plotRSIK = RSI((OPEN + CLOSE) / 2, this.N11);
			plotRSIK.Name = "PlotRSIK";
			this.SETNAME(plotRSIK, "RSIK");

			FormulaData plotRSIL = RSI((OPEN + CLOSE) / 2, this.N12);
			plotRSIL.Name = "PlotRSIL";
			this.SETNAME(plotRSIL, "RSIL");

			FormulaData plotRSIM = RSI((OPEN + CLOSE) / 2, this.N13);
			plotRSIM.Name = "PlotRSIM";
			this.SETNAME(plotRSIM, "RSIM");

			FormulaData plotRSIN = RSI((OPEN + CLOSE) / 2, this.N14);
			plotRSIN.Name = "PlotRSIN";
			this.SETNAME(plotRSIN, "RSIN");

			FormulaData plotRSIO = RSI((OPEN + CLOSE) / 2, this.N15);
			plotRSIO.Name = "PlotRSIO";
			this.SETNAME(plotRSIO, "RSIO");

			FormulaData plotRSIP = RSI((OPEN + CLOSE) / 2, this.N16);
			plotRSIP.Name = "PlotRSIP";
			this.SETNAME(plotRSIP, "RSIP");

			FormulaData plotRSIQ = RSI((OPEN + CLOSE) / 2, this.N17);
			plotRSIQ.Name = "PlotRSIQ";
			this.SETNAME(plotRSIQ, "RSIQ");

			FormulaData plotRSIR = RSI((OPEN + CLOSE) / 2, this.N18);
			plotRSIR.Name = "PlotRSIR";
			this.SETNAME(plotRSIR, "RSIR");

			FormulaData plotRSIS = RSI((OPEN + CLOSE) / 2, this.N19);
			plotRSIS.Name = "PlotRSIS";
			this.SETNAME(plotRSIS, "RSIS");

			FormulaData plotRSIT = RSI((OPEN + CLOSE) / 2, this.N20);
			plotRSIT.Name = "PlotRSIT";
			this.SETNAME(plotRSIT, "RSIT");

			FormulaData plotRSIU = RSI((OPEN + CLOSE) / 2, this.N21);
			plotRSIU.Name = "PlotRSIU";
			this.SETNAME(plotRSIU, "RSIU");

			FormulaData plotRSIV = RSI((OPEN + CLOSE) / 2, this.N22);
			plotRSIV.Name = "PlotRSIV";
			this.SETNAME(plotRSIV, "RSIV");

			FormulaData plotRSIW = RSI((OPEN + CLOSE) / 2, this.N23);
			plotRSIW.Name = "PlotRSIW";
			this.SETNAME(plotRSIW, "RSIW");

			// Longest-lookback RSI, used only as the denominator of the fourteenth ratio.
			FormulaData plotRSIX = RSI((OPEN + CLOSE) / 2, this.N24);
			plotRSIX.Name = "PlotRSIX";
			this.SETNAME(plotRSIX, "RSIX");

			// Ratio of the N1 RSI to the N5 RSI; despite the Diff name it is a quotient, not a
			// difference. RSI values of 60 and 50 give 1.2, and equal RSIs give exactly 1. That
			// value is the pivot used by the crossings and the Con conditions below.
			FormulaData diff1 = plotRSIA / plotRSIE;
			diff1.Name = "Diff1";
			// Give each bar the ratio from two bars and one bar earlier. For ratios 1.05, 0.98,
			// 1.02 on three consecutive bars, the last bar carries R2Diff1 1.05 and R1Diff1 0.98.
			FormulaData r2Diff1 = REF(diff1, 2);
			r2Diff1.Name = "R2Diff1";
			FormulaData r1Diff1 = REF(diff1, 1);
			r1Diff1.Name = "R1Diff1";
			// Marks the bars where the ratio passes upward through 1, meaning the shorter RSI
			// moves above the longer one; the next series marks downward passes. With 0.98
			// followed by 1.02, the upward crossing falls on the 1.02 bar.
			FormulaData daLong = CROSSABOVE(diff1, 1);
			daLong.Name = "DALong";
			FormulaData daShort = CROSSBELOW(diff1, 1);
			daShort.Name = "DAShort";

			// The other 13 ratios repeat this block with the pairs B/G, C/J, D/L, E/N, F/P, G/Q,
			// H/R, I/S, K/T, L/U, M/V, O/W and P/X. RSIs E, G, L and P each appear twice, once as
			// a numerator and once as a denominator. Changing one of their periods therefore
			// shifts two ratios at once.
			FormulaData diff2 = plotRSIB / plotRSIG;
			diff2.Name = "Diff2";
			FormulaData r2Diff2 = REF(diff2, 2);
			r2Diff2.Name = "R2Diff2";
			FormulaData r1Diff2 = REF(diff2, 1);
			r1Diff2.Name = "R1Diff2";
			FormulaData dbLong = CROSSABOVE(diff2, 1);
			dbLong.Name = "DBLong";
			FormulaData dbShort = CROSSBELOW(diff2, 1);
			dbShort.Name = "DBShort";

			FormulaData diff3 = plotRSIC / plotRSIJ;
			diff3.Name = "Diff3";
			FormulaData r2Diff3 = REF(diff3, 2);
			r2Diff3.Name = "R2Diff3";
			FormulaData r1Diff3 = REF(diff3, 1);
			r1Diff3.Name = "R1Diff3";
			FormulaData dcLong = CROSSABOVE(diff3, 1);
			dcLong.Name = "DCLong";
			FormulaData dcShort = CROSSBELOW(diff3, 1);
			dcShort.Name = "DCShort";

			FormulaData diff4 = plotRSID / plotRSIL;
			diff4.Name = "Diff4";
			FormulaData r2Diff4 = REF(diff4, 2);
			r2Diff4.Name = "R2Diff4";
			FormulaData r1Diff4 = REF(diff4, 1);
			r1Diff4.Name = "R1Diff4";
			FormulaData dDLong = CROSSABOVE(diff4, 1);
			dDLong.Name = "DDLong";
			FormulaData dDShort = CROSSBELOW(diff4, 1);
			dDShort.Name = "DDShort";

			FormulaData diff5 = plotRSIE / plotRSIN;
			diff5.Name = "Diff5";
			FormulaData r2Diff5 = REF(diff5, 2);
			r2Diff5.Name = "R2Diff5";
			FormulaData r1Diff5 = REF(diff5, 1);
			r1Diff5.Name = "R1Diff5";
			FormulaData dEDLong = CROSSABOVE(diff5, 1);
			dEDLong.Name = "DELong";
			FormulaData dEDShort = CROSSBELOW(diff5, 1);
			dEDShort.Name = "DEShort";

			FormulaData diff6 = plotRSIF / plotRSIP;
			diff6.Name = "Diff6";
			FormulaData r2Diff6 = REF(diff6, 2);
			r2Diff6.Name = "R2Diff6";
			FormulaData r1Diff6 = REF(diff6, 1);
			r1Diff6.Name = "R1Diff6";
			FormulaData dFLong = CROSSABOVE(diff6, 1);
			dFLong.Name = "DFLong";
			FormulaData dFShort = CROSSBELOW(diff6, 1);
			dFShort.Name = "DFShort";

			FormulaData diff7 = plotRSIG / plotRSIQ;
			diff7.Name = "Diff7";
			FormulaData r2Diff7 = REF(diff7, 2);
			r2Diff7.Name = "R2Diff7";
			FormulaData r1Diff7 = REF(diff7, 1);
			r1Diff7.Name = "R1Diff7";
			FormulaData dGLong = CROSSABOVE(diff7, 1);
			dGLong.Name = "DGLong";
			FormulaData dGShort = CROSSBELOW(diff7, 1);
			dGShort.Name = "DGShort";

			FormulaData diff8 = plotRSIH / plotRSIR;
			diff8.Name = "Diff8";
			FormulaData r2Diff8 = REF(diff8, 2);
			r2Diff8.Name = "R2Diff8";
			FormulaData r1Diff8 = REF(diff8, 1);
			r1Diff8.Name = "R1Diff8";
			FormulaData dHLong = CROSSABOVE(diff8, 1);
			dHLong.Name = "DHLong";
			FormulaData dHShort = CROSSBELOW(diff8, 1);
			dHShort.Name = "DHShort";

			FormulaData diff9 = plotRSII / plotRSIS;
			diff9.Name = "Diff9";
			FormulaData r2Diff9 = REF(diff9, 2);
			r2Diff9.Name = "R2Diff9";
			FormulaData r1Diff9 = REF(diff9, 1);
			r1Diff9.Name = "R1Diff9";
			FormulaData dILong = CROSSABOVE(diff9, 1);
			dILong.Name = "DILong";
			FormulaData dIShort = CROSSBELOW(diff9, 1);
			dIShort.Name = "DIShort";

			FormulaData diff10 = plotRSIK / plotRSIT;
			diff10.Name = "Diff10";
			FormulaData r2Diff10 = REF(diff10, 2);
			r2Diff10.Name = "R2Diff10";
			FormulaData r1Diff10 = REF(diff10, 1);
			r1Diff10.Name = "R1Diff10";
			FormulaData dJLong = CROSSABOVE(diff10, 1);
			dJLong.Name = "DJLong";
			FormulaData dJShort = CROSSBELOW(diff10, 1);
			dJShort.Name = "DJShort";

			FormulaData diff11 = plotRSIL / plotRSIU;
			diff11.Name = "Diff11";
			FormulaData r2Diff11 = REF(diff11, 2);
			r2Diff11.Name = "R2Diff11";
			FormulaData r1Diff11 = REF(diff11, 1);
			r1Diff11.Name = "R1Diff11";
			FormulaData dKLong = CROSSABOVE(diff11, 1);
			dKLong.Name = "DKLong";
			FormulaData dKShort = CROSSBELOW(diff11, 1);
			dKShort.Name = "DKShort";

			FormulaData diff12 = plotRSIM / plotRSIV;
			diff12.Name = "Diff12";
			FormulaData r2Diff12 = REF(diff12, 2);
			r2Diff12.Name = "R2Diff12";
			FormulaData r1Diff12 = REF(diff12, 1);
			r1Diff12.Name = "R1Diff12";
			FormulaData dLLong = CROSSABOVE(diff12, 1);
			dLLong.Name = "DLLong";
			FormulaData dLShort = CROSSBELOW(diff12, 1);
			dLShort.Name = "DLShort";

			FormulaData diff13 = plotRSIO / plotRSIW;
			diff13.Name = "Diff13";
			FormulaData r2Diff13 = REF(diff13, 2);
			r2Diff13.Name = "R2Diff13";
			FormulaData r1Diff13 = REF(diff13, 1);
			r1Diff13.Name = "R1Diff13";
			FormulaData dMLong = CROSSABOVE(diff13, 1);
			dMLong.Name = "DMLong";
			FormulaData dMShort = CROSSBELOW(diff13, 1);
			dMShort.Name = "DMShort";

			FormulaData diff14 = plotRSIP / plotRSIX;
			diff14.Name = "Diff14";
			FormulaData r2Diff14 = REF(diff14, 2);
			r2Diff14.Name = "R2Diff14";
			FormulaData r1Diff14 = REF(diff14, 1);
			r1Diff14.Name = "R1Diff14";
			FormulaData dNLong = CROSSABOVE(diff14, 1);
			dNLong.Name = "DNLong";
			FormulaData dNShort = CROSSBELOW(diff14, 1);
			dNShort.Name = "DNShort";

			// Upper and lower edges of a band around the ratio's 34-bar moving average, each
			// placed 1.3185 times the 34-bar standard deviation away. With an average of 1.00 and
			// a deviation of 0.10, UZA is 1.13185 and LZA is 0.86815. The window 34 and the
			// multiplier are written out in all 14 band blocks, so changing either means editing
			// every block the same way.
			FormulaData diffAUZ = MA(diff1, 34) + (1.3185 * STD(diff1, 34));
			diffAUZ.Name = "UZA";
			FormulaData diffALZ = MA(diff1, 34) - (1.3185 * STD(diff1, 34));
			diffALZ.Name = "LZA";
			// Three-state band signal: 1 when the ratio is strictly above the upper edge, -1 when
			// strictly below the lower edge, otherwise 0. With the band above, a ratio of 1.15
			// gives 1, 0.90 gives 0 and 0.85 gives -1. A ratio exactly on an edge gives 0.
			FormulaData sigA = IF(diff1 > diffAUZ, 1, IF(diff1 < diffALZ, -1, 0));
			sigA.Name = "SDSigA";
			// Same band and signal for the remaining ratios, with letters B to N following diff2
			// to diff14 in order.
			FormulaData diffBUZ = MA(diff2, 34) + (1.3185 * STD(diff2, 34));
			diffBUZ.Name = "UZB";
			FormulaData diffBLZ = MA(diff2, 34) - (1.3185 * STD(diff2, 34));
			diffBLZ.Name = "LZB";
			FormulaData sigB = IF(diff2 > diffBUZ, 1, IF(diff2 < diffBLZ, -1, 0));
			sigB.Name = "SDSigB";
			FormulaData diffCUZ = MA(diff3, 34) + (1.3185 * STD(diff3, 34));
			diffCUZ.Name = "UZC";
			FormulaData diffCLZ = MA(diff3, 34) - (1.3185 * STD(diff3, 34));
			diffCLZ.Name = "LZC";
			FormulaData sigC = IF(diff3 > diffCUZ, 1, IF(diff3 < diffCLZ, -1, 0));
			sigC.Name = "SDSigC";
			FormulaData diffDUZ = MA(diff4, 34) + (1.3185 * STD(diff4, 34));
			diffDUZ.Name = "UZD";
			FormulaData diffDLZ = MA(diff4, 34) - (1.3185 * STD(diff4, 34));
			diffDLZ.Name = "LZD";
			FormulaData sigD = IF(diff4 > diffDUZ, 1, IF(diff4 < diffDLZ, -1, 0));
			sigD.Name = "SDSigD";
			FormulaData diffEUZ = MA(diff5, 34) + (1.3185 * STD(diff5, 34));
			diffEUZ.Name = "UZE";
			FormulaData diffELZ = MA(diff5, 34) - (1.3185 * STD(diff5, 34));
			diffELZ.Name = "LZE";
			FormulaData sigE = IF(diff5 > diffEUZ, 1, IF(diff5 < diffELZ, -1, 0));
			sigE.Name = "SDSigE";
			FormulaData diffFUZ = MA(diff6, 34) + (1.3185 * STD(diff6, 34));
			diffFUZ.Name = "UZF";
			FormulaData diffFLZ = MA(diff6, 34) - (1.3185 * STD(diff6, 34));
			diffFLZ.Name = "LZF";
			FormulaData sigF = IF(diff6 > diffFUZ, 1, IF(diff6 < diffFLZ, -1, 0));
			sigF.Name = "SDSigF";
			FormulaData diffGUZ = MA(diff7, 34) + (1.3185 * STD(diff7, 34));
			diffGUZ.Name = "UZG";
			FormulaData diffGLZ = MA(diff7, 34) - (1.3185 * STD(diff7, 34));
			diffGLZ.Name = "LZG";
			FormulaData sigG = IF(diff7 > diffGUZ, 1, IF(diff7 < diffGLZ, -1, 0));
			sigG.Name = "SDSigG";
			FormulaData diffHUZ = MA(diff8, 34) + (1.3185 * STD(diff8, 34));
			diffHUZ.Name = "UZH";
			FormulaData diffHLZ = MA(diff8, 34) - (1.3185 * STD(diff8, 34));
			diffHLZ.Name = "LZH";
			FormulaData sigH = IF(diff8 > diffHUZ, 1, IF(diff8 < diffHLZ, -1, 0));
			sigH.Name = "SDSigH";
			FormulaData diffIUZ = MA(diff9, 34) + (1.3185 * STD(diff9, 34));
			diffIUZ.Name = "UZI";
			FormulaData diffILZ = MA(diff9, 34) - (1.3185 * STD(diff9, 34));
			diffILZ.Name = "LZI";
			FormulaData sigI = IF(diff9 > diffIUZ, 1, IF(diff9 < diffILZ, -1, 0));
			sigI.Name = "SDSigI";
			FormulaData diffJUZ = MA(diff10, 34) + (1.3185 * STD(diff10, 34));
			diffJUZ.Name = "UZJ";
			FormulaData diffJLZ = MA(diff10, 34) - (1.3185 * STD(diff10, 34));
			diffJLZ.Name = "LZJ";
			FormulaData sigJ = IF(diff10 > diffJUZ, 1, IF(diff10 < diffJLZ, -1, 0));
			sigJ.Name = "SDSigJ";
			FormulaData diffKUZ = MA(diff11, 34) + (1.3185 * STD(diff11, 34));
			diffKUZ.Name = "UZK";
			FormulaData diffKLZ = MA(diff11, 34) - (1.3185 * STD(diff11, 34));
			diffKLZ.Name = "LZK";
			FormulaData sigK = IF(diff11 > diffKUZ, 1, IF(diff11 < diffKLZ, -1, 0));
			sigK.Name = "SDSigK";
			FormulaData diffLUZ = MA(diff12, 34) + (1.3185 * STD(diff12, 34));
			diffLUZ.Name = "UZL";
			FormulaData diffLLZ = MA(diff12, 34) - (1.3185 * STD(diff12, 34));
			diffLLZ.Name = "LZL";
			FormulaData sigL = IF(diff12 > diffLUZ, 1, IF(diff12 < diffLLZ, -1, 0));
			sigL.Name = "SDSigL";
			FormulaData diffMUZ = MA(diff13, 34) + (1.3185 * STD(diff13, 34));
			diffMUZ.Name = "UZM";
			FormulaData diffMLZ = MA(diff13, 34) - (1.3185 * STD(diff13, 34));
			diffMLZ.Name = "LZM";
			FormulaData sigM = IF(diff13 > diffMUZ, 1, IF(diff13 < diffMLZ, -1, 0));
			sigM.Name = "SDSigM";
			FormulaData diffNUZ = MA(diff14, 34) + (1.3185 * STD(diff14, 34));
			diffNUZ.Name = "UZN";
			FormulaData diffNLZ = MA(diff14, 34) - (1.3185 * STD(diff14, 34));
			diffNLZ.Name = "LZN";
			FormulaData sigN = IF(diff14 > diffNUZ, 1, IF(diff14 < diffNLZ, -1, 0));
			sigN.Name = "SDSigN";

			// Four conditions per ratio. Con1 and Con2 split on the pivot 1 (at or above, versus
			// below). Con3 and Con4 split on direction against the previous bar (at or above it,
			// versus below it). Within each pair the two tests are complements for ordinary
			// numbers, so on such bars exactly one of Con1 and Con2 holds, and exactly one of Con3
			// and Con4.
			FormulaData con1A = diff1 >= 1;
			con1A.Name = "Con1A";
			FormulaData con2A = diff1 < 1;
			con2A.Name = "Con2A";
			FormulaData con3A = diff1 >= REF(diff1, 1);
			con3A.Name = "Con3A";
			FormulaData con4A = diff1 < REF(diff1, 1);
			con4A.Name = "Con4A";

			// Combines the two pairs into one code: 2 at or above 1 and not falling, 1 at or above
			// 1 and falling, -1 below 1 and not falling, -2 below 1 and falling. For example, 1.2
			// after 1.1 gives 2, 1.2 after 1.3 gives 1, 0.9 after 0.8 gives -1, and 0.9 after 1.0
			// gives -2. The trailing 0 is produced only on bars where none of the four pairings
			// holds.
			FormulaData conASig = IF(con1A & con3A, 2, IF(con1A & con4A, 1, IF(con2A & con3A, -1, IF(con2A & con4A, -2, 0))));
			conASig.Name = "ConASig";

			// Lagged copies of the code, two bars and one bar back, in the same R2 and R1 layout
			// used for the ratios. Codes 2, 1, -1 on three consecutive bars leave the last bar
			// with R2ConASig 2 and R1ConASig 1.
			FormulaData r2ConASig = REF(conASig, 2);
			r2ConASig.Name = "R2ConASig";
			FormulaData r1ConASig = REF(conASig, 1);
			r1ConASig.Name = "R1ConASig";

			// Blocks B through N repeat the conditions, the code and its lags for diff2 to diff14,
			// with the same pivot of 1 and the same one-bar comparison.
			FormulaData con1B = diff2 >= 1;
			con1B.Name = "Con1B";
			FormulaData con2B = diff2 < 1;
			con2B.Name = "Con2B";
			FormulaData con3B = diff2 >= REF(diff2, 1);
			con3B.Name = "Con3B";
			FormulaData con4B = diff2 < REF(diff2, 1);
			con4B.Name = "Con4B";

			FormulaData conBSig = IF(con1B & con3B, 2, IF(con1B & con4B, 1, IF(con2B & con3B, -1, IF(con2B & con4B, -2, 0))));
			conBSig.Name = "ConBSig";

			FormulaData r2ConBSig = REF(conBSig, 2);
			r2ConBSig.Name = "R2ConBSig";
			FormulaData r1ConBSig = REF(conBSig, 1);
			r1ConBSig.Name = "R1ConBSig";

			FormulaData con1C = diff3 >= 1;
			con1C.Name = "Con1C";
			FormulaData con2C = diff3 < 1;
			con2C.Name = "Con2C";
			FormulaData con3C = diff3 >= REF(diff3, 1);
			con3C.Name = "Con3C";
			FormulaData con4C = diff3 < REF(diff3, 1);
			con4C.Name = "Con4C";

			FormulaData conCSig = IF(con1C & con3C, 2, IF(con1C & con4C, 1, IF(con2C & con3C, -1, IF(con2C & con4C, -2, 0))));
			conCSig.Name = "ConCSig";

			FormulaData r2ConCSig = REF(conCSig, 2);
			r2ConCSig.Name = "R2ConCSig";
			FormulaData r1ConCSig = REF(conCSig, 1);
			r1ConCSig.Name = "R1ConCSig";

			FormulaData con1D = diff4 >= 1;
			con1D.Name = "Con1D";
			FormulaData con2D = diff4 < 1;
			con2D.Name = "Con2D";
			FormulaData con3D = diff4 >= REF(diff4, 1);
			con3D.Name = "Con3D";
			FormulaData con4D = diff4 < REF(diff4, 1);
			con4D.Name = "Con4D";

			FormulaData conDSig = IF(con1D & con3D, 2, IF(con1D & con4D, 1, IF(con2D & con3D, -1, IF(con2D & con4D, -2, 0))));
			conDSig.Name = "ConDSig";

			FormulaData r2ConDSig = REF(conDSig, 2);
			r2ConDSig.Name = "R2ConDSig";
			FormulaData r1ConDSig = REF(conDSig, 1);
			r1ConDSig.Name = "R1ConDSig";

			FormulaData con1E = diff5 >= 1;
			con1E.Name = "Con1E";
			FormulaData con2E = diff5 < 1;
			con2E.Name = "Con2E";
			FormulaData con3E = diff5 >= REF(diff5, 1);
			con3E.Name = "Con3E";
			FormulaData con4E = diff5 < REF(diff5, 1);
			con4E.Name = "Con4E";

			FormulaData conESig = IF(con1E & con3E, 2, IF(con1E & con4E, 1, IF(con2E & con3E, -1, IF(con2E & con4E, -2, 0))));
			conESig.Name = "ConESig";

			FormulaData r2ConESig = REF(conESig, 2);
			r2ConESig.Name = "R2ConESig";
			FormulaData r1ConESig = REF(conESig, 1);
			r1ConESig.Name = "R1ConESig";

			FormulaData con1F = diff6 >= 1;
			con1F.Name = "Con1F";
			FormulaData con2F = diff6 < 1;
			con2F.Name = "Con2F";
			FormulaData con3F = diff6 >= REF(diff6, 1);
			con3F.Name = "Con3F";
			FormulaData con4F = diff6 < REF(diff6, 1);
			con4F.Name = "Con4F";

			FormulaData conFSig = IF(con1F & con3F, 2, IF(con1F & con4F, 1, IF(con2F & con3F, -1, IF(con2F & con4F, -2, 0))));
			conFSig.Name = "ConFSig";

			FormulaData r2ConFSig = REF(conFSig, 2);
			r2ConFSig.Name = "R2ConFSig";
			FormulaData r1ConFSig = REF(conFSig, 1);
			r1ConFSig.Name = "R1ConFSig";

			FormulaData con1G = diff7 >= 1;
			con1G.Name = "Con1G";
			FormulaData con2G = diff7 < 1;
			con2G.Name = "Con2G";
			FormulaData con3G = diff7 >= REF(diff7, 1);
			con3G.Name = "Con3G";
			FormulaData con4G = diff7 < REF(diff7, 1);
			con4G.Name = "Con4G";

			FormulaData conGSig = IF(con1G & con3G, 2, IF(con1G & con4G, 1, IF(con2G & con3G, -1, IF(con2G & con4G, -2, 0))));
			conGSig.Name = "ConGSig";

			FormulaData r2ConGSig = REF(conGSig, 2);
			r2ConGSig.Name = "R2ConGSig";
			FormulaData r1ConGSig = REF(conGSig, 1);
			r1ConGSig.Name = "R1ConGSig";

			FormulaData con1H = diff8 >= 1;
			con1H.Name = "Con1H";
			FormulaData con2H = diff8 < 1;
			con2H.Name = "Con2H";
			FormulaData con3H = diff8 >= REF(diff8, 1);
			con3H.Name = "Con3H";
			FormulaData con4H = diff8 < REF(diff8, 1);
			con4H.Name = "Con4H";

			FormulaData conHSig = IF(con1H & con3H, 2, IF(con1H & con4H, 1, IF(con2H & con3H, -1, IF(con2H & con4H, -2, 0))));
			conHSig.Name = "ConHSig";

			FormulaData r2ConHSig = REF(conHSig, 2);
			r2ConHSig.Name = "R2ConHSig";
			FormulaData r1ConHSig = REF(conHSig, 1);
			r1ConHSig.Name = "R1ConHSig";

			FormulaData con1I = diff9 >= 1;
			con1I.Name = "Con1I";
			FormulaData con2I = diff9 < 1;
			con2I.Name = "Con2I";
			FormulaData con3I = diff9 >= REF(diff9, 1);
			con3I.Name = "Con3I";
			FormulaData con4I = diff9 < REF(diff9, 1);
			con4I.Name = "Con4I";

			FormulaData conISig = IF(con1I & con3I, 2, IF(con1I & con4I, 1, IF(con2I & con3I, -1, IF(con2I & con4I, -2, 0))));
			conISig.Name = "ConISig";

			FormulaData r2ConISig = REF(conISig, 2);
			r2ConISig.Name = "R2ConISig";
			FormulaData r1ConISig = REF(conISig, 1);
			r1ConISig.Name = "R1ConISig";

			FormulaData con1J = diff10 >= 1;
			con1J.Name = "Con1J";
			FormulaData con2J = diff10 < 1;
			con2J.Name = "Con2J";
			FormulaData con3J = diff10 >= REF(diff10, 1);
			con3J.Name = "Con3J";
			FormulaData con4J = diff10 < REF(diff10, 1);
			con4J.Name = "Con4J";

			FormulaData conJSig = IF(con1J & con3J, 2, IF(con1J & con4J, 1, IF(con2J & con3J, -1, IF(con2J & con4J, -2, 0))));
			conJSig.Name = "ConJSig";

			FormulaData r2ConJSig = REF(conJSig, 2);
			r2ConJSig.Name = "R2ConJSig";
			FormulaData r1ConJSig = REF(conJSig, 1);
			r1ConJSig.Name = "R1ConJSig";

			FormulaData con1K = diff11 >= 1;
			con1K.Name = "Con1K";
			FormulaData con2K = diff11 < 1;
			con2K.Name = "Con2K";
			FormulaData con3K = diff11 >= REF(diff11, 1);
			con3K.Name = "Con3K";
			FormulaData con4K = diff11 < REF(diff11, 1);
			con4K.Name = "Con4K";

			FormulaData conKSig = IF(con1K & con3K, 2, IF(con1K & con4K, 1, IF(con2K & con3K, -1, IF(con2K & con4K, -2, 0))));
			conKSig.Name = "ConKSig";

			FormulaData r2ConKSig = REF(conKSig, 2);
			r2ConKSig.Name = "R2ConKSig";
			FormulaData r1ConKSig = REF(conKSig, 1);
			r1ConKSig.Name = "R1ConKSig";

			FormulaData con1L = diff12 >= 1;
			con1L.Name = "Con1L";
			FormulaData con2L = diff12 < 1;
			con2L.Name = "Con2L";
			FormulaData con3L = diff12 >= REF(diff12, 1);
			con3L.Name = "Con3L";
			FormulaData con4L = diff12 < REF(diff12, 1);
			con4L.Name = "Con4L";

			FormulaData conLSig = IF(con1L & con3L, 2, IF(con1L & con4L, 1, IF(con2L & con3L, -1, IF(con2L & con4L, -2, 0))));
			conLSig.Name = "ConLSig";

			FormulaData r2ConLSig = REF(conLSig, 2);
			r2ConLSig.Name = "R2ConLSig";
			FormulaData r1ConLSig = REF(conLSig, 1);
			r1ConLSig.Name = "R1ConLSig";

			FormulaData con1M = diff13 >= 1;
			con1M.Name = "Con1M";
			FormulaData con2M = diff13 < 1;
			con2M.Name = "Con2M";
			FormulaData con3M = diff13 >= REF(diff13, 1);
			con3M.Name = "Con3M";
			FormulaData con4M = diff13 < REF(diff13, 1);
			con4M.Name = "Con4M";

			FormulaData conMSig = IF(con1M & con3M, 2, IF(con1M & con4M, 1, IF(con2M & con3M, -1, IF(con2M & con4M, -2, 0))));
			conMSig.Name = "ConMSig";

			FormulaData r2ConMSig = REF(conMSig, 2);
			r2ConMSig.Name = "R2ConMSig";
			FormulaData r1ConMSig = REF(conMSig, 1);
			r1ConMSig.Name = "R1ConMSig";

			FormulaData con1N = diff14 >= 1;
			con1N.Name = "Con1N";
			FormulaData con2N = diff14 < 1;
			con2N.Name = "Con2N";
			FormulaData con3N = diff14 >= REF(diff14, 1);
			con3N.Name = "Con3N";
			FormulaData con4N = diff14 < REF(diff14, 1);
			con4N.Name = "Con4N";

			// The code for the fourteenth ratio is held in ConNSig, and both lags below are taken
			// from that variable.
			FormulaData ConNSig = IF(con1N & con3N, 2, IF(con1N & con4N, 1, IF(con2N & con3N, -1, IF(con2N & con4N, -2, 0))));
			ConNSig.Name = "ConNSig";

			FormulaData r2ConNSig = REF(ConNSig, 2);
			r2ConNSig.Name = "R2ConNSig";
			FormulaData r1ConNSig = REF(ConNSig, 1);
			r1ConNSig.Name = "R1ConNSig";

			// Returns 210 series in three groups. First, five per ratio: the ratio, its two lags
			// and its two crossings. Second, three per ratio: the upper edge, the lower edge and
			// the band signal. Third, seven per ratio: the four conditions, the code and its two
			// lags. The RSI series themselves are not in this array, so any series meant to be
			// returned has to be listed here.
			return new FormulaPackage(new FormulaData[]
			{
				diff1, r2Diff1, r1Diff1, daLong, daShort,
				diff2, r2Diff2, r1Diff2, dbLong, dbShort,
				diff3, r2Diff3, r1Diff3, dcLong, dcShort,
				diff4, r2Diff4, r1Diff4, dDLong, dDShort,
				diff5, r2Diff5, r1Diff5, dEDLong, dEDShort,
				diff6, r2Diff6, r1Diff6, dFLong, dFShort,
				diff7, r2Diff7, r1Diff7, dGLong, dGShort,
				diff8, r2Diff8, r1Diff8, dHLong, dHShort,
				diff9, r2Diff9, r1Diff9, dILong, dIShort,
				diff10, r2Diff10, r1Diff10, dJLong, dJShort,
				diff11, r2Diff11, r1Diff11, dKLong, dKShort,
				diff12, r2Diff12, r1Diff12, dLLong, dLShort,
				diff13, r2Diff13, r1Diff13, dMLong, dMShort,
				diff14, r2Diff14, r1Diff14, dNLong, dNShort,
				diffAUZ, diffALZ, sigA, 
				diffBUZ, diffBLZ, sigB,
				diffCUZ, diffCLZ, sigC,
				diffDUZ, diffDLZ, sigD,
				diffEUZ, diffELZ, sigE,
				diffFUZ, diffFLZ, sigF,
				diffGUZ, diffGLZ, sigG,
				diffHUZ, diffHLZ, sigH,
				diffIUZ, diffILZ, sigI,
				diffJUZ, diffJLZ, sigJ,
				diffKUZ, diffKLZ, sigK,
				diffLUZ, diffLLZ, sigL,
				diffMUZ, diffMLZ, sigM,
				diffNUZ, diffNLZ, sigN,

				con1A, con2A, con3A, con4A, conASig, r2ConASig, r1ConASig,
				con1B, con2B, con3B, con4B, conBSig, r2ConBSig, r1ConBSig,
				con1C, con2C, con3C, con4C, conCSig, r2ConCSig, r1ConCSig,
				con1D, con2D, con3D, con4D, conDSig, r2ConDSig, r1ConDSig,
				con1E, con2E, con3E, con4E, conESig, r2ConESig, r1ConESig,
				con1F, con2F, con3F, con4F, conFSig, r2ConFSig, r1ConFSig,
				con1G, con2G, con3G, con4G, conGSig, r2ConGSig, r1ConGSig,
				con1H, con2H, con3H, con4H, conHSig, r2ConHSig, r1ConHSig,
				con1I, con2I, con3I, con4I, conISig, r2ConISig, r1ConISig,
				con1J, con2J, con3J, con4J, conJSig, r2ConJSig, r1ConJSig,
				con1K, con2K, con3K, con4K, conKSig, r2ConKSig, r1ConKSig,
				con1L, con2L, con3L, con4L, conLSig, r2ConLSig, r1ConLSig,
				con1M, con2M, con3M, con4M, conMSig, r2ConMSig, r1ConMSig,
				con1N, con2N, con3N, con4N, ConNSig, r2ConNSig, r1ConNSig,
			}, "");
		}

        /// <summary>
        /// Fixed display name returned for this formula whatever the parameter values.
        /// </summary>
        public override string LongName
        {
            get  { return "Template"; }
        }

        /// <summary>
        /// Returns an empty description in every case.
        /// </summary>
        public override string Description
        {
            get { return "";  }
        }
	}
}
