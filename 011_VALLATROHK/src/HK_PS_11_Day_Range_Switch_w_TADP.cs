/*
 * Marks bars long, short or neutral by combining a trend score from the close against its 50- and
 * 200-bar averages with an 11-bar range breakout switch. The breakout levels feed cross signals,
 * and the bars since each cross are compared and then gated by the score's sign.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_PS_11_Day_Range_Switch_w_TADP : FormulaBase
    {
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

        public HK_PS_11_Day_Range_Switch_w_TADP()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData ML1 = MA(CLOSE,50); ML1.Name = "ML1";
            FormulaData ML2 = MA(CLOSE,200); ML2.Name = "ML2";
            // Each of the six flags needs a distinct strict ordering of close, ML1 and ML2, so at
            // most one is nonzero per bar, and any tie leaves all six at 0.
            FormulaData RecP =  IF(((((ML1<ML2)&(CLOSE<ML2))&(CLOSE>ML1))),1,0);  RecP.Name = "RecP"; RecP.SetAttrs("ColorLightGreen");
            FormulaData WarnP =  IF(((((ML1>ML2)&(CLOSE>ML2))&(CLOSE<ML1))),(-1),0);  WarnP.Name = "WarnP"; WarnP.SetAttrs("ColorOrange");
            FormulaData AcumP =  IF(((((ML1<ML2)&(CLOSE>ML2))&(CLOSE>ML1))),2,0);  AcumP.Name = "AcumP"; AcumP.SetAttrs("ColorGreen");
            FormulaData DispP =  IF(((((ML1>ML2)&(CLOSE<ML2))&(CLOSE<ML1))),(-2),0);  DispP.Name = "DispP"; DispP.SetAttrs("ColorRed");
            FormulaData BullP =  IF(((((ML1>ML2)&(CLOSE>ML2))&(CLOSE>ML1))),3,0);  BullP.Name = "BullP"; BullP.SetAttrs("ColorDarkGreen");
            FormulaData BearP =  IF(((((ML1<ML2)&(CLOSE<ML2))&(CLOSE<ML1))),(-3),0);  BearP.Name = "BearP"; BearP.SetAttrs("ColorDarkRed");
            // TD runs from -3 to 3. For example, ML1 above ML2 with the close above both gives
            // BullP 3 and TD 3.
            FormulaData TD =  RecP+WarnP+AcumP+DispP+BullP+BearP;  TD.Name = "TD";
            // Uses the highest high and lowest low of this bar and the ten before it. For example,
            // with a range of 95 to 105 and a prior-bar 11-bar high of 104, a close of 104.5 beats
            // it and D19 becomes 95; otherwise D19 is 105.
            FormulaData D19 =  IF((C>REF(MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),MAX(REF(H,7),MAX(REF(H,8),MAX(REF(H,9),REF(H,10))))))))))),1)),MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),MIN(REF(L,7),MIN(REF(L,8),MIN(REF(L,9),REF(L,10))))))))))),MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),MAX(REF(H,7),MAX(REF(H,8),MAX(REF(H,9),REF(H,10))))))))))));  D19.Name = "D19";
            // A close under the prior bar's 11-bar low switches D20 to the 11-bar high.
            FormulaData D20 =  IF((C<REF(MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),MIN(REF(L,7),MIN(REF(L,8),MIN(REF(L,9),REF(L,10))))))))))),1)),MAX(H,MAX(REF(H,1),MAX(REF(H,2),MAX(REF(H,3),MAX(REF(H,4),MAX(REF(H,5),MAX(REF(H,6),MAX(REF(H,7),MAX(REF(H,8),MAX(REF(H,9),REF(H,10))))))))))),MIN(L,MIN(REF(L,1),MIN(REF(L,2),MIN(REF(L,3),MIN(REF(L,4),MIN(REF(L,5),MIN(REF(L,6),MIN(REF(L,7),MIN(REF(L,8),MIN(REF(L,9),REF(L,10))))))))))));  D20.Name = "D20";
            FormulaData A11 =  CROSS(C,D19);  A11.Name = "A11";
            FormulaData B11 =  CROSS(D20,C);  B11.Name = "B11";
            // Because & binds looser than < and >, this means the latest up-cross is more recent
            // than the latest down-cross and TD is positive.
            FormulaData Long =  BARSSINCE(A11)<BARSSINCE(B11)&TD>(0);  Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short =  BARSSINCE(A11)>BARSSINCE(B11)&TD<(0);  Short.Name = "Short"; Short.SetAttrs("ColorRed");
            FormulaData fill_0 =  FILLRGN((Long>(0)),0,Long);  fill_0.SetAttrs("Brush#50008000");
            FormulaData fill_1 =  FILLRGN((Short>(0)),0,Short);  fill_1.SetAttrs("Brush#50800000");
            FormulaData neutral =  FILLRGN(Long==(0)&Short==(0),0,1);  neutral.SetAttrs("Brush#501E90FF");

            // ML1, ML2, TD and the breakout levels are not returned.
            return new FormulaPackage(new FormulaData[] { Long, Short, fill_0, fill_1, neutral }, "");
        }
    }
}
