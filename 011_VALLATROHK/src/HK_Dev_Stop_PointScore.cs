/*
 * Scores how four moving averages of the bar's mean price are ordered, from +5 to -5. It then
 * builds six trailing stop levels on the side that score points to, and shows how many of them the
 * close has passed as stacked bands. Run stores the data provider and derives the averages. It
 * maps each strict ordering to one score in Total, widens a 20-bar range average by multiples of
 * its deviation to get Val1 to Val6, and turns each level into a signed PS value. It returns those
 * values with twelve fill regions.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    //請自訂類別名稱
    [UserCategoryAttribute("HK")]
    public class HK_Dev_Stop_PointScore : FormulaBase
    {
        //請於本行下方宣告變數,例如 public double Name;
        public double N1;
        /// <summary>
        /// Nothing checks that the four periods differ or rise, so SMA1 need not be the fastest
        /// average.
        /// </summary>
        public double N2;
        public double N3;
        public double N4;

        //在程式編輯區中編寫公式
        public HK_Dev_Stop_PointScore()
        {
            // Each registered name matches one of the fields N1 to N4, which Run uses as the
            // periods of SMA1 to SMA4.
            base.AddParam("N1", "5", "2", "200", "", FormulaParamType.Normal);
            base.AddParam("N2", "20", "4", "250", "", FormulaParamType.Normal);
            base.AddParam("N3", "60", "8", "300", "", FormulaParamType.Normal);
            base.AddParam("N4", "120", "16", "350", "", FormulaParamType.Normal);
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Set before anything else so the base class holds the supplied provider before the
            // formulas below are built.
            base.DataProvider = DP;


            #region 過去版公式
            //請於本區內編寫指標公式

            //設定資料
            FormulaData Price = (O + H + L + C) / 4; Price.Name = "Price";

            //多均線點數
            FormulaData SMA1 = MA(Price, N1); SMA1.Name = "SMA1";
            FormulaData SMA2 = MA(Price, N2); SMA2.Name = "SMA2";
            FormulaData SMA3 = MA(Price, N3); SMA3.Name = "SMA3";
            FormulaData SMA4 = MA(Price, N4); SMA4.Name = "SMA4";
            // Each IF tests one strict ordering of the averages: 1>2>3>4 scores 5 and 4>3>2>1
            // scores -5. The orderings are distinct, so at most one test fires per bar. Ties, and
            // the orderings 2>4>1>3 and 3>1>4>2, match no test and give 0.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C";
            // Terms with the same score are summed, and since at most one fires, the sum is 0 or
            // that score.
            FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");
            // Each negative ordering is a positive one read backwards, with its score negated.
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");

            //均線總點數
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; Total.Name = "Total";
            // Total stays within -5..5, and only its sign is used below. Above 0 picks the
            // long-side levels; anything else, including 0, picks the short side.
            Total.SetAttrs("ColorStick,ColorBlack");

            ////設定建議停損點數,引用附件點數,使趨勢分數值落於+5~-5區間
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20); AVTR.Name = "AVTR";
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name = "SD";

            // When Total > 0, each level is the 20-bar highest of the high less AVTR and a
            // multiple of SD, so Val1 (plus one SD) is highest and Val6 (minus four) lowest.
            // Otherwise the low is used, with the offsets mirrored. Example: with AVTR 2 and SD
            // 0.5 steady and a 20-bar high of 100, Val1 to Val6 are 98.5, 98, 97.5, 97, 96.5 and
            // 96.
            FormulaData Val6 = IF(Total > 0, HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20)); Val6.Name = "Val6"; Val6.SetAttrs("crossdot");
            FormulaData Val5 = IF(Total > 0, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20)); Val5.Name = "Val5"; Val5.SetAttrs("crossdot");
            FormulaData Val4 = IF(Total > 0, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20)); Val4.Name = "Val4"; Val4.SetAttrs("crossdot");
            FormulaData Val3 = IF(Total > 0, HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20)); Val3.Name = "Val3"; Val3.SetAttrs("crossdot");
            FormulaData Val2 = IF(Total > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20)); Val2.Name = "Val2"; Val2.SetAttrs("crossdot");
            FormulaData Val1 = IF(Total > 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20)); Val1.Name = "Val1"; Val1.SetAttrs("crossdot");

            //將水晶球停損點數(Val1~Val6)歸列至六個區間
            FormulaData PS1 = IF(Total > 0 & C > Val1, 6, IF(Total < 0 & C < Val1, -6, 0)); PS1.Name = "PS1";
            FormulaData PS2 = IF(Total > 0 & C > Val2, 5, IF(Total < 0 & C < Val2, -5, 0)); PS2.Name = "PS2";
            FormulaData PS3 = IF(Total > 0 & C > Val3, 4, IF(Total < 0 & C < Val3, -4, 0)); PS3.Name = "PS3";
            FormulaData PS4 = IF(Total > 0 & C > Val4, 3, IF(Total < 0 & C < Val4, -3, 0)); PS4.Name = "PS4";
            FormulaData PS5 = IF(Total > 0 & C > Val5, 2, IF(Total < 0 & C < Val5, -2, 0)); PS5.Name = "PS5";
            FormulaData PS6 = IF(Total > 0 & C > Val6, 1, IF(Total < 0 & C < Val6, -1, 0)); PS6.Name = "PS6";

            //圖示化六個區間
            FormulaData Zone6 = FILLRGN(PS1 > 0, 6, 5); Zone6.SetAttrs("ExtendLR,Brush#2500FFFF");
            FormulaData Zone5 = FILLRGN(PS2 > 0, 5, 4); Zone5.SetAttrs("ExtendLR,Brush#40C0C0C0");
            FormulaData Zone4 = FILLRGN(PS3 > 0, 4, 3); Zone4.SetAttrs("ExtendLR,Brush#30FFFF00");
            FormulaData Zone3 = FILLRGN(PS4 > 0, 3, 2); Zone3.SetAttrs("ExtendLR,Brush#60ADFF2F");
            FormulaData Zone2 = FILLRGN(PS5 > 0, 2, 1); Zone2.SetAttrs("ExtendLR,Brush#25FF0000");
            FormulaData Zone1 = FILLRGN(PS6 > 0, 1, 0); Zone1.SetAttrs("ExtendLR,Brush#50FF0000");

            // These bands mirror the ones above, below zero, for a negative Total.
            FormulaData ZoneM6 = FILLRGN(PS1 < 0, -6, -5); ZoneM6.SetAttrs("ExtendLR,Brush#4500FFFF");
            FormulaData ZoneM5 = FILLRGN(PS2 < 0, -5, -4); ZoneM5.SetAttrs("ExtendLR,Brush#60C0C0C0");
            FormulaData ZoneM4 = FILLRGN(PS3 < 0, -4, -3); ZoneM4.SetAttrs("ExtendLR,Brush#50FFFF00");
            FormulaData ZoneM3 = FILLRGN(PS4 < 0, -3, -2); ZoneM3.SetAttrs("ExtendLR,Brush#99ADFF2F");
            FormulaData ZoneM2 = FILLRGN(PS5 < 0, -2, -1); ZoneM2.SetAttrs("ExtendLR,Brush#45FF0000");
            FormulaData ZoneM1 = FILLRGN(PS6 < 0, -1, 0); ZoneM1.SetAttrs("ExtendLR,Brush#70FF0000");


            #endregion



            // Only the PS values and the twelve bands are returned. Total, the averages and the
            // Val levels are set up with attributes but stay intermediate.
            return new FormulaPackage(new FormulaData[] {PS1, PS2, PS3, PS4, PS5, PS6, Zone6, Zone5, Zone4, Zone3, Zone2, Zone1, ZoneM6, ZoneM5, ZoneM4, ZoneM3, ZoneM2, ZoneM1}, "");

        }
        
        #region 必須在 HKScripts_xml 中指定的內容
        /// <summary>
        /// Both properties return fixed text, and Description is empty.
        /// </summary>
        public override string LongName
        {
            get { return "DevStop"; }
        }

        public override string Description
        {
            get { return ""; }
        }
        #endregion
    }
}
