using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    [UserCategory("HK")] 
    public class HK_Oracle_Bands_Money_Flow_Index_9_Thru_90_XA50 : FormulaBase {
        
        public HK_Oracle_Bands_Money_Flow_Index_9_Thru_90_XA50() {}

        public override FormulaPackage Run(IDataProvider DP) {
            DataProvider = DP; // Data Provider with the Information to Re-Construct a Series
            
            // METHOD TWO PART ONE CALCULATE AS IF MONEY FLOW INDEX
            FormulaData TP = (HIGH + LOW + CLOSE) / 3; // TYPICAL PRICE
            TP.Name = "TP"; 
            
            FormulaData LTP = FormulaBase.REF(TP, 1); // LAST BARS TYPICAL PRICE
            LTP.Name = "LTP";

            FormulaData MF = TP * V; // MONEY FLOW
            MF.Name = "MF"; 
            
            FormulaData PMF = FormulaBase.IF((TP > LTP), MF, 0);
            PMF.Name = "PMF";

            // Flat bars count as negative flow, so every bar adds its flow to exactly one side.
            FormulaData NMF = FormulaBase.IF((TP <= LTP), MF, 0);
            NMF.Name = "NMF"; 

            // The lookback here is 9 times the number in the name: MR5 uses 9 bars and MR50 uses
            // 90.
            FormulaData MR5 = FormulaBase.MA(PMF, 9) / FormulaBase.MA(NMF, 9); 
            MR5.Name = "MR5";

            // A ratio of 1 maps to 50 and a ratio of 3 maps to 75. The result always stays inside
            // 0 to 100 for non-negative flows.
            FormulaData MFI5 = 100 - (100 / (1 + MR5)); // RSI CALCULATION FOR 5 PERIOD * NUMBER OF BARS
            MFI5.Name = "MFI5"; 

            FormulaData MR10 = FormulaBase.MA(PMF, 18) / FormulaBase.MA(NMF, 18);
            MR10.Name = "MR10";

            FormulaData MFI10 = 100 - (100 / (1 + MR10)); // RSI CALCULATION FOR 10 PERIOD * NUMBER OF BARS
            MFI10.Name = "MFI10"; 

            FormulaData MR15 = FormulaBase.MA(PMF, 27) / FormulaBase.MA(NMF, 27);
            MR15.Name = "MR15";

            FormulaData MFI15 = 100 - (100 / (1 + MR15)); // RSI CALCULATION FOR 15 PERIOD * NUMBER OF BARS
            MFI15.Name = "MFI15"; 

            FormulaData MR20 = FormulaBase.MA(PMF, 36) / FormulaBase.MA(NMF, 36);
            MR20.Name = "MR20";

            FormulaData MFI20 = 100 - (100 / (1 + MR20)); // RSI CALCULATION FOR 20 PERIOD * NUMBER OF BARS
            MFI20.Name = "MFI20"; 

            FormulaData MR25 = FormulaBase.MA(PMF, 45) / FormulaBase.MA(NMF, 45);
            MR25.Name = "MR25";

            FormulaData MFI25 = 100 - (100 / (1 + MR25)); // RSI CALCULATION FOR 25 PERIOD * NUMBER OF BARS
            MFI25.Name = "MFI25"; 

            FormulaData MR30 = FormulaBase.MA(PMF, 54) / FormulaBase.MA(NMF, 54);
            MR30.Name = "MR30";

            FormulaData MFI30 = 100 - (100 / (1 + MR30)); // RSI CALCULATION FOR 30 PERIOD * NUMBER OF BARS
            MFI30.Name = "MFI30"; 

            FormulaData MR35 = FormulaBase.MA(PMF, 63) / FormulaBase.MA(NMF, 63);
            MR35.Name = "MR35";

            FormulaData MFI35 = 100 - (100 / (1 + MR35)); // RSI CALCULATION FOR 35 PERIOD * NUMBER OF BARS
            MFI35.Name = "MFI35"; 

            FormulaData MR40 = FormulaBase.MA(PMF, 72) / FormulaBase.MA(NMF, 72);
            MR40.Name = "MR40";

            FormulaData MFI40 = 100 - (100 / (1 + MR40)); // RSI CALCULATION FOR 40 PERIOD * NUMBER OF BARS
            MFI40.Name = "MFI40"; 

            FormulaData MR45 = FormulaBase.MA(PMF, 81) / FormulaBase.MA(NMF, 81);
            MR45.Name = "MR45";

            FormulaData MFI45 = 100 - (100 / (1 + MR45)); // RSI CALCULATION FOR 45 PERIOD * NUMBER OF BARS
            MFI45.Name = "MFI45"; 

            FormulaData MR50 = FormulaBase.MA(PMF, 90) / FormulaBase.MA(NMF, 90);
            MR50.Name = "MR50";

            FormulaData MFI50 = 100 - (100 / (1 + MR50)); // RSI CALCULATION FOR 50 PERIOD * NUMBER OF BARS
            MFI50.Name = "MFI50"; 
            
            // The test uses >= 50, so a reading of exactly 50 still counts toward the score.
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

            // The score is ten times the count of strong lookbacks. Five of ten gives exactly 50.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            
            // TotalA is worked out and styled but plays no part in Event and isn't returned.
            FormulaData TotalA = FormulaBase.MA(Total, 3); 
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // Because Total moves in steps of 10, crossing above 50 means going from 50 or less to
            // 60 or more. Holding at exactly 50 does not fire.
            FormulaData Event = FormulaBase.CROSSABOVE(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("width2,colorGreen");


            // Only Event is returned, so changes to the other series' styling have no visible
            // effect.
            return new FormulaPackage(new FormulaData[] {Event}, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
