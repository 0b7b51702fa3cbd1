/*
 * Scores how four moving averages of the bar's mean price are ordered, from -5 to 5, tracks
 * breakout reference levels taken from recent highs and lows, and marks the bar where the position
 * state turns neutral. Run builds every series in one pass. The rank Total and the reference line
 * X decide Long and Short, and Neutral is the case where neither holds. Only Event goes into the
 * returned package. The periods N1–N4 are the fields below, and the constructor registers matching
 * parameters.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_MA_Rank_w_3_Bar_Net_Neutral : FormulaBase
    {
        public HK_4_MA_Rank_w_3_Bar_Net_Neutral()
        {
            // Nothing forces these periods to ascend. The ranks below only read as fast-over-slow
            // when N1 < N2 < N3 < N4, as with the first values 5, 20, 60 and 120.
            AddParam("N1", "5", "2", "200", "", FormulaParamType.INT32);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.INT32);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.INT32);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.INT32);
        }

        public double N1;
        public double N2;
        public double N3;
        public double N4;

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // A bar with O=10, H=12, L=8, C=11 contributes 10.25 to every average.
            FormulaData Price = (O + H + L + C) / 4;
            Price.Name = "Price";
            FormulaData SMA1 = MA(Price, N1);
            SMA1.Name = "SMA1";
            FormulaData SMA2 = MA(Price, N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3 = MA(Price, N3);
            SMA3.Name = "SMA3";
            FormulaData SMA4 = MA(Price, N4);
            SMA4.Name = "SMA4";

            // Each condition is a strict ordering of the four averages, so at most one of the 22
            // terms below is nonzero and Total equals that term's score. A full stack SMA1 > SMA2
            // > SMA3 > SMA4 gives 5, and the reverse gives -5.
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

            // The orderings SMA2 > SMA4 > SMA1 > SMA3 and SMA3 > SMA1 > SMA4 > SMA2 match no term.
            // Any tie between averages fails every strict comparison. Those bars score 0.
            FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("ColorBlack");

            //紅(桶)K...False，黑K.....True
            FormulaData Event1 = CDL_THREE_OUTSIDE() < 1;
            Event1.Name = "Event1";

            #region (...)1-1
            //設定低基準N=1
            FormulaData VL1 = VALUEWHEN(L, H > REF(HHV(H,10), 1) & Event1 == 1);//讓後一時刻紅(桶)K的Low值作為當時的最低價
            VL1.Name = "VL1";

            // Mirror of VL1: a low under the previous ten bars' lowest low, with Event1 at 1,
            // records that bar's high.
            FormulaData VH1 = VALUEWHEN(H, L < REF(LLV(L,10), 1) & Event1 == 1);//讓後一時刻黑K的High值作為當時的最高價
            VH1.Name = "VH1";
            #endregion
            #region (...)2-1
            //設定低基準N=2
            FormulaData VL2 = VALUEWHEN(IF(REF(L,1)<VL1,REF(L,1),IF(REF(L,2)<VL1,REF(L,2),IF(REF(L,3)<VL1,REF(L,3),
                IF(REF(L,4)<VL1,REF(L,4),IF(REF(L,5)<VL1,REF(L,5),IF(REF(L,6)<VL1,REF(L,6),
                IF(REF(L,7)<VL1,REF(L,7),IF(REF(L,8)<VL1,REF(L,8),IF(REF(L,9)<VL1,REF(L,9),
                REF(L,10)))))))))),H>REF(HHV(H,10),1) & Event1==1);//讓後一時刻最低價當時的Low值作為當時的最低價
            VL2.Name = "VL2";

            // Same scan on highs against VH1, picking the nearest earlier high above it, with
            // REF(H,10) as the untested fallback.
            FormulaData VH2 = VALUEWHEN(IF(REF(H,1)>VH1,REF(H,1),IF(REF(H,2)>VH1,REF(H,2),IF(REF(H,3)>VH1,REF(H,3),
                IF(REF(H,4)>VH1,REF(H,4),IF(REF(H,5)>VH1,REF(H,5),IF(REF(H,6)>VH1,REF(H,6),
                IF(REF(H,7)>VH1,REF(H,7),IF(REF(H,8)>VH1,REF(H,8),IF(REF(H,9)>VH1,REF(H,9),
                REF(H,10)))))))))),L<REF(LLV(L,10),1) & Event1==1);//讓後一時刻最高價當時的High值作為當時的最高價
            VH2.Name = "VH2";
            #endregion
            #region (...)3-1
            //設定低基準N=3
            FormulaData VL3 = VALUEWHEN(IF(REF(L,2)<VL2,REF(L,2),IF(REF(L,3)<VL2,REF(L,3),IF(REF(L,4)<VL2,REF(L,4),
                IF(REF(L,5)<VL2,REF(L,5),IF(REF(L,6)<VL2,REF(L,6),IF(REF(L,7)<VL2,REF(L,7),
                IF(REF(L,8)<VL2,REF(L,8),IF(REF(L,9)<VL2,REF(L,9),IF(REF(L,10)<VL2,REF(L,10),REF(L,11))))))))))
                ,H>REF(HHV(H,10),1) & Event1==1);//讓後二時刻最低價當時的Low值作為當時的最低價
            VL3.Name = "VL3";

            // Highs at lags 2 to 10 are checked against VH2, falling back to lag 11.
            FormulaData VH3 = VALUEWHEN(IF(REF(H,2)>VH2,REF(H,2),IF(REF(H,3)>VH2,REF(H,3),IF(REF(H,4)>VH2,REF(H,4),
                IF(REF(H,5)>VH2,REF(H,5),IF(REF(H,6)>VH2,REF(H,6),IF(REF(H,7)>VH2,REF(H,7),
                IF(REF(H,8)>VH2,REF(H,8),IF(REF(H,9)>VH2,REF(H,9),IF(REF(H,10)>VH2,REF(H,10),REF(H,11))))))))))
                ,L<REF(LLV(L,10),1) & Event1==1);//讓後二時刻最高價當時的High值作為當時的最高價
            VH3.Name = "VH3";
            #endregion
            #region (...)4-1
            //向上突破
            FormulaData Buy = C > VH3;
            Buy.Name = "Buy";

            //向下突破
            FormulaData Sell = C < VL3;
            Sell.Name = "Sell";
            #endregion
            #region (...)5-1
            //判斷設定基準值由哪個法則突破後執行(突破由多轉空的基準VL3，突破由空轉多的基準VH3)
            FormulaData X = IF(BARSCOUNT(C) == 1, 0,
                            IF(BARSSINCE(Buy) < BARSSINCE(Sell), VL3,
                            IF(BARSSINCE(Buy) > BARSSINCE(Sell), VH3, VL3)));
            X.Name = "X";
            X.SetAttrs("CircleDot");

            // Both parts must agree. A positive rank with a close below X is neither Long nor
            // Short.
            FormulaData Long = Total > 0 & C > X;
            Long.Name = "Long";
            Long.SetAttrs("Width2,ColorBlack");

            FormulaData Short = Total < 0 & C < X;
            Short.Name = "Short";
            Short.SetAttrs("Width2,ColorBlack");

            // This also covers every bar where Total is 0, since neither side can hold there.
            FormulaData Neutral = NOT(Long) & NOT(Short);
            Neutral.Name = "Neutral";
            Neutral.SetAttrs("Width2,ColorBlack");

            //交易訊號
            FormulaData Event = CROSSABOVE(Neutral, 0.5);
            Event.Name = "Event";
            Event.SetAttrs("ColorBlue");
            #endregion
            // The other series, with their names and attributes, are not placed in the package.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// Same text as the name of the single returned series.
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
