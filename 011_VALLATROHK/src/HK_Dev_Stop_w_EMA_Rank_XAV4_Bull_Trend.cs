/*
 * Scores the order of four exponential averages of the bar's mean price, then flags bars where
 * that score is positive and the close crosses above a band. Price feeds four EMA series, strict
 * order tests on them sum into Total, and Total chooses an HHV or an LLV form for each Val band
 * built from AVTR and SD. Only Event is returned; the other series are named and styled but not
 * packaged.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Dev_Stop_w_EMA_Rank_XAV4_Bull_Trend : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public HK_Dev_Stop_w_EMA_Rank_XAV4_Bull_Trend()
        { 
            // Registers N1 to N4 as Int parameters; Run passes the fields N1 to N4 as the EMA
            // periods of SMA1 to SMA4.
            AddParam("N1","5","2","200","",FormulaParamType.Int);
            AddParam("N2","20","4","250","",FormulaParamType.Int);
            AddParam("N3","60","8","300","",FormulaParamType.Int);
            AddParam("N4","120","16","350","",FormulaParamType.Int);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before O, H, L and C are read.
            DataProvider = DP;

            //5,20,60,120 Bull Trend Following 
            FormulaData Price = (O + H + L + C) / 4;
            // Price averages the four bar prices, e.g. 20, 24, 18 and 22 give 84 / 4 = 21.
            Price.Name = "Price";
            FormulaData SMA1 = EMA(Price, N1); SMA1.Name = "SMA1";
            FormulaData SMA2 = EMA(Price, N2); SMA2.Name = "SMA2";
            FormulaData SMA3 = EMA(Price, N3); SMA3.Name = "SMA3";
            FormulaData SMA4 = EMA(Price, N4); SMA4.Name = "SMA4";

            // Each IF matches one strict order of the four series, so at most one P or M term is
            // nonzero per bar; this one scores 5.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");


            // These three orders exclude each other, so their sum P4 is 4 or 0.
            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B";
            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C";

            FormulaData P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");
            FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");

            // Four exclusive orders, so P2 is 2 or 0.
            FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A";
            FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B";
            FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C";
            FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");

            //5,20,60,120 Bear Trend Following
            FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");

            // Mirrors of the positive tests; M5 is the fully reversed order scoring -5.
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
            // Total runs from -5 to 5. SMA2 > SMA4 > SMA1 > SMA3, SMA3 > SMA1 > SMA4 > SMA2 and
            // any tie match no test, so Total stays 0.
            FormulaData Total = P5+P4+P3+P2+P1+M5+M4+M3+M2+M1; Total.Name = "Total"; Total.SetAttrs("ColorStick,ColorBlack");
           
            // AVTR and SD are the 20-bar MA and STD of the spread between HHV(H, 2) and LLV(L, 2).
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20); AVTR.Name = "AVTR";
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20); SD.Name = "SD";
        
            // Total above 0 picks the HHV form below H; 0 or below picks the LLV form above L.
            // Val6 to Val1 differ only in SD multiple, from 4 down to -1.
            FormulaData Val6 = IF(Total>0, (HHV(H - AVTR - 4 * SD, 20)),(LLV(L + AVTR + 4*SD, 20))); Val6.Name = "Val6"; Val6.SetAttrs("crossdot");
            FormulaData Val5 = IF(Total > 0, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20)); Val5.Name = "Val5"; Val5.SetAttrs("crossdot");
            // Val4 is the band Event tests, two SD beyond AVTR.
            FormulaData Val4 = IF(Total > 0, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20)); Val4.Name = "Val4"; Val4.SetAttrs("crossdot");
            FormulaData Val3 = IF(Total > 0, HHV(H - AVTR - 1 * SD, 20), LLV(L + AVTR + 1 * SD, 20)); Val3.Name = "Val3"; Val3.SetAttrs("crossdot");
            FormulaData Val2 = IF(Total > 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20)); Val2.Name = "Val2"; Val2.SetAttrs("crossdot");
            FormulaData Val1 = IF(Total > 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20)); Val1.Name = "Val1"; Val1.SetAttrs("crossdot");


            //Long Entry
            
            FormulaData Event = Total > 0 & CROSSABOVE(C, Val4); Event.Name = "Event"; Event.SetAttrs("ColorGreen");

            // Event needs Total > 0, so Val4 is always its HHV branch here: H = 100, AVTR = 3 and
            // SD = 1 give 100 - 3 - 2 = 95 per bar before HHV over 20 bars.
            return new FormulaPackage(new FormulaData[] { Event }, "");


        }

        /// <summary>
        /// LongName and Description return fixed strings.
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
