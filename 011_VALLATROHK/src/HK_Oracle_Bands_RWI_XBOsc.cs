/*
 * Mirrors the XAOsc class: it builds RWI_H and RWI_L from the parameters N1 and N2, but calls
 * CROSS with RWI_L first, so its Event tests the opposite crossing direction.
 */
namespace VALLATRO.HK
{
    using JalveVel;
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategory("HK")]
    public class HK_Oracle_Bands_RWI_XBOsc : FormulaBase
    {
        public double N1;
        public double N2;

        /// <summary>
        /// Registers the two parameters with the same strings as the XAOsc class, so both variants
        /// start from identical settings.
        /// </summary>
        public HK_Oracle_Bands_RWI_XBOsc()
        {
            base.AddParam("N1", "2", "2", "100", "", FormulaParamType.NORMAL);
            base.AddParam("N2", "3", "3", "100", "", FormulaParamType.NORMAL);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData RWIH = RWI_H(N1, N2);
            RWIH.Name = "RWIH";
            RWIH.SetAttrs("colorblue");

            FormulaData RWIL = RWI_L(N1, N2);
            RWIL.Name = "RWIL";
            RWIL.SetAttrs("colorred");

            // Swapped order compared with the XAOsc class; both series use the identical (N1, N2)
            // pair, so only the direction differs.
            FormulaData Event = CROSS(RWIL, RWIH);
            Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName => "Event";

        public override string Description => "";
    }
}
