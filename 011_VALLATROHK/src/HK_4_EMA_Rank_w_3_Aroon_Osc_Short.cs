/*
 * Uses the same scoring of four exponential averages and the same three-period Aroon vote, but
 * fires Event only on the bar where the bearish state begins. A bar is bearish when both the
 * ranking score and the vote are negative. As in the neutral variant, the constructor registers N1
 * to N4, and Run reads those fields as average periods before building the Total, Z and Short
 * series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_Rank_w_3_Aroon_Osc_Short : FormulaBase
    {
        /// <summary>
        /// These stay 0 until the parameter values reach them. Renaming a field without renaming
        /// its AddParam entry cuts it off from its parameter.
        /// </summary>
        public double N1 = 0;
        public double N2 = 0;
        public double N3 = 0;
        public double N4 = 0;


        public HK_4_EMA_Rank_w_3_Aroon_Osc_Short()
        {
            this.AddParam("N1", "5", "2", "200", "");
            this.AddParam("N2", "20", "4", "250", "");
            this.AddParam("N3", "60", "8", "300", "");
            this.AddParam("N4", "120", "10", "350", "");

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Every series below is computed from bars read through this provider, so this
            // assignment must come first.
            this.DataProvider = DP;

            // A typical-price style input: H 20, L 16, O 17, C 19 averages to 18.
            FormulaData Price = (O + H + L + C) / 4;
            Price.Name = "Price";


            FormulaData SMA1 = EMA(Price, N1);
            SMA1.Name = "SMA1";

            FormulaData SMA2 = EMA(Price, N2);
            SMA2.Name = "SMA2";

            FormulaData SMA3 = EMA(Price, N3);
            SMA3.Name = "SMA3";

            FormulaData SMA4 = EMA(Price, N4);
            SMA4.Name = "SMA4";


            // Strict greater-than is used throughout, so a tie between any pair of averages fails
            // that test and yields 0.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";

            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";

            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";

            // Con4A, Con4B and Con4C describe different orderings, so at most one of them is 4. P4
            // is therefore 4 or 0, never 8 or 12.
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

            // The negative scores mirror the positive ones: reversing an ordering negates its
            // score. 4>3>2>1 is -5, and 3>4>2>1, the reverse of 1>2>4>3, is -4.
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


            // At most one of the ten terms is nonzero on any bar, so Total equals that single
            // score. For example, 4>3>1>2 gives -4.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");


            // Each line is the named Aroon formula's UP output minus its DOWN output, taken at
            // periods 3, 8 and 13.
            FormulaData Osc1 = FML("Aroon(3)[UP]") - FML("Aroon(3)[DOWN]");
            Osc1.Name = "Osc1";

            FormulaData Osc2 = FML("Aroon(8)[UP]") - FML("Aroon(8)[DOWN]");
            Osc2.Name = "Osc2";

            FormulaData Osc3 = FML("Aroon(13)[UP]") - FML("Aroon(13)[DOWN]");
            Osc3.Name = "Osc3";

            // The votes use > 0, so an oscillator reading of exactly 0 counts as a bearish -1.
            FormulaData Con1 = IF(Osc1 > 0, 1, -1);
            Con1.Name = "Con1";

            FormulaData Con2 = IF(Osc2 > 0, 1, -1);
            Con2.Name = "Con2";

            FormulaData Con3 = IF(Osc3 > 0, 1, -1);
            Con3.Name = "Con3";

            // Z is -3, -1, 1 or 3. Z < 0 therefore needs at least two of the three votes to be -1.
            FormulaData Z = Con1 + Con2 + Con3;
            Z.Name = "Z";
            Z.SetAttrs("Colorstick");


            FormulaData Long = Total > 0 & Z > 0;
            Long.Name = "Long";
            Long.SetAttrs("Width2,ColorBlack");

            // Short holds only when Total and Z are both below zero. Total 0 never qualifies,
            // whatever Z is.
            FormulaData Short = Total < 0 & Z < 0;
            Short.Name = "Short";
            Short.SetAttrs("Width2,ColorBlack");

            FormulaData Neutral = NOT(Long) & NOT(Short);
            Neutral.Name = "Neutral";
            Neutral.SetAttrs("Width2,ColorBlack");

            // Compared with 0.5, the 0/1 Short flag marks only the first bar of each bearish run.
            // A run of five short bars produces one event.
            FormulaData Event = CROSSABOVE(Short, 0.5);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            // Event is the only series returned, so it is this formula's whole output.
            return new FormulaPackage(new FormulaData[] { Event }, "");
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
