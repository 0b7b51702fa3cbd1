/*
 * Scores each price bar's balance of power from where its open and close sit within the high-low
 * range. The score is smoothed by ten exponential averages of 10, 20 and so on up to 100 bars.
 * Each average at zero or above adds 10 to Total, so Total steps between 0 and 100. TotalA is a
 * 3-bar simple average of Total. Run returns only Event, which marks bars where Total crosses
 * above TotalA.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Balance_of_Power_10_Thru_100_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Balance_of_Power_10_Thru_100_LANDANIX()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // This module implements the hk_oracle_bands_balance_of_power_10_thru_100 indicator.
            var THL = IF(H - L==0, 0.00001, H - L); THL.Name="THL";
            var BuRBoO = (H - O)/THL; BuRBoO.Name="BuRBoO";
            var BeRBoO = (O - L)/THL; BeRBoO.Name="BeRBoO";
            var BuRBoC = (C - L)/THL; BuRBoC.Name="BuRBoC";
            var BeRBoC = (H - C)/THL; BeRBoC.Name="BeRBoC";
            var BuRBoOC = IF(C>O, (C - O)/THL, 0); BuRBoOC.Name="BuRBoOC";
            var BeRBoOC = IF(C>O, 0, (O - C)/THL); BeRBoOC.Name="BeRBoOC";
            // This is the average of the three bull ratios minus the average of the three bear
            // ratios. For O=10, H=12, L=9, C=11 the range is 3, the bulls average 5/9 and the
            // bears 2/9, so BOP is 1/3.
            var BOP = ((BuRBoO + BuRBoC + BuRBoOC)/3) - (BeRBoO + BeRBoC + BeRBoOC)/3; BOP.Name="BOP";
            var A5 = IF(EMA(BOP,10)>=0, 1, 0); A5.Name="A5";
            var A10 = IF(EMA(BOP,20)>=0, 1, 0); A10.Name="A10";
            var A15 = IF(EMA(BOP,30)>=0, 1, 0); A15.Name="A15";
            var A20 = IF(EMA(BOP,40)>=0, 1, 0); A20.Name="A20";
            var A25 = IF(EMA(BOP,50)>=0, 1, 0); A25.Name="A25";
            var A30 = IF(EMA(BOP,60)>=0, 1, 0); A30.Name="A30";
            var A35 = IF(EMA(BOP,70)>=0, 1, 0); A35.Name="A35";
            var A40 = IF(EMA(BOP,80)>=0, 1, 0); A40.Name="A40";
            var A45 = IF(EMA(BOP,90)>=0, 1, 0); A45.Name="A45";
            var A50 = IF(EMA(BOP,100)>=0, 1, 0); A50.Name="A50";
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name="Total";
            Total.SetAttrs("Width2,ColorBlack");
            var TotalA = MA(Total, 3); TotalA.Name="TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            var Event = CROSSABOVE(Total, TotalA); Event.Name="Event";
            Event.SetAttrs("Width2,ColorGreen");
            return new FormulaPackage(new FormulaData[]{Event}, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return string.Empty; }
        }
    }
}
