/*
 * Builds a chart indicator that tests, for ten exponential averages of the close with periods 3,
 * 6, … 30, whether a smoothed percentage gap between the close and each average is at or above
 * zero. Each test becomes a 0/1 flag. The flags are summed into a 0–100 score and a 3-bar moving
 * average of it. Each flag is also drawn as a strip 10 units tall on a fixed 0–110 scale, filled
 * with one of two brushes by its value. Everything happens inside Run, which returns the series as
 * one package.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Run, LongName and Description override the base class, and no fields hold state between
    /// calls; every series is rebuilt from the provider on each Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_Abstand_3_thru_30 : FormulaBase
    {

        /// <summary>
        /// Empty: the indicator has no parameters or state to set up.
        /// </summary>
        public HK_Oracle_Bands_Pct_Abstand_3_thru_30()
        {

        }

        /// <summary>
        /// Builds every series in a single pass: fixed band levels first, then the ten flags, the
        /// score, and finally one strip per flag. Later blocks read variables made by earlier ones,
        /// so the blocks must stay in this order.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
// 幅
            FormulaData width = 11;
            // These three constants set a fixed vertical scale that does not depend on price: 0 to
            // 110 split into 11 equal steps.
            width.Name = "width";
// 最安値
            FormulaData lowest = 0;
            lowest.Name = "lowest";
// 最高値
            FormulaData highest = 110;
            highest.Name = "highest";
// バンド幅
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
// band1
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
// band2
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
// band3
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
// band4
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
// band5
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
// band6
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
// band7
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
// band8
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
// band9
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
// band10
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
// band11
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Each flag smooths the close's percentage distance from its EMA with a further 3-bar
            // EMA and compares it with zero; a value of exactly zero counts as 1. For example,
            // close 102 against EMA(C, 3) of 100 gives a raw gap of 2 * 100 / 102 ≈ 1.96; if the
            // 3-bar EMA of such gaps is at or above zero, A5 is 1. The EMA period rises by 3 per
            // flag, from 3 for A5 to 30 for A50.
            FormulaData A5 = IF((EMA((C - EMA(C, 3)) * 100 / C, 3) >= 0), 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF((EMA((C - EMA(C, 6)) * 100 / C, 3) >= 0), 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF((EMA((C - EMA(C, 9)) * 100 / C, 3) >= 0), 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF((EMA((C - EMA(C, 12)) * 100 / C, 3) >= 0), 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF((EMA((C - EMA(C, 15)) * 100 / C, 3) >= 0), 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF((EMA((C - EMA(C, 18)) * 100 / C, 3) >= 0), 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF((EMA((C - EMA(C, 21)) * 100 / C, 3) >= 0), 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF((EMA((C - EMA(C, 24)) * 100 / C, 3) >= 0), 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF((EMA((C - EMA(C, 27)) * 100 / C, 3) >= 0), 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF((EMA((C - EMA(C, 30)) * 100 / C, 3) >= 0), 1, 0);
            A50.Name = "A50";
            // Counts the flags that are 1 and multiplies by 10, giving 0 to 100 in steps of 10;
            // seven flags at 1 give 70. This is the same 0 to 100 scale the band lines use.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Moving average of Total over 3 bars, drawn with a different colour attribute from
            // Total.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
// 50
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // The two fills use complementary conditions, A50 == 1 and A50 == 0, with different
            // brushes. Because the flags come from IF(..., 1, 0), no other value occurs, and one
            // brush paints the strip on each bar.
            FormulaData fillrgn_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            fillrgn_AR50.SetAttrs("Brush#70008000");
            FormulaData fillrgn_AR501 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            fillrgn_AR501.SetAttrs("Brush#70800000");
// 45
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData fillrgn_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            fillrgn_AR45.SetAttrs("Brush#70008000");
            FormulaData fillrgn_AR451 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            fillrgn_AR451.SetAttrs("Brush#70800000");
// 40
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData fillrgn_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            fillrgn_AR40.SetAttrs("Brush#70008000");
            FormulaData fillrgn_AR401 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            fillrgn_AR401.SetAttrs("Brush#70800000");
// 35
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData fillrgn_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            fillrgn_AR35.SetAttrs("Brush#70008000");
            FormulaData fillrgn_AR351 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            fillrgn_AR351.SetAttrs("Brush#70800000");
// 30
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData fillrgn_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            fillrgn_AR30.SetAttrs("Brush#70008000");
            FormulaData fillrgn_AR301 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            fillrgn_AR301.SetAttrs("Brush#70800000");
// 25
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData fillrgn_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            fillrgn_AR25.SetAttrs("Brush#70008000");
            FormulaData fillrgn_AR251 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            fillrgn_AR251.SetAttrs("Brush#70800000");
// 20
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData fillrgn_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            fillrgn_AR20.SetAttrs("Brush#70008000");
            FormulaData fillrgn_AR201 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            fillrgn_AR201.SetAttrs("Brush#70800000");
// 15
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData fillrgn_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            fillrgn_AR15.SetAttrs("Brush#70008000");
            FormulaData fillrgn_AR151 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            fillrgn_AR151.SetAttrs("Brush#70800000");
// 10
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData fillrgn_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            fillrgn_AR10.SetAttrs("Brush#70008000");
            FormulaData fillrgn_AR101 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            fillrgn_AR101.SetAttrs("Brush#70800000");
// 5
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData fillrgn_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            fillrgn_AR5.SetAttrs("Brush#70008000");
            FormulaData fillrgn_AR51 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            fillrgn_AR51.SetAttrs("Brush#70800000");
// 非表示にして良いもの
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
            // Returns the score and its average first, then four series per strip from the top
            // (A50) to the bottom (A5): two tracks followed by the two fills built on them.
            return new FormulaPackage(new FormulaData[] {
                Total,
                TotalA,
                track1_AR50,
                track2_AR50,
                fillrgn_AR50,
                fillrgn_AR501,
                track1_AR45,
                track2_AR45,
                fillrgn_AR45,
                fillrgn_AR451,
                track1_AR40,
                track2_AR40,
                fillrgn_AR40,
                fillrgn_AR401,
                track1_AR35,
                track2_AR35,
                fillrgn_AR35,
                fillrgn_AR351,
                track1_AR30,
                track2_AR30,
                fillrgn_AR30,
                fillrgn_AR301,
                track1_AR25,
                track2_AR25,
                fillrgn_AR25,
                fillrgn_AR251,
                track1_AR20,
                track2_AR20,
                fillrgn_AR20,
                fillrgn_AR201,
                track1_AR15,
                track2_AR15,
                fillrgn_AR15,
                fillrgn_AR151,
                track1_AR10,
                track2_AR10,
                fillrgn_AR10,
                fillrgn_AR101,
                track1_AR5,
                track2_AR5,
                fillrgn_AR5,
                fillrgn_AR51
            }, "");
        }

        /// <summary>
        /// Returns a fixed short name that differs from the class name.
        /// </summary>
        public override string LongName { get { return "Bands"; } }

        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description { get { return ""; } }
    }
}
