/*
 * Computes swing-trade flags and measures from one bar series. Shared building blocks feed several
 * signals: MATR scales DOJI, ORLONG, ORSHORT and MPRCVAL, and NDX10 feeds CH and W551. Flags are
 * joined with &, so each one holds only on bars where every clause holds.
 */
namespace VALLATRO
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategory("Dale Brenner")]
    public class KL_SwingSystems : FormulaBase
    {
        public double DOJI_RANGE_THRESHOLD;
        public double DOJI_NDX_THRESHOLD;
        public double CH_NDX_THRESHOLD;
        public double AF_ENTRY_BUFFER;

        public KL_SwingSystems()
        {
            AddParam("DOJI_Range_Threshold", ".7", "0", "100");
            AddParam("DOJI_NDX_Threshold", "50", "0", "100");
            AddParam("CH_NDX_Threshold", "20", "0", "100");
            AddParam("AF_Entry_Buffer", "0.05", "0", "100");
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData NDX_OPEN = 100.0 * (O - L) / (H - L);
            NDX_OPEN.Name = "NDXOpen";

            FormulaData NDX_CLOSE = 100.0 * (C - L) / (H - L);
            NDX_CLOSE.Name = "NDXClose";

            FormulaData TR = MAX(H - L, ABS(REF(C, 1) - H), ABS(REF(C, 1) - L));
            TR.Name = "TR";

            // Shifted one bar, so the 14-bar average true range leaves out the bar it is compared
            // against.
            FormulaData MATR = REF(MA(TR, 14), 1);
            MATR.Name = "MATR";

            // A doji needs a range of at most DOJI_RANGE_THRESHOLD times MATR, and open and close
            // positions closer than DOJI_NDX_THRESHOLD points; a range of 1.4 with MATR at 2 gives
            // a ratio of 0.7, which passes at the default.
            FormulaData DOJI = (H - L) / MATR <= DOJI_RANGE_THRESHOLD & ABS(NDX_OPEN - NDX_CLOSE) < DOJI_NDX_THRESHOLD;
            DOJI.Name = "DOJI";

            FormulaData SMA200 = MA(C, 200);
            SMA200.Name = "SMA200";

            FormulaData NDX10 = 100.0 * (C - LLV(REF(L, 1), 10)) / (HHV(REF(H, 1), 10) - LLV(REF(L, 1), 10));
            NDX10.Name = "NDX10";

            FormulaData CH = C > SMA200 & NDX10 <= CH_NDX_THRESHOLD;
            CH.Name = "CH";

            FormulaData SMA10 = MA(C, 10);
            SMA10.Name = "SMA10";

            // The long setup needs a close above the 200-bar average while the whole bar sits
            // below SMA10 and the close is more than one MATR under it; ORSHORT mirrors every
            // clause.
            FormulaData ORLONG = C > SMA200 & H < SMA10 & C < SMA10 - MATR;
            ORLONG.Name = "ORLONG";

            FormulaData ORSHORT = C < SMA200 & L > SMA10 & C > SMA10 + MATR;
            ORSHORT.Name = "ORSHORT";

            // Williams %R of the prior close against prior-bar highs and lows, running from 0 at
            // the top of the range to -100 at the bottom.
            FormulaData WR260 = -100.0 * (HHV(REF(HIGH, 1), 260) - REF(CLOSE, 1)) / (HHV(REF(HIGH, 1), 260) - LLV(REF(LOW, 1), 260));
            WR260.Name = "WR260";

            FormulaData WR10 = -100.0 * (HHV(REF(HIGH, 1), 10) - REF(CLOSE, 1)) / (HHV(REF(HIGH, 1), 10) - LLV(REF(LOW, 1), 10));
            WR10.Name = "WR10";

            FormulaData WO = WR260 <= -80 & WR10 <= -80 & L > REF(L, 1) & C >= O & C > REF(H, 1);
            WO.Name = "WO";

            FormulaData DD5 = C < REF(C, 1) & REF(C, 1) < REF(C, 2) & REF(C, 2) < REF(C, 3) & REF(C, 3) < REF(C, 4) & REF(C, 4) < REF(C, 5);
            DD5.Name = "DD5";

            FormulaData ADX14 = FML(DP, "ADX(14)");
            ADX14.Name = "ADX14";

            FormulaData PLUSDI14 = FML(DP, "DIPlus(14)");
            PLUSDI14.Name = "PLUSDI14";

            FormulaData MINUSDI14 = FML(DP, "DIMinus(14)");
            MINUSDI14.Name = "MINUSDI14";

            FormulaData SMA20 = MA(C, 20);
            SMA20.Name = "SMA20";

            FormulaData TS = ADX14 > 25 & PLUSDI14 > MINUSDI14 & C < SMA20;
            TS.Name = "TS";

            FormulaData W551 = C > REF(C, 25) & C < REF(C, 5) & C > O & NDX10 < 50;
            W551.Name = "W551";

            FormulaData PCTCHG10 = (C-REF(C,9))/REF(C,9);
            PCTCHG10.Name = "PCTCHG10";

            // The ten-bar percent move is divided by the bar's range in MATR units: a 5% move on a
            // range equal to MATR gives 5, and on half that range it gives 10.
            FormulaData MPRCVAL = 100*((C-REF(C,10))/REF(C,10))/((H-L)/MATR);
            MPRCVAL.Name = "MPRCVAL";

            // ATRX
            FormulaData ATRX = MA(MAX(REF(H,1)-REF(L,1),ABS(REF(C,2)-REF(H,1)),ABS(REF(C,2)-REF(L,1))),14);
            ATRX.Name = "ATRX";

            // REWARDATR
            FormulaData REWARD = HHV(REF(H, 1), 10) - (H + AF_ENTRY_BUFFER);
            REWARD.Name = "REWARD";
            // ATRX averages a true range built one bar back over 14 bars. REWARD is the distance
            // from the buffered entry above the high up to the prior 10-bar high, so it goes
            // negative once that entry is above the old high.
            FormulaData REWARDATR = REWARD / ATRX;
            REWARDATR.Name = "REWARDATR";

            // RANGERISK & ATRFOURTH
            FormulaData RANGERISK = H + AF_ENTRY_BUFFER - (LOW - AF_ENTRY_BUFFER);
            RANGERISK.Name = "RANGERISK";
            FormulaData ATRFOURTH = .25 * ATRX;
            ATRFOURTH.Name = "ATRFOURTH";

            // RISK
            FormulaData RISK = IF(RANGERISK < ATRFOURTH, ATRFOURTH, IF(RANGERISK < ATRX, RANGERISK, ATRX));
            RISK.Name = "RISK";
            // RISK clamps the buffered bar range to between a quarter of ATRX and one ATRX: with
            // ATRX at 2, a range of 0.3 becomes 0.5 and a range of 3 becomes 2, so RISKATR lies
            // between 0.25 and 1 when ATRX is positive.
            FormulaData RISKATR = RISK / ATRX;
            RISKATR.Name = "RISKATR";

            // ATRX cancels out, so this equals REWARD / RISK: a reward of 3 against a risk of 1.5
            // gives 2.
            FormulaData AUTOFRAMER = REWARDATR / RISKATR;
            AUTOFRAMER.Name = "AUTOFRAMER";

            return new FormulaPackage(new FormulaData[]
            {
                DOJI,
                NDX10,
                CH,
                ORLONG,
                ORSHORT,
                WO,
                DD5,
                PLUSDI14,
                MINUSDI14,
                W551,
                PCTCHG10,
                MPRCVAL,
                ATRX,
                AUTOFRAMER
            });
        }

        public override string LongName
        {
            get
            {
                return "";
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
