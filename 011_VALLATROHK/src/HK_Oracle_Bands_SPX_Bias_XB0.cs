/*
 * Measures how far the chosen symbol's C series sits from its N-period MA as a percentage. It
 * reduces that to a 0 or 1 flag and returns where the flag crosses 0.5, with the constant passed
 * to CROSS first.
 */
namespace VALLATRO.HK
{
    using JalveVel;
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategory("HK")]
    public class HK_Oracle_Bands_SPX_Bias_XB0 : FormulaBase
    {
        public double N;
        public string SYM = "";

        public HK_Oracle_Bands_SPX_Bias_XB0()
        {
            // N is registered as a normal parameter and Sym as a symbol parameter with the text
            // $SPX.
            base.AddParam("N", "5", "2", "100", "", FormulaParamType.NORMAL);

            base.AddParam("Sym", "$SPX", "", "", "", FormulaParamType.SYMBOL);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData SCl = FML(SYM, "C");
            SCl.Name = "SCl";

            // Percent distance from the MA: a close of 105 against an MA of 100 gives (105 - 100)
            // / 100 * 100 = 5.
            FormulaData BIAS = ((SCl - MA(SCl, N)) / MA(SCl, N)) * 100;
            BIAS.Name = "BIAS";

            FormulaData Long = IF(BIAS >= 0, 1, 0);
            Long.Name = "Long";

            // Long holds only 0 or 1, so crossing 0.5 can only be a switch between those values;
            // here 0.5 is the first argument, the reverse of the XA0 class.
            FormulaData Event = CROSS(0.5, Long);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");

        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}
