/*
 * Scores the trend of a bar on a chart and returns one series that marks when that score turns
 * neutral. Run ranks four EMAs of the average of open, high, low and close into a score from -5 to
 * +5. It then builds a smoothed oscillator from six pairs of EMAs of the close and sorts each bar
 * into one of four states by the oscillator's sign and direction. The score and the oscillator's
 * direction together decide Long, Short or Neutral. Only the Event series is packaged and
 * returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_Rank_w_Guppy_MMA_Neutral : FormulaBase
    {
        /// <summary>
        /// N1 to N4 are used in Run as the periods of the four ranked EMAs.
        /// </summary>
        public double N1, N2, N3, N4;
        public HK_4_EMA_Rank_w_Guppy_MMA_Neutral()
        {
            AddParam("N1", "5", "2", "200", "");
            AddParam("N2", "20", "4", "250", "");
            AddParam("N3", "60", "8", "300", "");
            AddParam("N4", "120", "10", "350", "");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Price is the mean of the four bar prices, so a bar with O=10, H=14, L=8, C=12 gives
            // 11.
            var Price = (O + H + L + C) / 4; 
            Price.Name = "Price";

            // Raw EMA Ranking ---------------------
            var SMA1 = EMA(Price, N1); SMA1.Name = "SMA1";
            var SMA2 = EMA(Price, N2); SMA2.Name = "SMA2";
            var SMA3 = EMA(Price, N3); SMA3.Name = "SMA3";
            var SMA4 = EMA(Price, N4); SMA4.Name = "SMA4";

            // Each IF below tests one strict ordering of the four EMAs, and each ordering appears
            // only once. At most one term is nonzero per bar, so Total holds a single rank. Ties
            // match no ordering and score 0.
            var P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0); P5.Name = "P5"; P5.SetAttrs("Width2,PointDot,ColorGreen");
            var Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0); Con4A.Name = "Con4A";
            var Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0); Con4B.Name = "Con4B";
            var Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0); Con4C.Name = "Con4C";
            var P4 = Con4A + Con4B + Con4C; P4.Name = "P4"; P4.SetAttrs("Width2,PointDot,ColorGreen");

            var P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0); P3.Name = "P3"; P3.SetAttrs("Width2,PointDot,ColorGreen");

            var Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0); Con2A.Name = "Con2A";
            var Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0); Con2B.Name = "Con2B";
            var Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0); Con2C.Name = "Con2C";
            var Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0); Con2D.Name = "Con2D";
            var P2 = Con2A + Con2B + Con2C + Con2D; P2.Name = "P2"; P2.SetAttrs("Width2,PointDot,ColorGreen");

            var Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0); Con1A.Name = "Con1A";
            var Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0); Con1B.Name = "Con1B";
            var P1 = Con1A + Con1B; P1.Name = "P1"; P1.SetAttrs("Width2,PointDot,ColorGreen");

            var M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0); M5.Name = "M5"; M5.SetAttrs("Width2,PointDot,ColorRed");
            var ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0); ConM4A.Name = "ConM4A";
            var ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0); ConM4B.Name = "ConM4B";
            var ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0); ConM4C.Name = "ConM4C";
            var M4 = ConM4A + ConM4B + ConM4C; M4.Name = "M4"; M4.SetAttrs("Width2,PointDot,ColorRed");

            var M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0); M3.Name = "M3"; M3.SetAttrs("Width2,PointDot,ColorRed");

            var ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0); ConM2A.Name = "ConM2A";
            var ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0); ConM2B.Name = "ConM2B";
            var ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0); ConM2C.Name = "ConM2C";
            var ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0); ConM2D.Name = "ConM2D";
            var M2 = ConM2A + ConM2B + ConM2C + ConM2D; M2.Name = "M2"; M2.SetAttrs("Width2,PointDot,ColorRed");

            var ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0); ConM1A.Name = "ConM1A";
            var ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0); ConM1B.Name = "ConM1B";
            var M1 = ConM1A + ConM1B; M1.Name = "M1"; M1.SetAttrs("Width2,PointDot,ColorRed");

            // Of the 24 possible orderings, 22 are listed. The orderings 2>4>1>3 and 3>1>4>2 add
            // nothing, so they leave Total at 0, the same as a tie.
            var Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1; 
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");


        
             // MMA Oscillator -----------------------

            var OS1 = EMA(CLOSE, 3) - EMA(CLOSE, 30); OS1.Name = "OS1";
            var OS2 = EMA(CLOSE, 5) - EMA(CLOSE, 35); OS2.Name = "OS2";
            var OS3 = EMA(CLOSE, 8) - EMA(CLOSE, 40); OS3.Name = "OS3"; 
            var OS4 = EMA(CLOSE, 10) - EMA(CLOSE, 45); OS4.Name = "OS4";
            var OS5 = EMA(CLOSE, 12) - EMA(CLOSE, 50); OS5.Name = "OS5";
            var OS6 = EMA(CLOSE, 15) - EMA(CLOSE, 60); OS6.Name = "OS6";
            // The six oscillators are weighted 1 to 6 and divided by 21, the sum of the weights.
            // If every OS equals x, the average is x. The two nested 2-bar MAs then smooth that
            // average.
            var OST = MA(MA((OS1+OS2*2+OS3*3+OS4*4+OS5*5+OS6*6)/(1+2+3+4+5+6), 2), 2); OST.Name = "OST";

            // An OST of exactly 0 counts as bullish (Con1). An OST equal to its previous value
            // sets neither Con3 nor Con4, so all four state flags are 0 on that bar.
            var Con1 = OST >= 0.0; Con1.Name = "Con1";
            var Con2 = OST < 0.0; Con2.Name = "Con2";
            var Con3 = OST > REF(OST, 1); Con3.Name = "Con3";
            var Con4 = OST < REF(OST, 1); Con4.Name = "Con4";

            var BullRise = IF(Con1 & Con3, 1, 0); BullRise.Name = "BullRise"; BullRise.SetAttrs("Width2,ColorLime");
            var BullFall = IF(Con1 & Con4, 1, 0); BullFall.Name = "BullFall"; BullFall.SetAttrs("Width2,ColorGreen");
            var BearFall = IF(Con2 & Con4, 1, 0); BearFall.Name = "BearFall"; BearFall.SetAttrs("Width2,ColorRed");
            var BearRise = IF(Con2 & Con3, 1, 0); BearRise.Name = "BearRise"; BearRise.SetAttrs("Width2,ColorDarkRed");

            // Find Edge ----------------------------

            var Long = (Total > 0 & BullRise == 1) | (Total > 0 & BearRise == 1); Long.Name = "Long"; Long.SetAttrs("Width2,ColorBlack");
            var Short = (Total < 0 & BullFall == 1) | (Total < 0 & BearFall == 1); Short.Name = "Short"; Short.SetAttrs("Width2,ColorBlack");
            // Neutral is set whenever neither condition holds, and this includes every bar where
            // Total is 0.
            var Neutral = NOT(Long) & NOT(Short); Neutral.Name ="Neutral"; Neutral.SetAttrs("Width2,ColorBlack");

            // Display Edge -------------------------

            var Event = CROSSABOVE(Neutral,0.5); Event.Name = "Event"; Event.SetAttrs("ColorBlue");
            return new FormulaPackage(new FormulaData[] { Event });
        }

        /// <summary>
        /// The returned series is also named Event.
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
