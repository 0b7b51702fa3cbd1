/*
 * Computes the same five-length cycle oscillator as the event formulas and returns it for plotting
 * with its 2-bar average, instead of a crossing flag.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Cycles_13_21_34_55_89_Value : FormulaBase
    {

        public HK_Cycles_13_21_34_55_89_Value()
        {

        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;


            FormulaData P0 = EMA((C - LLV(L, 13)) / IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (FormulaData)1), 3); P0.Name = "P0";
            FormulaData P1 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3); P1.Name = "P1";
            FormulaData P2 = EMA((C - LLV(L, 34)) / IF(HHV(H, 34) > LLV(L, 34), HHV(H, 34) - LLV(L, 34), (FormulaData)1), 3); P2.Name = "P2";
            FormulaData P3 = EMA((C - LLV(L, 55)) / IF(HHV(H, 55) > LLV(L, 55), HHV(H, 55) - LLV(L, 55), (FormulaData)1), 3); P3.Name = "P3";
            FormulaData P4 = EMA((C - LLV(L, 89)) / IF(HHV(H, 89) > LLV(L, 89), HHV(H, 89) - LLV(L, 89), (FormulaData)1), 3); P4.Name = "P4";

            // Each A rescales its P to P's own minimum and maximum over the same length, so 1
            // means P is at the top of its recent range and 0 at the bottom.
            FormulaData A0 = EMA((P0 - LLV(P0, 13)) / (HHV(P0, 13) - LLV(P0, 13)), 3); A0.Name = "A0";
            FormulaData A1 = EMA((P1 - LLV(P1, 21)) / (HHV(P1, 21) - LLV(P1, 21)), 3); A1.Name = "A1";
            FormulaData A2 = EMA((P2 - LLV(P2, 34)) / (HHV(P2, 34) - LLV(P2, 34)), 3); A2.Name = "A2";
            FormulaData A3 = EMA((P3 - LLV(P3, 55)) / (HHV(P3, 55) - LLV(P3, 55)), 3); A3.Name = "A3";
            FormulaData A4 = EMA((P4 - LLV(P4, 89)) / (HHV(P4, 89) - LLV(P4, 89)), 3); A4.Name = "A4";

            // OST gets its own line style because it is returned as a plotted series alongside
            // Signal.
            FormulaData OST = MA(MA(((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15), 2), 2) * 100; OST.Name = "OST"; OST.SetAttrs("Width2,ColorGreen");

            FormulaData Signal = MA(OST, 2); Signal.Name = "Signal"; Signal.SetAttrs("width2,ColorBlue"); 


            // Output order is OST, then Signal. Because Signal averages OST with its previous
            // value, the two lines cross whenever OST switches between rising and falling.
            return new FormulaPackage(new FormulaData[] { OST, Signal }, "");
        }

        public override string LongName
        {
            get
            {
                return "Cycles";
            }
        }

        public override string Description
        {
            get { return ""; }
        }

    }

}
