/*
 * Draws a ten-row trend heat map on a fixed scale from 0 to 110. For each of ten RSI periods from
 * 7 to 70 in steps of 7, it computes a stochastic RSI over the same period and marks the bar
 * bullish when that value is at least 0.5. Each period owns one 10-unit strip between two adjacent
 * horizontal levels, with the longest period at the top and the shortest at the bottom. The strip
 * is filled with one brush when bullish and another when not. The ten 0/1 flags are also summed
 * into a 0–100 score and its 3-bar average, which plot over the same scale, and Run returns
 * everything in one package.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK {
    /// <summary>
    /// Formula class listed under the HK category; its only work happens in Run, and it exposes its
    /// display name through LongName.
    /// </summary>
    [JalveVel.Edge.UserCategory(categoryName: "HK")]
    public class HK_Oracle_Bands_StochRSI_7_Thru_70 : FormulaBase {

        public HK_Oracle_Bands_StochRSI_7_Thru_70()
            : base() {

        }


        /// <summary>
        /// Builds every series from the bars in DP and returns them in one package. Most named
        /// series are intermediate steps: only the score, its average and the strip tracks and
        /// fills reach the output. The provider is assigned first, before any indicator call.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;
			// Each block pairs an RSI period with a stochastic window of the same length, so
			// period n scores where today's RSI sits between its n-bar low and high, from 0 at the
			// low to 1 at the high. For example, RSI 60 with a 7-bar range of 40 to 80 gives
			// (60-40)/(80-40)=0.5. The number in each variable name is not the period: wrsi5 uses
			// 7, wrsi10 uses 14, and so on up to wrsi50 with 70.
			FormulaData wrsi5 = RSI(CLOSE, 7);
            wrsi5.Name = "WRSI5";
            FormulaData stochrsi5 = (wrsi5 - LLV(wrsi5, 7)) / (HHV(wrsi5, 7) - LLV(wrsi5, 7));
            stochrsi5.Name = "STOCHRSI5";
            FormulaData wrsi10 = RSI(CLOSE, 14);
            wrsi10.Name = "WRSI10";
            FormulaData stochrsi10 = (wrsi10 - LLV(wrsi10, 14)) / (HHV(wrsi10, 14) - LLV(wrsi10, 14));
            stochrsi10.Name = "STOCHRSI10";
            FormulaData wrsi15 = RSI(CLOSE, 21);
            wrsi15.Name = "WRSI15";
            FormulaData stochrsi15 = (wrsi15 - LLV(wrsi15, 21)) / (HHV(wrsi15, 21) - LLV(wrsi15, 21));
            stochrsi15.Name = "STOCHRSI15";
            FormulaData wrsi20 = RSI(CLOSE, 28);
            wrsi20.Name = "WRSI20";
            FormulaData stochrsi20 = (wrsi20 - LLV(wrsi20, 28)) / (HHV(wrsi20, 28) - LLV(wrsi20, 28));
            stochrsi20.Name = "STOCHRSI20";
            FormulaData wrsi25 = RSI(CLOSE, 35);
            wrsi25.Name = "WRSI25";
            FormulaData stochrsi25 = (wrsi25 - LLV(wrsi25, 35)) / (HHV(wrsi25, 35) - LLV(wrsi25, 35));
            stochrsi25.Name = "STOCHRSI25";
            FormulaData wrsi30 = RSI(CLOSE, 42);
            wrsi30.Name = "WRSI30";
            FormulaData stochrsi30 = (wrsi30 - LLV(wrsi30, 42)) / (HHV(wrsi30, 42) - LLV(wrsi30, 42));
            stochrsi30.Name = "STOCHRSI30";
            FormulaData wrsi35 = RSI(CLOSE, 49);
            wrsi35.Name = "WRSI35";
            FormulaData stochrsi35 = (wrsi35 - LLV(wrsi35, 49)) / (HHV(wrsi35, 49) - LLV(wrsi35, 49));
            stochrsi35.Name = "STOCHRSI35";
            FormulaData wrsi40 = RSI(CLOSE, 56);
            wrsi40.Name = "WRSI40";
            FormulaData stochrsi40 = (wrsi40 - LLV(wrsi40, 56)) / (HHV(wrsi40, 56) - LLV(wrsi40, 56));
            stochrsi40.Name = "STOCHRSI40";
            FormulaData wrsi45 = RSI(CLOSE, 63);
            wrsi45.Name = "WRSI45";
            FormulaData stochrsi45 = (wrsi45 - LLV(wrsi45, 63)) / (HHV(wrsi45, 63) - LLV(wrsi45, 63));
            stochrsi45.Name = "STOCHRSI45";
            FormulaData wrsi50 = RSI(CLOSE, 70);
            wrsi50.Name = "WRSI50";
            FormulaData stochrsi50 = (wrsi50 - LLV(wrsi50, 70)) / (HHV(wrsi50, 70) - LLV(wrsi50, 70));
            stochrsi50.Name = "STOCHRSI50";

            // The level grid is fixed: (110 - 0) / 11 gives a step of 10, which yields eleven
            // levels bounding ten strips. Changing width, lowest or highest moves every level
            // together. The number of levels stays eleven, though, because each band is declared
            // by hand below.
            FormulaData width = (FormulaData)11.0;
            width.Name = "width";
            FormulaData lowest = (FormulaData)0.0;
            lowest.Name = "lowest";
            FormulaData highest = (FormulaData)110.0;
            highest.Name = "highest";
            FormulaData bandwidth = (highest - lowest) / width;
            bandwidth.Name = "BandWidth";
            // Each band is the previous one minus bandwidth, so band k sits at 110 - 10k: band1 is
            // 100, band4 is 70 and band11 is 0.
            FormulaData band1 = highest - bandwidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - bandwidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - bandwidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - bandwidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - bandwidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - bandwidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - bandwidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - bandwidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - bandwidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - bandwidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - bandwidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            FormulaData typ = (HIGH + LOW + CLOSE) / (FormulaData)3;
            typ.Name = "TYP";

            // Each flag is 1 when its stochastic RSI is in the upper half of its range and 0
            // otherwise; a value of exactly 0.5 counts as bullish.
            FormulaData a5 = IF((stochrsi5 >= (FormulaData)0.5), (FormulaData)1, (FormulaData)0) ;
            a5.Name = "A5";
            FormulaData a10 = IF((stochrsi10 >= (FormulaData)0.5), (FormulaData)1, (FormulaData)0);
            a10.Name = "A10";
            FormulaData a15 = IF((stochrsi15 >= (FormulaData)0.5), (FormulaData)1, (FormulaData)0);
            a15.Name = "A15";
            FormulaData a20 = IF((stochrsi20 >= (FormulaData)0.5), (FormulaData)1, (FormulaData)0);
            a20.Name = "A20";
            FormulaData a25 = IF((stochrsi25 >= (FormulaData)0.5), (FormulaData)1, (FormulaData)0 );
            a25.Name = "A25";
            FormulaData a30 = IF((stochrsi30 >= (FormulaData)0.5), (FormulaData)1, (FormulaData)0);
            a30.Name = "A30";
            FormulaData a35 = IF((stochrsi35 >= (FormulaData)0.5), (FormulaData)1, (FormulaData)0 );
            a35.Name = "A35";
            FormulaData a40 = IF((stochrsi40 >= (FormulaData)0.5), (FormulaData)1, (FormulaData)0);
            a40.Name = "A40";
            FormulaData a45 = IF((stochrsi45 >= (FormulaData)0.5), (FormulaData)1, (FormulaData)0);
            a45.Name = "A45";
            FormulaData a50 = IF((stochrsi50 >= (FormulaData)0.5), (FormulaData)1, (FormulaData)0); 
            a50.Name = "A50";
            // Multiplying the sum by 10 maps the count of bullish periods onto the same 0–100
            // range as the bands. For example, 7 of 10 flags set gives 70, which lands on band4.
            FormulaData total = (a5 + a10 + a15 + a20 + a25 + a30 + a35 + a40 + a45 + a50) * (FormulaData)10;
            total.Name = "Total";
            total.SetAttrs("Width2,ColorBlack");
            // A 3-bar simple average of the score; totals of 60, 70 and 80 give 70.
            FormulaData totalA = MA(total, 3);
            totalA.Name = "TotalA";
            totalA.SetAttrs("Width2,ColorRed");

            // The two tracks always span band1 and band2, the top strip, but swap which one comes
            // first. When a50 is 1, track1 is the upper level (100) and track2 the lower (90);
            // otherwise the reverse. Because a50 is only ever 1 or 0, exactly one of the two
            // FILLRGN calls below is active on each bar, so the strip takes either the bull brush
            // or the bear brush, never both.
            FormulaData ar50Track1 = IF(a50 == (FormulaData)1, band1, band2);
            ar50Track1.Name = "track1_AR50";
            ar50Track1.SetAttrs("width2,ColorBlack");
            FormulaData ar50Track2 = IF(a50 == (FormulaData)1, band2, band1);
            ar50Track2.Name = "track2_AR50";
            ar50Track2.SetAttrs("width2,ColorBlack");
            // FILLRGN shades between the two tracks only on bars where its first argument holds.
            // The bull and bear fills differ only in their condition and brush.
            FormulaData ar50BullFill = FILLRGN(a50 == (FormulaData)1, ar50Track1, ar50Track2);
            ar50BullFill.SetAttrs("Brush#70008000");
            FormulaData ar50BearFill = FILLRGN(a50 == (FormulaData)0, ar50Track1, ar50Track2);
            ar50BearFill.SetAttrs("Brush#70800000");

            // The same pattern repeats one strip lower for each shorter period: a45 uses band2 and
            // band3 (90 to 80), a40 uses band3 and band4, and so on. A new period would need its
            // own flag, its own adjacent band pair, and all four of its series added to the
            // returned array.
            FormulaData ar45Track1 = IF(a45 == (FormulaData)1, band2, band3);
            ar45Track1.Name = "track1_AR45";
            ar45Track1.SetAttrs("width2,ColorBlack");
            FormulaData ar45Track2 = IF(a45 == (FormulaData)1, band3, band2);
            ar45Track2.Name = "track2_AR45";
            ar45Track2.SetAttrs("width2,ColorBlack");
            FormulaData ar45BullFill = FILLRGN(a45 == (FormulaData)1, ar45Track1, ar45Track2);
            ar45BullFill.SetAttrs("Brush#70008000");
            FormulaData ar45BearFill = FILLRGN(a45 == (FormulaData)0, ar45Track1, ar45Track2);
            ar45BearFill.SetAttrs("Brush#70800000");

            FormulaData ar40Track1 = IF(a40 == (FormulaData)1, band3, band4);
            ar40Track1.Name = "track1_AR40";
            ar40Track1.SetAttrs("width2,ColorBlack");
            FormulaData ar40Track2 = IF(a40 == (FormulaData)1, band4, band3);
            ar40Track2.Name = "track2_AR40";
            ar40Track2.SetAttrs("width2,ColorBlack");
            FormulaData ar40BullFill = FILLRGN(a40 == (FormulaData)1, ar40Track1, ar40Track2);
            ar40BullFill.SetAttrs("Brush#70008000");
            FormulaData ar40BearFill = FILLRGN(a40 == (FormulaData)0, ar40Track1, ar40Track2);
            ar40BearFill.SetAttrs("Brush#70800000");

            FormulaData ar35Track1 = IF(a35 == (FormulaData)1, band4, band5);
            ar35Track1.Name = "track1_AR35";
            ar35Track1.SetAttrs("width2,ColorBlack");
            FormulaData ar35Track2 = IF(a35 == (FormulaData)1, band5, band4);
            ar35Track2.Name = "track2_AR35";
            ar35Track2.SetAttrs("width2,ColorBlack");
            FormulaData ar35BullFill = FILLRGN(a35 == (FormulaData)1, ar35Track1, ar35Track2);
            ar35BullFill.SetAttrs("Brush#70008000");
            FormulaData ar35BearFill = FILLRGN(a35 == (FormulaData)0, ar35Track1, ar35Track2);
            ar35BearFill.SetAttrs("Brush#70800000");

            FormulaData ar30Track1 = IF(a30 == (FormulaData)1, band5, band6);
            ar30Track1.Name = "track1_AR30";
            ar30Track1.SetAttrs("width2,ColorBlack");
            FormulaData ar30Track2 = IF(a30 == (FormulaData)1, band6, band5);
            ar30Track2.Name = "track2_AR30";
            ar30Track2.SetAttrs("width2,ColorBlack");
            FormulaData ar30BullFill = FILLRGN(a30 == (FormulaData)1, ar30Track1, ar30Track2);
            ar30BullFill.SetAttrs("Brush#70008000");
            FormulaData ar30BearFill = FILLRGN(a30 == (FormulaData)0, ar30Track1, ar30Track2);
            ar30BearFill.SetAttrs("Brush#70800000");

            FormulaData ar25Track1 = IF(a25 == (FormulaData)1, band6, band7);
            ar25Track1.Name = "track1_AR25";
            ar25Track1.SetAttrs("width2,ColorBlack");
            FormulaData ar25Track2 = IF(a25 == (FormulaData)1, band7, band6);
            ar25Track2.Name = "track2_AR25";
            ar25Track2.SetAttrs("width2,ColorBlack");
            FormulaData ar25BullFill = FILLRGN(a25 == (FormulaData)1, ar25Track1, ar25Track2);
            ar25BullFill.SetAttrs("Brush#70008000");
            FormulaData ar25BearFill = FILLRGN(a25 == (FormulaData)0, ar25Track1, ar25Track2);
            ar25BearFill.SetAttrs("Brush#70800000");

            FormulaData ar20Track1 = IF(a20 == (FormulaData)1, band7, band8);
            ar20Track1.Name = "track1_AR20";
            ar20Track1.SetAttrs("width2,ColorBlack");
            FormulaData ar20Track2 = IF(a20 == (FormulaData)1, band8, band7);
            ar20Track2.Name = "track2_AR20";
            ar20Track2.SetAttrs("width2,ColorBlack");
            FormulaData ar20BullFill = FILLRGN(a20 == (FormulaData)1, ar20Track1, ar20Track2);
            ar20BullFill.SetAttrs("Brush#70008000");
            FormulaData ar20BearFill = FILLRGN(a20 == (FormulaData)0, ar20Track1, ar20Track2);
            ar20BearFill.SetAttrs("Brush#70800000");

            FormulaData ar15Track1 = IF(a15 == (FormulaData)1, band8, band9);
            ar15Track1.Name = "track1_AR15";
            ar15Track1.SetAttrs("width2,ColorBlack");
            FormulaData ar15Track2 = IF(a15 == (FormulaData)1, band9, band8);
            ar15Track2.Name = "track2_AR15";
            ar15Track2.SetAttrs("width2,ColorBlack");
            FormulaData ar15BullFill = FILLRGN(a15 == (FormulaData)1, ar15Track1, ar15Track2);
            ar15BullFill.SetAttrs("Brush#70008000");
            FormulaData ar15BearFill = FILLRGN(a15 == (FormulaData)0, ar15Track1, ar15Track2);
            ar15BearFill.SetAttrs("Brush#70800000");

            FormulaData ar10Track1 = IF(a10 == (FormulaData)1, band9, band10);
            ar10Track1.Name = "track1_AR10";
            ar10Track1.SetAttrs("width2,ColorBlack");
            FormulaData ar10Track2 = IF(a10 == (FormulaData)1, band10, band9);
            ar10Track2.Name = "track2_AR10";
            ar10Track2.SetAttrs("width2,ColorBlack");
            FormulaData ar10BullFill = FILLRGN(a10 == (FormulaData)1, ar10Track1, ar10Track2);
            ar10BullFill.SetAttrs("Brush#70008000");
            FormulaData ar10BearFill = FILLRGN(a10 == (FormulaData)0, ar10Track1, ar10Track2);
            ar10BearFill.SetAttrs("Brush#70800000");

            // The 7-period flag occupies the bottom strip, between 10 and 0. The chart therefore
            // reads from the shortest RSI at the bottom to the longest at the top.
            FormulaData ar5Track1 = IF(a5 == (FormulaData)1, band10, band11);
            ar5Track1.Name = "track1_AR5";
            ar5Track1.SetAttrs("width2,ColorBlack");
            FormulaData ar5Track2 = IF(a5 == (FormulaData)1, band11, band10);
            ar5Track2.Name = "track2_AR5";
            ar5Track2.SetAttrs("width2,ColorBlack");
            FormulaData ar5BullFill = FILLRGN(a5 == (FormulaData)1, ar5Track1, ar5Track2);
            ar5BullFill.SetAttrs("Brush#70008000");
            FormulaData ar5BearFill = FILLRGN(a5 == (FormulaData)0, ar5Track1, ar5Track2);
            ar5BearFill.SetAttrs("Brush#70800000");

            // Turns off text display for each of the twenty track series. The score lines and
            // fills are not passed here, so their settings are not touched.
            SETTEXTVISIBLE(ar5Track1, false);
            SETTEXTVISIBLE(ar5Track2, false);
            SETTEXTVISIBLE(ar10Track1, false);
            SETTEXTVISIBLE(ar10Track2, false);
            SETTEXTVISIBLE(ar15Track1, false);
            SETTEXTVISIBLE(ar15Track2, false);
            SETTEXTVISIBLE(ar20Track1, false);
            SETTEXTVISIBLE(ar20Track2, false);
            SETTEXTVISIBLE(ar25Track1, false);
            SETTEXTVISIBLE(ar25Track2, false);
            SETTEXTVISIBLE(ar30Track1, false);
            SETTEXTVISIBLE(ar30Track2, false);
            SETTEXTVISIBLE(ar35Track1, false);
            SETTEXTVISIBLE(ar35Track2, false);
            SETTEXTVISIBLE(ar40Track1, false);
            SETTEXTVISIBLE(ar40Track2, false);
            SETTEXTVISIBLE(ar45Track1, false);
            SETTEXTVISIBLE(ar45Track2, false);
            SETTEXTVISIBLE(ar50Track1, false);
            SETTEXTVISIBLE(ar50Track2, false);

            // The package holds 42 series: the score and its average first, then the two tracks
            // and two fills for each period from 70 down to 7. The bands, flags and stochastic
            // RSIs are not listed, so they are computed but not returned. Any series built above
            // must be added here to become part of the output.
            return new FormulaPackage(new FormulaData[] { total, totalA, ar50Track1, ar50Track2, ar50BullFill, ar50BearFill, ar45Track1, ar45Track2, ar45BullFill, ar45BearFill, ar40Track1, ar40Track2, ar40BullFill, ar40BearFill, ar35Track1, ar35Track2, ar35BullFill, ar35BearFill, ar30Track1, ar30Track2, ar30BullFill, ar30BearFill, ar25Track1, ar25Track2, ar25BullFill, ar25BearFill, ar20Track1, ar20Track2, ar20BullFill, ar20BearFill, ar15Track1, ar15Track2, ar15BullFill, ar15BearFill, ar10Track1, ar10Track2, ar10BullFill, ar10BearFill, ar5Track1, ar5Track2, ar5BullFill, ar5BearFill }, "");
        }





        /// <summary>
        /// Display name for the formula; Description below returns an empty string.
        /// </summary>
        public override string LongName {
            get { return "Bands"; }
        }

        public override string Description {
            get { return ""; }
        }


    }
}
