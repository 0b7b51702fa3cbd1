/*
 * Builds a chart overlay from one data provider in a single Run call. Run reads the bars and
 * derives several things from them: bands around a lagged typical-price average, Tenkan, Kijun and
 * Senkou lines with filled regions between them, a two-bar pivot channel, and a six-state code
 * comparing the close with its 20- and 50-bar averages. These intermediate series feed 46 AA
 * series. Each AA series copies the bar series only where the DALDARA mode, its state test and the
 * close direction all hold. Within one mode the AA conditions exclude each other, so at most one
 * AA series is non-NaN on any bar.
 */
namespace VALLATRO.HK
{
	using JalveVel.Edge.Scripting;
	using JalveVel.Edge.Scripting.DataProvider;
	using JalveVel.Edge;
	using Series = JalveVel.Edge.Scripting.FormulaData;
	using SFB = JalveVel.Edge.Scripting.FormulaBase;
	/// <summary>
	/// The indicator combines standard-deviation bands, an Ichimoku-style cloud and a short pivot
	/// channel, and recolours price bars by one of five rules chosen through DALDARA.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_TADP_C_20_50_w_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Registers the seven settings that Run reads through the public fields below. Pz1 and Pz2
		/// scale the inner and outer bands.
		/// </summary>
		public DALDARA_HK_TADP_C_20_50_w_IC_BB60_PL_Dots() : base()
		{
			// Each parameter takes a name, default, minimum and maximum. DALDARA from 0 to 5 means a
			// value of 0 switches all bar colouring off, since every AA series requires DALDARA
			// between 1 and 5.
			this.AddParam("BBN", "60", "10", "100", "", FormulaParamType.Simple);
			this.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.Simple);
			this.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Simple);
			this.AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Simple);
			this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Simple);
			// Run only tests whether this equals 0, so any nonzero value shows the Chikou line.
			this.AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Simple);
			this.AddParam("DALDARA", "1", "0", "5", "", FormulaParamType.Simple);
		}

		/// <summary>
		/// Window length both for MID's average and for the STDP of CLOSE behind all four band
		/// lines.
		/// </summary>
		public double BBN;

		/// <summary>
		/// Multiplier on the STDP term for the inner bands HL and LL.
		/// </summary>
		public double PZ1;

		/// <summary>
		/// Multiplier on the STDP term for the outer bands HL2 and LL2.
		/// </summary>
		public double PZ2;

		/// <summary>
		/// Lookback for Tenkan's midpoint of the highest high and lowest low.
		/// </summary>
		public double TENKANPERIOD;

		/// <summary>
		/// Sets Kijun's lookback, the forward shift of Chikou, the backward shift of both Senkou
		/// lines, and half of SenkouB's window.
		/// </summary>
		public double KIJUNPERIOD;

		public double CHIKOU_PLT;

		/// <summary>
		/// Compared exactly with 1.0 through 5.0, so a fractional value or 0 matches no AA series.
		/// </summary>
		public double DALDARA;

		public override FormulaPackage Run(IDataProvider DP)
		{
			// H, L, C, CLOSE and STOCK below are read through the base class, so the provider is
			// assigned before any series is built.
			base.DataProvider = DP;
			Series MID;
			// BBN-bar average of the typical price (H+L+C)/3, shifted back one bar so each bar
			// shows the average that ended at the previous bar.
			MID = SFB.REF(SFB.MA((H + L + C) / 3.0, BBN), 1.0);
			MID.Name = "MID";

			MID.SetAttrs("Width3,ColorBlue");

			Series HL;
			// Example with PZ1 = 1 and PZ2 = 2: if MID is 100 and the STDP of CLOSE is 2, then HL
			// = 102, LL = 98, HL2 = 104 and LL2 = 96.
			HL = MID + PZ1 * SFB.STDP(CLOSE, BBN);
			HL.Name = "HL";

			HL.SetAttrs("Width2,ColorBlack");

			Series LL;
			LL = MID - PZ1 * SFB.STDP(CLOSE, BBN);
			LL.Name = "LL";

			LL.SetAttrs("Width2,ColorBlack");

			Series HL2;
			HL2 = MID + PZ2 * SFB.STDP(CLOSE, BBN);
			HL2.Name = "HL2";

			HL2.SetAttrs("Width2,ColorBlack");

			Series LL2;
			LL2 = MID - PZ2 * SFB.STDP(CLOSE, BBN);
			LL2.Name = "LL2";

			LL2.SetAttrs("Width2,ColorBlack");

			// Turns off the text for each band line; the same call is repeated below for the
			// Ichimoku, pivot and AA series.
			SETTEXTVISIBLE(MID, false);

			SETTEXTVISIBLE(HL, false);

			SETTEXTVISIBLE(LL, false);

			SETTEXTVISIBLE(HL2, false);

			SETTEXTVISIBLE(LL2, false);

			Series Tenkan;
			// Midpoint of the range over TENKANPERIOD bars: a highest high of 110 and a lowest low
			// of 90 give 100. Kijun is built the same way over KIJUNPERIOD.
			Tenkan = (SFB.HHV(H, TENKANPERIOD) + SFB.LLV(L, TENKANPERIOD)) / 2.0;
			Tenkan.Name = "Tenkan";

			Tenkan.SetAttrs("ColorCyan");

			Series Kijun;
			Kijun = (SFB.HHV(H, KIJUNPERIOD) + SFB.LLV(L, KIJUNPERIOD)) / 2.0;
			Kijun.Name = "Kijun";

			Kijun.SetAttrs("ColorMagenta");

			Series Chikou;
			// The test is a plain double comparison, so the whole series is either NaN or the
			// close read KIJUNPERIOD bars ahead (negative REF offset). This draws each close
			// KIJUNPERIOD bars back.
			Chikou = SFB.IF(CHIKOU_PLT == 0.0, double.NaN, SFB.REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";

			Chikou.SetAttrs("ColorBlack");

			Series MnTK;
			// Lower and upper of Tenkan and Kijun on each bar; CloudA, CloudB and mode 5 compare
			// against this pair.
			MnTK = SFB.MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";

			Series MxTK;
			MxTK = SFB.MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";

			Series BLTK;
			BLTK = Tenkan>=Kijun;
			BLTK.Name = "BLTK";

			Series BRTK;
			BRTK = Tenkan<Kijun;
			BRTK.Name = "BRTK";

			Series SenkouA;
			// A positive REF offset looks back, so with the default 26 the value drawn at bar t is
			// the Tenkan/Kijun average from bar t−26.
			SenkouA = SFB.REF((Tenkan + Kijun) / 2.0, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";

			SenkouA.SetAttrs("colorBlue");

			Series SenkouB;
			// Uses a window of twice KIJUNPERIOD (52 with defaults) and is shifted by the same
			// KIJUNPERIOD as SenkouA.
			SenkouB = SFB.REF((SFB.HHV(H, 2.0 * KIJUNPERIOD) + SFB.LLV(L, 2.0 * KIJUNPERIOD)) / 2.0, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";

			SenkouB.SetAttrs("Colorred");

			Series MnSAB;
			// Lower and upper of the two Senkou lines; CloudA and CloudB use them as the edges of
			// the Senkou band.
			MnSAB = SFB.MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";

			Series MxSAB;
			MxSAB = SFB.MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";

			Series BLSAB;
			BLSAB = SenkouA>=SenkouB;
			BLSAB.Name = "BLSAB";

			Series BRSAB;
			BRSAB = SenkouA<SenkouB;
			BRSAB.Name = "BRSAB";

			Series CloudA;
			// Fills only where both Tenkan and Kijun lie above both Senkou lines. Example: Tenkan
			// 105, Kijun 103, SenkouA 100, SenkouB 98 give MnTK 103 > MxSAB 100, so the region
			// from 100 to 103 is filled.
			CloudA = FILLRGN(MnTK>MxSAB, MnTK, MxSAB);
			CloudA.SetAttrs("Brush#307FFF00");

			Series CloudB;
			// Mirror of CloudA: fills only where both Tenkan and Kijun lie below both Senkou
			// lines, between MxTK and MnSAB.
			CloudB = FILLRGN(MxTK<MnSAB, MxTK, MnSAB);
			CloudB.SetAttrs("Brush#30F4A460");

			Series CloudC;
			// CloudC and CloudD shade between the Senkou lines, chosen by which line is higher.
			// Bars where the two lines are equal get neither fill.
			CloudC = FILLRGN(SenkouA>SenkouB, SenkouA, SenkouB);
			CloudC.SetAttrs("Brush#300000FF");

			Series CloudD;
			CloudD = FILLRGN(SenkouB>SenkouA, SenkouA, SenkouB);
			CloudD.SetAttrs("Brush#30FF0000");

			Series CloudE;
			// CloudE and CloudF do the same for Tenkan and Kijun, chosen by which of the two is
			// higher.
			CloudE = FILLRGN(Tenkan>Kijun, Tenkan, Kijun);
			CloudE.SetAttrs("Brush#3500FFFF");

			Series CloudF;
			CloudF = FILLRGN(Kijun>Tenkan, Tenkan, Kijun);
			CloudF.SetAttrs("Brush#30FF00FF");

			SETTEXTVISIBLE(Tenkan, false);

			SETTEXTVISIBLE(Kijun, false);

			SETTEXTVISIBLE(Chikou, false);

			SETTEXTVISIBLE(SenkouA, false);

			SETTEXTVISIBLE(SenkouB, false);

			Series DD;
			// 3-bar typical-price average shifted one bar. DD1 shifts it one bar further, so the
			// pair compares the last two completed averages.
			DD = SFB.REF(SFB.MA((H + L + C) / 3.0, 3.0), 1.0);
			DD.Name = "DD";

			DD.SetAttrs("Width2,ColorDarkGreen");

			Series DD1;
			DD1 = SFB.REF(DD, 1.0);
			DD1.Name = "DD1";

			DD1.SetAttrs("Width2,ColorDarkGreen");

			Series WD;
			// 15-bar typical-price average shifted one bar. It is only drawn and feeds no
			// condition.
			WD = SFB.REF(SFB.MA((H + L + C) / 3.0, 15.0), 1.0);
			WD.Name = "WD";

			WD.SetAttrs("Width3,ColorRed");

			Series PLmx;
			// PLmx and PLmn form the pivot channel used by Con1 and mode 4. DD 101 and DD1 99 give
			// PLmx 101 and PLmn 99.
			PLmx = SFB.MAX(DD, DD1);
			PLmx.Name = "PLmx";

			Series PLmn;
			PLmn = SFB.MIN(DD, DD1);
			PLmn.Name = "PLmn";

			SETTEXTVISIBLE(DD, false);

			SETTEXTVISIBLE(DD1, false);

			SETTEXTVISIBLE(WD, false);

			Series BLDD;
			// Shades between DD and DD1 in one brush while DD is rising (BLDD) and in the other
			// while it is falling (BRDD).
			BLDD = FILLRGN(DD>DD1, DD, DD1);
			BLDD.SetAttrs("Brush#5000FF00");

			Series BRDD;
			BRDD = FILLRGN(DD<DD1, DD, DD1);
			BRDD.SetAttrs("Brush#80008000");

			Series ML1;
			// 20- and 50-bar averages of the close; the six state series below compare the close
			// against them.
			ML1 = SFB.MA(CLOSE, 20.0);
			ML1.Name = "ML1";

			Series ML2;
			ML2 = SFB.MA(CLOSE, 50.0);
			ML2.Name = "ML2";

			Series RecP;
			// The six state tests split every strict ordering of ML1, ML2 and CLOSE. With ML1 <
			// ML2, a close below ML1 is Bear (−3), a close between them is Rec (1) and a close
			// above ML2 is Acum (2). With ML1 > ML2, a close above ML1 is Bull (3), between them
			// is Warn (−1) and below ML2 is Disp (−2).
			RecP = SFB.IF(ML1<ML2 & CLOSE<ML2 & CLOSE>ML1, 1.0, 0.0);
			RecP.Name = "RecP";

			RecP.SetAttrs("ColorLightGreen");

			Series WarnP;
			WarnP = SFB.IF(ML1>ML2 & CLOSE>ML2 & CLOSE<ML1, (-1.0), 0.0);
			WarnP.Name = "WarnP";

			WarnP.SetAttrs("ColorOrange");

			Series AcumP;
			AcumP = SFB.IF(ML1<ML2 & CLOSE>ML2 & CLOSE>ML1, 2.0, 0.0);
			AcumP.Name = "AcumP";

			AcumP.SetAttrs("ColorGreen");

			Series DispP;
			DispP = SFB.IF(ML1>ML2 & CLOSE<ML2 & CLOSE<ML1, (-2.0), 0.0);
			DispP.Name = "DispP";

			DispP.SetAttrs("ColorRed");

			Series BullP;
			BullP = SFB.IF(ML1>ML2 & CLOSE>ML2 & CLOSE>ML1, 3.0, 0.0);
			BullP.Name = "BullP";

			BullP.SetAttrs("ColorDarkGreen");

			Series BearP;
			BearP = SFB.IF(ML1<ML2 & CLOSE<ML2 & CLOSE<ML1, (-3.0), 0.0);
			BearP.Name = "BearP";

			BearP.SetAttrs("ColorDarkRed");

			Series Total;
			// At most one state is nonzero, so Total equals that state's code. When ML1 equals
			// ML2, or the close equals either average, no state holds and Total is 0.
			Total = RecP + WarnP + AcumP + DispP + BullP + BearP;
			Total.Name = "Total";

			Total.SetAttrs("Width2,ColorBlack");

			Series Con1;
			// With PLmx 101 and PLmn 99, a close of 101 gives 1, a close of 98.5 gives −1, and a
			// close of exactly 99 gives 0.
			Con1 = SFB.IF(CLOSE>=PLmx, 1.0, SFB.IF(CLOSE<PLmn, (-1.0), 0.0));
			Con1.Name = "Con1";

			Series Con2;
			// Sign of Total: 1 for Rec, Acum or Bull, −1 for Warn, Disp or Bear, and 0 on ties.
			Con2 = SFB.IF(Total>0.0, 1.0, SFB.IF(Total<0.0, (-1.0), 0.0));
			Con2.Name = "Con2";

			Series Closeup;
			// Closeup and CloseDn are complements, so an unchanged close counts as up.
			Closeup = CLOSE>=SFB.REF(CLOSE, 1.0);
			Closeup.Name = "Closeup";

			Series CloseDn;
			CloseDn = CLOSE<SFB.REF(CLOSE, 1.0);
			CloseDn.Name = "CloseDn";

			Series AA1;
			// DALDARA selects which rule colours the bars, and each AA series draws STOCK only where
			// its mode and state match, with NaN elsewhere. Up-closes get a white brush (hollow)
			// and down-closes are filled with the rule's colour. In mode 1 a Total of exactly 0
			// counts as bullish.
			AA1 = SFB.IF(DALDARA == 1.0 & Total>=0.0 & Closeup, STOCK, double.NaN);
			AA1.Name = "AA1";

			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			Series AA2;
			AA2 = SFB.IF(DALDARA == 1.0 & Total>=0.0 & CloseDn, STOCK, double.NaN);
			AA2.Name = "AA2";

			AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			Series AA3;
			AA3 = SFB.IF(DALDARA == 1.0 & Total<0.0 & Closeup, STOCK, double.NaN);
			AA3.Name = "AA3";

			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			Series AA4;
			AA4 = SFB.IF(DALDARA == 1.0 & Total<0.0 & CloseDn, STOCK, double.NaN);
			AA4.Name = "AA4";

			AA4.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			Series AA5;
			// Mode 2 gives each of the six states its own colour. Bars whose Total is 0 match none
			// of AA5 through AA16.
			AA5 = SFB.IF(DALDARA == 2.0 & RecP == 1.0 & Closeup, STOCK, double.NaN);
			AA5.Name = "AA5";

			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");

			Series AA6;
			AA6 = SFB.IF(DALDARA == 2.0 & RecP == 1.0 & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";

			AA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");

			Series AA7;
			AA7 = SFB.IF(DALDARA == 2.0 & WarnP == -1.0 & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";

			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");

			Series AA8;
			AA8 = SFB.IF(DALDARA == 2.0 & WarnP == -1.0 & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";

			AA8.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");

			Series AA9;
			AA9 = SFB.IF(DALDARA == 2.0 & AcumP == 2.0 & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";

			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");

			Series AA10;
			AA10 = SFB.IF(DALDARA == 2.0 & AcumP == 2.0 & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";

			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");

			Series AA11;
			AA11 = SFB.IF(DALDARA == 2.0 & DispP == -2.0 & Closeup, STOCK, double.NaN);
			AA11.Name = "AA11";

			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			Series AA12;
			AA12 = SFB.IF(DALDARA == 2.0 & DispP == -2.0 & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";

			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			Series AA13;
			AA13 = SFB.IF(DALDARA == 2.0 & BullP == 3.0 & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";

			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");

			Series AA14;
			AA14 = SFB.IF(DALDARA == 2.0 & BullP == 3.0 & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";

			AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");

			Series AA15;
			AA15 = SFB.IF(DALDARA == 2.0 & BearP == -3.0 & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";

			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			Series AA16;
			AA16 = SFB.IF(DALDARA == 2.0 & BearP == -3.0 & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";

			AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			Series AA17;
			// Mode 3 covers all nine Con1/Con2 pairs. When both are −1 or both are 1 the bar gets
			// a dark colour. When one is 0 and the other is ±1 it gets plain red or blue in that
			// direction. Opposite signs, or both 0, give gold.
			AA17 = SFB.IF(DALDARA == 3.0 & Con1 == -1.0 & Con2 == -1.0 & Closeup, STOCK, double.NaN);
			AA17.Name = "AA17";

			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			Series AA18;
			AA18 = SFB.IF(DALDARA == 3.0 & Con1 == -1.0 & Con2 == -1.0 & CloseDn, STOCK, double.NaN);
			AA18.Name = "AA18";

			AA18.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			Series AA19;
			AA19 = SFB.IF(DALDARA == 3.0 & Con1 == 1.0 & Con2 == 1.0 & Closeup, STOCK, double.NaN);
			AA19.Name = "AA19";

			AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkBlue");

			Series AA20;
			AA20 = SFB.IF(DALDARA == 3.0 & Con1 == 1.0 & Con2 == 1.0 & CloseDn, STOCK, double.NaN);
			AA20.Name = "AA20";

			AA20.SetAttrs("width2,MONOSTOCK,BRUSHDarkBlue,COLORDarkBlue");

			Series AA21;
			AA21 = SFB.IF(DALDARA == 3.0 & Con1 == -1.0 & Con2 == 0.0 & Closeup, STOCK, double.NaN);
			AA21.Name = "AA21";

			AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			Series AA22;
			AA22 = SFB.IF(DALDARA == 3.0 & Con1 == -1.0 & Con2 == 0.0 & CloseDn, STOCK, double.NaN);
			AA22.Name = "AA22";

			AA22.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			Series AA23;
			AA23 = SFB.IF(DALDARA == 3.0 & Con1 == 0.0 & Con2 == -1.0 & Closeup, STOCK, double.NaN);
			AA23.Name = "AA23";

			AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			Series AA24;
			AA24 = SFB.IF(DALDARA == 3.0 & Con1 == 0.0 & Con2 == -1.0 & CloseDn, STOCK, double.NaN);
			AA24.Name = "AA24";

			AA24.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			Series AA25;
			AA25 = SFB.IF(DALDARA == 3.0 & Con1 == 1.0 & Con2 == 0.0 & Closeup, STOCK, double.NaN);
			AA25.Name = "AA25";

			AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			Series AA26;
			AA26 = SFB.IF(DALDARA == 3.0 & Con1 == 1.0 & Con2 == 0.0 & CloseDn, STOCK, double.NaN);
			AA26.Name = "AA26";

			AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			Series AA27;
			AA27 = SFB.IF(DALDARA == 3.0 & Con1 == 0.0 & Con2 == 1.0 & Closeup, STOCK, double.NaN);
			AA27.Name = "AA27";

			AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			Series AA28;
			AA28 = SFB.IF(DALDARA == 3.0 & Con1 == 0.0 & Con2 == 1.0 & CloseDn, STOCK, double.NaN);
			AA28.Name = "AA28";

			AA28.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			Series AA29;
			AA29 = SFB.IF(DALDARA == 3.0 & Con1 == 1.0 & Con2 == (-1.0) & Closeup, STOCK, double.NaN);
			AA29.Name = "AA29";

			AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			Series AA30;
			AA30 = SFB.IF(DALDARA == 3.0 & Con1 == 1.0 & Con2 == (-1.0) & CloseDn, STOCK, double.NaN);
			AA30.Name = "AA30";

			AA30.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			Series AA31;
			AA31 = SFB.IF(DALDARA == 3.0 & Con1 == 0.0 & Con2 == 0.0 & Closeup, STOCK, double.NaN);
			AA31.Name = "AA31";

			AA31.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			Series AA32;
			AA32 = SFB.IF(DALDARA == 3.0 & Con1 == 0.0 & Con2 == 0.0 & CloseDn, STOCK, double.NaN);
			AA32.Name = "AA32";

			AA32.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			Series AA33;
			AA33 = SFB.IF(DALDARA == 3.0 & Con1 == -1.0 & Con2 == 1.0 & Closeup, STOCK, double.NaN);
			AA33.Name = "AA33";

			AA33.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			Series AA34;
			AA34 = SFB.IF(DALDARA == 3.0 & Con1 == -1.0 & Con2 == 1.0 & CloseDn, STOCK, double.NaN);
			AA34.Name = "AA34";

			AA34.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			Series AA35;
			// Mode 4 ranks the close against the pivot channel: below PLmn is red, at or above
			// PLmx is blue, strictly inside is gold. A close exactly at PLmn while PLmn is below
			// PLmx matches none of the three.
			AA35 = SFB.IF(DALDARA == 4.0 & CLOSE<PLmn & Closeup, STOCK, double.NaN);
			AA35.Name = "AA35";

			AA35.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			Series AA36;
			AA36 = SFB.IF(DALDARA == 4.0 & CLOSE<PLmn & CloseDn, STOCK, double.NaN);
			AA36.Name = "AA36";

			AA36.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			Series AA37;
			AA37 = SFB.IF(DALDARA == 4.0 & CLOSE>=PLmx & Closeup, STOCK, double.NaN);
			AA37.Name = "AA37";

			AA37.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			Series AA38;
			AA38 = SFB.IF(DALDARA == 4.0 & CLOSE>=PLmx & CloseDn, STOCK, double.NaN);
			AA38.Name = "AA38";

			AA38.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			Series AA39;
			AA39 = SFB.IF(DALDARA == 4.0 & CLOSE>PLmn & CLOSE<PLmx & Closeup, STOCK, double.NaN);
			AA39.Name = "AA39";

			AA39.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			Series AA40;
			AA40 = SFB.IF(DALDARA == 4.0 & CLOSE>PLmn & CLOSE<PLmx & CloseDn, STOCK, double.NaN);
			AA40.Name = "AA40";

			AA40.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			Series AA41;
			// Mode 5 repeats mode 4's rule with MnTK and MxTK in place of the pivot channel. A
			// close exactly at MnTK while MnTK is below MxTK matches none.
			AA41 = SFB.IF(DALDARA == 5.0 & CLOSE<MnTK & Closeup, STOCK, double.NaN);
			AA41.Name = "AA41";

			AA41.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			Series AA42;
			AA42 = SFB.IF(DALDARA == 5.0 & CLOSE<MnTK & CloseDn, STOCK, double.NaN);
			AA42.Name = "AA42";

			AA42.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			Series AA43;
			AA43 = SFB.IF(DALDARA == 5.0 & CLOSE>=MxTK & Closeup, STOCK, double.NaN);
			AA43.Name = "AA43";

			AA43.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			Series AA44;
			AA44 = SFB.IF(DALDARA == 5.0 & CLOSE>=MxTK & CloseDn, STOCK, double.NaN);
			AA44.Name = "AA44";

			AA44.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			Series AA45;
			AA45 = SFB.IF(DALDARA == 5.0 & CLOSE>MnTK & CLOSE<MxTK & Closeup, STOCK, double.NaN);
			AA45.Name = "AA45";

			AA45.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			Series AA46;
			AA46 = SFB.IF(DALDARA == 5.0 & CLOSE>MnTK & CLOSE<MxTK & CloseDn, STOCK, double.NaN);
			AA46.Name = "AA46";

			AA46.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Turns off the text for every AA series, matching the earlier lines.
			SETTEXTVISIBLE(AA1, false);

			SETTEXTVISIBLE(AA2, false);

			SETTEXTVISIBLE(AA3, false);

			SETTEXTVISIBLE(AA4, false);

			SETTEXTVISIBLE(AA5, false);

			SETTEXTVISIBLE(AA6, false);

			SETTEXTVISIBLE(AA7, false);

			SETTEXTVISIBLE(AA8, false);

			SETTEXTVISIBLE(AA9, false);

			SETTEXTVISIBLE(AA10, false);

			SETTEXTVISIBLE(AA11, false);

			SETTEXTVISIBLE(AA12, false);

			SETTEXTVISIBLE(AA13, false);

			SETTEXTVISIBLE(AA14, false);

			SETTEXTVISIBLE(AA15, false);

			SETTEXTVISIBLE(AA16, false);

			SETTEXTVISIBLE(AA17, false);

			SETTEXTVISIBLE(AA18, false);

			SETTEXTVISIBLE(AA19, false);

			SETTEXTVISIBLE(AA20, false);

			SETTEXTVISIBLE(AA21, false);

			SETTEXTVISIBLE(AA22, false);

			SETTEXTVISIBLE(AA23, false);

			SETTEXTVISIBLE(AA24, false);

			SETTEXTVISIBLE(AA25, false);

			SETTEXTVISIBLE(AA26, false);

			SETTEXTVISIBLE(AA27, false);

			SETTEXTVISIBLE(AA28, false);

			SETTEXTVISIBLE(AA29, false);

			SETTEXTVISIBLE(AA30, false);

			SETTEXTVISIBLE(AA31, false);

			SETTEXTVISIBLE(AA32, false);

			SETTEXTVISIBLE(AA33, false);

			SETTEXTVISIBLE(AA34, false);

			SETTEXTVISIBLE(AA35, false);

			SETTEXTVISIBLE(AA36, false);

			SETTEXTVISIBLE(AA37, false);

			SETTEXTVISIBLE(AA38, false);

			SETTEXTVISIBLE(AA39, false);

			SETTEXTVISIBLE(AA40, false);

			SETTEXTVISIBLE(AA41, false);

			SETTEXTVISIBLE(AA42, false);

			SETTEXTVISIBLE(AA43, false);

			SETTEXTVISIBLE(AA44, false);

			SETTEXTVISIBLE(AA45, false);

			SETTEXTVISIBLE(AA46, false);

			// Only these series are returned. PLmx, the six states, Total, Con1, Con2, Closeup and
			// CloseDn serve only as inputs to the returned series and are not in the package.
			return new FormulaPackage(new Series[] { MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, CloudA, CloudB, CloudC, CloudD, CloudE, CloudF, DD, DD1, WD, BLDD, BRDD, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26, AA27, AA28, AA29, AA30, AA31, AA32, AA33, AA34, AA35, AA36, AA37, AA38, AA39, AA40, AA41, AA42, AA43, AA44, AA45, AA46 }, "");
		}

		/// <summary>
		/// Fixed display name, independent of any parameter.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
			}
		}

		/// <summary>
		/// Returns fixed text. Run does not read it, and it computes its price inputs from H, L, C
		/// and CLOSE directly.
		/// </summary>
		public override string Description
		{
			get
			{
				return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";
			}
		}
	}
}
