/*
 * Three chart formulas each turn closing prices into a 0 to 100 breadth score and return only a
 * crossing signal from it. Each compares the close with ten moving averages whose lengths are 1 to
 * 10 times a base period. Each average becomes a 0/1 flag, and Total is ten times the number of
 * flags that are set. The classes differ only in base period (7 or 8) and in the crossing test
 * that produces Event. Run assigns DataProvider before any CLOSE or MA call.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    /// <summary>
    /// Uses base period 7, so the averages run from 7 to 70 bars.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Bias_7_Thru_70_XBS : FormulaBase
    {
        
        /// <summary>
        /// Builds the whole series chain in a fixed order: bias, then flag, then Total, then
        /// TotalA, then Event. Each step consumes the step before it.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
           DataProvider = DP;
            // Bias is the percent gap between the close and its average. For example, a close of
            // 105 against a 7-bar average of 100 gives (105 - 100) / 100 * 100 = 5. The numeric
            // suffixes 5 to 50 are labels only; the actual lengths here are 7, 14, …, 70.
            FormulaData BIAS5 = ((CLOSE - MA(CLOSE, 7))/MA(CLOSE, 7))*100; BIAS5.Name = "BIAS5";
FormulaData BIAS10 = ((CLOSE - MA(CLOSE, 14))/MA(CLOSE, 14))*100; BIAS10.Name = "BIAS10";
FormulaData BIAS15 = ((CLOSE - MA(CLOSE, 21))/MA(CLOSE, 21))*100; BIAS15.Name = "BIAS15";
FormulaData BIAS20 = ((CLOSE - MA(CLOSE, 28))/MA(CLOSE, 28))*100; BIAS20.Name = "BIAS20";
FormulaData BIAS25 = ((CLOSE - MA(CLOSE, 35))/MA(CLOSE, 35))*100; BIAS25.Name = "BIAS25";
FormulaData BIAS30 = ((CLOSE - MA(CLOSE, 42))/MA(CLOSE, 42))*100; BIAS30.Name = "BIAS30";
FormulaData BIAS35 = ((CLOSE - MA(CLOSE, 49))/MA(CLOSE, 49))*100; BIAS35.Name = "BIAS35";
FormulaData BIAS40 = ((CLOSE - MA(CLOSE, 56))/MA(CLOSE, 56))*100; BIAS40.Name = "BIAS40";
FormulaData BIAS45 = ((CLOSE - MA(CLOSE, 63))/MA(CLOSE, 63))*100; BIAS45.Name = "BIAS45";
FormulaData BIAS50 = ((CLOSE - MA(CLOSE, 70))/MA(CLOSE, 70))*100; BIAS50.Name = "BIAS50";
// A flag is 1 when the close is at or above that average, an exact tie included, and 0 otherwise.
FormulaData A5 = IF(BIAS5 >= 0, 1, 0); A5.Name = "A5";
FormulaData A10 = IF(BIAS10 >= 0, 1, 0); A10.Name = "A10";
FormulaData A15 = IF(BIAS15 >= 0, 1, 0); A15.Name = "A15";
FormulaData A20 = IF(BIAS20 >= 0, 1, 0); A20.Name = "A20";
FormulaData A25 = IF(BIAS25 >= 0, 1, 0); A25.Name = "A25";
FormulaData A30 = IF(BIAS30 >= 0, 1, 0); A30.Name = "A30";
FormulaData A35 = IF(BIAS35 >= 0, 1, 0); A35.Name = "A35";
FormulaData A40 = IF(BIAS40 >= 0, 1, 0); A40.Name = "A40";
FormulaData A45 = IF(BIAS45 >= 0, 1, 0); A45.Name = "A45";
FormulaData A50 = IF(BIAS50 >= 0, 1, 0); A50.Name = "A50";
// Total always moves in steps of 10 between 0 and 100. For example, seven set flags give 70 and
// none give 0.
FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10; Total.Name = "Total";
Total.SetAttrs("width2,ColorBlack");
// TotalA smooths Total over three bars, so it trails quick changes in Total.
FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
TotalA.SetAttrs("Width2,ColorRed");
// Only Event is packaged and returned, so Total and TotalA drive the signal but are not plotted by
// this formula. This class fires when Total drops under its three-bar average, while the 8-thru-80
// LANDANIX class below fires on the upward cross.
FormulaData Event = CROSSBELOW(Total, TotalA); Event.Name = "Event";
Event.SetAttrs("ColorRed");return new FormulaPackage(new FormulaData[] {Event}, "");
        }
        
        /// <summary>
        /// All three classes report the same LongName, "Event", and an empty Description. The class
        /// name is therefore what tells them apart.
        /// </summary>
        public override string LongName
        {
            get {return "Event";}
        }
        
        public override string Description
        {
            get {return "";}
        }
    }

    /// <summary>
    /// Uses base period 8, giving averages of 8 to 80 bars. It triggers on a fixed level rather
    /// than on the smoothed line.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Bias_8_Thru_80_XA50 : FormulaBase
    {
        
        public override FormulaPackage Run(IDataProvider DP)
        {
           DataProvider = DP;
            // The longest average here spans 80 bars, one more period's worth than in the 7-based
            // class.
            FormulaData BIAS5 = ((CLOSE - MA(CLOSE, 8))/MA(CLOSE, 8))*100; BIAS5.Name = "BIAS5";
FormulaData BIAS10 = ((CLOSE - MA(CLOSE, 16))/MA(CLOSE, 16))*100; BIAS10.Name = "BIAS10";
FormulaData BIAS15 = ((CLOSE - MA(CLOSE, 24))/MA(CLOSE, 24))*100; BIAS15.Name = "BIAS15";
FormulaData BIAS20 = ((CLOSE - MA(CLOSE, 32))/MA(CLOSE, 32))*100; BIAS20.Name = "BIAS20";
FormulaData BIAS25 = ((CLOSE - MA(CLOSE, 40))/MA(CLOSE, 40))*100; BIAS25.Name = "BIAS25";
FormulaData BIAS30 = ((CLOSE - MA(CLOSE, 48))/MA(CLOSE, 48))*100; BIAS30.Name = "BIAS30";
FormulaData BIAS35 = ((CLOSE - MA(CLOSE, 56))/MA(CLOSE, 56))*100; BIAS35.Name = "BIAS35";
FormulaData BIAS40 = ((CLOSE - MA(CLOSE, 64))/MA(CLOSE, 64))*100; BIAS40.Name = "BIAS40";
FormulaData BIAS45 = ((CLOSE - MA(CLOSE, 72))/MA(CLOSE, 72))*100; BIAS45.Name = "BIAS45";
FormulaData BIAS50 = ((CLOSE - MA(CLOSE, 80))/MA(CLOSE, 80))*100; BIAS50.Name = "BIAS50";
FormulaData A5 = IF(BIAS5 >= 0, 1, 0); A5.Name = "A5";
FormulaData A10 = IF(BIAS10 >= 0, 1, 0); A10.Name = "A10";
FormulaData A15 = IF(BIAS15 >= 0, 1, 0); A15.Name = "A15";
FormulaData A20 = IF(BIAS20 >= 0, 1, 0); A20.Name = "A20";
FormulaData A25 = IF(BIAS25 >= 0, 1, 0); A25.Name = "A25";
FormulaData A30 = IF(BIAS30 >= 0, 1, 0); A30.Name = "A30";
FormulaData A35 = IF(BIAS35 >= 0, 1, 0); A35.Name = "A35";
FormulaData A40 = IF(BIAS40 >= 0, 1, 0); A40.Name = "A40";
FormulaData A45 = IF(BIAS45 >= 0, 1, 0); A45.Name = "A45";
FormulaData A50 = IF(BIAS50 >= 0, 1, 0); A50.Name = "A50";
FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10; Total.Name = "Total";
Total.SetAttrs("width2,ColorBlack");
// TotalA is still built and styled here, but Event below does not read it.
FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
TotalA.SetAttrs("Width2,ColorRed");
// The trigger level 50 equals five set flags out of ten, that is, half of the averages.
FormulaData Event = CROSSABOVE(Total, 50); Event.Name = "Event";
Event.SetAttrs("ColorGreen");return new FormulaPackage(new FormulaData[] {Event}, "");
        }
        
        public override string LongName
        {
            get {return "Event";}
        }
        
        public override string Description
        {
            get {return "";}
        }
    }

    /// <summary>
    /// Takes the same 8 to 80 bar inputs as the class above. Its trigger is the upward cross of
    /// Total over TotalA, the opposite direction from the 7-based class.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Bias_8_Thru_80_LANDANIX : FormulaBase
    {
        
        public override FormulaPackage Run(IDataProvider DP)
        {
           DataProvider = DP;
            FormulaData BIAS5 = ((CLOSE - MA(CLOSE, 8))/MA(CLOSE, 8))*100; BIAS5.Name = "BIAS5";
FormulaData BIAS10 = ((CLOSE - MA(CLOSE, 16))/MA(CLOSE, 16))*100; BIAS10.Name = "BIAS10";
FormulaData BIAS15 = ((CLOSE - MA(CLOSE, 24))/MA(CLOSE, 24))*100; BIAS15.Name = "BIAS15";
FormulaData BIAS20 = ((CLOSE - MA(CLOSE, 32))/MA(CLOSE, 32))*100; BIAS20.Name = "BIAS20";
FormulaData BIAS25 = ((CLOSE - MA(CLOSE, 40))/MA(CLOSE, 40))*100; BIAS25.Name = "BIAS25";
FormulaData BIAS30 = ((CLOSE - MA(CLOSE, 48))/MA(CLOSE, 48))*100; BIAS30.Name = "BIAS30";
FormulaData BIAS35 = ((CLOSE - MA(CLOSE, 56))/MA(CLOSE, 56))*100; BIAS35.Name = "BIAS35";
FormulaData BIAS40 = ((CLOSE - MA(CLOSE, 64))/MA(CLOSE, 64))*100; BIAS40.Name = "BIAS40";
FormulaData BIAS45 = ((CLOSE - MA(CLOSE, 72))/MA(CLOSE, 72))*100; BIAS45.Name = "BIAS45";
FormulaData BIAS50 = ((CLOSE - MA(CLOSE, 80))/MA(CLOSE, 80))*100; BIAS50.Name = "BIAS50";
FormulaData A5 = IF(BIAS5 >= 0, 1, 0); A5.Name = "A5";
FormulaData A10 = IF(BIAS10 >= 0, 1, 0); A10.Name = "A10";
FormulaData A15 = IF(BIAS15 >= 0, 1, 0); A15.Name = "A15";
FormulaData A20 = IF(BIAS20 >= 0, 1, 0); A20.Name = "A20";
FormulaData A25 = IF(BIAS25 >= 0, 1, 0); A25.Name = "A25";
FormulaData A30 = IF(BIAS30 >= 0, 1, 0); A30.Name = "A30";
FormulaData A35 = IF(BIAS35 >= 0, 1, 0); A35.Name = "A35";
FormulaData A40 = IF(BIAS40 >= 0, 1, 0); A40.Name = "A40";
FormulaData A45 = IF(BIAS45 >= 0, 1, 0); A45.Name = "A45";
FormulaData A50 = IF(BIAS50 >= 0, 1, 0); A50.Name = "A50";
FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10; Total.Name = "Total";
Total.SetAttrs("width2,ColorBlack");
FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
TotalA.SetAttrs("Width2,ColorRed");
// Fires when Total moves from at or below its three-bar average to above it. Because TotalA lags,
// this tends to happen as more flags become set.
FormulaData Event = CROSSABOVE(Total, TotalA); Event.Name = "Event";
Event.SetAttrs("ColorGreen");return new FormulaPackage(new FormulaData[] {Event}, "");
        }
        
        public override string LongName
        {
            get {return "Event";}
        }
        
        public override string Description
        {
            get {return "";}
        }
    }
}
