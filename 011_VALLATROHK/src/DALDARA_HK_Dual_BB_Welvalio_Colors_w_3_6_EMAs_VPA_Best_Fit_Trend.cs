/*
 * Draws a chart overlay of two sets of standard-deviation bands around moving averages of the
 * close, with filled zones and hidden labels, shades a 3/6 EMA pair, and recolours price bars. Run
 * builds everything in one pass. The band and EMA series feed three three-state tests (Sys1 to
 * Sys3), three SMA ratios feed an eight-valued score BFT, and a close-versus-previous-close test
 * splits each bar into hollow and filled. The DALDARA field picks which of seven colouring schemes
 * uses these values, and each scheme owns its own AA series. Only the drawn series go into the
 * returned FormulaPackage; the rest are intermediates.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider ;
namespace VALLATRO.HK {
	/// <summary>
	/// Formula listed under the "HK" category; its only state is the five public parameter fields,
	/// which Run reads and never writes.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_Dual_BB_Welvalio_Colors_w_3_6_EMAs_VPA_Best_Fit_Trend : FormulaBase
	{
		/// <summary>
		/// The five parameters register with default "N1"=60, "N2"=20, "Pz"=1, "Pz2"=2 and "DALDARA"=1,
		/// each with a lower and an upper bound; DALDARA selects which of the seven bar-colouring
		/// schemes below is drawn.
		/// </summary>
		public DALDARA_HK_Dual_BB_Welvalio_Colors_w_3_6_EMAs_VPA_Best_Fit_Trend()
		{
			AddParam("N1", "60", "0", "100", "", FormulaParamType.Double);
			AddParam("N2", "20", "0", "100", "", FormulaParamType.Double);
			// PZ sets the inner N1 band and PZ2 the outer one. Their ranges overlap (0.8 to 3
			// against 1.8 to 4), so a PZ above PZ2 puts HH and LL outside HH2 and LL2 without any
			// error.
			AddParam("Pz", "1", ".8", "3", "", FormulaParamType.Double);
			AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.Double);
			// Run compares DALDARA by exact equality, so a fractional value within the bounds,
			// such as 2.5, also matches no scheme.
			AddParam("DALDARA", "1", "0", "7", "", FormulaParamType.Double);
		}

		/// <summary>
		/// Period for MID and for both the PZ and PZ2 bands built on it.
		/// </summary>
		public double N1;

		/// <summary>
		/// Period for the second band set, which is built only at the PZ2 multiple, so PZ has no
		/// effect on it.
		/// </summary>
		public double N2;

		/// <summary>
		/// Deviation multiple used only for HH and LL; neither of them feeds any later test.
		/// </summary>
		public double PZ;

		/// <summary>
		/// Deviation multiple shared by HH2, LL2, HH2b and LL2b, and therefore by every A level
		/// derived from them.
		/// </summary>
		public double PZ2;

		public double DALDARA;

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, so every CLOSE-based call below works on the
			// bars of DP.
			this.DataProvider = DP;
			FormulaData FormulaData = MA(CLOSE, this.N1);
			FormulaData.Name = "MID";
			// HH and LL sit PZ population standard deviations (STDP) of the last N1 closes above
			// and below MID; with the defaults that is MID plus or minus one deviation over 60
			// bars.
			FormulaData FormulaData2 = FormulaData + this.PZ * STDP(CLOSE, this.N1);
			FormulaData2.Name = "HH";
			FormulaData2.SetAttrs("width3,colorBlack");
			FormulaData FormulaData3 = FormulaData - this.PZ * STDP(CLOSE, this.N1);
			FormulaData3.Name = "LL";
			FormulaData3.SetAttrs("width3,colorBlack");
			// HH2 and LL2 use the same MID and deviation at PZ2 times. Example: MID 100, STDP 5
			// and PZ2 2 give HH2 110 and LL2 90.
			FormulaData FormulaData4 = FormulaData + this.PZ2 * STDP(CLOSE, this.N1);
			FormulaData4.Name = "HH2";
			FormulaData4.SetAttrs("width3,colorBlack");
			FormulaData FormulaData5 = FormulaData - this.PZ2 * STDP(CLOSE, this.N1);
			FormulaData5.Name = "LL2";
			FormulaData5.SetAttrs("width3,colorBlack");
			FormulaData FormulaData6 = MA(CLOSE, this.N2);
			FormulaData6.Name = "MIDb";
			// The second set around the N2 average uses only the PZ2 multiple, so with the
			// defaults it is a 20-bar band two deviations wide on each side.
			FormulaData FormulaData7 = FormulaData6 + this.PZ2 * STDP(CLOSE, this.N2);
			FormulaData7.Name = "HH2b";
			FormulaData7.SetAttrs("width3,colorBlue");
			FormulaData FormulaData8 = FormulaData6 - this.PZ2 * STDP(CLOSE, this.N2);
			FormulaData8.Name = "LL2b";
			FormulaData8.SetAttrs("width3,colorBlue");
			// Height is the full outer width, 2 × PZ2 × STDP, and A3, A5 and A7 sit 30, 50 and 70
			// percent of it up from LL2. Continuing the example, Height 20 gives A3 96, A5 100 and
			// A7 104, and A5 always lands on MID.
			FormulaData FormulaData9 = FormulaData4 - FormulaData5;
			FormulaData9.Name = "Height";
			FormulaData FormulaData10 = FormulaData5 + FormulaData9 * 0.3;
			FormulaData10.Name = "A3";
			FormulaData10.SetAttrs("Width2,ColorRed");
			FormulaData FormulaData11 = FormulaData5 + FormulaData9 * 0.5;
			FormulaData11.Name = "A5";
			FormulaData11.SetAttrs("Width3,ColorBlack");
			FormulaData FormulaData12 = FormulaData5 + FormulaData9 * 0.7;
			FormulaData12.Name = "A7";
			FormulaData12.SetAttrs("Width2,ColorGreen");
			// Same split for the N2 band, so A5b always equals MIDb. A3b and A7b later serve as
			// the thresholds of Sys2.
			FormulaData FormulaData13 = FormulaData7 - FormulaData8;
			FormulaData13.Name = "Heightb";
			FormulaData FormulaData14 = FormulaData8 + FormulaData13 * 0.3;
			FormulaData14.Name = "A3b";
			FormulaData14.SetAttrs("Width2,ColorRed");
			FormulaData FormulaData15 = FormulaData8 + FormulaData13 * 0.5;
			FormulaData15.Name = "A5b";
			FormulaData15.SetAttrs("Width3,ColorBlue");
			FormulaData FormulaData16 = FormulaData8 + FormulaData13 * 0.7;
			FormulaData16.Name = "A7b";
			FormulaData16.SetAttrs("Width2,ColorGreen");
			// Each band set gets three fills whose condition is the constant 1.0, so they paint on
			// every bar. The upper zone runs from A7 to the outer upper line, the middle from A3
			// to A7, and the lower from the outer lower line to A3.
			FormulaData FormulaData17 = FILLRGN(1.0, FormulaData4, FormulaData12);
			FormulaData17.SetAttrs("ExtendLR,Brush#157FFF00");
			FormulaData FormulaData18 = FILLRGN(1.0, FormulaData10, FormulaData12);
			FormulaData18.SetAttrs("ExtendLR,Brush#15FFFF00");
			FormulaData FormulaData19 = FILLRGN(1.0, FormulaData10, FormulaData5);
			FormulaData19.SetAttrs("ExtendLR,Brush#15FF0000");
			FormulaData FormulaData20 = FILLRGN(1.0, FormulaData7, FormulaData16);
			FormulaData20.SetAttrs("ExtendLR,Brush#357FFF00");
			FormulaData FormulaData21 = FILLRGN(1.0, FormulaData14, FormulaData16);
			FormulaData21.SetAttrs("ExtendLR,Brush#35FFFF00");
			FormulaData FormulaData22 = FILLRGN(1.0, FormulaData14, FormulaData8);
			FormulaData22.SetAttrs("ExtendLR,Brush#35FF0000");
			// Text display is turned off for every band and level line. MID, MIDb and the two
			// Height series are never returned, so they need no such call.
			SETTEXTVISIBLE(FormulaData2, false);
			SETTEXTVISIBLE(FormulaData3, false);
			SETTEXTVISIBLE(FormulaData4, false);
			SETTEXTVISIBLE(FormulaData5, false);
			SETTEXTVISIBLE(FormulaData10, false);
			SETTEXTVISIBLE(FormulaData11, false);
			SETTEXTVISIBLE(FormulaData12, false);
			SETTEXTVISIBLE(FormulaData7, false);
			SETTEXTVISIBLE(FormulaData8, false);
			SETTEXTVISIBLE(FormulaData14, false);
			SETTEXTVISIBLE(FormulaData15, false);
			SETTEXTVISIBLE(FormulaData16, false);
			// Fixed 3- and 6-bar EMAs of the close, not tied to any parameter.
			FormulaData FormulaData23 = EMA(CLOSE, 3.0);
			FormulaData23.Name = "MA1";
			FormulaData23.SetAttrs("Width2,ColorBlue");
			FormulaData FormulaData24 = EMA(CLOSE, 6.0);
			FormulaData24.Name = "MA2";
			FormulaData24.SetAttrs("Width2,ColorRed");
			// MAmx and MAmn take the higher and lower of the two EMAs on each bar and serve as the
			// upper and lower lines of Sys1.
			FormulaData FormulaData25 = MAX(new FormulaData[] { FormulaData23, FormulaData24 });
			FormulaData25.Name = "MAmx";
			FormulaData FormulaData26 = MIN(new FormulaData[] { FormulaData23, FormulaData24 });
			FormulaData26.Name = "MAmn";
			// Each fill paints only while its first EMA is strictly above the second. When the
			// EMAs differ, exactly one of the two fills shows; when they are equal, neither does.
			FormulaData FormulaData27 = FILLRGN(FormulaData23 > FormulaData24, FormulaData23, FormulaData24);
			FormulaData27.SetAttrs("Brush#500000FF");
			FormulaData FormulaData28 = FILLRGN(FormulaData24 > FormulaData23, FormulaData24, FormulaData23);
			FormulaData28.SetAttrs("Brush#50FF0000");
			SETTEXTVISIBLE(FormulaData23, false);
			SETTEXTVISIBLE(FormulaData24, false);
			// Each Sys is +1 when the close is at or above an upper line, -1 when it is strictly
			// below a lower line, and 0 otherwise. Sys1 uses the EMA pair, Sys2 the A7b/A3b levels
			// and Sys3 the A7/A3 levels. Example with A3 96 and A7 104: a close of 104 gives Sys3
			// +1, 96 gives 0 and 95 gives -1.
			FormulaData FormulaData29 = IF(CLOSE >= FormulaData25, 1.0, IF(CLOSE < FormulaData26, -1.0, 0.0));
			FormulaData29.Name = "Sys1";
			FormulaData FormulaData30 = IF(CLOSE >= FormulaData16, 1.0, IF(CLOSE < FormulaData14, -1.0, 0.0));
			FormulaData30.Name = "Sys2";
			FormulaData FormulaData31 = IF(CLOSE >= FormulaData12, 1.0, IF(CLOSE < FormulaData10, -1.0, 0.0));
			FormulaData31.Name = "Sys3";
			// Three SMAs of the close, over 3, 10 and 40 bars, are each smoothed again by a 5-bar
			// SMA before being compared with that smoothed copy.
			FormulaData FormulaData32 = SMA(CLOSE, 3.0);
			FormulaData32.Name = "MAa";
			FormulaData FormulaData33 = SMA(CLOSE, 10.0);
			FormulaData33.Name = "MAb";
			FormulaData FormulaData34 = SMA(CLOSE, 40.0);
			FormulaData34.Name = "MAc";
			FormulaData FormulaData35 = SMA(FormulaData32, 5.0);
			FormulaData35.Name = "SMDS";
			FormulaData FormulaData36 = SMA(FormulaData33, 5.0);
			FormulaData36.Name = "SMDM";
			FormulaData FormulaData37 = SMA(FormulaData34, 5.0);
			FormulaData37.Name = "SMDL";
			// BFTS, BFTM and BFTL divide each SMA by its own smoothed copy, so a ratio above 1
			// means the SMA currently stands above its recent smoothing.
			FormulaData FormulaData38 = FormulaData32 / FormulaData35;
			FormulaData38.Name = "BFTS";
			FormulaData FormulaData39 = FormulaData33 / FormulaData36;
			FormulaData39.Name = "BFTM";
			FormulaData FormulaData40 = FormulaData34 / FormulaData37;
			FormulaData40.Name = "BFTL";
			// Con1 to Con3 are 1 only where the ratio is strictly above 1; a ratio of exactly 1
			// counts as 0.
			FormulaData FormulaData41 = IF(FormulaData38 > 1.0, 1.0, 0.0);
			FormulaData41.Name = "Con1";
			FormulaData FormulaData42 = IF(FormulaData39 > 1.0, 1.0, 0.0);
			FormulaData42.Name = "Con2";
			FormulaData FormulaData43 = IF(FormulaData40 > 1.0, 1.0, 0.0);
			FormulaData43.Name = "Con3";
			// The eight P and M tests cover the eight Con1-Con2-Con3 combinations once each, so
			// exactly one of them is non-zero on any bar. BFT therefore takes that value, which is
			// one of ±1 to ±4 and never 0. Example: Con1 1, Con2 0 and Con3 1 fire only P2, so BFT
			// is 2; all three at 0 give -4.
			FormulaData FormulaData44 = IF(FormulaData41 == 1.0 & FormulaData42 == 1.0 & FormulaData43 == 1.0, 4.0, 0.0);
			FormulaData44.Name = "P4";
			FormulaData FormulaData45 = IF(FormulaData41 == 0.0 & FormulaData42 == 0.0 & FormulaData43 == 0.0, -4.0, 0.0);
			FormulaData45.Name = "M4";
			FormulaData FormulaData46 = IF(FormulaData41 == 0.0 & FormulaData42 == 1.0 & FormulaData43 == 1.0, 3.0, 0.0);
			FormulaData46.Name = "P3";
			FormulaData FormulaData47 = IF(FormulaData41 == 1.0 & FormulaData42 == 0.0 & FormulaData43 == 0.0, -3.0, 0.0);
			FormulaData47.Name = "M3";
			FormulaData FormulaData48 = IF(FormulaData41 == 1.0 & FormulaData42 == 0.0 & FormulaData43 == 1.0, 2.0, 0.0);
			FormulaData48.Name = "P2";
			FormulaData FormulaData49 = IF(FormulaData41 == 0.0 & FormulaData42 == 1.0 & FormulaData43 == 0.0, -2.0, 0.0);
			FormulaData49.Name = "M2";
			FormulaData FormulaData50 = IF(FormulaData41 == 1.0 & FormulaData42 == 1.0 & FormulaData43 == 0.0, 1.0, 0.0);
			FormulaData50.Name = "P1";
			FormulaData FormulaData51 = IF(FormulaData41 == 0.0 & FormulaData42 == 0.0 & FormulaData43 == 1.0, -1.0, 0.0);
			FormulaData51.Name = "M1";
			// Adding all eight terms works as a lookup because only one term is non-zero per bar.
			FormulaData FormulaData52 = FormulaData44 + FormulaData46 + FormulaData48 + FormulaData50 + FormulaData45 + FormulaData47 + FormulaData49 + FormulaData51;
			FormulaData52.Name = "BFT";
			FormulaData52.SetAttrs("width2,ColorBlack");
			// Closeup and CloseDn are complementary, and an unchanged close counts as up. Up bars
			// use a white brush, so they are drawn hollow, while down bars are filled in their
			// outline colour.
			FormulaData FormulaData53 = CLOSE >= REF(CLOSE, 1.0);
			FormulaData53.Name = "Closeup";
			FormulaData FormulaData54 = CLOSE < REF(CLOSE, 1.0);
			FormulaData54.Name = "CloseDn";
			// Each AA series holds the bar only where its own DALDARA value and trend test match, and
			// holds NaN elsewhere. The chart therefore shows only the series for the selected
			// scheme, and an DALDARA outside 1 to 7 leaves every AA series empty.
			FormulaData FormulaData55 = IF(DALDARA == 1.0 & FormulaData52 > 0.0 & FormulaData53, STOCK, double.NaN);
			FormulaData55.Name = "AA1";
			FormulaData55.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData FormulaData56 = IF(DALDARA == 1.0 & FormulaData52 > 0.0 & FormulaData54, STOCK, double.NaN);
			FormulaData56.Name = "AA2";
			FormulaData56.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData FormulaData57 = IF(DALDARA == 1.0 & FormulaData52 < 0.0 & FormulaData53, STOCK, double.NaN);
			FormulaData57.Name = "AA3";
			FormulaData57.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData FormulaData58 = IF(DALDARA == 1.0 & FormulaData52 < 0.0 & FormulaData54, STOCK, double.NaN);
			FormulaData58.Name = "AA4";
			FormulaData58.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			// Schemes 2, 3 and 4 raise the threshold to 1, 2 and 3. Blue needs BFT above the
			// threshold, dark red needs BFT below its negative, and the NOT test sends the rest to
			// gold. So in scheme 4 only BFT 4 is blue and only -4 dark red, while in scheme 2 BFT
			// ±1 is gold. Example: scheme 3 with BFT 2 and a rising close fills AA15 only.
			FormulaData FormulaData59 = IF(DALDARA == 2.0 & FormulaData52 > 1.0 & FormulaData53, STOCK, double.NaN);
			FormulaData59.Name = "AA5";
			FormulaData59.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData FormulaData60 = IF(DALDARA == 2.0 & FormulaData52 > 1.0 & FormulaData54, STOCK, double.NaN);
			FormulaData60.Name = "AA6";
			FormulaData60.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData FormulaData61 = IF(DALDARA == 2.0 & FormulaData52 < -1.0 & FormulaData53, STOCK, double.NaN);
			FormulaData61.Name = "AA7";
			FormulaData61.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData FormulaData62 = IF(DALDARA == 2.0 & FormulaData52 < -1.0 & FormulaData54, STOCK, double.NaN);
			FormulaData62.Name = "AA8";
			FormulaData62.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData FormulaData63 = IF(DALDARA == 2.0 & NOT(FormulaData52 > 1.0 | FormulaData52 < -1.0) & FormulaData53, STOCK, double.NaN);
			FormulaData63.Name = "AA9";
			FormulaData63.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData FormulaData64 = IF(DALDARA == 2.0 & NOT(FormulaData52 > 1.0 | FormulaData52 < -1.0) & FormulaData54, STOCK, double.NaN);
			FormulaData64.Name = "AA10";
			FormulaData64.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			FormulaData FormulaData65 = IF(DALDARA == 3.0 & FormulaData52 > 2.0 & FormulaData53, STOCK, double.NaN);
			FormulaData65.Name = "AA11";
			FormulaData65.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData FormulaData66 = IF(DALDARA == 3.0 & FormulaData52 > 2.0 & FormulaData54, STOCK, double.NaN);
			FormulaData66.Name = "AA12";
			FormulaData66.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData FormulaData67 = IF(DALDARA == 3.0 & FormulaData52 < -2.0 & FormulaData53, STOCK, double.NaN);
			FormulaData67.Name = "AA13";
			FormulaData67.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData FormulaData68 = IF(DALDARA == 3.0 & FormulaData52 < -2.0 & FormulaData54, STOCK, double.NaN);
			FormulaData68.Name = "AA14";
			FormulaData68.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData FormulaData69 = IF(DALDARA == 3.0 & NOT(FormulaData52 > 2.0 | FormulaData52 < -2.0) & FormulaData53, STOCK, double.NaN);
			FormulaData69.Name = "AA15";
			FormulaData69.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData FormulaData70 = IF(DALDARA == 3.0 & NOT(FormulaData52 > 2.0 | FormulaData52 < -2.0) & FormulaData54, STOCK, double.NaN);
			FormulaData70.Name = "AA16";
			FormulaData70.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			FormulaData FormulaData71 = IF(DALDARA == 4.0 & FormulaData52 > 3.0 & FormulaData53, STOCK, double.NaN);
			FormulaData71.Name = "AA17";
			FormulaData71.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData FormulaData72 = IF(DALDARA == 4.0 & FormulaData52 > 3.0 & FormulaData54, STOCK, double.NaN);
			FormulaData72.Name = "AA18";
			FormulaData72.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData FormulaData73 = IF(DALDARA == 4.0 & FormulaData52 < -3.0 & FormulaData53, STOCK, double.NaN);
			FormulaData73.Name = "AA19";
			FormulaData73.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData FormulaData74 = IF(DALDARA == 4.0 & FormulaData52 < -3.0 & FormulaData54, STOCK, double.NaN);
			FormulaData74.Name = "AA20";
			FormulaData74.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData FormulaData75 = IF(DALDARA == 4.0 & NOT(FormulaData52 > 3.0 | FormulaData52 < -3.0) & FormulaData53, STOCK, double.NaN);
			FormulaData75.Name = "AA21";
			FormulaData75.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData FormulaData76 = IF(DALDARA == 4.0 & NOT(FormulaData52 > 3.0 | FormulaData52 < -3.0) & FormulaData54, STOCK, double.NaN);
			FormulaData76.Name = "AA22";
			FormulaData76.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Schemes 5, 6 and 7 colour by Sys1, Sys2 and Sys3 instead of BFT: -1 is dark red, +1
			// blue and 0 gold, each split again by Closeup and CloseDn. Since each Sys only ever
			// holds one of those three values, every bar lands in exactly one of that scheme's six
			// series.
			FormulaData FormulaData77 = IF(DALDARA == 5.0 & FormulaData29 == -1.0 & FormulaData53, STOCK, double.NaN);
			FormulaData77.Name = "AA23";
			FormulaData77.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData FormulaData78 = IF(DALDARA == 5.0 & FormulaData29 == -1.0 & FormulaData54, STOCK, double.NaN);
			FormulaData78.Name = "AA24";
			FormulaData78.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData FormulaData79 = IF(DALDARA == 5.0 & FormulaData29 == 1.0 & FormulaData53, STOCK, double.NaN);
			FormulaData79.Name = "AA25";
			FormulaData79.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData FormulaData80 = IF(DALDARA == 5.0 & FormulaData29 == 1.0 & FormulaData54, STOCK, double.NaN);
			FormulaData80.Name = "AA26";
			FormulaData80.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			FormulaData FormulaData81 = IF(DALDARA == 5.0 & FormulaData29 == 0.0 & FormulaData53, STOCK, double.NaN);
			FormulaData81.Name = "AA27";
			FormulaData81.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData FormulaData82 = IF(DALDARA == 5.0 & FormulaData29 == 0.0 & FormulaData54, STOCK, double.NaN);
			FormulaData82.Name = "AA28";
			FormulaData82.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			FormulaData FormulaData83 = IF(DALDARA == 6.0 & FormulaData30 == -1.0 & FormulaData53, STOCK, double.NaN);
			FormulaData83.Name = "AA29";
			FormulaData83.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData FormulaData84 = IF(DALDARA == 6.0 & FormulaData30 == -1.0 & FormulaData54, STOCK, double.NaN);
			FormulaData84.Name = "AA30";
			FormulaData84.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData FormulaData85 = IF(DALDARA == 6.0 & FormulaData30 == 1.0 & FormulaData53, STOCK, double.NaN);
			FormulaData85.Name = "AA31";
			FormulaData85.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData FormulaData86 = IF(DALDARA == 6.0 & FormulaData30 == 1.0 & FormulaData54, STOCK, double.NaN);
			FormulaData86.Name = "AA32";
			FormulaData86.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			FormulaData FormulaData87 = IF(DALDARA == 6.0 & FormulaData30 == 0.0 & FormulaData53, STOCK, double.NaN);
			FormulaData87.Name = "AA33";
			FormulaData87.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData FormulaData88 = IF(DALDARA == 6.0 & FormulaData30 == 0.0 & FormulaData54, STOCK, double.NaN);
			FormulaData88.Name = "AA34";
			FormulaData88.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			FormulaData FormulaData89 = IF(DALDARA == 7.0 & FormulaData31 == -1.0 & FormulaData53, STOCK, double.NaN);
			FormulaData89.Name = "AA35";
			FormulaData89.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData FormulaData90 = IF(DALDARA == 7.0 & FormulaData31 == -1.0 & FormulaData54, STOCK, double.NaN);
			FormulaData90.Name = "AA36";
			FormulaData90.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData FormulaData91 = IF(DALDARA == 7.0 & FormulaData31 == 1.0 & FormulaData53, STOCK, double.NaN);
			FormulaData91.Name = "AA37";
			FormulaData91.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData FormulaData92 = IF(DALDARA == 7.0 & FormulaData31 == 1.0 & FormulaData54, STOCK, double.NaN);
			FormulaData92.Name = "AA38";
			FormulaData92.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			FormulaData FormulaData93 = IF(DALDARA == 7.0 & FormulaData31 == 0.0 & FormulaData53, STOCK, double.NaN);
			FormulaData93.Name = "AA39";
			FormulaData93.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData FormulaData94 = IF(DALDARA == 7.0 & FormulaData31 == 0.0 & FormulaData54, STOCK, double.NaN);
			FormulaData94.Name = "AA40";
			FormulaData94.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Text display is switched off for all forty AA series, so none of the coloured bars
			// shows text.
			SETTEXTVISIBLE(FormulaData55, false);
			SETTEXTVISIBLE(FormulaData56, false);
			SETTEXTVISIBLE(FormulaData57, false);
			SETTEXTVISIBLE(FormulaData58, false);
			SETTEXTVISIBLE(FormulaData59, false);
			SETTEXTVISIBLE(FormulaData60, false);
			SETTEXTVISIBLE(FormulaData61, false);
			SETTEXTVISIBLE(FormulaData62, false);
			SETTEXTVISIBLE(FormulaData63, false);
			SETTEXTVISIBLE(FormulaData64, false);
			SETTEXTVISIBLE(FormulaData65, false);
			SETTEXTVISIBLE(FormulaData66, false);
			SETTEXTVISIBLE(FormulaData67, false);
			SETTEXTVISIBLE(FormulaData68, false);
			SETTEXTVISIBLE(FormulaData69, false);
			SETTEXTVISIBLE(FormulaData70, false);
			SETTEXTVISIBLE(FormulaData71, false);
			SETTEXTVISIBLE(FormulaData72, false);
			SETTEXTVISIBLE(FormulaData73, false);
			SETTEXTVISIBLE(FormulaData74, false);
			SETTEXTVISIBLE(FormulaData75, false);
			SETTEXTVISIBLE(FormulaData76, false);
			SETTEXTVISIBLE(FormulaData77, false);
			SETTEXTVISIBLE(FormulaData78, false);
			SETTEXTVISIBLE(FormulaData79, false);
			SETTEXTVISIBLE(FormulaData80, false);
			SETTEXTVISIBLE(FormulaData81, false);
			SETTEXTVISIBLE(FormulaData82, false);
			SETTEXTVISIBLE(FormulaData83, false);
			SETTEXTVISIBLE(FormulaData84, false);
			SETTEXTVISIBLE(FormulaData85, false);
			SETTEXTVISIBLE(FormulaData86, false);
			SETTEXTVISIBLE(FormulaData87, false);
			SETTEXTVISIBLE(FormulaData88, false);
			SETTEXTVISIBLE(FormulaData89, false);
			SETTEXTVISIBLE(FormulaData90, false);
			SETTEXTVISIBLE(FormulaData91, false);
			SETTEXTVISIBLE(FormulaData92, false);
			SETTEXTVISIBLE(FormulaData93, false);
			SETTEXTVISIBLE(FormulaData94, false);
			// The package holds the band and level lines, the fills, both EMAs and their shading,
			// BFT and all forty AA series. MID, MIDb, the Sys, Con, P and M series and the SMAs
			// are computed but left out of the package.
			return new FormulaPackage(new FormulaData[]
			{
				FormulaData2,
				FormulaData3,
				FormulaData4,
				FormulaData5,
				FormulaData7,
				FormulaData8,
				FormulaData10,
				FormulaData11,
				FormulaData12,
				FormulaData14,
				FormulaData15,
				FormulaData16,
				FormulaData17,
				FormulaData18,
				FormulaData19,
				FormulaData20,
				FormulaData21,
				FormulaData22,
				FormulaData23,
				FormulaData24,
				FormulaData27,
				FormulaData28,
				FormulaData52,
				FormulaData55,
				FormulaData56,
				FormulaData57,
				FormulaData58,
				FormulaData59,
				FormulaData60,
				FormulaData61,
				FormulaData62,
				FormulaData63,
				FormulaData64,
				FormulaData65,
				FormulaData66,
				FormulaData67,
				FormulaData68,
				FormulaData69,
				FormulaData70,
				FormulaData71,
				FormulaData72,
				FormulaData73,
				FormulaData74,
				FormulaData75,
				FormulaData76,
				FormulaData77,
				FormulaData78,
				FormulaData79,
				FormulaData80,
				FormulaData81,
				FormulaData82,
				FormulaData83,
				FormulaData84,
				FormulaData85,
				FormulaData86,
				FormulaData87,
				FormulaData88,
				FormulaData89,
				FormulaData90,
				FormulaData91,
				FormulaData92,
				FormulaData93,
				FormulaData94
			}, "");
		}

		/// <summary>
		/// Name exposed to the host for this formula; it is a fixed string with no link to the
		/// parameter values.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
			}
		}

		/// <summary>
		/// Returns an empty string, so the formula supplies no description text.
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
