/*
 * Builds chart series from price bars: three pivot lines that are moving averages of the typical
 * price (H+L+C)/3 over 60, 15 and 3 bars, each taken from the previous bar, then
 * standard-deviation bands and ATR bands around the 60-bar line. From the outer deviation bands it
 * derives a position ratio B, bucket flags, a bucket number and width ratios. Crossing codes then
 * report, per bar, which line the close or a pivot line crossed. Run sets DataProvider first,
 * builds each series in order and returns them together in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
	[UserCategory("HK")]
	public class HK_PL_Dots_w_ATR_Bands_w_Bollinger_Bands_60_Template : FormulaBase {
		/// <summary>
		/// Multiplier on the 60-bar population standard deviation of the close for the inner bands
		/// HH and LL.
		/// </summary>
		public double P;
		/// <summary>
		/// Multiplier for the outer bands HH2 and LL2, which also set B, BW, BNUM and the A lines.
		/// </summary>
		public double P2;


		public HK_PL_Dots_w_ATR_Bands_w_Bollinger_Bands_60_Template() {
			AddParam("P", "1", "0", "100", "", FormulaParamType.Float);
			AddParam("P2", "2", "0", "100", "", FormulaParamType.Float);
		}


		public override FormulaPackage Run(IDataProvider DP) {
			DataProvider = DP;

			// MD is the 60-bar average shifted one bar back, so a bar's value is built only from
			// earlier bars; a bar with H=12, L=8, C=10 adds a typical price of 10.
			var MD_ = REF(MA((H + L + C) / 3d, 60d), 1d);
			MD_.Name = "MD";
			MD_.SetAttrs("width2,ColorBlue");

			var WD_ = REF(MA((H + L + C) / 3d, 15d), 1d);
			WD_.Name = "WD";
			WD_.SetAttrs("Width2,ColorRed");

			var DD_ = REF(MA((H + L + C) / 3d, 3d), 1d);
			DD_.Name = "DD";
			DD_.SetAttrs("Width2,ColorLime");

			// DD shifted one more bar, so DD1 is the 3-bar pivot as it stood two bars back.
			var DD1_ = REF(DD_, 1d);
			DD1_.Name = "DD1";
			DD1_.SetAttrs("Width2,ColorDarkGreen");

			// With MD=100, a standard deviation of 2 and P=1, HH is 102 and LL is 98; with P2=2,
			// HH2 is 104 and LL2 is 96.
			var HH_ = MD_ + P * STDP(CLOSE, 60d);
			HH_.Name = "HH";
			HH_.SetAttrs("width2,colorBlack");

			var LL_ = MD_ - P * STDP(CLOSE, 60d);
			LL_.Name = "LL";
			LL_.SetAttrs("width2,colorBlack");

			var HH2_ = MD_ + P2 * STDP(CLOSE, 60d);
			HH2_.Name = "HH2";
			HH2_.SetAttrs("width2,colorBlack");

			var LL2_ = MD_ - P2 * STDP(CLOSE, 60d);
			LL2_.Name = "LL2";
			LL2_.SetAttrs("width2,colorBlack");

			var BU_ = HH2_ - LL2_;
			BU_.Name = "Height";

			// B places the close within the outer channel: close 102 with LL2=96 and HH2=104 gives
			// 6/8 = 0.75. When P2 is 0 or all 60 closes are equal, the denominator is 0.
			var B_ = (C - LL2_) / (HH2_ - LL2_);
			B_.Name = "B";
			B_.SetAttrs("width2,ColorBlue");

			// b0 to b11 cut B into twelve ranges, each open at the bottom and closed at the top,
			// so any finite B sets exactly one flag; B=0.75 sets b8.
			var b0_ = B_ <= 0d;  // 100% Below zone
			b0_.Name = "b0";

			var b1_ = B_ > 0d & B_ <= .1;
			b1_.Name = "b1";

			var b2_ = B_ > .1 & B_ <= .2;
			b2_.Name = "b2";

			var b3_ = B_ > .2 & B_ <= .3;
			b3_.Name = "b3";

			var b4_ = B_ > .3 & B_ <= .4;
			b4_.Name = "b4";

			var b5_ = B_ > .4 & B_ <= .5;
			b5_.Name = "b5";

			var b6_ = B_ > .5 & B_ <= .6;
			b6_.Name = "b6";

			var b7_ = B_ > .6 & B_ <= .7;
			b7_.Name = "b7";

			var b8_ = B_ > .7 & B_ <= .8;
			b8_.Name = "b8";

			var b9_ = B_ > .8 & B_ <= .9;
			b9_.Name = "b9";

			var b10_ = B_ > .9 & B_ <= 1d;
			b10_.Name = "b10";

			var b11_ = B_ > 1d;  // 100% Above zone
			b11_.Name = "b11";

			// Treating each true flag as 1, the sum equals the index of the one set flag, so
			// B=0.75 gives BNUM 8.
			var BNUM_ =
			            b0_ * 0d +
			            b1_ * 1d +
			            b2_ * 2d +
			            b3_ * 3d +
			            b4_ * 4d +
			            b5_ * 5d +
			            b6_ * 6d +
			            b7_ * 7d +
			            b8_ * 8d +
			            b9_ * 9d +
			            b10_ * 10d +
			            b11_ * 11d;
				BNUM_.Name = "BNUM";

			// Pulls the Chg output of the PercentBChg formula with arguments 60 and 2 through the
			// same data provider.
			var B1DC_ = FML(DP, "PercentBChg(60,2)[Chg]");
			B1DC_.Name = "B1DC";

			// Outer channel width relative to MD: 8/100 = 0.08 in the example above.
			var BW_ = (HH2_ - LL2_) / (MD_);
			BW_.Name = "BW";

			// (102-96)/100 = 0.06; this equals B times BW, so BXBW below gives the same value.
			var PBXBW_ = (CLOSE - LL2_) / (MD_);
			PBXBW_.Name = "PBXBW";

			var BXBW_ = B_ * BW_;
			BXBW_.Name = "BXBW";

			// A3, A5 and A7 sit at 30, 50 and 70 percent of the outer channel; A5 equals MD
			// because the channel is symmetric about it.
			var A3_ = LL2_ + BU_ * .3;
			A3_.Name = "A3";
			A3_.SetAttrs("Width2,ColorGreen");

			var A5_ = LL2_ + BU_ * .5;
			A5_.Name = "A5";
			A5_.SetAttrs("Width2,ColorBlue");

			var A7_ = LL2_ + BU_ * .7;
			A7_.Name = "A7";
			A7_.SetAttrs("Width2,ColorGreen");

			var A = 1d * ATR(10);
			A.Name = "A";

			// TR smooths the 10-bar ATR over 60 bars and scales all the ATR bands.
			var TR_ = MA(A, 60d);
			TR_.Name = "TR";




			//ATR Bands

			var UB4_ = MD_ + 6.85 * TR_;
			// ATR bands sit at MD plus or minus 1.618, 2.618, 4.25 and 6.85 times TR; with MD=100
			// and TR=2, UB1 is 103.236.
			UB4_.Name = "UB4";
			UB4_.SetAttrs("colorViolet");

			var UB3_ = MD_ + 4.25 * TR_;
			UB3_.Name = "UB3";
			UB3_.SetAttrs("ColorOrange");

			var UB2_ = MD_ + 2.618 * TR_;
			UB2_.Name = "UB2";
			UB2_.SetAttrs("ColorViolet");

			var UB1_ = MD_ + 1.618 * TR_;
			UB1_.Name = "UB1";
			UB1_.SetAttrs("ColorOrange");



			var LB1_ = MD_ - 1.618 * TR_;
			LB1_.Name = "LB1";
			LB1_.SetAttrs("ColorOrange");

			var LB2_ = MD_ - 2.618 * TR_;
			LB2_.Name = "LB2";
			LB2_.SetAttrs("ColorViolet");

			var LB3_ = MD_ - 4.25 * TR_;
			LB3_.Name = "LB3";
			LB3_.SetAttrs("ColorOrange");

			var LB4_ = MD_ - 6.85 * TR_;
			LB4_.Name = "LB4";
			LB4_.SetAttrs("ColorViolet");

			// The nested IF returns the code of the first true test, so when one bar's close
			// crosses several bands, the lowest band crossed upward wins: a close going from 95 to
			// 101 crosses LL2=96, LL=98 and MD=100 and gives 1. The code is 0 when nothing is
			// crossed.
			var CXBB_ =
			            IF(CROSSABOVE(CLOSE, LL2_), 1d,
			               IF(CROSSABOVE(CLOSE, LL_), 2d,
			                  IF(CROSSABOVE(CLOSE, MD_), 3d,

			                     IF(CROSSABOVE(CLOSE, HH_), 4d,
			                        IF(CROSSABOVE(CLOSE, HH2_), 5d,
			                           IF(CROSSBELOW(CLOSE, HH2_), -1d,
			                              IF(CROSSBELOW(CLOSE, HH_), -2d,
			                                 IF(CROSSBELOW(CLOSE, MD_), -3d,
			                                    IF(CROSSBELOW(CLOSE, LL_), -4d,
			                                       IF(CROSSBELOW(CLOSE, LL2_), -5d, 0d
			                                      ))))))))));
			CXBB_.Name = "CXBB";

			// Same scheme for the ATR bands: upward crosses give 1 to 9 from LB4 up, downward
			// crosses give -1 to -9 from UB4 down.
			var CXATR_ =
			            IF(CROSSABOVE(CLOSE, LB4_), 1d,
			               IF(CROSSABOVE(CLOSE, LB3_), 2d,
			                  IF(CROSSABOVE(CLOSE, LB2_), 3d,
			                     IF(CROSSABOVE(CLOSE, LB1_), 4d,
			                        IF(CROSSABOVE(CLOSE, MD_), 5d,
			                           IF(CROSSABOVE(CLOSE, UB1_), 6d,
			                              IF(CROSSABOVE(CLOSE, UB2_), 7d,
			                                 IF(CROSSABOVE(CLOSE, UB3_), 8d,
			                                    IF(CROSSABOVE(CLOSE, UB4_), 9d,
			                                       IF(CROSSBELOW(CLOSE, UB4_), -1d,
			                                          IF(CROSSBELOW(CLOSE, UB3_), -2d,
			                                             IF(CROSSBELOW(CLOSE, UB2_), -3d,
			                                                IF(CROSSBELOW(CLOSE, UB1_), -4d,
			                                                   IF(CROSSBELOW(CLOSE, MD_), -5d,
			                                                      IF(CROSSBELOW(CLOSE, LB1_), -6d,
			                                                         IF(CROSSBELOW(CLOSE, LB2_), -7d,
			                                                            IF(CROSSBELOW(CLOSE, LB3_), -8d,
			                                                               IF(CROSSBELOW(CLOSE, LB4_), -9d, 0d
			                                                              ))))))))))))))))));
			CXATR_.Name = "CXATR";





			// Close against the pivot lines, checked from shortest (DD) to longest (MD).
			var CXPLD_ =
			            IF(CROSSABOVE(CLOSE, DD_), 1d,
			               IF(CROSSABOVE(CLOSE, WD_), 2d,
			                  IF(CROSSABOVE(CLOSE, MD_), 3d,
			                     IF(CROSSBELOW(CLOSE, DD_), -1d,
			                        IF(CROSSBELOW(CLOSE, WD_), -2d,
			                           IF(CROSSBELOW(CLOSE, MD_), -3d, 0d
			                          ))))));
			CXPLD_.Name = "CXPLD";

			// A line crossing its own previous value marks a bar where it turns from flat or
			// falling to rising (positive code) or the reverse (negative code).
			var PLDXRPLD_ =
			               IF(CROSSABOVE(DD_, REF(DD_, 1d)), 1d,
			                  IF(CROSSABOVE(WD_, REF(WD_, 1d)), 2d,
			                     IF(CROSSABOVE(MD_, REF(MD_, 1d)), 3d,
			                        IF(CROSSBELOW(DD_, REF(DD_, 1d)), -1d,
			                           IF(CROSSBELOW(WD_, REF(WD_, 1d)), -2d,
			                              IF(CROSSBELOW(MD_, REF(MD_, 1d)), -3d, 0d
			                             ))))));
			PLDXRPLD_.Name = "PLDXRPLD";

			// Crossings between pivot lines: DD over WD, DD over MD, then WD over MD.
			var PDXPLD_ =
			             IF(CROSSABOVE(DD_, WD_), 1d,
			                IF(CROSSABOVE(DD_, MD_), 2d,
			                   IF(CROSSABOVE(WD_, MD_), 3d,
			                      IF(CROSSBELOW(DD_, WD_), -1d,
			                         IF(CROSSBELOW(DD_, MD_), -2d,
			                            IF(CROSSBELOW(WD_, MD_), -3d, 0d
			                           ))))));
			PDXPLD_.Name = "PDXPLD";
			return new FormulaPackage(
					new[] {
						MD_, WD_, DD_, DD1_, HH_, LL_, HH2_, LL2_, B_, b0_, b1_, b2_, b3_, b4_, b5_, b6_, b7_, b8_, b9_, b10_, b11_, BNUM_, B1DC_, BW_, PBXBW_, BXBW_, A5_, UB4_, UB3_, UB2_, UB1_, LB1_, LB2_, LB3_, LB4_, CXBB_, CXATR_, CXPLD_, PLDXRPLD_, PDXPLD_
					}, ""
			);
		}

		public override string LongName => "Template";

		public override string Description => "";
	}
}
