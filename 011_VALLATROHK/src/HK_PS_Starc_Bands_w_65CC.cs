/*
 * Gates the same ATR band cross direction used by the ranking formulas with a 65-bar close average
 * trend filter. It returns the Long and Short flags along with their shaded fills. There are no
 * parameters, so all windows are fixed.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class HK_PS_Starc_Bands_w_65CC : FormulaBase
    {
        public HK_PS_Starc_Bands_w_65CC()
        {
            
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // SUM over 5 bars of a 0/1 test exceeds 4 only when all five closes sit on the same
            // side of the 65-bar average. TD is -1 when all are below, 1 when all are above, and 0
            // for any mix or when a close equals the average.
            FormulaData TD = IF(SUM(C<MA(C, 65), 5)>4, -1, IF(SUM(C>MA(C, 65), 5)>4, 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");

            FormulaData a = CROSS((MA(C, 6) - ATR(15) * 2), EMA(C, 20));
            a.Name = "a";
            FormulaData b = CROSS(EMA(C, 20), (MA(C, 6) + ATR(15) * 2));
            b.Name = "b";

            // A mixed TD of 0 blocks both directions, even when a band cross is recent.
            FormulaData Long = ((BARSSINCE(a) < BARSSINCE(b)) & TD > 0);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");

            FormulaData Short = ((BARSSINCE(a) > BARSSINCE(b)) & TD < 0);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");

            FormulaData Draw = FILLRGN(Long > 0, 0, Long);
            Draw.SetAttrs("Brush#50008000");

            FormulaData Draw1 = FILLRGN(Short > 0, 0, Short);
            Draw1.SetAttrs("Brush#50800000");



            return new FormulaPackage(new FormulaData[] { Long, Short, Draw, Draw1});
        }

        public override string LongName
        {
            get { return "System"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
