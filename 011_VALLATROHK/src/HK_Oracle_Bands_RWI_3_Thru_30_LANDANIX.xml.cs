/*
 * Builds ten pairs of RWI_H and RWI_L series, with both series in a pair called on the same two
 * arguments. Each pair scores 1 when the H series is at or above the L series, and the ten scores
 * are summed and scaled into a 0 to 100 Total. Total is smoothed with a three-bar moving average.
 * The only series returned is Event, which marks where Total crosses above that average. The
 * per-pair series carry blue and red line attributes.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_RWI_3_Thru_30_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_RWI_3_Thru_30_LANDANIX() : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is set before any RWI series is built.
            this.DataProvider = DP;
            // The second argument runs 3, 6, 9 and so on up to 30 in steps of 3. The first
            // argument rises alongside it as 2, 3, 4, 6, 7, 9, 10, 12, 13, 15, about half the
            // second each time.
            var RWIH5 = RWI_H(2.0, 3.0); RWIH5.Name = "RWIH5"; RWIH5.SetAttrs("colorblue");
            var RWIL5 = RWI_L(2.0, 3.0); RWIL5.Name = "RWIL5"; RWIL5.SetAttrs("colorred");
            var RWIH10 = RWI_H(3.0, 6.0); RWIH10.Name = "RWIH10"; RWIH10.SetAttrs("colorblue");
            var RWIL10 = RWI_L(3.0, 6.0); RWIL10.Name = "RWIL10"; RWIL10.SetAttrs("colorred");
            var RWIH15 = RWI_H(4.0, 9.0); RWIH15.Name = "RWIH15"; RWIH15.SetAttrs("colorblue");
            var RWIL15 = RWI_L(4.0, 9.0); RWIL15.Name = "RWIL15"; RWIL15.SetAttrs("colorred");
            var RWIH20 = RWI_H(6.0, 12.0); RWIH20.Name = "RWIH20"; RWIH20.SetAttrs("colorblue");
            var RWIL20 = RWI_L(6.0, 12.0); RWIL20.Name = "RWIL20"; RWIL20.SetAttrs("colorred");
            var RWIH25 = RWI_H(7.0, 15.0); RWIH25.Name = "RWIH25"; RWIH25.SetAttrs("colorblue");
            var RWIL25 = RWI_L(7.0, 15.0); RWIL25.Name = "RWIL25"; RWIL25.SetAttrs("colorred");
            var RWIH30 = RWI_H(9.0, 18.0); RWIH30.Name = "RWIH30"; RWIH30.SetAttrs("colorblue");
            var RWIL30 = RWI_L(9.0, 18.0); RWIL30.Name = "RWIL30"; RWIL30.SetAttrs("colorred");
            var RWIH35 = RWI_H(10.0, 21.0); RWIH35.Name = "RWIH35"; RWIH35.SetAttrs("colorblue");
            var RWIL35 = RWI_L(10.0, 21.0); RWIL35.Name = "RWIL35"; RWIL35.SetAttrs("colorred");
            var RWIH40 = RWI_H(12.0, 24.0); RWIH40.Name = "RWIH40"; RWIH40.SetAttrs("colorblue");
            var RWIL40 = RWI_L(12.0, 24.0); RWIL40.Name = "RWIL40"; RWIL40.SetAttrs("colorred");
            var RWIH45 = RWI_H(13.0, 27.0); RWIH45.Name = "RWIH45"; RWIH45.SetAttrs("colorblue");
            var RWIL45 = RWI_L(13.0, 27.0); RWIL45.Name = "RWIL45"; RWIL45.SetAttrs("colorred");
            var RWIH50 = RWI_H(15.0, 30.0); RWIH50.Name = "RWIH50"; RWIH50.SetAttrs("colorblue");
            var RWIL50 = RWI_L(15.0, 30.0); RWIL50.Name = "RWIL50"; RWIL50.SetAttrs("colorred");
            // Because the test is >=, a tie between the H and L series counts as 1.
            var A5 = IF(RWIH5 >= RWIL5, 1.0, 0.0); A5.Name = "A5";
            var A10 = IF(RWIH10 >= RWIL10, 1.0, 0.0); A10.Name = "A10";
            var A15 = IF(RWIH15 >= RWIL15, 1.0, 0.0); A15.Name = "A15";
            var A20 = IF(RWIH20 >= RWIL20, 1.0, 0.0); A20.Name = "A20";
            var A25 = IF(RWIH25 >= RWIL25, 1.0, 0.0); A25.Name = "A25";
            var A30 = IF(RWIH30 >= RWIL30, 1.0, 0.0); A30.Name = "A30";
            var A35 = IF(RWIH35 >= RWIL35, 1.0, 0.0); A35.Name = "A35";
            var A40 = IF(RWIH40 >= RWIL40, 1.0, 0.0); A40.Name = "A40";
            var A45 = IF(RWIH45 >= RWIL45, 1.0, 0.0); A45.Name = "A45";
            var A50 = IF(RWIH50 >= RWIL50, 1.0, 0.0); A50.Name = "A50";
            // Ten flags multiplied by 10 put Total in 0 to 100 in steps of 10. For example, four
            // pairs with H at or above L give 40.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10.0; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            // TotalA is a moving average of Total over three bars.
            var TotalA = MA(Total, 3.0); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Event is the CROSSABOVE of Total against TotalA, which is the opposite direction
            // from the CROSSBELOW used in the RSI band file. It is the only series returned.
            var Event = CROSSABOVE(Total, TotalA); Event.Name = "Event"; Event.SetAttrs("ColorGreen");
            return new FormulaPackage(new FormulaData[] { Event }, string.Empty);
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
