/*
 * Builds one output series from ten blocks, each dividing SLOPELR of C by C over windows of 8, 16,
 * up to 80 bars and comparing that ratio with its 15-bar MA. Each block sets its Long series where
 * BARSSINCE of the above-MA condition is below BARSSINCE of the below-MA condition. The ten Long
 * series are summed and multiplied by 10 into Total. Event is CROSSABOVE of Total against the
 * fixed level 50, and Event is the only series returned from Run.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v3_8_Thru_80_XA50 : FormulaBase
    {

        public HK_Oracle_Bands_PS_Division_v3_8_Thru_80_XA50() : base() { }

        /// <summary>
        /// All series are locals rebuilt on each call, so the result depends only on the provider
        /// passed in here.
        /// </summary>
        override public FormulaPackage Run(IDataProvider DP)
        {
            // The series calls that follow take no provider argument, so this must run before the
            // first of them.
            DataProvider = DP;

            // The window is 8 bars per 5 of the block suffix: Var5 uses 8 and Var50 uses 80.
            // Dividing by C turns the output into a ratio to C.
            FormulaData Var5 = SLOPELR(C, 8) / C; Var5.Name = "Var5";
            // The comparisons are strict, so a bar where Var5 exactly equals its 15-bar MA sets
            // neither A5 nor B5.
            FormulaData A5 = Var5 > MA(Var5, 15); A5.Name = "A5";
            FormulaData B5 = Var5 < MA(Var5, 15); B5.Name = "B5";
            // Long5 requires BARSSINCE(A5) to be strictly smaller than BARSSINCE(B5). Equal counts
            // leave both Long5 and Short5 unset.
            FormulaData Long5 = BARSSINCE(A5) < BARSSINCE(B5); Long5.Name = "Long5"; Long5.SetAttrs("ColorGreen");
            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5); Short5.Name = "Short5"; Short5.SetAttrs("ColorRed");

            // Same steps as the 8-bar block; only the SLOPELR window grows, while the MA length
            // stays 15 in every block.
            FormulaData Var10 = SLOPELR(C, 16) / C; Var10.Name = "Var10";
            FormulaData A10 = Var10 > MA(Var10, 15); A10.Name = "A10";
            FormulaData B10 = Var10 < MA(Var10, 15); B10.Name = "B10";
            FormulaData Long10 = BARSSINCE(A10) < BARSSINCE(B10); Long10.Name = "Long10"; Long10.SetAttrs("ColorGreen");
            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10); Short10.Name = "Short10"; Short10.SetAttrs("ColorRed");

            FormulaData Var15 = SLOPELR(C, 24) / C; Var15.Name = "Var15";
            FormulaData A15 = Var15 > MA(Var15, 15); A15.Name = "A15";
            FormulaData B15 = Var15 < MA(Var15, 15); B15.Name = "B15";
            FormulaData Long15 = BARSSINCE(A15) < BARSSINCE(B15); Long15.Name = "Long15"; Long15.SetAttrs("ColorGreen");
            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15); Short15.Name = "Short15"; Short15.SetAttrs("ColorRed");

            FormulaData Var20 = SLOPELR(C, 32) / C; Var20.Name = "Var20";
            FormulaData A20 = Var20 > MA(Var20, 15); A20.Name = "A20";
            FormulaData B20 = Var20 < MA(Var20, 15); B20.Name = "B20";
            FormulaData Long20 = BARSSINCE(A20) < BARSSINCE(B20); Long20.Name = "Long20"; Long20.SetAttrs("ColorGreen");
            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20); Short20.Name = "Short20"; Short20.SetAttrs("ColorRed");

            FormulaData Var25 = SLOPELR(C, 40) / C; Var25.Name = "Var25";
            FormulaData A25 = Var25 > MA(Var25, 15); A25.Name = "A25";
            FormulaData B25 = Var25 < MA(Var25, 15); B25.Name = "B25";
            FormulaData Long25 = BARSSINCE(A25) < BARSSINCE(B25); Long25.Name = "Long25"; Long25.SetAttrs("ColorGreen");
            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25); Short25.Name = "Short25"; Short25.SetAttrs("ColorRed");

            FormulaData Var30 = SLOPELR(C, 48) / C; Var30.Name = "Var30";
            FormulaData A30 = Var30 > MA(Var30, 15); A30.Name = "A30";
            FormulaData B30 = Var30 < MA(Var30, 15); B30.Name = "B30";
            FormulaData Long30 = BARSSINCE(A30) < BARSSINCE(B30); Long30.Name = "Long30"; Long30.SetAttrs("ColorGreen");
            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30); Short30.Name = "Short30"; Short30.SetAttrs("ColorRed");

            FormulaData Var35 = SLOPELR(C, 56) / C; Var35.Name = "Var35";
            FormulaData A35 = Var35 > MA(Var35, 15); A35.Name = "A35";
            FormulaData B35 = Var35 < MA(Var35, 15); B35.Name = "B35";
            FormulaData Long35 = BARSSINCE(A35) < BARSSINCE(B35); Long35.Name = "Long35"; Long35.SetAttrs("ColorGreen");
            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35); Short35.Name = "Short35"; Short35.SetAttrs("ColorRed");

            FormulaData Var40 = SLOPELR(C, 64) / C; Var40.Name = "Var40";
            FormulaData A40 = Var40 > MA(Var40, 15); A40.Name = "A40";
            FormulaData B40 = Var40 < MA(Var40, 15); B40.Name = "B40";
            FormulaData Long40 = BARSSINCE(A40) < BARSSINCE(B40); Long40.Name = "Long40"; Long40.SetAttrs("ColorGreen");
            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40); Short40.Name = "Short40"; Short40.SetAttrs("ColorRed");

            FormulaData Var45 = SLOPELR(C, 72) / C; Var45.Name = "Var45";
            FormulaData A45 = Var45 > MA(Var45, 15); A45.Name = "A45";
            FormulaData B45 = Var45 < MA(Var45, 15); B45.Name = "B45";
            FormulaData Long45 = BARSSINCE(A45) < BARSSINCE(B45); Long45.Name = "Long45"; Long45.SetAttrs("ColorGreen");
            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45); Short45.Name = "Short45"; Short45.SetAttrs("ColorRed");

            // This is the last block, at 80 bars. Any change to the window step or to the block
            // count must be matched in the Total sum below.
            FormulaData Var50 = SLOPELR(C, 80) / C; Var50.Name = "Var50";
            FormulaData A50 = Var50 > MA(Var50, 15); A50.Name = "A50";
            FormulaData B50 = Var50 < MA(Var50, 15); B50.Name = "B50";
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50); Long50.Name = "Long50"; Long50.SetAttrs("ColorGreen");
            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50); Short50.Name = "Short50"; Short50.SetAttrs("ColorRed");


            // If each Long series is 0 or 1, Total counts how many of the ten are set, times 10.
            // For example, four set give 40 and all ten give 100.
            FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10;
            Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // Compares Total with the constant 50 rather than a moving line. With Total in steps
            // of 10, 50 corresponds to five of the ten Long series being set.
            FormulaData Event = CROSSABOVE(Total, 50); Event.Name = "Event"; Event.SetAttrs("ColorGreen");

            // Event is the only series placed in the returned package.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// LongName matches the Name given to the returned Event series.
        /// </summary>
        public override string LongName {get { return "Event"; }}
        public override string Description {get { return ""; }}
    }
}
