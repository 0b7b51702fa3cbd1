/*
 * Builds a chart indicator that checks, on each bar, whether a CCI-style value of the typical
 * price is zero or above, over ten lookbacks from 12 to 120 bars in steps of 12. Each check gives
 * a flag of 1 or 0. The ten flags are summed and scaled into Total, which runs from 0 to 100, and
 * Total is smoothed into TotalA. The flags are also drawn as ten stacked horizontal strips between
 * fixed levels from 100 down to 0, one strip per lookback with the longest at the top. Each strip
 * is filled with one brush when its flag is 1 and another when it is 0. All of this happens in a
 * single pass through Run, which returns every plotted series in a fixed order.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_CCI_12_Thru_120 : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP) 
        {
            // DP is stored in DataProvider before any series such as HIGH, LOW or CLOSE is
            // referenced below.
            DataProvider = DP;

            // width, lowest and highest define the band grid: BandWidth = (110 - 0) / 11 = 10.
            FormulaData width = (FormulaData)11d; width.Name = "width";
            FormulaData lowest = (FormulaData)0d; lowest.Name = "lowest";
            FormulaData highest = (FormulaData)110d; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each band steps down by BandWidth from highest, so band1 = 100, band2 = 90, and so
            // on to band10 = 10 and band11 = 0. band11 lands exactly on lowest because there are
            // width (11) steps. Changing width, lowest or highest moves every strip built from
            // these levels.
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

            // Typical price per bar is the mean of high, low and close, so a bar with 12, 10 and
            // 11 gives 11.
            FormulaData TYP = (HIGH + LOW + CLOSE) / (FormulaData)3d; TYP.Name = "TYP";

            // Each flag uses the CCI form (TYP minus its N-bar mean) divided by (0.015 times the
            // N-bar mean deviation), and is 1 when that ratio is zero or above and 0 otherwise.
            // Because only the sign is tested, the 0.015 factor does not change the flag when the
            // deviation is positive. The lookback is the number in the name times 12 divided by 5,
            // so A5 uses 12 bars and A50 uses 120.
            FormulaData A5 = IF(((TYP - MA(TYP, 12d)) / ((FormulaData)0.015 * AVEDEV(TYP, 12d)) >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d); A5.Name = "A5";
            FormulaData A10 = IF(((TYP - MA(TYP, 24d)) / ((FormulaData)0.015 * AVEDEV(TYP, 24d)) >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d); A10.Name = "A10";
            FormulaData A15 = IF(((TYP - MA(TYP, 36d)) / ((FormulaData)0.015 * AVEDEV(TYP, 36d)) >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d); A15.Name = "A15";
            FormulaData A20 = IF(((TYP - MA(TYP, 48d)) / ((FormulaData)0.015 * AVEDEV(TYP, 48d)) >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d); A20.Name = "A20";
            FormulaData A25 = IF(((TYP - MA(TYP, 60d)) / ((FormulaData)0.015 * AVEDEV(TYP, 60d)) >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d); A25.Name = "A25";
            FormulaData A30 = IF(((TYP - MA(TYP, 72d)) / ((FormulaData)0.015 * AVEDEV(TYP, 72d)) >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d); A30.Name = "A30";
            FormulaData A35 = IF(((TYP - MA(TYP, 84d)) / ((FormulaData)0.015 * AVEDEV(TYP, 84d)) >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d); A35.Name = "A35";
            FormulaData A40 = IF(((TYP - MA(TYP, 96d)) / ((FormulaData)0.015 * AVEDEV(TYP, 96d)) >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d); A40.Name = "A40";
            FormulaData A45 = IF(((TYP - MA(TYP, 108d)) / ((FormulaData)0.015 * AVEDEV(TYP, 108d)) >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d); A45.Name = "A45";
            FormulaData A50 = IF(((TYP - MA(TYP, 120d)) / ((FormulaData)0.015 * AVEDEV(TYP, 120d)) >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d); A50.Name = "A50";

            // Total counts how many of the ten flags are 1 and multiplies that count by 10. It
            // therefore ranges from 0 to 100 in steps of 10, on the same scale as the band levels.
            // For example, seven nonnegative lookbacks give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData)10d; Total.Name = "Total"; Total.SetAttrs("width3,ColorBlack");
            // TotalA is the 3-bar moving average of Total, so Totals of 70, 80 and 90 give 80.
            FormulaData TotalA = MA(Total, 3d); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");


            // Each lookback gets two track lines on a pair of adjacent bands, and the 120-bar flag
            // takes the top strip between band1 (100) and band2 (90). When the flag is 1, track1
            // is the upper level and track2 the lower; when it is 0 they swap. The strip between
            // them therefore covers the same two levels on every bar, and only the order of the
            // lines changes.
            FormulaData track1_AR50 = IF(A50 == (FormulaData)1d, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == (FormulaData)1d, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // fillUp shades the strip on bars where the flag is 1, and fillDown shades it on bars
            // where the flag is 0. The two conditions cannot both hold on one bar, so the strip
            // never gets both brushes at once.
            FormulaData fillUp_AR50 = FILLRGN(A50 == (FormulaData)1d, track1_AR50, track2_AR50); fillUp_AR50.SetAttrs("extendLR,Brush#70008000");
            FormulaData fillDown_AR50 = FILLRGN(A50 == (FormulaData)0d, track1_AR50, track2_AR50); fillDown_AR50.SetAttrs("extendLR,Brush#70800000");

            // Each following group moves one band lower for the next shorter lookback and repeats
            // the same pattern, so A45 uses band2 and band3 (90 to 80).
            FormulaData track1_AR45 = IF(A45 == (FormulaData)1d, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == (FormulaData)1d, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData fillUp_AR45 = FILLRGN(A45 == (FormulaData)1d, track1_AR45, track2_AR45); fillUp_AR45.SetAttrs("extendLR,Brush#70008000");
            FormulaData fillDown_AR45 = FILLRGN(A45 == (FormulaData)0d, track1_AR45, track2_AR45); fillDown_AR45.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == (FormulaData)1d, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == (FormulaData)1d, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData fillUp_AR40 = FILLRGN(A40 == (FormulaData)1d, track1_AR40, track2_AR40); fillUp_AR40.SetAttrs("extendLR,Brush#70008000");
            FormulaData fillDown_AR40 = FILLRGN(A40 == (FormulaData)0d, track1_AR40, track2_AR40); fillDown_AR40.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == (FormulaData)1d, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == (FormulaData)1d, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData fillUp_AR35 = FILLRGN(A35 == (FormulaData)1d, track1_AR35, track2_AR35); fillUp_AR35.SetAttrs("extendLR,Brush#70008000");
            FormulaData fillDown_AR35 = FILLRGN(A35 == (FormulaData)0d, track1_AR35, track2_AR35); fillDown_AR35.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == (FormulaData)1d, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == (FormulaData)1d, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData fillUp_AR30 = FILLRGN(A30 == (FormulaData)1d, track1_AR30, track2_AR30); fillUp_AR30.SetAttrs("extendLR,Brush#70008000");
            FormulaData fillDown_AR30 = FILLRGN(A30 == (FormulaData)0d, track1_AR30, track2_AR30); fillDown_AR30.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == (FormulaData)1d, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == (FormulaData)1d, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData fillUp_AR25 = FILLRGN(A25 == (FormulaData)1d, track1_AR25, track2_AR25); fillUp_AR25.SetAttrs("extendLR,Brush#70008000");
            FormulaData fillDown_AR25 = FILLRGN(A25 == (FormulaData)0d, track1_AR25, track2_AR25); fillDown_AR25.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR20 = IF(A20 == (FormulaData)1d, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == (FormulaData)1d, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData fillUp_AR20 = FILLRGN(A20 == (FormulaData)1d, track1_AR20, track2_AR20); fillUp_AR20.SetAttrs("extendLR,Brush#70008000");
            FormulaData fillDown_AR20 = FILLRGN(A20 == (FormulaData)0d, track1_AR20, track2_AR20); fillDown_AR20.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == (FormulaData)1d, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == (FormulaData)1d, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData fillUp_AR15 = FILLRGN(A15 == (FormulaData)1d, track1_AR15, track2_AR15); fillUp_AR15.SetAttrs("extendLR,Brush#70008000");
            FormulaData fillDown_AR15 = FILLRGN(A15 == (FormulaData)0d, track1_AR15, track2_AR15); fillDown_AR15.SetAttrs("extendLR,Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == (FormulaData)1d, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == (FormulaData)1d, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData fillUp_AR10 = FILLRGN(A10 == (FormulaData)1d, track1_AR10, track2_AR10); fillUp_AR10.SetAttrs("extendLR,Brush#70008000");
            FormulaData fillDown_AR10 = FILLRGN(A10 == (FormulaData)0d, track1_AR10, track2_AR10); fillDown_AR10.SetAttrs("extendLR,Brush#70800000");


            // The 12-bar lookback takes the bottom strip, from band10 (10) down to band11 (0),
            // which sits on lowest.
            FormulaData track1_AR5 = IF(A5 == (FormulaData)1d, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == (FormulaData)1d, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData fillUp_AR5 = FILLRGN(A5 == (FormulaData)1d, track1_AR5, track2_AR5); fillUp_AR5.SetAttrs("extendLR,Brush#70008000");
            FormulaData fillDown_AR5 = FILLRGN(A5 == (FormulaData)0d, track1_AR5, track2_AR5); fillDown_AR5.SetAttrs("extendLR,Brush#70800000");


            // Only the twenty track lines are passed to SETTEXTVISIBLE with false; Total, TotalA
            // and the fill series are not.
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



            // The output starts with Total and TotalA, followed by one group of four per lookback
            // from 120 bars down to 12, each ordered track1, track2, fillUp, fillDown. The band
            // levels and flags are not in the package, so they reach the chart only through the
            // tracks, the fills and Total.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, fillUp_AR50, fillDown_AR50, track1_AR45, track2_AR45, fillUp_AR45, fillDown_AR45, track1_AR40, track2_AR40, fillUp_AR40, fillDown_AR40, track1_AR35, track2_AR35, fillUp_AR35, fillDown_AR35, track1_AR30, track2_AR30, fillUp_AR30, fillDown_AR30, track1_AR25, track2_AR25, fillUp_AR25, fillDown_AR25, track1_AR20, track2_AR20, fillUp_AR20, fillDown_AR20, track1_AR15, track2_AR15, fillUp_AR15, fillDown_AR15, track1_AR10, track2_AR10, fillUp_AR10, fillDown_AR10, track1_AR5, track2_AR5, fillUp_AR5, fillDown_AR5 }, "");
        }
        /// <summary>
        /// The indicator is listed under the short name "Bands" and carries an empty description.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return ""; } }
    }
}
