/*
 * Compares two symbols by the ratio of their closes, taken both ways, and shades where each ratio
 * sits relative to its own N-period EMA. Run loads both closes, forms A/B and its reciprocal B/A,
 * and smooths each with EMA. It then builds two complementary fills per ratio. The eight series go
 * back in one package.
 */
namespace VALLATRO.HK
{
    //Adding an attribute to the class to specify the category of the function
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Arbitrage_Swing_LABD_LABU : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Arbitrage_Swing_LABD_LABU()
        {
            // Define Inputs and Default values...
            //            Name,DefaultValue, Min, Max,            Desc, DataType
            AddParam("N", "10", "2", "100", "", JalveVel.Edge.Scripting.FormulaParamType.ftNumeric);
            AddParam("Sym1", "LABD", "", "", "", JalveVel.Edge.Scripting.FormulaParamType.ftSymbol);
            AddParam("Sym2", "LABU", "", "", "", JalveVel.Edge.Scripting.FormulaParamType.ftSymbol);
        }

        /// <summary>
        /// N is the EMA period for both ratios; its declared range is 2 to 100.
        /// </summary>
        public double N;
        public string SYM1 = "";
        public string SYM2 = "";

        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            //Necessary to provide access to the parent variables and methods
            DataProvider = DP;
            var A = FML(SYM1, "C");
            // These labels are fixed strings and do not change when other symbols are chosen.
            A.Name = "DLABD";
            var B = FML(SYM2, "C");
            B.Name = "DLABU";
            var Spd1 = A / B;
            Spd1.Name = "Spd1";
            Spd1.SetAttrs("width2,ColorRed");
            // Spd2 is the reciprocal of Spd1: closes of 20 and 40 give Spd1 0.5 and Spd2 2, so
            // when one ratio rises the other falls.
            var Spd2 = B / A;
            Spd2.Name = "Spd2";
            Spd2.SetAttrs("width2,ColorBlack");
            var Spd1A = EMA(Spd1, N);
            Spd1A.Name = "SPD1A";
            Spd1A.SetAttrs("width2,ColorBlue");
            var Spd2A = EMA(Spd2, N);
            Spd2A.Name = "SPD2A";
            Spd2A.SetAttrs("width2,ColorBlue");
            // Each ratio gets two fills with different brushes, one while it is above its EMA and
            // one while it is below. On a bar where the ratio equals its EMA, neither condition
            // holds.
            var A2B1 = FILLRGN(Spd1 > Spd1A, Spd1, Spd1A);
            A2B1.SetAttrs("Brush#500000FF");
            var D2C1 = FILLRGN(Spd1 < Spd1A, Spd1, Spd1A);
            D2C1.SetAttrs("Brush#50FF0000");
            var A2B12 = FILLRGN(Spd2 > Spd2A, Spd2, Spd2A);
            A2B12.SetAttrs("Brush#500000FF");
            var D2C12 = FILLRGN(Spd2 < Spd2A, Spd2, Spd2A);
            D2C12.SetAttrs("Brush#50FF0000");
            // Order is ratios, then averages, then fills.
            return new JalveVel.Edge.Scripting.FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[]{
                 Spd1, Spd2, Spd1A, Spd2A, A2B1, D2C1, A2B12, D2C12
            });
        }
        public override string LongName
        {
            get
            {
                return "Osc";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
