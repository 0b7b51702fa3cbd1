/*
 * Scores money flow over ten lookback lengths and flags the bars where that score drops under its
 * own short average. Typical price times V is split into up-bar and down-bar flow. Each lookback's
 * ratio of the two becomes an index, and each index is tested against 50. The ten test results are
 * summed and scaled into TOTAL, and only the crossing series EVENT is returned in the package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Money_Flow_Index_6_Thru_60_XBS : FormulaBase
    {
        public HK_Oracle_Bands_Money_Flow_Index_6_Thru_60_XBS() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            
            // Typical price is the mean of high, low and close, e.g. (12+9+10.5)/3 = 10.5; LTP
            // below is the previous bar's value taken with REF(TP,1).
            var TP = (HIGH+LOW+CLOSE)/3; TP.Name = "TP";
            var LTP = REF(TP,1); LTP.Name = "LTP";
            var MF = TP*V; MF.Name = "MF";
            // The conditions > and <= are complementary, so on any bar where TP and LTP compare,
            // MF goes into exactly one of PMF and NMF and the other gets 0.
            var PMF = IF(TP > LTP, MF, 0); PMF.Name = "PMF";
            var NMF = IF(TP <= LTP, MF, 0); NMF.Name = "NMF";
            // Windows step by 6 from 6 to 60; the numbers in the names MR5..MR50 are kept as
            // written and do not give the window.
            var MR5 = MA(PMF,6)/MA(NMF,6); MR5.Name = "MR5";
            // Example: a ratio of 3 gives 100 - 100/4 = 75 and a ratio of 1 gives exactly 50, so
            // each >= 50 test below passes when the ratio is at least 1.
            var MFI5 = 100 - 100/(1+MR5); MFI5.Name ="MFI5";
            var MR10 = MA(PMF,12)/MA(NMF,12); MR10.Name = "MR10";
            var MFI10 = 100 - 100/(1+MR10); MFI10.Name ="MFI10";
            var MR15 = MA(PMF,18)/MA(NMF,18); MR15.Name = "MR15";
            var MFI15 = 100 - 100/(1+MR15); MFI15.Name ="MFI15";
            var MR20 = MA(PMF,24)/MA(NMF,24); MR20.Name = "MR20";
            var MFI20 = 100 - 100/(1+MR20); MFI20.Name ="MFI20";
            var MR25 = MA(PMF,30)/MA(NMF,30); MR25.Name = "MR25";
            var MFI25 = 100 - 100/(1+MR25); MFI25.Name ="MFI25";
            var MR30 = MA(PMF,36)/MA(NMF,36); MR30.Name = "MR30";
            var MFI30 = 100 - 100/(1+MR30); MFI30.Name ="MFI30";
            var MR35 = MA(PMF,42)/MA(NMF,42); MR35.Name = "MR35";
            var MFI35 = 100 - 100/(1+MR35); MFI35.Name ="MFI35";
            var MR40 = MA(PMF,48)/MA(NMF,48); MR40.Name = "MR40";
            var MFI40 = 100 - 100/(1+MR40); MFI40.Name ="MFI40";
            var MR45 = MA(PMF,54)/MA(NMF,54); MR45.Name = "MR45";
            var MFI45 = 100 - 100/(1+MR45); MFI45.Name ="MFI45";
            var MR50 = MA(PMF,60)/MA(NMF,60); MR50.Name = "MR50";
            var MFI50 = 100 - 100/(1+MR50); MFI50.Name ="MFI50";
            var A5 = IF(MFI5 >= 50,1,0); A5.Name = "A5";
            var A10 = IF(MFI10 >= 50,1,0); A10.Name = "A10";
            var A15 = IF(MFI15 >= 50,1,0); A15.Name = "A15";
            var A20 = IF(MFI20 >= 50,1,0); A20.Name = "A20";
            var A25 = IF(MFI25 >= 50,1,0); A25.Name = "A25";
            var A30 = IF(MFI30 >= 50,1,0); A30.Name = "A30";
            var A35 = IF(MFI35 >= 50,1,0); A35.Name = "A35";
            var A40 = IF(MFI40 >= 50,1,0); A40.Name = "A40";
            var A45 = IF(MFI45 >= 50,1,0); A45.Name = "A45";
            var A50 = IF(MFI50 >= 50,1,0); A50.Name = "A50";
            // Each of the ten terms is built from the literals 1 and 0, so times 10 TOTAL runs
            // from 0 to 100 in steps of 10; seven passing lookbacks give 70.
            var TOTAL = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; TOTAL.Name = "Total"; TOTAL.SetAttrs("Width2,ColorBlack");
            var TOTALA = MA(TOTAL,3); TOTALA.Name = "TotalA"; TOTALA.SetAttrs("Width2,ColorRed");
            // Marks the bar where TOTAL passes from above TOTALA to below it, e.g. TOTALA near 70
            // while TOTAL falls from 80 to 60.
            var EVENT=CROSSBELOW(TOTAL,TOTALA); EVENT.Name="Event"; EVENT.SetAttrs("ColorRed"); 
            
            // TOTAL and TOTALA are named and styled, but only EVENT goes into the package.
            return new FormulaPackage(new FormulaData[] { EVENT }, "");
             
        }

        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
       
    }
}
