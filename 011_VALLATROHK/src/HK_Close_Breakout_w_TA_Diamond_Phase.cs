/*
 * Sorts each bar into a trend phase from where the close sits against its 50- and 200-bar
 * averages. It then keeps that phase only when it agrees with the most recent volatility breakout.
 * The result is a single series D of 1, -1 or 0, and it is the only series returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{   
    [UserCategory("HK")]
    public class HK_Close_Breakout_w_TA_Diamond_Phase : FormulaBase
    {
        
        public HK_Close_Breakout_w_TA_Diamond_Phase()
        {
            
        }
        
        public override FormulaPackage Run(IDataProvider DP)
        {
            
            this.DataProvider = DP;
            
            FormulaData ML1 = MA(CLOSE,50);
            ML1.Name = "ML1";
            
            FormulaData ML2 = MA(CLOSE,200);
            ML2.Name = "ML2";
            
            // The six tests below cover every strict ordering of ML1, ML2 and the close, so at
            // most one is nonzero on a bar. A tie between any two values leaves all six at zero.
            FormulaData RecP = IF(( ML1<ML2 & CLOSE<ML2 & CLOSE>ML1),1,0);
            RecP.Name = "RecP";
            
            RecP.SetAttrs("ColorLightGreen");
            
            FormulaData WarnP = IF((ML1>ML2 & CLOSE>ML2 & CLOSE<ML1),-1,0);
            WarnP.Name = "WarnP";
            
            WarnP.SetAttrs("ColorOrange");
            
            FormulaData AcumP = IF((ML1<ML2 & CLOSE>ML2 & CLOSE>ML1),2,0);
            AcumP.Name = "AcumP";
            
            AcumP.SetAttrs("ColorGreen");
            
            FormulaData DispP = IF((ML1>ML2 & CLOSE<ML2 & CLOSE<ML1),-2,0);
            DispP.Name = "DispP";
            
            DispP.SetAttrs("ColorRed");
            
            FormulaData BullP = IF((ML1>ML2 & CLOSE>ML2 & CLOSE>ML1), 3,0);
            BullP.Name = "BullP";
            
            BullP.SetAttrs("ColorDarkGreen");
            
            FormulaData BearP = IF( ML1<ML2 & CLOSE<ML2 & CLOSE<ML1,-3,0);
            BearP.Name = "BearP";
            
            BearP.SetAttrs("ColorDarkRed");
            
            // TD is the one active phase code: ±3 when the close is beyond both averages on ML1's
            // side, ±2 when it is beyond both on the other side, and ±1 when it sits between them.
            FormulaData TD = RecP + WarnP + AcumP + DispP + BullP + BearP;
            TD.Name = "TD";
            
            // A marks a close more than two 10-bar ATRs above the 20-bar lowest low. B mirrors it
            // below the 20-bar highest high.
            FormulaData A = C>LLV(L,20)+2*ATR(10);
            A.Name = "A";
            
            FormulaData B = C<HHV(H,20)-2*ATR(10);
            B.Name = "B";
            
            // D follows whichever of A and B fired more recently, if TD has the same sign. For
            // example, A 3 bars ago, B 7 bars ago and TD 2 give 1, while TD -1 gives 0. Equal bar
            // counts give 0.
            FormulaData D = IF(BARSSINCE(A)<BARSSINCE(B) & TD>0,1,IF(BARSSINCE(A)>BARSSINCE(B) & TD<0,-1,0));
            D.Name = "D";
            
            D.SetAttrs("Colorstick");
            
            return new FormulaPackage(new FormulaData[] {D,});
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
