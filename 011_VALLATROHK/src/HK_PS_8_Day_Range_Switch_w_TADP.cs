/*
 * Builds the same range-switch signal as the 65-bar variant, but TD comes from where the close
 * sits relative to 50-bar and 200-bar moving averages. The six state series are summed into TD and
 * are not returned themselves. Only Long, Short and the three fills are output.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using FormulaData = JalveVel.Edge.Scripting.FormulaData;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_8_Day_Range_Switch_w_TADP : FormulaBase
    {
        public HK_PS_8_Day_Range_Switch_w_TADP()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;



            FormulaData ML1=MA(CLOSE,50);
            ML1.Name="ML1";

            FormulaData ML2=MA(CLOSE,200);
            ML2.Name="ML2"; 


            // The six tests split the cases. With ML1 below ML2, a close under ML1 is Bear (-3),
            // between the averages is Rec (1) and above ML2 is Acum (2). With ML1 above ML2, a
            // close under ML2 is Disp (-2), between is Warn (-1) and above ML1 is Bull (3). All
            // comparisons are strict, so a tie gives 0 in every series.
            FormulaData RecP=IF(ML1<ML2 & CLOSE<ML2 & CLOSE >ML1,1,0);
            RecP.Name="RecP";
            RecP.SetAttrs("ColorLightGreen");

            FormulaData WarnP=IF(ML1>ML2 & CLOSE>ML2 & CLOSE <ML1,-1,0);
            WarnP.Name="WarnP";
            WarnP.SetAttrs("ColorOrange");



            FormulaData AcumP=IF(ML1<ML2 & CLOSE>ML2 & CLOSE >ML1,2,0);
            AcumP.Name="AcumP";
            AcumP.SetAttrs("ColorGreen");

            FormulaData DispP=IF(ML1>ML2 & CLOSE<ML2 & CLOSE <ML1,-2,0);
            DispP.Name="DispP";
            DispP.SetAttrs("ColorRed");



            FormulaData BullP=IF(ML1>ML2 & CLOSE>ML2 & CLOSE >ML1,3,0);
            BullP.Name="BullP";
            BullP.SetAttrs("ColorDarkGreen");

            FormulaData BearP=IF(ML1<ML2 & CLOSE<ML2 & CLOSE <ML1,-3,0);
            BearP.Name="BearP";
            BearP.SetAttrs("ColorDarkRed"); 


            // At most one term is nonzero, so TD equals that state's value. For example, ML1 100,
            // ML2 110 and a close of 105 give RecP 1 and TD 1. That permits Long even though the
            // close is under the 200-bar average.
            FormulaData TD=RecP+WarnP+AcumP+DispP+BullP+BearP;
            TD.Name="TD"; 


            // The breakout level uses the previous bar's 8-bar high so the current close can
            // exceed it. On a breakout the level switches to the current 8-bar low.
            FormulaData D13=
            IF(C>REF(MAX(H,
            MAX(REF(H,1),
            MAX(REF(H,2),
            MAX(REF(H,3),
            MAX(REF(H,4),
            MAX(REF(H,5),
             MAX(REF(H,6),REF(H,7)))))))),1),

            MIN(L,
            MIN(REF(L,1),
            MIN(REF(L,2),
            MIN(REF(L,3),
            MIN(REF(L,4),
            MIN(REF(L,5),
             MIN(REF(L,6),REF(L,7)))))))),

            MAX(H,
            MAX(REF(H,1),
            MAX(REF(H,2),
            MAX(REF(H,3),
            MAX(REF(H,4),
            MAX(REF(H,5),
             MAX(REF(H,6),REF(H,7))))))))); 

            D13.Name="D13"; 
             
             
            FormulaData D14=
            IF(C<REF(MIN(L,
            MIN(REF(L,1),
            MIN(REF(L,2),
            MIN(REF(L,3),
            MIN(REF(L,4),
            MIN(REF(L,5),
             MIN(REF(L,6),REF(L,7)))))))),1),

             MAX(H,
            MAX(REF(H,1),
            MAX(REF(H,2),
            MAX(REF(H,3),
            MAX(REF(H,4),
            MAX(REF(H,5),
             MAX(REF(H,6),REF(H,7)
             ))))))),
                         
            MIN(L,
            MIN(REF(L,1),
            MIN(REF(L,2),
            MIN(REF(L,3),
            MIN(REF(L,4),
            MIN(REF(L,5),
             MIN(REF(L,6),REF(L,7))))))))); 

            D14.Name="D14";    

            

            FormulaData A8=CROSS(C,D13);
            A8.Name="A8";
            FormulaData B8=CROSS(D14,C);
            B8.Name="B8"; 

            // Long needs TD above 0 (Rec, Acum or Bull) and an A8 more recent than B8. Short needs
            // TD below 0 and the opposite order.
            FormulaData Long=(BARSSINCE(A8)<BARSSINCE(B8))&TD>0;
            Long.Name="Long"; 
            Long.SetAttrs("ColorGreen");

            FormulaData Short=(BARSSINCE(A8)>BARSSINCE(B8))&TD<0;
            Short.Name="Short"; 
            Short.SetAttrs("ColorRed"); 

             
            FormulaData Green=FILLRGN(Long>0,0,Long);
            Green.SetAttrs("Brush#50008000");

            FormulaData Red=FILLRGN(Short>0,0,Short);
            Red.SetAttrs("Brush#50800000");

            FormulaData BLUE= FILLRGN((Long==0)&(Short==0),0,1);
            BLUE.SetAttrs("Brush#501E90FF");



            return new FormulaPackage(new FormulaData[] { Long,Short,Green,Red,BLUE}, "");
            
        

        }

        public override string LongName
        {
            get { return "System"; }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

    }


}
