using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")] 
    public class HK_Oracle_Bands_Money_Flow_Index_8_Thru_80_XBS : FormulaBase {
        
        public HK_Oracle_Bands_Money_Flow_Index_8_Thru_80_XBS() {}

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP; // Data Provider with the Information to Re-Construct a Series
            
            // METHOD TWO PART ONE CALCULATE AS IF MONEY FLOW INDEX
            FormulaData TP = (HIGH + LOW + CLOSE) / 3; // TYPICAL PRICE
            TP.Name = "TP"; 
            
            // The first bar has no prior bar, so its comparison against LTP depends on how REF
            // fills that gap.
            FormulaData LTP = FormulaBase.REF(TP, 1); // LAST BARS TYPICAL PRICE
            LTP.Name = "LTP";

            FormulaData MF = TP * V; // MONEY FLOW
            MF.Name = "MF"; 
            
            FormulaData PMF = FormulaBase.IF((TP > LTP), MF, 0);
            PMF.Name = "PMF";

            // Equal typical prices count as negative flow, so PMF and NMF split every bar's flow
            // between them with no overlap.
            FormulaData NMF = FormulaBase.IF((TP <= LTP), MF, 0);
            NMF.Name = "NMF"; 

            // The lookback is 8 times the number in the name, so MR5 uses 8 bars and MR50 uses 80;
            // edit both the name and the length together.
            FormulaData MR5 = FormulaBase.MA(PMF, 8) / FormulaBase.MA(NMF, 8); 
            MR5.Name = "MR5";

            // Maps the ratio into 0 to 100. A ratio of 1 gives 50, and a ratio of 3 gives 100 -
            // 100/4 = 75.
            FormulaData MFI5 = 100 - (100 / (1 + MR5)); // RSI CALCULATION FOR 5 PERIOD * NUMBER OF BARS
            MFI5.Name = "MFI5"; 

            FormulaData MR10 = FormulaBase.MA(PMF, 16) / FormulaBase.MA(NMF, 16);
            MR10.Name = "MR10";

            FormulaData MFI10 = 100 - (100 / (1 + MR10)); // RSI CALCULATION FOR 10 PERIOD * NUMBER OF BARS
            MFI10.Name = "MFI10"; 

            FormulaData MR15 = FormulaBase.MA(PMF, 24) / FormulaBase.MA(NMF, 24);
            MR15.Name = "MR15";

            FormulaData MFI15 = 100 - (100 / (1 + MR15)); // RSI CALCULATION FOR 15 PERIOD * NUMBER OF BARS
            MFI15.Name = "MFI15"; 

            FormulaData MR20 = FormulaBase.MA(PMF, 32) / FormulaBase.MA(NMF, 32);
            MR20.Name = "MR20";

            FormulaData MFI20 = 100 - (100 / (1 + MR20)); // RSI CALCULATION FOR 20 PERIOD * NUMBER OF BARS
            MFI20.Name = "MFI20"; 

            FormulaData MR25 = FormulaBase.MA(PMF, 40) / FormulaBase.MA(NMF, 40);
            MR25.Name = "MR25";

            FormulaData MFI25 = 100 - (100 / (1 + MR25)); // RSI CALCULATION FOR 25 PERIOD * NUMBER OF BARS
            MFI25.Name = "MFI25"; 

            FormulaData MR30 = FormulaBase.MA(PMF, 48) / FormulaBase.MA(NMF, 48);
            MR30.Name = "MR30";

            FormulaData MFI30 = 100 - (100 / (1 + MR30)); // RSI CALCULATION FOR 30 PERIOD * NUMBER OF BARS
            MFI30.Name = "MFI30"; 

            FormulaData MR35 = FormulaBase.MA(PMF, 56) / FormulaBase.MA(NMF, 56);
            MR35.Name = "MR35";

            FormulaData MFI35 = 100 - (100 / (1 + MR35)); // RSI CALCULATION FOR 35 PERIOD * NUMBER OF BARS
            MFI35.Name = "MFI35"; 

            FormulaData MR40 = FormulaBase.MA(PMF, 64) / FormulaBase.MA(NMF, 64);
            MR40.Name = "MR40";

            FormulaData MFI40 = 100 - (100 / (1 + MR40)); // RSI CALCULATION FOR 40 PERIOD * NUMBER OF BARS
            MFI40.Name = "MFI40"; 

            FormulaData MR45 = FormulaBase.MA(PMF, 72) / FormulaBase.MA(NMF, 72);
            MR45.Name = "MR45";

            FormulaData MFI45 = 100 - (100 / (1 + MR45)); // RSI CALCULATION FOR 45 PERIOD * NUMBER OF BARS
            MFI45.Name = "MFI45"; 

            FormulaData MR50 = FormulaBase.MA(PMF, 80) / FormulaBase.MA(NMF, 80);
            MR50.Name = "MR50";

            FormulaData MFI50 = 100 - (100 / (1 + MR50)); // RSI CALCULATION FOR 50 PERIOD * NUMBER OF BARS
            MFI50.Name = "MFI50"; 
            
            // Exactly 50 counts as strong, which happens when positive and negative averages are
            // equal.
            FormulaData A5 = FormulaBase.IF((MFI5 >= 50), 1, 0); //A 1 IF MFI5 > 49
            A5.Name = "A5";
            
            FormulaData A10 = FormulaBase.IF((MFI10 >= 50), 1, 0); //A 1 IF MFI10 > 49
            A10.Name = "A10";

            FormulaData A15 = FormulaBase.IF((MFI15 >= 50), 1, 0); //A 1 IF MFI15 > 49
            A15.Name = "A15";

            FormulaData A20 = FormulaBase.IF((MFI20 >= 50), 1, 0); //A 1 IF MFI20 > 49
            A20.Name = "A20";

            FormulaData A25 = FormulaBase.IF((MFI25 >= 50), 1, 0); //A 1 IF MFI25 > 49
            A25.Name = "A25";

            FormulaData A30 = FormulaBase.IF((MFI30 >= 50), 1, 0); //A 1 IF MFI30 > 49
            A30.Name = "A30";

            FormulaData A35 = FormulaBase.IF((MFI35 >= 50), 1, 0); //A 1 IF MFI35 > 49
            A35.Name = "A35";
            
            FormulaData A40 = FormulaBase.IF((MFI40 >= 50), 1, 0); //A 1 IF MFI40 > 49
            A40.Name = "A40";

            FormulaData A45 = FormulaBase.IF((MFI45 >= 50), 1, 0); //A 1 IF MFI45 > 49
            A45.Name = "A45";

            FormulaData A50 = FormulaBase.IF((MFI50 >= 50), 1, 0); //A 1 IF MFI50 > 49
            A50.Name = "A50";

            // Each lookback at or above 50 adds 10, so the score moves in steps of 10 from 0 to
            // 100. Seven strong lookbacks give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            
            // Since Total only takes multiples of 10, its 3-bar average can land between steps,
            // for example 70, 80, 80 gives 76.67.
            FormulaData TotalA = FormulaBase.MA(Total, 3); 
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Fires only on the bar where Total goes from at or above TotalA to below it, not on
            // every bar it stays under.
            FormulaData Event = FormulaBase.CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");


            // Total and TotalA are styled but not returned, so only Event reaches the chart.
            return new FormulaPackage(new FormulaData[] {Event}, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
