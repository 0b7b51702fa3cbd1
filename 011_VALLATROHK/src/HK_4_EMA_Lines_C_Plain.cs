/*
 * Plots four EMAs of the close with periods P1–P4 (defaults 5, 10, 20, 30), each as a width-3 line
 * in its own colour and with no fills between them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_Lines_C_Plain : FormulaBase
    {
        public double P1;
        public double P2;
        public double P3;
        public double P4;

        public HK_4_EMA_Lines_C_Plain()
        {
            AddParam("P1", "5", "0", "300");
            AddParam("P2", "10", "0", "300");
            AddParam("P3", "20", "0", "300");
            AddParam("P4", "30", "0", "300");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // C is only the EMA input; it is named but not among the returned series.
            FormulaData C = CLOSE; C.Name = "Price";
            FormulaData F1 = EMA(C, P1);     F1.Name = "MA1"; F1.SetAttrs("width3,ColorGreen");
            FormulaData F2 = EMA(C, P2);     F2.Name = "MA2"; F2.SetAttrs("width3,ColorRed");
            FormulaData F3 = EMA(C, P3);     F3.Name = "MA3"; F3.SetAttrs("width3,ColorBlue");
            FormulaData F4 = EMA(C, P4);     F4.Name = "MA4"; F4.SetAttrs("width3,ColorBlack");



            // Only the four EMA lines are returned, in parameter order MA1 to MA4.
            return new FormulaPackage(
                new FormulaData[] { F1, F2, F3, F4 }, ""
            );
        }

        public override string LongName => "Plain Moving Averages";
        public override string Description => "A ribbon of 4 moving averages";
    }
}
