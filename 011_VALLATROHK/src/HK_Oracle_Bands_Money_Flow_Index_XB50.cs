/*
 * Computes the same money flow index over window N as the XA50 variant, but the event calls
 * CROSS(50, mfi) with the constant first. That argument order is the only difference in the
 * computation between the two.
 */
#region

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

#endregion

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Money_Flow_Index_XB50 : FormulaBase
    {
        public double N;

        public HK_Oracle_Bands_Money_Flow_Index_XB50()
        {
            AddParam("N", "3", "3", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData TP = (HIGH + LOW + CLOSE)/3;
            TP.Name = "TP";
            FormulaData LTP = REF(TP, 1);
            LTP.Name = "LTP";

            FormulaData MF = TP*V;
            MF.Name = "MF";
            FormulaData PMF = IF(TP > LTP, MF, 0);
            PMF.Name = "PMF";
            FormulaData NMF = IF(TP <= LTP, MF, 0);
            NMF.Name = "NMF";


            // With ties counted as negative flow, the ratio of N-bar averages gives mfi = 100 -
            // 100/(1 + mr); for example, mr = 0.25 gives 20.
            FormulaData mr = MA(PMF, N)/MA(NMF, N);
            mr.Name = "MR";
            FormulaData mfi = 100 - 100/(1 + mr);
            mfi.Name = "MFI";
            // Only this crossing series is returned in the package.
            FormulaData EVENT = CROSS(50, mfi);
            EVENT.Name = "Event";

            return new FormulaPackage(new[] {EVENT}, "");
        }

        public override string LongName => "Event";
        public override string Description => "";
    }
}
