/*
 * Builds a chart of ten stacked strips, each showing whether an EMA of a per-bar buying-pressure
 * ratio sits at or above one half for one of ten periods, 12 through 120 bars. It also plots a
 * line counting how many of those periods agree. Run first lays out fixed levels from 100 down to
 * 0 in steps of 10 and computes the ten 0/1 flags. It then sums the flags into Total, smooths
 * Total with a 3-bar average, and gives each flag a pair of tracks on two adjacent levels plus two
 * conditional fills. Every plotted series is created in this one Run call and returned together in
 * a single package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK {
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Morris_Daily_Pressure_12_Thru_120 : FormulaBase {
        public HK_Oracle_Bands_Morris_Daily_Pressure_12_Thru_120(){}
        /// <summary>
        /// Works purely with whole series: each FormulaData line defines a value for every bar at
        /// once, so there are no loops, and the statement order only matters because each series
        /// must exist before the next one refers to it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // Assigned before any price series is read, since H, L, O, C and the EMA and MA calls
            // below work on the bars of the provider stored here.
            DataProvider = DP;
            // Dividing the 0 to 110 span by 11 gives a step of 10. Band1 starts one step below
            // highest, so 110 itself is never drawn.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // (110 - 0) / 11 = 10. Changing width, lowest or highest moves every band line and
            // therefore every strip below.
            FormulaData BandWidth=(highest-lowest)/width; BandWidth.Name="BandWidth";

            // Each band is one step below the previous, giving band1 = 100, band2 = 90, and so on
            // to band10 = 10 and band11 = 0. The eleven lines bound ten strips, one per flag.
            FormulaData band1=highest-BandWidth; band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2=band1-BandWidth; band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3=band2-BandWidth; band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4=band3-BandWidth; band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5=band4-BandWidth; band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6=band5-BandWidth; band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7=band6-BandWidth; band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8=band7-BandWidth; band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9=band8-BandWidth; band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10=band9-BandWidth;band10.Name="band10";band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11=band10-BandWidth; band11.Name="band11";band11.SetAttrs("Width2,ColorBlack");
             
            // Per-bar ratio is ((H - O) + (C - L)) / (2 * (H - L)), which falls in 0..1; 1 means
            // the bar opened at its low and closed at its high, 0 means it opened high and closed
            // low. The EMA of it times 100 is compared against 50, so A5 is 1 when buying pressure
            // averages at least half over 12 bars. A bar with H equal to L counts as 0.5.
            FormulaData A5 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 12) * 100 >= 50, 1, 0); A5.Name="A5";
            // Same ratio and threshold as A5, with the EMA period growing by 12 per flag, from 24
            // here up to 120 for A50. An average of exactly 0.5 gives 50, which passes the >= test
            // and yields 1.
            FormulaData A10 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 24) * 100 >= 50, 1, 0); A10.Name="A10";
            FormulaData A15 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 36) * 100 >= 50, 1, 0); A15.Name="A15";
            FormulaData A20 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 48) * 100 >= 50, 1, 0); A20.Name="A20";
            FormulaData A25 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 60) * 100 >= 50, 1, 0); A25.Name="A25";
            FormulaData A30 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 72) * 100 >= 50, 1, 0); A30.Name="A30";
            FormulaData A35 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 84) * 100 >= 50, 1, 0); A35.Name="A35";
            FormulaData A40 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 96) * 100 >= 50, 1, 0); A40.Name="A40";
            FormulaData A45 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 108) * 100 >= 50, 1, 0); A45.Name="A45";
            FormulaData A50 = IF(EMA(IF(H - L == 0, 0.5, (H - O + (C - L)) / (2 * H - 2 * L)), 120) * 100 >= 50, 1, 0); A50.Name="A50";

            // Each flag is 0 or 1, so the sum is 0 to 10 and Total runs 0 to 100 in steps of 10.
            // For example, if A5 through A30 are 1 and the four longer periods are 0, Total = 6 *
            // 10 = 60.
            FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
            // A plain 3-bar average of Total, for example Totals of 60, 70 and 80 give 70. It can
            // land between the steps of 10.
            FormulaData TotalA=MA(Total, 3); TotalA.Name="TotalA";TotalA.SetAttrs("Width2,ColorRed");

            // The longest period, A50, owns the top strip between band1 (100) and band2 (90). Each
            // following group moves one strip down, ending with A5 between band10 and band11. When
            // the flag is 1, track1 is the upper line; when it is 0, the two tracks trade places.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name="track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name="track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // The two FILLRGN calls use opposite conditions on the same two tracks, so on each bar
            // exactly one of them applies. The strip takes this brush when A50 is 1 and the other
            // brush when it is 0.
            FormulaData fill_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); fill_AR50.SetAttrs("Brush#70008000");
            FormulaData not_fill_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); not_fill_AR50.SetAttrs("Brush#70800000");

            // Same pattern one strip lower, between 90 and 80, driven by the 108-bar flag.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name="track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name="track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData fill_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); fill_AR45.SetAttrs("Brush#70008000");
            FormulaData not_fill_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); not_fill_AR45.SetAttrs("Brush#70800000");

            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name="track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name="track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData fill_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); fill_AR40.SetAttrs("Brush#70008000");
            FormulaData not_fill_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); not_fill_AR40.SetAttrs("Brush#70800000");

            // Strip between 70 and 60 for the 84-bar flag. To stay in step with the band spacing,
            // the band pair for each flag must stay adjacent and must not overlap another flag's
            // pair.
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name="track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name="track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData fill_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); fill_AR35.SetAttrs("Brush#70008000");
            FormulaData not_fill_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); not_fill_AR35.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name="track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name="track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData fill_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); fill_AR30.SetAttrs("Brush#70008000");
            FormulaData not_fill_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); not_fill_AR30.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name="track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name="track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData fill_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); fill_AR25.SetAttrs("Brush#70008000");
            FormulaData not_fill_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); not_fill_AR25.SetAttrs("Brush#70800000");

            // Strip between 40 and 30 for the 48-bar flag.
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name="track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name="track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData fill_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); fill_AR20.SetAttrs("Brush#70008000");
            FormulaData not_fill_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); not_fill_AR20.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name="track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name="track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData fill_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); fill_AR15.SetAttrs("Brush#70008000");
            FormulaData not_fill_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); not_fill_AR15.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name="track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name="track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData fill_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); fill_AR10.SetAttrs("Brush#70008000");
            FormulaData not_fill_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); not_fill_AR10.SetAttrs("Brush#70800000");

            // Bottom strip, between 10 and 0, for the 12-bar flag A5.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name="track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name="track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData fill_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); fill_AR5.SetAttrs("Brush#70008000");
            FormulaData not_fill_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); not_fill_AR5.SetAttrs("Brush#70800000");

            // All twenty track series get the same call with false, applied after every track
            // exists.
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


            // The package holds Total and TotalA first, then for each flag from A50 down to A5 its
            // two tracks and two fills, 42 series in all. The band lines and the A flags feed
            // these series but are not in the package themselves.
            return new FormulaPackage(new FormulaData[] {
             Total,TotalA,track1_AR50,track2_AR50,fill_AR50,not_fill_AR50,track1_AR45,track2_AR45,fill_AR45,not_fill_AR45,
             track1_AR40,track2_AR40,fill_AR40,not_fill_AR40,track1_AR35,track2_AR35,fill_AR35,not_fill_AR35,
             track1_AR30,track2_AR30,fill_AR30,not_fill_AR30,track1_AR25,track2_AR25,fill_AR25,not_fill_AR25,
             track1_AR20,track2_AR20,fill_AR20,not_fill_AR20,track1_AR15,track2_AR15,fill_AR15,not_fill_AR15,
             track1_AR10,track2_AR10,fill_AR10,not_fill_AR10,track1_AR5,track2_AR5,fill_AR5,not_fill_AR5
            }, "");
        }
        /// <summary>
        /// The long name shown for this formula.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get { return @""; } }
    }
}
