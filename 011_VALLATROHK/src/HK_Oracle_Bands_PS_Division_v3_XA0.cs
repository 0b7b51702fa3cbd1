/*
 * Turns one trend flag, built from SLOPELR(C, N)/C against MA of itself over 15 bars, into events
 * on the bars where that flag switches on.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v3_XA0 : FormulaBase
    {
    public double N;
    public HK_Oracle_Bands_PS_Division_v3_XA0()
        {
        // N is declared here as an integer parameter, and Run passes it to SLOPELR as the bar
        // count.
        this.AddParam("N", "5", "2", "100", "", FormulaParamType.INTEGER);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;

            FormulaData Var = (SLOPELR(C, N)/C);
            Var.Name = "Var";
            FormulaData A = (Var > MA(Var, 15));
            A.Name = "A";
            FormulaData B = (Var < MA(Var, 15));
            B.Name = "B";
            FormulaData Long = (BARSSINCE(A) < BARSSINCE(B));
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            FormulaData AB = IF(Long, 1, 0);
            AB.Name = "AB";
            // CROSS(AB, 0.5) compares AB with 0.5, which lies midway between the 1 and 0 passed to
            // IF. The crossing comes on the bar where Long turns true.
            FormulaData Event = CROSS(AB, 0.5);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");
            }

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
