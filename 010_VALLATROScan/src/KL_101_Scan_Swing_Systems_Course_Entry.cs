/*
 * Scans each bar for swing-trading entry setups. It derives range-position, moving-average,
 * true-range and Williams-style series from the bar prices, and turns them into eight long-side
 * conditions and one short-side condition. The model parameter then picks which of them to report.
 * Run returns two series: a reward-to-risk value used for ranking, and the selected event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.Scan
{
    [UserCategory("Alex Mercer")]
    public class KL_101_Scan_Swing_Systems_Course_Entry : FormulaBase
    {
        /// <summary>
        /// These fields are named like the parameters added in the constructor, and Run reads its
        /// thresholds, buffer, lookback and model choice from them.
        /// </summary>
        public double FASTPERIOD;
        public double ACC;
        public double ACCLIMIT;
        public double DOJI_RANGE_THRESHOLD;
        public double DOJI_NDX_THRESHOLD;
        public double CH_NDX_THRESHOLD;
        public double AF_ENTRY_BUFFER;
        public double AF_THRESHOLD;
        public double MP_THRESHOLD;
        public double SMA10_P;
        public double MODEL;

        
        public KL_101_Scan_Swing_Systems_Course_Entry()
        {
  AddParam("FastPeriod", "10", "0", "100", "", FormulaParamType.DOUBLE);
  AddParam("Acc", "0.02", "0", "100", "", FormulaParamType.DOUBLE);
  AddParam("AccLimit", "0.14", "0", "100", "", FormulaParamType.DOUBLE);
  AddParam("DOJI_Range_Threshold", "0.7", "0", "100", "", FormulaParamType.DOUBLE);
  AddParam("DOJI_NDX_Threshold", "50", "0", "100", "", FormulaParamType.DOUBLE);
  AddParam("CH_NDX_Threshold", "20", "0", "100", "", FormulaParamType.DOUBLE);
  AddParam("AF_Entry_Buffer", "0.05", "0", "100", "", FormulaParamType.DOUBLE);
  AddParam("AF_threshold", "3", "1", "100", "", FormulaParamType.DOUBLE);
  AddParam("MP_threshold", "5", "1", "100", "", FormulaParamType.DOUBLE);
  AddParam("SMA10_P", "10", "1", "10000", "", FormulaParamType.DOUBLE);
  AddParam("model", "0", "0", "9", "", FormulaParamType.DOUBLE);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // This is set before any price series is used, because every expression below is
            // evaluated against the provider.
            DataProvider = DP;

            // These give where the open and close sit inside the bar's range, from 0 at the low to
            // 100 at the high. For example, with H 110, L 100, O 102 and C 108, NDXOPEN is 20 and
            // NDXCLOSE is 80.
            FormulaData NDXOPEN = 100.00 * (O - L) / (H - L);NDXOPEN.Name = "NDXOpen";
            FormulaData NDXCLOSE = 100.00 * (C - L) / (H - L);NDXCLOSE.Name = "NDXClose";
            FormulaData TR = MAX(H - L, ABS(REF(C, 1) - H), ABS(REF(C, 1) - L));TR.Name = "TR";
            // MATR is shifted back one bar, so today's range is compared only with earlier
            // volatility. A doji needs a range of at most 0.7 MATR and open and close positions
            // less than 50 points apart.
            FormulaData MATR = REF(MA(TR, 14), 1);MATR.Name = "MATR"; FormulaData DOJI = ((H - L) / MATR <= DOJI_RANGE_THRESHOLD) & ABS(NDXOPEN - NDXCLOSE) < DOJI_NDX_THRESHOLD;DOJI.Name = "DOJI";
            FormulaData SMA200 = MA(C, 200);SMA200.Name = "SMA200";
            // The close is placed within the prior SMA10_P bars' low-high range, leaving today
            // out. With a prior low of 90, a prior high of 110 and C 94, NDX10 is 20, which meets
            // the default CH threshold when the close is above SMA200.
            FormulaData NDX10 = (FormulaData)100.00 * (C - LLV(REF(L, 1), SMA10_P)) / (HHV(REF(H, 1), SMA10_P) - LLV(REF(L, 1), SMA10_P));NDX10.Name = "NDX10"; FormulaData CH = C > SMA200 & NDX10 <= CH_NDX_THRESHOLD;CH.Name = "CH";
            // For ORLONG, the whole bar must sit below SMA10 and the close must be more than one
            // MATR under it, while the close stays above SMA200.
            FormulaData SMA10 = MA(C, SMA10_P);SMA10.Name = "SMA10"; FormulaData ORLONG = C > SMA200 & H < SMA10 & C < SMA10 - MATR;ORLONG.Name = "ORLONG";
            FormulaData ORSHORT = C < SMA200 & L > SMA10 & C > SMA10 + MATR;ORSHORT.Name = "ORSHORT";
            FormulaData WR260 = (FormulaData)(-100.00) * (HHV(REF(H, 1), 260) - REF(C, 1)) / (HHV(REF(H, 1), 260) - LLV(REF(L, 1), 260));WR260.Name = "WR260";
            FormulaData WR10 = (FormulaData)(-100.00) * (HHV(REF(H, 1), SMA10_P) - REF(C, 1)) / (HHV(REF(H, 1), SMA10_P) - LLV(REF(L, 1), SMA10_P));WR10.Name = "WR10";
            // Both Williams-style readings on yesterday's close must be in the bottom fifth of
            // their ranges. Today must then make a higher low, close at or above its open and
            // close above yesterday's high.
            FormulaData WO = WR260 <= (FormulaData)(-80.00) & WR10 <= (FormulaData)(-80.00) & L > REF(L, 1) & C >= O & C > REF(H, 1);WO.Name = "WO";
            // DD5 needs five lower closes in a row.
            FormulaData DD5 = C < REF(C, 1) & REF(C, 1) < REF(C, 2) & REF(C, 2) < REF(C, 3) & REF(C, 3) < REF(C, 4) & REF(C, 4) < REF(C, 5);DD5.Name = "DD5";
            FormulaData ADX14 = FML(DP, "ADX(14)");ADX14.Name = "ADX14";
            FormulaData PLUSDI14 = FML(DP, "DIPlus(14)");PLUSDI14.Name = "PLUSDI14";
            FormulaData MINUSDI14 = FML(DP, "DIMinus(14)");MINUSDI14.Name = "MINUSDI14";
            // TS needs a strong uptrend (ADX above 25 with +DI above -DI) while the close is back
            // under SMA20.
            FormulaData SMA20 = MA(C, 20);SMA20.Name = "SMA20"; FormulaData TS = ADX14 > (FormulaData)25.00 & PLUSDI14 > MINUSDI14 & C < SMA20;TS.Name = "TS";
            FormulaData W551 = C > REF(C, 25) & C < REF(C, 5) & C > O & NDX10 < 50;W551.Name = "W551";
            ((C - REF(C, 10)) / REF(C, 10)).Name = "PCTCHG10";
            // MPRCVAL is the percent change over SMA10_P bars, divided by today's range in MATR
            // units. A 6% drop on a 1-MATR bar gives -6, which is below -5, so MP is true.
            FormulaData MPRCVAL = (FormulaData)100.00 * ((C - REF(C, SMA10_P)) / REF(C, SMA10_P)) / ((H - L) / MATR);MPRCVAL.Name = "MPRCVAL";
            FormulaData MP = MPRCVAL < (FormulaData)(MP_THRESHOLD * -1.00) ;MP.Name = "MP";
            FormulaData ATRX = MA(MAX(REF(H, 1) - REF(L, 1), ABS(REF(C, 2) - REF(H, 1)), ABS(REF(C, 2) - REF(L, 1))), 14);ATRX.Name = "ATRX"; FormulaData REWARD = HHV(REF(H, 1), SMA10_P) - (H + (FormulaData)AF_ENTRY_BUFFER);REWARD.Name = "REWARD";
            FormulaData REWARDATR = REWARD / ATRX;REWARDATR.Name = "REWARDATR";
            FormulaData RANGERISK = H + (FormulaData)AF_ENTRY_BUFFER - (LOW - (FormulaData)AF_ENTRY_BUFFER);RANGERISK.Name = "RANGERISK";
            FormulaData ATRFOURTH = (FormulaData)0.25 * ATRX;ATRFOURTH.Name = "ATRFOURTH";
            // RISK clamps RANGERISK between a quarter of ATRX and ATRX. With ATRX 2, a RANGERISK
            // of 0.3 becomes 0.5, 1.2 stays 1.2, and 3 becomes 2.
            FormulaData RISK = IF(RANGERISK < ATRFOURTH, ATRFOURTH, IF(RANGERISK < ATRX, RANGERISK, ATRX));RISK.Name = "RISK";
            FormulaData RISKATR = RISK / ATRX;RISKATR.Name = "RISKATR";
            // ATRX cancels, so this equals REWARD divided by RISK. For example, a REWARD of 6 over
            // a RISK of 1.5 gives 4, which passes the default threshold of 3.
            FormulaData AUTOFRAMER = REWARDATR / RISKATR;AUTOFRAMER.Name = "AUTOFRAMER";
            FormulaData AF = AUTOFRAMER > AF_THRESHOLD;AF.Name = "AF";
            FormulaData RANKVALUE = AUTOFRAMER.Clone();RANKVALUE.Name = "RANKVALUE";
            FormulaData ALL = AF + DD5 + W551 + MP + ORLONG + CH + TS + WO;ALL.Name = "ALL";
            // Models 1 to 9 return one condition. Any other value, including the default 0,
            // returns ALL, the sum of eight conditions; ORSHORT is reachable only through model 3.
            FormulaData Event = IF(MODEL == 1, CH, IF(MODEL == 2, ORLONG, IF(MODEL == 3, ORSHORT, IF(MODEL == 4, WO, IF(MODEL == 5, DD5, IF(MODEL == 6, TS, IF(MODEL == 7, W551, IF(MODEL == 8, MP, IF(MODEL == 9, AF, ALL)))))))));Event.Name ="Event";
            return new FormulaPackage(new FormulaData[] { RANKVALUE, Event }, "");
        }
        public override string LongName
        {
            get { return ""; }
        }

       public override string Description
        {
            get { return"Chosse parameter \nmodel 1 = CH, 2 = ORLONG, 3= ORSHORT, 4 = WO, 5 = DD5, 6 = TS, 7 = 551W, 8 = MP, 9 = AF; \n0=ALL =  (AF+DD5 + W551+ MP + ORLONG + CH + TS+WO  )" ; }
        }

    }
}
