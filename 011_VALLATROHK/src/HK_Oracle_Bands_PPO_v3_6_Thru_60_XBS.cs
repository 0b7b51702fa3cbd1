/*
 * Computes the same ten oscillators, signal lines and 0–100 Total count as its sibling formulas.
 * Here the returned Event comes from CROSSBELOW applied to Total and its own 3-bar moving average,
 * TotalA, rather than to a fixed level. That makes the signal relative to Total's recent values
 * instead of to the midpoint. All series are built in order inside Run from CLOSE, after
 * DataProvider is set.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v3_6_Thru_60_XBS : FormulaBase
    {
        public HK_Oracle_Bands_PPO_v3_6_Thru_60_XBS()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            /*
            Oracle Bands PPO 3.6
            */
            DataProvider=DP;
            // The percent gap is taken against the slower average. Fast/slow pairs run 6/12, 12/18
            // and so on up to 60/66, overlapping by one period each.
            FormulaData PriceOscillator05 = (EMA(CLOSE,  6) - EMA(CLOSE,  12))/ EMA(CLOSE,  12) * 100; PriceOscillator05.Name="PPO5";
            // This signal uses 3 bars. The rest use the fast period minus 6: 6, 12, 18 and so on
            // up to 54 for PPO50.
            FormulaData SignalLine05 = EMA(PriceOscillator05,  3); SignalLine05.Name="M5";
            FormulaData PriceOscillator10 = (EMA(CLOSE,  12) - EMA(CLOSE,  18))/ EMA(CLOSE,  18) * 100;PriceOscillator10.Name="PPO10";
            FormulaData SignalLine10 = EMA(PriceOscillator10,  6);SignalLine10.Name="M10";
            FormulaData PriceOscillator15 = (EMA(CLOSE,  18) - EMA(CLOSE,  24))/ EMA(CLOSE,  24) * 100;PriceOscillator15.Name="PPO15";
            FormulaData SignalLine15 = EMA(PriceOscillator15,  12);SignalLine15.Name="M15";
            FormulaData PriceOscillator20 = (EMA(CLOSE,  24) - EMA(CLOSE,  30))/ EMA(CLOSE,  30) * 100;PriceOscillator20.Name="PPO20";
            FormulaData SignalLine20 = EMA(PriceOscillator20,  18);SignalLine20.Name="M20";
            FormulaData PriceOscillator25 = (EMA(CLOSE,  30) - EMA(CLOSE,  36))/ EMA(CLOSE,  36) * 100;PriceOscillator25.Name="PPO25";
            FormulaData SignalLine25 = EMA(PriceOscillator25,  24);SignalLine25.Name="M25";
            FormulaData PriceOscillator30 = (EMA(CLOSE,  36) - EMA(CLOSE,  42))/ EMA(CLOSE,  42) * 100;PriceOscillator30.Name="PPO30";
            FormulaData SignalLine30 = EMA(PriceOscillator30,  30);SignalLine30.Name="M30";
            FormulaData PriceOscillator35 = (EMA(CLOSE,  42) - EMA(CLOSE,  48))/ EMA(CLOSE,  48) * 100;PriceOscillator35.Name="PPO35";
            FormulaData SignalLine35 = EMA(PriceOscillator35,  36);SignalLine35.Name="M35";
            FormulaData PriceOscillator40 = (EMA(CLOSE,  48) - EMA(CLOSE,  54))/ EMA(CLOSE,  54) * 100;PriceOscillator40.Name="PPO40";
            FormulaData SignalLine40 = EMA(PriceOscillator40,  42);SignalLine40.Name="M40";
            FormulaData PriceOscillator45 = (EMA(CLOSE,  54) - EMA(CLOSE,  60))/ EMA(CLOSE,  60) * 100;PriceOscillator45.Name="PPO45";
            FormulaData SignalLine45 = EMA(PriceOscillator45,  48);SignalLine45.Name="M45";
            FormulaData PriceOscillator50 = (EMA(CLOSE,  60) - EMA(CLOSE,  66))/ EMA(CLOSE,  66) * 100;PriceOscillator50.Name="PPO50";
            FormulaData SignalLine50 = EMA(PriceOscillator50,  54);SignalLine50.Name="M50";
 
// Beginning Bullish cross test of PPO versus MA of PPO
FormulaData A5 = IF (PriceOscillator05>=SignalLine05, (FormulaData)1 ,(FormulaData)0) ; A5.Name="A5";
FormulaData A10 = IF (PriceOscillator10>=SignalLine10, (FormulaData)1 ,(FormulaData)0) ; A10.Name="A10";
FormulaData A15 = IF (PriceOscillator15>=SignalLine15, (FormulaData)1 ,(FormulaData)0) ; A15.Name="A15";
FormulaData A20 = IF (PriceOscillator20>=SignalLine20, (FormulaData)1 ,(FormulaData)0) ; A20.Name="A20";
FormulaData A25 = IF (PriceOscillator25>=SignalLine25, (FormulaData)1 ,(FormulaData)0) ; A25.Name="A25";
FormulaData A30 = IF (PriceOscillator30>=SignalLine30, (FormulaData)1 ,(FormulaData)0) ; A30.Name="A30";
FormulaData A35 = IF (PriceOscillator35>=SignalLine35, (FormulaData)1 ,(FormulaData)0) ; A35.Name="A35";
FormulaData A40 = IF (PriceOscillator40>=SignalLine40, (FormulaData)1 ,(FormulaData)0) ; A40.Name="A40";
FormulaData A45 = IF (PriceOscillator45>=SignalLine45, (FormulaData)1 ,(FormulaData)0) ; A45.Name="A45";
FormulaData A50 = IF (PriceOscillator50>=SignalLine50, (FormulaData)1 ,(FormulaData)0) ; A50.Name="A50";
// The ten 0/1 flags summed and multiplied by 10 keep Total within 0–100 in steps of 10; none set
// gives 0 and all ten give 100.
FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
// TotalA averages the last three Totals: values of 80, 70 and 40 give (80+70+40)/3 ≈ 63.3, so a
// Total of 40 sits below its average on that bar.
FormulaData TotalA = MA(Total,3) ; TotalA.SetAttrs("Width2,ColorRed");TotalA.Name="TotalA";
// End Bullish Cross Test
// Generate Signals
FormulaData Event = CROSSBELOW (Total,TotalA ); Event.Name="Event";Event.SetAttrs("ColorRed");
            // The second FormulaPackage argument is an empty string. Event, styled red, is the
            // only series in the package, and the intermediate series are reached only through it.
            return new FormulaPackage(Event, "");
        }

        /// <summary>
        /// LongName returns the same text as the returned series' Name, and Description is empty.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
