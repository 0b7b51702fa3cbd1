/*
 * Detects the bullish mirror of the upper-wick pattern. Each of the two prior bars must close in
 * the top quarter of its range with a lower wick of at least 55% of that range. The current bar
 * must then close above the prior close. The five conditions are summed, and the event marks only
 * the bars where all five hold.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pattern_Train_Tracks : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Pattern_Train_Tracks() : base()
        {
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            

            base.DataProvider = DP;

            var Range = this.H - this.L; Range.Name = "Range";
            var Range1 = REF(this.H, 1) - REF(this.L, 1); Range1.Name = "Range1";
            var Range2 = REF(this.H, 2) - REF(this.L, 2); Range2.Name = "Range2";
            // The lower wick runs from the bottom of the body down to the low; the bottom of the
            // body is the open on an up bar and the close otherwise.
            var LWick1 = IF(REF(this.C, 1) > REF(this.O, 1), REF(this.O, 1 ) - REF(this.L, 1), REF(this.C, 1) - REF(this.L, 1)); LWick1.Name = "LWick1";
            var LWick2 = IF(REF(this.C, 2) > REF(this.O, 2), REF(this.O, 2) - REF(this.L, 2), REF(this.C, 2) - REF(this.L, 2)); LWick2.Name = "LWick2";

            var Con1 = this.C > REF(this.C, 1); Con1.Name = "Con1";
            // For example, with L=6 and H=10, the close must be at least 6 + 3 = 9.
            var Con2 = REF(this.C, 1) >= REF(this.L, 1) + Range1 * 0.75; Con2.Name = "Con2";
             // In that example, the wick must be 2.2 or more, so the bottom of the body is at 8.2
             // or higher.
             var Con3 = LWick1 >= Range1 * 0.55; Con3.Name = "Con3";
             var Con4 = REF(this.C, 2) >= REF(this.L, 2) + Range2 * 0.75; Con4.Name = "Con4";
             var Con5 = LWick2 >= Range2 * 0.55; Con5.Name = "Con5";
             // A sum of exactly 5 means no single condition can be missing for the bar to count as
             // an event.
             var Event = Con1 + Con2 + Con3 + Con4 + Con5 == 5; Event.Name = "Event"; Event.SetAttrs("Width2,ColorGreen");

        return new FormulaPackage(new FormulaData[] {Event }, "");

        
       }

        public override string LongName
        {
            get
            {
                return "Event";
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
