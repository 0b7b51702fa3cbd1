/*
 * Sets a 65-bar trend state and combines it with the direction of the N-bar EMA to shade long and
 * short regions.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_PS_EMA_System_w_65CC : FormulaBase
    {
        public double N;

        public HK_PS_EMA_System_w_65CC()
        {
            AddParam("N", "2", "2", "100", "", FormulaParamType.Range);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

#region Code
// TD is -1 when all five recent closes sit below their 65-bar average, since a sum above 4 needs
// all five. It is 1 when all five sit above, and 0 otherwise.
FormulaData TD=IF(SUM(C < MA(C,65),5) > 4, -1 ,IF(SUM(C > MA(C,65),5)>4 ,1 ,0));
TD.Name="TD";
TD.SetAttrs("colorstick");
FormulaData a = EMA(C,N) > REF( EMA(C,N) ,1) ;
a.Name = "a";
FormulaData b = EMA(C,N) < REF( EMA(C,N) ,1) ;
b.Name = "b";
// Long needs a positive TD and an EMA whose latest move was up.
FormulaData Long = BARSSINCE(a) < BARSSINCE(b) & TD >0 ;
Long.Name = "Long";
Long.SetAttrs("ColorGreen");
FormulaData Short = BARSSINCE(a) > BARSSINCE(b) & TD <0 ;
Short.Name = "Short";
Short.SetAttrs("ColorRed");
FormulaData Pass2_Long = FILLRGN(Long>0 ,0 ,Long ) ;
Pass2_Long.SetAttrs("Brush#50008000");
FormulaData Pass3_Short = FILLRGN(Short>0 ,0 ,Short ) ;
Pass3_Short.SetAttrs("Brush#50800000");
#endregion

            return new FormulaPackage(new FormulaData[] { Long, Short, Pass2_Long, Pass3_Short }, "");
        }

        public override string LongName
        {
            get
            {
                return "System";
            }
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
