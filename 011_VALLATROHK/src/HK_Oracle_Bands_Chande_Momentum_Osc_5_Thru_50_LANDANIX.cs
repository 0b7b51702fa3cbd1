/*
 * Scores closing-price momentum over ten look-back windows and flags the bars where that score
 * crosses above its own short average. Each bar's rise or fall in the close feeds running sums
 * over 5, 10, up to 50 bars. Each window yields a Chande-style oscillator between -100 and 100,
 * which is reduced to 1 when non-negative and 0 otherwise. The ten flags are added and scaled to a
 * 0–100 score and smoothed over 3 bars, and only the crossing signal is handed back to the host.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chande_Momentum_Osc_5_Thru_50_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Chande_Momentum_Osc_5_Thru_50_LANDANIX()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built so that C and the series functions below work on
            // the supplied data.
            DataProvider = DP;
            // inc is the rise of the close from the previous bar and dec the fall, so at most one
            // of them is non-zero on a bar and an unchanged close gives 0 to both. For example, a
            // close of 101 after 100 gives inc 1 and dec 0.
            var inc = IF(((C) > REF(C,1d)), (C - REF(C,1d)), 0d); inc.Name="inc"; /*comment=.inc=COND(C > REF(C,1),C - REF(C,1), 0);*/
            var dec = IF(((REF(C,1d) > C)), (REF(C,1d) - C), 0d); dec.Name="dec"; /*comment=.dec=COND(REF(C,1) > C,REF(C,1) - C, 0);*/
            // Rolling totals of up moves and down moves over the last 5 bars.
            var sumInc5 = SUM(inc,5d); sumInc5.Name="sumInc5"; /*comment=.sumInc5=SUM(inc, 5);*/
            var sumDec5 = SUM(dec,5d); sumDec5.Name="sumDec5"; /*comment=.sumDec5=SUM(dec, 5);*/
            // B5 = (up - down) / (up + down) * 100, so it is bounded by -100 (all down) and 100
            // (all up). For example, sumInc5 6 and sumDec5 2 give 4 / 8 * 100 = 50. When both sums
            // are 0, meaning no change over the window, the guard yields 0 instead of dividing by
            // zero.
            var B5 = IF((sumInc5 + sumDec5) == 0d,0d,((sumInc5 - sumDec5) / (sumInc5 + sumDec5) * 100d)); B5.Name="B5"; /*comment=.B5=COND(sumInc5 + sumDec5 == 0, 0, (sumInc5 - sumDec5) / (sumInc5 + sumDec5) * 100);*/
            // The same sum-and-ratio pattern repeats for 10 through 50 bars, differing only in
            // window length, so each inc/dec pair must keep the same length as the B it feeds.
            var sumInc10 = SUM(inc,10d); sumInc10.Name="sumInc10"; /*comment=.sumInc10=SUM(inc, 10);*/
            var sumDec10 = SUM(dec,10d); sumDec10.Name="sumDec10"; /*comment=.sumDec10=SUM(dec, 10);*/
            var B10 = IF((sumInc10 + sumDec10) == 0d,0d,((sumInc10 - sumDec10) / (sumInc10 + sumDec10) * 100d)); B10.Name="B10"; /*comment=.B10=COND(sumInc10 + sumDec10 == 0, 0, (sumInc10 - sumDec10) / (sumInc10 + sumDec10) * 100);*/
            var sumInc15 = SUM(inc,15d); sumInc15.Name="sumInc15"; /*comment=.sumInc15=SUM(inc, 15);*/
            var sumDec15 = SUM(dec,15d); sumDec15.Name="sumDec15"; /*comment=.sumDec15=SUM(dec, 15);*/
            var B15 = IF((sumInc15 + sumDec15) == 0d,0d,((sumInc15 - sumDec15) / (sumInc15 + sumDec15) * 100d)); B15.Name="B15"; /*comment=.B15=COND(sumInc15 + sumDec15 == 0, 0, (sumInc15 - sumDec15) / (sumInc15 + sumDec15) * 100);*/
            var sumInc20 = SUM(inc,20d); sumInc20.Name="sumInc20"; /*comment=.sumInc20=SUM(inc, 20);*/
            var sumDec20 = SUM(dec,20d); sumDec20.Name="sumDec20"; /*comment=.sumDec20=SUM(dec, 20);*/
            var B20 = IF((sumInc20 + sumDec20) == 0d,0d,((sumInc20 - sumDec20) / (sumInc20 + sumDec20) * 100d)); B20.Name="B20"; /*comment=.B20=COND(sumInc20 + sumDec20 == 0, 0, (sumInc20 - sumDec20) / (sumInc20 + sumDec20) * 100);*/
            var sumInc25 = SUM(inc,25d); sumInc25.Name="sumInc25"; /*comment=.sumInc25=SUM(inc, 25);*/
            var sumDec25 = SUM(dec,25d); sumDec25.Name="sumDec25"; /*comment=.sumDec25=SUM(dec, 25);*/
            var B25 = IF((sumInc25 + sumDec25) == 0d,0d,((sumInc25 - sumDec25) / (sumInc25 + sumDec25) * 100d)); B25.Name="B25"; /*comment=.B25=COND(sumInc25 + sumDec25 == 0, 0, (sumInc25 - sumDec25) / (sumInc25 + sumDec25) * 100);*/
            var sumInc30 = SUM(inc,30d); sumInc30.Name="sumInc30"; /*comment=.sumInc30=SUM(inc, 30);*/
            var sumDec30 = SUM(dec,30d); sumDec30.Name="sumDec30"; /*comment=.sumDec30=SUM(dec, 30);*/
            var B30 = IF((sumInc30 + sumDec30) == 0d,0d,((sumInc30 - sumDec30) / (sumInc30 + sumDec30) * 100d)); B30.Name="B30"; /*comment=.B30=COND(sumInc30 + sumDec30 == 0, 0, (sumInc30 - sumDec30) / (sumInc30 + sumDec30) * 100);*/
            var sumInc35 = SUM(inc,35d); sumInc35.Name="sumInc35"; /*comment=.sumInc35=SUM(inc, 35);*/
            var sumDec35 = SUM(dec,35d); sumDec35.Name="sumDec35"; /*comment=.sumDec35=SUM(dec, 35);*/
            var B35 = IF((sumInc35 + sumDec35) == 0d,0d,((sumInc35 - sumDec35) / (sumInc35 + sumDec35) * 100d)); B35.Name="B35"; /*comment=.B35=COND(sumInc35 + sumDec35 == 0, 0, (sumInc35 - sumDec35) / (sumInc35 + sumDec35) * 100);*/
            var sumInc40 = SUM(inc,40d); sumInc40.Name="sumInc40"; /*comment=.sumInc40=SUM(inc, 40);*/
            var sumDec40 = SUM(dec,40d); sumDec40.Name="sumDec40"; /*comment=.sumDec40=SUM(dec, 40);*/
            var B40 = IF((sumInc40 + sumDec40) == 0d,0d,((sumInc40 - sumDec40) / (sumInc40 + sumDec40) * 100d)); B40.Name="B40"; /*comment=.B40=COND(sumInc40 + sumDec40 == 0, 0, (sumInc40 - sumDec40) / (sumInc40 + sumDec40) * 100);*/
            var sumInc45 = SUM(inc,45d); sumInc45.Name="sumInc45"; /*comment=.sumInc45=SUM(inc, 45);*/
            var sumDec45 = SUM(dec,45d); sumDec45.Name="sumDec45"; /*comment=.sumDec45=SUM(dec, 45);*/
            var B45 = IF((sumInc45 + sumDec45) == 0d,0d,((sumInc45 - sumDec45) / (sumInc45 + sumDec45) * 100d)); B45.Name="B45"; /*comment=.B45=COND(sumInc45 + sumDec45 == 0, 0, (sumInc45 - sumDec45) / (sumInc45 + sumDec45) * 100);*/
            var sumInc50 = SUM(inc,50d); sumInc50.Name="sumInc50"; /*comment=.sumInc50=SUM(inc, 50);*/
            var sumDec50 = SUM(dec,50d); sumDec50.Name="sumDec50"; /*comment=.sumDec50=SUM(dec, 50);*/
            var B50 = IF((sumInc50 + sumDec50) == 0d,0d,((sumInc50 - sumDec50) / (sumInc50 + sumDec50) * 100d)); B50.Name="B50"; /*comment=.B50=COND(sumInc50 + sumDec50 == 0, 0, (sumInc50 - sumDec50) / (sumInc50 + sumDec50) * 100);*/
            // Each window becomes a 0/1 flag. The >= test makes a balanced window, and a flat one
            // that the guard set to 0, count as non-negative.
            var A5 = IF(((B5) >= 0d),1d,0d); A5.Name="A5"; /*comment=.A5=COND(B5 >= 0, 1, 0);*/
            var A10 = IF(((B10) >= 0d),1d,0d); A10.Name="A10"; /*comment=.A10=COND(B10 >= 0, 1, 0);*/
            var A15 = IF(((B15) >= 0d),1d,0d); A15.Name="A15"; /*comment=.A15=COND(B15 >= 0, 1, 0);*/
            var A20 = IF(((B20) >= 0d),1d,0d); A20.Name="A20"; /*comment=.A20=COND(B20 >= 0, 1, 0);*/
            var A25 = IF(((B25) >= 0d),1d,0d); A25.Name="A25"; /*comment=.A25=COND(B25 >= 0, 1, 0);*/
            var A30 = IF(((B30) >= 0d),1d,0d); A30.Name="A30"; /*comment=.A30=COND(B30 >= 0, 1, 0);*/
            var A35 = IF(((B35) >= 0d),1d,0d); A35.Name="A35"; /*comment=.A35=COND(B35 >= 0, 1, 0);*/
            var A40 = IF(((B40) >= 0d),1d,0d); A40.Name="A40"; /*comment=.A40=COND(B40 >= 0, 1, 0);*/
            var A45 = IF(((B45) >= 0d),1d,0d); A45.Name="A45"; /*comment=.A45=COND(B45 >= 0, 1, 0);*/
            var A50 = IF(((B50) >= 0d),1d,0d); A50.Name="A50"; /*comment=.A50=COND(B50 >= 0, 1, 0);*/
            // Ten flags times 10 gives 0–100 in steps of 10. For example, 7 non-negative windows
            // give 70.
            var Total =((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10d); Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");/*comment=.Total=(A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;*/
            // Three-bar moving average of Total. For example, Totals 70, 60, 90 average to about
            // 73.3.
            var TotalA = MA(Total,3d); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            // Marks the bar where Total moves above TotalA. For example, if Total was 60 under an
            // average of 70 and then jumps to 90 while the average rises to about 73.3, this bar
            // is flagged.
            var Event = CROSSABOVE(Total,TotalA); Event.Name="Event"; Event.SetAttrs("ColorGreen");/*comment=.Event=CROSSABOVE(Total, TotalA);*/

            // Only Event goes into the package. The other series are named and styled here but are
            // not passed on.
            return new FormulaPackage(new []{Event},"");
        }
        /// <summary>
        /// The host sees this formula as "Event" with an empty description.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
