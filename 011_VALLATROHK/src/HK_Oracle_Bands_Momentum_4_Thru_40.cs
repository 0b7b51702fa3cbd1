/*
 * Scores price momentum over ten look-back lags, 4 to 40 bars in steps of 4, and draws the result
 * both as a line and as a stack of colored strips. Run reads CLOSE and turns each lag's momentum
 * into a 0/1 flag. It sums the flags into a 0–100 Total with a 3-bar average and builds eleven
 * fixed levels 10 apart. Each flag then owns one 10-unit strip between two adjacent levels, filled
 * with one brush when the flag is 1 and another when it is 0. The longest lag sits in the top
 * strip (90–100) and the shortest in the bottom one (0–10).
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
	/// <summary>
	/// Indicator formula listed under the "HK" category; it declares no fields of its own, and Run
	/// sets the inherited DataProvider and builds every other series locally.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Momentum_4_Thru_40: FormulaBase
	{
        /// <summary>
        /// Empty constructor; all set-up happens per call in Run.
        /// </summary>
        public HK_Oracle_Bands_Momentum_4_Thru_40()
        {
        }

        /// <summary>
        /// Builds every output series from DP in one pass and returns them in a fixed order: Total
        /// and TotalA first, then four series per strip from the top strip (lag 40) down to the
        /// bottom strip (lag 4).
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider on the base class before any CLOSE or REF expression below is
            // built.
            this.DataProvider = DP;

            // Momentum is the close minus the close a fixed number of bars back, and the number in
            // each name is not the lag: MTM5 looks back 4 bars, MTM10 8, and so on up to MTM50 at
            // 40. For example, a close of 100 four bars ago and 103 now gives MTM5 = 3.
            var MTM5 = CLOSE - REF(CLOSE, 4);
            MTM5.Name = "MTM5";

            var MTM10 = CLOSE - REF(CLOSE, 8);
            MTM10.Name = "MTM10";

            var MTM15 = CLOSE - REF(CLOSE, 12);
            MTM15.Name = "MTM15";

            var MTM20 = CLOSE - REF(CLOSE, 16);
            MTM20.Name = "MTM20";

            var MTM25 = CLOSE - REF(CLOSE, 20);
            MTM25.Name = "MTM25";

            var MTM30 = CLOSE - REF(CLOSE, 24);
            MTM30.Name = "MTM30";

            var MTM35 = CLOSE - REF(CLOSE, 28);
            MTM35.Name = "MTM35";

            var MTM40 = CLOSE - REF(CLOSE, 32);
            MTM40.Name = "MTM40";

            var MTM45 = CLOSE - REF(CLOSE, 36);
            MTM45.Name = "MTM45";

            var MTM50 = CLOSE - REF(CLOSE, 40);
            MTM50.Name = "MTM50";

            // Each flag is 1 when its momentum is zero or positive and 0 when negative, so a price
            // that is unchanged over the lag counts as up.
            var A5 = IF(MTM5 >= 0, 1, 0);
            A5.Name = "A5";

            var A10 = IF(MTM10 >= 0, 1, 0);
            A10.Name = "A10";

            var A15 = IF(MTM15 >= 0, 1, 0);
            A15.Name = "A15";

            var A20 = IF(MTM20 >= 0, 1, 0);
            A20.Name = "A20";

            var A25 = IF(MTM25 >= 0, 1, 0);
            A25.Name = "A25";

            var A30 = IF(MTM30 >= 0, 1, 0);
            A30.Name = "A30";

            var A35 = IF(MTM35 >= 0, 1, 0);
            A35.Name = "A35";

            var A40 = IF(MTM40 >= 0, 1, 0);
            A40.Name = "A40";

            var A45 = IF(MTM45 >= 0, 1, 0);
            A45.Name = "A45";

            var A50 = IF(MTM50 >= 0, 1, 0);
            A50.Name = "A50";

            // Ten 0/1 flags times 10 keep Total between 0 and 100 in steps of 10; for example,
            // seven rising lags give 7 × 10 = 70.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";

            Total.SetAttrs("Width2,ColorBlack");
            // Averages Total over 3 bars, so it can take in-between values; Totals of 70, 70 and
            // 80 average to about 73.33.
            var TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";

            TotalA.SetAttrs("Width2,ColorRed");

            // With highest 110, lowest 0 and width 11, BandWidth is (110 − 0) / 11 = 10, which
            // puts the eleven levels at 100, 90, …, 0, the same scale Total uses. Changing any of
            // these three values moves every strip.
            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Each level is one BandWidth below the previous one, so these lines must stay in this
            // order: band1 = 110 − 10 = 100, band2 = 90, down to band11 = 0.
            var band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");

            var band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            var band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");

            var band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");

            var band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");

            var band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");

            var band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");

            var band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");

            var band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");

            var band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");

            var band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // -------------------
            var track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");

            // The two tracks of a strip hold the same two levels in swapped order. With A50 = 1,
            // track1 is the upper level (band1, 100) and track2 the lower (band2, 90); with A50 =
            // 0 they trade places. Either way the pair spans the same 90–100 strip.
            var track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");

            // The two fills share the same edges but have opposite conditions. Since A50 is only
            // ever 0 or 1, exactly one applies on any bar, and the strip shows the brush for A50 =
            // 1 or the one for A50 = 0.
            var BJ = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            BJ.SetAttrs("Brush#70008000");

            var BK = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            BK.SetAttrs("Brush#70800000");
            // -------------------
            var track1_AR45 = IF(A45 == 1, band2, band3);
            // The same pattern repeats one level lower for each shorter lag. A45 uses band2–band3
            // (80–90), A40 uses band3–band4 (70–80), and so on down the stack.
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");

            var track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");

            var BM = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            BM.SetAttrs("Brush#70008000");

            var BN = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            BN.SetAttrs("Brush#70800000");
            // -------------------
            var track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");

            var track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");

            var BP = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            BP.SetAttrs("Brush#70008000");

            var BQ = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            BQ.SetAttrs("Brush#70800000");
            // -------------------
            var track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");

            var track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");

            var BS = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            BS.SetAttrs("Brush#70008000");

            var BT = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            BT.SetAttrs("Brush#70800000");
            // -------------------
            var track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");

            var track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");

            var BV = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            BV.SetAttrs("Brush#70008000");

            var BW = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            BW.SetAttrs("Brush#70800000");
            // -------------------
            var track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");

            var track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");

            var BY = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            BY.SetAttrs("Brush#70008000");

            var BZ = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            BZ.SetAttrs("Brush#70800000");
            // -------------------
            var track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");

            var track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");

            var CB = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            CB.SetAttrs("Brush#70008000");

            var CC = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            CC.SetAttrs("Brush#70800000");
            // -------------------
            var track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");

            var track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");

            var CE = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            CE.SetAttrs("Brush#70008000");

            var CF = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            CF.SetAttrs("Brush#70800000");
            // -------------------
            var track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");

            var track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");

            var CH = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            CH.SetAttrs("Brush#70008000");

            var CI = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            CI.SetAttrs("Brush#70800000");
            // -------------------
            var track1_AR5 = IF(A5 == 1, band10, band11);
            // The bottom strip belongs to A5, the 4-bar lag, between band10 (10) and band11 (0).
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");

            var track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");

            var CK = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            CK.SetAttrs("Brush#70008000");

            var CL = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            CL.SetAttrs("Brush#70800000");

            // Turns off text for all twenty track series; Total and TotalA are the only returned
            // line series whose text is not switched off here.
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);

            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);

            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);

            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR20, false);

            SETTEXTVISIBLE(track1_AR25, false);
            SETTEXTVISIBLE(track2_AR25, false);

            SETTEXTVISIBLE(track1_AR30, false);
            SETTEXTVISIBLE(track2_AR30, false);

            SETTEXTVISIBLE(track1_AR35, false);
            SETTEXTVISIBLE(track2_AR35, false);

            SETTEXTVISIBLE(track1_AR40, false);
            SETTEXTVISIBLE(track2_AR40, false);

            SETTEXTVISIBLE(track1_AR45, false);
            SETTEXTVISIBLE(track2_AR45, false);

            SETTEXTVISIBLE(track1_AR50, false);
            SETTEXTVISIBLE(track2_AR50, false);

            // The array holds 42 series: Total and TotalA, then track1, track2 and the two fills
            // for each of the ten strips. The band levels themselves are not listed and only feed
            // the tracks.
            return new FormulaPackage(new FormulaData[] { Total, TotalA
                                                        , track1_AR50, track2_AR50, BJ, BK
                                                        , track1_AR45, track2_AR45, BM, BN
                                                        , track1_AR40, track2_AR40, BP, BQ
                                                        , track1_AR35, track2_AR35, BS, BT
                                                        , track1_AR30, track2_AR30, BV, BW
                                                        , track1_AR25, track2_AR25, BY, BZ
                                                        , track1_AR20, track2_AR20, CB, CC
                                                        , track1_AR15, track2_AR15, CE, CF
                                                        , track1_AR10, track2_AR10, CH, CI
                                                        , track1_AR5, track2_AR5, CK, CL
                                                        }
                                     , "");
        }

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
