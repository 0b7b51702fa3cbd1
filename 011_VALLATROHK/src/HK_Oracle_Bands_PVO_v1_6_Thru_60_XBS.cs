/*
 * Builds one event series from a ladder of ten percentage oscillators on V, each comparing EMA(V,
 * n) with EMA(V, n + 6) for n = 6, 12 … 60. Each oscillator becomes a flag that is 1 when
 * negative, the flags are summed into a 0–100 score, and the event marks where that score crosses
 * below its 3-period MA.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PVO_v1_6_Thru_60_XBS : FormulaBase
    {
        public HK_Oracle_Bands_PVO_v1_6_Thru_60_XBS() : base() {}

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

// The gap between the two EMAs is divided by the shorter EMA and scaled to percent, so it is
// positive while EMA(V, 6) is above EMA(V, 12). The labels do not follow the periods: PVO5 uses 6
// and 12, and each later pair shifts both periods by 6.
FormulaData pvo5 = (EMA(V, 6) - EMA(V, 12)) / EMA(V, 6) * 100;
pvo5.Name = "PVO5";                
FormulaData pvo10 = (EMA(V, 12) - EMA(V, 18)) / EMA(V, 12) * 100;
pvo10.Name = "PVO10";                

FormulaData pvo15 = (EMA(V, 18) - EMA(V, 24)) / EMA(V, 18) * 100;
pvo15.Name = "PVO15";                

FormulaData pvo20 = (EMA(V, 24) - EMA(V, 30)) / EMA(V, 24) * 100;
pvo20.Name = "PVO20";                

FormulaData pvo25 = (EMA(V, 30) - EMA(V, 36)) / EMA(V, 30) * 100;
pvo25.Name = "PVO25";                

FormulaData pvo30 = (EMA(V, 36) - EMA(V, 42)) / EMA(V, 36) * 100;
pvo30.Name = "PVO30";                

FormulaData pvo35 = (EMA(V, 42) - EMA(V, 48)) / EMA(V, 42) * 100;
pvo35.Name = "PVO35";                

FormulaData pvo40 = (EMA(V, 48) - EMA(V, 54)) / EMA(V, 48) * 100;
pvo40.Name = "PVO40";                

FormulaData pvo45 = (EMA(V, 54) - EMA(V, 60)) / EMA(V, 54) * 100;
pvo45.Name = "PVO45";                

FormulaData pvo50 = (EMA(V, 60) - EMA(V, 66)) / EMA(V, 60) * 100;
pvo50.Name = "PVO50";                
// A flag is 1 only when its oscillator is below zero; a reading of exactly zero counts as 0.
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
// The number of negative oscillators times 10, so the score runs from 0 to 100 in steps of 10;
// three negative flags give 30.
FormulaData total = (neg5 + neg10 + neg15 + neg20 + neg25 + neg30 + neg35 + neg40 + neg45 + neg50) * 10;
total.Name = "Total";
total.SetAttrs("Width2,ColorBlack");                
FormulaData totalAverage = MA(total, 3);
totalAverage.Name = "TotalA";
totalAverage.SetAttrs("Width2,ColorRed");                
// Fires where fewer oscillators are negative than the score's 3-period MA. This series alone goes
// into the returned package.
FormulaData crossEvent = CROSSBELOW(total, totalAverage);
crossEvent.Name = "Event";
crossEvent.SetAttrs("ColorRed");

            return new FormulaPackage(new [] { crossEvent }, "");
        }

        public override string LongName { get { return @"Event"; } }
        public override string Description { get { return @""; } }
    }
}
