/*
 * Ranks the ordering of four moving averages of the bar's average price into a score from -5 to 5.
 * It then combines that score with the Aroon extreme logic to produce Long and Short states and
 * their filled regions. Every Con, P and M term is zero unless its exact strict ordering holds.
 * The orderings are mutually exclusive, so the Total equals the score of the single ordering
 * present, or 0.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_PS_Aroon_Reversal_w_4MA_Rank : FormulaBase
    {
        /// <summary>
        /// N drives the Aroon lookup; N1 to N4 are the periods of SMA1 to SMA4.
        /// </summary>
        public double  N, N1, N2, N3, N4;

        public HK_PS_Aroon_Reversal_w_4MA_Rank()
        {
            this.AddParam("N", "14", "3", "100", "", FormulaParamType.Normal);
            this.AddParam("N1", "5", "2", "200", "", FormulaParamType.Normal);
            this.AddParam("N2", "20", "4", "250", "", FormulaParamType.Normal);
            this.AddParam("N3", "60", "8", "300", "", FormulaParamType.Normal);
            this.AddParam("N4", "120", "16", "350", "", FormulaParamType.Normal);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // this.L reaches the inherited low series. In this method, a bare L would bind to the
            // local L declared further down.
            FormulaData PR = (O + H + this.L + C) / 4;
            PR.Name = "Price";

            FormulaData SMA1 = MA(PR, N1);
            SMA1.Name = "SMA1";

            FormulaData SMA2 = MA(PR, N2);
            SMA2.Name = "SMA2";

            FormulaData SMA3 = MA(PR, N3);
            SMA3.Name = "SMA3";

            FormulaData SMA4 = MA(PR, N4);
            SMA4.Name = "SMA4";

            // Top score: each shorter-indexed average is above the next. With periods 5, 20, 60
            // and 120, this means the faster averages are stacked above the slower ones.
            FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");


            FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";

            FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";

            FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";

            // At most one of the three orderings can hold at a time, so the sum is 4 or 0, never 8
            // or 12.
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


            // Each negative score is given to the exact reverse of a positive ordering. For
            // example, 4>3>2>1 is the reverse of P5, and ConM4A's 3>4>2>1 is the reverse of Con4A.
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


            // The orderings SMA2>SMA4>SMA1>SMA3 and SMA3>SMA1>SMA4>SMA2 appear in no term, so they
            // score 0, as do any ties.
            FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1A.Name = "ConM1A";

            FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";

            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");


            // Example: SMA2 > SMA1 > SMA3 > SMA4 sets only Con4C, so Total is 4 and counts as
            // bullish for Long.
            FormulaData S = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            S.Name = "Total";
            S.SetAttrs("ColorBlack");

            FormulaData up = FML(DP, "Aroon(N)[Up]");
            up.Name = "A1";

            FormulaData down = FML(DP, "Aroon(N)[Down]");
            down.Name = "A2";

        


            // True only on bars where Aroon Up is exactly 100 and Down exactly 0; LB is the
            // opposite extreme.
            FormulaData LA = up == 100 & down == 0;
            LA.Name = "a";

            FormulaData LB = up == 0 & down == 100;
            LB.Name = "b";

            // The more recent extreme wins because BARSSINCE counts back to the latest occurrence.
            // Any positive Total qualifies, from 1 up to 5.
            FormulaData Long = BARSSINCE(LA) < BARSSINCE(LB) & S > 0;
            Long.Name = "Long";
            Long.SetAttrs("ColorGreen");


            FormulaData Short = BARSSINCE(LA) > BARSSINCE(LB) & S < 0;
            Short.Name = "Short";
            Short.SetAttrs("ColorRed");


            // Each region is filled between zero and the state series on the bars where that state
            // is active.
            FormulaData L = FILLRGN(Long > 0, 0, Long);
            FormulaData SS = FILLRGN(Short > 0, 0, Short);
            L.SetAttrs("Brush#50008000");
            SS.SetAttrs("Brush#50800000");

            // The raw 0/1 Long and Short series are returned along with their filled regions;
            // unlike the 105CC variants, no Event series is produced.
            return new FormulaPackage(new FormulaData[] { Long, Short, L, SS }, "");


        }



        public override string LongName
        {
            get
            {
                return "System";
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
