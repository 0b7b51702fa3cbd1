/*
 * Declares a formula class in the HK category whose constructor registers three whole-number
 * parameters, BL, Inc and LB, beside public double fields with matching names.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK;

[UserCategory("HK")]
public partial class HK_5_MA_Buttered_Rank_10_X_Binary : FormulaBase
{
    public double BL;

    public double INC;

    public double LB;

    public HK_5_MA_Buttered_Rank_10_X_Binary()
    {
        AddParam("BL", "3", "2", "100", "", FormulaParamType.Whole);
        AddParam("Inc", "3", "2", "100", "", FormulaParamType.Whole);
        AddParam("LB", "0", "0", "10", "", FormulaParamType.Whole);
    }
}
