/*
 * Repeats the buy and sell percentage calculation of the oscillator, with Length allowed up to
 * 300. Only one series is returned: an event marking bars where the buying percentage crosses
 * above the selling percentage. The intermediate series are named but not plotted.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Market_Energy_Buyers_Sellers_Long : FormulaBase
    {
        public HK_Market_Energy_Buyers_Sellers_Long()
        {
            AddParam("Type", "1", "1", "2", "");
            AddParam("Per", "5", "5", "200", "");
            AddParam("Length", "150", "20", "300", "");
        }

        public double TYPE;
        public double PER;
        public double LENGTH;

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Matches the oscillator's formula, so with equal parameters the events fall on the
            // bars where its two lines cross. TYPE 1 measures from the close, and any other value
            // measures from the low against the previous bar's lowest low.
            FormulaData VBuy1 =  IF(TYPE == 1, CLOSE - LLV(LOW,PER), LOW - REF(LLV(LOW,PER),1));
            VBuy1.Name ="VBuy1" ;

            FormulaData AvgBP1 =  SMA(VBuy1,LENGTH);
            AvgBP1.Name ="AvgBP1" ;

            // Swaps a zero divisor for 1 so that flat stretches with a zero average do not divide
            // by zero.
            FormulaData VarZB1 =  IF(2*AvgBP1 == 0,1,2*AvgBP1);
            VarZB1.Name ="VarZB1" ;

            FormulaData BuyPCT1 =  VBuy1/VarZB1*100;
            BuyPCT1.Name ="BuyPCT1" ;
            BuyPCT1.SetAttrs("Width2,colorCyan");

            FormulaData VSell1 =  IF(TYPE == 1, HHV(HIGH,PER) - CLOSE , REF(HHV(HIGH,PER) ,1 )- HIGH);
            VSell1.Name ="VSell1" ;

            FormulaData AvgSP1 =  SMA(VSell1, LENGTH);
            AvgSP1.Name ="AvgSP1" ;

            FormulaData VarZS1 =  IF(2*AvgSP1 == 0,1, 2*AvgSP1);
            VarZS1.Name ="VarZS1" ;

            FormulaData SellPCT1 =  VSell1/VarZS1*100;
            SellPCT1.Name ="SellPCT1" ;
            SellPCT1.SetAttrs("Width2,colorMagenta");

            // Marks the bar on which BuyPCT1 moves from below SellPCT1 to above it; readings of 40
            // against 55 followed by 60 against 50 mark the second bar.
            FormulaData Event =  CROSSABOVE(BuyPCT1 , SellPCT1);
            Event.Name ="Event" ;
            Event.SetAttrs("width2,ColorCyan");

            return new FormulaPackage(new FormulaData[]{Event}, "");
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
