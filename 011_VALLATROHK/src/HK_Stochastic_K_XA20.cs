/*
 * Produces an event series for bars where the stochastic line K, taken over PER1 bars, crosses
 * above 20. The event is returned together with the UZ and LZ band lines. The band is K's 34-bar
 * average plus and minus 1.3185 times its 34-bar standard deviation.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Stochastic_K_XA20 : FormulaBase
    {
        /// <summary>
        /// Auto-Generated Variable
        /// </summary>
        public double PER1 = 0;
        /// <summary>
        /// Auto-Generated Variable
        /// </summary>
        public double SIG = 0;
        public override string LongName => "Event";

        public override string Description
        {
            get { return ""; }
        }

        public HK_Stochastic_K_XA20()
        {
            AddParam("Per1", "14", "0", "100", "");
            AddParam("Sig", "3", "0", "100", "");
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            #region Formula
            // K compares the close with the PER1-bar range: close 11 in a range of 10 to 20 gives
            // (11 - 10) / (20 - 10) * 100 = 10, below the level 20.
            FormulaData K = new FormulaData(); K = (C - LLV(L, PER1)) / (HHV(H, PER1) - LLV(L, PER1)) * 100;
            K.Name = "K";
            K.SetAttrs("Width2,ColorBlack");

            FormulaData SIGNAL = MA(K, SIG); SIGNAL.Name = "Signal"; SIGNAL.SetAttrs("Width2,ColorBlue");
            FormulaData UZ = MA(K, 34) + 1.3185 * STD(K, 34); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = MA(K, 34) - 1.3185 * STD(K, 34); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
            FormulaData Event = CROSSABOVE(K, 20); Event.Name = "Event"; Event.SetAttrs("ColorGreen");
            #endregion

            return new FormulaPackage(new[] { UZ, LZ, Event }, "");  // Returns the equation wrapped up in a package
        }



    }
}
