/*
 * Turns a three-bar high/low channel into a bullish/bearish switch, shades each stretch and flags
 * the bar where the bearish state begins. Run builds each series from earlier ones, so the data
 * provider must be set on the base class before any of them is computed.
 */
using JalveVel.Edge;
using JalveVel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_3_Day_Range_Switch_Short : FormulaBase
    {

        public HK_PS_3_Day_Range_Switch_Short()
            : base()
        {
        }

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP; 

            // If the prior bar's three-bar high was 50 and the close is 51, D1 becomes the current
            // three-bar low; otherwise it stays at the current three-bar high.
            FormulaData D1 = IF(C > REF(MAX(H, MAX(REF(H,1),REF(H,2))), 1), MIN(L, MIN(REF(L,1),REF(L,2))),  MAX(H, MAX(REF(H,1),REF(H, 2))));
            D1.Name = "D1";
            FormulaData D2 = IF(C < REF(MIN(L, MIN(REF(L,1),REF(L, 2))),1),MAX(H, MAX(REF(H, 1), REF(H, 2))), MIN(L, MIN(REF(L, 1), REF(L, 2))));
            D2.Name = "D2";
            FormulaData CrossAbove = CROSS(C, D1);
            CrossAbove.Name = "a";
            FormulaData CrossBelow = CROSS(D2, C);
            CrossBelow.Name = "b";
            // The more recent crossing decides the state: a cross above 3 bars ago and a cross
            // below 7 bars ago gives 3 < 7, so Long.
            FormulaData Long = BARSSINCE(CrossAbove) < BARSSINCE(CrossBelow);
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(CrossAbove) > BARSSINCE(CrossBelow);
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");
            FormulaData F_Long = FILLRGN(Long > 0, 0, Long);
            F_Long.SetAttrs("Brush#50008000");
            FormulaData F_Short = FILLRGN(Short > 0, 0, Short);
            F_Short.SetAttrs("Brush#50800000");
            // Short is 0 or 1, so crossing 0.5 marks the bar where it switches from 0 to 1.
            FormulaData Event = CROSS(Short, 0.5);
            Event.Name = "Event";
            return new FormulaPackage(new FormulaData[]{F_Long, F_Short, Event}, "");
        }
    }
}
