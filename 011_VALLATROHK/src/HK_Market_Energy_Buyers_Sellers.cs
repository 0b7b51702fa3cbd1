/*
 * Measures buying and selling pressure over PER bars and scales each against twice its own
 * LENGTH-bar average. On that scale a reading of 50 is an average bar and 100 is twice the
 * average. Run plots both percentages with fixed lines at 100 and 50, and shades the gap between
 * them in one colour where buying leads and another where selling leads.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Market_Energy_Buyers_Sellers : FormulaBase
    {
        public HK_Market_Energy_Buyers_Sellers()
        {
            // Each call registers a parameter with a default, a lower and an upper bound; the
            // fields declared below carry the same names and are read in Run.
            AddParam("Type", "1", "1", "2", "");
            AddParam("Per", "5", "5", "200", "");
            AddParam("Length", "150", "20", "200", "");
        }

        public double TYPE;
        public double PER;
        public double LENGTH;

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // With TYPE 1 this is how far the close sits above the lowest low of the last PER
            // bars; any other value uses the low's distance from the previous bar's lowest low. A
            // close of 105 over a lowest low of 100 gives 5.
            FormulaData VBuy1 =  IF(TYPE == 1, CLOSE - LLV(LOW,PER), LOW - REF(LLV(LOW,PER),1));
            VBuy1.Name ="VBuy1" ;

            FormulaData AvgBP1 =  SMA(VBuy1,LENGTH);
            AvgBP1.Name ="AvgBP1" ;

            // A zero average would divide by zero, so the divisor falls back to 1, which makes
            // BuyPCT1 equal to VBuy1 times 100; with an average of 4 the divisor is 8 and a VBuy1
            // of 5 gives 62.5.
            FormulaData VarZB1 =  IF(2*AvgBP1 == 0,1,2*AvgBP1);
            VarZB1.Name ="VarZB1" ;

            FormulaData BuyPCT1 =  VBuy1/VarZB1*100;
            BuyPCT1.Name ="BuyPCT1" ;
            BuyPCT1.SetAttrs("Width2,colorCyan");

            // Mirror of VBuy1: the distance of the close, or of the high, below the highest high.
            FormulaData VSell1 =  IF(TYPE == 1, HHV(HIGH,PER) - CLOSE , REF(HHV(HIGH,PER) ,1 )- HIGH);
            VSell1.Name ="VSell1" ;

            FormulaData AvgSP1 =  SMA(VSell1, LENGTH);
            AvgSP1.Name ="AvgSP1" ;

            FormulaData VarZS1 =  IF(2*AvgSP1 == 0, 1, 2*AvgSP1);
            VarZS1.Name ="VarZS1" ;

            FormulaData SellPCT1 =  VSell1/VarZS1*100 ;
            SellPCT1.Name ="SellPCT1" ;
            SellPCT1.SetAttrs("Width2,colorMagenta");

            FormulaData Top =  100;
            Top.Name ="Top" ;
            Top.SetAttrs("width1,ColorBlack");

            FormulaData Mid =  50;
            Mid.Name ="Mid" ;
            Mid.SetAttrs("Width1,ColorBlack");

            // The two fill conditions are complementary, so a bar is shaded with one brush or the
            // other depending on which percentage is higher.
            FormulaData FILLRGN1 =  FILLRGN((BuyPCT1>=SellPCT1),BuyPCT1,SellPCT1);
            FILLRGN1.SetAttrs("Brush#3000FFFF");

            FormulaData FILLRGN2 =  FILLRGN((BuyPCT1<SellPCT1),BuyPCT1,SellPCT1);
            FILLRGN2.SetAttrs("Brush#30FF00FF");

            return new FormulaPackage(new FormulaData[]{BuyPCT1, SellPCT1, Top, Mid, FILLRGN1, FILLRGN2}, "");
        }

        public override string LongName
        {
            get { return "Osc"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    }
}
