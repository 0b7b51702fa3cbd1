/*
 * Gates the direction of the latest cross between a range-scaled CCI ratio and its 9-bar EMA with
 * a five-bar trend filter on the 65-bar close average. Run returns the Long and Short conditions
 * plus their shaded regions.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;
using FormulaData = JalveVel.Edge.Scripting.FormulaData;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PS_CCI_MA_Crossover_w_65CC : FormulaBase
    {


        public double N;


        public HK_PS_CCI_MA_Crossover_w_65CC()
        {
            AddParam("N", "34", "3", "100", "");
        }
        public override string LongName
        {
            get { return "System"; }
        }
        public override string Description
        {
            get { return ""; }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // TD is -1 when all five recent closes are below the 65-bar average and 1 when all
            // five are above, because a five-bar sum greater than 4 means 5. Any other mix, or a
            // close equal to the average, gives 0.
            FormulaData TD = IF(SUM(C < MA(C, 65), 5) > 4, -1, IF(SUM(C > MA(C, 65), 5) > 4, 1, 0));
            TD.Name = "TD";
            TD.SetAttrs("colorstick");

            FormulaData A1 = FML(DP, "CCI(N)[CCI]");
            A1.Name = "A1";
            var cciRatio = SUM(A1, 13) / SUM(HHV(A1, 200) - LLV(A1, 200), 13); cciRatio.Name = "var1";
            var upCross = CROSS(cciRatio, EMA(cciRatio, 9)); upCross.Name = "a";
            var downCross = CROSS(EMA(cciRatio, 9), cciRatio); downCross.Name = "b";


            // Long needs the latest CCI cross to be upward and TD to be 1, and Short needs the
            // mirror case.
            FormulaData Long = BARSSINCE(upCross) < BARSSINCE(downCross) & TD > 0; Long.Name = "Long"; Long.SetAttrs("ColorGreen");
            FormulaData Short = BARSSINCE(upCross) > BARSSINCE(downCross) & TD < 0; Short.Name = "Short"; Short.SetAttrs("ColorRed");

            FormulaData f_longRegion = FILLRGN(Long > 0, 0, Long); f_longRegion.SetAttrs("Brush#50008000");
            FormulaData f_shortRegion = FILLRGN(Short > 0, 0, Short); f_shortRegion.SetAttrs("Brush#50800000");

            return new FormulaPackage(new FormulaData[] { Long, Short, f_longRegion, f_shortRegion}, "");

        }


    }
}
