/*
 * Builds a chart indicator from bar data. Each bar's close position within its high-low range
 * becomes a volume-weighted flow. That flow is averaged against average volume over ten periods,
 * from 10 to 100 bars, and each ratio is reduced to a 1 or 0 flag by its sign. Run sums the flags
 * into a 0–100 score plus a smoothed copy. It also draws one horizontal row per period on a fixed
 * 0–110 scale, filled one way when the flag is 1 and another when it is 0. Every series is rebuilt
 * from the data provider on each Run call and returned in one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Groups the indicator under the HK user category.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Money_Flow_10_Thru_100 : FormulaBase
    {
        public HK_Oracle_Bands_Chaikin_Money_Flow_10_Thru_100()
        {
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored first, before HIGH, LOW, CLOSE and VOL are read below.
            this.DataProvider = DP;

            // The bar's range serves only as the divisor for AD, and is tested for zero there.
            FormulaData D = HIGH - LOW; D.Name = "D";
            // Scales the close position within the range to -1..1, then weights it by volume.
            // Example: H=12, L=10, C=11.5 gives (1.5-0.5)/2 = 0.5, and with VOL 1000 that is 500.
            // A bar whose high equals its low contributes 0 instead of dividing by zero.
            FormulaData AD = IF(D == 0.0, 0.0, (CLOSE - LOW - (HIGH - CLOSE)) / D * VOL); AD.Name = "AD";
            // Average volume over each period. The periods run from 10 bars (MV5) to 100 bars
            // (MV50) in steps of 10, and each pairs with an MA of AD over the same length below.
            FormulaData MV5 = MA(VOL, 10); MV5.Name = "MV5";
            FormulaData MV10 = MA(VOL, 20); MV10.Name = "MV10";
            FormulaData MV15 = MA(VOL, 30); MV15.Name = "MV15";
            FormulaData MV20 = MA(VOL, 40); MV20.Name = "MV20";
            FormulaData MV25 = MA(VOL, 50); MV25.Name = "MV25";
            FormulaData MV30 = MA(VOL, 60); MV30.Name = "MV30";
            FormulaData MV35 = MA(VOL, 70); MV35.Name = "MV35";
            FormulaData MV40 = MA(VOL, 80); MV40.Name = "MV40";
            FormulaData MV45 = MA(VOL, 90); MV45.Name = "MV45";
            FormulaData MV50 = MA(VOL, 100); MV50.Name = "MV50";
            // Only the sign of average flow over average volume matters here: the flag is 1 when
            // the ratio is 0 or above, else 0. Zero average volume forces the ratio to 0, so the
            // flag becomes 1. Example: MA(AD,10) = -200 and MV5 = 1000 give -0.2, so A5 = 0.
            FormulaData A5 = IF(IF(MV5 == 0.0, 0.0, MA(AD, 10) / MV5) >= 0.0, 1.0, 0.0); A5.Name = "A5";
            FormulaData A10 = IF(IF(MV10 == 0.0, 0.0, MA(AD, 20) / MV10) >= 0.0, 1.0, 0.0); A10.Name = "A10";
            FormulaData A15 = IF(IF(MV15 == 0.0, 0.0, MA(AD, 30) / MV15) >= 0.0, 1.0, 0.0); A15.Name = "A15";
            FormulaData A20 = IF(IF(MV20 == 0.0, 0.0, MA(AD, 40) / MV20) >= 0.0, 1.0, 0.0); A20.Name = "A20";
            FormulaData A25 = IF(IF(MV25 == 0.0, 0.0, MA(AD, 50) / MV25) >= 0.0, 1.0, 0.0); A25.Name = "A25";
            FormulaData A30 = IF(IF(MV30 == 0.0, 0.0, MA(AD, 60) / MV30) >= 0.0, 1.0, 0.0); A30.Name = "A30";
            FormulaData A35 = IF(IF(MV35 == 0.0, 0.0, MA(AD, 70) / MV35) >= 0.0, 1.0, 0.0); A35.Name = "A35";
            FormulaData A40 = IF(IF(MV40 == 0.0, 0.0, MA(AD, 80) / MV40) >= 0.0, 1.0, 0.0); A40.Name = "A40";
            FormulaData A45 = IF(IF(MV45 == 0.0, 0.0, MA(AD, 90) / MV45) >= 0.0, 1.0, 0.0); A45.Name = "A45";
            FormulaData A50 = IF(IF(MV50 == 0.0, 0.0, MA(AD, 100) / MV50) >= 0.0, 1.0, 0.0); A50.Name = "A50";
            // These three constants fix the vertical scale. BandWidth = (110 - 0) / 11 = 10.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // The levels step down by BandWidth from band1 = 100 to band11 = 0. Those eleven
            // levels bound the ten rows, one row per period.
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
            // Each flag is worth 10 points, so Total ranges from 0 to 100. For example, seven
            // flags at 1 give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("width3,ColorBlack");
            // A 3-bar moving average of Total, drawn as a second line.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            // The 100-bar row lies between band1 (100) and band2 (90). The flag only swaps which
            // track takes the upper level, so the two tracks always span the same row.
            FormulaData track1_AR50 = IF(A50 == 1.0, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1.0, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // Fills between the two tracks only on bars where the condition holds. A50 is always
            // exactly 1 or 0, so on any bar exactly one of the two fills applies, each with its
            // own brush.
            FormulaData FillRegY_Up_AR50 = FILLRGN(A50 == 1.0, track1_AR50, track2_AR50); FillRegY_Up_AR50.SetAttrs("extendLR,Brush#70008000");
            FormulaData FillRegY_Dn_AR50 = FILLRGN(A50 == 0.0, track1_AR50, track2_AR50); FillRegY_Dn_AR50.SetAttrs("extendLR,Brush#70800000");
            // Each shorter period moves down one row: 90 bars sits between 90 and 80, 80 bars
            // between 80 and 70, and so on.
            FormulaData track1_AR45 = IF(A45 == 1.0, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1.0, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData FillRegY_Up_AR45 = FILLRGN(A45 == 1.0, track1_AR45, track2_AR45); FillRegY_Up_AR45.SetAttrs("extendLR,Brush#70008000");
            FormulaData FillRegY_Dn_AR45 = FILLRGN(A45 == 0.0, track1_AR45, track2_AR45); FillRegY_Dn_AR45.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR40 = IF(A40 == 1.0, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1.0, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData FillRegY_Up_AR40 = FILLRGN(A40 == 1.0, track1_AR40, track2_AR40); FillRegY_Up_AR40.SetAttrs("extendLR,Brush#70008000");
            FormulaData FillRegY_Dn_AR40 = FILLRGN(A40 == 0.0, track1_AR40, track2_AR40); FillRegY_Dn_AR40.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR35 = IF(A35 == 1.0, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1.0, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData FillRegY_Up_AR35 = FILLRGN(A35 == 1.0, track1_AR35, track2_AR35); FillRegY_Up_AR35.SetAttrs("extendLR,Brush#70008000");
            FormulaData FillRegY_Dn_AR35 = FILLRGN(A35 == 0.0, track1_AR35, track2_AR35); FillRegY_Dn_AR35.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR30 = IF(A30 == 1.0, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1.0, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData FillRegY_Up_AR30 = FILLRGN(A30 == 1.0, track1_AR30, track2_AR30); FillRegY_Up_AR30.SetAttrs("extendLR,Brush#70008000");
            FormulaData FillRegY_Dn_AR30 = FILLRGN(A30 == 0.0, track1_AR30, track2_AR30); FillRegY_Dn_AR30.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR25 = IF(A25 == 1.0, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1.0, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData FillRegY_Up_AR25 = FILLRGN(A25 == 1.0, track1_AR25, track2_AR25); FillRegY_Up_AR25.SetAttrs("extendLR,Brush#70008000");
            FormulaData FillRegY_Dn_AR25 = FILLRGN(A25 == 0.0, track1_AR25, track2_AR25); FillRegY_Dn_AR25.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR20 = IF(A20 == 1.0, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1.0, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData FillRegY_Up_AR20 = FILLRGN(A20 == 1.0, track1_AR20, track2_AR20); FillRegY_Up_AR20.SetAttrs("extendLR,Brush#70008000");
            FormulaData FillRegY_Dn_AR20 = FILLRGN(A20 == 0.0, track1_AR20, track2_AR20); FillRegY_Dn_AR20.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR15 = IF(A15 == 1.0, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1.0, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData FillRegY_Up_AR15 = FILLRGN(A15 == 1.0, track1_AR15, track2_AR15); FillRegY_Up_AR15.SetAttrs("extendLR,Brush#70008000");
            FormulaData FillRegY_Dn_AR15 = FILLRGN(A15 == 0.0, track1_AR15, track2_AR15); FillRegY_Dn_AR15.SetAttrs("extendLR,Brush#70800000");
            FormulaData track1_AR10 = IF(A10 == 1.0, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1.0, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData FillRegY_Up_AR10 = FILLRGN(A10 == 1.0, track1_AR10, track2_AR10); FillRegY_Up_AR10.SetAttrs("extendLR,Brush#70008000");
            FormulaData FillRegY_Dn_AR10 = FILLRGN(A10 == 0.0, track1_AR10, track2_AR10); FillRegY_Dn_AR10.SetAttrs("extendLR,Brush#70800000");
            // The 10-bar row is the lowest, between band10 (10) and band11 (0).
            FormulaData track1_AR5 = IF(A5 == 1.0, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1.0, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData FillRegY_Up_AR5 = FILLRGN(A5 == 1.0, track1_AR5, track2_AR5); FillRegY_Up_AR5.SetAttrs("extendLR,Brush#70008000");
            FormulaData FillRegY_Dn_AR5 = FILLRGN(A5 == 0.0, track1_AR5, track2_AR5); FillRegY_Dn_AR5.SetAttrs("extendLR,Brush#70800000");
            // Text display is turned off for all twenty track series. Total, TotalA and the fills
            // are not passed to these calls.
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
            // Total and TotalA come first, then for each period from 100 down to 10 its two tracks
            // and two fills. D, AD, the volume averages, the flags and the band levels are used
            // only as inputs and are not in the package.
            return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50, track2_AR50, FillRegY_Up_AR50, FillRegY_Dn_AR50, track1_AR45, track2_AR45, FillRegY_Up_AR45, FillRegY_Dn_AR45, track1_AR40, track2_AR40, FillRegY_Up_AR40, FillRegY_Dn_AR40, track1_AR35, track2_AR35, FillRegY_Up_AR35, FillRegY_Dn_AR35, track1_AR30, track2_AR30, FillRegY_Up_AR30, FillRegY_Dn_AR30, track1_AR25, track2_AR25, FillRegY_Up_AR25, FillRegY_Dn_AR25, track1_AR20, track2_AR20, FillRegY_Up_AR20, FillRegY_Dn_AR20, track1_AR15, track2_AR15, FillRegY_Up_AR15, FillRegY_Dn_AR15, track1_AR10, track2_AR10, FillRegY_Up_AR10, FillRegY_Dn_AR10, track1_AR5, track2_AR5, FillRegY_Up_AR5, FillRegY_Dn_AR5 }, "");
        }

        /// <summary>
        /// The short name returned for the indicator.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// An empty description string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
