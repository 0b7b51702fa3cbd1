/*
 * Builds the same single-length flag as the XA0 formula, from SLOPELR(C, N)/C against MA(Var, 15),
 * but marks the bars where that flag switches off.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v3_XB0 : FormulaBase
    {
    public double N;
    public HK_Oracle_Bands_PS_Division_v3_XB0()
        {
        // AddParam exposes N as an integer parameter, and Run uses it as the SLOPELR bar count.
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
            // With its arguments swapped relative to XA0, CROSS(0.5, AB) marks AB falling from 1
            // to 0, which is the bar where Long stops holding.
            FormulaData Event = CROSS(0.5, AB);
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
