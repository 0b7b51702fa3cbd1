/*
 * Scores each bar from -5 to +5 by how four moving averages of the bar's average price are
 * ordered, then builds trailing levels from the 20-bar high-low range and its deviation. When the
 * score is at least 3 or at most -3, it counts how many of six levels the close has crossed,
 * provided the close is also beyond both short averages of open and close. Run returns six point
 * scores (±1 to ±6) and twelve filled bands, six above zero and six below, to plot them.
 */
using System.Windows;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_Rank_w_Dev_Stop_Pointscore_w_8OC_V2 : FormulaBase
    {
        public HK_4_EMA_Rank_w_Dev_Stop_Pointscore_w_8OC_V2()
        {
            // The parameters registered here are read in Run through the fields of the same names:
            // N1 to N4 are the four average periods, N5 the short open and close average period.
            AddParam("N1", "18", "5", "100");
            AddParam("N2", "50", "20", "200");
            AddParam("N3", "100", "60", "300");
            AddParam("N4", "200", "120", "400");
            AddParam("N5", "8", "2", "100");
        }

        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any price series is read, so that O, H, L and C come from the given
            // data.
            DataProvider = DP;
            // The average of open, high, low and close is the input for all four averages.
            FormulaData Pr = (O + H + L + C) / 4;
            Pr.Name = "Price";
            FormulaData SMA1 = MA(Pr, N1);
            SMA1.Name = "SMA1";
            FormulaData SMA2 = MA(Pr, N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3 = MA(Pr, N3);
            SMA3.Name = "SMA3";
            FormulaData SMA4 = MA(Pr, N4);
            SMA4.Name = "SMA4";
            // All conditions below test strict orderings, so no two can hold on the same bar.
            // Total is therefore the score of the one ordering that holds, in -5..5. The 22
            // orderings scored cover all but 2413 and 3142 of the 24. Those two, and any tie
            // between averages, give 0. Each minus ordering mirrors a plus ordering with the
            // averages reversed, as M5 (4>3>2>1) mirrors P5 (1>2>3>4).
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorStick,ColorBlack");
            // The range is the highest high minus the lowest low over the current and previous
            // bar, averaged over 20 bars; SD is the standard deviation of the same range.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = "AVTR";
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
            SD.Name = "SD";
            // A Total above 0 takes the 20-bar highest of the high less an offset, a level below
            // price. Otherwise, including 0, it takes the 20-bar lowest of the low plus the
            // offset, a level above price. With H=100, AVTR=2 and SD=0.5 the long candidates for
            // Val1..Val6 are 98.5, 98, 97.5, 97, 96.5 and 96. Since SD is not negative, Val1 is
            // the tightest and Val6 the widest on each bar.
            FormulaData Val6 = IF(Total > 0, HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20));
            Val6.Name = "Val6";
            Val6.SetAttrs("crossdot");
            FormulaData Val5 = IF(Total > 0, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20));
            Val5.Name = "Val5";
            Val5.SetAttrs("crossdot");
            FormulaData Val4 = IF(Total > 0, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20));
            Val4.Name = "Val4";
            Val4.SetAttrs("crossdot");
            FormulaData Val3 = IF(Total > 0, HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD, 20));
            Val3.Name = "Val3";
            Val3.SetAttrs("crossdot");
            FormulaData Val2 = IF(Total > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20));
            Val2.Name = "Val2";
            Val2.SetAttrs("crossdot");
            FormulaData Val1 = IF(Total > 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20));
            Val1.Name = "Val1";
            Val1.SetAttrs("crossdot");
            // An N5-period average of open and of close; the close must be above both for a long
            // score and below both for a short one.
            FormulaData M8O = MA(OPEN, N5);
            M8O.Name = "M8O";
            M8O.SetAttrs("ColorRed");
            FormulaData M8C = MA(CLOSE, N5);
            M8C.Name = "M8C";
            M8C.SetAttrs("ColorGreen");
            // Total above 2 selects the same branch as Total above 0 in the Val levels, and Total
            // below -2 the other branch. Because the levels are ordered, a close beyond Val1 is
            // beyond all six. So on a bar with PS1 = 6, every PS from PS1 to PS6 is positive. A
            // close beyond only Val4 to Val6 sets just PS4 to PS6, with PS4 = 3 as the largest.
            FormulaData PS1 = IF(Total > 2 & C > Val1 & C > MAX(M8O, M8C), 6, IF(Total < -2 & C < Val1 & C < MIN(M8O, M8C), -6, 0));
            PS1.Name = "PS1";
            FormulaData PS2 = IF(Total > 2 & C > Val2 & C > MAX(M8O, M8C), 5, IF(Total < -2 & C < Val2 & C < MIN(M8O, M8C), -5, 0));
            PS2.Name = "PS2";
            FormulaData PS3 = IF(Total > 2 & C > Val3 & C > MAX(M8O, M8C), 4, IF(Total < -2 & C < Val3 & C < MIN(M8O, M8C), -4, 0));
            PS3.Name = "PS3";
            FormulaData PS4 = IF(Total > 2 & C > Val4 & C > MAX(M8O, M8C), 3, IF(Total < -2 & C < Val4 & C < MIN(M8O, M8C), -3, 0));
            PS4.Name = "PS4";
            FormulaData PS5 = IF(Total > 2 & C > Val5 & C > MAX(M8O, M8C), 2, IF(Total < -2 & C < Val5 & C < MIN(M8O, M8C), -2, 0));
            PS5.Name = "PS5";
            FormulaData PS6 = IF(Total > 2 & C > Val6 & C > MAX(M8O, M8C), 1, IF(Total < -2 & C < Val6 & C < MIN(M8O, M8C), -1, 0));
            PS6.Name = "PS6";
            // Each fill gets its score's sign test and the two levels of its band. The bands stack
            // from 0 to 6 and from 0 to -6, so the height shaded on a bar matches the largest PS
            // that fired.
            FormulaData SP1 = FILLRGN(PS1 > 0, 6, 5);
            SP1.SetAttrs("ExtendLR,Brush#2500FFFF");
            FormulaData SP2 = FILLRGN(PS2 > 0, 5, 4);
            SP2.SetAttrs("ExtendLR,Brush#40C0C0C0");
            FormulaData SP3 = FILLRGN(PS3 > 0, 4, 3);
            SP3.SetAttrs("ExtendLR,Brush#30FFFF00");
            FormulaData SP4 = FILLRGN(PS4 > 0, 3, 2);
            SP4.SetAttrs("ExtendLR,Brush#60ADFF2F");
            FormulaData SP5 = FILLRGN(PS5 > 0, 2, 1);
            SP5.SetAttrs("ExtendLR,Brush#25FF0000");
            FormulaData SP6 = FILLRGN(PS6 > 0, 1, 0);
            SP6.SetAttrs("ExtendLR,Brush#50FF0000");
            FormulaData SP7 = FILLRGN(PS1 < 0, -6, -5);
            SP7.SetAttrs("ExtendLR,Brush#4500FFFF");
            FormulaData SP8 = FILLRGN(PS2 < 0, -5, -4);
            SP8.SetAttrs("ExtendLR,Brush#60C0C0C0");
            FormulaData SP9 = FILLRGN(PS3 < 0, -4, -3);
            SP9.SetAttrs("ExtendLR,Brush#50FFFF00");
            FormulaData SP10 = FILLRGN(PS4 < 0, -3, -2);
            SP10.SetAttrs("ExtendLR,Brush#99ADFF2F");
            FormulaData SP11 = FILLRGN(PS5 < 0, -2, -1);
            SP11.SetAttrs("ExtendLR,Brush#45FF0000");
            FormulaData SP12 = FILLRGN(PS6 < 0, -1, 0);
            SP12.SetAttrs("ExtendLR,Brush#70FF0000");

            // The package holds only the six score series and the twelve fills; the averages,
            // Total and Val levels feed them and are not returned.
            return new FormulaPackage(new[]{PS1, PS2, PS3, PS4, PS5, PS6, SP1, SP2, SP3, SP4, SP5, SP6, SP7, SP8, SP9, SP10, SP11, SP12}, "");
        }

        public override string LongName
        {
            // The name the formula reports through the LongName override.
            get { return "System"; }
        }

        public override string Description
        {
            // The formula reports an empty Description.
            get { return ""; }
        }
    }
}
