/*
 * Builds a chart indicator from the close series. Ten percentage-price-oscillator series each
 * compare a pair of EMAs, with lengths running from 3/8 up to 72/80, and each is reduced to a 1/0
 * flag for whether it is at or above zero. The flags are summed into a 0–100 score, with a
 * three-bar moving average of that score. They are also drawn as ten stacked rows on a fixed 0–110
 * scale, each row filled by one of two brushes depending on its flag. All of this happens in Run,
 * which assigns the data provider before building any series from CLOSE.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v1_8_Thru_80 : FormulaBase
    {
        public HK_Oracle_Bands_PPO_v1_8_Thru_80()
        { }

        /// <summary>
        /// Short display name handed to the host; fixed text.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// The description is always an empty string.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Rebuilds every series from the provider's closing prices on each call and returns them
        /// in one package. Nothing is kept between calls except the DataProvider property assigned
        /// on the first line.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set first so that every series built below is computed over the provider passed in
            // to this call.
            DataProvider = DP;
            #region Input

            #region PPO calcs

            // Each PPO is the gap between a faster and a slower EMA of the close, as a percent of
            // the slower one. Each next pair reuses the previous slow length as its fast length,
            // stepping 3, 8, 16, 24 … 80. Example: EMA3 = 102 and EMA8 = 100 give (102 − 100) /
            // 100 × 100 = 2.
            FormulaData PPO5 = ((EMA(CLOSE, 3) - EMA(CLOSE, 8)) / EMA(CLOSE, 8) * 100);
            PPO5.Name = "PPO5";
            FormulaData PPO10 = ((EMA(CLOSE, 8) - EMA(CLOSE, 16)) / EMA(CLOSE, 16) * 100);
            PPO10.Name = "PPO10";
            FormulaData PPO15 = ((EMA(CLOSE, 16) - EMA(CLOSE, 24)) / EMA(CLOSE, 24) * 100);
            PPO15.Name = "PPO15";
            FormulaData PPO20 = ((EMA(CLOSE, 24) - EMA(CLOSE, 32)) / EMA(CLOSE, 32) * 100);
            PPO20.Name = "PPO20";
            FormulaData PPO25 = ((EMA(CLOSE, 32) - EMA(CLOSE, 40)) / EMA(CLOSE, 40) * 100);
            PPO25.Name = "PPO25";
            FormulaData PPO30 = ((EMA(CLOSE, 40) - EMA(CLOSE, 48)) / EMA(CLOSE, 48) * 100);
            PPO30.Name = "PPO30";
            FormulaData PPO35 = ((EMA(CLOSE, 48) - EMA(CLOSE, 56)) / EMA(CLOSE, 56) * 100);
            PPO35.Name = "PPO35";
            FormulaData PPO40 = ((EMA(CLOSE, 56) - EMA(CLOSE, 64)) / EMA(CLOSE, 64) * 100);
            PPO40.Name = "PPO40";
            FormulaData PPO45 = ((EMA(CLOSE, 64) - EMA(CLOSE, 72)) / EMA(CLOSE, 72) * 100);
            PPO45.Name = "PPO45";
            // Slowest pair, 72 against 80; it feeds A50 and so the top row of the chart.
            FormulaData PPO50 = ((EMA(CLOSE, 72) - EMA(CLOSE, 80)) / EMA(CLOSE, 80) * 100);
            PPO50.Name = "PPO50";

            #endregion

            #region Variables

            // Fixed scale of eleven equal steps from highest down to lowest. With 110, 0 and 11,
            // BandWidth = (110 − 0) / 11 = 10.
            FormulaData width = 11; width.Name = "width";
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";

            #endregion

            #region Bands

            // Levels step down by BandWidth from highest: band1 = 100, band2 = 90, … band10 = 10,
            // band11 = 0. Changing highest, lowest or width moves every row together, and the ten
            // rows need all eleven levels.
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

            #endregion   

            #region Level As Calculations

            // Each flag is 1 when its PPO is at or above zero and 0 otherwise, so a PPO of exactly
            // 0 counts as 1.
            FormulaData A5 = IF(PPO5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(PPO10 >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(PPO15 >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(PPO20 >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(PPO25 >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(PPO30 >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(PPO35 >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(PPO40 >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(PPO45 >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(PPO50 >= 0, 1, 0); A50.Name = "A50";

            // Counts the flags at 1 and scales by 10, so Total runs from 0 to 100 in steps of 10.
            // For example, seven nonnegative PPOs give 70. This is the same 0–100 range as band1
            // to band11, so the line plots across the rows.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // Moving average of Total over three bars, drawn as a second line; it lags Total and
            // can sit between Total's steps of 10.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            #endregion  

            #endregion

            #region Columns


            // Row for the slowest PPO, between band1 (100) and band2 (90). The two track lines
            // hold the same pair of levels but trade places with the flag. With A50 = 1, track1 is
            // the upper band and track2 the lower; with A50 = 0 they swap, so together they always
            // bound the same row.
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");

            // The two fills share the row's bounds and are gated by opposite conditions. Since A50
            // is only ever 1 or 0, exactly one of the two brushes colours the row on each bar.
            FormulaData track1_green50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); track1_green50.SetAttrs("Brush#70008000");
            FormulaData track2_red50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); track2_red50.SetAttrs("Brush#70800000");


            // The same pattern repeats for each faster PPO, one band lower per row. PPO45 sits
            // between band2 and band3, PPO40 between band3 and band4, and so on down.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");

            FormulaData track1_green45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); track1_green45.SetAttrs("Brush#70008000");
            FormulaData track2_red45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); track2_red45.SetAttrs("Brush#70800000");


            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");

            FormulaData track1_green40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); track1_green40.SetAttrs("Brush#70008000");
            FormulaData track2_red40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); track2_red40.SetAttrs("Brush#70800000");


            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");

            FormulaData track1_green35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); track1_green35.SetAttrs("Brush#70008000");
            FormulaData track2_red35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); track2_red35.SetAttrs("Brush#70800000");


            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");

            FormulaData track1_green30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); track1_green30.SetAttrs("Brush#70008000");
            FormulaData track2_red30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); track2_red30.SetAttrs("Brush#70800000");


            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");

            FormulaData track1_green25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); track1_green25.SetAttrs("Brush#70008000");
            FormulaData track2_red25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); track2_red25.SetAttrs("Brush#70800000");


            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");

            FormulaData track1_green20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); track1_green20.SetAttrs("Brush#70008000");
            FormulaData track2_red20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); track2_red20.SetAttrs("Brush#70800000");


            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");

            FormulaData track1_green15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); track1_green15.SetAttrs("Brush#70008000");
            FormulaData track2_red15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); track2_red15.SetAttrs("Brush#70800000");


            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");

            FormulaData track1_green10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); track1_green10.SetAttrs("Brush#70008000");
            FormulaData track2_red10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); track2_red10.SetAttrs("Brush#70800000");


            // Fastest pair, 3 against 8, takes the bottom row, from band10 (10) down to band11
            // (0).
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");

            // If an edit breaks the pairing of a row's condition and bounds, the two fills could
            // overlap or leave a gap. Keep A == 1 and A == 0 on the same two track lines.
            FormulaData track1_green5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); track1_green5.SetAttrs("Brush#70008000");
            FormulaData track2_red5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); track2_red5.SetAttrs("Brush#70800000");


            #endregion

            #region Setting Text Off


            // Turns off the text display for all twenty track series. Total, TotalA and the fills
            // are not included in these calls.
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

            // The top row's pair is switched off last, but the order of these calls does not
            // matter, since each names its own series.
            SETTEXTVISIBLE(track1_AR50, false);
            SETTEXTVISIBLE(track2_AR50, false);

            #endregion

            #region Output 

            // Output order puts the two score lines first. Then, for each row, come its two track
            // lines and two fills, from the top row (PPO50) down to the bottom (PPO5). The band
            // levels, PPO series and flags are not in the package; they only feed the listed
            // series. The second argument is an empty string.
            return new FormulaPackage(new[] { Total, TotalA, track1_AR50, track2_AR50, track1_green50, track2_red50, track1_AR45, track2_AR45, track1_green45, track2_red45, track1_AR40, track2_AR40, track1_green40, track2_red40, track1_AR35, track2_AR35, track1_green35, track2_red35, track1_AR30, track2_AR30, track1_green30, track2_red30, track1_AR25, track2_AR25, track1_green25, track2_red25, track1_AR20, track2_AR20, track1_green20, track2_red20, track1_AR15, track2_AR15, track1_green15, track2_red15, track1_AR10, track2_AR10, track1_green10, track2_red10, track1_AR5, track2_AR5, track1_green5, track2_red5 }, "");

            #endregion
        }
    }
}
