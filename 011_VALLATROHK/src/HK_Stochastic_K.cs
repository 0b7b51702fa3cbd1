/*
 * Draws a stochastic oscillator K over PER1 bars with its SIG-bar average SIGNAL and guide lines
 * at 80, 50 and 20. It also adds a band around K's 34-bar average and two layers of shading. One
 * layer fills between 50 and the nearer of K and SIGNAL, on whichever side of 50 K sits. The other
 * layer fills between K and SIGNAL.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Stochastic_K : FormulaBase
    {
        /// <summary>
        /// Auto-Generated Variable
        /// </summary>
        public double PER1 = 0;
        /// <summary>
        /// Auto-Generated Variable
        /// </summary>
        public double SIG = 0;
        public override string LongName => "OSC";

        public override string Description
        {
            get { return ""; }
        }

        public HK_Stochastic_K()
        {
            AddParam("Per1", "14", "0", "100", "");
            AddParam("Sig", "3", "0", "100", "");

        }

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            #region Formula
            FormulaData K = new FormulaData(); K = (C - LLV(L, PER1)) / (HHV(H, PER1) - LLV(L, PER1)) * 100;
            K.Name = "K";
            K.SetAttrs("Width2,ColorBlack");

            FormulaData SIGNAL = MA(K, SIG); SIGNAL.Name = "Signal"; SIGNAL.SetAttrs("Width2,ColorBlue");
            FormulaData EightyLine = new FormulaData(); EightyLine = 80; EightyLine.Name = "EightyLine";
            EightyLine.SetAttrs("ColorRed");
            FormulaData FiftyLine = new FormulaData(); FiftyLine = 50; FiftyLine.Name = "FiftyLine";
            FiftyLine.SetAttrs("ColorBlack");
            FormulaData twentyLine = new FormulaData(); twentyLine = 20; twentyLine.Name = "twentyLine";
            twentyLine.SetAttrs("ColorGreen");

            // With a 34-bar average of K of 50 and a standard deviation of 10, UpperZone is 50 +
            // 13.185 = 63.185 and LowerZone 36.815.
            FormulaData UZ = MA(K, 34) + 1.3185 * STD(K, 34); UZ.Name = "UpperZone"; UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ = MA(K, 34) - 1.3185 * STD(K, 34); LZ.Name = "LowerZone"; LZ.SetAttrs("Width2,ColorViolet");

            // GB is used when K is at or above 50 and RB only when K is below 50, so just one of
            // them applies to a bar. With K at 70 and SIGNAL at 60, GB shades from 50 up to 60 and
            // G0 from 60 to 70.
            FormulaData GB = FILLRGN(K >= 50, MIN(K, SIGNAL), 50); GB.SetAttrs(@"ExtendLR,Brush#33008000");
            FormulaData RB = FILLRGN(K < 50, MAX(K, SIGNAL), 50); RB.SetAttrs(@"ExtendLR,Brush#33800000");

            FormulaData G0 = FILLRGN(K > SIGNAL, K, SIGNAL); G0.SetAttrs(@"Brush#66008000");
            FormulaData L0 = FILLRGN(K < SIGNAL, K, SIGNAL); L0.SetAttrs(@"Brush#66800000");
            #endregion

            return new FormulaPackage(new[] { K, SIGNAL, EightyLine, FiftyLine, twentyLine, UZ, LZ, GB, RB, G0, L0 }, "");  // Returns the equation wrapped up in a package
        }



    }
}
