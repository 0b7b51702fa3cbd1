/*
 * Produces a single event series that flags bars where a smoothed stochastic line, D, crosses
 * below the fixed level 80. Run stores the data provider, then builds the raw K line from close,
 * high and low over PER1 bars. It averages K over PER2 bars into D and tests D against 80. Only
 * Event is put in the returned package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Stochastic_D_XB80 : FormulaBase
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

        public HK_Stochastic_D_XB80()
        {
            AddParam("Per1", "14", "0", "100", "");
            AddParam("Per2", "3", "0", "100", "");
            AddParam("Sig", "3", "0", "100", "");
        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            #region Formula
            // K places the close within the PER1-bar low-to-high range on a 0 to 100 scale: close
            // 12, lowest low 10 and highest high 15 give (12 - 10) / (15 - 10) * 100 = 40.
            FormulaData K = new FormulaData(); K = (C - LLV(L, PER1)) / (HHV(H, PER1) - LLV(L, PER1)) * 100;
            K.Name = "K";
            FormulaData D = MA(K, PER2); D.Name = "D"; D.SetAttrs("Width2,ColorBlack");

            FormulaData SIGNAL = MA(D, SIG); SIGNAL.Name = "Signal"; SIGNAL.SetAttrs("Width2,ColorBlue");
            FormulaData UZ = MA(D, 34) + 1.3185 * STD(D, 34); UZ.Name = "UZ"; UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = MA(D, 34) - 1.3185 * STD(D, 34); LZ.Name = "LZ"; LZ.SetAttrs("Width2,ColorViolet");
            FormulaData Event = CROSSBELOW(D, 80); Event.Name = "Event"; Event.SetAttrs("ColorRed");
            #endregion

            return new FormulaPackage(new[] { Event }, "");  // Returns the equation wrapped up in a package
        }



    }
}
