/*
 * Uses the same N-bar Vortex oscillator as the XA0 formula, but the event marks the opposite
 * crossing, the bars where the oscillator falls below zero.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;


    [UserCategory("HK")]
	public class HK_Oracle_Bands_Vortex_Osc_XB0 : FormulaBase
	{
        public double N = 0;
        public HK_Oracle_Bands_Vortex_Osc_XB0()
			: base()
		{
            // Registers N as a user parameter. It serves as the window for all three sums in Run.
            AddParam("N", "3", "3", "100", "");
        }


		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
            FormulaData trSum = SUM(ATR(1), N);
            trSum.Name = "trSum";
            // The zero check covers the whole ratio, the division by trSum included.
            FormulaData VtxP = IF(trSum == 0, 0, SUM(ABS(HIGH - REF(LOW, 1)), N) / trSum);
            VtxP.Name = "VtxP";
            VtxP.SetAttrs("ColorGreen");
            FormulaData VtxM = IF(trSum == 0, 0, SUM(ABS(LOW - REF(HIGH, 1)), N) / trSum);
            VtxM.Name = "VtxM";
            VtxM.SetAttrs("ColorRed");
            FormulaData OST = VtxP - VtxM;
            OST.Name = "OST";
            OST.SetAttrs("Colorstick");

            // The argument order is the reverse of CROSS(OST, 0). Zero crossing above OST means
            // OST falls through zero, as when the minus sum overtakes the plus sum. For example,
            // OST goes from 0.04 to -0.02.
            FormulaData Event = CROSS(0, OST);
            Event.Name = "Event";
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
