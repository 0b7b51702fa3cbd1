/*
 * Draws a price overlay and colours the bars according to a selectable rule. It builds bands
 * around a lagged mean of the typical price, Ichimoku lines with shaded clouds, and a short pivot
 * band. It also computes twenty money-flow signs, each the average of AD over 4, 8, …, 80 bars
 * divided by the average volume over the same span. The constructor registers the parameters. Run
 * reads them from the same-named fields, builds every series from the bars of the given provider,
 * and returns the drawable ones in one FormulaPackage. DALDARA decides which of the sixteen colour
 * series AA1 to AA16 can hold bars; all the others stay NaN.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK 
{
	/// <summary>
	/// Lists this formula under the "HK" category.
	/// </summary>
	[JalveVel.Edge.UserCategory("HK")]
	public class DALDARA_HK_OB20_Chaikin_Money_Flow_4_Thru_80_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Inputs that Run reads. BBN, TENKANPERIOD and KIJUNPERIOD are bar counts, P1 and P2 are
		/// band multipliers, CHIKOU_PLT switches the lagging line on or off, and DALDARA picks the
		/// colouring rule.
		/// </summary>
		public  double BBN;
		public  double P1;
		public  double P2;
		public  double TENKANPERIOD;
		public  double KIJUNPERIOD;
		public  double CHIKOU_PLT;
		public  double DALDARA;

		/// <summary>
		/// Each AddParam gives a name, a default, a lower bound and an upper bound, so BBN defaults
		/// to 60 within 10 to 100.
		/// </summary>
		public DALDARA_HK_OB20_Chaikin_Money_Flow_4_Thru_80_IC_BB60_PL_Dots()
		{		
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.REGULAR);
			// The inner bands use the P1 multiplier (default 1) and the outer bands use P2
			// (default 2), so the default ranges keep the outer pair wider.
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.REGULAR);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.REGULAR);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.REGULAR);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.REGULAR);
			// 0 hides the Chikou line and any other value draws it.
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.REGULAR);
			// DALDARA defaults to 2, which colours by the 4-bar reading A1. The range 0 to 23 covers
			// every mode tested in Run.
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.REGULAR);
		}

		/// <summary>
		/// Builds every series from DP and returns the plotted ones. The provider is stored first,
		/// because H, L, C, VOL and STOCK below are all drawn from its bars.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{					
			DataProvider = DP;

			// Typical price averaged over BBN bars and shifted back one bar, so the current bar
			// takes no part in its own centre line. A bar with H 12, L 8, C 10 contributes 10.
			FormulaData MID =  REF(MA((H + L + C) / 3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");

			// The band width uses the population standard deviation of the close over BBN bars
			// without the one-bar shift. With MID 100, deviation 2 and P1 1, HL is 102 and LL is
			// 98; with P2 2 the outer pair is 104 and 96.
			FormulaData HL =  MID + (FormulaData)P1 * STDP(CLOSE, BBN);
			HL.Name = "HL";
			HL.SetAttrs("Width2,ColorBlack");


			FormulaData LL =  MID - (FormulaData)P1 * STDP(CLOSE, BBN);
			LL.Name = "LL";
			LL.SetAttrs("Width2,ColorBlack");


			FormulaData HL2 =  MID + (FormulaData)P2 * STDP(CLOSE, BBN);
			HL2.Name = "HL2";
			HL2.SetAttrs("Width2,ColorBlack");

			FormulaData LL2 =  MID - (FormulaData)P2 * STDP(CLOSE, BBN);
			LL2.Name = "LL2";
			LL2.SetAttrs("Width2,ColorBlack");

			// The five band lines are drawn but their values are kept out of the text display.
			SETTEXTVISIBLE(MID, false);
			SETTEXTVISIBLE(HL, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HL2, false);
			SETTEXTVISIBLE(LL2, false);



		//Ichimoku Cloud

			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			
			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			
				// A negative shift takes the close KIJUNPERIOD bars later, and NaN replaces the
				// whole line when CHIKOU_PLT is 0.
				FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");

	
			// The lower and upper of Tenkan and Kijun are the edges used by the g and z fills and
			// by DALDARA 23.
			FormulaData MnTK = MIN(Tenkan,Kijun);
			MnTK.Name = "MnTK";

			FormulaData MxTK = MAX(Tenkan,Kijun);
			MxTK.Name = "MxTK";

			FormulaData BLTK = Tenkan >= Kijun;
			BLTK.Name = "BLTK";

			FormulaData BRTK = Tenkan < Kijun;
			BRTK.Name = "BRTK";


			// The mean of Tenkan and Kijun as it stood KIJUNPERIOD bars ago. With the default of
			// 26, bar 100 shows the value from bar 74.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");

			// Midpoint over twice KIJUNPERIOD (52 bars by default), also read KIJUNPERIOD bars
			// back.
			FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L,	2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");

			FormulaData MnSAB = MIN(SenkouA,SenkouB);
			MnSAB.Name = "MnSAB";

			FormulaData MxSAB = MAX(SenkouA,SenkouB);
			MxSAB.Name = "MxSAB";

			FormulaData BLSAB = SenkouA >= SenkouB;
			BLSAB.Name = "BLSAB";

			FormulaData BRSAB = SenkouA < SenkouB;
			BRSAB.Name = "BRSAB";

			// Shades between the Tenkan/Kijun pair and the cloud only where the lower of the pair
			// lies above the top of the cloud; z is the mirror case, with the pair wholly below.
			FormulaData g = FILLRGN((MnTK > MxSAB), MnTK, MxSAB);
			g.SetAttrs("Brush#307FFF00");

			FormulaData z = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
			z.SetAttrs("Brush#30F4A460");

			// t and u shade the cloud according to which Senkou line is on top. Where the two are
			// equal, neither condition holds and nothing is shaded.
			FormulaData t = FILLRGN((SenkouA > SenkouB),SenkouA, SenkouB);
			t.SetAttrs("Brush#300000FF");

			FormulaData u = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
			u.SetAttrs("Brush#30FF0000");

			// k and l do the same for Tenkan against Kijun.
			FormulaData k = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
			k.SetAttrs("Brush#3500FFFF");

			FormulaData l = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
			l.SetAttrs("Brush#30FF00FF");

			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);


			// Three-bar typical-price mean shifted back one bar, which forms the fast edge of the
			// pivot band.
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");



			// DD one bar earlier. The gap between DD and DD1 forms the pivot band used by DALDARA 22.
			FormulaData DD1 = REF(DD,1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");

			// Fifteen-bar typical-price mean, also lagged one bar. It is plotted but no rule reads
			// it.
			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");



			// PLmx and PLmn order the pair, so the zone tests for DALDARA 22 work whichever of DD
			// and DD1 is higher.
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";

			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";

			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);

			// Fills between DD and DD1 with one brush while DD is rising above DD1 and another
			// while it is below; equal values get neither.
			FormulaData a = FILLRGN((DD > DD1), DD, DD1);
			a.SetAttrs("Brush#5000FF00");

			FormulaData b = FILLRGN((DD < DD1), DD, DD1);
			b.SetAttrs("Brush#80008000");

			FormulaData D = HIGH - LOW;
			D.Name = "D";


			// Close location times volume, which ranges from −VOL to +VOL. H 10, L 8, C 9.5 and
			// VOL 1000 give (1.5 − 0.5) / 2 × 1000 = 500. A bar with zero range gives 0 so the
			// division never sees zero.
			FormulaData AD = IF(D == 0, 0, (CLOSE - LOW - (HIGH - CLOSE)) / D * VOL);
			AD.Name = "AD";

			// Average volume over 4·k bars for k = 1 to 20. Each MVk shares its window with the
			// matching AD average in Ak.
			FormulaData MV1 = MA(VOL, 4);
			MV1.Name = "MV1";

			FormulaData MV2 = MA(VOL, 8);
			MV2.Name = "MV2";

			FormulaData MV3 = MA(VOL, 12);
			MV3.Name = "MV3";

			FormulaData MV4 = MA(VOL, 16);
			MV4.Name = "MV4";

			FormulaData MV5 = MA(VOL, 20);
			MV5.Name = "MV5";

			FormulaData MV6 = MA(VOL, 24);
			MV6.Name = "MV6";

			FormulaData MV7 = MA(VOL, 28);
			MV7.Name = "MV7";

			FormulaData MV8 = MA(VOL, 32);
			MV8.Name = "MV8";

			FormulaData MV9 = MA(VOL, 36);
			MV9.Name = "MV9";

			FormulaData MV10 = MA(VOL, 40);
			MV10.Name = "MV10";

			FormulaData MV11 = MA(VOL, 44);
			MV11.Name = "MV11";

			FormulaData MV12 = MA(VOL, 48);
			MV12.Name = "MV12";

			FormulaData MV13 = MA(VOL, 52);
			MV13.Name = "MV13";

			FormulaData MV14 =  MA(VOL, 56);
			MV14.Name = "MV14";

			FormulaData MV15 = MA(VOL, 60);
			MV15.Name = "MV15";

			FormulaData MV16 = MA(VOL, 64);
			MV16.Name = "MV16";

			FormulaData MV17 = MA(VOL, 68);
			MV17.Name = "MV17";

			FormulaData MV18 = MA(VOL, 72);
			MV18.Name = "MV18";

			FormulaData MV19 = MA(VOL, 76);
			MV19.Name = "MV19";

			FormulaData MV20 = MA(VOL, 80);
			MV20.Name = "MV20";







			// The two averages cover the same 4 bars, so their ratio equals the summed AD over the
			// summed volume. The flag is 1 when that is zero or more. AD values 500, −200, 100,
			// −100 with a volume mean of 1000 give 75 / 1000 = 0.075, so A1 is 1. Zero average
			// volume also yields 1.
			FormulaData A1 = IF(IF(MV1 == 0, 0, MA(AD, 4) / MV1) >= 0, 1, 0);
			A1.Name = "A1";

			FormulaData A2 = IF(IF(MV2 == 0, 0, MA(AD, 8) / MV2) >= 0, 1, 0);
			A2.Name = "A2";

			FormulaData A3 = IF(IF(MV3 == 0, 0, MA(AD, 12) / MV3) >= 0, 1, 0);
			A3.Name = "A3";

			FormulaData A4 = IF(IF(MV4 == 0, 0, MA(AD, 16) / MV4) >= 0, 1, 0);
			A4.Name = "A4";

			FormulaData A5 = IF(IF(MV5 == 0, 0, MA(AD, 20) / MV5) >= 0, 1, 0);
			A5.Name = "A5";

			FormulaData A6 = IF(IF(MV6 == 0, 0, MA(AD, 24) / MV6) >= 0, 1, 0);
			A6.Name = "A6";

			FormulaData A7 = IF(IF(MV7 == 0, 0, MA(AD, 28) / MV7) >= 0, 1, 0);
			A7.Name = "A7";

			FormulaData A8 = IF(IF(MV8 == 0, 0, MA(AD, 32) / MV8) >= 0, 1, 0);
			A8.Name = "A8";

			FormulaData A9 = IF(IF(MV9 == 0, 0, MA(AD, 36) / MV9) >= 0, 1, 0);
			A9.Name = "A9";

			FormulaData A10 = IF(IF(MV10 == 0, 0, MA(AD, 40) / MV10) >= 0, 1, 0);
			A10.Name = "A10";

			FormulaData A11 = IF(IF(MV11 == 0, 0, MA(AD, 44) / MV11) >= 0, 1, 0);
			A11.Name = "A11";

			FormulaData A12 = IF(IF(MV12 == 0, 0, MA(AD, 48) / MV12) >= 0, 1, 0);
			A12.Name = "A12";

			FormulaData A13 = IF(IF(MV13 == 0, 0, MA(AD, 52) / MV13) >= 0, 1, 0);
			A13.Name = "A13";

			FormulaData A14 = IF(IF(MV14 == 0, 0, MA(AD, 56) / MV14) >= 0, 1, 0);
			A14.Name = "A14";

			FormulaData A15 = IF(IF(MV15 == 0, 0, MA(AD, 60) / MV15) >= 0, 1, 0);
			A15.Name = "A15";

			FormulaData A16 = IF(IF(MV16 == 0, 0, MA(AD, 64) / MV16) >= 0, 1, 0);
			A16.Name = "A16";

			FormulaData A17 = IF(IF(MV17 == 0, 0, MA(AD, 68) / MV17) >= 0, 1, 0);
			A17.Name = "A17";

			FormulaData A18 = IF(IF(MV18 == 0, 0, MA(AD, 72) / MV18) >= 0, 1, 0);
			A18.Name = "A18";

			FormulaData A19 = IF(IF(MV19 == 0, 0, MA(AD, 76) / MV19) >= 0, 1, 0);
			A19.Name = "A19";

			FormulaData A20 = IF(IF(MV20 == 0, 0, MA(AD, 80) / MV20) >= 0, 1, 0);
			A20.Name = "A20";



			// Sum of the twenty 0/1 flags, so Total is between 0 and 20. DALDARA 1 tests whether it
			// fell from the previous bar.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");


			// Five-bar mean of Total. It is named and styled but left out of the returned package.
			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");


			// An unchanged close counts as up. Closeup and CloseDn therefore split the bars, and
			// each rule's hollow and filled pair never overlap.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";

			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";

			// DALDARA picks the colouring rule. 1 compares Total with the previous bar, and 2 to 21
			// select A1 to A20, so the window is 4 × (DALDARA − 1) bars; DALDARA 5 uses A4, a 16-bar
			// reading. 0 matches no branch here or in AA5 to AA16, so no bars are coloured. AA1 to
			// AA4 must keep the same DALDARA mapping, or one bar could take two colours or none.
			FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			// A negative reading (or a fall in Total for mode 1) with an up close gives a hollow
			// dark-red bar. With DALDARA 2, a bar whose A1 is 0 and whose close rose lands here
			// and nowhere else.
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			// Same condition as AA1 with a down close, drawn as a filled dark-red bar.
			FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn , STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			// Non-negative reading (or Total holding or rising) with an up close gives a hollow
			// blue bar. For mode 1, Total 14 after 15 goes to AA1 or AA2, while 15 after 15 comes
			// here or to AA4.
			FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, double.NaN)))))))))))))))))))));
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			// Same as AA3 with a down close, drawn as a filled blue bar.
			FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, double.NaN)))))))))))))))))))));
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");



			// DALDARA 22 colours bars by the close against the band between DD and DD1. Below the
			// lower line is red, at or above the upper line is blue, and between them (or on
			// PLmn) is gold. Hollow or filled shows an up or down close.
			FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// The two bounds make the gold zone half-open, so a close equal to PLmx goes blue
			// rather than gold.
			FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


			// DALDARA 23 applies the same three-zone colouring to the range between Tenkan and Kijun.
			FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			


			// Keeps the colour series out of the text display, as was done for the lines above.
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



			// Only the series in this array are drawn. MnTK, the A flags, Total, AD and the other
			// helpers exist only to feed them.
			return new FormulaPackage(

				new FormulaData[]{
				MID,
				HL,
				LL,
				HL2,
				LL2,

				Tenkan,
				Kijun,
				Chikou,
				SenkouA,
				SenkouB,

				g, z, t, u, k, l,



				DD,
				DD1,
				WD,

				a,
				b,

				AA1,
				AA2,
				AA3,
				AA4,
				AA5,
				AA6,
				AA7,
				AA8,
				AA9,
				AA10,
				AA11,
				AA12,
				AA13,
				AA14,
				AA15,
				AA16



				},


				""

				);

		}

		/// <summary>
		/// Display name shown for this formula.
		/// </summary>
		public override string LongName
		{
		get 
			{
			return "Clouds";
			}
		}

		/// <summary>
		/// Returns an empty description.
		/// </summary>
		public override string Description 
		{
		get
			{
			return "";
			}	
		}




	}
}
