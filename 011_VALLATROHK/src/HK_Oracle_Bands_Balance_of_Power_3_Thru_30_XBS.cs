/*
 * Scores balance of power across ten EMA lengths, from 3 to 30, as a 0 to 100 line: each
 * non-negative average adds 10. Run derives THL, the six open/close ratios, BOP, the flags, Total
 * and a 3-bar average of Total, in that order. Each step uses only the series made before it. Only
 * Total crossing below its 3-bar average is returned, as the Event series.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_Balance_of_Power_3_Thru_30_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Balance_of_Power_3_Thru_30_XBS()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Without the 0.00001 substitute, a bar with no range would divide by zero in each
            // ratio.
            FormulaData THL = IF(this.H - this.L == 0, 0.00001, this.H - this.L);
            THL.Name = "THL";

            FormulaData BuRBoO = (this.H - this.O) / THL;
            BuRBoO.Name = "BuRBoO";

            FormulaData BeRBoO = (this.O - this.L) / THL;
            BeRBoO.Name = "BeRBoO";

            FormulaData BuRBoC = (this.C - this.L) / THL;
            BuRBoC.Name = "BuRBoC";

            FormulaData BeRBoC = (this.H - this.C) / THL;
            BeRBoC.Name = "BeRBoC";

            FormulaData BuRBoOC = IF(this.C > this.O, (this.C - this.O) / THL, 0.00);
            BuRBoOC.Name = "BuRBoOC";

            FormulaData BeRBoOC = IF(this.C > this.O, 0.00, (this.O - this.C) / THL);
            BeRBoOC.Name = "BeRBoOC";

            // Algebraically BOP equals (C - O) / THL. For example, O=11, H=12, L=9, C=10 gives
            // -1/3.
            FormulaData BOP = (BuRBoO + BuRBoC + BuRBoOC) / 3 - (BeRBoO + BeRBoC + BeRBoOC) / 3;
            BOP.Name = "BOP";

            // A flag is 1 if its EMA of BOP over the given period is zero or positive; the periods
            // go 3, 6, … 30.
            FormulaData A5 = IF(EMA(BOP, 3) >= 0, 1, 0);
            A5.Name = "A5";

            FormulaData A10 = IF(EMA(BOP, 6) >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A15 = IF(EMA(BOP, 9) >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A20 = IF(EMA(BOP, 12) >= 0, 1, 0);
            A20.Name = "A20";

            FormulaData A25 = IF(EMA(BOP, 15) >= 0, 1, 0);
            A25.Name = "A25";

            FormulaData A30 = IF(EMA(BOP, 18) >= 0, 1, 0);
            A30.Name = "A30";

            FormulaData A35 = IF(EMA(BOP, 21) >= 0, 1, 0);
            A35.Name = "A35";

            FormulaData A40 = IF(EMA(BOP, 24) >= 0, 1, 0);
            A40.Name = "A40";

            FormulaData A45 = IF(EMA(BOP, 27) >= 0, 1, 0);
            A45.Name = "A45";

            FormulaData A50 = IF(EMA(BOP, 30) >= 0, 1, 0);
            A50.Name = "A50";

            // The score counts set flags times 10; all ten set gives 100.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // TotalA averages Total over 3 bars and serves as the line the Event crossing is
            // measured against.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The crossing is taken against the moving TotalA rather than a fixed level.
            FormulaData Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorRed");

            return new FormulaPackage(new FormulaData[]{Event}, "");
        }

        /// <summary>
        /// The name and description are constants and do not depend on Run.
        /// </summary>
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
