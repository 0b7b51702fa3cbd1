/*
 * Flags Long and Short bars by combining a close-versus-65-bar-average trend state with the sign
 * of a rate of change summed over four 63-bar blocks. It returns the two flags and their shading,
 * with no entry event.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PS_Annual_Strength_Weakness_1_w_65CC : FormulaBase
    {
        public HK_PS_Annual_Strength_Weakness_1_w_65CC()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // A SUM of a 0/1 test over 5 bars exceeds 4 only when all five bars pass. TD is
            // therefore -1 if the close stayed below MA(C, 65) for each of the last five bars, +1
            // if it stayed above for each, and 0 otherwise.
            FormulaData TD = IF(SUM(C < MA(C, 65.0), 5.0) > 4.0, -1.0, IF(SUM(C > MA(C, 65.0), 5.0) > 4.0, 1.0, 0.0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");

            FormulaData AnnualRoc = RORPCT(C, 63.0) + RORPCT(REF(C, 63.0), 63.0) + RORPCT(REF(C, 126.0), 63.0) + RORPCT(REF(C, 189.0), 63.0);
            AnnualRoc.Name = "var1";
            FormulaData Rising = AnnualRoc > 0.0;
            Rising.Name = "a";
            FormulaData Falling = AnnualRoc < 0.0;
            Falling.Name = "b";
            // Same recency test on Rising and Falling as the rank versions, with TD standing in
            // for the ordering score.
            FormulaData Long = BARSSINCE(Rising) < BARSSINCE(Falling) & TD > 0.0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(Rising) > BARSSINCE(Falling) & TD < 0.0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            FormulaData LongShade = FILLRGN(Long > 0.0, 0.0, Long);
            LongShade.SetAttrs("Brush#50008000");
            FormulaData ShortShade = FILLRGN(Short > 0.0, 0.0, Short);
            ShortShade.SetAttrs("Brush#50800000");
            // Long and Short are returned directly here, alongside the shades.
            return new FormulaPackage(new FormulaData[] { Long, Short, LongShade, ShortShade }, "");
        }

        public override string LongName => "System";
        public override string Description => "";
    }
}
