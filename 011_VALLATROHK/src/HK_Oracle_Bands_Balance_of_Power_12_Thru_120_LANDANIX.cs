// ================================================ Header

namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    /// <summary>
    /// The class declares no fields of its own, so each Run call builds every series again from the
    /// provider it is handed.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Balance_of_Power_12_Thru_120_LANDANIX : FormulaBase
    {
        public  HK_Oracle_Bands_Balance_of_Power_12_Thru_120_LANDANIX()
          : base()
        {
        }

        /// <summary>
        /// Scores each bar's balance of power, smooths the score with ten EMAs, counts how many of
        /// them are non-negative, and hands back only the Event series.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider has to be assigned first, because H, L, O and C in the formulas below
            // read their bars from it.
            DataProvider = DP;

            // ================================================ Formulae

            FormulaData THL = IF(H - L == 0, 0.00001, H - L); THL.Name = "THL";
            // THL, the bar range, becomes 0.00001 when high equals low, so none of these divisions
            // divides by zero. Example bar O=10, H=12, L=9, C=11: THL=3 and this ratio is 2/3.
            FormulaData BuRBoO = (H - O) / THL; BuRBoO.Name = "BuRBoO";
            FormulaData BeRBoO = (O - L) / THL; BeRBoO.Name = "BeRBoO";
            FormulaData BuRBoC = (C - L) / THL; BuRBoC.Name = "BuRBoC";
            FormulaData BeRBoC = (H - C) / THL; BeRBoC.Name = "BeRBoC";
            // At most one of this pair is non-zero on a bar. For the example bar BuRBoOC=1/3 and
            // BeRBoOC=0, and a bar closing at its open gives 0 to both.
            FormulaData BuRBoOC = IF(C > O, (C - O) / THL, 0); BuRBoOC.Name = "BuRBoOC";
            FormulaData BeRBoOC = IF(C > O, 0, (O - C) / THL); BeRBoOC.Name = "BeRBoOC";
            // Bull average minus bear average. For the example bar that is (2/3+2/3+1/3)/3 -
            // (1/3+1/3+0)/3 = 1/3.
            FormulaData BOP = ((BuRBoO + BuRBoC + BuRBoOC) / 3) - ((BeRBoO + BeRBoC + BeRBoOC) / 3); BOP.Name = "BOP";
            // Each flag is 1 when its EMA of BOP is zero or above. The ten lengths run from 12 to
            // 120 in steps of 12.
            FormulaData A5 = IF(EMA(BOP, 12) >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(EMA(BOP, 24) >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(EMA(BOP, 36) >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(EMA(BOP, 48) >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(EMA(BOP, 60) >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(EMA(BOP, 72) >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(EMA(BOP, 84) >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(EMA(BOP, 96) >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(EMA(BOP, 108) >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(EMA(BOP, 120) >= 0, 1, 0); A50.Name = "A50";
            // Ten 0/1 flags multiplied by 10 make Totals a 0-100 score in steps of 10. For
            // example, seven non-negative EMAs give 70.
            FormulaData Totals = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Totals.Name = "Total";  Totals.SetAttrs("Width2,ColorBlack");
            // A 3-bar average of Totals: 60, 70 and 80 average to 70.
            FormulaData TotalA = MA(Totals, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Event marks the bar where Totals crosses above its own 3-bar average.
            FormulaData Event = CROSSABOVE(Totals, TotalA); Event.Name = "Event"; Event.SetAttrs("Width2,ColorGreen");

            // ================================================ Return formulae

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// LongName is a fixed label shared with the other classes here, and Description is empty.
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

// ================================================ Footer
