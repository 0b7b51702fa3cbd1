/*
 * Builds the same kind of trailing-stop bands as the Buttered formula, but from three weighted
 * moving averages of the bar midpoint and a score from -2 to 2. Run ranks the 5, 8 and 13 bar
 * averages and sums their scores into Total. It then derives six stop levels from the 20-bar
 * average and standard deviation of the two-bar range, placed below highs while Total is positive
 * and above lows otherwise. Ten fills between neighbouring levels follow the sign of Total, and
 * only the levels and fills are returned.
 */
#region Using directives

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

#endregion////USER GLOBAL DECLARATIONS

namespace VALLATRO.HK
{
    /// <summary>
    /// HK category formula with no parameters. The periods 5, 8 and 13 and the 20-bar windows are
    /// fixed inside Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Dev_Stop_Chaos_Balance_Lines_N_Ref_3_MA_Rank : FormulaBase
    {
        // Dev Stop - Chaos Balance Lines
        public HK_Dev_Stop_Chaos_Balance_Lines_N_Ref_3_MA_Rank()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before H and L are read.
            DataProvider = DP;

            ////USER CODE STARTS HERE

                        FormulaData A1 = WMA((H+L)/2, 5);
                        // A1, A2 and A3 weight the high-low midpoint over 5, 8 and 13 bars; for
                        // example, high 12 and low 10 give 11.
                        A1.Name = "A1";
                        A1.SetAttrs("ColorGreen");
                
                        FormulaData A2 = WMA((H+L)/2, 8);
                        A2.Name = "A2";
                        A2.SetAttrs("ColorRed");
                
                        FormulaData A3 = WMA((H+L)/2, 13);
                        A3.Name = "A3";
                        A3.SetAttrs("ColorBlue");
                
                        // P2 scores 2 when the lines are strictly ordered shortest over longest,
                        // A1 > A2 > A3.
                        FormulaData P2 = IF((A1>A2) & (A2>A3), 2, 0);
                        P2.Name = "P2";
                
                        // C# binds & tighter than |, so this condition is two complete orders
                        // joined by or: A1 > A3 > A2, or A2 > A1 > A3. Each of these is one swap
                        // away from P2's order.
                        FormulaData P1 = IF((A1>A3) & (A3>A2) | (A2>A1) & (A1>A3), 1, 0);
                        P1.Name = "P1";
                
                        // M1 covers the reverses of P1's orders, A2 > A3 > A1 and A3 > A1 > A2,
                        // and scores -1.
                        FormulaData M1 = IF((A2>A3) & (A3>A1) | (A3>A1) & (A1>A2), -1, 0);
                        M1.Name = "M1";
                
                        FormulaData M2 = IF((A3>A2) & (A2>A1), -2, 0);
                        M2.Name = "M2";
                
                        // The six orders are all covered and exclude one another. Total is
                        // therefore -2, -1, 1 or 2 when all three averages differ, and 0 when any
                        // two are equal.
                        FormulaData Total = P2 + P1 + M2 + M1;
                        Total.Name = "Total";
                        Total.SetAttrs("ColorBlack");
                
                        FormulaData AVTR = MA(HHV(H,2)-LLV(L,2),20);
                        AVTR.Name = "AVTR";
                
                        FormulaData SD = STD(HHV(H,2)-LLV(L,2),20);
                        SD.Name = "SD";
                
                
                        // Val6 to Val1 step from 4 SD beyond AVTR to 1 SD inside it. With high
                        // 100, AVTR 2, SD 0.5 and a positive Total, the bar's values are 96, 96.5,
                        // 97, 97.5, 98 and 98.5 before the 20-bar highest value is taken.
                        FormulaData Val6 = IF(Total>0, HHV(H-AVTR-4*SD,20), LLV(L+AVTR+4*SD,20));
                        Val6.Name = "Val6";
                        Val6.SetAttrs("crossdot");
                
                        FormulaData Val5 = IF(Total>0, HHV(H-AVTR-3*SD,20), LLV(L+AVTR+3*SD,20));
                        Val5.Name = "Val5";
                        Val5.SetAttrs("crossdot");
                
                        FormulaData Val4 = IF(Total>0, HHV(H-AVTR-2*SD,20), LLV(L+AVTR+2*SD,20));
                        Val4.Name = "Val4";
                        Val4.SetAttrs("crossdot");
                
                        FormulaData Val3 = IF(Total>0, HHV(H-AVTR-1*SD,20), LLV(L+AVTR+1*SD,20));
                        Val3.Name = "Val3";
                        Val3.SetAttrs("crossdot");
                
                        FormulaData Val2 = IF(Total>0, HHV(H-AVTR,20), LLV(L+AVTR,20));
                        Val2.Name = "Val2";
                        Val2.SetAttrs("crossdot");
                
                        FormulaData Val1 = IF(Total>0, HHV(H-AVTR+1*SD,20), LLV(L+AVTR-1*SD,20));
                        Val1.Name = "Val1";
                        Val1.SetAttrs("crossdot");
                
                        // Val21 to Val25 fill neighbouring level pairs where Total is positive,
                        // and Val11 to Val15 fill the same pairs where it is negative. A zero
                        // Total leaves the bar unfilled.
                        FormulaData Val21 = FILLRGN(Total>0, Val1, Val2);
                        Val21.SetAttrs("ExtendLR" + "," + "Brush#2500FFFF");
                
                        FormulaData Val22 = FILLRGN(Total>0, Val2, Val3);
                        Val22.SetAttrs("ExtendLR" + "," + "Brush#40C0C0C0");
                
                        FormulaData Val23 = FILLRGN(Total>0, Val3, Val4);
                        Val23.SetAttrs("ExtendLR" + "," + "Brush#30FFFF00");
                
                        FormulaData Val24 = FILLRGN(Total>0, Val4, Val5);
                        Val24.SetAttrs("ExtendLR" + "," + "Brush#40ADFF2F");
                
                        FormulaData Val25 = FILLRGN(Total>0, Val5, Val6);
                        Val25.SetAttrs("ExtendLR" + "," + "Brush#25FF0000");
                
                        FormulaData Val11 = FILLRGN(Total<0, Val1, Val2);
                        Val11.SetAttrs("ExtendLR" + "," + "Brush#4500FFFF");
                
                        FormulaData Val12 = FILLRGN(Total<0, Val2, Val3);
                        Val12.SetAttrs("ExtendLR" + "," + "Brush#60C0C0C0");
                
                        FormulaData Val13 = FILLRGN(Total<0, Val3, Val4);
                        Val13.SetAttrs("ExtendLR" + "," + "Brush#50FFFF00");
                
                        FormulaData Val14 = FILLRGN(Total<0, Val4, Val5);
                        Val14.SetAttrs("ExtendLR" + "," + "Brush#60ADFF2F");
                
                        FormulaData Val15 = FILLRGN(Total<0, Val5, Val6);
                        Val15.SetAttrs("ExtendLR" + "," + "Brush#45FF0000");
           ////USER CODE ENDS HERE
          
           return new FormulaPackage(new[] { Val6, Val5, Val4, Val3, Val2, Val1, Val21, Val22, Val23, Val24, Val25, Val11, 
                                            Val12, Val13, Val14, Val15 }, "")
                        ;
                                   }
          /// <summary>
          /// Display name DevStop, the same as the Buttered formula.
          /// </summary>
          public override string  LongName
                   {
                       get{ return "DevStop";}
                   }
                   
                  public override string  Description
                  {
                      get{ return "";}
                  }

           }
}
