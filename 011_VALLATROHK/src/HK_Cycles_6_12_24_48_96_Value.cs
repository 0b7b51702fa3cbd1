using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Registers the indicator under the "LANDERA" category in the host's formula list.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Cycles_6_12_24_48_96_Value : FormulaBase
    {
        public HK_Cycles_6_12_24_48_96_Value()
        {
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            
            FormulaData P0 = EMA((C-LLV(L,6)) / IF(HHV(H,6)>LLV(L,6),HHV(H,6)-LLV(L,6),(FormulaData)1),3);
            P0.Name = "P0";
            FormulaData P1 = EMA((C-LLV(L,12)) / IF(HHV(H,12)>LLV(L,12),HHV(H,12)-LLV(L,12),(FormulaData)1),3);
            P1.Name = "P1";
            FormulaData P2 = EMA((C-LLV(L,24)) / IF(HHV(H,24)>LLV(L,24),HHV(H,24)-LLV(L,24),(FormulaData)1),3);
            P2.Name = "P2";
            FormulaData P3 = EMA((C-LLV(L,48)) / IF(HHV(H,48)>LLV(L,48),HHV(H,48)-LLV(L,48),(FormulaData)1),3);
            P3.Name = "P3";
            FormulaData P4 = EMA((C-LLV(L,96)) / IF(HHV(H,96)>LLV(L,96),HHV(H,96)-LLV(L,96),(FormulaData)1),3);
            P4.Name = "P4";

            // Each An rescales Pn to its place between its own lowest and highest value over the
            // same window, so 1 means Pn is at its window high.
            FormulaData A0 = EMA((P0-LLV(P0,6)) / (HHV(P0,6)-LLV(P0,6)),3);
            A0.Name = "A0";
            FormulaData A1 = EMA((P1-LLV(P1,12)) / (HHV(P1,12)-LLV(P1,12)),3);
            A1.Name = "A1";
            FormulaData A2 = EMA((P2-LLV(P2,24)) / (HHV(P2,24)-LLV(P2,24)),3);
            A2.Name = "A2";
            FormulaData A3 = EMA((P3-LLV(P3,48)) / (HHV(P3,48)-LLV(P3,48)),3);
            A3.Name = "A3";
            FormulaData A4 = EMA((P4-LLV(P4,96)) / (HHV(P4,96)-LLV(P4,96)),3);
            A4.Name = "A4";

            // With A0 at 1 and the other four at 0 the blend is 1/15, about 6.67 after scaling,
            // since the shortest window carries the smallest weight.
            FormulaData OST = MA(MA((A0+A1*2+A2*3+A3*4+A4*5)/15,2),2)*100;
            OST.Name = "OST";
            OST.SetAttrs("Width2,ColorGreen");
            
            // Signal averages OST over two bars, so it trails OST; both lines are returned for
            // display.
            FormulaData Signal = MA(OST, 2);
            Signal.Name = "Signal";
            Signal.SetAttrs("width2,ColorBlue");
            
            return new FormulaPackage(new[] { OST, Signal }, "");
        }
        public override string LongName => "Cycles";
        public override string Description=> "";

    }
}
