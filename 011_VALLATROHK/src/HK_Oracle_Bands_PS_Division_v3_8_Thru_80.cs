/*
 * Builds a ten-row indicator from base.C. For each of ten SLOPELR look-backs (8 to 80 bars, in
 * steps of 8), it divides the slope by base.C and compares that ratio with MA of itself over 15
 * bars. BARSSINCE then turns the two comparison series into a Long flag for that row. The ten
 * flags are summed and scaled by 10 into Total, which is also passed to MA over 3 bars as TotalA.
 * Each flag also drives a pair of track series spanning one 10-unit band between 100 and 0, plus
 * two fill regions that split on the flag being 1 or 0. Run builds everything in one pass and
 * returns 42 series together in a FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v3_8_Thru_80 : FormulaBase
    {
        /// <summary>
        /// The class declares no fields, so nothing carries over between calls and every series is
        /// rebuilt from scratch inside each Run.
        /// </summary>
        public HK_Oracle_Bands_PS_Division_v3_8_Thru_80()
        {
        }

        /// <summary>
        /// The returned array is in a fixed order: Total, then TotalA, then for rows 5 through 50
        /// the group track1, track2, long fill, short fill. Anything that reads the package by
        /// position depends on that order, so a new row must add its four series at the matching
        /// place.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any inherited member is used, so that base.C and the
            // helper calls below run against this call's provider rather than one left from an
            // earlier call.
            base.DataProvider = DP;
            // Dividing the slope by base.C on the same bar makes the value relative to the level
            // of base.C. Each row's suffix is not its look-back: suffix n uses 8n/5 bars, so row 5
            // uses 8, row 25 uses 40 and row 50 uses 80.
            FormulaData Var5 = SLOPELR(base.C, 8.0) / ( base.C);
            Var5.Name = "Var5";
            // A5 and B5 are strict comparisons against the same MA(Var5, 15) series. At most one
            // of them is true on a bar, and on a bar where Var5 equals that MA both are false.
            FormulaData A5 = Var5 > MA(Var5, 15.0);
            A5.Name = "A5";
            FormulaData B5 = Var5 < MA(Var5, 15.0);
            B5.Name = "B5";
            // Long5 depends only on which of the two BARSSINCE counts is smaller. It changes only
            // when that ordering changes, not on every bar where A5 or B5 alone changes. When the
            // two counts are equal, Long5 is false.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            // Short5 is the mirror comparison, so Long5 and Short5 are never both true, and both
            // are false on a tie. The fills below test Long5 == 0 rather than Short5, which puts a
            // tie on the short side.
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            // Rows 10 through 50 repeat the row-5 steps unchanged except for the SLOPELR look-back
            // (16, 24, and so on up to 80). The MA length of 15 is the same for every row, so a
            // logic change made to one row has to be copied to all ten to keep them comparable.
            FormulaData Var10 = SLOPELR(base.C, 16.0) / ( base.C);
            Var10.Name = "Var10";
            FormulaData A10 = Var10 > MA(Var10, 15.0);
            A10.Name = "A10";
            FormulaData B10 = Var10 < MA(Var10, 15.0);
            B10.Name = "B10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");
            FormulaData Var15 = SLOPELR(base.C, 24.0) / ( base.C);
            Var15.Name = "Var15";
            FormulaData A15 = Var15 > MA(Var15, 15.0);
            A15.Name = "A15";
            FormulaData B15 = Var15 < MA(Var15, 15.0);
            B15.Name = "B15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");
            FormulaData Var20 = SLOPELR(base.C, 32.0) / ( base.C);
            Var20.Name = "Var20";
            FormulaData A20 = Var20 > MA(Var20, 15.0);
            A20.Name = "A20";
            FormulaData B20 = Var20 < MA(Var20, 15.0);
            B20.Name = "B20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");
            FormulaData Var25 = SLOPELR(base.C, 40.0) / ( base.C);
            Var25.Name = "Var25";
            FormulaData A25 = Var25 > MA(Var25, 15.0);
            A25.Name = "A25";
            FormulaData B25 = Var25 < MA(Var25, 15.0);
            B25.Name = "B25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");
            FormulaData Var30 = SLOPELR(base.C, 48.0) / ( base.C);
            Var30.Name = "Var30";
            FormulaData A30 = Var30 > MA(Var30, 15.0);
            A30.Name = "A30";
            FormulaData B30 = Var30 < MA(Var30, 15.0);
            B30.Name = "B30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");
            FormulaData Var35 = SLOPELR(base.C, 56.0) / ( base.C);
            Var35.Name = "Var35";
            FormulaData A35 = Var35 > MA(Var35, 15.0);
            A35.Name = "A35";
            FormulaData B35 = Var35 < MA(Var35, 15.0);
            B35.Name = "B35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");
            FormulaData Var40 = SLOPELR(base.C, 64.0) / ( base.C);
            Var40.Name = "Var40";
            FormulaData A40 = Var40 > MA(Var40, 15.0);
            A40.Name = "A40";
            FormulaData B40 = Var40 < MA(Var40, 15.0);
            B40.Name = "B40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");
            FormulaData Var45 = SLOPELR(base.C, 72.0) / ( base.C);
            Var45.Name = "Var45";
            FormulaData A45 = Var45 > MA(Var45, 15.0);
            A45.Name = "A45";
            FormulaData B45 = Var45 < MA(Var45, 15.0);
            B45.Name = "B45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");
            // The last row uses the longest look-back, 80 bars. Its flag feeds the bottom band
            // pair, band10 and band11.
            FormulaData Var50 = SLOPELR(base.C, 80.0) / ( base.C);
            Var50.Name = "Var50";
            FormulaData A50 = Var50 > MA(Var50, 15.0);
            A50.Name = "A50";
            FormulaData B50 = Var50 < MA(Var50, 15.0);
            B50.Name = "B50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");
            // Total adds the ten Long series and multiplies the sum by 10. If each flag is 0 or 1,
            // Total runs from 0 to 100 in steps of 10; for example, seven rows at 1 gives 7 × 10 =
            // 70. The inner parentheses do not change the result, since the additions run left to
            // right anyway.
            FormulaData Total = ((Long5 + Long10) + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * ((FormulaData) 10.0);
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA is MA(Total, 3.0) and is the second series in the returned array. Its
            // attributes differ from Total's in color only.
            FormulaData TotalA = MA(Total, 3.0);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // width, lowest and highest are constant series that fix the band grid. BandWidth =
            // (110 − 0) / 11 = 10 on every bar.
            FormulaData width = (FormulaData) 11.0;
            width.Name = "width";
            FormulaData lowest = (FormulaData) 0.0;
            lowest.Name = "lowest";
            FormulaData highest = (FormulaData) 110.0;
            highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // band1 = 110 − 10 = 100, and each following band subtracts BandWidth again, so band2
            // = 90 and so on down to band11 = 0. Because eleven subtractions of (highest − lowest)
            // / 11 from highest land on lowest, band11 tracks lowest only while width stays 11 and
            // eleven bands are kept. The bands themselves are not returned; only the tracks built
            // from them are.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Row 5 occupies band1 and band2 (100 and 90). track1 and track2 give IF the same
            // Long5 == 1 test with these two band values in swapped argument order. As a result,
            // the pair's roles trade places when Long5 changes between 1 and anything else.
            FormulaData track1_Long5 = IF((Long5 == ((FormulaData) 1.0)), band1, band2);
            track1_Long5.Name = "track1_Long5";
            track1_Long5.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long5 = IF((Long5 == ((FormulaData) 1.0)), band2, band1);
            track2_Long5.Name = "track2_Long5";
            track2_Long5.SetAttrs(" width2,ColorBlack");
            // Both fills for row 5 share the same two tracks and test Long5 against 1 and against
            // 0. These tests cannot both hold on one bar, so at most one brush attribute applies
            // per bar; a Long5 value that is neither 0 nor 1 would satisfy neither. The fill
            // series get a brush through SetAttrs but, unlike the other series, no Name.
            FormulaData FILLRGN_long5 = base.FILLRGN((Long5 == ((FormulaData) 1.0)), track1_Long5, track2_Long5);
            FILLRGN_long5.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_short5= base.FILLRGN((Long5 == ((FormulaData) 0.0)), track1_Long5, track2_Long5);
            FILLRGN_short5.SetAttrs("Brush#70800000");
            // Row 10 moves one band down, to band2 and band3 (90 and 80). Each later row shifts by
            // one more band, so adjacent rows share one edge and no two rows cover the same
            // 10-unit span.
            FormulaData track1_Long10 = IF((Long10 == ((FormulaData) 1.0)), band2, band3);
            track1_Long10.Name = "track1_Long10";
            track1_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long10 = IF((Long10 == ((FormulaData) 1.0)), band3, band2);
            track2_Long10.Name = "track2_Long10";
            track2_Long10.SetAttrs(" width2,ColorBlack");
            FormulaData FILLRGN_long10 = base.FILLRGN((Long10 == ((FormulaData) 1.0)), track1_Long10, track2_Long10);
            FILLRGN_long10.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_short10 = base.FILLRGN((Long10 == ((FormulaData) 0.0)), track1_Long10, track2_Long10);
            FILLRGN_short10.SetAttrs("Brush#70800000");
            FormulaData track1_Long15 = IF((Long15 == ((FormulaData) 1.0)), band3, band4);
            track1_Long15.Name = "track1_Long15";
            track1_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long15 = IF((Long15 == ((FormulaData) 1.0)), band4, band3);
            track2_Long15.Name = "track2_Long15";
            track2_Long15.SetAttrs(" width2,ColorBlack");
            FormulaData FILLRGN_long15 = base.FILLRGN((Long15 == ((FormulaData) 1.0)), track1_Long15, track2_Long15);
            FILLRGN_long15.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_short15 = base.FILLRGN((Long15 == ((FormulaData) 0.0)), track1_Long15, track2_Long15);
            FILLRGN_short15.SetAttrs("Brush#70800000");
            // Row 20 sits on band4 and band5, which is 70 to 60, following the one-band offset per
            // row.
            FormulaData track1_Long20 = IF((Long20 == ((FormulaData) 1.0)), band4, band5);
            track1_Long20.Name = "track1_Long20";
            track1_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long20 = IF((Long20 == ((FormulaData) 1.0)), band5, band4);
            track2_Long20.Name = "track2_Long20";
            track2_Long20.SetAttrs(" width2,ColorBlack");
            FormulaData FILLRGN_long20 = base.FILLRGN((Long20 == ((FormulaData) 1.0)), track1_Long20, track2_Long20);
            FILLRGN_long20.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_short20 = base.FILLRGN((Long20 == ((FormulaData) 0.0)), track1_Long20, track2_Long20);
            FILLRGN_short20.SetAttrs("Brush#70800000");
            FormulaData track1_Long25 = IF((Long25 == ((FormulaData) 1.0)), band5, band6);
            track1_Long25.Name = "track1_Long25";
            track1_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long25 = IF((Long25 == ((FormulaData) 1.0)), band6, band5);
            track2_Long25.Name = "track2_Long25";
            track2_Long25.SetAttrs(" width2,ColorBlack");
            FormulaData FILLRGN_long25 = base.FILLRGN((Long25 == ((FormulaData) 1.0)), track1_Long25, track2_Long25);
            FILLRGN_long25.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_short25 = base.FILLRGN((Long25 == ((FormulaData) 0.0)), track1_Long25, track2_Long25);
            FILLRGN_short25.SetAttrs("Brush#70800000");
            // Row 30 uses band6 and band7 (50 and 40), the middle of the 100-to-0 range.
            FormulaData track1_Long30 = IF((Long30 == ((FormulaData) 1.0)), band6, band7);
            track1_Long30.Name = "track1_Long30";
            track1_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long30 = IF((Long30 == ((FormulaData) 1.0)), band7, band6);
            track2_Long30.Name = "track2_Long30";
            track2_Long30.SetAttrs(" width2,ColorBlack");
            FormulaData FILLRGN_long30 = base.FILLRGN((Long30 == ((FormulaData) 1.0)), track1_Long30, track2_Long30);
            FILLRGN_long30.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_short30 = base.FILLRGN((Long30 == ((FormulaData) 0.0)), track1_Long30, track2_Long30);
            FILLRGN_short30.SetAttrs("Brush#70800000");
            FormulaData track1_Long35 = IF((Long35 == ((FormulaData) 1.0)), band7, band8);
            track1_Long35.Name = "track1_Long35";
            track1_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long35 = IF((Long35 == ((FormulaData) 1.0)), band8, band7);
            track2_Long35.Name = "track2_Long35";
            track2_Long35.SetAttrs(" width2,ColorBlack");
            FormulaData FILLRGN_long35 = base.FILLRGN((Long35 == ((FormulaData) 1.0)), track1_Long35, track2_Long35);
            FILLRGN_long35.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_short35 = base.FILLRGN((Long35 == ((FormulaData) 0.0)), track1_Long35, track2_Long35);
            FILLRGN_short35.SetAttrs("Brush#70800000");
            // Row 40 uses band8 and band9 (30 and 20). Its short fill also tests Long40 == 0, so a
            // tie between the two BARSSINCE counts fills with the short brush.
            FormulaData track1_Long40 = IF((Long40 == ((FormulaData) 1.0)), band8, band9);
            track1_Long40.Name = "track1_Long40";
            track1_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long40 = IF((Long40 == ((FormulaData) 1.0)), band9, band8);
            track2_Long40.Name = "track2_Long40";
            track2_Long40.SetAttrs(" width2,ColorBlack");
            FormulaData FILLRGN_long40 = base.FILLRGN((Long40 == ((FormulaData) 1.0)), track1_Long40, track2_Long40);
            FILLRGN_long40.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_short40= base.FILLRGN((Long40 == ((FormulaData) 0.0)), track1_Long40, track2_Long40);
            FILLRGN_short40.SetAttrs("Brush#70800000");
            FormulaData track1_Long45 = IF((Long45 == ((FormulaData) 1.0)), band9, band10);
            track1_Long45.Name = "track1_Long45";
            track1_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long45 = IF((Long45 == ((FormulaData) 1.0)), band10, band9);
            track2_Long45.Name = "track2_Long45";
            track2_Long45.SetAttrs(" width2,ColorBlack");
            FormulaData FILLRGN_long45 = base.FILLRGN((Long45 == ((FormulaData) 1.0)), track1_Long45, track2_Long45);
            FILLRGN_long45.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_short45= base.FILLRGN((Long45 == ((FormulaData) 0.0)), track1_Long45, track2_Long45);
            FILLRGN_short45.SetAttrs("Brush#70800000");
            // The last row sits on band10 and band11 (10 and 0), placing its lower edge on lowest.
            // A row added after it would need a band12 below lowest, so it would also require
            // changing width or highest.
            FormulaData track1_Long50 = IF((Long50 == ((FormulaData) 1.0)), band10, band11);
            track1_Long50.Name = "track1_Long50";
            track1_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData track2_Long50 = IF((Long50 == ((FormulaData) 1.0)), band11, band10);
            track2_Long50.Name = "track2_Long50";
            track2_Long50.SetAttrs(" width2,ColorBlack");
            FormulaData FILLRGN_long50 = base.FILLRGN((Long50 == ((FormulaData) 1.0)), track1_Long50, track2_Long50);
            FILLRGN_long50.SetAttrs("Brush#70008000");
            FormulaData FILLRGN_short50 = base.FILLRGN((Long50 == ((FormulaData) 0.0)), track1_Long50, track2_Long50);
            FILLRGN_short50.SetAttrs("Brush#70800000");
            // Each of the twenty track series is passed to SETTEXTVISIBLE with false, while Total,
            // TotalA and the fill series are not. A new row needs both of its tracks added here as
            // well as to the returned array.
            base.SETTEXTVISIBLE(track1_Long5, false);
            base.SETTEXTVISIBLE(track2_Long5, false);
            base.SETTEXTVISIBLE(track1_Long10, false);
            base.SETTEXTVISIBLE(track2_Long10, false);
            base.SETTEXTVISIBLE(track1_Long15, false);
            base.SETTEXTVISIBLE(track2_Long15, false);
            base.SETTEXTVISIBLE(track1_Long20, false);
            base.SETTEXTVISIBLE(track2_Long20, false);
            base.SETTEXTVISIBLE(track1_Long25, false);
            base.SETTEXTVISIBLE(track2_Long25, false);
            base.SETTEXTVISIBLE(track1_Long30, false);
            base.SETTEXTVISIBLE(track2_Long30, false);
            base.SETTEXTVISIBLE(track1_Long35, false);
            base.SETTEXTVISIBLE(track2_Long35, false);
            base.SETTEXTVISIBLE(track1_Long40, false);
            base.SETTEXTVISIBLE(track2_Long40, false);
            base.SETTEXTVISIBLE(track1_Long45, false);
            base.SETTEXTVISIBLE(track2_Long45, false);
            base.SETTEXTVISIBLE(track1_Long50, false);
            base.SETTEXTVISIBLE(track2_Long50, false);
            // The array holds 2 + 10 × 4 = 42 series. Var, A, B and Short series are built above
            // but are not part of it.
            return new FormulaPackage(new FormulaData[]
            {
                Total,
                TotalA,
                track1_Long5,
                track2_Long5,
                FILLRGN_long5,
                FILLRGN_short5,
                track1_Long10,
                track2_Long10,
                FILLRGN_long10,
                FILLRGN_short10,
                track1_Long15,
                track2_Long15,
                FILLRGN_long15,
                FILLRGN_short15,
                track1_Long20,
                track2_Long20,
                FILLRGN_long20,
                FILLRGN_short20,
                track1_Long25,
                track2_Long25,
                FILLRGN_long25,
                FILLRGN_short25,
                track1_Long30,
                track2_Long30,
                FILLRGN_long30,
                FILLRGN_short30,
                track1_Long35,
                track2_Long35,
                FILLRGN_long35,
                FILLRGN_short35,
                track1_Long40,
                track2_Long40,
                FILLRGN_long40,
                FILLRGN_short40,
                track1_Long45,
                track2_Long45,
                FILLRGN_long45,
                FILLRGN_short45,
                track1_Long50,
                track2_Long50,
                FILLRGN_long50,
                FILLRGN_short50
            }, "");
        }

        /// <summary>
        /// LongName is a fixed string that does not depend on any data passed to Run.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// Description is a constant as well; Run neither reads nor sets it.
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
