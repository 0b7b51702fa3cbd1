/*
 * Scores momentum across seven Stochastic RSI periods (3, 5, 8, 13, 21, 34 and 55) and draws one
 * filled strip per period on a fixed scale. Run reads closing prices through the data provider and
 * turns each period's RSI into a 0..1 stochastic value. It then sets a flag wherever that value is
 * at least 0.5. The flags are summed into Total and its three-bar average TotalA. Each flag also
 * picks which of two fills covers that period's strip, with the strips stacked from period 3 at
 * the top to period 55 at the bottom.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Puts the indicator under the LANDERA category in the formula list.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_StochRSI : FormulaBase
    {
        public HK_Oracle_Bands_StochRSI() : base() { }
        /// <summary>
        /// Builds every series in one pass and returns thirty of them: Total, TotalA and, for each
        /// of the seven periods, two track lines and two fill regions. The intermediate RSI,
        /// stochastic, band and flag series are computed here but are not placed in the returned
        /// package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before anything else, so that the first read of CLOSE, in the RSI call
            // below, already works on this provider's bars.
            this.DataProvider = DP;
            //---------------STOCH RSI-----------------//
            //var16:=RSI(CLOSE,3);
            FormulaData var16 = RSI(CLOSE, 3);
            // Every period follows the same two steps: an RSI of CLOSE over N bars, then that
            // RSI's position within its own lowest-to-highest range over the last N bars.
            var16.Name = "WRSI3";
            //var17:=(var16-LLV(var16,3))/(HHV(var16,3)-LLV(var16,3));
            FormulaData var17 = (var16 - LLV(var16, 3)) / (HHV(var16, 3) - LLV(var16, 3));
            // The stochastic maps the RSI into 0..1. For example, with a 3-bar RSI low of 40, a
            // high of 70 and a current value of 55, the result is (55-40)/(70-40) = 0.5. It is 1
            // at the window high and 0 at the window low.
            var17.Name = "STOCHRSI3";
            //var18:=RSI(CLOSE,5);
            FormulaData var18 = RSI(CLOSE, 5);
            var18.Name = "WRSI5";
            //var19:=(var18-LLV(var18,5))/(HHV(var18,5)-LLV(var18,5));
            FormulaData var19 = (var18 - LLV(var18, 5)) / (HHV(var18, 5) - LLV(var18, 5));
            var19.Name = "STOCHRSI5";
            //var20:=RSI(CLOSE,8);
            FormulaData var20 = RSI(CLOSE, 8);
            var20.Name = "WRSI8";
            //var21:=(var20-LLV(var20,8))/(HHV(var20,8)-LLV(var20,8));
            FormulaData var21 = (var20 - LLV(var20, 8)) / (HHV(var20, 8) - LLV(var20, 8));
            var21.Name = "STOCHRSI8";
            //var22:=RSI(CLOSE,13);
            FormulaData var22 = RSI(CLOSE, 13);
            var22.Name = "WRSI13";
            //var23:=(var22-LLV(var22,13))/(HHV(var22,13)-LLV(var22,13));
            FormulaData var23 = (var22 - LLV(var22, 13)) / (HHV(var22, 13) - LLV(var22, 13));
            var23.Name = "STOCHRSI13";
            //var24:=RSI(CLOSE,21);
            FormulaData var24 = RSI(CLOSE, 21);
            var24.Name = "WRSI21";
            //var25:=(var24-LLV(var24,21))/(HHV(var24,21)-LLV(var24,21));
            FormulaData var25 = (var24 - LLV(var24, 21)) / (HHV(var24, 21) - LLV(var24, 21));
            var25.Name = "STOCHRSI21";
            //var26:=RSI(CLOSE,34);
            FormulaData var26 = RSI(CLOSE, 34);
            var26.Name = "WRSI34";
            //var27:=(var26-LLV(var26,34))/(HHV(var26,34)-LLV(var26,34));
            FormulaData var27 = (var26 - LLV(var26, 34)) / (HHV(var26, 34) - LLV(var26, 34));
            var27.Name = "STOCHRSI34";
            //var28:=RSI(CLOSE,55);
            FormulaData var28 = RSI(CLOSE, 55);
            var28.Name = "WRSI55";
            //var29:=(var28-LLV(var28,55))/(HHV(var28,55)-LLV(var28,55));
            FormulaData var29 = (var28 - LLV(var28, 55)) / (HHV(var28, 55) - LLV(var28, 55));
            // Longer periods span far more history: the 55-period value takes a 55-bar window over
            // an RSI that is itself built from 55 bars of closes.
            var29.Name = "STOCHRSI55";
            //width := 8;
            FormulaData width = 8;
            // The band scale does not come from prices; width, lowest and highest are constants
            // that apply to every bar.
            width.Name = "width";
            //lowest := 0;
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            //highest := 114.24;
            FormulaData highest = 114.24;
            highest.Name = "highest";
            //BandWidth := (highest - lowest) / width;
            FormulaData BandWidth = (highest - lowest) / width;
            // With the constants above, BandWidth = (114.24 - 0) / 8 = 14.28, which is the height
            // of one strip.
            BandWidth.Name = "BandWidth";
            //band1 := highest - BandWidth; (* upper band3; *)
            FormulaData band1 = highest - BandWidth;
            // Each band sits one BandWidth below the previous one, so band1 to band8 come to about
            // 99.96, 85.68, 71.40, 57.12, 42.84, 28.56, 14.28 and 0. Band8 lands on lowest because
            // eight steps of 14.28 cover the full 114.24.
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            //band2 := band1 - BandWidth; (* upper band2; *)
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            //band3 := band2 - BandWidth; (* upper band1; *)
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            //band4 := band3 - BandWidth;	(* normal center *)
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            //band5 := band4 - BandWidth;	(* lower band1 stop here *)
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            //band6 := band5 - BandWidth;	(* lower band2 *)
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            //band7 := band6 - BandWidth; 	(* lower band3 *)
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            //band8 := band7 - BandWidth; (* end line *)
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            //{ Adding them all up }
            //A3 := IF(STOCHRSI3>=0.5,1,0);
            FormulaData A3 = IF(var17 >= 0.5, 1, 0);
            // Each flag is 1 when its stochastic is at or above 0.5 and 0 otherwise, so a value of
            // exactly 0.5 counts as set.
            A3.Name = "A3";
            //A5 := IF(STOCHRSI5>=0.5,1,0);
            FormulaData A5 = IF(var19 >= 0.5, 1, 0);
            A5.Name = "A5";
            //A8 := IF(STOCHRSI8>=0.5,1,0);
            FormulaData A8 = IF(var21 >= 0.5, 1, 0);
            A8.Name = "A8";
            //A13 := IF(STOCHRSI13>=0.5,1,0);
            FormulaData A13 = IF(var23 >= 0.5, 1, 0);
            A13.Name = "A13";
            //A21 := IF(STOCHRSI21>=0.5,1,0);
            FormulaData A21 = IF(var25 >= 0.5, 1, 0);
            A21.Name = "A21";
            //A34 := IF(STOCHRSI34>=0.5,1,0);
            FormulaData A34 = IF(var27 >= 0.5, 1, 0);
            A34.Name = "A34";
            //A55 := IF(STOCHRSI55>=0.5,1,0);
            FormulaData A55 = IF(var29 >= 0.5, 1, 0);
            A55.Name = "A55";
            //Total := (A3+A5+A8+A13+A21+A34+A55)*12.5;
            FormulaData Total = (A3 + A5 + A8 + A13 + A21 + A34 + A55) * 12.5;
            // Total adds the seven flags and scales the sum by 12.5, giving 0 to 87.5 in steps of
            // 12.5. For example, flags 1,1,0,1,0,0,1 sum to 4 and give 50.
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            //TotalA := MA(Total,3);
            FormulaData TotalA = MA(Total, 3);
            // Three-bar moving average of Total, so Totals of 50, 62.5 and 87.5 average to about
            // 66.67.
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            //track1_AR3 := IF(A3=1,band1,band2);
            FormulaData track1_AR3 = IF(A3 == 1, band1, band2);
            // Period 3 owns the strip between band1 and band2. When A3 is 1, track1 is the upper
            // edge and track2 the lower; when A3 is 0 they swap. The pair always spans the same
            // strip, and only their order changes.
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            //track2_AR3 := IF(A3=1,band2,band1);
            FormulaData track2_AR3 = IF(A3 == 1, band2, band1);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("Width2,ColorBlack");
            //filltext_long_AR3 := FILLRGN(A3=1,track1_AR3,track2_AR3);{ green AR3 };
            FormulaData filltext_long_AR3 = FILLRGN(A3 == 1, track1_AR3, track2_AR3);
            // FILLRGN uses A3 == 1 as its condition, so this region fills between the two tracks
            // only on bars where the flag is set.
            filltext_long_AR3.SetAttrs("ExpandLR,Brush#70008000");
            //filltext_short_AR3 := FILLRGN(A3=0,track1_AR3,track2_AR3);
            FormulaData filltext_short_AR3 = FILLRGN(A3 == 0, track1_AR3, track2_AR3);
            // The short region uses the opposite condition, A3 == 0, and its own brush. Because A3
            // is 0 or 1, one of the two fills applies on each bar.
            filltext_short_AR3.SetAttrs("ExpandLLR,Brush#70800000");
            //track1_AR5 := IF(A5=1,band2,band3);
            FormulaData track1_AR5 = IF(A5 == 1, band2, band3);
            // Period 5 takes the next strip down, band2 to band3, with the same swap and fill
            // scheme as period 3.
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("Width2,ColorBlack");
            //track2_AR5 := IF(A5=1,band3,band2);
            FormulaData track2_AR5 = IF(A5 == 1, band3, band2);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("Width2,ColorBlack");
            //filltext_long_AR5 := FILLRGN(A5=1,track1_AR5,track2_AR5);
            FormulaData filltext_long_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            filltext_long_AR5.SetAttrs("ExpandLR,Brush#70008000");
            //filltext_short_AR5 := FILLRGN(A5=0,track1_AR5,track2_AR5);
            FormulaData filltext_short_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            filltext_short_AR5.SetAttrs("ExpandLR,Brush#70800000");
            //track1_AR8 := IF(A8=1,band3,band4);
            FormulaData track1_AR8 = IF(A8 == 1, band3, band4);
            // The remaining periods continue down one band each: 8 uses band3 to band4, 13 uses
            // band4 to band5, 21 uses band5 to band6, 34 uses band6 to band7, and 55 uses band7 to
            // band8.
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            //track2_AR8 := IF(A8=1,band4,band3);
            FormulaData track2_AR8 = IF(A8 == 1, band4, band3);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("Width2,ColorBlack");
            //filltext_long_AR8 := FILLRGN(A8=1,track1_AR8,track2_AR8);
            FormulaData filltext_long_AR8 = FILLRGN(A8 == 1, track1_AR8, track2_AR8);
            filltext_long_AR8.SetAttrs("ExpandLR,Brush#70008000");
            //filltext_short_AR8 := FILLRGN(A8=0,track1_AR8,track2_AR8);
            FormulaData filltext_short_AR8 = FILLRGN(A8 == 0, track1_AR8, track2_AR8);
            filltext_short_AR8.SetAttrs("ExpandLR,Brush#70800000");
            //track1_AR13 := IF(A13=1,band4,band5);
            FormulaData track1_AR13 = IF(A13 == 1, band4, band5);
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("Width2,ColorBlack");
            //track2_AR13 := IF(A13=1,band5,band4);
            FormulaData track2_AR13 = IF(A13 == 1, band5, band4);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("Width2,ColorBlack");
            //filltext_long_AR13 := FILLRGN(A13=1,track1_AR13,track2_AR13);
            FormulaData filltext_long_AR13 = FILLRGN(A13 == 1, track1_AR13, track2_AR13);
            filltext_long_AR13.SetAttrs("ExpandLR,Brush#70008000");
            //filltext_short_AR13 := FILLRGN(A13=0,track1_AR13,track2_AR13);
            FormulaData filltext_short_AR13 = FILLRGN(A13 == 0, track1_AR13, track2_AR13);
            filltext_short_AR13.SetAttrs("ExpandLR,Brush#70800000");
            //track1_AR21 := IF(A21=1,band5,band6);
            FormulaData track1_AR21 = IF(A21 == 1, band5, band6);
            track1_AR21.Name = "track1_AR21";
            track1_AR21.SetAttrs("Width2,ColorBlack");
            //track2_AR21 := IF(A21=1,band6,band5);
            FormulaData track2_AR21 = IF(A21 == 1, band6, band5);
            track2_AR21.Name = "track2_AR21";
            track2_AR21.SetAttrs("Width2,ColorBlack");
            //filltext_long_AR21 := FILLRGN(A21=1,track1_AR21,track2_AR21);
            FormulaData filltext_long_AR21 = FILLRGN(A21 == 1, track1_AR21, track2_AR21);
            filltext_long_AR21.SetAttrs("ExpandLR,Brush#70008000");
            //filltext_short_AR21 := FILLRGN(A21=0,track1_AR21,track2_AR21);
            FormulaData filltext_short_AR21 = FILLRGN(A21 == 0, track1_AR21, track2_AR21);
            filltext_short_AR21.SetAttrs("ExpandLR,Brush#70800000");
            //track1_AR34 := IF(A34=1,band6,band7);
            FormulaData track1_AR34 = IF(A34 == 1, band6, band7);
            track1_AR34.Name = "track1_AR34";
            track1_AR34.SetAttrs("width2,ColorBlack");
            //track2_AR34 := IF(A34=1,band7,band6);
            FormulaData track2_AR34 = IF(A34 == 1, band7, band6);
            track2_AR34.Name = "track2_AR34";
            track2_AR34.SetAttrs("width2,ColorBlack");
            //filltext_long_AR34 := FILLRGN(A34=1,track1_AR34,track2_AR34);
            FormulaData filltext_long_AR34 = FILLRGN(A34 == 1, track1_AR34, track2_AR34);
            filltext_long_AR34.SetAttrs("ExpandLR,Brush#70008000");
            //filltext_short_AR34 := FILLRGN(A34=0,track1_AR34,track2_AR34);
            FormulaData filltext_short_AR34 = FILLRGN(A34 == 0, track1_AR34, track2_AR34);
            filltext_short_AR34.SetAttrs("ExpandLR,Brush#70800000");
            //track1_AR55 := IF(A55=1,band7,band8);
            FormulaData track1_AR55 = IF(A55 == 1, band7, band8);
            // The last strip ends at band8, the bottom of the scale at 0.
            track1_AR55.Name = "track1_AR55";
            track1_AR55.SetAttrs("Width2,ColorBlack");
            //track2_AR55 := IF(A55=1,band8,band7);
            FormulaData track2_AR55 = IF(A55 == 1, band8, band7);
            track2_AR55.Name = "track2_AR55";
            track2_AR55.SetAttrs("width2,ColorBlack");
            //filltext_long_AR55 := FILLRGN(A55=1,track1_AR55,track2_AR55);
            FormulaData filltext_long_AR55 = FILLRGN(A55 == 1, track1_AR55, track2_AR55);
            filltext_long_AR55.SetAttrs("ExpandLR,Brush#70008000");
            //filltext_short_AR55 := FILLRGN(A55=0,track1_AR55,track2_AR55);
            FormulaData filltext_short_AR55 = FILLRGN(A55 == 0, track1_AR55, track2_AR55);
            filltext_short_AR55.SetAttrs("ExpandLR,Brush#70800000");
            // SETTEXTVISIBLE is called with false on all fourteen track series and on nothing
            // else, so Total, TotalA and the fills are not passed to it.
            SETTEXTVISIBLE(track1_AR3, false);
            SETTEXTVISIBLE(track2_AR3, false);
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR8, false);
            SETTEXTVISIBLE(track2_AR8, false);
            SETTEXTVISIBLE(track1_AR13, false);
            SETTEXTVISIBLE(track2_AR13, false);
            SETTEXTVISIBLE(track1_AR21, false);
            SETTEXTVISIBLE(track2_AR21, false);
            SETTEXTVISIBLE(track1_AR34, false);
            SETTEXTVISIBLE(track2_AR34, false);
            SETTEXTVISIBLE(track1_AR55, false);
            SETTEXTVISIBLE(track2_AR55, false);
            // Package order follows this array: Total and TotalA first, then, for each period from
            // 3 to 55, its two tracks followed by its long and short fills.
            return new FormulaPackage(new FormulaData[] {
				Total, TotalA,
				track1_AR3, track2_AR3, filltext_long_AR3, filltext_short_AR3,
				track1_AR5, track2_AR5, filltext_long_AR5, filltext_short_AR5,
				track1_AR8, track2_AR8, filltext_long_AR8, filltext_short_AR8,
				track1_AR13, track2_AR13, filltext_long_AR13, filltext_short_AR13,
				track1_AR21, track2_AR21, filltext_long_AR21, filltext_short_AR21,
				track1_AR34, track2_AR34, filltext_long_AR34, filltext_short_AR34,
				track1_AR55, track2_AR55, filltext_long_AR55, filltext_short_AR55
			}, "");
        }

        /// <summary>
        /// Both properties return constants and depend on neither the data provider nor Run.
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
