/*
 * Flags a three-bar candle pattern. The two prior bars must each close in the bottom quarter of
 * their range and carry an upper wick of at least 55% of that range. The current bar must then
 * close below the prior close. Five boolean series are combined, and the event fires only when all
 * of them hold.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Pattern_Smoke_Sracks : JalveVel.Edge.Scripting.FormulaBase
    {
        public HK_Pattern_Smoke_Sracks() : base()
        {
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            base.DataProvider = DP;

            var Range = this.H - this.L; Range.Name = "Range";
            var Range1 = REF(this.H, 1) - REF(this.L, 1); Range1.Name = "Range1";
            var Range2 = REF(this.H, 2) - REF(this.L, 2); Range2.Name = "Range2";
            // The upper wick is measured from the high down to the top of the body, which is the
            // open on a down bar and the close otherwise.
            var HWick1 = IF(REF(this.O, 1) > REF(this.C, 1), REF(this.H, 1) - REF(this.O, 1), REF(this.H, 1) - REF(this.C, 1)); HWick1.Name = "HWick1";
            var HWick2 = IF(REF(this.O, 2) > REF(this.C, 2), REF(this.H, 2) - REF(this.O, 2), REF(this.H, 2) - REF(this.C, 2)); HWick2.Name = "HWick2";

            var Con1 = this.C < REF(this.C, 1); Con1.Name = "Con1";
            // Requires that the close sit at or below the high minus 75% of the range. For
            // example, with H=10 and L=6, the close must be at most 7.
            var Con2 = REF(this.C, 1) <= REF(this.H, 1) - Range1 * 0.75; Con2.Name = "Con2";
             // In the same example, the wick must be at least 2.2, so the top of the body can be
             // no higher than 7.8.
             var Con3 = HWick1 >= Range1 * 0.55; Con3.Name = "Con3";
             var Con4 = REF(this.C, 2) <= REF(this.H, 2) - Range2 * 0.75; Con4.Name = "Con4";
             var Con5 = HWick2 >= Range2 * 0.55; Con5.Name = "Con5";
             // Adding the five conditions and testing for exactly 5 requires every one of them to
             // be true on the same bar.
             var Event = Con1 + Con2 + Con3 + Con4 + Con5 == 5; Event.Name = "Event"; Event.SetAttrs("Width2,ColorRed");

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
