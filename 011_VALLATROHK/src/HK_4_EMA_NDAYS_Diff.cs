/*
 * Draws two independent pairs of exponential moving averages of the open-close midpoint, each pair
 * with fills that depend on which line is on top. MA1 and MA2 use N1 and N2, and MA3 and MA4 use
 * N3 and N4. The fills are left unnamed. The two pairs share line colours but use different
 * brushes.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_NDAYS_Diff : FormulaBase
    {
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            
            DataProvider = DP;

            // The midpoint is recomputed inline for each of the four EMA calls.
            var MA1 = EMA((OPEN+CLOSE) / 2, N1);
            MA1.Name ="MA1";
            MA1.SetAttrs("width2,ColorBlue");
            var MA2 = EMA((OPEN+CLOSE) / 2,N2);
            MA2.Name = "MA2";
            MA2.SetAttrs("width2,ColorRed");


            // This fill shades where MA1 is above MA2, and the next one where MA2 is above. Bars
            // where the two are equal get neither fill.
            var rib_up1 = FILLRGN(MA1 > MA2, MA1, MA2);
            rib_up1.SetAttrs("ExtendLR,Brush#300000FF");
            var rib_dn1 = FILLRGN(MA2 > MA1, MA2, MA1);      
            rib_dn1.SetAttrs("ExtendLR,Brush#30FF0000");
       
            var MA3 = EMA((OPEN+CLOSE) / 2,N3);
            MA3.Name = "MA3";
            MA3.SetAttrs("width2,ColorBlue");
            var MA4 = EMA((OPEN+CLOSE) / 2,N4);
            MA4.Name = "MA4";
            MA4.SetAttrs("width2,ColorRed");


            // The second pair repeats the first pair's logic on MA3 and MA4.
            var rib_up2 = FILLRGN(MA3 > MA4, MA3, MA4);
            rib_up2.SetAttrs("ExtendLR,Brush#700000FF");
            var rib_dn2 = FILLRGN(MA4 > MA3, MA4, MA3);      
            rib_dn2.SetAttrs("ExtendLR,Brush#70FF0000");

           
            return new FormulaPackage(new[] { MA1, MA2, MA3,MA4,rib_up1,rib_dn1,rib_up2,rib_dn2 },"");

        }


        public override string LongName { get { return "Plot Ema's"; } }
        public override string Description { get { return ""; } }

        public double N1;
        public double N2; 
        public double N3;
        public double N4;
        public HK_4_EMA_NDAYS_Diff()
        {
            // Defaults rise 10, 12, 18, 20. The minimum and maximum also step up per parameter,
            // from 2 to 300 for N1 through 8 to 600 for N4.
            AddParam("N1", "10", "2", "300", "", FormulaParamType.Integer);
            AddParam("N2", "12", "4", "400", "", FormulaParamType.Integer);
            AddParam("N3", "18", "6", "500", "", FormulaParamType.Integer);
            AddParam("N4", "20", "8", "600", "", FormulaParamType.Integer);
        
        }
    }
}
