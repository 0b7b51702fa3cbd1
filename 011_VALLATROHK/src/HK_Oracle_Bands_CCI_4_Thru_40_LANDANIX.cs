/*
 * Flags bars where the share of ten CCI-style readings on the typical price that sit at or above
 * zero crosses up through its own three-bar average. Run builds each series in turn from HIGH, LOW
 * and CLOSE, and each series depends on the one before it. Only the crossing series is returned.
 */
using System;
using System.ComponentModel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// This class implements the HK_Oracle_Bands_CCI_4_Thru_40_LANDANIX formula.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_CCI_4_Thru_40_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_CCI_4_Thru_40_LANDANIX()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is built, because every later step starts from HIGH, LOW and
            // CLOSE.
            DataProvider = DP;

  
FormulaData TYP = (HIGH + LOW + CLOSE) / 3; TYP.Name = "TYP";
// Each A series is 1 where the CCI over its period is non-negative and 0 otherwise. When the mean
// deviation is positive, dividing by 0.015 times it keeps the sign, so the test reduces to TYP at
// or above its moving average. Periods run from 4 to 40 in steps of 4.
FormulaData A5 = IF(((((TYP - MA(TYP,4)) / (0.015 * (AVEDEV(TYP,4)))) >= 0)),1,0); A5.Name = "A5";
FormulaData A10 = IF(((((TYP - MA(TYP,8)) / (0.015 * (AVEDEV(TYP,8)))) >= 0)),1,0); A10.Name = "A10";
FormulaData A15 = IF(((((TYP - MA(TYP,12)) / (0.015 * (AVEDEV(TYP,12)))) >= 0)),1,0); A15.Name = "A15";
FormulaData A20 = IF(((((TYP - MA(TYP,16)) / (0.015 * (AVEDEV(TYP,16)))) >= 0)),1,0); A20.Name = "A20";
FormulaData A25 = IF(((((TYP - MA(TYP,20)) / (0.015 * (AVEDEV(TYP,20)))) >= 0)),1,0); A25.Name = "A25";
FormulaData A30 = IF(((((TYP - MA(TYP,24)) / (0.015 * (AVEDEV(TYP,24)))) >= 0)),1,0); A30.Name = "A30";
FormulaData A35 = IF(((((TYP - MA(TYP,28)) / (0.015 * (AVEDEV(TYP,28)))) >= 0)),1,0); A35.Name = "A35";
FormulaData A40 = IF(((((TYP - MA(TYP,32)) / (0.015 * (AVEDEV(TYP,32)))) >= 0)),1,0); A40.Name = "A40";
FormulaData A45 = IF(((((TYP - MA(TYP,36)) / (0.015 * (AVEDEV(TYP,36)))) >= 0)),1,0); A45.Name = "A45";
FormulaData A50 = IF(((((TYP - MA(TYP,40)) / (0.015 * (AVEDEV(TYP,40)))) >= 0)),1,0); A50.Name = "A50";
// Ten 0/1 flags times 10 put TOTAL between 0 and 100 in steps of 10; for example, seven
// non-negative periods give 70.
FormulaData TOTAL = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; TOTAL.Name = "Total";
TOTAL.SetAttrs("Width2,ColorBlack");
// Three-bar average of TOTAL; bars of 60, 70 and 80 give 70.
FormulaData TOTALA = MA(TOTAL,3); TOTALA.Name = "TotalA";
TOTALA.SetAttrs("Width2,ColorRed");
FormulaData Event = CROSSABOVE(TOTAL,TOTALA); Event.Name = "Event";
Event.SetAttrs("ColorGreen");




            // Only Event is packaged, so TOTAL and TOTALA shape the signal without being output.
            return new FormulaPackage(new FormulaData[] {Event}, "");
        }

        /// <summary>
        /// This is the long name of the formula as it should be
        /// displayed to the user.  If not overridden, the name is
        /// set to the class name.
        /// </summary>
        public override String LongName
        {
            get { return @"Event"; }
        }

        public override String Description
        {
            get { return ""; }
        }
    }

}
