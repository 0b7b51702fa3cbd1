/*
 * Builds the same deviation-stop overlay as the four-average version, but picks its side from the
 * order of three weighted moving averages of the median price. Run scores that order from +2 to
 * -2. The sign of the total chooses between six stop levels under recent highs or over recent
 * lows, which are returned with the bands filled between them.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK{
   [UserCategory("HK")]
   public class HK_Dev_Stop_w_Profitunity_3_MA_Rank : FormulaBase
   {
       public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The averages use the bar midpoint (H + L) / 2 over 5, 13 and 34 bars, with no lag
            // applied.
            var A1 = WMA((H + L) / 2, 5);
            A1.Name = "A1";
            A1.SetAttrs("ColorGreen");
            var A2 = WMA((H + L) / 2, 13); 
            A2.Name = "A2";
            A2.SetAttrs("ColorRed");
            var A3 = WMA((H + L) / 2, 34); 
            A3.Name = "A3";
            A3.SetAttrs("ColorBlue");

            var P2 = IF(A1 > A2 & A2 > A3, 2, 0);
            P2.Name="P2";

            // In C#, & binds tighter than |, so each condition accepts one order or another: here
            // A1,A3,A2 or A2,A1,A3, each one swap away from the fully rising order.
            var P1 = IF(A1 > A3 & A3 > A2 | A2 > A1 & A1 > A3, 1, 0);
            P1.Name="P1";

            var M1 = IF(A2 > A3 & A3 > A1 | A3 > A1 & A1 > A2, -1, 0);
            M1.Name="M1";

            var M2 = IF(A3 > A2 & A2 > A1, -2, 0);
            M2.Name="M2";


            // The four terms cover all six strict orders of three lines once each, so Total lies
            // in -2..2 and is 0 only when two averages are equal; A3 > A1 > A2 gives -1.
            var Total = P2 + P1 + M2 + M1;
            Total.Name="Total";
            
            var AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name="AVTR";
            var SD = STD(HHV(H,2) - LLV(L,2),20);
            SD.Name="SD";
            // Levels and fills follow the four-average indicator exactly, so here Total = 0 falls
            // to the upper LLV levels and leaves both fill sets off.
            var Val6 = IF(Total>0,HHV(H - AVTR - 4*SD,20),LLV(L + AVTR + 4*SD,20));
            Val6.Name="Val6";
            Val6.SetAttrs("crossdot"); 
            var Val5 = IF(Total>0,HHV(H - AVTR - 3*SD,20),LLV(L + AVTR + 3*SD,20));
            Val5.Name="Val5";
            Val5.SetAttrs("crossdot"); 
            var Val4 = IF(Total>0,HHV(H - AVTR - 2*SD,20),LLV(L + AVTR + 2*SD,20));
            Val4.Name="Val4";
            Val4.SetAttrs("crossdot"); 
            var Val3 = IF(Total>0,HHV(H - AVTR - SD,20),LLV(L + AVTR + SD,20));
            Val3.Name="Val3";
            Val3.SetAttrs("crossdot"); 
            var Val2 = IF(Total>0,HHV(H - AVTR,20),LLV(L + AVTR,20));
            Val2.Name="Val2";
            Val2.SetAttrs("crossdot"); 
            var Val1 = IF(Total>0,HHV(H - AVTR + SD,20),LLV(L + AVTR - SD,20));
            Val1.Name="Val1";
            Val1.SetAttrs("crossdot"); 

            var AA = FILLRGN(Total > 0,Val1,Val2);
            AA.SetAttrs("ExtendLR,Brush#2500FFFF");
            var AB = FILLRGN(Total > 0,Val2,Val3);
            AB.SetAttrs("ExtendLR,Brush#40C0C0C0");
            var AC = FILLRGN(Total > 0,Val3,Val4);
            AC.SetAttrs("ExtendLR,Brush#30FFFF00");
            var AD = FILLRGN(Total > 0,Val4,Val5);
            AD.SetAttrs("ExtendLR,Brush#40ADFF2F");
            var AE = FILLRGN(Total > 0,Val5,Val6);
            AE.SetAttrs("ExtendLR,Brush#25FF0000");

            var AA1 = FILLRGN(Total < 0,Val1,Val2);
            AA1.SetAttrs("ExtendLR,Brush#4500FFFF");
            var AB1 = FILLRGN(Total < 0,Val2,Val3);
            AB1.SetAttrs("ExtendLR,Brush#60C0C0C0");
            var AC1 = FILLRGN(Total < 0,Val3,Val4);
            AC1.SetAttrs("ExtendLR,Brush#50FFFF00");
            var AD1 = FILLRGN(Total < 0,Val4,Val5);
            AD1.SetAttrs("ExtendLR,Brush#60ADFF2F");
            var AE1 = FILLRGN(Total < 0,Val5,Val6);
            AE1.SetAttrs("ExtendLR,Brush#45FF0000");


            // Only the levels and fills are returned; A1 to A3 and the scores are not plotted.
            return new FormulaPackage(new FormulaData[] { 
                Val6,Val5,Val4,Val3,Val2,Val1,AA,AB,AC,AD,AE,AA1,AB1,AC1,AD1,AE1  }
                ,"");
        }
        public override String LongName
        {
            get
            {
                return "Dev Stop";
            }
        }
        public override String Description
        {
            get
            {
                return "";
            }
        }


   }


}
