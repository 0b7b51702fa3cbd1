using JalveVel.Edge;
using JalveVel.Edge.Scripting;

using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// let D = High - Low
    ///
    ///let AD = if D = 0 then 0 else (Close - Low - (High - Close))/D*VOL
    ///
    ///let MV5 = summation(VOL , 5 )
    ///let MV10 = summation(VOL , 10 )
    ///let MV15 = summation(VOL , 15 )
    ///let MV20 = summation(VOL , 20 )
    ///let MV25 = summation(VOL , 25 )
    ///let MV30 = summation(VOL , 30 )
    ///let MV35 = summation(VOL , 35 )
    ///let MV40 = summation(VOL , 40 )
    ///let MV45 = summation(VOL , 45 )
    ///let MV50 = summation(VOL , 50 )
    ///
    ///let A5 = if MV5 = 0 then 0 else summation(AD , 5 ) / MV5 >= 0 then 1 else 0
    ///let A10 = if MV10 = 0 then 0 else summation(AD , 10 ) / MV10 >= 0 then 1 else 0
    ///let A15 = if MV15 = 0 then 0 else summation(AD , 15 ) / MV15 >= 0 then 1 else 0
    ///let A20 = if MV20 = 0 then 0 else summation(AD , 20 ) / MV20 >= 0 then 1 else 0
    ///let A25 = if MV25 = 0 then 0 else summation(AD , 25 ) / MV25 >= 0 then 1 else 0
    ///let A30 = if MV30 = 0 then 0 else summation(AD , 30 ) / MV30 >= 0 then 1 else 0
    ///let A35 = if MV35 = 0 then 0 else summation(AD , 35 ) / MV35 >= 0 then 1 else 0
    ///let A40 = if MV40 = 0 then 0 else summation(AD , 40 ) / MV40 >= 0 then 1 else 0
    ///let A45 = if MV45 = 0 then 0 else summation(AD , 45 ) / MV45 >= 0 then 1 else 0
    ///let A50 = if MV50 = 0 then 0 else summation(AD , 50 ) / MV50 >= 0 then 1 else 0
    ///
    ///let Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10
    ///let TotalA = MA(Total,3) :Width2;Red
    ///
    ///let Event = CrossBelow(Total,TotalA) :Red
    ///
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Chaikin_Money_Flow_5_Thru_50_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Chaikin_Money_Flow_5_Thru_50_XBS()
        {
        }

        /// <summary>
        /// Builds the whole series graph on each call and returns only Event.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // assign the dataprovider to the base level, so all sub functions can use it
            this.DataProvider = DP;

            // ## Formula ##

            FormulaData D = HIGH - LOW; D.Name = "D";
            // Close position within the bar's range, scaled by volume, from -VOL to +VOL. The D ==
            // 0 guard avoids dividing by zero on flat bars. Example: High 10, Low 8, Close 9.5,
            // VOL 1000 gives (1.5 - 0.5) / 2 * 1000 = 500.
            FormulaData AD = IF(D == 0, 0, ((CLOSE - LOW - (HIGH - CLOSE)) / D * VOL)); AD.Name = "AD";

            // These are moving averages, not sums. The A lines divide an MA of AD by an MA of VOL
            // over the same window, so only the sign of the ratio matters there.
            FormulaData MV5 = MA(VOL, 5);           MV5.Name = "MV5";
            FormulaData MV10 = MA(VOL, 10);         MV10.Name = "MV10";
            FormulaData MV15 = MA(VOL, 15);         MV15.Name = "MV15";
            FormulaData MV20 = MA(VOL, 20);         MV20.Name = "MV20";
            FormulaData MV25 = MA(VOL, 25);         MV25.Name = "MV25";
            FormulaData MV30 = MA(VOL, 30);         MV30.Name = "MV30";
            FormulaData MV35 = MA(VOL, 35);         MV35.Name = "MV35";
            FormulaData MV40 = MA(VOL, 40);         MV40.Name = "MV40";
            FormulaData MV45 = MA(VOL, 45);         MV45.Name = "MV45";
            FormulaData MV50 = MA(VOL, 50);         MV50.Name = "MV50";

            // Each window scores 1 when its volume-weighted flow is zero or above, else 0. A
            // zero-volume window yields 0, which still passes >= 0 and scores 1.
            FormulaData A5 = IF((IF(MV5 == 0, 0, MA(AD, 5) / MV5) >= 0), 1, 0); A5.Name = "A5";
            FormulaData A10 = IF((IF(MV10 == 0, 0, MA(AD, 10) / MV10) >= 0), 1, 0); A10.Name = "A10";
            FormulaData A15 = IF((IF(MV15 == 0, 0, MA(AD, 15) / MV15) >= 0), 1, 0); A15.Name = "A15";
            FormulaData A20 = IF((IF(MV20 == 0, 0, MA(AD, 20) / MV20) >= 0), 1, 0); A20.Name = "A20";
            FormulaData A25 = IF((IF(MV25 == 0, 0, MA(AD, 25) / MV25) >= 0), 1, 0); A25.Name = "A25";
            FormulaData A30 = IF((IF(MV30 == 0, 0, MA(AD, 30) / MV30) >= 0), 1, 0); A30.Name = "A30";
            FormulaData A35 = IF((IF(MV35 == 0, 0, MA(AD, 35) / MV35) >= 0), 1, 0); A35.Name = "A35";
            FormulaData A40 = IF((IF(MV40 == 0, 0, MA(AD, 40) / MV40) >= 0), 1, 0); A40.Name = "A40";
            FormulaData A45 = IF((IF(MV45 == 0, 0, MA(AD, 45) / MV45) >= 0), 1, 0); A45.Name = "A45";
            FormulaData A50 = IF((IF(MV50 == 0, 0, MA(AD, 50) / MV50) >= 0), 1, 0); A50.Name = "A50";

            // A count of non-negative windows times 10, so it always lies between 0 and 100 in
            // steps of 10. Example: eight windows scoring 1 gives 80.
            FormulaData Total = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10); Total.Name = "Total";
            Total.SetAttrs("width2,ColorBlack");
            // A 3-bar smoothing of Total. Example: 80, 70, 60 gives 70.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Fires on the bar where Total moves from at or above TotalA to below it. This mirrors
            // the cross-above signal.
            FormulaData Event = CROSSBELOW(Total, TotalA); Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            // Only Event is returned, so the other series' style attributes have no effect on
            // output.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        public override string LongName => "Event";
        public override string Description => "";
    }
}
