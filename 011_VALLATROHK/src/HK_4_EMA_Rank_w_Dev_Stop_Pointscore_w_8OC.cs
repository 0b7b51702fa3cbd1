/*
 * Scores each bar by how four moving averages of the bar's (O+H+L+C)/4 price are ordered, then
 * turns that score into a stepped point score from -6 to +6 drawn as stacked fill bands. Run first
 * builds Total, which ranges from -5 to +5. Its sign picks whether six stop levels trail below
 * recent highs or above recent lows. The levels are built from a 20-bar average and deviation of
 * the two-bar range. Each level, together with the N5-bar averages of open and close, gates one
 * score series, and each score drives one positive and one negative band.
 */
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_Rank_w_Dev_Stop_Pointscore_w_8OC : FormulaBase
    {

        /// <summary>
        /// N1 to N4 are the periods of SMA1 to SMA4 in Run, and N5 is the period of the open and
        /// close averages M8O and M8C.
        /// </summary>
        public double N1;

        public double N2;

        public double N3;

        public double N4;

        public double N5;

        public HK_4_EMA_Rank_w_Dev_Stop_Pointscore_w_8OC()
        {
            AddParam("N1", "18", "5", "100", "", FormulaParamType.Long);
            AddParam("N2", "50", "20", "200", "", FormulaParamType.Long);
            AddParam("N3", "100", "60", "300", "", FormulaParamType.Long);
            AddParam("N4", "200", "120", "400", "", FormulaParamType.Long);
            AddParam("N5", "8", "2", "100", "", FormulaParamType.Long);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any price series is read, so O, H, L, C and the functions below work
            // on this provider's bars.
            DataProvider = DP;

            //Function1

            FormulaData Price = (O + H + L + C) / 4f;
            Price.Name = @"Price";
            // For a bar with O=10, H=12, L=9, C=11, Price is 42/4 = 10.5, and SMA1 averages that
            // value over N1 bars.
            FormulaData SMA1 = MA(Price, N1);
            SMA1.Name = "SMA1";
            FormulaData SMA2 = MA(Price, N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3 = MA(Price, N3);
            SMA3.Name = "SMA3";
            FormulaData SMA4 = MA(Price, N4);
            SMA4.Name = "SMA4";
            // Every pattern uses strict > joined with &, so a tie between any two averages fails
            // all of them and the bar scores 0.
            FormulaData P5 = IF(SMA1>SMA2 & SMA2>SMA3 & SMA3>SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con4A = IF(SMA1>SMA2 & SMA2>SMA4 & SMA4>SMA3, 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1>SMA3 & SMA3>SMA2 & SMA2>SMA4, 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2>SMA1 & SMA1>SMA3 & SMA3>SMA4, 4, 0);
            Con4C.Name = "Con4C";
            // Con4A, Con4B and Con4C test different orderings, so at most one holds and P4 is
            // either 4 or 0; P2, P1, M4, M2 and M1 are summed the same way.
            FormulaData P4 = Con4A+Con4B+Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF(SMA2>SMA1 & SMA1>SMA4 & SMA4>SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con2A = IF(SMA1>SMA3 & SMA3>SMA4 & SMA4>SMA2, 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1>SMA4 & SMA4>SMA2 & SMA2>SMA3, 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2>SMA3 & SMA3>SMA1 & SMA1>SMA4, 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3>SMA1 & SMA1>SMA2 & SMA2>SMA4, 2, 0);
            Con2D.Name = "Con2D";
            FormulaData P2 = Con2A+Con2B+Con2C+Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData Con1A = IF(SMA1>SMA4 & SMA4>SMA3 & SMA3>SMA2, 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3>SMA2 & SMA2>SMA1 & SMA1>SMA4, 1, 0);
            Con1B.Name = "Con1B";
            FormulaData P1 = Con1A+Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");
            // Each negative pattern is the exact reverse of a positive one with the same size, for
            // example SMA1>SMA2>SMA3>SMA4 scores 5 and SMA4>SMA3>SMA2>SMA1 scores -5.
            FormulaData M5 = IF(SMA4>SMA3 & SMA3>SMA2 & SMA2>SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM4A = IF(SMA3>SMA4 & SMA4>SMA2 & SMA2>SMA1, -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = IF(SMA4>SMA2 & SMA2>SMA3 & SMA3>SMA1, -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = IF(SMA4>SMA3 & SMA3>SMA1 & SMA1>SMA2, -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A+ConM4B+ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData M3 = IF(SMA3>SMA4 & SMA4>SMA1 & SMA1>SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM2A = IF(SMA2>SMA4 & SMA4>SMA3 & SMA3>SMA1, -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = IF(SMA3>SMA2 & SMA2>SMA4 & SMA4>SMA1, -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = IF(SMA4>SMA1 & SMA1>SMA3 & SMA3>SMA2, -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = IF(SMA4>SMA2 & SMA2>SMA1 & SMA1>SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A+ConM2B+ConM2C+ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");
            FormulaData ConM1A = IF(SMA2>SMA3 & SMA3>SMA4 & SMA4>SMA1, -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = IF(SMA4>SMA1 & SMA1>SMA2 & SMA2>SMA3, -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A+ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");
            // Only one ordering can hold on a bar, so Total is a single pattern's value in -5..5.
            // The two orderings SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 match no pattern and
            // leave Total at 0.
            FormulaData Total = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorStick,ColorBlack");

            //Function2

            FormulaData AVTR = MA(HHV(H,2)-LLV(L,2),20);
            AVTR.Name = "AVTR";
            FormulaData SD = STD(HHV(H,2)-LLV(L,2),20);
            SD.Name = "SD";
            // When Total is 0 or negative, the LLV branch is taken. Example: H=105, AVTR=3, SD=1
            // gives a per-bar value of 98 here and 103 for Val1. Because the SD offsets run from
            // +4 down to -1, Val6 is the lowest level and Val1 the highest while Total>0, and the
            // order flips otherwise.
            FormulaData Val6 = IF(Total > 0, HHV(H-AVTR-4*SD,20), LLV(L+AVTR+4*SD,20));
            Val6.Name = "Val6";
            Val6.SetAttrs("crossdot");
            FormulaData Val5 = IF(Total > 0, HHV(H-AVTR-3*SD,20), LLV(L+AVTR+3*SD,20));
            Val5.Name = "Val5";
            Val5.SetAttrs("crossdot");
            FormulaData Val4 = IF(Total > 0, HHV(H-AVTR-2*SD,20), LLV(L+AVTR+2*SD,20));
            Val4.Name = "Val4";
            Val4.SetAttrs("crossdot");
            FormulaData Val3 = IF(Total > 0, HHV(H-AVTR-SD,20), LLV(L+AVTR+SD,20));
            Val3.Name = "Val3";
            Val3.SetAttrs("crossdot");
            FormulaData Val2 = IF(Total > 0, HHV(H-AVTR,20), LLV(L+AVTR,20));
            Val2.Name = "Val2";
            Val2.SetAttrs("crossdot");
            FormulaData Val1 = IF(Total > 0, HHV(H-AVTR+SD,20), LLV(L+AVTR-SD,20));
            Val1.Name = "Val1";
            Val1.SetAttrs("crossdot");
            // M8O and M8C average open and close over N5 bars; the scores below need the close
            // beyond both of them.
            FormulaData M8O = MA(OPEN,N5);
            M8O.Name = "M8O";
            M8O.SetAttrs("ColorRed");
            FormulaData M8C = MA(CLOSE,N5);
            M8C.Name = "M8C";
            M8C.SetAttrs("ColorGreen");
            // PS1 needs the close past Val1, the tightest level, so whenever PS1 is nonzero PS2 to
            // PS6 are nonzero too. With Val1=103, Val2=102 and C=102.5 above both averages, PS1 is
            // 0 while PS2..PS6 give 5..1. When Total is 0, every PS is 0.
            FormulaData PS1 = IF(Total > 0 & C > Val1 & C>MAX(M8O, M8C), 6, IF(Total < 0 & C < Val1 & C<MIN(M8O,M8C), -6, 0));
            PS1.Name = "PS1";
            FormulaData PS2 = IF(Total > 0 & C > Val2 & C>MAX(M8O, M8C), 5, IF(Total < 0 & C < Val2 & C<MIN(M8O,M8C), -5, 0));
            PS2.Name = "PS2";
            FormulaData PS3 = IF(Total > 0 & C > Val3 & C>MAX(M8O, M8C), 4, IF(Total < 0 & C < Val3 & C<MIN(M8O,M8C), -4, 0));
            PS3.Name = "PS3";
            FormulaData PS4 = IF(Total > 0 & C > Val4 & C>MAX(M8O, M8C), 3, IF(Total < 0 & C < Val4 & C<MIN(M8O,M8C), -3, 0));
            PS4.Name = "PS4";
            FormulaData PS5 = IF(Total > 0 & C > Val5 & C>MAX(M8O, M8C), 2, IF(Total < 0 & C < Val5 & C<MIN(M8O,M8C), -2, 0));
            PS5.Name = "PS5";
            FormulaData PS6 = IF(Total > 0 & C > Val6 & C>MAX(M8O, M8C), 1, IF(Total < 0 & C < Val6 & C<MIN(M8O,M8C), -1, 0));
            PS6.Name = "PS6";
            // Fill1 to Fill6 stack as bands from 6 down to 0 and Fill7 to Fill12 mirror them from
            // -6 up to 0, so the number of filled bands shows how many levels the close has
            // cleared.
            FormulaData Fill1 = FILLRGN(PS1 > 0, 6, 5);
            Fill1.SetAttrs("ExtendLR,Brush#2500FFFF");
            FormulaData Fill2 = FILLRGN(PS2 > 0, 5, 4);
            Fill2.SetAttrs("ExtendLR,Brush#40C0C0C0");
            FormulaData Fill3 = FILLRGN(PS3 > 0, 4, 3);
            Fill3.SetAttrs("ExtendLR,Brush#30FFFF00");
            FormulaData Fill4 = FILLRGN(PS4 > 0, 3, 2);
            Fill4.SetAttrs("ExtendLR,Brush#60ADFF2F");
            FormulaData Fill5 = FILLRGN(PS5 > 0, 2, 1);
            Fill5.SetAttrs("ExtendLR,Brush#25FF0000");
            FormulaData Fill6 = FILLRGN(PS6 > 0, 1, 0);
            Fill6.SetAttrs("ExtendLR,Brush#50FF0000");
            FormulaData Fill7 = FILLRGN(PS1 < 0, -6, -5);
            Fill7.SetAttrs("ExtendLR,Brush#4500FFFF");
            FormulaData Fill8 = FILLRGN(PS2 < 0, -5, -4);
            Fill8.SetAttrs("ExtendLR,Brush#60C0C0C0");
            FormulaData Fill9 = FILLRGN(PS3 < 0, -4, -3);
            Fill9.SetAttrs("ExtendLR,Brush#50FFFF00");
            FormulaData Fill10 = FILLRGN(PS4 < 0, -3, -2);
            Fill10.SetAttrs("ExtendLR,Brush#99ADFF2F");
            FormulaData Fill11 = FILLRGN(PS5 < 0, -2, -1);
            Fill11.SetAttrs("ExtendLR,Brush#45FF0000");
            FormulaData Fill12 = FILLRGN(PS6 < 0, -1, 0);
            Fill12.SetAttrs("ExtendLR,Brush#70FF0000");

            // The package lists the six score series first, then the twelve fills in band order.
            return new FormulaPackage(new FormulaData[] {PS1,PS2,PS3,PS4,PS5,PS6,Fill1,Fill2,Fill3,Fill4,Fill5,Fill6,Fill7,Fill8,Fill9,Fill10,Fill11,Fill12 }, string.Empty);
        }

        /// <summary>
        /// Always returns the fixed text "System".
        /// </summary>
        public override string LongName
        {
            get
            {
                return "System";
            }
        }

        /// <summary>
        /// Always returns an empty description.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }

    }
}
