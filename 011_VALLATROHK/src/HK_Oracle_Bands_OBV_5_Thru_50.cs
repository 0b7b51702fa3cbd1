/*
 * Builds a chart indicator that scores on-balance volume against ten of its own moving averages
 * and draws the score over a ladder of colored bands. Run first forms signed volume: a bar's
 * volume is added when the close rises, subtracted when it falls, and zero when it is unchanged.
 * That series is compared with its 5- to 50-bar averages, giving ten 0/1 flags. The flags add into
 * a 0–100 score with a 3-bar smoothing. Each flag also colors one 10-unit band on the same scale,
 * with the longest average at the top.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_OBV_5_Thru_50 : FormulaBase
    {
        public HK_Oracle_Bands_OBV_5_Thru_50() { } 

        /// <summary>
        /// Every series is built in one pass, top to bottom, and only the score lines, the track
        /// pairs and their fills are returned to be drawn; OBV, the averages, the flags and the
        /// band levels are intermediate.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is built, because CLOSE, VOL and the other base-class calls
            // below read from this provider.
            DataProvider = DP;

            // The inner IF gives +VOL, -VOL or 0 per bar, and SUM with period 0 accumulates it
            // from the first bar. An unchanged close leaves the total flat.
            FormulaData OBV = SUM(IF(CLOSE > REF(CLOSE, 1), VOL, IF(CLOSE < REF(CLOSE, 1), -VOL, 0)), 0); OBV.Name = "OBV"; OBV.SetAttrs("Width2"); 

            // The ten periods step by 5 from 5 to 50. Each one has a matching flag, band and track
            // pair further down, so adding or removing a period means editing all of those places.
            FormulaData M5 = MA(OBV, 5); M5.Name = "M5";
            FormulaData M10 = MA(OBV, 10); M10.Name = "M10";
            FormulaData M15 = MA(OBV, 15); M15.Name = "M15";
            FormulaData M20 = MA(OBV, 20); M20.Name = "M20";
            FormulaData M25 = MA(OBV, 25); M25.Name = "M25";
            FormulaData M30 = MA(OBV, 30); M30.Name = "M30";
            FormulaData M35 = MA(OBV, 35); M35.Name = "M35";
            FormulaData M40 = MA(OBV, 40); M40.Name = "M40";
            FormulaData M45 = MA(OBV, 45); M45.Name = "M45";
            FormulaData M50 = MA(OBV, 50); M50.Name = "M50";

            // A flag is 1 when OBV is at or above its average, so equality counts as above.
            FormulaData A5 = IF(OBV >= M5, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(OBV >= M10, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(OBV >= M15, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(OBV >= M20, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(OBV >= M25, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(OBV >= M30, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(OBV >= M35, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(OBV >= M40, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(OBV >= M45, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(OBV >= M50, 1, 0); A50.Name = "A50";

            // Counts the set flags and scales by 10, which puts the score on 0–100, the same scale
            // as the band levels. Example: OBV is above MA5 through MA35 but below MA40, MA45 and
            // MA50, giving 7 × 10 = 70.
            FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // TotalA is the 3-bar average of the score, drawn in red against the black score.
            FormulaData TotalA = MA(Total,3); TotalA.Name="TotalA";TotalA.SetAttrs("Width2,ColorRed");
            FormulaData width = 11; width.Name = "width";//缺省值是11，及11%  图像为均等分配
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            // With highest 110, lowest 0 and width 11, BandWidth is 110 / 11 = 10. Changing any of
            // the three moves every band level below.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Each band sits one BandWidth below the previous one: band1 = 100, band2 = 90, down
            // to band11 = 0. That gives ten 10-unit rows between 100 and 0, one row per flag.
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

            // Each row's two tracks always cover the same pair of levels, here band1 and band2
            // (100 to 90) for A50. The flag only decides which track is the upper edge. When A50
            // is 1, track1 is the upper level; when it is 0, the two levels are swapped.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50" ; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50" ; track2_AR50.SetAttrs("width2,ColorBlack");
            // Two fills per row with opposite conditions, so on any bar exactly one brush paints
            // the row: the first when the flag is 1, the second when it is 0.
            FormulaData fillrgn_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);fillrgn_AR50.SetAttrs("Brush#70008000");
            FormulaData fillrgn_AR50_1 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);fillrgn_AR50_1.SetAttrs("Brush#70800000");
            // Rows continue downward one band at a time. A45 spans 90–80, and so on down to A5 at
            // 10–0. The shortest average therefore sits at the bottom and the longest at the top.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45" ; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45" ; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData fillrgn_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);fillrgn_AR45.SetAttrs("Brush#70008000");
            FormulaData fillrgn_AR45_1 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);fillrgn_AR45_1.SetAttrs("Brush#70800000");
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40" ; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40" ; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData fillrgn_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);fillrgn_AR40.SetAttrs("Brush#70008000");
            FormulaData fillrgn_AR40_1 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);fillrgn_AR40_1.SetAttrs("Brush#70800000");
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35" ; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35" ; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData fillrgn_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);fillrgn_AR35.SetAttrs("Brush#70008000");
            FormulaData fillrgn_AR35_1 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);fillrgn_AR35_1.SetAttrs("Brush#70800000");
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30" ; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30" ; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData fillrgn_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);fillrgn_AR30.SetAttrs("Brush#70008000");
            FormulaData fillrgn_AR30_1 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);fillrgn_AR30_1.SetAttrs("Brush#70800000");
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25" ; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25" ; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData fillrgn_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);fillrgn_AR25.SetAttrs("Brush#70008000");
            FormulaData fillrgn_AR25_1 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);fillrgn_AR25_1.SetAttrs("Brush#70800000");
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20" ; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20" ; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData fillrgn_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);fillrgn_AR20.SetAttrs("Brush#70008000");
            FormulaData fillrgn_AR20_1 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);fillrgn_AR20_1.SetAttrs("Brush#70800000");
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15" ; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15" ; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData fillrgn_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);fillrgn_AR15.SetAttrs("Brush#70008000");
            FormulaData fillrgn_AR15_1 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);fillrgn_AR15_1.SetAttrs("Brush#70800000");
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10" ; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10" ; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData fillrgn_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);fillrgn_AR10.SetAttrs("Brush#70008000");
            FormulaData fillrgn_AR10_1 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);fillrgn_AR10_1.SetAttrs("Brush#70800000");
            // The lowest row uses band10 and band11, which are 10 and 0.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5" ; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5" ; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData fillrgn_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);fillrgn_AR5.SetAttrs("Brush#70008000");
            FormulaData fillrgn_AR5_1 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);fillrgn_AR5_1.SetAttrs("Brush#70800000");

            // Hides the text labels of all twenty track lines, so only the score lines show
            // values. The band rows show just their colors.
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
                        // The array order is the order the outputs are handed to the chart. The
                        // two score lines come first, then each row from the top (A50) to the
                        // bottom (A5), as track1, track2, the fill for flag 1 and the fill for
                        // flag 0.
                        return new FormulaPackage(new FormulaData[]{ Total, TotalA, track1_AR50, track2_AR50, fillrgn_AR50, fillrgn_AR50_1, track1_AR45, track2_AR45, fillrgn_AR45, fillrgn_AR45_1, track1_AR40, track2_AR40, fillrgn_AR40, fillrgn_AR40_1, track1_AR35, track2_AR35, fillrgn_AR35, fillrgn_AR35_1, track1_AR30, track2_AR30, fillrgn_AR30, fillrgn_AR30_1, track1_AR25, track2_AR25, fillrgn_AR25, fillrgn_AR25_1, track1_AR20, track2_AR20, fillrgn_AR20, fillrgn_AR20_1, track1_AR15, track2_AR15, fillrgn_AR15, fillrgn_AR15_1, track1_AR10, track2_AR10, fillrgn_AR10, fillrgn_AR10_1, track1_AR5, track2_AR5, fillrgn_AR5, fillrgn_AR5_1 },"");
        }

		public override string LongName
		{
			// Display name shown for this formula in place of the class name.
			get { return "Bands"; }
		}

        public override string Description
        {
            // No description text is supplied.
            get { return ""; }
        }
    }
}
