/*
 * Scores how four moving averages of the bar's average price are ordered against each other, and
 * combines that score with a nine-bar breakout switch to mark long, short or neutral bars. Run
 * computes every series inside one call. The rank terms are summed into Total. Total then gates
 * the crossover state built from D15 and D16. Only the Long and Short flags and three fill regions
 * are returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK{
[UserCategory("HK")]
public class HK_PS_9_Day_Range_Switch_w_4MA_Rank:FormulaBase{

       /// <summary>
       /// N1 to N4 are the periods of the four moving averages. The constructor registers each one
       /// as an integer parameter, with 5, 20, 60 and 120 passed as the second argument.
       /// </summary>
       public double N1;

       public double N2;

       public double N3;

       public double N4;

    public HK_PS_9_Day_Range_Switch_w_4MA_Rank() {
        AddParam("N1","5","2","100","",FormulaParamType.IntParam);
        AddParam("N2","20","3","100","",FormulaParamType.IntParam);
        AddParam("N3","60","4","100","",FormulaParamType.IntParam);
        AddParam("N4","120","5","200","",FormulaParamType.IntParam);
    }
public override FormulaPackage Run(IDataProvider DP) {
        DataProvider = DP;
        // AP is the mean of open, high, low and close. All four averages smooth this one series.
        var AP=(O+H+L+C)/4;
        AP.Name="Price";
        var SMA1=MA(AP,N1);
        SMA1.Name="SMA1";
        var SMA2=MA(AP,N2);
        SMA2.Name="SMA2";
        var SMA3=MA(AP,N3);
        SMA3.Name="SMA3";
        var SMA4=MA(AP,N4);
        SMA4.Name="SMA4";
        // Each IF tests one strict ordering of the four averages, so at most one rank term is
        // nonzero on a bar. Any tie between averages makes every term 0.
        var BP=IF(SMA1>SMA2&SMA2>SMA3&SMA3>SMA4,5,0);
        BP.Name="P5";
        BP.SetAttrs("Width2,PointDot,ColorGreen");

        var ConP4A=IF(SMA1>SMA2&SMA2>SMA4&SMA4>SMA3,4,0);
        ConP4A.Name="Con4A";
        var ConP4B=IF(SMA1>SMA3&SMA3>SMA2&SMA2>SMA4,4,0);
        ConP4B.Name="Con4B";
        var ConP4C=IF(SMA2>SMA1&SMA1>SMA3&SMA3>SMA4,4,0);
        ConP4C.Name="Con4C";
        // The three orderings are mutually exclusive, so P4 is either 4 or 0. P2, P1, M4, M2 and
        // M1 follow the same pattern.
        var P4=ConP4A+ConP4B+ConP4C;
        P4.Name="P4";
        P4.SetAttrs("Width2,PointDot,ColorGreen");

        var P3=IF(SMA2>SMA1&SMA1>SMA4&SMA4>SMA3,3,0);
        P3.Name="P3";
        P3.SetAttrs("Width2,PointDot,ColorGreen");

        var ConP2A=IF(SMA1>SMA3&SMA3>SMA4&SMA4>SMA2,2,0);
        ConP2A.Name="Con2A";
        var ConP2B=IF(SMA1>SMA4&SMA4>SMA2&SMA2>SMA3,2,0);
        ConP2B.Name="Con2B";
        var ConP2C=IF(SMA2>SMA3&SMA3>SMA1&SMA1>SMA4,2,0);
        ConP2C.Name="Con2C";
        var ConP2D=IF(SMA3>SMA1&SMA1>SMA2&SMA2>SMA4,2,0);
        ConP2D.Name="Con2D";
        var P2=ConP2A+ConP2B+ConP2C+ConP2D;
        P2.Name="P2";
        P2.SetAttrs("Width2,PointDot,ColorGreen");

        var ConP1A=IF(SMA1>SMA4&SMA4>SMA3&SMA3>SMA2,1,0);
        ConP1A.Name="Con1A";
        var ConP1B=IF(SMA3>SMA2&SMA2>SMA1&SMA1>SMA4,1,0);
        ConP1B.Name="Con1B";
        var P1=ConP1A+ConP1B;
        P1.Name="P1";
        P1.SetAttrs("Width2,PointDot,ColorGreen");

        var SP=IF(SMA4>SMA3&SMA3>SMA2&SMA2>SMA1,-5,0);
        SP.Name="M5";
        SP.SetAttrs("Width2,PointDot,ColorRed");
        var ConM4A=IF(SMA3>SMA4&SMA4>SMA2&SMA2>SMA1,-4,0);
        ConM4A.Name="ConM4A";
        var ConM4B=IF(SMA4>SMA2&SMA2>SMA3&SMA3>SMA1,-4,0);
        ConM4B.Name="ConM4B";
        var ConM4C=IF(SMA4>SMA3&SMA3>SMA1&SMA1>SMA2,-4,0);
        ConM4C.Name="ConM4C";
        var M4=ConM4A+ConM4B+ConM4C;
        M4.Name="M4";
        M4.SetAttrs("Width2,PointDot,ColorRed");

        var SS=IF(SMA3>SMA4&SMA4>SMA1&SMA1>SMA2,-3,0);
        SS.Name="M3";
        SS.SetAttrs("Width2,PointDot,ColorRed");
        var ConM2A=IF(SMA2>SMA4&SMA4>SMA3&SMA3>SMA1,-2,0);
        ConM2A.Name="ConM2A";
        var ConM2B=IF(SMA3>SMA2&SMA2>SMA4&SMA4>SMA1,-2,0);
        ConM2B.Name="ConM2B";
        var ConM2C=IF(SMA4>SMA1&SMA1>SMA3&SMA3>SMA2,-2,0);
        ConM2C.Name="ConM2C";
        var ConM2D=IF(SMA4>SMA2&SMA2>SMA1&SMA1>SMA3,-2,0);
        ConM2D.Name="ConM2D";
        var M2=ConM2A+ConM2B+ConM2C+ConM2D;
        M2.Name="M2";
        M2.SetAttrs("Width2,PointDot,ColorRed");

        var ConM1A=IF(SMA2>SMA3&SMA3>SMA4&SMA4>SMA1,-1,0);
        ConM1A.Name="ConM1A";
        var ConM1B=IF(SMA4>SMA1&SMA1>SMA2&SMA2>SMA3,-1,0);
        ConM1B.Name="ConM1B";
        var M1=ConM1A+ConM1B;
        M1.Name="M1";
        M1.SetAttrs("Width2,PointDot,ColorRed");

        // Total runs from -5 to 5 and covers 22 orderings. The orderings SMA2>SMA4>SMA1>SMA3 and
        // SMA3>SMA1>SMA4>SMA2, and any tie, leave Total at 0.
        var Total=BP+P4+P3+P2+P1+SP+M4+SS+M2+M1;
        Total.Name="Total";
        Total.SetAttrs("ColorBlack");

        // The nested MAX and MIN span the current bar plus eight earlier bars. If C is above the
        // previous bar's nine-bar high, D15 is the current nine-bar low, otherwise it is the
        // current nine-bar high. For example, with a previous high of 50, a close of 52 gives the
        // low, and a close of 49 gives the high.
        var D15=IF(C>REF(MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),MAX(REF(H,7),REF(H,8))))))))),1),MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),MIN(REF(L,7),REF(L,8))))))))),MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),MAX(REF(H,7),REF(H,8))))))))));
        D15.Name="D15";
        // D16 mirrors D15: it switches to the nine-bar high only when C falls below the previous
        // bar's nine-bar low.
        var D16=IF(C<REF(MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),MIN(REF(L,7),REF(L,8))))))))),1),MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),MAX(REF(H,7),REF(H,8))))))))),MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),MIN(REF(L,7),REF(L,8))))))))));
        D16.Name="D16";
        var A9=CROSS(C,D15);
        A9.Name="A9";
        // B9 fires when D16 crosses above C, that is, when the close drops through the level.
        var B9=CROSS(D16,C);
        B9.Name="B9";

        // Long needs the latest upward cross to be more recent than the latest downward cross, and
        // also a positive rank. Short is the reverse. When both counts are equal, neither is set.
        var Long=(BARSSINCE(A9)<BARSSINCE(B9)&Total>0);
        Long.Name="Long";
        Long.SetAttrs("ColorGreen");
        var Short=(BARSSINCE(A9)>BARSSINCE(B9)&Total<0);
        Short.Name="Short";
        Short.SetAttrs("ColorRed");

        var CGreen=FILLRGN((Long>0),0,Long);
        CGreen.SetAttrs("Brush#50008000");
        var CRed=FILLRGN((Short>0),0,Short);
        CRed.SetAttrs("Brush#50800000");
        // The neutral fill covers bars where neither flag is set, spanning 0 to 1.
        var CBlue=FILLRGN(Long==0&Short==0,0,1);
        CBlue.SetAttrs("Brush#501E90FF");

        // The intermediate series are not in the package, so only these five are output.
        return new FormulaPackage(new FormulaData[]
        {
            Long,Short,CGreen,CRed,CBlue
        }, "");
    }


    public override string LongName => "System";

    public override string Description => "";


}

}
