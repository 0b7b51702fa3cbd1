/*
 * Builds one event series from ten percentage oscillators on V, each comparing EMA(V, n) with
 * EMA(V, n + 7) for n = 7, 14 … 70. Each negative oscillator adds 10 to a 0–100 score, and the
 * event marks where that score crosses above its 3-period MA.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PVO_v1_7_Thru_70_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_PVO_v1_7_Thru_70_LANDANIX() : base() {}

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

// The EMA gap is taken relative to the shorter EMA, in percent. The labels do not match the
// periods: PVO5 pairs 7 with 14, and every later pair shifts both periods by 7, up to 70 with 77.
FormulaData pvo5 = (EMA(V, 7) - EMA(V, 14)) / EMA(V, 7) * 100;
pvo5.Name = "PVO5";                
FormulaData pvo10 = (EMA(V, 14) - EMA(V, 21)) / EMA(V, 14) * 100;
pvo10.Name = "PVO10";                

FormulaData pvo15 = (EMA(V, 21) - EMA(V, 28)) / EMA(V, 21) * 100;
pvo15.Name = "PVO15";                

FormulaData pvo20 = (EMA(V, 28) - EMA(V, 35)) / EMA(V, 28) * 100;
pvo20.Name = "PVO20";                

FormulaData pvo25 = (EMA(V, 35) - EMA(V, 42)) / EMA(V, 35) * 100;
pvo25.Name = "PVO25";                

FormulaData pvo30 = (EMA(V, 42) - EMA(V, 49)) / EMA(V, 42) * 100;
pvo30.Name = "PVO30";                

FormulaData pvo35 = (EMA(V, 49) - EMA(V, 56)) / EMA(V, 49) * 100;
pvo35.Name = "PVO35";                

FormulaData pvo40 = (EMA(V, 56) - EMA(V, 63)) / EMA(V, 56) * 100;
pvo40.Name = "PVO40";                

FormulaData pvo45 = (EMA(V, 63) - EMA(V, 70)) / EMA(V, 63) * 100;
pvo45.Name = "PVO45";                

FormulaData pvo50 = (EMA(V, 70) - EMA(V, 77)) / EMA(V, 70) * 100;
pvo50.Name = "PVO50";                
// A flag is 1 only for a strictly negative oscillator; zero or positive gives 0.
FormulaData neg5 = IF(pvo5 >= 0, 0, 1);
neg5.Name = "A5";                
FormulaData neg10 = IF(pvo10 >= 0, 0, 1);
neg10.Name = "A10";                
FormulaData neg15 = IF(pvo15 >= 0, 0, 1);
neg15.Name = "A15";                
FormulaData neg20 = IF(pvo20 >= 0, 0, 1);
neg20.Name = "A20";                
FormulaData neg25 = IF(pvo25 >= 0, 0, 1);
neg25.Name = "A25";                
FormulaData neg30 = IF(pvo30 >= 0, 0, 1);
neg30.Name = "A30";                
FormulaData neg35 = IF(pvo35 >= 0, 0, 1);
neg35.Name = "A35";                
FormulaData neg40 = IF(pvo40 >= 0, 0, 1);
neg40.Name = "A40";                
FormulaData neg45 = IF(pvo45 >= 0, 0, 1);
neg45.Name = "A45";                
FormulaData neg50 = IF(pvo50 >= 0, 0, 1);
neg50.Name = "A50";                
// The sum of the ten flags scaled by 10, so the score is 0 to 100 in steps of 10; four negative
// oscillators give 40.
FormulaData total = (neg5 + neg10 + neg15 + neg20 + neg25 + neg30 + neg35 + neg40 + neg45 + neg50) * 10;
total.Name = "Total";
total.SetAttrs("Width2,ColorBlack");                
FormulaData totalAverage = MA(total, 3);
totalAverage.Name = "TotalA";
totalAverage.SetAttrs("Width2,ColorRed");                
// Fires where the share of negative oscillators rises through its 3-period MA, the reverse
// direction of a below-cross. Only this series is returned.
FormulaData crossEvent = CROSSABOVE(total, totalAverage);
crossEvent.Name = "Event";
crossEvent.SetAttrs("ColorGreen");

            return new FormulaPackage(new [] { crossEvent }, "");
        }

        public override string LongName { get { return @"Event"; } }
        public override string Description { get { return @""; } }
    }
}
