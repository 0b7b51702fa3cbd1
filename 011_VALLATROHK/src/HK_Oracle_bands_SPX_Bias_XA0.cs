/*
 * Uses the same BIAS steps as the XB0 class, turning the percentage distance of the symbol's C
 * series from its N-period MA into a 0 or 1 flag. Its Event passes Long first to CROSS.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategory("HK")]
    public class HK_Oracle_bands_SPX_Bias_XA0 : FormulaBase
    {
        public double N;
        public string SYM = "";

        public HK_Oracle_bands_SPX_Bias_XA0()
        {
            base.AddParam("N", "5", "2", "100", "", FormulaParamType.NORMAL);

            base.AddParam("Sym","$SPX", "", "", "", FormulaParamType.SYMBOL);

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;                     

            FormulaData SCl = FML(SYM, "C");
            SCl.Name = "SCl";            

            // Example: a close of 97 against an MA of 100 gives -3, so Long on that bar is 0.
            FormulaData BIAS = ((SCl - MA(SCl, N)) / MA(SCl, N))* 100;
            BIAS.Name = "BIAS";

            // A BIAS of exactly 0, a close equal to its MA, counts as 1.
            FormulaData Long = IF(BIAS >= 0, 1, 0);
            Long.Name = "Long";
                      
            // Long first and 0.5 second; since Long is only ever 0 or 1, this marks the bars where
            // it changes between them, in the direction opposite to the XB0 class's call.
            FormulaData Event = CROSS(Long, 0.5);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");

        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}
