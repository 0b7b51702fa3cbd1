/*
 * Builds the ten-period score shared with the related formulas and returns a single event from
 * CROSSBELOW of that score against the constant 50. The spreads are PDI minus MDI at periods 13 to
 * 130 in steps of 13. Each becomes 1 if zero or above and 0 if below, and their sum times 10 forms
 * Total. Run does all the work and returns only the event series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;



namespace VALLATRO.HK
{
    /// <summary>
    /// The constructor carries no parameters, so the 50 level is a literal in Run.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_DI_Osc_13_Thru_130_XB50 : FormulaBase
    {
        /// <summary>
        /// Constructor. Set default/editable parameters and their valid ranges here.
        /// </summary>
        public HK_Oracle_Bands_DI_Osc_13_Thru_130_XB50()
        {
        }

        /// <summary>
        /// Main entry point for the formula. Return one or more series.
        /// </summary>
        /// <param name="DP">The data provider. Use this to access price, volume, and custom indicator data.</param>
        /// <returns>The formula package.</returns>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned ahead of every series call in Run.
            DataProvider = DP;


            // The longest spread uses period 130, ten times the shortest.
            FormulaData DII5 = PDI(HIGH, LOW, CLOSE, 13) - MDI(HIGH, LOW, CLOSE, 13); DII5.Name = "DIOsc5";
            FormulaData DII10 = PDI(HIGH, LOW, CLOSE, 26) - MDI(HIGH, LOW, CLOSE, 26); DII10.Name = "DIOsc10";
            FormulaData DII15 = PDI(HIGH, LOW, CLOSE, 39) - MDI(HIGH, LOW, CLOSE, 39); DII15.Name = "DIOsc15";
            FormulaData DII20 = PDI(HIGH, LOW, CLOSE, 52) - MDI(HIGH, LOW, CLOSE, 52); DII20.Name = "DIOsc20";
            FormulaData DII25 = PDI(HIGH, LOW, CLOSE, 65) - MDI(HIGH, LOW, CLOSE, 65); DII25.Name = "DIOsc25";
            FormulaData DII30 = PDI(HIGH, LOW, CLOSE, 78) - MDI(HIGH, LOW, CLOSE, 78); DII30.Name = "DIOsc30";
            FormulaData DII35 = PDI(HIGH, LOW, CLOSE, 91) - MDI(HIGH, LOW, CLOSE, 91); DII35.Name = "DIOsc35";
            FormulaData DII40 = PDI(HIGH, LOW, CLOSE, 104) - MDI(HIGH, LOW, CLOSE, 104); DII40.Name = "DIOsc40";
            FormulaData DII45 = PDI(HIGH, LOW, CLOSE, 117) - MDI(HIGH, LOW, CLOSE, 117); DII45.Name = "DIOsc45";
            FormulaData DII50 = PDI(HIGH, LOW, CLOSE, 130) - MDI(HIGH, LOW, CLOSE, 130); DII50.Name = "DIOsc50";


            // Each flag is 1 on a bar where the spread is zero or positive; a negative spread
            // gives 0.
            FormulaData A5 = IF(DII5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(DII10 >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(DII15 >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(DII20 >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(DII25 >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(DII30 >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(DII35 >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(DII40 >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(DII45 >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(DII50 >= 0, 1, 0); A50.Name = "A50";

            // With four flags set Total is 40, and with five it is 50, so the score sits at the 50
            // level only when exactly half the spreads are non-negative.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

            // The event is styled red and is the only series handed back in the package.
            FormulaData Event = CROSSBELOW(Total, 50); Event.Name = "Event"; Event.SetAttrs("width2,colorRed");







            return new FormulaPackage(new FormulaData[] { Event });
        }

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
