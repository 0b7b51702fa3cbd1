/*
 * Ranks the ordering of eight exponential moving averages of the bar midpoint between open and
 * close, and combines that rank with a smoothed momentum oscillator to mark the bars where a
 * directional state ends. Run builds four shorter averages (the D group) and four longer ones (the
 * W group). It maps each group's strict ordering to a score and adds the two scores into TRank. A
 * weighted blend of six fast-minus-slow EMA gaps, smoothed twice, gives OST, whose sign and slope
 * split bars into four states. Long and Short join the D score with OST's slope, and only the
 * Event series is returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_Rank_w_MTF_w_Guppy_MMA_Neutral : FormulaBase
    {
        /// <summary>
        /// Periods for the eight averages: N1 to N4 feed the D group and N5 to N8 the W group.
        /// </summary>
        public double N1 = 0;
        public double N2 = 0;
        public double N3 = 0;
        public double N4 = 0;
        public double N5 = 0;
        public double N6 = 0;
        public double N7 = 0;
        public double N8 = 0;

        public HK_4_EMA_Rank_w_MTF_w_Guppy_MMA_Neutral()
        {
            // Each period is registered under its field's name with a default and bounds of 0 and
            // 100, so defaults run 3, 6, 9, 12 for D and 15, 30, 45, 60 for W.
            AddParam("N1", "3", "0", "100", "");
            AddParam("N2", "6", "0", "100", "");
            AddParam("N3", "9", "0", "100", "");
            AddParam("N4", "12", "0", "100", "");
            AddParam("N5", "15", "0", "100", "");
            AddParam("N6", "30", "0", "100", "");
            AddParam("N7", "45", "0", "100", "");
            AddParam("N8", "60", "0", "100", "");

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series is built, because O, C, CLOSE and the EMA
            // calls below read bars through it.
            this.DataProvider = DP;

            // The midpoint of open and close, not the close, is the input to all eight ranked
            // averages.
            FormulaData Price = (O + C) / 2.0;
            Price.Name = "Price";

            FormulaData D1 = EMA(Price, N1);
            D1.Name = "D1";

            FormulaData D2 = EMA(Price, N2);
            D2.Name = "D2";

            FormulaData D3 = EMA(Price, N3);
            D3.Name = "D3";

            FormulaData D4 = EMA(Price, N4);
            D4.Name = "D4";

            FormulaData W1 = EMA(Price, N5);
            W1.Name = "W1";

            FormulaData W2 = EMA(Price, N6);
            W2.Name = "W2";

            FormulaData W3 = EMA(Price, N7);
            W3.Name = "W3";

            FormulaData W4 = EMA(Price, N8);
            W4.Name = "W4";

            // Each IF tests one strict ordering of D1 to D4. Orderings exclude each other, so at
            // most one term fires per bar. Fully stacked D1 > D2 > D3 > D4 scores +5, the reverse
            // scores -5, and mixed orders score in between.
            FormulaData DP5 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5.0, 0.0);
            DP5.Name = "DP5";

            FormulaData DP4C1 = IF(D1 > D2 & D2 > D4 & D4 > D3, 4, 0);
            DP4C1.Name = "DP4C1";

            FormulaData DP4C2 = IF(D1 > D3 & D3 > D2 & D2 > D4, 4, 0);
            DP4C2.Name = "DP4C2";

            FormulaData DP4C3 = IF(D2 > D1 & D1 > D3 & D3 > D4, 4, 0);
            DP4C3.Name = "DP4C3";

            FormulaData DP4 = DP4C1 + DP4C2 + DP4C3;
            DP4.Name = "DP4";

            FormulaData DP3 = IF(D2 > D1 & D1 > D4 & D4 > D3, 3, 0);
            DP3.Name = "DP3";

            FormulaData DP2C1 = IF(D1 > D3 & D3 > D4 & D4 > D2, 2, 0);
            DP2C1.Name = "DP2C1";

            FormulaData DP2C2 = IF(D1 > D4 & D4 > D2 & D2 > D3, 2, 0);
            DP2C2.Name = "DP2C2";

            FormulaData DP2C3 = IF(D2 > D3 & D3 > D1 & D1 > D4, 2, 0);
            DP2C3.Name = "DP2C3";

            FormulaData DP2C4 = IF(D3 > D1 & D1 > D2 & D2 > D4, 2, 0);
            DP2C4.Name = "DP2C4";

            FormulaData DP2 = DP2C1 + DP2C2 + DP2C3 + DP2C4;
            DP2.Name = "DP2";

            FormulaData DP1C1 = IF(D1 > D4 & D4 > D3 & D3 > D2, 1, 0);
            DP1C1.Name = "DP1C1";

            FormulaData DP1C2 = IF(D3 > D2 & D2 > D1 & D1 > D4, 1, 0);
            DP1C2.Name = "DP1C2";

            FormulaData DP1 = DP1C1 + DP1C2;
            DP1.Name = "DP1";

            FormulaData DM5 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5.0, 0);
            DM5.Name = "DM5";

            FormulaData DM4C1 = IF(D3 > D4 & D4 > D2 & D2 > D1, -4, 0);
            DM4C1.Name = "DM4C1";

            FormulaData DM4C2 = IF(D4 > D2 & D2 > D3 & D3 > D1, -4, 0);
            DM4C2.Name = "DM4C2";

            FormulaData DM4C3 = IF(D4 > D3 & D3 > D1 & D1 > D2, -4, 0);
            DM4C3.Name = "DM4C3";

            FormulaData DM4 = DM4C1 + DM4C2 + DM4C3;
            DM4.Name = "DM4";

            FormulaData DM3 = IF(D3 > D4 & D4 > D1 & D1 > D2, -3, 0);
            DM3.Name = "DM3";

            FormulaData DM2C1 = IF(D2 > D4 & D4 > D3 & D3 > D1, -2, 0);
            DM2C1.Name = "DM2C1";

            FormulaData DM2C2 = IF(D3 > D2 & D2 > D4 & D4 > D1, -2, 0);
            DM2C2.Name = "DM2C2";

            FormulaData DM2C3 = IF(D4 > D1 & D1 > D3 & D3 > D2, -2, 0);
            DM2C3.Name = "DM2C3";

            FormulaData DM2C4 = IF(D4 > D2 & D2 > D1 & D1 > D3, -2, 0);
            DM2C4.Name = "DM2C4";

            FormulaData DM2 = DM2C1 + DM2C2 + DM2C3 + DM2C4;
            DM2.Name = "DM2";

            FormulaData DM1C1 = IF(D2 > D3 & D3 > D4 & D4 > D1, -1, 0);
            DM1C1.Name = "DM1C1";

            FormulaData DM1C2 = IF(D4 > D1 & D1 > D2 & D2 > D3, -1, 0);
            DM1C2.Name = "DM1C2";

            FormulaData DM1 = DM1C1 + DM1C2;
            DM1.Name = "DM1";

            // The table scores 22 of the 24 orderings. D2 > D4 > D1 > D3, D3 > D1 > D4 > D2 and
            // any tie between two averages match nothing and give 0, so DRank is an integer from
            // -5 to 5.
            FormulaData DRank = DP5 + DP4 + DP3 + DP2 + DP1 + DM5 + DM4 + DM3 + DM2 + DM1;
            DRank.Name = "DRank";

            // The same ordering table as the D group, scaled by ten, so WRank takes multiples of
            // ten from -50 to 50 and never overlaps DRank's digit.
            FormulaData WP5 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50, 0);
            WP5.Name = "WP5";

            FormulaData WP4C1 = IF(W1 > W2 & W2 > W4 & W4 > W3, 40, 0);
            WP4C1.Name = "WP4C1";

            FormulaData WP4C2 = IF(W1 > W3 & W3 > W2 & W2 > W4, 40, 0);
            WP4C2.Name = "WP4C2";

            FormulaData WP4C3 = IF(W2 > W1 & W1 > W3 & W3 > W4, 40, 0);
            WP4C3.Name = "WP4C3";

            FormulaData WP4 = WP4C1 + WP4C2 + WP4C3;
            WP4.Name = "WP4";

            FormulaData WP3 = IF(W2 > W1 & W1 > W4 & W4 > W3, 30, 0);
            WP3.Name = "WP3";

            FormulaData WP2C1 = IF(W1 > W3 & W3 > W4 & W4 > W2, 20, 0);
            WP2C1.Name = "WP2C1";

            FormulaData WP2C2 = IF(W1 > W4 & W4 > W2 & W2 > W3, 20, 0);
            WP2C2.Name = "WP2C2";

            FormulaData WP2C3 = IF(W2 > W3 & W3 > W1 & W1 > W4, 20, 0);
            WP2C3.Name = "WP2C3";

            FormulaData WP2C4 = IF(W3 > W1 & W1 > W2 & W2 > W4, 20, 0);
            WP2C4.Name = "WP2C4";

            FormulaData WP2 = WP2C1 + WP2C2 + WP2C3 + WP2C4;
            WP2.Name = "WP2";

            FormulaData WP1C1 = IF(W1 > W4 & W4 > W3 & W3 > W2, 10, 0);
            WP1C1.Name = "WP1C1";

            FormulaData WP1C2 = IF(W3 > W2 & W2 > W1 & W1 > W4, 10, 0);
            WP1C2.Name = "WP1C2";

            FormulaData WP1 = WP1C1 + WP1C2;
            WP1.Name = "WP1";

            FormulaData WM5 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50, 0);
            WM5.Name = "WM5";

            FormulaData WM4C1 = IF(W3 > W4 & W4 > W2 & W2 > W1, -40, 0);
            WM4C1.Name = "WM4C1";

            FormulaData WM4C2 = IF(W4 > W2 & W2 > W3 & W3 > W1, -40, 0);
            WM4C2.Name = "WM4C2";

            FormulaData WM4C3 = IF(W4 > W3 & W3 > W1 & W1 > W2, -40, 0);
            WM4C3.Name = "WM4C3";

            FormulaData WM4 = WM4C1 + WM4C2 + WM4C3;
            WM4.Name = "WM4";

            FormulaData WM3 = IF(W3 > W4 & W4 > W1 & W1 > W2, -30, 0);
            WM3.Name = "WM3";

            FormulaData WM2C1 = IF(W2 > W4 & W4 > W3 & W3 > W1, -20, 0);
            WM2C1.Name = "WM2C1";

            FormulaData WM2C2 = IF(W3 > W2 & W2 > W4 & W4 > W1, -20, 0);
            WM2C2.Name = "WM2C2";

            FormulaData WM2C3 = IF(W4 > W1 & W1 > W3 & W3 > W2, -20, 0);
            WM2C3.Name = "WM2C3";

            FormulaData WM2C4 = IF(W4 > W2 & W2 > W1 & W1 > W3, -20, 0);
            WM2C4.Name = "WM2C4";

            FormulaData WM2 = WM2C1 + WM2C2 + WM2C3 + WM2C4;
            WM2.Name = "WM2";

            FormulaData WM1C1 = IF(W2 > W3 & W3 > W4 & W4 > W1, -10, 0);
            WM1C1.Name = "WM1C1";

            FormulaData WM1C2 = IF(W4 > W1 & W1 > W2 & W2 > W3, -10, 0);
            WM1C2.Name = "WM1C2";

            FormulaData WM1 = WM1C1 + WM1C2;
            WM1.Name = "WM1";

            FormulaData WRank = WP5 + WP4 + WP3 + WP2 + WP1 + WM5 + WM4 + WM3 + WM2 + WM1;
            WRank.Name = "WRank";

           

            // Because the scales differ, the tens come from W and the units from D. For example,
            // DRank 3 with WRank -20 gives TRank -17.
            FormulaData TRank = DRank + WRank;
            TRank.Name = "TRank";
            TRank.SetAttrs("width2,ColorBlack");

            //Signal

            FormulaData OS1 = EMA(CLOSE, 3) - EMA(CLOSE, 30);
            OS1.Name = "OS1";

            FormulaData OS2 = EMA((Price), 5) - EMA((Price), 35);//5
            OS2.Name = "OS2";

            FormulaData OS3 = EMA((Price), 8) - EMA((Price), 40);//8
            OS3.Name = "OS3";

            FormulaData OS4 = EMA((Price), 10) - EMA((Price), 45);//10
            OS4.Name = "OS4";

            FormulaData OS5 = EMA((Price), 12) - EMA((Price), 50);//12
            OS5.Name = "OS5";

            FormulaData OS6 = EMA((Price), 15) - EMA((Price), 60);//15
            OS6.Name = "OS6";

            // Weights 1 to 6 add up to 21, so dividing by 21 gives a weighted mean of the six gaps
            // that leans toward the slower pairs. Two 2-bar MA passes then smooth it.
            FormulaData OST = MA( MA((OS1 + OS2 * 2.0 + OS3 * 3.0 + OS4 * 4.0 + OS5 * 5.0 + OS6 * 6.0) / 21.0, 2.0), 2.0);
            OST.Name = "OST";

            FormulaData Con1 = OST >= 0;
            Con1.Name = "Con1";

            FormulaData Con2 = OST < 0;
            Con2.Name = "Con2";

            // Con3 and Con4 compare OST with the previous bar, so a bar where OST is unchanged is
            // neither rising nor falling.
            FormulaData Con3 = OST > REF(OST, 1);
            Con3.Name = "Con3";

            FormulaData Con4 = OST < REF(OST, 1);
            Con4.Name = "Con4";


            // The four states split on OST's sign (Con1 or Con2) and its slope (Con3 or Con4). A
            // flat OST sets none of them.
            FormulaData BullRise = IF(Con1 & Con3, 1.0, 0.0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("Width2,ColorLime");

            FormulaData BullFall = IF(Con1 & Con4, 1.0, 0.0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("Width2,ColorGreen");


            FormulaData BearFall = IF(Con2 & Con4, 1.0, 0.0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("Width2,ColorRed");

            FormulaData BearRise = IF(Con2 & Con3, 1.0, 0.0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("Width2,ColorDarkRed");

            // TRank > WRank holds exactly when DRank > 0. The two branches together accept a
            // rising OST of either sign, so Long means a positive D score with OST rising. For
            // example, DRank 2 and WRank -40 give TRank -38, which is above -40, so a rising OST
            // makes the bar Long.
            FormulaData Long = (TRank > WRank & BullRise == 1.0) | (TRank > WRank & BearRise == 1.0);
            Long.Name = "Long";
            Long.SetAttrs("Width2,ColorBlack");

            // The mirror of Long: a negative D score with OST falling. A DRank of 0 can never be
            // Long or Short.
            FormulaData Short = (TRank < WRank & BullFall == 1.0) | (TRank < WRank & BearFall == 1.0);
            Short.Name = "Short";
            Short.SetAttrs("Width2,ColorBlack");

            // Neutral is 1 on any bar that is neither Long nor Short, including those where DRank
            // and OST's slope disagree.
            FormulaData Neutral = NOT(Long) & NOT(Short);
            Neutral.Name = "Neutral";
            Neutral.SetAttrs("Width2,ColorBlack");

            // The 0.5 threshold sits between the two values Neutral takes, so Event marks the bar
            // where Neutral turns from 0 to 1, which is where a Long or Short run ends.
            FormulaData Event = CROSSABOVE(Neutral, 0.5);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorBlue");

            // Event is the only output series. The other named series exist only as inputs to it.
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
