/*
 * Computes the same phase code TD and breakout direction D as
 * HK_Close_Breakout_w_TA_Diamond_Phase. It returns only an Event series that flags the bars where
 * D turns long.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Close_Breakout_w_TA_Diamond_Phase_Long : FormulaBase
    {

        public HK_Close_Breakout_w_TA_Diamond_Phase_Long()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            
            this.DataProvider = DP;

            // A and B are closes more than two 10-bar ATRs beyond the 20-bar low or high, and they
            // feed the BARSSINCE comparison in d.
            FormulaData A = (C>LLV(L,20)+2*ATR(10));
            A.Name = "A";
            FormulaData B = (C<HHV(H,20)-(2*ATR(10)));
            B.Name = "B";
            FormulaData mL1 = MA(CLOSE,50); 
            mL1.Name = "ML1";
            FormulaData mL2 = MA(CLOSE,200); 
            mL2.Name = "ML2";

            // Each of the six phase tests needs strict inequalities, so at most one fires per bar.
            // Their values summed give TD in the range -3 to 3.
            FormulaData recP = IF(mL1 < mL2 & CLOSE < mL2 & CLOSE > mL1,1,0);
            recP.Name = "RecP";
            recP.SetAttrs("ColorLightGreen");
            FormulaData wrnP = IF(mL1 > mL2 & CLOSE > mL2 & CLOSE < mL1,-1,0);
            wrnP.Name = "WarnP";
            wrnP.SetAttrs("ColorOrange");
            FormulaData acmP = IF(mL1 < mL2 & CLOSE > mL2 & CLOSE > mL1,2,0);
            acmP.Name = "AcumP";
            acmP.SetAttrs("ColorGreen");
            FormulaData disP = IF(mL1 > mL2 & CLOSE < mL2 & CLOSE < mL1,-2,0);
            disP.Name = "DispP";
            disP.SetAttrs("ColorRed");
            FormulaData bullP = IF(mL1 > mL2 & CLOSE > mL2 & CLOSE > mL1,3,0);
            bullP.Name = "BullP";
            bullP.SetAttrs("ColorDarkGreen");
            FormulaData bearP = IF(mL1 < mL2 & CLOSE < mL2 & CLOSE < mL1,-3,0);
            bearP.Name = "BearP";
            bearP.SetAttrs("ColorDarkRed");


            FormulaData tDiaPhase = recP + wrnP + acmP + disP + bullP + bearP;
            tDiaPhase.Name = "TD";
            // d is 1 when the latest breakout is A and TD is positive. It is -1 when the latest
            // breakout is B and TD is negative, and 0 otherwise.
            FormulaData d = IF(BARSSINCE(A) < BARSSINCE(B) & tDiaPhase>0,1,(IF(BARSSINCE(A) > BARSSINCE(B) & tDiaPhase < 0,-1,0)));
            d.Name = "D";
            d.SetAttrs("Colorstick");
            
            // Because d only takes -1, 0 or 1, crossing above 0.5 means d has just become 1. For
            // example, d going from 0 or -1 to 1 sets Event on that bar, and d staying at 1 does
            // not.
            FormulaData Event     = CROSS(d,0.5);
            Event.Name            = "Event";


            return new FormulaPackage(new FormulaData[] { Event});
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
