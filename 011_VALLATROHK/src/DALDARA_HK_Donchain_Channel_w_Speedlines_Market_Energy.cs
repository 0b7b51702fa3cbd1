/*
 * Draws a channel, a set of smoothed lines and recoloured price bars, all built in one call to Run
 * from the bar data it is given. The channel is taken from the PER bars before the current one and
 * split into eighths, with each band shaded. Four lines smooth the typical price, are shifted back
 * by DISPLACE bars, and shade the gap between each pair. The bar colouring follows the DALDARA
 * field: values 1 to 10 compare buying and selling pressure over lookbacks of 5 to 50 bars, each
 * scaled by its own average, and 11 compares the close with the two fastest lines. Each series is
 * built from earlier ones, and the returned package holds only the series that are drawn or
 * filled.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Keeps the user parameters as public double fields, each matching by name a parameter
    /// registered in the constructor, and builds every output series inside Run.
    /// </summary>
    [UserCategory("HK")]
	public class DALDARA_HK_Donchain_Channel_w_Speedlines_Market_Energy : FormulaBase
	{
		/// <summary>
		/// Channel lookback in bars, default 60, range 10 to 100. Every channel line scans PER bars
		/// ending at the previous bar, so the current bar never moves the channel.
		/// </summary>
		public double PER;
		/// <summary>
		/// Butterworth period for SL1, default 3.
		/// </summary>
		public double N1;
		/// <summary>
		/// Butterworth period for SL2, default 5. SL1 and SL2 form the fast pair, and their fill
		/// changes brush whenever their order flips.
		/// </summary>
		public double N2;
		/// <summary>
		/// Number of bars that REF shifts every speed line. With the default 2, each line shows the
		/// filter value from two bars earlier, and 0 leaves the lines unshifted.
		/// </summary>
		public double DISPLACE;
		/// <summary>
		/// Picks the pressure formula. Only exactly 1 measures the close against the k-bar extreme.
		/// Any other value, including the registered minimum 0, measures the current low or high
		/// against the extreme of the k bars before.
		/// </summary>
		public double TYPE;
		/// <summary>
		/// Bar count of the SMA that averages each raw pressure series, default 150. That average
		/// is the scale each pressure is divided by.
		/// </summary>
		public double LENGTH;
		/// <summary>
		/// Compared by exact equality with whole numbers, so a fractional value such as 1.5 selects
		/// no colouring mode.
		/// </summary>
		public double DALDARA;
		/// <summary>
		/// Periods of the slower pair SL3 and SL4, defaults 15 and 25. This pair gets its own
		/// conditional fills but plays no part in the bar colouring.
		/// </summary>
		public double N3;
		public double N4;

		/// <summary>
		/// Registers every parameter with its name, default, minimum and maximum, all given as
		/// strings. Each name matches one of the fields above.
		/// </summary>
		public DALDARA_HK_Donchain_Channel_w_Speedlines_Market_Energy()
		{
			AddParam("Per", "60", "10", "100", "", FormulaParamType.Normal);
			AddParam("N1", "3", "1", "10", "", FormulaParamType.Normal);
			AddParam("N2", "5", "2", "20", "", FormulaParamType.Normal);
			AddParam("Displace", "2", "0", "10", "", FormulaParamType.Normal);
			AddParam("Type", "1", "0", "1", "", FormulaParamType.Normal);
			AddParam("Length", "150", "100", "200", "", FormulaParamType.Normal);
			// DALDARA picks the bar-colouring mode: 1 to 10 compare buying against selling pressure
			// for one lookback each, 11 colours by close against the fast speed lines, and 0
			// matches no branch, so no bars are coloured.
			AddParam("DALDARA", "1", "0", "11", "", FormulaParamType.Normal);
			AddParam("N3", "15", "3", "100", "", FormulaParamType.Normal);
			AddParam("N4", "25", "4", "100", "", FormulaParamType.Normal);

		}
		/// <summary>
		/// Builds every series from DP and returns a package of the drawn ones. Series left out of
		/// the package still feed those inside it: Height feeds the levels, and the pressure series
		/// feed the bar colours.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored first, so the provider is in place before any series function below is
			// called.
			DataProvider = DP;

			//{ Donchain Channel }
			FormulaData res = HHV(REF(HIGH, 1), PER);
            // hh, built just above, is the highest high of the PER bars before this one, because
            // REF(HIGH, 1) moves the series back one bar before HHV scans it. hl, lh and ll pair
            // HHV or LLV with the prior highs or lows in the same way.
            res.Name = @"hh";
            res.SetAttrs( @"Width2,ColorBlack");
			FormulaData res2 = HHV(REF(LOW, 1), PER);
            res2.Name = @"hl";
            res2.SetAttrs( @"Width2,ColorBlack");
			FormulaData res3 = LLV(REF(HIGH, 1), PER);
            res3.Name = @"lh";
            res3.SetAttrs( @"Width2,ColorBlack");
			FormulaData res4 = LLV(REF(LOW, 1), PER);
            res4.Name = @"ll";
            res4.SetAttrs( @"Width2,ColorBlack");
			// Height is hl minus lh, the span the seven levels divide into eighths. Example: lh
			// 100 and hl 140 give Height 40, so DCA1 to DCA7 sit at 105, 110 and so on up to 135,
			// with DCA4 at the midpoint 120. If the bars overlap so much that the highest low is
			// below the lowest high, Height is negative and the levels run down from lh toward hl.
			FormulaData res5 = res2 - res3;
            res5.Name = @"Height";
			FormulaData res6 = res3 + (res5 * .125);
            res6.Name = @"DCA1";
            res6.SetAttrs( @"Width2,ColorGold");
			FormulaData res7 = res3 + (res5 * .25);
            res7.Name = @"DCA2";
            res7.SetAttrs( @"Width2,ColorRed");
			FormulaData res8 = res3 + (res5 * .375);
            res8.Name = @"DCA3";
            res8.SetAttrs( @"Width2,ColorGreen");
			FormulaData res9 = res3 + (res5 * .5);
            res9.Name = @"DCA4";
            res9.SetAttrs( @"Width2,ColorBlue");
			FormulaData res10 = res3 + (res5 * .625);
            res10.Name = @"DCA5";
            res10.SetAttrs( @"Width2,ColorGreen");
			FormulaData res11 = res3 + (res5 * .75);
            res11.Name = @"DCA6";
            res11.SetAttrs( @"Width2,ColorRed");
			FormulaData res12 = res3 + (res5 * .875);
            res12.Name = @"DCA7";
            res12.SetAttrs( @"Width2,ColorGold");
			// Each of the ten fills has the constant condition 1, so it covers every bar. Eight
			// bands lie between neighbouring levels from hl down to lh, and the last two span hh
			// to hl above and lh to ll below. The brushes mirror around DCA4, so each band matches
			// the band the same distance on the other side of the midpoint.
			FormulaData res13 = FILLRGN(1, res2, res12);
            res13.SetAttrs( @"ExtendLR,Brush#30FFD700");
			FormulaData res14 = FILLRGN(1, res12, res11);
            res14.SetAttrs( @"ExtendLR,Brush#20FF0000");
			FormulaData res15 = FILLRGN(1, res11, res10);
            res15.SetAttrs( @"ExtendLR,Brush#3098FB98");
			FormulaData res16 = FILLRGN(1, res10, res9);
            res16.SetAttrs( @"ExtendLR,Brush#3000FFFF");
			FormulaData res17 = FILLRGN(1, res9, res8);
            res17.SetAttrs( @"ExtendLR,Brush#3000FFFF");
			FormulaData res18 = FILLRGN(1, res8, res7);
            res18.SetAttrs( @"ExtendLR,Brush#3098FB98");
			FormulaData res19 = FILLRGN(1, res7, res6);
            res19.SetAttrs( @"ExtendLR,Brush#20FF0000");
			FormulaData res20 = FILLRGN(1, res6, res3);
            res20.SetAttrs( @"ExtendLR,Brush#30FFD700");
			FormulaData res21 = FILLRGN(1, res, res2);
            res21.SetAttrs( @"ExtendLR,Brush#40FF0000");
			FormulaData res22 = FILLRGN(1, res3, res4);
            res22.SetAttrs( @"ExtendLR,Brush#4098FB98");
			// Of the seven levels, only DCA4 goes into the returned package. The other six serve
			// only as edges of the fills above.
			SETTEXTVISIBLE(res, false);
			SETTEXTVISIBLE(res4, false);
			SETTEXTVISIBLE(res2, false);
			SETTEXTVISIBLE(res3, false);
			SETTEXTVISIBLE(res6, false);
			SETTEXTVISIBLE(res7, false);
			SETTEXTVISIBLE(res8, false);
			SETTEXTVISIBLE(res9, false);
			SETTEXTVISIBLE(res10, false);
			SETTEXTVISIBLE(res11, false);
			SETTEXTVISIBLE(res12, false);

			//{ HiLo }
			FormulaData res23 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, N1), DISPLACE);
            // SL1, built just above, smooths the typical price (HIGH + LOW + CLOSE) / 3 with a
            // two-pole Butterworth filter of period N1, then shifts it DISPLACE bars with REF. SL2
            // to SL4 repeat this with N2, N3 and N4. Example: high 12, low 9 and close 9 give a
            // typical price of 10.
            res23.Name = @"SL1";
            res23.SetAttrs( @"width3,ColorCyan");
			FormulaData res24 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, N2), DISPLACE);
            res24.Name = @"SL2";
            res24.SetAttrs( @"width3,ColorMagenta");
			FormulaData res25 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, N3), DISPLACE);
            res25.Name = @"SL3";
            res25.SetAttrs( @"width3,ColorBlue");
			FormulaData res26 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE) / 3, N4), DISPLACE);
            res26.Name = @"SL4";
            res26.SetAttrs( @"width3,ColorRed");
			// Each pair gets two fills with opposite conditions, so the brush shows which line is
			// on top. On bars where the two lines are exactly equal, neither condition holds and
			// that gap is left unshaded.
			FormulaData res27 = FILLRGN(((res23 > res24)), res23, res24);
			res27.SetAttrs( @"Brush#6000FFFF");
			FormulaData res28 = FILLRGN(((res24 > res23)), res23, res24);
			res28.SetAttrs( @"Brush#60FF00FF");
			FormulaData res29 = FILLRGN(((res25 > res26)), res25, res26);
			res29.SetAttrs( @"Brush#500000FF");
			FormulaData res30 = FILLRGN(((res26 > res25)), res25, res26);
			res30.SetAttrs( @"Brush#50FF0000");
			// SLMx and SLMn are the upper and lower of SL1 and SL2 on each bar, and they are used
			// only by DALDARA mode 11.
			FormulaData res31 = MAX(res23, res24);
            res31.Name = @"SLMx";
			FormulaData res32 = MIN(res23, res24);
            res32.Name = @"SLMn";
			FormulaData res33 = MAX(res25, res26);
            res33.Name = @"SLMx2";
			FormulaData res34 = MIN(res25, res26);
            res34.Name = @"SLMn2";
			SETTEXTVISIBLE(res23, false);
			SETTEXTVISIBLE(res24, false);
			SETTEXTVISIBLE(res25, false);
			SETTEXTVISIBLE(res26, false);

			//{ Buying Pressure }
			FormulaData res35 = IF((TYPE == 1), CLOSE - LLV(LOW, 5), LOW - REF(LLV(LOW, 5), 1));
            // VBuy1 looks back 5 bars, and each next VBuy adds 5, up to 50 for VBuy10. With TYPE 1
            // the value is the close minus the lowest low of the last k bars, current bar
            // included, so it is not negative while closes sit at or above their bar's low.
            // Example: close 105 and a 5-bar low of 100 give 5. Otherwise it is the current low
            // minus the lowest low of the k earlier bars, which is negative when the low breaks
            // that earlier floor.
            res35.Name = @"VBuy1";
			FormulaData res36 = IF((TYPE == 1), CLOSE - LLV(LOW, 10), LOW - REF(LLV(LOW, 10), 1));
            res36.Name = @"VBuy2";
			FormulaData res37 = IF((TYPE == 1), CLOSE - LLV(LOW, 15), LOW - REF(LLV(LOW, 15), 1));
            res37.Name = @"VBuy3";
			FormulaData res38 = IF((TYPE == 1), CLOSE - LLV(LOW, 20), LOW - REF(LLV(LOW, 20), 1));
            res38.Name = @"VBuy4";
			FormulaData res39 = IF((TYPE == 1), CLOSE - LLV(LOW, 25), LOW - REF(LLV(LOW, 25), 1));
            res39.Name = @"VBuy5";
			FormulaData res40 = IF((TYPE == 1), CLOSE - LLV(LOW, 30), LOW - REF(LLV(LOW, 30), 1));
            res40.Name = @"VBuy6";
			FormulaData res41 = IF((TYPE == 1), CLOSE - LLV(LOW, 35), LOW - REF(LLV(LOW, 35), 1));
            res41.Name = @"VBuy7";
			FormulaData res42 = IF((TYPE == 1), CLOSE - LLV(LOW, 40), LOW - REF(LLV(LOW, 40), 1));
            res42.Name = @"VBuy8";
			FormulaData res43 = IF((TYPE == 1), CLOSE - LLV(LOW, 45), LOW - REF(LLV(LOW, 45), 1));
            res43.Name = @"VBuy9";
			FormulaData res44 = IF((TYPE == 1), CLOSE - LLV(LOW, 50), LOW - REF(LLV(LOW, 50), 1));
            res44.Name = @"VBuy10";
			// AvgBP k is the LENGTH-bar SMA of VBuy k and serves as the scale for BuyPCT k.
			FormulaData res45 = SMA(res35, LENGTH);
            res45.Name = @"AvgBP1";
			FormulaData res46 = SMA(res36, LENGTH);
            res46.Name = @"AvgBP2";
			FormulaData res47 = SMA(res37, LENGTH);
            res47.Name = @"AvgBP3";
			FormulaData res48 = SMA(res38, LENGTH);
            res48.Name = @"AvgBP4";
			FormulaData res49 = SMA(res39, LENGTH);
            res49.Name = @"AvgBP5";
			FormulaData res50 = SMA(res40, LENGTH);
            res50.Name = @"AvgBP6";
			FormulaData res51 = SMA(res41, LENGTH);
            res51.Name = @"AvgBP7";
			FormulaData res52 = SMA(res42, LENGTH);
            res52.Name = @"AvgBP8";
			FormulaData res53 = SMA(res43, LENGTH);
            res53.Name = @"AvgBP9";
			FormulaData res54 = SMA(res44, LENGTH);
            res54.Name = @"AvgBP10";
			// VarZB is twice the average, or 1 when that product is exactly 0, so the division in
			// BuyPCT never has a zero divisor. A raw value equal to its average therefore maps to
			// 50.
			FormulaData res55 = IF((2 * res45 == 0), 1, 2 * res45);
            res55.Name = @"VarZB1";
			FormulaData res56 = IF((2 * res46 == 0), 1, 2 * res46);
            res56.Name = @"VarZB2";
			FormulaData res57 = IF((2 * res47 == 0), 1, 2 * res47);
            res57.Name = @"VarZB3";
			FormulaData res58 = IF((2 * res48 == 0), 1, 2 * res48);
            res58.Name = @"VarZB4";
			FormulaData res59 = IF((2 * res49 == 0), 1, 2 * res49);
            res59.Name = @"VarZB5";
			FormulaData res60 = IF((2 * res50 == 0), 1, 2 * res50);
            res60.Name = @"VarZB6";
			FormulaData res61 = IF((2 * res51 == 0), 1, 2 * res51);
            res61.Name = @"VarZB7";
			FormulaData res62 = IF((2 * res52 == 0), 1, 2 * res52);
            res62.Name = @"VarZB8";
			FormulaData res63 = IF((2 * res53 == 0), 1, 2 * res53);
            res63.Name = @"VarZB9";
			FormulaData res64 = IF((2 * res54 == 0), 1, 2 * res54);
            res64.Name = @"VarZB10";
			// BuyPCT is the raw pressure as a percentage of VarZB. Example: VBuy1 5 with AvgBP1 4
			// gives VarZB1 8 and BuyPCT1 62.5. If AvgBP1 is 0, VarZB1 becomes 1, so the same VBuy1
			// of 5 gives 500.
			FormulaData res65 = (res35 / res55) * 100;
            res65.Name = @"BuyPCT1";
			FormulaData res66 = (res36 / res56) * 100;
            res66.Name = @"BuyPCT2";
			FormulaData res67 = (res37 / res57) * 100;
            res67.Name = @"BuyPCT3";
			FormulaData res68 = (res38 / res58) * 100;
            res68.Name = @"BuyPCT4";
			FormulaData res69 = (res39 / res59) * 100;
            res69.Name = @"BuyPCT5";
			FormulaData res70 = (res40 / res60) * 100;
            res70.Name = @"BuyPCT6";
			FormulaData res71 = (res41 / res61) * 100;
            res71.Name = @"BuyPCT7";
			FormulaData res72 = (res42 / res62) * 100;
            res72.Name = @"BuyPCT8";
			FormulaData res73 = (res43 / res63) * 100;
            res73.Name = @"BuyPCT9";
			FormulaData res74 = (res44 / res64) * 100;
            res74.Name = @"BuyPCT10";
			// This mirrors the buying side: the distance of the close below the N-bar high, or in
			// the other mode the prior N-bar high minus the current high. Lookback k here must
			// pair with VBuy k, because DALDARA compares them index by index.
			FormulaData sellP1 = IF((TYPE == 1), HHV(HIGH, 5) - CLOSE, REF(HHV(HIGH, 5), 1) - HIGH);
            sellP1.Name = @"VSell1";
			FormulaData sellP2 = IF((TYPE == 1), HHV(HIGH, 10) - CLOSE, REF(HHV(HIGH, 10), 1) - HIGH);
            sellP2.Name = @"VSell2";
			FormulaData sellP3 = IF((TYPE == 1), HHV(HIGH, 15) - CLOSE, REF(HHV(HIGH, 15), 1) - HIGH);
            sellP3.Name = @"VSell3";
			FormulaData sellP4 = IF((TYPE == 1), HHV(HIGH, 20) - CLOSE, REF(HHV(HIGH, 20), 1) - HIGH);
            sellP4.Name = @"VSell4";
			FormulaData sellP5 = IF((TYPE == 1), HHV(HIGH, 25) - CLOSE, REF(HHV(HIGH, 25), 1) - HIGH);
            sellP5.Name = @"VSell5";
			FormulaData sellP6 = IF((TYPE == 1), HHV(HIGH, 30) - CLOSE, REF(HHV(HIGH, 30), 1) - HIGH);
            sellP6.Name = @"VSell6";
			FormulaData sellP7 = IF((TYPE == 1), HHV(HIGH, 35) - CLOSE, REF(HHV(HIGH, 35), 1) - HIGH);
            sellP7.Name = @"VSell7";
			FormulaData sellP8 = IF((TYPE == 1), HHV(HIGH, 40) - CLOSE, REF(HHV(HIGH, 40), 1) - HIGH);
            sellP8.Name = @"VSell8";
			FormulaData sellP9 = IF((TYPE == 1), HHV(HIGH, 45) - CLOSE, REF(HHV(HIGH, 45), 1) - HIGH);
            sellP9.Name = @"VSell9";
			FormulaData sellP10 = IF((TYPE == 1), HHV(HIGH, 50) - CLOSE, REF(HHV(HIGH, 50), 1) - HIGH);
            sellP10.Name = @"VSell10";
			// The sell side uses the same averaging, zero guard and scaling as the buy side, so
			// SellPCT k is directly comparable to BuyPCT k.
			FormulaData sellP11 = SMA(sellP1, LENGTH);
            sellP11.Name = @"AvgSP1";
			FormulaData sellP22 = SMA(sellP2, LENGTH);
            sellP22.Name = @"AvgSP2";
			FormulaData sellP33 = SMA(sellP3, LENGTH);
            sellP33.Name = @"AvgSP3";
			FormulaData sellP44 = SMA(sellP4, LENGTH);
            sellP44.Name = @"AvgSP4";
			FormulaData sellP55 = SMA(sellP5, LENGTH);
            sellP55.Name = @"AvgSP5";
			FormulaData sellP66 = SMA(sellP6, LENGTH);
            sellP66.Name = @"AvgSP6";
			FormulaData sellP77 = SMA(sellP7, LENGTH);
            sellP77.Name = @"AvgSP7";
			FormulaData sellP88 = SMA(sellP8, LENGTH);
            sellP88.Name = @"AvgSP8";
			FormulaData sellP99 = SMA(sellP9, LENGTH);
            sellP99.Name = @"AvgSP9";
			FormulaData sellP100 = SMA(sellP10, LENGTH);
            sellP100.Name = @"AvgSP10";
			// Same zero guard as VarZB: twice the average, or 1 when that product is 0.
			FormulaData res75 = IF((2 * sellP11 == 0), 1, 2 * sellP11);
            res75.Name = @"VarZS1";
			FormulaData res76 = IF((2 * sellP22 == 0), 1, 2 * sellP22);
            res76.Name = @"VarZS2";
			FormulaData res77 = IF((2 * sellP33 == 0), 1, 2 * sellP33);
            res77.Name = @"VarZS3";
			FormulaData res78 = IF((2 * sellP44 == 0), 1, 2 * sellP44);
            res78.Name = @"VarZS4";
			FormulaData res79 = IF((2 * sellP55 == 0), 1, 2 * sellP55);
            res79.Name = @"VarZS5";
			FormulaData res80 = IF((2 * sellP66 == 0), 1, 2 * sellP66);
            res80.Name = @"VarZS6";
			FormulaData res81 = IF((2 * sellP77 == 0), 1, 2 * sellP77);
            res81.Name = @"VarZS7";
			FormulaData res82 = IF((2 * sellP88 == 0), 1, 2 * sellP88);
            res82.Name = @"VarZS8";
			FormulaData res83 = IF((2 * sellP99 == 0), 1, 2 * sellP99);
            res83.Name = @"VarZS9";
			FormulaData res84 = IF((2 * sellP100 == 0), 1, 2 * sellP100);
            res84.Name = @"VarZS10";
			// Example: VSell1 3 with AvgSP1 2 gives VarZS1 4 and SellPCT1 75.
			FormulaData res85 = (sellP1 / res75) * 100;
            res85.Name = @"SellPCT1";
			FormulaData res86 = (sellP2 / res76) * 100;
            res86.Name = @"SellPCT2";
			FormulaData res87 = (sellP3 / res77) * 100;
            res87.Name = @"SellPCT3";
			FormulaData res88 = (sellP4 / res78) * 100;
            res88.Name = @"SellPCT4";
			FormulaData res89 = (sellP5 / res79) * 100;
            res89.Name = @"SellPCT5";
			FormulaData res90 = (sellP6 / res80) * 100;
            res90.Name = @"SellPCT6";
			FormulaData res91 = (sellP7 / res81) * 100;
            res91.Name = @"SellPCT7";
			FormulaData res92 = (sellP8 / res82) * 100;
            res92.Name = @"SellPCT8";
			FormulaData res93 = (sellP9 / res83) * 100;
            res93.Name = @"SellPCT9";
			FormulaData res94 = (sellP10 / res84) * 100;
            res94.Name = @"SellPCT10";
			// Closeup uses >=, so a bar closing level with the previous close counts as up and
			// gets the hollow white body. CloseDn is the strict opposite, so wherever both closes
			// exist exactly one of them holds.
			FormulaData res95 = (CLOSE >= REF(CLOSE, 1));
            res95.Name = @"Closeup";
			FormulaData res96 = (CLOSE < REF(CLOSE, 1));
            res96.Name = @"CloseDn";
			// Each DALDARA value draws four series: red when selling beats buying and blue when buying
			// beats selling, with a hollow white body on up closes and a solid body on down
			// closes. All other series give NaN, so only the selected mode paints bars.
			FormulaData res97 = IF((DALDARA == 1) & (res65 < res85) & res95, STOCK, double.NaN);
            res97.Name = @"AA1";
            res97.SetAttrs( @"width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData res98 = IF((DALDARA == 1) & (res65 < res85) & res96, STOCK, double.NaN);
            res98.Name = @"AA2";
            res98.SetAttrs( @"width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData res99 = IF((DALDARA == 1) & (res65 > res85) & res95, STOCK, double.NaN);
            res99.Name = @"AA3";
            res99.SetAttrs( @"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData res100 = IF((DALDARA == 1) & (res65 > res85) & res96, STOCK, double.NaN);
            res100.Name = @"AA4";
            res100.SetAttrs( @"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Mode 2 repeats the same four cases with the 10-bar pair BuyPCT2 and SellPCT2. Each
			// later block adds 5 bars and keeps the same colour and body order.
			FormulaData res101 = IF((DALDARA == 2) & (res66 < res86) & res95, STOCK, double.NaN);
            res101.Name = @"AA5";
            res101.SetAttrs( @"width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData res102 = IF((DALDARA == 2) & (res66 < res86) & res96, STOCK, double.NaN);
            res102.Name = @"AA6";
            res102.SetAttrs( @"width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData res103 = IF((DALDARA == 2) & (res66 > res86) & res95, STOCK, double.NaN);
            res103.Name = @"AA7";
            res103.SetAttrs( @"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData res104 = IF((DALDARA == 2) & (res66 > res86) & res96, STOCK, double.NaN);
            res104.Name = @"AA8";
            res104.SetAttrs( @"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData res105 = IF((DALDARA == 3) & (res67 < res87) & res95, STOCK, double.NaN);
            res105.Name = @"AA9";
            res105.SetAttrs( @"width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData res106 = IF((DALDARA == 3) & (res67 < res87) & res96, STOCK, double.NaN);
            res106.Name = @"AA10";
            res106.SetAttrs( @"width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData res107 = IF((DALDARA == 3) & (res67 > res87) & res95, STOCK, double.NaN);
            res107.Name = @"AA11";
            res107.SetAttrs( @"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData res108 = IF((DALDARA == 3) & (res67 > res87) & res96, STOCK, double.NaN);
            res108.Name = @"AA12";
            res108.SetAttrs( @"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData res109 = IF((DALDARA == 4) & (res68 < res88) & res95, STOCK, double.NaN);
            res109.Name = @"AA13";
            res109.SetAttrs( @"width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData res110 = IF((DALDARA == 4) & (res68 < res88) & res96, STOCK, double.NaN);
            res110.Name = @"AA14";
            res110.SetAttrs( @"width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData res111 = IF((DALDARA == 4) & (res68 > res88) & res95, STOCK, double.NaN);
            res111.Name = @"AA15";
            res111.SetAttrs( @"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData res112 = IF((DALDARA == 4) & (res68 > res88) & res96, STOCK, double.NaN);
            res112.Name = @"AA16";
            res112.SetAttrs( @"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData res113 = IF((DALDARA == 5) & (res69 < res89) & res95, STOCK, double.NaN);
            res113.Name = @"AA17";
            res113.SetAttrs( @"width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData res114 = IF((DALDARA == 5) & (res69 < res89) & res96, STOCK, double.NaN);
            res114.Name = @"AA18";
            res114.SetAttrs( @"width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData res115 = IF((DALDARA == 5) & (res69 > res89) & res95, STOCK, double.NaN);
            res115.Name = @"AA19";
            res115.SetAttrs( @"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData res116 = IF((DALDARA == 5) & (res69 > res89) & res96, STOCK, double.NaN);
            res116.Name = @"AA20";
            res116.SetAttrs( @"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData res117 = IF((DALDARA == 6) & (res70 < res90) & res95, STOCK, double.NaN);
            res117.Name = @"AA21";
            res117.SetAttrs( @"width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData res118 = IF((DALDARA == 6) & (res70 < res90) & res96, STOCK, double.NaN);
            res118.Name = @"AA22";
            res118.SetAttrs( @"width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData res119 = IF((DALDARA == 6) & (res70 > res90) & res95, STOCK, double.NaN);
            res119.Name = @"AA23";
            res119.SetAttrs( @"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData res120 = IF((DALDARA == 6) & (res70 > res90) & res96, STOCK, double.NaN);
            res120.Name = @"AA24";
            res120.SetAttrs( @"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData res121 = IF((DALDARA == 7) & (res71 < res91) & res95, STOCK, double.NaN);
            res121.Name = @"AA25";
            res121.SetAttrs( @"width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData res122 = IF((DALDARA == 7) & (res71 < res91) & res96, STOCK, double.NaN);
            res122.Name = @"AA26";
            res122.SetAttrs( @"width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData res123 = IF((DALDARA == 7) & (res71 > res91) & res95, STOCK, double.NaN);
            res123.Name = @"AA27";
            res123.SetAttrs( @"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData res124 = IF((DALDARA == 7) & (res71 > res91) & res96, STOCK, double.NaN);
            res124.Name = @"AA28";
            res124.SetAttrs( @"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData res125 = IF((DALDARA == 8) & (res72 < res92) & res95, STOCK, double.NaN);
            res125.Name = @"AA29";
            res125.SetAttrs( @"width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData res126 = IF((DALDARA == 8) & (res72 < res92) & res96, STOCK, double.NaN);
            res126.Name = @"AA30";
            res126.SetAttrs( @"width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData res127 = IF((DALDARA == 8) & (res72 > res92) & res95, STOCK, double.NaN);
            res127.Name = @"AA31";
            res127.SetAttrs( @"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData res128 = IF((DALDARA == 8) & (res72 > res92) & res96, STOCK, double.NaN);
            res128.Name = @"AA32";
            res128.SetAttrs( @"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData res129 = IF((DALDARA == 9) & (res73 < res93) & res95, STOCK, double.NaN);
            res129.Name = @"AA33";
            res129.SetAttrs( @"width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData res130 = IF((DALDARA == 9) & (res73 < res93) & res96, STOCK, double.NaN);
            res130.Name = @"AA34";
            res130.SetAttrs( @"width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData res131 = IF((DALDARA == 9) & (res73 > res93) & res95, STOCK, double.NaN);
            res131.Name = @"AA35";
            res131.SetAttrs( @"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData res132 = IF((DALDARA == 9) & (res73 > res93) & res96, STOCK, double.NaN);
            res132.Name = @"AA36";
            res132.SetAttrs( @"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Mode 10 is the last pressure mode and uses the 50-bar pair. Its series carry the
			// names AA37 to AA40.
			FormulaData res133 = IF((DALDARA == 10) & (res74 < res94) & res95, STOCK, double.NaN);
            res133.Name = @"AA37";
            res133.SetAttrs( @"width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData res134 = IF((DALDARA == 10) & (res74 < res94) & res96, STOCK, double.NaN);
            res134.Name = @"AA38";
            res134.SetAttrs( @"width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData res135 = IF((DALDARA == 10) & (res74 > res94) & res95, STOCK, double.NaN);
            res135.Name = @"AA39";
            res135.SetAttrs( @"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData res136 = IF((DALDARA == 10) & (res74 > res94) & res96, STOCK, double.NaN);
            res136.Name = @"AA40";
            res136.SetAttrs( @"width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			// Mode 11 ignores the pressure values. A close below SLMn is red, a close at or above
			// SLMx is blue, and a close between them (or on the lower line) is gold. A close
			// exactly on SLMn, below SLMx, is gold.
			FormulaData DALDARA_11 = IF((DALDARA == 11) & (CLOSE < res32) & res95, STOCK, double.NaN);
            // Example: SL1 101 and SL2 99 give SLMx 101 and SLMn 99. A close of 98 is then red,
            // 100 is gold and 101 is blue, with a hollow body on an up or flat close and a solid
            // body on a down close.
            DALDARA_11.Name = @"AA41";
            DALDARA_11.SetAttrs( @"width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData res137 = IF((DALDARA == 11) & (CLOSE < res32) & res96, STOCK, double.NaN);
            res137.Name = @"AA42";
            res137.SetAttrs( @"width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData res138 = IF((DALDARA == 11) & (CLOSE >= res31) & res95, STOCK, double.NaN);
            res138.Name = @"AA43";
            res138.SetAttrs( @"width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData res139 = IF((DALDARA == 11) & (CLOSE >= res31) & res96, STOCK, double.NaN);
            res139.Name = @"AA44";
            res139.SetAttrs( @"width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			// The gold test needs both bounds: the close must be below SLMx and at or above SLMn.
			// When SL1 equals SL2 that range is empty, so every close is coloured either red or
			// blue.
			FormulaData res140 = IF((DALDARA == 11) & (CLOSE < res31) & (CLOSE >= res32) & res95, STOCK, double.NaN);
            res140.Name = @"AA45";
            res140.SetAttrs( @"width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData res141 = IF((DALDARA == 11) & (CLOSE < res31) & (CLOSE >= res32) & res96, STOCK, double.NaN);
            res141.Name = @"AA46";
            res141.SetAttrs( @"width2,MONOSTOCK,BRUSHGold,COLORGold");

			// All 46 colouring series, AA1 to AA46, get SETTEXTVISIBLE with false, in the order
			// they were built.
			SETTEXTVISIBLE(res97, false);
			SETTEXTVISIBLE(res98, false);
			SETTEXTVISIBLE(res99, false);
			SETTEXTVISIBLE(res100, false);
			SETTEXTVISIBLE(res101, false);
			SETTEXTVISIBLE(res102, false);
			SETTEXTVISIBLE(res103, false);
			SETTEXTVISIBLE(res104, false);
			SETTEXTVISIBLE(res105, false);
			SETTEXTVISIBLE(res106, false);
			SETTEXTVISIBLE(res107, false);
			SETTEXTVISIBLE(res108, false);
			SETTEXTVISIBLE(res109, false);
			SETTEXTVISIBLE(res110, false);
			SETTEXTVISIBLE(res111, false);
			SETTEXTVISIBLE(res112, false);
			SETTEXTVISIBLE(res113, false);
			SETTEXTVISIBLE(res114, false);
			SETTEXTVISIBLE(res115, false);
			SETTEXTVISIBLE(res116, false);
			SETTEXTVISIBLE(res117, false);
			SETTEXTVISIBLE(res118, false);
			SETTEXTVISIBLE(res119, false);
			SETTEXTVISIBLE(res120, false);
			SETTEXTVISIBLE(res121, false);
			SETTEXTVISIBLE(res122, false);
			SETTEXTVISIBLE(res123, false);
			SETTEXTVISIBLE(res124, false);
			SETTEXTVISIBLE(res125, false);
			SETTEXTVISIBLE(res126, false);
			SETTEXTVISIBLE(res127, false);
			SETTEXTVISIBLE(res128, false);
			SETTEXTVISIBLE(res129, false);
			SETTEXTVISIBLE(res130, false);
			SETTEXTVISIBLE(res131, false);
			SETTEXTVISIBLE(res132, false);
			SETTEXTVISIBLE(res133, false);
			SETTEXTVISIBLE(res134, false);
			SETTEXTVISIBLE(res135, false);
			SETTEXTVISIBLE(res136, false);
			SETTEXTVISIBLE(DALDARA_11, false);
			SETTEXTVISIBLE(res137, false);
			SETTEXTVISIBLE(res138, false);
			SETTEXTVISIBLE(res139, false);
			SETTEXTVISIBLE(res140, false);
			SETTEXTVISIBLE(res141, false);
			// The package holds 69 series: the four outer channel lines, DCA4, the ten band fills,
			// the four speed lines, their four conditional fills and all 46 colouring series.
			// Height, the six other levels, SLMx, SLMn and every pressure series are left out and
			// reach the chart only through the series built from them.
			return new FormulaPackage(new FormulaData[] { res, res2, res3, res4, res9, res13, res14, res15, res16, res17, res18, res19, res20, res21, res22, res23, res24, res25, res26, res27, res28, res29, res30, res97, res98, res99, res100, res101, res102, res103, res104, res105, res106, res107, res108, res109, res110, res111, res112, res113, res114, res115, res116, res117, res118, res119, res120, res121, res122, res123, res124, res125, res126, res127, res128, res129, res130, res131, res132, res133, res134, res135, res136, DALDARA_11, res137, res138, res139, res140, res141 }, "");
		}
				
		/// <summary>
		/// Returns the fixed name "Bands", which does not depend on any parameter.
		/// </summary>
		public override string LongName
		{
			get { return "Bands"	;}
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
