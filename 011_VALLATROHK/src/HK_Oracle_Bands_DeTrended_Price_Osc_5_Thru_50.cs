/*
 * Computes ten detrended price oscillators from closing prices, using moving-average lengths 5 to
 * 50 in steps of 5. Each oscillator becomes a 0/1 flag for whether the close sits at or above its
 * shifted average. Run counts the set flags into a 0–100 score, adds a 3-bar average of that
 * score, and draws each flag as a filled horizontal strip on the same 0–100 scale. The 50-length
 * flag sits in the top strip and the 5-length flag at the bottom. Every series is built in one
 * pass inside Run and returned together in one package.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_DeTrended_Price_Osc_5_Thru_50 : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Oracle_Bands_DeTrended_Price_Osc_5_Thru_50()
            : base()
        { }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // This is set first so that the price series read below (C, CLOSE) come from DP.
            DataProvider = DP;

            // Each oscillator subtracts from the close the N-bar moving average taken from
            // floor(N/2)+1 bars back. For N = 25 the shift is 12+1 = 13; for N = 50 it is 25+1 =
            // 26. The same rule gives every shift from DPO5 through DPO50, so a new length needs
            // the same rule to stay in line with the others.
            FormulaData DPO5 = C - REF(MA(CLOSE, 5), 3);
            DPO5.Name = "DPO5";

            FormulaData DPO10 = C - REF(MA(CLOSE, 10), 6);
            DPO10.Name = "DPO10";

            FormulaData DPO15 = C - REF(MA(CLOSE, 15), 8);
            DPO15.Name = "DPO15";

            FormulaData DPO20 = C - REF(MA(CLOSE, 20), 11);
            DPO20.Name = "DPO20";

            FormulaData DPO25 = C - REF(MA(CLOSE, 25), 13);
            DPO25.Name = "DPO25";

            FormulaData DPO30 = C - REF(MA(CLOSE, 30), 16);
            DPO30.Name = "DPO30";

            FormulaData DPO35 = C - REF(MA(CLOSE, 35), 18);
            DPO35.Name = "DPO35";

            FormulaData DPO40 = C - REF(MA(CLOSE, 40), 21);
            DPO40.Name = "DPO40";

            FormulaData DPO45 = C - REF(MA(CLOSE, 45), 23);
            DPO45.Name = "DPO45";

            FormulaData DPO50 = C - REF(MA(CLOSE, 50), 26);
            DPO50.Name = "DPO50";

            // A flag is 1 when its oscillator is zero or positive, so a close exactly equal to the
            // shifted average counts as up; otherwise the flag is 0. These ten flags feed both
            // Total and the strip fills below.
            FormulaData A5 = IF(DPO5 >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(DPO10 >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(DPO15 >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(DPO20 >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(DPO25 >= 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(DPO30 >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(DPO35 >= 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(DPO40 >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(DPO45 >= 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(DPO50 >= 0, 1, 0);
            A50.Name = "A50";

            // These are scale constants. With lowest 0, highest 110 and width 11, the band spacing
            // is (110 − 0) / 11 = 10.
            FormulaData width = 11;
            width.Name = "width";

            FormulaData lowest = 0;
            lowest.Name = "lowest";

            FormulaData highest = 110;
            highest.Name = "highest";

            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Each band steps one BandWidth below the previous one, giving band1 = 100, band2 =
            // 90, and so on down to band11 = 0. Adjacent pairs bound ten strips of height 10, one
            // per flag, so changing lowest, highest or width moves every strip.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

            // Total counts the flags that are 1 and multiplies by 10, so it runs from 0 to 100 on
            // the same scale as the bands. For example, 7 of 10 oscillators at or above zero give
            // 70. TotalA smooths Total with a 3-bar moving average.
            FormulaData Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10); Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");

            // Each flag gets the strip between two adjacent bands. A50 uses band1–band2 (100 to
            // 90), and the pattern moves down one band per flag until A5 uses band10–band11 (10 to
            // 0). When the flag is 1, track1 takes the upper band and track2 the lower; when it is
            // 0 they swap, so the pair always spans the same strip. The two FILLRGN calls have
            // opposite conditions, so on each bar exactly one of the two brushes fills the strip.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            FormulaData up50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); up50.SetAttrs("Brush#70008000");
            FormulaData down50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); down50.SetAttrs("Brush#70800000");

            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData up45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); up45.SetAttrs("Brush#70008000");
            FormulaData down45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); down45.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData up40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); up40.SetAttrs("Brush#70008000");
            FormulaData down40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); down40.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData up35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); up35.SetAttrs("Brush#70008000");
            FormulaData down35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); down35.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData up30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); up30.SetAttrs("Brush#70008000");
            FormulaData down30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); down30.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData up25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); up25.SetAttrs("Brush#70008000");
            FormulaData down25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); down25.SetAttrs("Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData up20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); up20.SetAttrs("Brush#70008000");
            FormulaData down20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); down20.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData up15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); up15.SetAttrs("Brush#70008000");
            FormulaData down15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); down15.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData up10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); up10.SetAttrs("Brush#70008000");
            FormulaData down10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); down10.SetAttrs("Brush#70800000");

            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData up5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); up5.SetAttrs("Brush#70008000");
            FormulaData down5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); down5.SetAttrs("Brush#70800000");

            // Text visibility is turned off for all twenty track series; Total, TotalA and the
            // fill series are not passed here.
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

            // The package lists Total and TotalA first, then for each flag from 50 down to 5 its
            // two tracks followed by its up and down fills. The oscillator, flag and band series
            // only feed these and are not themselves in the package.
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, up50, down50, track1_AR45, track2_AR45, up45, down45, track1_AR40, track2_AR40, up40, down40, track1_AR35, track2_AR35, up35, down35, track1_AR30, track2_AR30, up30, down30, track1_AR25, track2_AR25, up25, down25, track1_AR20, track2_AR20, up20, down20, track1_AR15, track2_AR15, up15, down15, track1_AR10, track2_AR10, up10, down10, track1_AR5, track2_AR5, up5, down5 }, "");
        }

        public override string LongName { get { return "Bands"; } }

        public override string Description { get { return ""; } }
    }
}
