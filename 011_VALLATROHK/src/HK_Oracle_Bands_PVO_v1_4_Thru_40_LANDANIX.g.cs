#nullable disable
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PVO_v1_4_Thru_40_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_PVO_v1_4_Thru_40_LANDANIX(){}

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData PVO5  = (EMA(V, 4)  - EMA(V, 8))  / EMA(V, 4)  * 100;     PVO5.Name  = "PVO5";
            FormulaData PVO10 = (EMA(V, 8)  - EMA(V, 12)) / EMA(V, 8)  * 100;     PVO10.Name = "PVO10";
            FormulaData PVO15 = (EMA(V, 12) - EMA(V, 16)) / EMA(V, 12) * 100;     PVO15.Name = "PVO15";
            FormulaData PVO20 = (EMA(V, 16) - EMA(V, 20)) / EMA(V, 16) * 100;     PVO20.Name = "PVO20";
            FormulaData PVO25 = (EMA(V, 20) - EMA(V, 24)) / EMA(V, 20) * 100;     PVO25.Name = "PVO25";
            FormulaData PVO30 = (EMA(V, 24) - EMA(V, 28)) / EMA(V, 24) * 100;     PVO30.Name = "PVO30";
            FormulaData PVO35 = (EMA(V, 28) - EMA(V, 32)) / EMA(V, 28) * 100;     PVO35.Name = "PVO35";
            FormulaData PVO40 = (EMA(V, 32) - EMA(V, 36)) / EMA(V, 32) * 100;     PVO40.Name = "PVO40";
            FormulaData PVO45 = (EMA(V, 36) - EMA(V, 40)) / EMA(V, 36) * 100;     PVO45.Name = "PVO45";
            FormulaData PVO50 = (EMA(V, 40) - EMA(V, 44)) / EMA(V, 40) * 100;     PVO50.Name = "PVO50";

            FormulaData A5  = IF(PVO5  >= 0, 0, 1);   A5.Name  = "A5";    
            FormulaData A10 = IF(PVO10 >= 0, 0, 1);   A10.Name = "A10";    
            FormulaData A15 = IF(PVO15 >= 0, 0, 1);   A15.Name = "A15";    
            FormulaData A20 = IF(PVO20 >= 0, 0, 1);   A20.Name = "A20";    
            FormulaData A25 = IF(PVO25 >= 0, 0, 1);   A25.Name = "A25";    
            FormulaData A30 = IF(PVO30 >= 0, 0, 1);   A30.Name = "A30";    
            FormulaData A35 = IF(PVO35 >= 0, 0, 1);   A35.Name = "A35";    
            FormulaData A40 = IF(PVO40 >= 0, 0, 1);   A40.Name = "A40";    
            FormulaData A45 = IF(PVO45 >= 0, 0, 1);   A45.Name = "A45";    
            FormulaData A50 = IF(PVO50 >= 0, 0, 1);   A50.Name = "A50";    
                                                                        
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
            FormulaData Event = CROSSABOVE(Total,TotalA); Event.Name = "Event"; Event.SetAttrs("ColorGreen");      
                                                                
            return new FormulaPackage(Event, "");
        }

        public override string LongName => "Event";
        public override string Description => "";

    }
}
