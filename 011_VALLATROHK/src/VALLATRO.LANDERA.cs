/*
 * Scores the ordering of four exponential averages of each bar's average price and, from that
 * score, places volatility-based stop levels above or below price. Run first computes the four
 * EMAs, then a TOTAL score from -5 to 5, then a 20-bar mean and standard deviation of the two-bar
 * high-low range, then six trailing levels whose side follows the sign of TOTAL. A close beyond
 * the nearest level in the score's direction gives PS1 = 6 or -6, and the returned series marks
 * the bar where PS1 becomes -6. The EMA periods come from fields N1 to N4, which the constructor
 * registers as parameters.
 */
namespace VALLATRO.HK
       {
         using JalveVel.Edge.Scripting;

         using JalveVel.Edge.Scripting.DataProvider;
         using JalveVel.Edge;       
[JalveVel.Edge.UserCategory("HK")]
public class HK_Dev_Stop_w_EMA_PointScore_Ps1M6 : JalveVel.Edge.Scripting.FormulaBase
         { 
       /// <summary>
       /// Period for SMA1, the first EMA of the average price; the constructor registers it as N1
       /// with the strings 18, 5 and 100.
       /// </summary>
       public double N1;
       
/// <summary>
/// Period for SMA2, registered with the strings 50, 20 and 150.
/// </summary>
public double N2;
       
/// <summary>
/// Period for SMA3, registered with the strings 100, 60 and 200.
/// </summary>
public double N3;
       
/// <summary>
/// Period for SMA4, registered with 200, 120 and 300; the first strings rise from N1 to N4 (18, 50,
/// 100, 200), so with those values SMA1 is the shortest average and SMA4 the longest.
/// </summary>
public double N4;
       public HK_Dev_Stop_w_EMA_PointScore_Ps1M6()
       {
               // Each call names a parameter after a field and passes three numeric strings and an
               // empty string; the ranges of neighbouring periods overlap (N1 reaches 100 while N2
               // starts at 20), so the four EMAs need not keep their period order.
               this.AddParam("N1", "18", "5", "100", "");
               this.AddParam("N2", "50", "20", "150", "");
               this.AddParam("N3", "100", "60", "200", "");
               this.AddParam("N4", "200", "120", "300", "");
       }
       /// <summary>
       /// Rebuilds every series from the bars of DP on each call; only the parameter fields carry
       /// over between calls.
       /// </summary>
       public override FormulaPackage Run(IDataProvider DP)
       {
               // Assigned before any expression below reads O, H, L or C.
               DataProvider = DP;

                // Each P or M term tests strict orderings of SMA1 to SMA4; the 22 tested orderings
                // are all different, so at most one term is non-zero and TOTAL lies in -5..5, with
                // ties and the orders SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 giving 0.
                // Example: SMA2>SMA1>SMA3>SMA4 sets Con4C, so TOTAL = 4. With TOTAL > 0 and H =
                // 110, AVTR = 4, SD = 1 on all 20 bars, VAL1 = 110-4+1 = 107 and VAL6 = 110-4-4 =
                // 102; a TOTAL of 0 takes the L+AVTR branch. Event holds only where PS1 is -6 and
                // was not -6 one bar earlier.
                FormulaData PRICE=((((((this.O+this.H)+this.L)+this.C)/(FormulaData)((4))))) ; PRICE.Name="Price";FormulaData SMA1=FormulaBase.EMA(PRICE,N1) ; SMA1.Name="SMA1";FormulaData SMA2=FormulaBase.EMA(PRICE,N2) ; SMA2.Name="SMA2";FormulaData SMA3=FormulaBase.EMA(PRICE,N3) ; SMA3.Name="SMA3";FormulaData SMA4=FormulaBase.EMA(PRICE,N4) ; SMA4.Name="SMA4";FormulaData P5=(FormulaBase.IF(((((((SMA1>SMA2))&(SMA2>SMA3)))&(SMA3>SMA4))), ((FormulaData)((5))), (((FormulaData)((0)))))) ; P5.Name="P5";P5.SetAttrs("Width2,PointDot,ColorGreen");FormulaData CON4A=(FormulaBase.IF(((((((SMA1>SMA2))&(SMA2>SMA4)))&(SMA4>SMA3))), ((FormulaData)((4))), (((FormulaData)((0)))))) ; CON4A.Name="Con4A";FormulaData CON4B=(FormulaBase.IF(((((((SMA1>SMA3))&(SMA3>SMA2)))&(SMA2>SMA4))), ((FormulaData)((4))), (((FormulaData)((0)))))) ; CON4B.Name="Con4B";FormulaData CON4C=(FormulaBase.IF(((((((SMA2>SMA1))&(SMA1>SMA3)))&(SMA3>SMA4))), ((FormulaData)((4))), (((FormulaData)((0)))))) ; CON4C.Name="Con4C";FormulaData P4=((CON4A+CON4B)+CON4C) ; P4.Name="P4";P4.SetAttrs("Width2,PointDot,ColorGreen");FormulaData P3=(FormulaBase.IF(((((((SMA2>SMA1))&(SMA1>SMA4)))&(SMA4>SMA3))), ((FormulaData)((3))), (((FormulaData)((0)))))) ; P3.Name="P3";P3.SetAttrs("Width2,PointDot,ColorGreen");FormulaData CON2A=(FormulaBase.IF(((((((SMA1>SMA3))&(SMA3>SMA4)))&(SMA4>SMA2))), ((FormulaData)((2))), (((FormulaData)((0)))))) ; CON2A.Name="Con2A";FormulaData CON2B=(FormulaBase.IF(((((((SMA1>SMA4))&(SMA4>SMA2)))&(SMA2>SMA3))), ((FormulaData)((2))), (((FormulaData)((0)))))) ; CON2B.Name="Con2B";FormulaData CON2C=(FormulaBase.IF(((((((SMA2>SMA3))&(SMA3>SMA1)))&(SMA1>SMA4))), ((FormulaData)((2))), (((FormulaData)((0)))))) ; CON2C.Name="Con2C";FormulaData CON2D=(FormulaBase.IF(((((((SMA3>SMA1))&(SMA1>SMA2)))&(SMA2>SMA4))), ((FormulaData)((2))), (((FormulaData)((0)))))) ; CON2D.Name="Con2D";FormulaData P2=((((CON2A+CON2B)+CON2C)+CON2D)) ; P2.Name="P2";P2.SetAttrs("Width2,PointDot,ColorGreen");FormulaData CON1A=(FormulaBase.IF(((((((SMA1>SMA4))&(SMA4>SMA3)))&(SMA3>SMA2))), ((FormulaData)((1))), (((FormulaData)((0)))))) ; CON1A.Name="Con1A";FormulaData CON1B=(FormulaBase.IF(((((((SMA3>SMA2))&(SMA2>SMA1)))&(SMA1>SMA4))), ((FormulaData)((1))), (((FormulaData)((0)))))) ; CON1B.Name="Con1B";FormulaData P1=(CON1A+CON1B) ; P1.Name="P1";P1.SetAttrs("Width2,PointDot,ColorGreen");FormulaData M5=(FormulaBase.IF(((((((SMA4>SMA3))&(SMA3>SMA2)))&(SMA2>SMA1))), ((FormulaData)((-5))), (((FormulaData)((0)))))) ; M5.Name="M5";M5.SetAttrs("Width2,PointDot,ColorRed");FormulaData CONM4A=(FormulaBase.IF(((((((SMA3>SMA4))&(SMA4>SMA2)))&(SMA2>SMA1))), ((FormulaData)((-4))), (((FormulaData)((0)))))) ; CONM4A.Name="ConM4A";FormulaData CONM4B=(FormulaBase.IF(((((((SMA4>SMA2))&(SMA2>SMA3)))&(SMA3>SMA1))), ((FormulaData)((-4))), (((FormulaData)((0)))))) ; CONM4B.Name="ConM4B";FormulaData CONM4C=(FormulaBase.IF(((((((SMA4>SMA3))&(SMA3>SMA1)))&(SMA1>SMA2))), ((FormulaData)((-4))), (((FormulaData)((0)))))) ; CONM4C.Name="ConM4C";FormulaData M4=((CONM4A+CONM4B)+CONM4C) ; M4.Name="M4";M4.SetAttrs("Width2,PointDot,ColorRed");FormulaData M3=(FormulaBase.IF(((((((SMA3>SMA4))&(SMA4>SMA1)))&(SMA1>SMA2))), ((FormulaData)((-3))), (((FormulaData)((0)))))) ; M3.Name="M3";M3.SetAttrs("Width2,PointDot,ColorRed");FormulaData CONM2A=(FormulaBase.IF(((((((SMA2>SMA4))&(SMA4>SMA3)))&(SMA3>SMA1))), ((FormulaData)((-2))), (((FormulaData)((0)))))) ; CONM2A.Name="ConM2A";FormulaData CONM2B=(FormulaBase.IF(((((((SMA3>SMA2))&(SMA2>SMA4)))&(SMA4>SMA1))), ((FormulaData)((-2))), (((FormulaData)((0)))))) ; CONM2B.Name="ConM2B";FormulaData CONM2C=(FormulaBase.IF(((((((SMA4>SMA1))&(SMA1>SMA3)))&(SMA3>SMA2))), ((FormulaData)((-2))), (((FormulaData)((0)))))) ; CONM2C.Name="ConM2C";FormulaData CONM2D=(FormulaBase.IF(((((((SMA4>SMA2))&(SMA2>SMA1)))&(SMA1>SMA3))), ((FormulaData)((-2))), (((FormulaData)((0)))))) ; CONM2D.Name="ConM2D";FormulaData M2=((((CONM2A+CONM2B)+CONM2C)+CONM2D)) ; M2.Name="M2";M2.SetAttrs("Width2,PointDot,ColorRed");FormulaData CONM1A=(FormulaBase.IF(((((((SMA2>SMA3))&(SMA3>SMA4)))&(SMA4>SMA1))), ((FormulaData)((-1))), (((FormulaData)((0)))))) ; CONM1A.Name="ConM1A";FormulaData CONM1B=(FormulaBase.IF(((((((SMA4>SMA1))&(SMA1>SMA2)))&(SMA2>SMA3))), ((FormulaData)((-1))), (((FormulaData)((0)))))) ; CONM1B.Name="ConM1B";FormulaData M1=(CONM1A+CONM1B) ; M1.Name="M1";M1.SetAttrs("Width2,PointDot,ColorRed");FormulaData TOTAL=((((((((((P5+P4)+P3)+P2)+P1)+M5)+M4)+M3)+M2)+M1)) ; TOTAL.Name="Total";TOTAL.SetAttrs("ColorStick,ColorBlack");FormulaData AVTR=FormulaBase.MA(FormulaBase.HHV(H,((2)))-FormulaBase.LLV(L,((2))),((20))) ; AVTR.Name="AVTR";FormulaData SD=FormulaBase.STD(FormulaBase.HHV(H,((2)))-FormulaBase.LLV(L,((2))),((20))) ; SD.Name="SD";FormulaData VAL6=(FormulaBase.IF((((TOTAL>((FormulaData)((0)))))), FormulaBase.HHV(((H-AVTR)-(((((FormulaData)((4))))*SD))),((20))), FormulaBase.LLV(((L+AVTR)+(((((FormulaData)((4))))*SD))),((20))))) ; VAL6.Name="Val6";VAL6.SetAttrs("crossdot");FormulaData VAL5=(FormulaBase.IF((((TOTAL>((FormulaData)((0)))))), FormulaBase.HHV(((H-AVTR)-(((((FormulaData)((3))))*SD))),((20))), FormulaBase.LLV(((L+AVTR)+(((((FormulaData)((3))))*SD))),((20))))) ; VAL5.Name="Val5";VAL5.SetAttrs("crossdot");FormulaData VAL4=(FormulaBase.IF((((TOTAL>((FormulaData)((0)))))), FormulaBase.HHV(((H-AVTR)-(((((FormulaData)((2))))*SD))),((20))), FormulaBase.LLV(((L+AVTR)+(((((FormulaData)((2))))*SD))),((20))))) ; VAL4.Name="Val4";VAL4.SetAttrs("crossdot");FormulaData VAL3=(FormulaBase.IF((((TOTAL>((FormulaData)((0)))))), FormulaBase.HHV(((H-AVTR)-(((((FormulaData)((1))))*SD))),((20))), FormulaBase.LLV(((L+AVTR)+(((((FormulaData)((1))))*SD))),((20))))) ; VAL3.Name="Val3";VAL3.SetAttrs("crossdot");FormulaData VAL2=(FormulaBase.IF((((TOTAL>((FormulaData)((0)))))), FormulaBase.HHV(((H-AVTR)),((20))), FormulaBase.LLV(((L+AVTR)),((20))))) ; VAL2.Name="Val2";VAL2.SetAttrs("crossdot");FormulaData VAL1=(FormulaBase.IF((((TOTAL>((FormulaData)((0)))))), FormulaBase.HHV(((H-AVTR)+(((((FormulaData)((1))))*SD))),((20))), FormulaBase.LLV(((L+AVTR)-(((((FormulaData)((1))))*SD))),((20))))) ; VAL1.Name="Val1";VAL1.SetAttrs("crossdot");FormulaData PS1=(FormulaBase.IF((((((((TOTAL>((0))))))&(C>VAL1)))), ((FormulaData)((6))), (FormulaBase.IF((((((((TOTAL<((0))))))&(C<VAL1)))), ((-6)), (((FormulaData)((0)))))))) ; PS1.Name="PS1";FormulaBase.IF((((((((TOTAL>((0))))))&(C>VAL2)))), ((FormulaData)((5))), (FormulaBase.IF((((((((TOTAL<((0))))))&(C<VAL2)))), ((-5)), (((FormulaData)((0))))))).Name="PS2";FormulaBase.IF((((((((TOTAL>((0))))))&(C>VAL3)))), ((FormulaData)((4))), (FormulaBase.IF((((((((TOTAL<((0))))))&(C<VAL3)))), ((-4)), (((FormulaData)((0))))))).Name="PS3";FormulaBase.IF((((((((TOTAL>((0))))))&(C>VAL4)))), ((FormulaData)((3))), (FormulaBase.IF((((((((TOTAL<((0))))))&(C<VAL4)))), ((-3)), (((FormulaData)((0))))))).Name="PS4";FormulaBase.IF((((((((TOTAL>((0))))))&(C>VAL5)))), ((FormulaData)((2))), (FormulaBase.IF((((((((TOTAL<((0))))))&(C<VAL5)))), ((-2)), (((FormulaData)((0))))))).Name="PS5";FormulaBase.IF((((((((TOTAL>((0))))))&(C>VAL6)))), ((FormulaData)((1))), (FormulaBase.IF((((((((TOTAL<((0))))))&(C<VAL6)))), ((-1)), (((FormulaData)((0))))))).Name="PS6";FormulaData Event=((PS1==((-6))))&(FormulaBase.NOT((((FormulaBase.REF(PS1,((1))))==((-6)))))) ; Event.Name="Event";
                // Event is the single series in the returned package, paired with an empty string.
                return new FormulaPackage(new FormulaData[]{Event},"");
       }
       public override string LongName
       {
               // Matches the Name given to the returned series.
               get{return "Event";}
       }
       public override string Description
       {
               get{return "";}
       }
    }
}
