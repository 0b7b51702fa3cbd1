/*
 * Flags bars where a ten-window money-flow score crosses below its own 3-bar MA. AD scales each
 * bar's volume by the close's place in its high-low range. MA(AD) over MA(VOL) is tested for each
 * window of 7 to 70 bars in steps of 7, and every non-negative result adds a vote. Total sums the
 * votes, TotalA smooths it, and Run returns only the CROSSBELOW of the two.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Money_Flow_7_Thru_70_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Chaikin_Money_Flow_7_Thru_70_XBS()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            var D = HIGH - LOW; D.Name = "D";
            // A bar with high equal to low adds 0; otherwise, e.g. H=20, L=10, C=12 gives (2-8)/10
            // = -0.6 times volume.
            var AD = IF((D == 0), 0, ((CLOSE - LOW) - (HIGH - CLOSE)) / D * VOL); AD.Name = "AD";
            var MV5 = MA(VOL, 7); MV5.Name = "MV5";
            var MV10 = MA(VOL, 14); MV10.Name = "MV10";
            var MV15 = MA(VOL, 21); MV15.Name = "MV15";
            var MV20 = MA(VOL, 28); MV20.Name = "MV20";
            var MV25 = MA(VOL, 35); MV25.Name = "MV25";
            var MV30 = MA(VOL, 42); MV30.Name = "MV30";
            var MV35 = MA(VOL, 49); MV35.Name = "MV35";
            var MV40 = MA(VOL, 56); MV40.Name = "MV40";
            var MV45 = MA(VOL, 63); MV45.Name = "MV45";
            var MV50 = MA(VOL, 70); MV50.Name = "MV50";
  
            // The same test repeats for all ten windows; when MV5 is 0 the inner value becomes 0,
            // so the window counts as a 1 vote rather than failing.
            var A5 = IF((IF(MV5 == 0, 0, MA(AD, 7) / MV5) >= 0), 1, 0); A5.Name = "A5";
            var A10 = IF((IF(MV10 == 0, 0, MA(AD, 14) / MV10) >= 0), 1, 0); A10.Name = "A10";
            var A15 = IF((IF(MV15 == 0, 0, MA(AD, 21) / MV15) >= 0), 1, 0); A15.Name = "A15";
            var A20 = IF((IF(MV20 == 0, 0, MA(AD, 28) / MV20) >= 0), 1, 0); A20.Name = "A20";
            var A25 = IF((IF(MV25 == 0, 0, MA(AD, 35) / MV25) >= 0), 1, 0); A25.Name = "A25";
            var A30 = IF((IF(MV30 == 0, 0, MA(AD, 42) / MV30) >= 0), 1, 0); A30.Name = "A30";
            var A35 = IF((IF(MV35 == 0, 0, MA(AD, 49) / MV35) >= 0), 1, 0); A35.Name = "A35";
            var A40 = IF((IF(MV40 == 0, 0, MA(AD, 56) / MV40) >= 0), 1, 0); A40.Name = "A40";
            var A45 = IF((IF(MV45 == 0, 0, MA(AD, 63) / MV45) >= 0), 1, 0); A45.Name = "A45";
            var A50 = IF((IF(MV50 == 0, 0, MA(AD, 70) / MV50) >= 0), 1, 0); A50.Name = "A50";
  
            var Total_tmp = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; var Total = Total_tmp; Total.Name = "Total"; Total.SetAttrs("width2,ColorBlack");
            // TotalA, the MA over 3 bars of Total, is the moving line that Event checks Total
            // against.
            var TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Event is the only series placed in the package, so Total and TotalA are built and
            // styled here but not returned by Run.
            var Event_tmp = CROSSBELOW(Total, TotalA); var Event = Event_tmp; Event.Name = "Event"; Event.SetAttrs("ColorRed");

            return new FormulaPackage(new FormulaData[] {Event}, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
