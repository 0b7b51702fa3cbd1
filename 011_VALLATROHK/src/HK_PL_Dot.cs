/*
 * Draws the 3-period average of the typical price, taken with REF(…, 1), next to the same series
 * one bar further back. The gap between the two lines is shaded with one brush where the newer
 * value is higher and another where it is lower.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PL_Dot : FormulaBase
    {

        public HK_PL_Dot() : base() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var PLD = REF( MA((H + L + C) / 3 , 3), 1); PLD.Name = "DD";
            PLD.SetAttrs("Width2,ColorLime");
            var PLD1 = REF(PLD, 1); PLD1.Name = "DD1";
            PLD1.SetAttrs("Width2,ColorDarkGreen");

            var Plot4 = FILLRGN(PLD > PLD1, PLD , PLD1);
            Plot4.SetAttrs("Brush#FF0000FF");

            // Both fills use strict comparisons, so bars where the two values are equal stay
            // unshaded.
            var Plot5 = FILLRGN(PLD < PLD1, PLD , PLD1);
            Plot5.SetAttrs("Brush#FFFF0000");

            var analysis = "";

            return new FormulaPackage(new FormulaData[] { PLD, PLD1, Plot4, Plot5 }, analysis);

        }

        public override string LongName { get { return "Ma"; } }
        public override string Description { get { return ""; } }
    }
}
