/*
 * Draws a price overlay of two sets of standard-deviation bands, a 5/9 EMA ribbon and recoloured
 * candles, all built as per-bar FormulaData series. Run stores the data provider first, then
 * derives the bands and their 30/50/70% levels and shades the zones between them. It scores trend
 * in two ways: Sys1 to Sys3 place the close against the EMAs or the band levels, and BFT folds the
 * slopes of three smoothed averages into a score from -4 to 4. The DALDARA parameter picks which
 * of these colours the candles. Only the series put into the returned package are drawn; the rest
 * are intermediate.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	/// <summary>
	/// Run reads N1, N2, PZ, PZ2 and DALDARA as its periods, multipliers and scheme number; the
	/// instance keeps no other state between runs.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_Dual_BB_Welvalio_Colors_w_5_9_EMAs_VPA_Best_Fit_Trend : FormulaBase
	{
		public double N1;
		public double N2;
		/// <summary>
		/// Inner multiplier; HH and LL are built from it for display only, and no score or fill
		/// uses them.
		/// </summary>
		public double PZ;
		/// <summary>
		/// Outer multiplier, shared by both band sets, so the N2 set has only an outer pair.
		/// </summary>
		public double PZ2;
		/// <summary>
		/// Compared in Run against the whole numbers 1 to 7, one per colouring scheme.
		/// </summary>
		public double DALDARA;
		public DALDARA_HK_Dual_BB_Welvalio_Colors_w_5_9_EMAs_VPA_Best_Fit_Trend()
		{
			// Each AddParam lists the name, default, minimum and maximum. N1 and N2 are bar
			// counts; Pz and Pz2 are standard-deviation multipliers; DALDARA selects the bar colouring
			// scheme.
			AddParam("N1", "60", "0", "100", "", FormulaParamType.DOUBLE);
			AddParam("N2", "20", "0", "100", "", FormulaParamType.DOUBLE);
			AddParam("Pz", "1", ".8", "3", "", FormulaParamType.DOUBLE);
			AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.DOUBLE);
			AddParam("DALDARA", "1", "0", "7", "", FormulaParamType.DOUBLE);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored before any series is built, since CLOSE and STOCK are read through it.
			DataProvider = DP;
			FormulaData MID = MA(CLOSE, N1);
			MID.Name = "MID";
			// Example: MID 100, STDP 2, PZ 1, PZ2 2 gives HH 102, LL 98, HH2 104 and LL2 96.
			FormulaData HH = MID + PZ * STDP(CLOSE, N1);
			HH.Name = "HH";
			HH.SetAttrs("width3,colorBlack");
			FormulaData LL = MID - PZ * STDP(CLOSE, N1);
			LL.Name = "LL";
			LL.SetAttrs("width3,colorBlack");
			FormulaData HH2 = MID + PZ2 * STDP(CLOSE, N1);
			HH2.Name = "HH2";
			HH2.SetAttrs("width3,colorBlack");
			FormulaData LL2 = MID - PZ2 * STDP(CLOSE, N1);
			LL2.Name = "LL2";
			LL2.SetAttrs("width3,colorBlack");

			FormulaData MIDb = MA(CLOSE, N2);
			MIDb.Name = "MIDb";
			// The N2 set is built the same way, but only with the PZ2 multiplier.
			FormulaData HH2b = MIDb + PZ2 * STDP(CLOSE, N2);
			HH2b.Name = "HH2b";
			HH2b.SetAttrs("width3,colorBlue");
			FormulaData LL2b = MIDb - PZ2 * STDP(CLOSE, N2);
			LL2b.Name = "LL2b";
			LL2b.SetAttrs("width3,colorBlue");

			// Levels sit at 30%, 50% and 70% of the outer band width measured up from LL2. With
			// LL2 96 and HH2 104, Height is 8, so A3 is 98.4, A5 is 100 and A7 is 101.6; A5 always
			// lands on MID.
			FormulaData Height = HH2 - LL2;
			Height.Name = "Height";
			FormulaData A3 = LL2 + Height * .3;
			A3.Name = "A3";
			A3.SetAttrs("Width2,ColorRed");
			FormulaData A5 = LL2 + Height * .5;
			A5.Name = "A5";
			A5.SetAttrs("Width3,ColorBlack");
			FormulaData A7 = LL2 + Height * .7;
			A7.Name = "A7";
			A7.SetAttrs("Width2,ColorGreen");

			FormulaData Heightb = HH2b - LL2b;
			Heightb.Name = "Heightb";
			FormulaData A3b = LL2b + Heightb * .3;
			A3b.Name = "A3b";
			A3b.SetAttrs("Width2,ColorRed");
			FormulaData A5b = LL2b + Heightb * .5;
			A5b.Name = "A5b";
			A5b.SetAttrs("Width3,ColorBlue");
			FormulaData A7b = LL2b + Heightb * .7;
			A7b.Name = "A7b";
			A7b.SetAttrs("Width2,ColorGreen");


			// A condition of 1 fills on every bar, giving three stacked zones: HH2 to A7, A7 to A3
			// and A3 to LL2.
			FormulaData XX1a = FILLRGN(1, HH2, A7);
			XX1a.SetAttrs("ExtendLR,Brush#157FFF00");
			FormulaData XX2a = FILLRGN(1, A3, A7);
			XX2a.SetAttrs("ExtendLR,Brush#15FFFF00");
			FormulaData XX3a = FILLRGN(1, A3, LL2);
			XX3a.SetAttrs("ExtendLR,Brush#15FF0000");

			// Same three zones for the N2 bands, built from their own A levels.
			FormulaData XX1b = FILLRGN(1, HH2b, A7b);
			XX1b.SetAttrs("ExtendLR,Brush#357FFF00");
			FormulaData XX2b = FILLRGN(1, A3b, A7b);
			XX2b.SetAttrs("ExtendLR,Brush#35FFFF00");
			FormulaData XX3b = FILLRGN(1, A3b, LL2b);
			XX3b.SetAttrs("ExtendLR,Brush#35FF0000");

			// Text is switched off for every band and level line in the package.
			SETTEXTVISIBLE(HH, false);
			SETTEXTVISIBLE(LL, false);
			SETTEXTVISIBLE(HH2, false);
			SETTEXTVISIBLE(LL2, false);

			SETTEXTVISIBLE(A3, false);
			SETTEXTVISIBLE(A5, false);
			SETTEXTVISIBLE(A7, false);

			SETTEXTVISIBLE(HH2b, false);
			SETTEXTVISIBLE(LL2b, false);

			SETTEXTVISIBLE(A3b, false);
			SETTEXTVISIBLE(A5b, false);
			SETTEXTVISIBLE(A7b, false);

			FormulaData MA1 = EMA(CLOSE, 5);
			MA1.Name = "MA1";
			MA1.SetAttrs("Width2,ColorBlue");
			FormulaData MA2 = EMA(CLOSE, 9);
			MA2.Name = "MA2";
			MA2.SetAttrs("Width2,ColorRed");

			// MAmx and MAmn are used only by Sys1 to tell above, below or inside the ribbon.
			FormulaData MAmx = MAX(MA1, MA2);
			MAmx.Name = "MAmx";
			FormulaData MAmn = MIN(MA1, MA2);
			MAmn.Name = "MAmn";

			// Both comparisons are strict, so on a bar where the two EMAs are equal neither region
			// fills.
			FormulaData XX4 = FILLRGN(MA1 > MA2, MA1, MA2);
			XX4.SetAttrs("Brush#500000FF");
			FormulaData XX5 = FILLRGN(MA2 > MA1, MA2, MA1);
			XX5.SetAttrs("Brush#50FF0000");


			SETTEXTVISIBLE(MA1, false);
			SETTEXTVISIBLE(MA2, false);

			// Example: EMAs at 50 and 52; a close of 52 gives 1, 49.9 gives -1 and 51 gives 0.
			FormulaData Sys1 = IF(CLOSE >= MAmx, 1, IF(CLOSE < MAmn, -1, 0));
			Sys1.Name = "Sys1";

			// A close exactly on A7b counts as 1 because of >=, while one exactly on A3b counts as
			// 0 because < is strict; Sys3 does the same with the N1 levels.
			FormulaData Sys2 = IF(CLOSE >= A7b, 1, IF(CLOSE < A3b, -1, 0));
			Sys2.Name = "Sys2";

			FormulaData Sys3 = IF(CLOSE >= A7, 1, IF(CLOSE < A3, -1, 0));
			Sys3.Name = "Sys3";

			// BFT compares three simple averages of the close, over 3, 10 and 40 bars, each with
			// its own 5-bar average.
			FormulaData MAa = SMA(CLOSE, 3);
			MAa.Name = "MAa";
			FormulaData MAb = SMA(CLOSE, 10);
			MAb.Name = "MAb";
			FormulaData MAc = SMA(CLOSE, 40);
			MAc.Name = "MAc";

			FormulaData SMDS = SMA(MAa, 5);
			SMDS.Name = "SMDS";
			FormulaData SMDM = SMA(MAb, 5);
			SMDM.Name = "SMDM";
			FormulaData SMDL = SMA(MAc, 5);
			SMDL.Name = "SMDL";

			// A ratio above 1 means the average is above its recent mean. Example: MAa 10.2 over
			// SMDS 10.0 gives 1.02, so Con1 is 1; a ratio of exactly 1 gives 0.
			FormulaData BFTS = MAa / SMDS;
			BFTS.Name = "BFTS";
			FormulaData BFTM = MAb / SMDM;
			BFTM.Name = "BFTM";
			FormulaData BFTL = MAc / SMDL;
			BFTL.Name = "BFTL";

			FormulaData Con1 = IF(BFTS > 1, 1, 0);
			Con1.Name = "Con1";
			FormulaData Con2 = IF(BFTM > 1, 1, 0);
			Con2.Name = "Con2";
			FormulaData Con3 = IF(BFTL > 1, 1, 0);
			Con3.Name = "Con3";

			// The eight terms cover each combination of the three flags once. All up scores 4, all
			// down -4, and with two up the score is 3 for medium and long, 2 for short and long,
			// and 1 for short and medium. Each combination's flag-flipped partner gets the negated
			// score, so (1,0,0) gives -3.
			FormulaData P4 = IF(Con1 == 1 & Con2 == 1 & Con3 == 1, 4, 0);
			P4.Name = "P4";
			FormulaData M4 = IF(Con1 == 0 & Con2 == 0 & Con3 == 0, -4, 0);
			M4.Name = "M4";

			FormulaData P3 = IF(Con1 == 0 & Con2 == 1 & Con3 == 1, 3, 0);
			P3.Name = "P3";
			FormulaData M3 = IF(Con1 == 1 & Con2 == 0 & Con3 == 0, -3, 0);
			M3.Name = "M3";

			FormulaData P2 = IF(Con1 == 1 & Con2 == 0 & Con3 == 1, 2, 0);
			P2.Name = "P2";
			FormulaData M2 = IF(Con1 == 0 & Con2 == 1 & Con3 == 0, -2, 0);
			M2.Name = "M2";

			FormulaData P1 = IF(Con1 == 1 & Con2 == 1 & Con3 == 0, 1, 0);
			P1.Name = "P1";
			FormulaData M1 = IF(Con1 == 0 & Con2 == 0 & Con3 == 1, -1, 0);
			M1.Name = "M1";

			// At most one term is nonzero on a bar, so BFT takes the score of that bar's flag
			// pattern. It is never 0 when the three flags are set, because every pattern has a
			// term. Example: Con1 1, Con2 0, Con3 1 makes P2 2 and BFT 2.
			FormulaData BFT = P4 + P3 + P2 + P1 + M4 + M3 + M2 + M1;
			BFT.Name = "BFT";
			BFT.SetAttrs("width2,ColorBlack");

			// A close equal to the prior close counts as up, so each bar falls into exactly one of
			// the pair.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";

			// Each DALDARA scheme is a group of overlays, and only the group whose number equals DALDARA
			// draws; all others are NaN on every bar. DALDARA is compared exactly, so a value outside
			// 1..7, including the allowed minimum 0, leaves the bars uncoloured. Within a pair, up
			// closes get a white body with the trend outline colour and down closes a solid body.
			FormulaData AA1 = IF(DALDARA == 1.0 & BFT > 0 & Closeup, STOCK, NaN);
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA2 = IF(DALDARA == 1.0 & BFT > 0 & CloseDn, STOCK, NaN);
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA3 = IF(DALDARA == 1.0 & BFT < 0 & Closeup, STOCK, NaN);
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA4 = IF(DALDARA == 1.0 & BFT < 0 & CloseDn, STOCK, NaN);
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			// Schemes 2 to 4 raise the threshold on |BFT| to 1, 2 and 3. Bars above it are blue or
			// dark red, and bars at or inside it are gold; in scheme 4 only scores of 4 or -4
			// leave gold.
			FormulaData AA5 = IF(DALDARA == 2.0 & BFT > 1 & Closeup, STOCK, NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA6 = IF(DALDARA == 2.0 & BFT > 1 & CloseDn, STOCK, NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA7 = IF(DALDARA == 2.0 & BFT < -1 & Closeup, STOCK, NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA8 = IF(DALDARA == 2.0 & BFT < -1 & CloseDn, STOCK, NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Since BFT is not 0 when its flags are set, the gold bars in scheme 2 are those
			// scoring 1 or -1.
			FormulaData AA9 = IF(DALDARA == 2.0 & NOT(BFT > 1 | BFT < -1) & Closeup, STOCK, NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA10 = IF(DALDARA == 2.0 & NOT(BFT > 1 | BFT < -1) & CloseDn, STOCK, NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			FormulaData AA11 = IF(DALDARA == 3.0 & BFT > 2 & Closeup, STOCK, NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA12 = IF(DALDARA == 3.0 & BFT > 2 & CloseDn, STOCK, NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA13 = IF(DALDARA == 3.0 & BFT < -2 & Closeup, STOCK, NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA14 = IF(DALDARA == 3.0 & BFT < -2 & CloseDn, STOCK, NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA15 = IF(DALDARA == 3.0 & NOT(BFT > 2 | BFT < -2) & Closeup, STOCK, NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA16 = IF(DALDARA == 3.0 & NOT(BFT > 2 | BFT < -2) & CloseDn, STOCK, NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			FormulaData AA17 = IF(DALDARA == 4.0 & BFT > 3 & Closeup, STOCK, NaN);
			AA17.Name = "AA17";
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA18 = IF(DALDARA == 4.0 & BFT > 3 & CloseDn, STOCK, NaN);
			AA18.Name = "AA18";
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA19 = IF(DALDARA == 4.0 & BFT < -3 & Closeup, STOCK, NaN);
			AA19.Name = "AA19";
			AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA20 = IF(DALDARA == 4.0 & BFT < -3 & CloseDn, STOCK, NaN);
			AA20.Name = "AA20";
			AA20.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA21 = IF(DALDARA == 4.0 & NOT(BFT > 3 | BFT < -3) & Closeup, STOCK, NaN);
			AA21.Name = "AA21";
			AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA22 = IF(DALDARA == 4.0 & NOT(BFT > 3 | BFT < -3) & CloseDn, STOCK, NaN);
			AA22.Name = "AA22";
			AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			AA22 = IF(DALDARA == 4.0 & NOT(BFT > 3 | BFT < -3) & CloseDn, STOCK, NaN);
			AA22.Name = "AA22";
			AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Schemes 5, 6 and 7 colour from Sys1, Sys2 and Sys3 in turn: -1 gives dark red, 1
			// gives blue and 0 gives gold.
			FormulaData AA23 = IF(DALDARA == 5.0 & Sys1 == -1 & Closeup, STOCK, NaN);
			AA23.Name = "AA23";
			AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA24 = IF(DALDARA == 5.0 & Sys1 == -1 & CloseDn, STOCK, NaN);
			AA24.Name = "AA24";
			AA24.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA25 = IF(DALDARA == 5.0 & Sys1 == 1 & Closeup, STOCK, NaN);
			AA25.Name = "AA25";
			AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA26 = IF(DALDARA == 5.0 & Sys1 == 1 & CloseDn, STOCK, NaN);
			AA26.Name = "AA26";
			AA26.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			FormulaData AA27 = IF(DALDARA == 5.0 & Sys1 == 0 & Closeup, STOCK, NaN);
			AA27.Name = "AA27";
			AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA28 = IF(DALDARA == 5.0 & Sys1 == 0 & CloseDn, STOCK, NaN);
			AA28.Name = "AA28";
			AA28.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			FormulaData AA29 = IF(DALDARA == 6.0 & Sys2 == -1 & Closeup, STOCK, NaN);
			AA29.Name = "AA29";
			AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA30 = IF(DALDARA == 6.0 & Sys2 == -1 & CloseDn, STOCK, NaN);
			AA30.Name = "AA30";
			AA30.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA31 = IF(DALDARA == 6.0 & Sys2 == 1 & Closeup, STOCK, NaN);
			AA31.Name = "AA31";
			AA31.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA32 = IF(DALDARA == 6.0 & Sys2 == 1 & CloseDn, STOCK, NaN);
			AA32.Name = "AA32";
			AA32.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			FormulaData AA33 = IF(DALDARA == 6.0 & Sys2 == 0 & Closeup, STOCK, NaN);
			AA33.Name = "AA33";
			AA33.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA34 = IF(DALDARA == 6.0 & Sys2 == 0 & CloseDn, STOCK, NaN);
			AA34.Name = "AA34";
			AA34.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			FormulaData AA35 = IF(DALDARA == 7.0 & Sys3 == -1 & Closeup, STOCK, NaN);
			AA35.Name = "AA35";
			AA35.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA36 = IF(DALDARA == 7.0 & Sys3 == -1 & CloseDn, STOCK, NaN);
			AA36.Name = "AA36";
			AA36.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA37 = IF(DALDARA == 7.0 & Sys3 == 1 & Closeup, STOCK, NaN);
			AA37.Name = "AA37";
			AA37.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA38 = IF(DALDARA == 7.0 & Sys3 == 1 & CloseDn, STOCK, NaN);
			AA38.Name = "AA38";
			AA38.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			FormulaData AA39 = IF(DALDARA == 7.0 & Sys3 == 0 & Closeup, STOCK, NaN);
			AA39.Name = "AA39";
			AA39.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA40 = IF(DALDARA == 7.0 & Sys3 == 0 & CloseDn, STOCK, NaN);
			AA40.Name = "AA40";
			AA40.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Text is switched off for every candle overlay.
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

			// The package holds the band and level lines, the fills, the EMAs, BFT and the candle
			// overlays. MID, MIDb, Height, Heightb, MAmx, MAmn, Sys1 to Sys3 and the averages,
			// ratios and terms behind BFT are not drawn.
			return new FormulaPackage(new FormulaData[] { HH, LL, HH2, LL2, HH2b, LL2b, A3, A5, A7, A3b, A5b, A7b, XX1a, XX2a, XX3a, XX1b, XX2b, XX3b, MA1, MA2, XX4, XX5, BFT, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA22, AA23, AA24, AA25, AA26, AA27, AA28, AA29, AA30, AA31, AA32, AA33, AA34, AA35, AA36, AA37, AA38, AA39, AA40 }, "");
		}
		/// <summary>
		/// Display name returned as "Bands"; Description returns an empty string.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
			}
		}
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
