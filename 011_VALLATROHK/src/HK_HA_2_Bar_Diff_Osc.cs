/***************************************************************
代码说明:HA版 2 BAR DIFF OSC
**************************************************************/

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_HA_2_Bar_Diff_Osc : FormulaBase
    {
        /// <summary>
        /// N1 is the length of both averages in B; N2 is the length of the signal average built on
        /// B.
        /// </summary>
        public double N1;
        public double N2;

        public HK_HA_2_Bar_Diff_Osc()
        {
            AddParam("N1", "5", "1", "100", "", FormulaParamType.Default);
            AddParam("N2", "5", "01", "100", "", FormulaParamType.Default);
        }


        public override string LongName
        {
            get { return "OSC"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            var HC = STOCKHEIKINASHI;
            HC.Name = "HC";   //设定名字
            var HO = HC["O"];
            HO.Name = "HO";  //设定名字
            (HC["H"]).Name = "HH";   //设定名字
            (HC["L"]).Name = "HL";    //设定名字
            // D is the midpoint of HO and HC on each bar, and B and every band below are built
            // from D rather than from HC alone.
            var D = (HO + HC) / 2;
            D.Name = "D";
            // B compares the sum of the latest two D values with the sum of the two before them,
            // each sum averaged over N1 bars. For example, if D rises by 1 every bar, D+REF(D,1)
            // exceeds REF(D,2)+REF(D,3) by 4 on each bar, so B settles at 4.
            var B = MA((D + REF(D, 1)), N1) - MA((REF(D, 2) + REF(D, 3)), N1);
            B.Name = "A";
            B.SetAttrs("ColorStick");
            var NN2 = MA(B, N2);
            NN2.Name = "Sig";
            NN2.SetAttrs("ColorBlue");
            // UZ and LZ sit symmetrically 1.3185 standard deviations of B above and below B's
            // 34-bar average, with the fixed length 34 rather than N1 or N2.
            var C = MA(B, 34) + 1.3185 * STD(B, 34);
            C.Name = "UZ";
            C.SetAttrs("width2,ColorViolet");
            var D1 = MA(B, 34) - 1.3185 * STD(B, 34);
            D1.Name = "LZ";
            D1.SetAttrs("width2,ColorViolet");
            // The package holds B, Sig, UZ and LZ in that order, and D and the named HC parts
            // serve only as inputs to them.
            return new FormulaPackage(new[] {B, NN2, C, D1}, "");
        }
    }
}
