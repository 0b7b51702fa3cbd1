/*
 * Builds a one-output indicator from price bars. Eight EMAs of each bar's open–close midpoint are
 * split into two groups of four, and the order of each group is turned into a signed rank. A
 * second path takes six EMA spreads, weights them, smooths them into a momentum line and
 * classifies each bar by the line's sign and direction. Run combines the rank and the momentum
 * into Long, Short and Neutral states and returns only the bars where Long switches on. The
 * periods of the ranked EMAs come from the eight parameters set up in the constructor, while the
 * spread periods are fixed in Run.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_EMA_Rank_w_MTF_w_Guppy_MMA_Long : FormulaBase
    {
        /// <summary>
        /// These are the periods Run reads. N1–N4 feed the short group D1–D4 and N5–N8 feed the
        /// longer group W1–W4. Each one has the same name as a parameter added in the constructor.
        /// </summary>
        public double N1;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;

        public HK_4_EMA_Rank_w_MTF_w_Guppy_MMA_Long()
        {
            // The defaults rise in steps of 3 for the D group (3 to 12) and in steps of 15 for the
            // W group (15 to 60), so with default settings D1 and W1 are the fastest EMA of their
            // group.
            AddParam("N1", "3", "0", "100");
            AddParam("N2", "6", "0", "100");
            AddParam("N3", "9", "0", "100");
            AddParam("N4", "12", "0", "100");
            AddParam("N5", "15", "0", "100");
            AddParam("N6", "30", "0", "100");
            AddParam("N7", "45", "0", "100");
            AddParam("N8", "60", "0", "100");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before any series is built, so the O, C and CLOSE series
            // below come from DP's bars.
            this.DataProvider = DP;
            // Price is the midpoint of each bar's open and close. Every ranked EMA and OS2–OS6 use
            // it.
            FormulaData Price = (O + C) / 2;
            Price.Name = "Price";
            FormulaData D1 = EMA(Price,N1);
            D1.Name = "D1";
            FormulaData D2 = EMA(Price,N2);
            D2.Name = "D2";
            FormulaData D3 = EMA(Price,N3);
            D3.Name = "D3";
            FormulaData D4 = EMA(Price,N4);
            D4.Name = "D4";
            FormulaData W1 = EMA(Price,N5);
            W1.Name = "W1";
            FormulaData W2 = EMA(Price,N6);
            W2.Name = "W2";
            FormulaData W3 = EMA(Price,N7);
            W3.Name = "W3";
            FormulaData W4 = EMA(Price,N8);
            W4.Name = "W4";
            // Each IF tests one strict ordering of D1–D4. The orderings are mutually exclusive, so
            // at most one term is nonzero on a bar, and any tie between two EMAs leaves them all
            // at zero. The full order D1>D2>D3>D4 scores 5, and the reverse of each ordering gets
            // the negated score: D1>D2>D4>D3 scores 4 and D3>D4>D2>D1 scores -4.
            FormulaData DP5 = IF(D1 > D2 & D2 > D3 & D3 > D4, 5, 0);
            DP5.Name = "DP5";
            FormulaData DP4C1 = IF(D1 > D2 & D2 > D4 & D4 > D3, 4, 0);
            DP4C1.Name = "DP4C1";
            FormulaData DP4C2 = IF(D1 > D3 & D3 > D2 & D2 > D4, 4, 0);
            DP4C2.Name = "DP4C2";
            FormulaData DP4C3 = IF(D2 > D1 & D1 > D3 & D3 > D4, 4, 0);
            DP4C3.Name = "DP4C3";
            // Its parts never hold together, so the sum is 4 or 0. The same holds for DP2, DP1,
            // DM4, DM2 and DM1.
            FormulaData DP4 = DP4C1+DP4C2+DP4C3;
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
            FormulaData DP2 = DP2C1+DP2C2+DP2C3+DP2C4;
            DP2.Name = "DP2";
            FormulaData DP1C1 = IF(D1 > D4 & D4 > D3 & D3 > D2, 1, 0);
            DP1C1.Name = "DP1C1";
            FormulaData DP1C2 = IF(D3 > D2 & D2 > D1 & D1 > D4, 1, 0);
            DP1C2.Name = "DP1C2";
            FormulaData DP1 = DP1C1+DP1C2;
            DP1.Name = "DP1";
            // The negative side mirrors the positive table above, ordering for reversed ordering.
            FormulaData DM5 = IF(D4 > D3 & D3 > D2 & D2 > D1, -5, 0);
            DM5.Name = "DM5";
            FormulaData DM4C1 = IF(D3 > D4 & D4 > D2 & D2 > D1, -4, 0);
            DM4C1.Name = "DM4C1";
            FormulaData DM4C2 = IF(D4 > D2 & D2 > D3 & D3 > D1, -4, 0);
            DM4C2.Name = "DM4C2";
            FormulaData DM4C3 = IF(D4 > D3 & D3 > D1 & D1 > D2, -4, 0);
            DM4C3.Name = "DM4C3";
            FormulaData DM4 = DM4C1+DM4C2+DM4C3;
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
            FormulaData DM2 = DM2C1+DM2C2+DM2C3+DM2C4;
            DM2.Name = "DM2";
            FormulaData DM1C1 = IF(D2 > D3 & D3 > D4 & D4 > D1, -1, 0);
            DM1C1.Name = "DM1C1";
            FormulaData DM1C2 = IF(D4 > D1 & D1 > D2 & D2 > D3, -1, 0);
            DM1C2.Name = "DM1C2";
            FormulaData DM1 = DM1C1+DM1C2;
            DM1.Name = "DM1";
            // Only 22 of the 24 orderings are scored. D2>D4>D1>D3 and D3>D1>D4>D2 give 0, just as
            // ties do, so DRank lies in -5..5 and a 0 does not always mean the EMAs are unordered.
            FormulaData DRank = DP5+DP4+DP3+DP2+DP1+DM5+DM4+DM3+DM2+DM1;
            DRank.Name = "DRank";
            // This is the same table as the D group, applied to W1–W4 with every score multiplied
            // by ten. WRank is therefore a multiple of ten from -50 to 50, and W2>W4>W1>W3 and
            // W3>W1>W4>W2 score 0.
            FormulaData WP5 = IF(W1 > W2 & W2 > W3 & W3 > W4, 50, 0);
            WP5.Name = "WP5";
            FormulaData WP4C1 = IF(W1 > W2 & W2 > W4 & W4 > W3, 40, 0);
            WP4C1.Name = "WP4C1";
            FormulaData WP4C2 = IF(W1 > W3 & W3 > W2 & W2 > W4, 40, 0);
            WP4C2.Name = "WP4C2";
            FormulaData WP4C3 = IF(W2 > W1 & W1 > W3 & W3 > W4, 40, 0);
            WP4C3.Name = "WP4C3";
            FormulaData WP4 = WP4C1+WP4C2+WP4C3;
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
            FormulaData WP2 = WP2C1+WP2C2+WP2C3+WP2C4;
            WP2.Name = "WP2";
            FormulaData WP1C1 = IF(W1 > W4 & W4 > W3 & W3 > W2, 10, 0);
            WP1C1.Name = "WP1C1";
            FormulaData WP1C2 = IF(W3 > W2 & W2 > W1 & W1 > W4, 10, 0);
            WP1C2.Name = "WP1C2";
            FormulaData WP1 = WP1C1+WP1C2;
            WP1.Name = "WP1";
            FormulaData WM5 = IF(W4 > W3 & W3 > W2 & W2 > W1, -50, 0);
            WM5.Name = "WM5";
            FormulaData WM4C1 = IF(W3 > W4 & W4 > W2 & W2 > W1, -40, 0);
            WM4C1.Name = "WM4C1";
            FormulaData WM4C2 = IF(W4 > W2 & W2 > W3 & W3 > W1, -40, 0);
            WM4C2.Name = "WM4C2";
            FormulaData WM4C3 = IF(W4 > W3 & W3 > W1 & W1 > W2, -40, 0);
            WM4C3.Name = "WM4C3";
            FormulaData WM4 = WM4C1+WM4C2+WM4C3;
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
            FormulaData WM2 = WM2C1+WM2C2+WM2C3+WM2C4;
            WM2.Name = "WM2";
            FormulaData WM1C1 = IF(W2 > W3 & W3 > W4 & W4 > W1, -10, 0);
            WM1C1.Name = "WM1C1";
            FormulaData WM1C2 = IF(W4 > W1 & W1 > W2 & W2 > W3, -10, 0);
            WM1C2.Name = "WM1C2";
            FormulaData WM1 = WM1C1+WM1C2;
            WM1.Name = "WM1";
            FormulaData WRank = WP5+WP4+WP3+WP2+WP1+WM5+WM4+WM3+WM2+WM1;
            WRank.Name = "WRank";
            // WRank is a multiple of ten and DRank stays within -5..5, so TRank keeps both ranks
            // readable: a DRank of 4 with a WRank of -20 gives -16. For the same reason, TRank >
            // WRank holds exactly when DRank > 0.
            FormulaData TRank  = DRank+WRank;
            TRank.Name = "TRank";
            TRank.SetAttrs("width2,ColorBlack");
            // Each spread is a fast EMA minus a slow EMA, and it is positive when the fast one is
            // above. OS1 is built from CLOSE, while OS2–OS6 are built from Price.
            FormulaData OS1 = EMA(CLOSE,3)-EMA(CLOSE,30);
            OS1.Name = "OS1";
            FormulaData OS2 = EMA(Price,5)-EMA(Price,35);
            OS2.Name = "OS2";
            FormulaData OS3 = EMA(Price,8)-EMA(Price,40);
            OS3.Name = "OS3";
            FormulaData OS4 = EMA(Price,10)-EMA(Price,45);
            OS4.Name = "OS4";
            FormulaData OS5 = EMA(Price,12)-EMA(Price,50);
            OS5.Name = "OS5";
            FormulaData OS6 = EMA(Price,15)-EMA(Price,60);
            OS6.Name = "OS6";
            // The weights 1 to 6 add up to 21, so dividing by 21 gives a weighted mean that leans
            // toward the slower pairs (OS6 has weight 6). That mean is then smoothed twice with a
            // 2-bar MA.
            FormulaData OST = MA(MA((OS1+OS2*2+OS3*3+OS4*4+OS5*5+OS6*6)/21,2),2);
            OST.Name = "OST";
            // Con1 and Con2 split bars by the sign of OST. Con3 and Con4 compare OST with its
            // value one bar back.
            FormulaData Con1 = OST>=0;
            Con1.Name = "Con1";
            FormulaData Con2 = OST<0;
            Con2.Name = "Con2";
            FormulaData Con3 = OST>REF(OST,1);
            Con3.Name = "Con3";
            FormulaData Con4 = OST<REF(OST,1);
            Con4.Name = "Con4";
            // Each flag is one sign/direction pair. On a bar where OST equals its previous value,
            // Con3 and Con4 are both false, so none of the four flags is set.
            FormulaData BullRise = IF(Con1&Con3,1,0);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("Width2,ColorLime");
            FormulaData BullFall = IF(Con1&Con4,1,0);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("Width2,ColorGreen");
            FormulaData BearFall = IF(Con2&Con4,1,0);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("Width2,ColorRed");
            FormulaData BearRise = IF(Con2&Con3,1,0);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("Width2,ColorDarkRed");
            // TRank>WRank stands for DRank>0, and BullRise or BearRise covers a rising OST of
            // either sign. So Long amounts to a positive short-group rank while OST rises.
            FormulaData Long = (TRank>WRank&BullRise==1)|(TRank>WRank&BearRise==1);
            Long.Name = "Long";
            Long.SetAttrs("Width2,ColorBlack");
            // This is the mirror of Long: a negative DRank while OST falls. Long and Short can
            // never hold on the same bar, because DRank cannot be both positive and negative.
            FormulaData Short = (TRank<WRank&BullFall==1)|(TRank<WRank&BearFall==1);
            Short.Name = "Short";
            Short.SetAttrs("Width2,ColorBlack");
            // Neutral covers every other bar, for example a DRank of 0, or an OST that moves
            // against the rank or stays flat.
            FormulaData Neutral = NOT(Long)&NOT(Short);
            Neutral.Name = "Neutral";
            Neutral.SetAttrs("Width2,ColorBlack");
            // Long is a 0/1 series, so crossing above 0.5 marks the bar where it turns from 0 to
            // 1, which is the first bar of each Long run.
            FormulaData Event = CROSSABOVE(Long,0.5);
            Event.Name = "Event";
            Event.SetAttrs("Width2,ColorGreen");
            // Event is the only series handed back to the caller. All the other series built in
            // Run only serve to compute it.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// Gives the same text as the name of the returned Event series.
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
