/*
 * Scores trend strength from the order of four exponential averages of each bar's mean price. It
 * then builds six volatility-based levels that follow the sign of that score. It flags bars where
 * the close first moves above the middle long-side level. Run builds every series in one pass: the
 * score Total chooses, per bar, whether the levels trail below the highs or above the lows, and
 * the close is then compared with them.
 */
namespace VALLATRO.HK
{
    using System;
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategory("HK")]
    public class HK_Dev_Stop_w_EMA_PointScore_Ps3P4 : FormulaBase
    {

        /// <summary>
        /// EMA lengths read by Run; each has an AddParam entry of the same name in the constructor.
        /// </summary>
        public Double N1, N2, N3, N4;

        public HK_Dev_Stop_w_EMA_PointScore_Ps3P4()
        {
            AddParam("N1", "18", "5", "100", "", FormulaParamType.Int);
            AddParam("N2", "50", "20", "150", "", FormulaParamType.Int);
            AddParam("N3", "100", "60", "200", "", FormulaParamType.Int);
            AddParam("N4", "200", "120", "300", "", FormulaParamType.Int);
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before O, H, L and C are read in the next step.
            DataProvider = DP;


            // Mean of open, high, low and close, e.g. 10, 12, 9, 11 gives 10.5; all four averages
            // smooth this series, not the close.
            FormulaData Price = (O + H + L + C) / 4;
            Price.Name = "Price";


            // Despite the SMA names, all four are exponential averages, SMA1 to SMA4 using N1 to
            // N4.
            FormulaData SMA1 = EMA(Price, N1);
            SMA1.Name = "SMA1";


            FormulaData SMA2 = EMA(Price, N2);
            SMA2.Name = "SMA2";


            FormulaData SMA3 = EMA(Price, N3);
            SMA3.Name = "SMA3";


            FormulaData SMA4 = EMA(Price, N4);
            SMA4.Name = "SMA4";



            // Every ordering test uses strict > joined by &, so at most one ordering matches a bar
            // and any tie between two averages matches none.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";

            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";

            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";
            // The three 4-or-0 series are mutually exclusive, so their sum is 4 or 0, never 8.
            // Example: SMA1=10, SMA2=12, SMA3=9, SMA4=8 fits only Con4C, giving P4=4.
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

            // The negative side mirrors the positive one: each M condition is the exact reverse of
            // a P condition, e.g. ConM4A reverses Con4A's order.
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

            // At most one term is nonzero, so Total lies in -5..5. It is 0 on ties or on an
            // ordering no condition lists, and the IF tests below treat 0 like the short side.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorStick,ColorBlack");

            // 20-bar mean of the two-bar range, the highest high of this and the prior bar minus
            // their lowest low; SD is the 20-bar standard deviation of that same range.
            FormulaData AVTR = MA(HHV((H), 2) - LLV((L), 2), 20);
            AVTR.Name = "AVTR";

            FormulaData SD = STD(HHV((H), 2) - LLV((L), 2), 20);
            SD.Name = "SD";

            // With Total > 0 a level is the 20-bar highest of H minus AVTR minus a multiple of SD;
            // otherwise it is the 20-bar lowest of L plus AVTR plus that multiple. Val6 uses 4 SD
            // and lies farthest from price, Val1 uses -1 SD and lies nearest. With AVTR 5 and SD 1
            // on every bar and a 20-bar high of 100, Val6 to Val1 are 91, 92, 93, 94, 95, 96.
            FormulaData Val6 = IF(Total > 0, HHV(H - (AVTR) - 4 * (SD), 20), LLV(L + (AVTR) + 4 * (SD), 20));
            Val6.Name = "Val6";
            Val6.SetAttrs("crossdot");


            FormulaData Val5 = IF(Total > 0, HHV(H - (AVTR) - 3 * (SD), 20), LLV(L + (AVTR) + 3 * (SD), 20));
            Val5.Name = "Val5";
            Val5.SetAttrs("crossdot");


            FormulaData Val4 = IF(Total > 0, HHV(H - (AVTR) - 2 * (SD), 20), LLV(L + (AVTR) + 2 * (SD), 20));
            Val4.Name = "Val4";
            Val4.SetAttrs("crossdot");


            FormulaData Val3 = IF(Total > 0, HHV(H - (AVTR) - (SD), 20), LLV(L + (AVTR) + (SD), 20));
            Val3.Name = "Val3";
            Val3.SetAttrs("crossdot");


            FormulaData Val2 = IF(Total > 0, HHV(H - (AVTR), 20), LLV(L + (AVTR), 20));
            Val2.Name = "Val2";
            Val2.SetAttrs("crossdot");


            FormulaData Val1 = IF(Total > 0, HHV(H - (AVTR) + (SD), 20), LLV(L + (AVTR) - (SD), 20));
            Val1.Name = "Val1";
            Val1.SetAttrs("crossdot");

            // Each PS series tests one level, PS1 against Val1 for ±6 down to PS6 against Val6 for
            // ±1. All of them are 0 when Total is 0.
            FormulaData PS1 = IF(Total > 0 & C > Val1, 6, IF(Total < 0 & C < Val1, -6, 0));
            PS1.Name = "PS1";
            FormulaData PS2 = IF(Total > 0 & C > Val2, 5, IF(Total < 0 & C < Val2, -5, 0));
            PS2.Name = "PS2";
            FormulaData PS3 = IF(Total > 0 & C > Val3, 4, IF(Total < 0 & C < Val3, -4, 0));
            PS3.Name = "PS3";
            FormulaData PS4 = IF(Total > 0 & C > Val4, 3, IF(Total < 0 & C < Val4, -3, 0));
            PS4.Name = "PS4";
            FormulaData PS5 = IF(Total > 0 & C > Val5, 2, IF(Total < 0 & C < Val5, -2, 0));
            PS5.Name = "PS5";
            FormulaData PS6 = IF(Total > 0 & C > Val6, 1, IF(Total < 0 & C < Val6, -1, 0));
            PS6.Name = "PS6";

            // True only on the first bar of a run with PS3 at 4, that is, Total > 0 and C above
            // Val3 now but not on the previous bar. With the example levels, a close of 94.5 after
            // 93.8 fires, and a following close above 94 does not.
            FormulaData Event = PS3 == 4 & NOT(REF(PS3, 1) == 4);
            Event.Name = "Event";



            return new FormulaPackage(new FormulaData[] { Event }, "");

        }


        /// <summary>
        /// Same text as the Name of the single series Run returns.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
