/*
 * Counts, on each bar, how many of ten percentage price oscillators sit at or above their signal
 * lines, and returns the series CROSSABOVE gives for that count against 50. Unlike the 6-step
 * formulas, periods here step by 7, reaching a slow average of 77 bars. Total is the count times
 * 10 and TotalA its 3-bar average, though only Event goes into the returned package. Every series
 * is built in sequence from CLOSE inside Run once DataProvider is set.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using System;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v3_7_Thru_70_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_PPO_v3_7_Thru_70_XA50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            /*
            Oracle Bands PPO
            Version 3.7, Thru 70
            */
            DataProvider=DP;
            // Fast/slow pairs are 7/14, 14/21 and so on up to 70/77. Each oscillator is the
            // fast-minus-slow gap as a percent of the slow EMA: with 99 and 100 that gives −1.
            FormulaData PriceOscillator05 = (EMA(CLOSE,  7) - EMA(CLOSE,  14))/ EMA(CLOSE,  14) * 100; PriceOscillator05.Name="PPO5";
            // Only this first signal line uses 3 bars. The others use the fast period minus 7, for
            // example 14 − 7 = 7 for PPO10 and 70 − 7 = 63 for PPO50.
            FormulaData SignalLine05 = EMA(PriceOscillator05,  3); SignalLine05.Name="M5";
            FormulaData PriceOscillator10 = (EMA(CLOSE,  14) - EMA(CLOSE,  21))/ EMA(CLOSE,  21) * 100;PriceOscillator10.Name="PPO10";
            FormulaData SignalLine10 = EMA(PriceOscillator10,  7);SignalLine10.Name="M10";
            FormulaData PriceOscillator15 = (EMA(CLOSE,  21) - EMA(CLOSE,  28))/ EMA(CLOSE,  28) * 100;PriceOscillator15.Name="PPO15";
            FormulaData SignalLine15 = EMA(PriceOscillator15,  14);SignalLine15.Name="M15";
            FormulaData PriceOscillator20 = (EMA(CLOSE,  28) - EMA(CLOSE,  35))/ EMA(CLOSE,  35) * 100;PriceOscillator20.Name="PPO20";
            FormulaData SignalLine20 = EMA(PriceOscillator20,  21);SignalLine20.Name="M20";
            FormulaData PriceOscillator25 = (EMA(CLOSE,  35) - EMA(CLOSE,  42))/ EMA(CLOSE,  42) * 100;PriceOscillator25.Name="PPO25";
            FormulaData SignalLine25 = EMA(PriceOscillator25,  28);SignalLine25.Name="M25";
            FormulaData PriceOscillator30 = (EMA(CLOSE,  42) - EMA(CLOSE,  49))/ EMA(CLOSE,  49) * 100;PriceOscillator30.Name="PPO30";
            FormulaData SignalLine30 = EMA(PriceOscillator30,  35);SignalLine30.Name="M30";
            FormulaData PriceOscillator35 = (EMA(CLOSE,  49) - EMA(CLOSE,  56))/ EMA(CLOSE,  56) * 100;PriceOscillator35.Name="PPO35";
            FormulaData SignalLine35 = EMA(PriceOscillator35,  42);SignalLine35.Name="M35";
            FormulaData PriceOscillator40 = (EMA(CLOSE,  56) - EMA(CLOSE,  63))/ EMA(CLOSE,  63) * 100;PriceOscillator40.Name="PPO40";
            FormulaData SignalLine40 = EMA(PriceOscillator40,  49);SignalLine40.Name="M40";
            FormulaData PriceOscillator45 = (EMA(CLOSE,  63) - EMA(CLOSE,  70))/ EMA(CLOSE,  70) * 100;PriceOscillator45.Name="PPO45";
            FormulaData SignalLine45 = EMA(PriceOscillator45,  56);SignalLine45.Name="M45";
            FormulaData PriceOscillator50 = (EMA(CLOSE,  70) - EMA(CLOSE,  77))/ EMA(CLOSE,  77) * 100;PriceOscillator50.Name="PPO50";
            FormulaData SignalLine50 = EMA(PriceOscillator50,  63);SignalLine50.Name="M50";
 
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
// Total counts raised flags in tens from 0 to 100: four flags give 40, six give 60.
FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
FormulaData TotalA = MA(Total,3) ; TotalA.SetAttrs("Width2,ColorRed");TotalA.Name="TotalA";
// End Bullish Cross Test
// Generate Signals
FormulaData Event = CROSSABOVE (Total,(FormulaData)50 ); Event.Name="Event";Event.SetAttrs("ColorGreen");
            return new FormulaPackage(Event, "");
        }

        /// <summary>
        /// These overrides return constants: LongName matches Event's Name, and Description is an
        /// empty string.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
