/*
 * Produces a single event series that flags bars where the smoothed stochastic line D crosses
 * below UZ, a band that follows D's own recent values. Run builds raw K over PER1 bars and
 * averages it over PER2 bars into D. It forms UZ from the 34-bar average of D plus 1.3185 times
 * D's 34-bar standard deviation, then tests D against UZ. Only Event is packaged.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Stochastic_D_XBUZ : FormulaBase
    {
        /// <summary>
        /// Auto-Generated Variable
        /// </summary>
        public double PER1 = 0;
        /// <summary>
        /// Auto-Generated Variable
        /// </summary>
        public double PER2 = 0;
        /// <summary>
        /// Auto-Generated Variable
        /// </summary>
        public double SIG = 0;
        public override string LongName => "Event";

        public override string Description
        {
            get { return ""; }
        }

        public HK_Stochastic_D_XBUZ()
        {
            AddParam("Per1", "14", "0", "100", "");
            AddParam("Per2", "3", "0", "100", "");
            AddParam("Sig", "3", "0", "100", "");
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            #region Formula
            FormulaData K = new FormulaData(); K = (C - LLV(L, PER1)) / (HHV(H, PER1) - LLV(L, PER1)) * 100;
            K.Name = "K";
            FormulaData D = MA(K, PER2); D.Name = "D"; D.SetAttrs("Width2,ColorBlack");

            FormulaData SIGNAL = MA(D, SIG); SIGNAL.Name = "Signal"; SIGNAL.SetAttrs("Width2,ColorBlue");
            // With a 34-bar average of D of 50 and a standard deviation of 10, UZ sits at 50 +
            // 1.3185 * 10 = 63.185, and LZ mirrors it at 36.815.
            FormulaData UZ = MA(D, 34) + 1.3185 * STD(D, 34); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = MA(D, 34) - 1.3185 * STD(D, 34); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
            FormulaData Event = CROSSBELOW(D, UZ); Event.Name = "Event"; Event.SetAttrs("ColorRed");
            #endregion

            return new FormulaPackage(new[] { Event }, "");  // Returns the equation wrapped up in a package
        }



    }
}
