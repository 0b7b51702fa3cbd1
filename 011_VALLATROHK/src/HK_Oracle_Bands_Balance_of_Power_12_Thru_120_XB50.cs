// ================================================ Header

namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    /// <summary>
    /// Shares the balance-of-power and flag-count pipeline with the classes above, and signals a
    /// drop through the midpoint. Nothing is stored between runs.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Balance_of_Power_12_Thru_120_XB50 : FormulaBase
    {
        public  HK_Oracle_Bands_Balance_of_Power_12_Thru_120_XB50()
          : base()
        {
        }

        /// <summary>
        /// Turns open, high, low and close bars into ten EMA sign flags of a balance-of-power
        /// score, and returns only the Event series.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The assignment comes first so that H, L, O and C resolve against this provider in
            // every formula that follows.
            DataProvider = DP;

            // ================================================ Formulae

            FormulaData THL = IF(H - L == 0, 0.00001, H - L); THL.Name = "THL";
            // The divisor THL is the bar range with 0.00001 in place of zero. Example O=10, H=12,
            // L=9, C=11: THL=3 and this ratio is 2/3.
            FormulaData BuRBoO = (H - O) / THL; BuRBoO.Name = "BuRBoO";
            FormulaData BeRBoO = (O - L) / THL; BeRBoO.Name = "BeRBoO";
            FormulaData BuRBoC = (C - L) / THL; BuRBoC.Name = "BuRBoC";
            FormulaData BeRBoC = (H - C) / THL; BeRBoC.Name = "BeRBoC";
            // A bar that closes above its open adds (C-O)/THL only to the bull side, for example
            // 1/3 for the example bar. Otherwise the bear side gets (O-C)/THL, which is 0 on a bar
            // with C=O.
            FormulaData BuRBoOC = IF(C > O, (C - O) / THL, 0); BuRBoOC.Name = "BuRBoOC";
            FormulaData BeRBoOC = IF(C > O, 0, (O - C) / THL); BeRBoOC.Name = "BeRBoOC";
            // The difference of the two three-term averages. For the example bar this is 5/9 - 2/9
            // = 1/3.
            FormulaData BOP = ((BuRBoO + BuRBoC + BuRBoOC) / 3) - ((BeRBoO + BeRBoC + BeRBoOC) / 3); BOP.Name = "BOP";
            // Ten flags, one per EMA length from 12 to 120 in steps of 12, each 1 when that EMA is
            // zero or above.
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
            // Totals counts the non-negative EMAs times 10, so four of ten gives 40.
            FormulaData Totals = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Totals.Name = "Total"; Totals.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Totals, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Event marks Totals crossing below the fixed level 50, which is five flags.
            FormulaData Event = CROSSBELOW(Totals, 50); Event.Name = "Event"; Event.SetAttrs("Width2,ColorRed");


            // ================================================ Return formulae

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// Constant label and empty description.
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
