/*
 * Produces a short event from the weighted price-change score, the counterpart of the long event.
 * The 63- and 126-bar percentage moves of the close are weighted 70 and 30, summed, and smoothed
 * by N1- and N2-bar EMAs. CROSSBELOW flags bars where the first EMA falls under the second, and
 * the package holds only that event series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;
using JalveVel.Edge;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_RS_Weighted_4X34_Short : FormulaBase
    {
        public double N1;
        public double N2;

        public HK_RS_Weighted_4X34_Short()
            : base()
        {
            this.AddParam("N1", "4", "0", "100", "");
            this.AddParam("N2", "34", "0", "100", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;


            FormulaData C63 = REF(C, 63); C63.Name = "C63";
            FormulaData C126 = REF(C, 126); C126.Name = "C126";


            FormulaData Seg1 = ((C - C63) / C63) * 70; Seg1.Name = "SEG1";
            FormulaData Seg2 = ((C - C126) / C126) * 30; Seg2.Name = "SEG2";
            FormulaData LongEn = Seg1 + Seg2; LongEn.Name = "Alpha";

            FormulaData Signal1 = EMA(LongEn, N1); Signal1.Name = "Alpha4"; Signal1.SetAttrs("width2,ColorBlue");
            FormulaData Signal2 = EMA(LongEn, N2); Signal2.Name = "Alpha34"; Signal2.SetAttrs("width2,ColorRed");

            // The event marks a change of order. For example, Signal1 at 5 over Signal2 at 4 on
            // one bar, then at 3 under Signal2 at 4 on the next.
            FormulaData Event = CROSSBELOW(Signal1, Signal2); Event.Name = "Event"; Event.SetAttrs("width2,ColorRed");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
