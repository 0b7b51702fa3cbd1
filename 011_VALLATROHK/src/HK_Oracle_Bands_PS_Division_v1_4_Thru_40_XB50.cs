/*
 * Scores how many of ten lookback periods lean upward and flags the bar where that score drops
 * through the fixed level 50. For each period from 4 to 40 in steps of 4, SLOPELR of C is divided
 * by C and compared with its own 5-bar MA, and the BARSSINCE counts of the above and below
 * conditions decide a long flag and a short flag. The ten long flags are added and scaled by 10
 * into Total. CROSSBELOW of Total against 50 becomes Event, the only series placed in the returned
 * package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v1_4_Thru_40_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_PS_Division_v1_4_Thru_40_XB50()
        {
        }

        /// <summary>
        /// Builds every series in one pass from the provider handed in and returns a package
        /// holding just Event, so a caller sees none of the intermediate series.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            {
            // Stored before any series is built, since every call below (C, SLOPELR, MA,
            // BARSSINCE) comes after this assignment.
            DataProvider = DP;
            // Dividing by C turns the slope into a fraction of C's level; for example, a slope of
            // 0.5 with C at 100 gives 0.005, so bars at different price levels give comparable
            // values.
            FormulaData var5 = SLOPELR(C, 4)/C;var5.Name="Var5";
            // A5 and B5 use strict comparisons, so on a bar where var5 exactly equals its 5-bar MA
            // both are false.
            FormulaData A5 = var5 > MA(var5, 5);A5.Name="A5";
            FormulaData B5 = var5 < MA(var5, 5);B5.Name="B5";
            // Long5 holds when A5's BARSSINCE count is smaller than B5's, and Short5 when it is
            // larger; when the two counts are equal neither holds, so the pair is not always
            // complementary.
            FormulaData long5 = BARSSINCE(A5) < BARSSINCE(B5);long5.Name="Long5";long5.SetAttrs("ColorGreen");
            FormulaData short5 = BARSSINCE(A5) > BARSSINCE(B5);short5.Name="Short5";short5.SetAttrs("ColorRed");
            // The same five-line block repeats for each period, with only the SLOPELR lookback
            // changed (8 here, then 12 up to 40); the MA length stays 5 in every block.
            FormulaData var10 = SLOPELR(C, 8)/C;var10.Name="Var10";
            FormulaData A10 = var10 > MA(var10, 5);A10.Name="A10";
            FormulaData B10 = var10 < MA(var10, 5);B10.Name="B10";
            FormulaData long10 = BARSSINCE(A10) < BARSSINCE(B10);long10.Name="Long10";long10.SetAttrs("ColorGreen");
            FormulaData short10 = BARSSINCE(A10) > BARSSINCE(B10);short10.Name="Short10";short10.SetAttrs("ColorRed");
            FormulaData var15 = SLOPELR(C, 12)/C;var15.Name="Var15";
            FormulaData A15 = var15 > MA(var15, 5);A15.Name="A15";
            FormulaData B15 = var15 < MA(var15, 5);B15.Name="B15";
            FormulaData long15 = BARSSINCE(A15) < BARSSINCE(B15);long15.Name="Long15";long15.SetAttrs("ColorGreen");
            FormulaData short15 = BARSSINCE(A15) > BARSSINCE(B15);short15.Name="Short15";short15.SetAttrs("ColorRed");
            FormulaData var20 = SLOPELR(C, 16)/C;var20.Name="Var20";
            FormulaData A20 = var20 > MA(var20, 5);A20.Name="A20";
            FormulaData B20 = var20 < MA(var20, 5);B20.Name="B20";
            FormulaData long20 = BARSSINCE(A20) < BARSSINCE(B20);long20.Name="Long20";long20.SetAttrs("ColorGreen");
            FormulaData short20 = BARSSINCE(A20) > BARSSINCE(B20);short20.Name="Short20";short20.SetAttrs("ColorRed");
            FormulaData var25 = SLOPELR(C, 20)/C;var25.Name="Var25";
            FormulaData A25 = var25 > MA(var25, 5);A25.Name="A25";
            FormulaData B25 = var25 < MA(var25, 5);B25.Name="B25";
            FormulaData long25 = BARSSINCE(A25) < BARSSINCE(B25);long25.Name="Long25";long25.SetAttrs("ColorGreen");
            FormulaData short25 = BARSSINCE(A25) > BARSSINCE(B25);short25.Name="Short25";short25.SetAttrs("ColorRed");
            FormulaData var30 = SLOPELR(C, 24)/C;var30.Name="Var30";
            FormulaData A30 = var30 > MA(var30, 5);A30.Name="A30";
            FormulaData B30 = var30 < MA(var30, 5);B30.Name="B30";
            FormulaData long30 = BARSSINCE(A30) < BARSSINCE(B30);long30.Name="Long30";long30.SetAttrs("ColorGreen");
            FormulaData short30 = BARSSINCE(A30) > BARSSINCE(B30);short30.Name="Short30";short30.SetAttrs("ColorRed");
            FormulaData var35 = SLOPELR(C, 28)/C;var35.Name="Var35";
            FormulaData A35 = var35 > MA(var35, 5);A35.Name="A35";
            FormulaData B35 = var35 < MA(var35, 5);B35.Name="B35";
            FormulaData long35 = BARSSINCE(A35) < BARSSINCE(B35);long35.Name="Long35";long35.SetAttrs("ColorGreen");
            FormulaData short35 = BARSSINCE(A35) > BARSSINCE(B35);short35.Name="Short35";short35.SetAttrs("ColorRed");
            FormulaData var40 = SLOPELR(C, 32)/C;var40.Name="Var40";
            FormulaData A40 = var40 > MA(var40, 5);A40.Name="A40";
            FormulaData B40 = var40 < MA(var40, 5);B40.Name="B40";
            FormulaData long40 = BARSSINCE(A40) < BARSSINCE(B40);long40.Name="Long40";long40.SetAttrs("ColorGreen");
            FormulaData short40 = BARSSINCE(A40) > BARSSINCE(B40);short40.Name="Short40";short40.SetAttrs("ColorRed");
            FormulaData var45 = SLOPELR(C, 36)/C;var45.Name="Var45";
            FormulaData A45 = var45 > MA(var45, 5);A45.Name="A45";
            FormulaData B45 = var45 < MA(var45, 5);B45.Name="B45";
            FormulaData long45 = BARSSINCE(A45) < BARSSINCE(B45);long45.Name="Long45";long45.SetAttrs("ColorGreen");
            FormulaData short45 = BARSSINCE(A45) > BARSSINCE(B45);short45.Name="Short45";short45.SetAttrs("ColorRed");
            FormulaData var50 = SLOPELR(C, 40)/C;var50.Name="Var50";
            FormulaData A50 = var50 > MA(var50, 5);A50.Name="A50";
            FormulaData B50 = var50 < MA(var50, 5);B50.Name="B50";
            FormulaData long50 = BARSSINCE(A50) < BARSSINCE(B50);long50.Name="Long50";long50.SetAttrs("ColorGreen");
            FormulaData short50 = BARSSINCE(A50) > BARSSINCE(B50);short50.Name="Short50";short50.SetAttrs("ColorRed");
            // Only the long flags enter the score. If six of the ten flags are set on a bar and
            // each counts as 1, Total is (6)*10 = 60; the full range of that reading is 0 to 100.
            FormulaData Total = (long5+long10+long15+long20+long25+long30+long35+long40+long45+long50)*10;Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");
            // A 3-bar MA of Total; this formula's Event does not use it, while the XBS variant
            // crosses Total against it.
            FormulaData TotalA = MA(Total, 3);TotalA.Name="TotalA";TotalA.SetAttrs("Width2,ColorRed");
            // Fires on the bar where Total moves from above 50 to below it, for example from 60 to
            // 40; a bar that sits at or stays below 50 does not fire again.
            FormulaData Event = CROSSBELOW(Total, 50);Event.Name="Event";Event.SetAttrs("ColorRed");
            // The second argument is an empty string.
            return new FormulaPackage(new[] {Event}, "");}
        }

        /// <summary>
        /// The display name is Event, the same string the XBS variant returns, so only the class
        /// name tells the two apart.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }

}
