/*
 * Plots an oscillator from two exponential averages of the close and shades between them according
 * to which is on top. Both averages are shifted down by the same term, taken from the slow
 * average's recent range. Grey horizontal reference lines at -80, -20, 0, 20 and 80 are returned
 * along with the two lines and the fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;

namespace VALLATRO.HK
{
    [UserCategory("HK")]

    public class HK_EMA_Stochastic : FormulaBase
    {

        /// <summary>
        /// LB is the lookback for the highest and lowest values of A2, and N1 and N2 are the fast
        /// and slow EMA lengths.
        /// </summary>
        public double LB;
        public double N1;
        public double N2;
                

        public HK_EMA_Stochastic()
        {

            

            AddParam("LB", "19", "0", "100", "", FormulaParamType.UNDEFINED);
            AddParam("N1", "12", "0", "100", "", FormulaParamType.UNDEFINED);
            AddParam("N2", "26", "0", "200", "", FormulaParamType.UNDEFINED);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;


             FormulaData A1 = EMA(C, N1);
             A1.Name = "A1";
                         
             FormulaData A2 = EMA(C, N2);
             A2.Name = "A2";
                         
             // The subtracted term is LLV(A2, LB) divided by the width HHV minus LLV. It is the
             // same for MAS1 and MAS2, so MAS1 - MAS2 always equals A1 - A2. Example: A2 ranging
             // from 95 to 105 gives a term of 9.5, so A1 102 and A2 100 give MAS1 92.5 and MAS2
             // 90.5.
             FormulaData MAS1 = A1 - ((LLV(A2, LB) / (HHV(A2, LB) - LLV(A2, LB))));
                MAS1.Name = "MAS1";
                MAS1.SetAttrs("Width2,ColorGreen");

             FormulaData MAS2 = A2 - ((LLV(A2, LB) / (HHV(A2, LB) - LLV(A2, LB))));
                MAS2.Name = "MAS2";
                MAS2.SetAttrs("Width2,ColorRed");

             // Because the shifted term is shared, these fills switch exactly where the fast and
             // slow EMAs cross.
             FormulaData SPXNearUp = FILLRGN((MAS1 > MAS2), MAS1, MAS2);
                SPXNearUp.SetAttrs("Brush#70008000");

             FormulaData SPXNearDown =  FILLRGN((MAS1 < MAS2), MAS1, MAS2);
                SPXNearDown.SetAttrs("Brush#70800000");

             // Constant series drawn as flat reference levels, with their value labels turned off.
             FormulaData R080 = -20;
                R080.SetAttrs(" Color#808080,NoValueLabel");

             FormulaData R180 = -80;
                R180.SetAttrs(" Color#808080,NoValueLabel");

             FormulaData R280 = 0;
                R280.SetAttrs(" Color#808080,NoValueLabel");

             FormulaData R380 = 20;
                R380.SetAttrs(" Color#808080,NoValueLabel");

             FormulaData R480 = 80;
                R480.SetAttrs(" Color#808080,NoValueLabel");





             return new FormulaPackage(new FormulaData[] { MAS1, MAS2, SPXNearUp, SPXNearDown, R080, R180, R280, R380, R480}, "");

         }
         public override string LongName
         {
             get { return "Osc" ; }
         }

         public override string Description
         {
             get { return ""; }
         }
    }
}
