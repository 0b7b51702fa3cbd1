/*
 * Scores how two groups of four moving averages of the bar's mean price are stacked, and flags
 * bars where the combined score crosses below the slow group's score. Run builds eight averages
 * from the periods N1–N8. It then matches each group's strict ordering against fixed patterns
 * worth ±1 to ±5 for the fast group and ±10 to ±50 for the slow group. The fast sum Total and the
 * slow sum Totala are added into Totalb, and only the crossing signal Event is returned in the
 * package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_8_MA_Ranking_Short : FormulaBase
    {
        
        #region 參數
        /// <summary>
        /// Periods read by Run: N1–N4 feed the fast averages SMA1–SMA4 and N5–N8 feed the slow
        /// averages SMA1a–SMA4a, each passed to MA as it stands.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        #endregion

        /// <summary>
        /// Registers the eight parameters under the field names. Taking the first number of each
        /// call as the default, the periods are 4, 8, 12 and 16 for the fast group and 20, 40, 60
        /// and 80 for the slow group. Each group's averages therefore go from shortest to longest.
        /// </summary>
        public HK_8_MA_Ranking_Short()
            : base()
        {
            // 初始化各个参数的默认值
            this.AddParam("N1", "4", "4", "100", "", FormulaParamType.Normal);
            this.AddParam("N2", "8", "6", "105", "", FormulaParamType.Normal);
            this.AddParam("N3", "12", "8", "110", "", FormulaParamType.Normal);
            this.AddParam("N4", "16", "10", "120", "", FormulaParamType.Normal);
            this.AddParam("N5", "20", "15", "200", "", FormulaParamType.Normal);
            this.AddParam("N6", "40", "20", "210", "", FormulaParamType.Normal);
            this.AddParam("N7", "60", "30", "220", "", FormulaParamType.Normal);
            this.AddParam("N8", "80", "40", "250", "", FormulaParamType.Normal);
        }

        /// <summary>
        /// Works element by element over the bars from DP. Every condition and sum below is a
        /// per-bar series, not a single value.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stored first so that the base-class price series O, H, L and C read next refer to
            // this provider.
            this.DataProvider = DP;

            // Mean of open, high, low and close; a bar with O=10, H=12, L=8 and C=10 gives 10. All
            // eight averages are taken of this one series.
            FormulaData price = (this.O + this.H + this.L + this.C) / 4.0;
            price.Name = "Price";

            // Fast group. With the default periods SMA1 is the shortest and SMA4 the longest, so
            // SMA1 > SMA2 > SMA3 > SMA4 is the fully rising stack that P5 rewards.
            FormulaData SMA1 = FormulaBase.MA(price, N1);
            SMA1.Name = "SMA1";

            FormulaData SMA2 = FormulaBase.MA(price, N2);
            SMA2.Name = "SMA2";

            FormulaData SMA3 = FormulaBase.MA(price, N3);
            SMA3.Name = "SMA3";

            FormulaData SMA4 = FormulaBase.MA(price, N4);
            SMA4.Name = "SMA4";

            // Slow group, scored below with the same orderings as the fast group but at ten times
            // the weight.
            FormulaData SMA1a = FormulaBase.MA(price, N5);
            SMA1a.Name = "SMA1a";

            FormulaData SMA2a = FormulaBase.MA(price, N6);
            SMA2a.Name = "SMA2a";

            FormulaData SMA3a = FormulaBase.MA(price, N7);
            SMA3a.Name = "SMA3a";

            FormulaData SMA4a = FormulaBase.MA(price, N8);
            SMA4a.Name = "SMA4a";

            // All comparisons are strict, so on a bar where any two averages of a group are equal
            // no pattern matches and that group scores 0. Each pattern fixes a complete order of
            // the four averages, so at most one pattern per group is true on any bar.
            FormulaData P5 = FormulaBase.IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
            P5.Name = "P5";
            P5.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con4A = FormulaBase.IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
            Con4A.Name = "Con4A";
            FormulaData Con4B = FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
            Con4B.Name = "Con4B";
            FormulaData Con4C = FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
            Con4C.Name = "Con4C";
            // At most one of the three conditions holds on a bar, so P4 is either 4 or 0; the same
            // holds for every other summed score.
            FormulaData P4 = Con4A + Con4B + Con4C;
            P4.Name = "P4";
            P4.SetAttrs("Width2,PointDot,ColorGreen");

            // Each negative pattern below is the exact reverse of a positive one with the sign
            // flipped. For example, 2>1>4>3 scores +3 here and its reverse 3>4>1>2 scores −3 in
            // M3.
            FormulaData P3 = FormulaBase.IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
            P3.Name = "P3";
            P3.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con2A = FormulaBase.IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
            Con2A.Name = "Con2A";
            FormulaData Con2B = FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
            Con2B.Name = "Con2B";
            FormulaData Con2C = FormulaBase.IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
            Con2C.Name = "Con2C";
            FormulaData Con2D = FormulaBase.IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
            Con2D.Name = "Con2D";
            FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
            P2.Name = "P2";
            P2.SetAttrs("Width2,PointDot,ColorGreen");

            // Of the 24 possible orderings, 22 are scored. The orders 2>4>1>3 and 3>1>4>2 match no
            // pattern and leave the group's score at 0.
            FormulaData Con1A = FormulaBase.IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
            Con1A.Name = "Con1A";
            FormulaData Con1B = FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
            Con1B.Name = "Con1B";
            FormulaData P1 = Con1A + Con1B;
            P1.Name = "P1";
            P1.SetAttrs("Width2,PointDot,ColorGreen");

            // Fully falling stack, the reverse of P5, and the lowest fast score.
            FormulaData M5 = FormulaBase.IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
            M5.Name = "M5";
            M5.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM4A = FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
            ConM4A.Name = "ConM4A";
            FormulaData ConM4B = FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
            ConM4B.Name = "ConM4B";
            FormulaData ConM4C = FormulaBase.IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
            ConM4C.Name = "ConM4C";
            FormulaData M4 = ConM4A + ConM4B + ConM4C;
            M4.Name = "M4";
            M4.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M3 = FormulaBase.IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
            M3.Name = "M3";
            M3.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM2A = FormulaBase.IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
            ConM2A.Name = "ConM2A";
            FormulaData ConM2B = FormulaBase.IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
            ConM2B.Name = "ConM2B";
            FormulaData ConM2C = FormulaBase.IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
            ConM2C.Name = "ConM2C";
            FormulaData ConM2D = FormulaBase.IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
            ConM2D.Name = "ConM2D";
            FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
            M2.Name = "M2";
            M2.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM1A = FormulaBase.IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
            ConM1A.Name = "ConM1A";
            FormulaData ConM1B = FormulaBase.IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
            ConM1B.Name = "ConM1B";
            FormulaData M1 = ConM1A + ConM1B;
            M1.Name = "M1";
            M1.SetAttrs("Width2,PointDot,ColorRed");

            // The slow patterns repeat the fast ones in order and sign, scaled by 10. The slow
            // score is therefore a multiple of 10 from −50 to 50, while the fast score stays
            // within −5 to 5.
            FormulaData P5a = FormulaBase.IF(SMA1a > SMA2a & SMA2a > SMA3a & SMA3a > SMA4a, 50, 0);
            P5a.Name = "P5a";
            P5a.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con4Aa = FormulaBase.IF(SMA1a > SMA2a & SMA2a > SMA4a & SMA4a > SMA3a, 40, 0);
            Con4Aa.Name = "Con4Aa";
            FormulaData Con4Ba = FormulaBase.IF(SMA1a > SMA3a & SMA3a > SMA2a & SMA2a > SMA4a, 40, 0);
            Con4Ba.Name = "Con4Ba";
            FormulaData Con4Ca = FormulaBase.IF(SMA2a > SMA1a & SMA1a > SMA3a & SMA3a > SMA4a, 40, 0);
            Con4Ca.Name = "Con4Ca";
            FormulaData P4a = Con4Aa + Con4Ba + Con4Ca;
            P4a.Name = "P4a";
            P4a.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData P3a = FormulaBase.IF(SMA2a > SMA1a & SMA1a > SMA4a & SMA4a > SMA3a, 30, 0);
            P3a.Name = "P3a";
            P3a.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con2Aa = FormulaBase.IF(SMA1a > SMA3a & SMA3a > SMA4a & SMA4a > SMA2a, 20, 0);
            Con2Aa.Name = "Con2Aa";
            FormulaData Con2Ba = FormulaBase.IF(SMA1a > SMA4a & SMA4a > SMA2a & SMA2a > SMA3a, 20, 0);
            Con2Ba.Name = "Con2Ba";
            FormulaData Con2Ca = FormulaBase.IF(SMA2a > SMA3a & SMA3a > SMA1a & SMA1a > SMA4a, 20, 0);
            Con2Ca.Name = "Con2Ca";
            FormulaData Con2Da = FormulaBase.IF(SMA3a > SMA1a & SMA1a > SMA2a & SMA2a > SMA4a, 20, 0);
            Con2Da.Name = "Con2Da";
            FormulaData P2a = Con2Aa + Con2Ba + Con2Ca + Con2Da;
            P2a.Name = "P2a";
            P2a.SetAttrs("Width2,PointDot,ColorGreen");

            FormulaData Con1Aa = FormulaBase.IF(SMA1a > SMA4a & SMA4a > SMA3a & SMA3a > SMA2a, 10, 0);
            Con1Aa.Name = "Con1Aa";
            FormulaData Con1Ba = FormulaBase.IF(SMA3a > SMA2a & SMA2a > SMA1a & SMA1a > SMA4a, 10, 0);
            Con1Ba.Name = "Con1Ba";
            FormulaData P1a = Con1Aa + Con1Ba;
            P1a.Name = "P1a";
            P1a.SetAttrs("Width2,PointDot,ColorGreen");

            // Fully falling slow stack, the reverse of P5a.
            FormulaData M5a = FormulaBase.IF(SMA4a > SMA3a & SMA3a > SMA2a & SMA2a > SMA1a, -50, 0);
            M5a.Name = "M5a";
            M5a.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM4Aa = FormulaBase.IF(SMA3a > SMA4a & SMA4a > SMA2a & SMA2a > SMA1a, -40, 0);
            ConM4Aa.Name = "ConM4Aa";
            FormulaData ConM4Ba = FormulaBase.IF(SMA4a > SMA2a & SMA2a > SMA3a & SMA3a > SMA1a, -40, 0);
            ConM4Ba.Name = "ConM4Ba";
            FormulaData ConM4Ca = FormulaBase.IF(SMA4a > SMA3a & SMA3a > SMA1a & SMA1a > SMA2a, -40, 0);
            ConM4Ca.Name = "ConM4Ca";
            FormulaData M4a = ConM4Aa + ConM4Ba + ConM4Ca;
            M4a.Name = "M4a";
            M4a.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData M3a = FormulaBase.IF(SMA3a > SMA4a & SMA4a > SMA1a & SMA1a > SMA2a, -30, 0);
            M3a.Name = "M3a";
            M3a.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM2Aa = FormulaBase.IF(SMA2a > SMA4a & SMA4a > SMA3a & SMA3a > SMA1a, -20, 0);
            ConM2Aa.Name = "ConM2Aa";
            FormulaData ConM2Ba = FormulaBase.IF(SMA3a > SMA2a & SMA2a > SMA4a & SMA4a > SMA1a, -20, 0);
            ConM2Ba.Name = "ConM2Ba";
            FormulaData ConM2Ca = FormulaBase.IF(SMA4a > SMA1a & SMA1a > SMA3a & SMA3a > SMA2a, -20, 0);
            ConM2Ca.Name = "ConM2Ca";
            FormulaData ConM2Da = FormulaBase.IF(SMA4a > SMA2a & SMA2a > SMA1a & SMA1a > SMA3a, -20, 0);
            ConM2Da.Name = "ConM2Da";
            FormulaData M2a = ConM2Aa + ConM2Ba + ConM2Ca + ConM2Da;
            M2a.Name = "M2a";
            M2a.SetAttrs("Width2,PointDot,ColorRed");

            FormulaData ConM1Aa = FormulaBase.IF(SMA2a > SMA3a & SMA3a > SMA4a & SMA4a > SMA1a, -10, 0);
            ConM1Aa.Name = "ConM1Aa";

            FormulaData ConM1Ba = FormulaBase.IF(SMA4a > SMA1a & SMA1a > SMA2a & SMA2a > SMA3a, -10, 0);
            ConM1Ba.Name = "ConM1Ba";

            FormulaData M1a = ConM1Aa + ConM1Ba;
            M1a.Name = "M1a";
            M1a.SetAttrs("Width2,PointDot,ColorRed");

            // Sum of the fast patterns. Since at most one is nonzero, Total equals the score of
            // the single matching ordering, between −5 and 5, or 0 when there are ties or an
            // unscored order.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";

            // Slow score, between −50 and 50 under the same rules as Total.
            FormulaData Totala = P5a + P4a + P3a + P2a + P1a + M5a + M4a + M3a + M2a + M1a;
            Totala.Name = "Totala";
            Totala.SetAttrs("width2,ColorBlue");

            // Example: fast order 1>2>3>4 gives Total 5 and slow order 2>1>4>3 gives Totala 30, so
            // Totalb is 35.
            FormulaData Totalb = Total + Totala;
            Totalb.Name = "Totalb";
            Totalb.SetAttrs("Width2, ColorBlack");

            // Totalb minus Totala is exactly Total, so the slow score moves both lines equally.
            // Whether Totalb sits below Totala depends only on the fast score being negative. For
            // example, Total going from 2 to −1 moves Totalb from Totala+2 to Totala−1, which
            // crosses below.
            FormulaData Event = FormulaBase.CROSSBELOW(Totalb, Totala); 
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            // The package carries the single Event series. The scores built above reach it only
            // through the crossing.
            return new FormulaPackage(new FormulaData[] {
                    Event
                }, "");
        }

        /// <summary>
        /// Display name, the same text as the name given to the returned series.
        /// </summary>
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
