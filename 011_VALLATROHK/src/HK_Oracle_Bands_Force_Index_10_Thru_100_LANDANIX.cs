using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_Force_Index_10_Thru_100_LANDANIX : FormulaBase {
        public HK_Oracle_Bands_Force_Index_10_Thru_100_LANDANIX() 
            : base() {
        } // Line 3

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP;                

            // Line 5 - THROUGH 6 -
            // {FORCE INDEX}; {"EMAX", FORCE INDEX  10 AND 100, EMA}
            // RAW  :=  V  *  (C  -  Ref( C, 1 ));
            FormulaData RAW = V * (C - REF(C, 1));
            RAW.Name = "RAW";

            // Line 7 - THROUGH 16 -
            // A5  :=  IF( EMA( RAW, 10 ) >= 0, 1, 0 );  b
            FormulaData A5 = IF(EMA(RAW, 10) >= 0, 1, 0);
            A5.Name = "A5";

            // Line 17 - THROUGH 26 -  A10    :=   IF( EMA( RAW, 20 ) >= 0, 1, 0 );   c
            FormulaData A10 = IF(EMA(RAW, 20) >= 0, 1, 0);
            A10.Name = "A10";

            // Line 27 - THROUGH 36 -   A15    :=   IF( EMA( RAW, 30 ) >= 0, 1, 0 );   d
            FormulaData A15 = IF(EMA(RAW, 30) >= 0, 1, 0);
            A15.Name = "A15";

            // Line 37 - THROUGH 46 -   A20    :=   IF( EMA( RAW, 40 ) >= 0, 1, 0 );   e
            FormulaData A20 = IF(EMA(RAW, 40) >= 0, 1, 0);
            A20.Name = "A20";

            // Line 47 - THROUGH 56 -   A25    :=   IF( EMA( RAW, 50 ) >= 0, 1, 0 );   f
            FormulaData A25 = IF(EMA(RAW, 50) >= 0, 1, 0);
            A25.Name = "A25";

            // Line 57 - THROUGH 66 -   A30    :=   IF( EMA( RAW, 60 ) >= 0, 1, 0 );   g
            FormulaData A30 = IF(EMA(RAW, 60) >= 0, 1, 0);
            A30.Name = "A30";

            // Line 67 - THROUGH 76 -   A35    :=   IF( EMA( RAW, 70 ) >= 0, 1, 0 );   h
            FormulaData A35 = IF(EMA(RAW, 70) >= 0, 1, 0);
            A35.Name = "A35";

            // Line 77 - THROUGH 86 -   A40    :=   IF( EMA( RAW, 80 ) >= 0, 1, 0 );   i
            FormulaData A40 = IF(EMA(RAW, 80) >= 0, 1, 0);
            A40.Name = "A40";

            // Line 87 - THROUGH 96 -   A45    :=   IF( EMA( RAW, 90 ) >= 0, 1, 0 );   j
            FormulaData A45 = IF(EMA(RAW, 90) >= 0, 1, 0);
            A45.Name = "A45";

            // Line 97 - THROUGH 106 -   A50    :=   IF( EMA( RAW, 100 ) >= 0, 1, 0 ); k
            FormulaData A50 = IF(EMA(RAW, 100) >= 0, 1, 0);
            A50.Name = "A50";

            // Line 107 - THROUGH 115 -   Total15 :=   ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) * 10;
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // Line 115 - THROUGH 115 -   Total15A :=   MA(Total15,3);
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Line 116 - THROUGH 116 -   Buy      :=   CROSS (Total15,Total15A);
            FormulaData Event = CROSSABOVE(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("width2,ColorGreen");

            // Only Event is output. The ColorGreen style belongs to the rising signal.
            return new FormulaPackage(new FormulaData[] { Event });                            
        }

        public override string LongName {
            get {
                return "Event";
            }
        }

        public override string Description {
            get {
                return "";
            }
        }
    }
}
