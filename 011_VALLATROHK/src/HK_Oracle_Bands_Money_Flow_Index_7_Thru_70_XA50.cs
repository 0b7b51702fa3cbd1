/*
 * Runs the same money-flow pipeline as the 6-to-60 formula, but with lookbacks of 7 to 70 bars.
 * The returned EVENT marks where the combined score rises through the fixed level 50 instead of
 * crossing its moving average line. Typical price times V is split by direction, each of ten
 * ratios becomes an index, and each index is tested against 50. The tests are then summed and
 * scaled into TOTAL.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Money_Flow_Index_7_Thru_70_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Money_Flow_Index_7_Thru_70_XA50() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            
            // TP feeds both the size of each bar's flow and the direction test against LTP, which
            // is the previous bar's TP taken with REF(TP,1).
            var TP = (HIGH+LOW+CLOSE)/3; TP.Name = "TP";
            var LTP = REF(TP,1); LTP.Name = "LTP";
            var MF = TP*V; MF.Name = "MF";
            // Because > and <= cover every comparable pair, each bar's MF lands in exactly one of
            // PMF and NMF, and the other gets 0.
            var PMF = IF(TP > LTP, MF, 0); PMF.Name = "PMF";
            var NMF = IF(TP <= LTP, MF, 0); NMF.Name = "NMF";
            // Windows step by 7 from 7 to 70; the names MR5..MR50 stay as written and do not give
            // the window.
            var MR5 = MA(PMF,7)/MA(NMF,7); MR5.Name = "MR5";
            // Example: a ratio of 0.25 gives 100 - 100/1.25 = 20, which is below 50, so A5 becomes
            // 0; the index reaches 50 exactly at a ratio of 1.
            var MFI5 = 100 - 100/(1+MR5); MFI5.Name ="MFI5";
            var MR10 = MA(PMF,14)/MA(NMF,14); MR10.Name = "MR10";
            var MFI10 = 100 - 100/(1+MR10); MFI10.Name ="MFI10";
            var MR15 = MA(PMF,21)/MA(NMF,21); MR15.Name = "MR15";
            var MFI15 = 100 - 100/(1+MR15); MFI15.Name ="MFI15";
            var MR20 = MA(PMF,28)/MA(NMF,28); MR20.Name = "MR20";
            var MFI20 = 100 - 100/(1+MR20); MFI20.Name ="MFI20";
            var MR25 = MA(PMF,35)/MA(NMF,35); MR25.Name = "MR25";
            var MFI25 = 100 - 100/(1+MR25); MFI25.Name ="MFI25";
            var MR30 = MA(PMF,42)/MA(NMF,42); MR30.Name = "MR30";
            var MFI30 = 100 - 100/(1+MR30); MFI30.Name ="MFI30";
            var MR35 = MA(PMF,49)/MA(NMF,49); MR35.Name = "MR35";
            var MFI35 = 100 - 100/(1+MR35); MFI35.Name ="MFI35";
            var MR40 = MA(PMF,56)/MA(NMF,56); MR40.Name = "MR40";
            var MFI40 = 100 - 100/(1+MR40); MFI40.Name ="MFI40";
            var MR45 = MA(PMF,63)/MA(NMF,63); MR45.Name = "MR45";
            var MFI45 = 100 - 100/(1+MR45); MFI45.Name ="MFI45";
            var MR50 = MA(PMF,70)/MA(NMF,70); MR50.Name = "MR50";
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
            // Example: if six of the ten indices are at or above 50, TOTAL is 6*10 = 60.
            var TOTAL = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; TOTAL.Name = "Total"; TOTAL.SetAttrs("Width2,ColorBlack");
            var TOTALA = MA(TOTAL,3); TOTALA.Name = "TotalA"; TOTALA.SetAttrs("Width2,ColorRed");
            // Since TOTAL moves in steps of 10, a cross is a move such as 40 to 60, after which
            // more than half of the lookbacks have up-bar flow at least equal to down-bar flow.
            var EVENT=CROSSABOVE(TOTAL,50); EVENT.Name="Event"; EVENT.SetAttrs("ColorGreen"); 
            
            // Only EVENT is returned to the caller.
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
