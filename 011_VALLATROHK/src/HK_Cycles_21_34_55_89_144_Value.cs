/*
 * Computes the same five-window oscillator as the event classes and returns it for plotting
 * together with its two-bar average, rather than reducing it to a crossing event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Cycles_21_34_55_89_144_Value : FormulaBase
    {

        public override string LongName
        {
            get { return "Cycles"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        public HK_Cycles_21_34_55_89_144_Value()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            //CIRCLE1宏观 MACRO
            FormulaData P0 =EMA( (C- LLV(L,21))/IF(HHV(H,21)>LLV(L,21),HHV(H,21)-LLV(L,21),(FormulaData)1),3);P0.Name="P0";
            FormulaData P1 =EMA( (C- LLV(L,34))/IF(HHV(H,34)>LLV(L,34),HHV(H,34)-LLV(L,34),(FormulaData)1),3);P1.Name="P1";
            FormulaData P2 =EMA( (C- LLV(L,55))/IF(HHV(H,55)>LLV(L,55),HHV(H,55)-LLV(L,55),(FormulaData)1),3);P2.Name="P2";
            FormulaData P3 =EMA( (C- LLV(L,89))/IF(HHV(H,89)>LLV(L,89),HHV(H,89)-LLV(L,89),(FormulaData)1),3);P3.Name="P3";
            FormulaData P4 =EMA( (C- LLV(L,144))/IF(HHV(H,144)>LLV(L,144),HHV(H,144)-LLV(L,144),(FormulaData)1),3);P4.Name="P4";
                                                                             //CIRCLE2 微观 MICROTRENDS
            FormulaData A0 =EMA( (P0- LLV(P0,21))/(HHV(P0,21)-LLV(P0,21)),3);A0.Name="A0";
            FormulaData A1 =EMA( (P1- LLV(P1,34))/(HHV(P1,34)-LLV(P1,34)),3);A1.Name="A1";
            FormulaData A2 =EMA( (P2- LLV(P2,55))/(HHV(P2,55)-LLV(P2,55)),3);A2.Name="A2";
            FormulaData A3 =EMA( (P3- LLV(P3,89))/(HHV(P3,89)-LLV(P3,89)),3);A3.Name="A3";
            FormulaData A4 =EMA( (P4- LLV(P4,144))/(HHV(P4,144)-LLV(P4,144)),3);A4.Name="A4";

            // This is the weighted mean of A0 to A4 with weights 1 to 5 (sum 15), smoothed by two
            // 2-bar averages and scaled to 0–100. Inputs that are all 0.5 give 50.
            FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100;
            OST.Name = "OST";
            OST.SetAttrs("Width2,ColorGreen");

            FormulaData Signal = MA(OST,2);
            Signal.Name = "Signal";
            Signal.SetAttrs("width2,ColorBlue");
            // Both series go into the package with the width and colour attributes set above.
            return new FormulaPackage(new FormulaData[]{ OST, Signal }, "");
        }
        
    }
}
