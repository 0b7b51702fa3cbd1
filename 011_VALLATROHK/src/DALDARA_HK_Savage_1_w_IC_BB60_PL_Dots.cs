/*
 * Draws a price-chart overlay: bands around a lagged typical-price average, Ichimoku lines with
 * shaded clouds, a short lagged-average ribbon, and bar markers coloured by one of three rules.
 * The constructor registers the tunable inputs, and Run derives each series from the bars and from
 * series built before it. Run returns only the series meant for display, in a single package. Two
 * stochastic-style lines and a two-period RSI feed a Bull and Bear pair that only the mode 1
 * markers use. DALDARA picks the marker rule, and values other than 1, 2 or 3 leave every marker
 * empty.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;
using JalveVel.Edge;


namespace VALLATRO.HK {
	[UserCategory("HK")]
	public class DALDARA_HK_Savage_1_w_IC_BB60_PL_Dots : FormulaBase {
		/// <summary>
		/// Window length for both the band centre average and the standard deviation of closes.
		/// </summary>
		public double BBN;
		public double TENKANPERIOD;
		/// <summary>
		/// Sets the Kijun window and the Senkou forward shift. It also sets the look-ahead for
		/// Chikou and, doubled, the SenkouB window.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Zero blanks the whole Chikou line with NaN, and any other value shows it.
		/// </summary>
		public double CHIKOU_PLT;
		public double P1;
		public double P2;
		/// <summary>
		/// Marker mode: 1 compares Bull with Bear, 2 compares price with the DD ribbon, and 3
		/// compares price with the Tenkan and Kijun pair.
		/// </summary>
		public double DALDARA;

		public DALDARA_HK_Savage_1_w_IC_BB60_PL_Dots() {


			AddParam("BBN", "60", "10", "100"); //bb
			AddParam("TenkanPeriod", "9", "0", "100"); // ichi
			AddParam("KijunPeriod", "26", "0", "100"); //ichi
			AddParam("Chikou_Plt", "0", "0", "100"); //ichi
			AddParam("P1", "1", ".8", "3"); // bb
			AddParam("P2", "2", "1.8", "4"); // bb
			
			// A value of 0 turns every marker off, since each AA series requires DALDARA to be 1,
			// 2 or 3.
			AddParam("DALDARA", "1", "0", "3"); //daldara
		}

		public override FormulaPackage Run(IDataProvider DP) {

			DataProvider = DP;

			//	BBANDS
			FormulaData mid = REF(MA((H + L + C) / 3, BBN), 1);
			mid.Name = "MID";
			mid.SetAttrs("Width3,ColorBlue");
			// The centre is shifted one bar back, so it leaves out the current bar, while the
			// deviation includes it. With P1=1, P2=2 and a deviation of 2, HL sits 2 above MID and
			// HL2 sits 4 above.
			FormulaData top = mid + P1 * STDP(CLOSE, BBN);
			top.Name = "HL";
			top.SetAttrs("Width2,ColorBlack");
			FormulaData bot = mid - P1 * STDP(CLOSE, BBN);
			bot.Name = "LL";
			bot.SetAttrs("Width2,ColorBlack");
			FormulaData top2 = mid + P2 * STDP(CLOSE, BBN);
			top2.Name = "HL2";
			top2.SetAttrs("Width2,ColorBlack");
			FormulaData bot2 = mid - P2 * STDP(CLOSE, BBN);
			bot2.Name = "LL2";
			bot2.SetAttrs("Width2,ColorBlack");

			SETTEXTVISIBLE(mid, false);
			SETTEXTVISIBLE(top, false);
			SETTEXTVISIBLE(bot, false);
			SETTEXTVISIBLE(top2, false);
			SETTEXTVISIBLE(bot2, false);

			//ICHIMOKU
			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// The negative offset reads the close KIJUNPERIOD bars ahead, which draws each close
			// that many bars back.
			FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// The lower and upper of Tenkan and Kijun bound the cloud fills and the mode 3
			// markers.
			FormulaData MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";
			FormulaData BLTK = Tenkan >= Kijun;
			BLTK.Name = "BLTK";
			FormulaData BRTK = Tenkan < Kijun;
			BRTK.Name = "BRTK";

			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// SenkouB takes the midpoint over twice the Kijun window, 52 bars with the default 26,
			// then shifts it forward like SenkouA.
			FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";
			FormulaData BLSAB = SenkouA >= SenkouB;
			BLSAB.Name = "BLSAB";
			FormulaData BRSAB = SenkouA < SenkouB;
			BRSAB.Name = "BRSAB";

			// Shades green where Tenkan and Kijun both lie above the whole Senkou band, and sandy
			// where both lie below it. Bars where they overlap get neither shade.
			FormulaData fillrgn1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
			fillrgn1.SetAttrs("Brush#307FFF00"); 
			FormulaData fillrgn2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
			fillrgn2.SetAttrs("Brush#30F4A460"); //cloud BUY SELL
			// These fills colour the Senkou cloud by which span is higher, and the two below
			// colour the Tenkan and Kijun ribbon. Equal values fill nothing.
			FormulaData fillrgn3 = FILLRGN(SenkouA > SenkouB , SenkouA, SenkouB);
			fillrgn3.SetAttrs("Brush#300000FF");
			FormulaData fillrgn4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			fillrgn4.SetAttrs("Brush#30FF0000"); // SA SB
			FormulaData fillrgn5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
			fillrgn5.SetAttrs("Brush#3500FFFF");
			FormulaData fillrgn6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
			fillrgn6.SetAttrs("Brush#30FF00FF"); //TK

			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);

			//DD
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			// DD averages the typical price over 3 bars ending on the previous bar, and DD1 ends
			// one bar earlier still. PLmx and PLmn bound the pair for the mode 2 markers.
			FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");
			FormulaData PLmx = MAX(DD, DD1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(DD, DD1);
			PLmn.Name = "PLmn";

			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);

			FormulaData fillrgn7 = FILLRGN(DD > DD1, DD, DD1);
			fillrgn7.SetAttrs("Brush#5000FF00");
			FormulaData fillrgn8 = FILLRGN(DD < DD1, DD, DD1);
			fillrgn8.SetAttrs("Brush#80008000"); //PL

			//KD
			FormulaData k1 = (C - LLV(L, 8)) / (HHV(H, 8) - LLV(L, 8)) * 100;
			// Places the close within the 8-bar high-low range on a 0 to 100 scale. For example, a
			// low of 10, a high of 20 and a close of 15 give 50.
			k1.Name = "K1";
			FormulaData D1 = MA(k1, 5);
			D1.Name = "D1";
			D1.SetAttrs("Width2,ColorBlack");
			FormulaData k2 = (C - LLV(L, 17)) / (HHV(H, 17) - LLV(L, 17)) * 100;
			k2.Name = "K2";
			FormulaData D2 = MA(k2, 5);
			D2.Name = "D2";
			D2.SetAttrs("Width2,ColorBlack");

			//SD
			FormulaData R1 = FML(DP, "RSI(2)[RSI]");
			R1.Name = "R1";

			// Clamps the value, then maps 50 to 0 and 100 to about 0.9998, so each S value stays
			// just inside -1 to 1.
			FormulaData S1 = (MAX(-100, MIN(100, D1)) - 50) / 50.01;
			S1.Name = "S1";
			FormulaData S2 = (MAX(-100, MIN(100, D2)) - 50) / 50.01;
			S2.Name = "S2";
			FormulaData S3 = (MAX(-100, MIN(100, R1)) - 50) / 50.01;
			S3.Name = "S3";

			// An EMA of period 1 follows its input, so Bull is ten times the mean of S1 to S3. For
			// example, S values of 0.5, 0.2 and -0.1 give Bull = 2.
			FormulaData Bull = EMA((S1 + S2 + S3) / 3, 1) * 10;
			Bull.Name = "Bull";
			Bull.SetAttrs("Width2,ColorGreen");
			// The slower 20-bar WMA applies while Bull is below 1.5. Since Bear = Spdchng - Bull,
			// the test Bull < Bear means 2·Bull < Spdchng. For example, Bull 2 with a 10-bar WMA
			// of 3 gives Spdchng 1.5 and Bear -0.5, so the bar is blue.
			FormulaData Spdchng = IF(Bull < 1.5, WMA(Bull, 20) - 1.5, WMA(Bull, 10) - 1.5);
			Spdchng.Name = "SpdChng";
			FormulaData Bear = Spdchng - Bull;
			Bear.Name = "Bear";
			Bear.SetAttrs("Width2,ColorRed");



			// An unchanged close counts as up, so every bar with a prior close is either up or
			// down.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";

			// Each AA series repeats the bar where its condition holds and is NaN elsewhere. Red
			// means Bull below Bear and blue the reverse, with a white body on up closes and a
			// filled body on down closes.
			FormulaData AA1 = IF(DALDARA == 1 & Bull < Bear & Closeup, STOCK, double.NaN);
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA2 = IF(DALDARA == 1 & Bull < Bear & CloseDn, STOCK, double.NaN);
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA3 = IF(DALDARA == 1 & Bull >= Bear & Closeup, STOCK, double.NaN);
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4 = IF(DALDARA == 1 & Bull >= Bear & CloseDn, STOCK, double.NaN);
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			// In mode 2, a close below the ribbon is red, a close at or above its top is blue, and
			// a close in between is gold.
			FormulaData AA5 = IF(DALDARA == 2 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6 = IF(DALDARA == 2 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA7 = IF(DALDARA == 2 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA8 = IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// A close exactly at PLmn is gold here, while a close exactly at PLmx goes to AA7 or
			// AA8.
			FormulaData AA9 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Mode 3 applies the same red, blue and gold split against the lower and upper of
			// Tenkan and Kijun.
			FormulaData AA11 = IF(DALDARA == 3 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF(DALDARA == 3 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13 = IF(DALDARA == 3 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA14 = IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// As in mode 2, a close exactly on MnTK, below MxTK, is gold, and one at MxTK falls
			// to AA13 or AA14.
			FormulaData AA15 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");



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


			// Only these series are returned, so intermediates such as Bull, Bear and the K and D
			// lines feed the markers but are not shown themselves.
			return new FormulaPackage(new FormulaData[] {
				mid, top, bot, top2, bot2, //bb
				Tenkan, Kijun, Chikou, SenkouA, SenkouB, //ichi
				fillrgn1, fillrgn2, fillrgn3, fillrgn4, fillrgn5, fillrgn6, //ichi
				DD, DD1, WD, fillrgn7, fillrgn8,
				AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16
			}, "");

		}

		public override string Description {
			get {
				return "";
			}
		}

		public override string LongName {
			get {
				return "Bands";
			}
		}
	} 


}
