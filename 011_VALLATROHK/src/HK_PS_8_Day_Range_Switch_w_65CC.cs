/*
 * Builds a chart study that combines a 65-bar moving-average trend filter (TD) with an 8-bar range
 * breakout switch. Only Long, Short and three fill regions are returned. TD, D13, D14, A8 and B8
 * are intermediate series. DataProvider is set before any series is built.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using FormulaData = JalveVel.Edge.Scripting.FormulaData;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_8_Day_Range_Switch_w_65CC : FormulaBase
    {
        public HK_PS_8_Day_Range_Switch_w_65CC()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;



            // SUM over 5 bars of a true/false test counts the hits, and >4 requires all 5. Closes
            // below the MA on 5 of 5 bars give -1 and closes above on 5 of 5 give 1. If only 4 of
            // 5 agree either way, TD is 0.
            FormulaData TD = IF(SUM(C<MA(C,65),5)>4,-1,

            IF(SUM(C>MA(C,65),5)>4,1,0)); 
            TD.Name="TD";
            TD.SetAttrs("colorstick");


            // The 8-bar high is taken from the previous bar (REF 1) because a close can never
            // exceed a maximum that includes its own high. On a breakout D13 drops to the current
            // 8-bar low; otherwise it stays at the 8-bar high. For example, a prior high of 50, a
            // close of 51 and a low of 44 give 44.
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
             
             
            // This mirrors D13. A close under the prior bar's 8-bar low lifts D14 to the 8-bar
            // high; otherwise D14 is the 8-bar low.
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

            // Long holds only when the last upward cross of D13 is more recent than the last
            // downward cross of D14 and TD is 1. The & applies after both comparisons.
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
