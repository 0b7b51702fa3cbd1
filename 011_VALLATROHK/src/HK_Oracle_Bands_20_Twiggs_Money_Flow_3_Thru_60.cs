/*
 * Draws a stack of colored horizontal strips that show, bar by bar, the state of a volume-weighted
 * ratio computed over twenty lookbacks. Run derives a true range from high, low and the previous
 * close, places each close inside it to form ADV, and divides weighted moving averages of ADV by
 * those of VOLUME over lookbacks BL, BL + INC, up to BL + 19 * INC, each with an EMA signal line.
 * Each ratio gives two 0/1 flags: one for its sign and one for being at or above its signal. Fixed
 * bands one unit apart, from 59 down to 0, frame 59 strips; each flag chooses one of two fills in
 * its strip, and a separator strip that is filled on every bar follows each flag pair except the
 * last. Only strip boundaries and fills go into the returned package.
 */
using System;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// The engine lists this formula under the "LANDERA" category.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_20_Twiggs_Money_Flow_3_Thru_60 : FormulaBase
    {
        /// <summary>
        /// Shortest lookback: TMFa averages over BL bars, and every later ratio adds a further INC
        /// bars to it.
        /// </summary>
        public double BL;
        /// <summary>
        /// Step between lookbacks. The twentieth ratio, TMFt, uses BL + 19 * INC bars, so with BL 3
        /// and INC 3 the lookbacks run 3, 6, 9 and on up to 60.
        /// </summary>
        public double INC;
        /// <summary>
        /// Length of the EMA that turns each of the twenty ratios into its own signal line. The
        /// same length serves all twenty.
        /// </summary>
        public double AVGPERIOD;
        /// <summary>
        /// Registers three double parameters named BL, Inc and AvgPeriod. Run only reads the fields
        /// BL, INC and AVGPERIOD and never assigns them here.
        /// </summary>
        public HK_Oracle_Bands_20_Twiggs_Money_Flow_3_Thru_60()
        {
            // All three are registered as FormulaParamType.Double, matching the double fields that
            // Run uses in its lookback arithmetic.
            AddParam("BL", "3", "2", "100", "", FormulaParamType.Double);
            AddParam("Inc", "3", "2", "100", "", FormulaParamType.Double);
            AddParam("AvgPeriod", "2", "2", "100", "", FormulaParamType.Double);
        }

        /// <summary>
        /// Builds the whole chart in one pass. It goes from price and volume to twenty ratios, then
        /// to forty 0/1 flags, then to fixed band levels, and finally to strip boundaries and
        /// conditional fills. Each flag goes to the strip whose fill it selects, so the flag
        /// section, the band section and the track section must stay in step when any of them
        /// changes.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider for this call is stored before any price or volume series is built
            // below.
            DataProvider = DP;

            // Upper end of the true range: the higher of this bar's high and the previous close.
            // Example: high 12, low 10.5 and previous close 10 give TRH 12.
            FormulaData TRH = MAX(HIGH, REF(CLOSE, 1));
            TRH.Name = "TRH";
            // Lower end of the true range: the lower of this bar's low and the previous close.
            // With the numbers above, TRL is min(10.5, 10) = 10, so a gap from the previous close
            // widens the range.
            FormulaData TRL = MIN(LOW, REF(CLOSE, 1));
            TRL.Name = "TRL";
            // TR is never negative, because TRH is at least the previous close and TRL is at most
            // that close. It is 0 only when high, low and the previous close are all equal, which
            // is the case the 999999 divisor in ADV handles. The example gives 12 - 10 = 2.
            FormulaData TR = TRH - TRL;
            TR.Name = "TR";
            // ADV places the close within the true range and scales it by volume.
            // Example: TRH 12, TRL 10, close 11.5 and volume 1000 give ((1.5) - (0.5)) / 2 *
            // 1000 = 500. The numerator always lies between -TR and +TR, so ADV / VOLUME stays
            // within -1 to +1. When TR is 0, the 999999 keeps the divisor nonzero, and ADV then
            // shrinks toward zero instead of dividing by zero.
            FormulaData ADV = ((CLOSE - TRL) - (TRH - CLOSE)) / IF(TR == 0, 999999, TR) * VOLUME;
            ADV.Name = "ADV";
            // First ratio, over BL bars: the weighted average of ADV divided by the weighted
            // average of VOLUME. Example: averages of 300 and 1000 give 0.3. When the volume
            // average is 0 the IF returns 0 for that bar, so no division by zero reaches the
            // chart. The same pattern repeats for the nineteen ratios below with longer lookbacks.
            FormulaData TMFa = IF(WMA(VOLUME, BL) == 0, 0, WMA(ADV, BL) / WMA(VOLUME, BL));
            TMFa.Name = "TMFa";
            // Signal line for TMFa. B1 compares TMFa with this EMA, and AVGPERIOD sets its length
            // for all twenty ratios alike.
            FormulaData TMFAa = EMA(TMFa, AVGPERIOD);
            TMFAa.Name = "TMFAa";
            // Lookback BL + INC (6 with BL 3 and INC 3). TMFb feeds A2 and B2, which colour strips
            // 56 and 55.
            FormulaData TMFb = IF(WMA(VOLUME, BL + 1 * INC) == 0, 0, WMA(ADV, BL + 1 * INC) / WMA(VOLUME, BL + 1 * INC));
            TMFb.Name = "TMFb";
            // Signal line for TMFb, read only by B2.
            FormulaData TMFAb = EMA(TMFb, AVGPERIOD);
            TMFAb.Name = "TMFAb";
            // Lookback BL + 2 * INC (9 with BL 3 and INC 3). TMFc drives strips 52 and 53 through
            // B3 and A3.
            FormulaData TMFc = IF(WMA(VOLUME, BL + 2 * INC) == 0, 0, WMA(ADV, BL + 2 * INC) / WMA(VOLUME, BL + 2 * INC));
            TMFc.Name = "TMFc";
            FormulaData TMFAc = EMA(TMFc, AVGPERIOD);
            TMFAc.Name = "TMFAc";
            // Lookback BL + 3 * INC (12 with BL 3 and INC 3). TMFd drives strips 49 and 50 through
            // B4 and A4.
            FormulaData TMFd = IF(WMA(VOLUME, BL + 3 * INC) == 0, 0, WMA(ADV, BL + 3 * INC) / WMA(VOLUME, BL + 3 * INC));
            TMFd.Name = "TMFd";
            FormulaData TMFAd = EMA(TMFd, AVGPERIOD);
            TMFAd.Name = "TMFAd";
            // Lookback BL + 4 * INC (15 with BL 3 and INC 3). TMFe drives strips 46 and 47.
            FormulaData TMFe = IF(WMA(VOLUME, BL + 4 * INC) == 0, 0, WMA(ADV, BL + 4 * INC) / WMA(VOLUME, BL + 4 * INC));
            TMFe.Name = "TMFe";
            FormulaData TMFAe = EMA(TMFe, AVGPERIOD);
            TMFAe.Name = "TMFAe";
            // Lookback BL + 5 * INC (18 with BL 3 and INC 3). TMFf drives strips 43 and 44.
            FormulaData TMFf = IF(WMA(VOLUME, BL + 5 * INC) == 0, 0, WMA(ADV, BL + 5 * INC) / WMA(VOLUME, BL + 5 * INC));
            TMFf.Name = "TMFf";
            FormulaData TMFAf = EMA(TMFf, AVGPERIOD);
            TMFAf.Name = "TMFAf";
            // Lookback BL + 6 * INC (21 with BL 3 and INC 3). TMFg drives strips 40 and 41.
            FormulaData TMFg = IF(WMA(VOLUME, BL + 6 * INC) == 0, 0, WMA(ADV, BL + 6 * INC) / WMA(VOLUME, BL + 6 * INC));
            TMFg.Name = "TMFg";
            FormulaData TMFAg = EMA(TMFg, AVGPERIOD);
            TMFAg.Name = "TMFAg";
            // Lookback BL + 7 * INC (24 with BL 3 and INC 3). TMFh drives strips 37 and 38.
            FormulaData TMFh = IF(WMA(VOLUME, BL + 7 * INC) == 0, 0, WMA(ADV, BL + 7 * INC) / WMA(VOLUME, BL + 7 * INC));
            TMFh.Name = "TMFh";
            FormulaData TMFAh = EMA(TMFh, AVGPERIOD);
            TMFAh.Name = "TMFAh";
            // Lookback BL + 8 * INC (27 with BL 3 and INC 3). TMFi drives strips 34 and 35.
            FormulaData TMFi = IF(WMA(VOLUME, BL + 8 * INC) == 0, 0, WMA(ADV, BL + 8 * INC) / WMA(VOLUME, BL + 8 * INC));
            TMFi.Name = "TMFi";
            FormulaData TMFAi = EMA(TMFi, AVGPERIOD);
            TMFAi.Name = "TMFAi";
            // Lookback BL + 9 * INC (30 with BL 3 and INC 3). TMFj drives strips 31 and 32, the
            // middle group of the stack.
            FormulaData TMFj = IF(WMA(VOLUME, BL + 9 * INC) == 0, 0, WMA(ADV, BL + 9 * INC) / WMA(VOLUME, BL + 9 * INC));
            TMFj.Name = "TMFj";
            FormulaData TMFAj = EMA(TMFj, AVGPERIOD);
            TMFAj.Name = "TMFAj";
            // Lookback BL + 10 * INC (33 with BL 3 and INC 3). TMFk drives strips 28 and 29.
            FormulaData TMFk = IF(WMA(VOLUME, BL + 10 * INC) == 0, 0, WMA(ADV, BL + 10 * INC) / WMA(VOLUME, BL + 10 * INC));
            TMFk.Name = "TMFk";
            FormulaData TMFAk = EMA(TMFk, AVGPERIOD);
            TMFAk.Name = "TMFAk";
            // Lookback BL + 11 * INC (36 with BL 3 and INC 3). TMFl drives strips 25 and 26.
            FormulaData TMFl = IF(WMA(VOLUME, BL + 11 * INC) == 0, 0, WMA(ADV, BL + 11 * INC) / WMA(VOLUME, BL + 11 * INC));
            TMFl.Name = "TMFl";
            FormulaData TMFAl = EMA(TMFl, AVGPERIOD);
            TMFAl.Name = "TMFAl";
            // Lookback BL + 12 * INC (39 with BL 3 and INC 3). TMFm drives strips 22 and 23.
            FormulaData TMFm = IF(WMA(VOLUME, BL + 12 * INC) == 0, 0, WMA(ADV, BL + 12 * INC) / WMA(VOLUME, BL + 12 * INC));
            TMFm.Name = "TMFm";
            FormulaData TMFAm = EMA(TMFm, AVGPERIOD);
            TMFAm.Name = "TMFAm";
            // Lookback BL + 13 * INC (42 with BL 3 and INC 3). TMFn drives strips 19 and 20.
            FormulaData TMFn = IF(WMA(VOLUME, BL + 13 * INC) == 0, 0, WMA(ADV, BL + 13 * INC) / WMA(VOLUME, BL + 13 * INC));
            TMFn.Name = "TMFn";
            FormulaData TMFAn = EMA(TMFn, AVGPERIOD);
            TMFAn.Name = "TMFAn";
            // Lookback BL + 14 * INC (45 with BL 3 and INC 3). TMFo drives strips 16 and 17.
            FormulaData TMFo = IF(WMA(VOLUME, BL + 14 * INC) == 0, 0, WMA(ADV, BL + 14 * INC) / WMA(VOLUME, BL + 14 * INC));
            TMFo.Name = "TMFo";
            FormulaData TMFAo = EMA(TMFo, AVGPERIOD);
            TMFAo.Name = "TMFAo";
            // Lookback BL + 15 * INC (48 with BL 3 and INC 3). TMFp drives strips 13 and 14.
            FormulaData TMFp = IF(WMA(VOLUME, BL + 15 * INC) == 0, 0, WMA(ADV, BL + 15 * INC) / WMA(VOLUME, BL + 15 * INC));
            TMFp.Name = "TMFp";
            FormulaData TMFAp = EMA(TMFp, AVGPERIOD);
            TMFAp.Name = "TMFAp";
            // Lookback BL + 16 * INC (51 with BL 3 and INC 3). TMFq drives strips 10 and 11.
            FormulaData TMFq = IF(WMA(VOLUME, BL + 16 * INC) == 0, 0, WMA(ADV, BL + 16 * INC) / WMA(VOLUME, BL + 16 * INC));
            TMFq.Name = "TMFq";
            FormulaData TMFAq = EMA(TMFq, AVGPERIOD);
            TMFAq.Name = "TMFAq";
            // Lookback BL + 17 * INC (54 with BL 3 and INC 3). TMFr drives strips 7 and 8.
            FormulaData TMFr = IF(WMA(VOLUME, BL + 17 * INC) == 0, 0, WMA(ADV, BL + 17 * INC) / WMA(VOLUME, BL + 17 * INC));
            TMFr.Name = "TMFr";
            FormulaData TMFAr = EMA(TMFr, AVGPERIOD);
            TMFAr.Name = "TMFAr";
            // Lookback BL + 18 * INC (57 with BL 3 and INC 3). TMFs drives strips 4 and 5.
            FormulaData TMFs = IF(WMA(VOLUME, BL + 18 * INC) == 0, 0, WMA(ADV, BL + 18 * INC) / WMA(VOLUME, BL + 18 * INC));
            TMFs.Name = "TMFs";
            FormulaData TMFAs = EMA(TMFs, AVGPERIOD);
            TMFAs.Name = "TMFAs";
            // Longest lookback, BL + 19 * INC (60 with BL 3 and INC 3). TMFt drives the top two
            // strips, 1 and 2, so the stack runs from longest lookback at the top to shortest at
            // the bottom.
            FormulaData TMFt = IF(WMA(VOLUME, BL + 19 * INC) == 0, 0, WMA(ADV, BL + 19 * INC) / WMA(VOLUME, BL + 19 * INC));
            TMFt.Name = "TMFt";
            // Signal line for the longest-lookback ratio. B20 compares against it to colour the
            // top strip.
            FormulaData TMFAt = EMA(TMFt, AVGPERIOD);
            TMFAt.Name = "TMFAt";
            // Sign flag: 1 when TMFa is zero or positive, else 0. A bar whose volume average was 0
            // got TMFa = 0 above and so counts as 1 here. Every A and B flag holds only 0 or 1,
            // which the FILLRGN conditions further down rely on.
            FormulaData A1 = IF(TMFa >= 0, 1, 0);
            A1.Name = "A1";
            // Signal flag: 1 when TMFa is at or above its EMA, else 0. Example: TMFa 0.20 with
            // TMFAa 0.25 gives A1 = 1 but B1 = 0, so the two strips for this lookback can show
            // different states on the same bar.
            FormulaData B1 = IF(TMFa >= TMFAa, 1, 0);
            B1.Name = "B1";
            // The A and B pairs below repeat the same two tests for each longer lookback, numbered
            // 2 to 20 in the order of the ratios b to t.
            FormulaData A2 = IF(TMFb >= 0, 1, 0);
            A2.Name = "A2";
            FormulaData B2 = IF(TMFb >= TMFAb, 1, 0);
            B2.Name = "B2";
            FormulaData A3 = IF(TMFc >= 0, 1, 0);
            A3.Name = "A3";
            FormulaData B3 = IF(TMFc >= TMFAc, 1, 0);
            B3.Name = "B3";
            FormulaData A4 = IF(TMFd >= 0, 1, 0);
            A4.Name = "A4";
            FormulaData B4 = IF(TMFd >= TMFAd, 1, 0);
            B4.Name = "B4";
            FormulaData A5 = IF(TMFe >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData B5 = IF(TMFe >= TMFAe, 1, 0);
            B5.Name = "B5";
            FormulaData A6 = IF(TMFf >= 0, 1, 0);
            A6.Name = "A6";
            FormulaData B6 = IF(TMFf >= TMFAf, 1, 0);
            B6.Name = "B6";
            FormulaData A7 = IF(TMFg >= 0, 1, 0);
            A7.Name = "A7";
            FormulaData B7 = IF(TMFg >= TMFAg, 1, 0);
            B7.Name = "B7";
            FormulaData A8 = IF(TMFh >= 0, 1, 0);
            A8.Name = "A8";
            FormulaData B8 = IF(TMFh >= TMFAh, 1, 0);
            B8.Name = "B8";
            FormulaData A9 = IF(TMFi >= 0, 1, 0);
            A9.Name = "A9";
            FormulaData B9 = IF(TMFi >= TMFAi, 1, 0);
            B9.Name = "B9";
            // A10 and B10 belong to TMFj and select the fills of strips 32 and 31.
            FormulaData A10 = IF(TMFj >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData B10 = IF(TMFj >= TMFAj, 1, 0);
            B10.Name = "B10";
            FormulaData A11 = IF(TMFk >= 0, 1, 0);
            A11.Name = "A11";
            FormulaData B11 = IF(TMFk >= TMFAk, 1, 0);
            B11.Name = "B11";
            FormulaData A12 = IF(TMFl >= 0, 1, 0);
            A12.Name = "A12";
            FormulaData B12 = IF(TMFl >= TMFAl, 1, 0);
            B12.Name = "B12";
            FormulaData A13 = IF(TMFm >= 0, 1, 0);
            A13.Name = "A13";
            FormulaData B13 = IF(TMFm >= TMFAm, 1, 0);
            B13.Name = "B13";
            FormulaData A14 = IF(TMFn >= 0, 1, 0);
            A14.Name = "A14";
            FormulaData B14 = IF(TMFn >= TMFAn, 1, 0);
            B14.Name = "B14";
            FormulaData A15 = IF(TMFo >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData B15 = IF(TMFo >= TMFAo, 1, 0);
            B15.Name = "B15";
            FormulaData A16 = IF(TMFp >= 0, 1, 0);
            A16.Name = "A16";
            FormulaData B16 = IF(TMFp >= TMFAp, 1, 0);
            B16.Name = "B16";
            FormulaData A17 = IF(TMFq >= 0, 1, 0);
            A17.Name = "A17";
            FormulaData B17 = IF(TMFq >= TMFAq, 1, 0);
            B17.Name = "B17";
            FormulaData A18 = IF(TMFr >= 0, 1, 0);
            A18.Name = "A18";
            FormulaData B18 = IF(TMFr >= TMFAr, 1, 0);
            B18.Name = "B18";
            FormulaData A19 = IF(TMFs >= 0, 1, 0);
            A19.Name = "A19";
            FormulaData B19 = IF(TMFs >= TMFAs, 1, 0);
            B19.Name = "B19";
            // Flags for TMFt, the longest lookback. Their strips sit at the top of the stack, with
            // B20 in strip 1 and A20 in strip 2.
            FormulaData A20 = IF(TMFt >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData B20 = IF(TMFt >= TMFAt, 1, 0);
            B20.Name = "B20";

            // Band layout constants. With lowest 0 and highest 60, the width of 60 gives strips
            // exactly one unit tall.
            FormulaData width = 60;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 60;
            highest.Name = "highest";
            // BandWidth = (60 - 0) / 60 = 1. Changing width alone rescales the stack: width 120
            // would give 0.5, putting band1 at 59.5 and squeezing all strips into the upper half
            // of the 0 to 60 range.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Bands step down from highest by one BandWidth each, so band n sits at 60 - n: band1
            // = 59, band2 = 58, and so on. Each band line carries draw attributes, but the bands
            // reach the chart only through the track lines built from them.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");
            FormulaData band12 = band11 - BandWidth;
            band12.Name = "band12"; band12.SetAttrs("Width2,ColorBlack");
            FormulaData band13 = band12 - BandWidth;
            band13.Name = "band13"; band13.SetAttrs("Width2,ColorBlack");
            FormulaData band14 = band13 - BandWidth;
            band14.Name = "band14"; band14.SetAttrs("Width2,ColorBlack");
            FormulaData band15 = band14 - BandWidth;
            band15.Name = "band15"; band15.SetAttrs("Width2,ColorBlack");
            FormulaData band16 = band15 - BandWidth;
            band16.Name = "band16"; band16.SetAttrs("Width2,ColorBlack");
            FormulaData band17 = band16 - BandWidth;
            band17.Name = "band17"; band17.SetAttrs("Width2,ColorBlack");
            FormulaData band18 = band17 - BandWidth;
            band18.Name = "band18"; band18.SetAttrs("Width2,ColorBlack");
            FormulaData band19 = band18 - BandWidth;
            band19.Name = "band19"; band19.SetAttrs("Width2,ColorBlack");
            // band20 = 40. Strip 19, between bands 19 and 20, holds B14.
            FormulaData band20 = band19 - BandWidth;
            band20.Name = "band20"; band20.SetAttrs("Width2,ColorBlack");
            FormulaData band21 = band20 - BandWidth;
            band21.Name = "band21"; band21.SetAttrs("Width2,ColorBlack");
            FormulaData band22 = band21 - BandWidth;
            band22.Name = "band22"; band22.SetAttrs("Width2,ColorBlack");
            FormulaData band23 = band22 - BandWidth;
            band23.Name = "band23"; band23.SetAttrs("Width2,ColorBlack");
            FormulaData band24 = band23 - BandWidth;
            band24.Name = "band24"; band24.SetAttrs("Width2,ColorBlack");
            FormulaData band25 = band24 - BandWidth;
            band25.Name = "band25"; band25.SetAttrs("Width2,ColorBlack");
            FormulaData band26 = band25 - BandWidth;
            band26.Name = "band26"; band26.SetAttrs("Width2,ColorBlack");
            FormulaData band27 = band26 - BandWidth;
            band27.Name = "band27"; band27.SetAttrs("Width2,ColorBlack");
            FormulaData band28 = band27 - BandWidth;
            band28.Name = "band28"; band28.SetAttrs("Width2,ColorBlack");
            FormulaData band29 = band28 - BandWidth;
            band29.Name = "band29"; band29.SetAttrs("Width2,ColorBlack");
            // band30 = 30. Bands 28 and 29 bound strip 28, which shows B11.
            FormulaData band30 = band29 - BandWidth;
            band30.Name = "band30"; band30.SetAttrs("Width2,ColorBlack");
            FormulaData band31 = band30 - BandWidth;
            band31.Name = "band31"; band31.SetAttrs("Width2,ColorBlack");
            FormulaData band32 = band31 - BandWidth;
            band32.Name = "band32"; band32.SetAttrs("Width2,ColorBlack");
            FormulaData band33 = band32 - BandWidth;
            band33.Name = "band33"; band33.SetAttrs("Width2,ColorBlack");
            FormulaData band34 = band33 - BandWidth;
            band34.Name = "band34"; band34.SetAttrs("Width2,ColorBlack");
            FormulaData band35 = band34 - BandWidth;
            band35.Name = "band35"; band35.SetAttrs("Width2,ColorBlack");
            FormulaData band36 = band35 - BandWidth;
            band36.Name = "band36"; band36.SetAttrs("Width2,ColorBlack");
            FormulaData band37 = band36 - BandWidth;
            band37.Name = "band37"; band37.SetAttrs("Width2,ColorBlack");
            FormulaData band38 = band37 - BandWidth;
            band38.Name = "band38"; band38.SetAttrs("Width2,ColorBlack");
            FormulaData band39 = band38 - BandWidth;
            band39.Name = "band39"; band39.SetAttrs("Width2,ColorBlack");
            FormulaData band40 = band39 - BandWidth;
            band40.Name = "band40"; band40.SetAttrs("Width2,ColorBlack");
            FormulaData band41 = band40 - BandWidth;
            band41.Name = "band41"; band41.SetAttrs("Width2,ColorBlack");
            FormulaData band42 = band41 - BandWidth;
            band42.Name = "band42"; band42.SetAttrs("Width2,ColorBlack");
            FormulaData band43 = band42 - BandWidth;
            band43.Name = "band43"; band43.SetAttrs("Width2,ColorBlack");
            FormulaData band44 = band43 - BandWidth;
            band44.Name = "band44"; band44.SetAttrs("Width2,ColorBlack");
            FormulaData band45 = band44 - BandWidth;
            band45.Name = "band45"; band45.SetAttrs("Width2,ColorBlack");
            FormulaData band46 = band45 - BandWidth;
            band46.Name = "band46"; band46.SetAttrs("Width2,ColorBlack");
            FormulaData band47 = band46 - BandWidth;
            band47.Name = "band47"; band47.SetAttrs("Width2,ColorBlack");
            FormulaData band48 = band47 - BandWidth;
            band48.Name = "band48"; band48.SetAttrs("Width2,ColorBlack");
            FormulaData band49 = band48 - BandWidth;
            band49.Name = "band49"; band49.SetAttrs("Width2,ColorBlack");
            FormulaData band50 = band49 - BandWidth;
            band50.Name = "band50"; band50.SetAttrs("Width2,ColorBlack");
            FormulaData band51 = band50 - BandWidth;
            band51.Name = "band51"; band51.SetAttrs("Width2,ColorBlack");
            FormulaData band52 = band51 - BandWidth;
            band52.Name = "band52"; band52.SetAttrs("Width2,ColorBlack");
            FormulaData band53 = band52 - BandWidth;
            band53.Name = "band53"; band53.SetAttrs("Width2,ColorBlack");
            FormulaData band54 = band53 - BandWidth;
            band54.Name = "band54"; band54.SetAttrs("Width2,ColorBlack");
            FormulaData band55 = band54 - BandWidth;
            band55.Name = "band55"; band55.SetAttrs("Width2,ColorBlack");
            FormulaData band56 = band55 - BandWidth;
            band56.Name = "band56"; band56.SetAttrs("Width2,ColorBlack");
            FormulaData band57 = band56 - BandWidth;
            band57.Name = "band57"; band57.SetAttrs("Width2,ColorBlack");
            FormulaData band58 = band57 - BandWidth;
            band58.Name = "band58"; band58.SetAttrs("Width2,ColorBlack");
            FormulaData band59 = band58 - BandWidth;
            band59.Name = "band59"; band59.SetAttrs("Width2,ColorBlack");
            // band60 = 0, the bottom edge of strip 59 and of the whole stack.
            FormulaData band60 = band59 - BandWidth;
            band60.Name = "band60"; band60.SetAttrs("Width2,ColorBlack");
            // band61 continues the sequence to -1.
            FormulaData band61 = band60 - BandWidth;
            band61.Name = "band61"; band61.SetAttrs("Width2,ColorBlack");
            // Upper or lower boundary of strip 1. IF picks band1 or band2 depending on CLOSE, and
            // track2_BR1 gets the other one, so on every bar the pair holds bands 59 and 58 in
            // some order and bounds the same one-unit strip. All 59 strips use this mirrored pair.
            FormulaData track1_BR1 = IF(CLOSE, band1, band2);
            track1_BR1.Name = "track1_BR1"; track1_BR1.SetAttrs("width2,ColorBlack");
            // Mirror of track1_BR1 with the two bands swapped, so one of the pair always lies on
            // each edge of the strip.
            FormulaData track2_BR1 = IF(CLOSE, band2, band1);
            track2_BR1.Name = "track2_BR1"; track2_BR1.SetAttrs("width2,ColorBlack");
            // Both boundary lines of the strip are passed to SETTEXTVISIBLE with false. Every
            // strip below does the same for its own pair.
            SETTEXTVISIBLE(track1_BR1, false);
            SETTEXTVISIBLE(track2_BR1, false);
            // Strip 1 (59 to 58) takes one fill on bars where TMFt is at or above its EMA.
            FormulaData track1A_BR1 = FILLRGN(B20 == 1, track1_BR1, track2_BR1);
            track1A_BR1.SetAttrs("extendLR,Brush#FF00FFFF");
            // The opposite case, B20 = 0, takes a different brush. Because B20 is only ever 0 or
            // 1, exactly one of the two fills applies on each bar, so the strip always shows a
            // colour.
            FormulaData track2A_BR1 = FILLRGN(B20 == 0, track1_BR1, track2_BR1);
            track2A_BR1.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // Strip 2 spans band2 (58) to band3 (57) and shows the sign of TMFt.
            FormulaData track1_BR2 = IF(CLOSE, band2, band3);
            track1_BR2.Name = "track1_BR2"; track1_BR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR2 = IF(CLOSE, band3, band2);
            track2_BR2.Name = "track2_BR2"; track2_BR2.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR2, false);
            SETTEXTVISIBLE(track2_BR2, false);
            // A20 = 1, meaning TMFt is zero or positive, uses this brush. A20 = 0 uses the brush
            // on the next fill.
            FormulaData track1A_BR2 = FILLRGN(A20 == 1, track1_BR2, track2_BR2);
            track1A_BR2.SetAttrs("extendLR,Brush#FF0000FF");
            FormulaData track2A_BR2 = FILLRGN(A20 == 0, track1_BR2, track2_BR2);
            track2A_BR2.SetAttrs("ExtendLR,Brush#FFFF0000");
            // Strip 3 (57 to 56) separates the TMFt group from the TMFs group.
            FormulaData track1_BR3 = IF(CLOSE, band3, band4);
            track1_BR3.Name = "track1_BR3"; track1_BR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR3 = IF(CLOSE, band4, band3);
            track2_BR3.Name = "track2_BR3"; track2_BR3.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR3, false);
            SETTEXTVISIBLE(track2_BR3, false);
            // A20 is always 0 or 1, so this condition holds on every bar. The strip is therefore
            // filled with one fixed brush everywhere and does not depend on the data. Separator
            // strips repeat this pattern after every group except the last.
            FormulaData track1A_BR3 = FILLRGN(A20 == 0 | A20 == 1, track1_BR3, track2_BR3);
            track1A_BR3.SetAttrs("ExtendLR,Brush#FF000000");
            // Strip 4 (56 to 55) starts the TMFs group. The group layout is signal flag, then sign
            // flag, then separator, each one strip lower than the last.
            FormulaData track1_BR4 = IF(CLOSE, band4, band5);
            track1_BR4.Name = "track1_BR4"; track1_BR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR4 = IF(CLOSE, band5, band4);
            track2_BR4.Name = "track2_BR4"; track2_BR4.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR4, false);
            SETTEXTVISIBLE(track2_BR4, false);
            // B19 selects between the two signal brushes for TMFs, whose lookback is BL + 18 *
            // INC.
            FormulaData track1A_BR4 = FILLRGN(B19 == 1, track1_BR4, track2_BR4);
            track1A_BR4.SetAttrs("extendLR,Brush#FF00FFFF");
            FormulaData track2A_BR4 = FILLRGN(B19 == 0, track1_BR4, track2_BR4);
            track2A_BR4.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_BR5 = IF(CLOSE, band5, band6);
            track1_BR5.Name = "track1_BR5"; track1_BR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR5 = IF(CLOSE, band6, band5);
            track2_BR5.Name = "track2_BR5"; track2_BR5.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR5, false);
            SETTEXTVISIBLE(track2_BR5, false);
            // A19 gives TMFs's sign in strip 5 (55 to 54).
            FormulaData track1A_BR5 = FILLRGN(A19 == 1, track1_BR5, track2_BR5);
            track1A_BR5.SetAttrs("extendLR,Brush#FF0000FF");
            FormulaData track2A_BR5 = FILLRGN(A19 == 0, track1_BR5, track2_BR5);
            track2A_BR5.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_BR6 = IF(CLOSE, band6, band7);
            track1_BR6.Name = "track1_BR6"; track1_BR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR6 = IF(CLOSE, band7, band6);
            track2_BR6.Name = "track2_BR6"; track2_BR6.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR6, false);
            SETTEXTVISIBLE(track2_BR6, false);
            // Separator in strip 6 (54 to 53). A19 only serves as a condition that is always true.
            FormulaData track1A_BR6 = FILLRGN(A19 == 0 | A19 == 1, track1_BR6, track2_BR6);
            track1A_BR6.SetAttrs("ExtendLR,Brush#FF000000");
            // Strip 7 (53 to 52) starts the TMFr group, with lookback BL + 17 * INC.
            FormulaData track1_BR7 = IF(CLOSE, band7, band8);
            track1_BR7.Name = "track1_BR7"; track1_BR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR7 = IF(CLOSE, band8, band7);
            track2_BR7.Name = "track2_BR7"; track2_BR7.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR7, false);
            SETTEXTVISIBLE(track2_BR7, false);
            // B18 compares TMFr with its EMA.
            FormulaData track1A_BR7 = FILLRGN(B18 == 1, track1_BR7, track2_BR7);
            track1A_BR7.SetAttrs("extendLR,Brush#FF00FFFF");
            FormulaData track2A_BR7 = FILLRGN(B18 == 0, track1_BR7, track2_BR7);
            track2A_BR7.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_BR8 = IF(CLOSE, band8, band9);
            track1_BR8.Name = "track1_BR8"; track1_BR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR8 = IF(CLOSE, band9, band8);
            track2_BR8.Name = "track2_BR8"; track2_BR8.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR8, false);
            SETTEXTVISIBLE(track2_BR8, false);
            // A18 gives TMFr's sign in strip 8 (52 to 51).
            FormulaData track1A_BR8 = FILLRGN(A18 == 1, track1_BR8, track2_BR8);
            track1A_BR8.SetAttrs("extendLR,Brush#FF0000FF");
            FormulaData track2A_BR8 = FILLRGN(A18 == 0, track1_BR8, track2_BR8);
            track2A_BR8.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_BR9 = IF(CLOSE, band9, band10);
            track1_BR9.Name = "track1_BR9"; track1_BR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR9 = IF(CLOSE, band10, band9);
            track2_BR9.Name = "track2_BR9"; track2_BR9.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR9, false);
            SETTEXTVISIBLE(track2_BR9, false);
            // Separator in strip 9 (51 to 50), filled on every bar.
            FormulaData track1A_BR9 = FILLRGN(A18 == 0 | A18 == 1, track1_BR9, track2_BR9);
            track1A_BR9.SetAttrs("ExtendLR,Brush#FF000000");
            // Strip 10 (50 to 49) starts the TMFq group, with lookback BL + 16 * INC (51 with BL 3
            // and INC 3).
            FormulaData track1_BR10 = IF(CLOSE, band10, band11);
            track1_BR10.Name = "track1_BR10"; track1_BR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR10 = IF(CLOSE, band11, band10);
            track2_BR10.Name = "track2_BR10"; track2_BR10.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR10, false);
            SETTEXTVISIBLE(track2_BR10, false);
            // B17 selects the signal brush for TMFq.
            FormulaData track1A_BR10 = FILLRGN(B17 == 1, track1_BR10, track2_BR10);
            track1A_BR10.SetAttrs("extendLR,Brush#FF00FFFF");
            FormulaData track2A_BR10 = FILLRGN(B17 == 0, track1_BR10, track2_BR10);
            track2A_BR10.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_BR11 = IF(CLOSE, band11, band12);
            track1_BR11.Name = "track1_BR11"; track1_BR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR11 = IF(CLOSE, band12, band11);
            track2_BR11.Name = "track2_BR11"; track2_BR11.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR11, false);
            SETTEXTVISIBLE(track2_BR11, false);
            // A17 gives TMFq's sign in strip 11 (49 to 48).
            FormulaData track1A_BR11 = FILLRGN(A17 == 1, track1_BR11, track2_BR11);
            track1A_BR11.SetAttrs("extendLR,Brush#FF0000FF");
            FormulaData track2A_BR11 = FILLRGN(A17 == 0, track1_BR11, track2_BR11);
            track2A_BR11.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_BR12 = IF(CLOSE, band12, band13);
            track1_BR12.Name = "track1_BR12"; track1_BR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR12 = IF(CLOSE, band13, band12);
            track2_BR12.Name = "track2_BR12"; track2_BR12.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR12, false);
            SETTEXTVISIBLE(track2_BR12, false);
            // Separator in strip 12 (48 to 47).
            FormulaData track1A_BR12 = FILLRGN(A17 == 0 | A17 == 1, track1_BR12, track2_BR12);
            track1A_BR12.SetAttrs("ExtendLR,Brush#FF000000");
            // Strip 13 (47 to 46) starts the TMFp group, with lookback BL + 15 * INC.
            FormulaData track1_BR13 = IF(CLOSE, band13, band14);
            track1_BR13.Name = "track1_BR13"; track1_BR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR13 = IF(CLOSE, band14, band13);
            track2_BR13.Name = "track2_BR13"; track2_BR13.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR13, false);
            SETTEXTVISIBLE(track2_BR13, false);
            // B16 compares TMFp with its EMA.
            FormulaData track1A_BR13 = FILLRGN(B16 == 1, track1_BR13, track2_BR13);
            track1A_BR13.SetAttrs("extendLR,Brush#FF00FFFF");
            FormulaData track2A_BR13 = FILLRGN(B16 == 0, track1_BR13, track2_BR13);
            track2A_BR13.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_BR14 = IF(CLOSE, band14, band15);
            track1_BR14.Name = "track1_BR14"; track1_BR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR14 = IF(CLOSE, band15, band14);
            track2_BR14.Name = "track2_BR14"; track2_BR14.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR14, false);
            SETTEXTVISIBLE(track2_BR14, false);
            // A16 gives TMFp's sign in strip 14 (46 to 45).
            FormulaData track1A_BR14 = FILLRGN(A16 == 1, track1_BR14, track2_BR14);
            track1A_BR14.SetAttrs("extendLR,Brush#FF0000FF");
            FormulaData track2A_BR14 = FILLRGN(A16 == 0, track1_BR14, track2_BR14);
            track2A_BR14.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_BR15 = IF(CLOSE, band15, band16);
            track1_BR15.Name = "track1_BR15"; track1_BR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR15 = IF(CLOSE, band16, band15);
            track2_BR15.Name = "track2_BR15"; track2_BR15.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR15, false);
            SETTEXTVISIBLE(track2_BR15, false);
            // Separator in strip 15 (45 to 44).
            FormulaData track1A_BR15 = FILLRGN(A16 == 0 | A16 == 1, track1_BR15, track2_BR15);
            track1A_BR15.SetAttrs("ExtendLR,Brush#FF000000");
            // Strip 16 (44 to 43) starts the TMFo group, with lookback BL + 14 * INC (45 with BL 3
            // and INC 3).
            FormulaData track1_BR16 = IF(CLOSE, band16, band17);
            track1_BR16.Name = "track1_BR16"; track1_BR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR16 = IF(CLOSE, band17, band16);
            track2_BR16.Name = "track2_BR16"; track2_BR16.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR16, false);
            SETTEXTVISIBLE(track2_BR16, false);
            // B15 selects the signal brush for TMFo.
            FormulaData track1A_BR16 = FILLRGN(B15 == 1, track1_BR16, track2_BR16);
            track1A_BR16.SetAttrs("extendLR,Brush#FF00FFFF");
            FormulaData track2A_BR16 = FILLRGN(B15 == 0, track1_BR16, track2_BR16);
            track2A_BR16.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_BR17 = IF(CLOSE, band17, band18);
            track1_BR17.Name = "track1_BR17"; track1_BR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR17 = IF(CLOSE, band18, band17);
            track2_BR17.Name = "track2_BR17"; track2_BR17.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR17, false);
            SETTEXTVISIBLE(track2_BR17, false);
            // A15 gives TMFo's sign in strip 17 (43 to 42).
            FormulaData track1A_BR17 = FILLRGN(A15 == 1, track1_BR17, track2_BR17);
            track1A_BR17.SetAttrs("extendLR,Brush#FF0000FF");
            FormulaData track2A_BR17 = FILLRGN(A15 == 0, track1_BR17, track2_BR17);
            track2A_BR17.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_BR18 = IF(CLOSE, band18, band19);
            track1_BR18.Name = "track1_BR18"; track1_BR18.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR18 = IF(CLOSE, band19, band18);
            track2_BR18.Name = "track2_BR18"; track2_BR18.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR18, false);
            SETTEXTVISIBLE(track2_BR18, false);
            // Separator in strip 18 (42 to 41).
            FormulaData track1A_BR18 = FILLRGN(A15 == 0 | A15 == 1, track1_BR18, track2_BR18);
            track1A_BR18.SetAttrs("ExtendLR,Brush#FF000000");
            // Strip 19 (41 to 40) starts the TMFn group, with lookback BL + 13 * INC.
            FormulaData track1_BR19 = IF(CLOSE, band19, band20);
            track1_BR19.Name = "track1_BR19"; track1_BR19.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR19 = IF(CLOSE, band20, band19);
            track2_BR19.Name = "track2_BR19"; track2_BR19.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR19, false);
            SETTEXTVISIBLE(track2_BR19, false);
            // B14 compares TMFn with its EMA.
            FormulaData track1A_BR19 = FILLRGN(B14 == 1, track1_BR19, track2_BR19);
            track1A_BR19.SetAttrs("extendLR,Brush#FF00FFFF");
            FormulaData track2A_BR19 = FILLRGN(B14 == 0, track1_BR19, track2_BR19);
            track2A_BR19.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_BR20 = IF(CLOSE, band20, band21);
            track1_BR20.Name = "track1_BR20"; track1_BR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR20 = IF(CLOSE, band21, band20);
            track2_BR20.Name = "track2_BR20"; track2_BR20.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR20, false);
            SETTEXTVISIBLE(track2_BR20, false);
            // A14 gives TMFn's sign in strip 20 (40 to 39).
            FormulaData track1A_BR20 = FILLRGN(A14 == 1, track1_BR20, track2_BR20);
            track1A_BR20.SetAttrs("extendLR,Brush#FF0000FF");
            FormulaData track2A_BR20 = FILLRGN(A14 == 0, track1_BR20, track2_BR20);
            track2A_BR20.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_BR21 = IF(CLOSE, band21, band22);
            track1_BR21.Name = "track1_BR21"; track1_BR21.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR21 = IF(CLOSE, band22, band21);
            track2_BR21.Name = "track2_BR21"; track2_BR21.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR21, false);
            SETTEXTVISIBLE(track2_BR21, false);
            // Separator in strip 21 (39 to 38).
            FormulaData track1A_BR21 = FILLRGN(A14 == 0 | A14 == 1, track1_BR21, track2_BR21);
            track1A_BR21.SetAttrs("ExtendLR,Brush#FF000000");
            // Strip 22 (38 to 37) starts the TMFm group, with lookback BL + 12 * INC (39 with BL 3
            // and INC 3).
            FormulaData track1_BR22 = IF(CLOSE, band22, band23);
            track1_BR22.Name = "track1_BR22"; track1_BR22.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR22 = IF(CLOSE, band23, band22);
            track2_BR22.Name = "track2_BR22"; track2_BR22.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR22, false);
            SETTEXTVISIBLE(track2_BR22, false);
            // B13 selects the signal brush for TMFm.
            FormulaData track1A_BR22 = FILLRGN(B13 == 1, track1_BR22, track2_BR22);
            track1A_BR22.SetAttrs("extendLR,Brush#FF00FFFF");
            FormulaData track2A_BR22 = FILLRGN(B13 == 0, track1_BR22, track2_BR22);
            track2A_BR22.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_BR23 = IF(CLOSE, band23, band24);
            track1_BR23.Name = "track1_BR23"; track1_BR23.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR23 = IF(CLOSE, band24, band23);
            track2_BR23.Name = "track2_BR23"; track2_BR23.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR23, false);
            SETTEXTVISIBLE(track2_BR23, false);
            // A13 gives TMFm's sign in strip 23 (37 to 36).
            FormulaData track1A_BR23 = FILLRGN(A13 == 1, track1_BR23, track2_BR23);
            track1A_BR23.SetAttrs("extendLR,Brush#FF0000FF");
            FormulaData track2A_BR23 = FILLRGN(A13 == 0, track1_BR23, track2_BR23);
            track2A_BR23.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_BR24 = IF(CLOSE, band24, band25);
            track1_BR24.Name = "track1_BR24"; track1_BR24.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR24 = IF(CLOSE, band25, band24);
            track2_BR24.Name = "track2_BR24"; track2_BR24.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR24, false);
            SETTEXTVISIBLE(track2_BR24, false);
            // Separator in strip 24 (36 to 35).
            FormulaData track1A_BR24 = FILLRGN(A13 == 0 | A13 == 1, track1_BR24, track2_BR24);
            track1A_BR24.SetAttrs("ExtendLR,Brush#FF000000");
            // Strip 25 (35 to 34) starts the TMFl group, with lookback BL + 11 * INC.
            FormulaData track1_BR25 = IF(CLOSE, band25, band26);
            track1_BR25.Name = "track1_BR25"; track1_BR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR25 = IF(CLOSE, band26, band25);
            track2_BR25.Name = "track2_BR25"; track2_BR25.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR25, false);
            SETTEXTVISIBLE(track2_BR25, false);
            // B12 compares TMFl with its EMA.
            FormulaData track1A_BR25 = FILLRGN(B12 == 1, track1_BR25, track2_BR25);
            track1A_BR25.SetAttrs("extendLR,Brush#FF00FFFF");
            FormulaData track2A_BR25 = FILLRGN(B12 == 0, track1_BR25, track2_BR25);
            track2A_BR25.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_BR26 = IF(CLOSE, band26, band27);
            track1_BR26.Name = "track1_BR26"; track1_BR26.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR26 = IF(CLOSE, band27, band26);
            track2_BR26.Name = "track2_BR26"; track2_BR26.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR26, false);
            SETTEXTVISIBLE(track2_BR26, false);
            // A12 gives TMFl's sign in strip 26 (34 to 33).
            FormulaData track1A_BR26 = FILLRGN(A12 == 1, track1_BR26, track2_BR26);
            track1A_BR26.SetAttrs("extendLR,Brush#FF0000FF");
            FormulaData track2A_BR26 = FILLRGN(A12 == 0, track1_BR26, track2_BR26);
            track2A_BR26.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_BR27 = IF(CLOSE, band27, band28);
            track1_BR27.Name = "track1_BR27"; track1_BR27.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR27 = IF(CLOSE, band28, band27);
            track2_BR27.Name = "track2_BR27"; track2_BR27.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR27, false);
            SETTEXTVISIBLE(track2_BR27, false);
            // Separator in strip 27 (33 to 32).
            FormulaData track1A_BR27 = FILLRGN(A12 == 0 | A12 == 1, track1_BR27, track2_BR27);
            track1A_BR27.SetAttrs("ExtendLR,Brush#FF000000");
            // Strip 28 (32 to 31) starts the TMFk group, with lookback BL + 10 * INC (33 with BL 3
            // and INC 3).
            FormulaData track1_BR28 = IF(CLOSE, band28, band29);
            track1_BR28.Name = "track1_BR28"; track1_BR28.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR28 = IF(CLOSE, band29, band28);
            track2_BR28.Name = "track2_BR28"; track2_BR28.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR28, false);
            SETTEXTVISIBLE(track2_BR28, false);
            // B11 selects the signal brush for TMFk.
            FormulaData track1A_BR28 = FILLRGN(B11 == 1, track1_BR28, track2_BR28);
            track1A_BR28.SetAttrs("extendLR,Brush#FF00FFFF");
            FormulaData track2A_BR28 = FILLRGN(B11 == 0, track1_BR28, track2_BR28);
            track2A_BR28.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_BR29 = IF(CLOSE, band29, band30);
            track1_BR29.Name = "track1_BR29"; track1_BR29.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR29 = IF(CLOSE, band30, band29);
            track2_BR29.Name = "track2_BR29"; track2_BR29.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR29, false);
            SETTEXTVISIBLE(track2_BR29, false);
            // A11 gives TMFk's sign in strip 29 (31 to 30).
            FormulaData track1A_BR29 = FILLRGN(A11 == 1, track1_BR29, track2_BR29);
            track1A_BR29.SetAttrs("extendLR,Brush#FF0000FF");
            FormulaData track2A_BR29 = FILLRGN(A11 == 0, track1_BR29, track2_BR29);
            track2A_BR29.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_BR30 = IF(CLOSE, band30, band31);
            track1_BR30.Name = "track1_BR30"; track1_BR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR30 = IF(CLOSE, band31, band30);
            track2_BR30.Name = "track2_BR30"; track2_BR30.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR30, false);
            SETTEXTVISIBLE(track2_BR30, false);
            // Separator in strip 30 (30 to 29).
            FormulaData track1A_BR30 = FILLRGN(A11 == 0 | A11 == 1, track1_BR30, track2_BR30);
            track1A_BR30.SetAttrs("ExtendLR,Brush#FF000000");
            // Strip 31 (29 to 28) starts the TMFj group, with lookback BL + 9 * INC.
            FormulaData track1_BR31 = IF(CLOSE, band31, band32);
            track1_BR31.Name = "track1_BR31"; track1_BR31.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR31 = IF(CLOSE, band32, band31);
            track2_BR31.Name = "track2_BR31"; track2_BR31.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR31, false);
            SETTEXTVISIBLE(track2_BR31, false);
            // B10 compares TMFj with its EMA.
            FormulaData track1A_BR31 = FILLRGN(B10 == 1, track1_BR31, track2_BR31);
            track1A_BR31.SetAttrs("extendLR,Brush#FF00FFFF");
            FormulaData track2A_BR31 = FILLRGN(B10 == 0, track1_BR31, track2_BR31);
            track2A_BR31.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_BR32 = IF(CLOSE, band32, band33);
            track1_BR32.Name = "track1_BR32"; track1_BR32.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR32 = IF(CLOSE, band33, band32);
            track2_BR32.Name = "track2_BR32"; track2_BR32.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR32, false);
            SETTEXTVISIBLE(track2_BR32, false);
            // A10 gives TMFj's sign in strip 32 (28 to 27).
            FormulaData track1A_BR32 = FILLRGN(A10 == 1, track1_BR32, track2_BR32);
            track1A_BR32.SetAttrs("extendLR,Brush#FF0000FF");
            FormulaData track2A_BR32 = FILLRGN(A10 == 0, track1_BR32, track2_BR32);
            track2A_BR32.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_BR33 = IF(CLOSE, band33, band34);
            track1_BR33.Name = "track1_BR33"; track1_BR33.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR33 = IF(CLOSE, band34, band33);
            track2_BR33.Name = "track2_BR33"; track2_BR33.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR33, false);
            SETTEXTVISIBLE(track2_BR33, false);
            // Separator in strip 33 (27 to 26).
            FormulaData track1A_BR33 = FILLRGN(A10 == 0 | A10 == 1, track1_BR33, track2_BR33);
            track1A_BR33.SetAttrs("ExtendLR,Brush#FF000000");
            // Strip 34 (26 to 25) starts the TMFi group, with lookback BL + 8 * INC (27 with BL 3
            // and INC 3).
            FormulaData track1_BR34 = IF(CLOSE, band34, band35);
            track1_BR34.Name = "track1_BR34"; track1_BR34.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR34 = IF(CLOSE, band35, band34);
            track2_BR34.Name = "track2_BR34"; track2_BR34.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR34, false);
            SETTEXTVISIBLE(track2_BR34, false);
            // B9 selects the signal brush for TMFi.
            FormulaData track1A_BR34 = FILLRGN(B9 == 1, track1_BR34, track2_BR34);
            track1A_BR34.SetAttrs("extendLR,Brush#FF00FFFF");
            FormulaData track2A_BR34 = FILLRGN(B9 == 0, track1_BR34, track2_BR34);
            track2A_BR34.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_BR35 = IF(CLOSE, band35, band36);
            track1_BR35.Name = "track1_BR35"; track1_BR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR35 = IF(CLOSE, band36, band35);
            track2_BR35.Name = "track2_BR35"; track2_BR35.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR35, false);
            SETTEXTVISIBLE(track2_BR35, false);
            // A9 gives TMFi's sign in strip 35 (25 to 24).
            FormulaData track1A_BR35 = FILLRGN(A9 == 1, track1_BR35, track2_BR35);
            track1A_BR35.SetAttrs("extendLR,Brush#FF0000FF");
            FormulaData track2A_BR35 = FILLRGN(A9 == 0, track1_BR35, track2_BR35);
            track2A_BR35.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_BR36 = IF(CLOSE, band36, band37);
            track1_BR36.Name = "track1_BR36"; track1_BR36.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR36 = IF(CLOSE, band37, band36);
            track2_BR36.Name = "track2_BR36"; track2_BR36.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR36, false);
            SETTEXTVISIBLE(track2_BR36, false);
            // Separator in strip 36 (24 to 23).
            FormulaData track1A_BR36 = FILLRGN(A9 == 0 | A9 == 1, track1_BR36, track2_BR36);
            track1A_BR36.SetAttrs("ExtendLR,Brush#FF000000");
            // Strip 37 (23 to 22) starts the TMFh group, with lookback BL + 7 * INC.
            FormulaData track1_BR37 = IF(CLOSE, band37, band38);
            track1_BR37.Name = "track1_BR37"; track1_BR37.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR37 = IF(CLOSE, band38, band37);
            track2_BR37.Name = "track2_BR37"; track2_BR37.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR37, false);
            SETTEXTVISIBLE(track2_BR37, false);
            // B8 compares TMFh with its EMA.
            FormulaData track1A_BR37 = FILLRGN(B8 == 1, track1_BR37, track2_BR37);
            track1A_BR37.SetAttrs("extendLR,Brush#FF00FFFF");
            FormulaData track2A_BR37 = FILLRGN(B8 == 0, track1_BR37, track2_BR37);
            track2A_BR37.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_BR38 = IF(CLOSE, band38, band39);
            track1_BR38.Name = "track1_BR38"; track1_BR38.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR38 = IF(CLOSE, band39, band38);
            track2_BR38.Name = "track2_BR38"; track2_BR38.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR38, false);
            SETTEXTVISIBLE(track2_BR38, false);
            // A8 gives TMFh's sign in strip 38 (22 to 21).
            FormulaData track1A_BR38 = FILLRGN(A8 == 1, track1_BR38, track2_BR38);
            track1A_BR38.SetAttrs("extendLR,Brush#FF0000FF");
            FormulaData track2A_BR38 = FILLRGN(A8 == 0, track1_BR38, track2_BR38);
            track2A_BR38.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_BR39 = IF(CLOSE, band39, band40);
            track1_BR39.Name = "track1_BR39"; track1_BR39.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR39 = IF(CLOSE, band40, band39);
            track2_BR39.Name = "track2_BR39"; track2_BR39.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR39, false);
            SETTEXTVISIBLE(track2_BR39, false);
            // Separator in strip 39 (21 to 20).
            FormulaData track1A_BR39 = FILLRGN(A8 == 0 | A8 == 1, track1_BR39, track2_BR39);
            track1A_BR39.SetAttrs("ExtendLR,Brush#FF000000");
            // Strip 40 (20 to 19) starts the TMFg group, with lookback BL + 6 * INC (21 with BL 3
            // and INC 3).
            FormulaData track1_BR40 = IF(CLOSE, band40, band41);
            track1_BR40.Name = "track1_BR40"; track1_BR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR40 = IF(CLOSE, band41, band40);
            track2_BR40.Name = "track2_BR40"; track2_BR40.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR40, false);
            SETTEXTVISIBLE(track2_BR40, false);
            // B7 selects the signal brush for TMFg.
            FormulaData track1A_BR40 = FILLRGN(B7 == 1, track1_BR40, track2_BR40);
            track1A_BR40.SetAttrs("extendLR,Brush#FF00FFFF");
            FormulaData track2A_BR40 = FILLRGN(B7 == 0, track1_BR40, track2_BR40);
            track2A_BR40.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_BR41 = IF(CLOSE, band41, band42);
            track1_BR41.Name = "track1_BR41"; track1_BR41.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR41 = IF(CLOSE, band42, band41);
            track2_BR41.Name = "track2_BR41"; track2_BR41.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR41, false);
            SETTEXTVISIBLE(track2_BR41, false);
            // A7 gives TMFg's sign in strip 41 (19 to 18).
            FormulaData track1A_BR41 = FILLRGN(A7 == 1, track1_BR41, track2_BR41);
            track1A_BR41.SetAttrs("extendLR,Brush#FF0000FF");
            FormulaData track2A_BR41 = FILLRGN(A7 == 0, track1_BR41, track2_BR41);
            track2A_BR41.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_BR42 = IF(CLOSE, band42, band43);
            track1_BR42.Name = "track1_BR42"; track1_BR42.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR42 = IF(CLOSE, band43, band42);
            track2_BR42.Name = "track2_BR42"; track2_BR42.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR42, false);
            SETTEXTVISIBLE(track2_BR42, false);
            // Separator in strip 42 (18 to 17).
            FormulaData track1A_BR42 = FILLRGN(A7 == 0 | A7 == 1, track1_BR42, track2_BR42);
            track1A_BR42.SetAttrs("ExtendLR,Brush#FF000000");
            // Strip 43 (17 to 16) starts the TMFf group, with lookback BL + 5 * INC.
            FormulaData track1_BR43 = IF(CLOSE, band43, band44);
            track1_BR43.Name = "track1_BR43"; track1_BR43.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR43 = IF(CLOSE, band44, band43);
            track2_BR43.Name = "track2_BR43"; track2_BR43.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR43, false);
            SETTEXTVISIBLE(track2_BR43, false);
            // B6 compares TMFf with its EMA.
            FormulaData track1A_BR43 = FILLRGN(B6 == 1, track1_BR43, track2_BR43);
            track1A_BR43.SetAttrs("extendLR,Brush#FF00FFFF");
            FormulaData track2A_BR43 = FILLRGN(B6 == 0, track1_BR43, track2_BR43);
            track2A_BR43.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_BR44 = IF(CLOSE, band44, band45);
            track1_BR44.Name = "track1_BR44"; track1_BR44.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR44 = IF(CLOSE, band45, band44);
            track2_BR44.Name = "track2_BR44"; track2_BR44.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR44, false);
            SETTEXTVISIBLE(track2_BR44, false);
            // A6 gives TMFf's sign in strip 44 (16 to 15).
            FormulaData track1A_BR44 = FILLRGN(A6 == 1, track1_BR44, track2_BR44);
            track1A_BR44.SetAttrs("extendLR,Brush#FF0000FF");
            FormulaData track2A_BR44 = FILLRGN(A6 == 0, track1_BR44, track2_BR44);
            track2A_BR44.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_BR45 = IF(CLOSE, band45, band46);
            track1_BR45.Name = "track1_BR45"; track1_BR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR45 = IF(CLOSE, band46, band45);
            track2_BR45.Name = "track2_BR45"; track2_BR45.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR45, false);
            SETTEXTVISIBLE(track2_BR45, false);
            // Separator in strip 45 (15 to 14).
            FormulaData track1A_BR45 = FILLRGN(A6 == 0 | A6 == 1, track1_BR45, track2_BR45);
            track1A_BR45.SetAttrs("ExtendLR,Brush#FF000000");
            // Strip 46 (14 to 13) starts the TMFe group, with lookback BL + 4 * INC (15 with BL 3
            // and INC 3).
            FormulaData track1_BR46 = IF(CLOSE, band46, band47);
            track1_BR46.Name = "track1_BR46"; track1_BR46.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR46 = IF(CLOSE, band47, band46);
            track2_BR46.Name = "track2_BR46"; track2_BR46.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR46, false);
            SETTEXTVISIBLE(track2_BR46, false);
            // B5 selects the signal brush for TMFe.
            FormulaData track1A_BR46 = FILLRGN(B5 == 1, track1_BR46, track2_BR46);
            track1A_BR46.SetAttrs("extendLR,Brush#FF00FFFF");
            FormulaData track2A_BR46 = FILLRGN(B5 == 0, track1_BR46, track2_BR46);
            track2A_BR46.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_BR47 = IF(CLOSE, band47, band48);
            track1_BR47.Name = "track1_BR47"; track1_BR47.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR47 = IF(CLOSE, band48, band47);
            track2_BR47.Name = "track2_BR47"; track2_BR47.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR47, false);
            SETTEXTVISIBLE(track2_BR47, false);
            // A5 gives TMFe's sign in strip 47 (13 to 12).
            FormulaData track1A_BR47 = FILLRGN(A5 == 1, track1_BR47, track2_BR47);
            track1A_BR47.SetAttrs("extendLR,Brush#FF0000FF");
            FormulaData track2A_BR47 = FILLRGN(A5 == 0, track1_BR47, track2_BR47);
            track2A_BR47.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_BR48 = IF(CLOSE, band48, band49);
            track1_BR48.Name = "track1_BR48"; track1_BR48.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR48 = IF(CLOSE, band49, band48);
            track2_BR48.Name = "track2_BR48"; track2_BR48.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR48, false);
            SETTEXTVISIBLE(track2_BR48, false);
            // Separator in strip 48 (12 to 11).
            FormulaData track1A_BR48 = FILLRGN(A5 == 0 | A5 == 1, track1_BR48, track2_BR48);
            track1A_BR48.SetAttrs("ExtendLR,Brush#FF000000");
            // Strip 49 (11 to 10) starts the TMFd group, with lookback BL + 3 * INC.
            FormulaData track1_BR49 = IF(CLOSE, band49, band50);
            track1_BR49.Name = "track1_BR49"; track1_BR49.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR49 = IF(CLOSE, band50, band49);
            track2_BR49.Name = "track2_BR49"; track2_BR49.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR49, false);
            SETTEXTVISIBLE(track2_BR49, false);
            // B4 compares TMFd with its EMA.
            FormulaData track1A_BR49 = FILLRGN(B4 == 1, track1_BR49, track2_BR49);
            track1A_BR49.SetAttrs("extendLR,Brush#FF00FFFF");
            FormulaData track2A_BR49 = FILLRGN(B4 == 0, track1_BR49, track2_BR49);
            track2A_BR49.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_BR50 = IF(CLOSE, band50, band51);
            track1_BR50.Name = "track1_BR50"; track1_BR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR50 = IF(CLOSE, band51, band50);
            track2_BR50.Name = "track2_BR50"; track2_BR50.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR50, false);
            SETTEXTVISIBLE(track2_BR50, false);
            // A4 gives TMFd's sign in strip 50 (10 to 9).
            FormulaData track1A_BR50 = FILLRGN(A4 == 1, track1_BR50, track2_BR50);
            track1A_BR50.SetAttrs("extendLR,Brush#FF0000FF");
            FormulaData track2A_BR50 = FILLRGN(A4 == 0, track1_BR50, track2_BR50);
            track2A_BR50.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_BR51 = IF(CLOSE, band51, band52);
            track1_BR51.Name = "track1_BR51"; track1_BR51.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR51 = IF(CLOSE, band52, band51);
            track2_BR51.Name = "track2_BR51"; track2_BR51.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR51, false);
            SETTEXTVISIBLE(track2_BR51, false);
            // Separator in strip 51 (9 to 8).
            FormulaData track1A_BR51 = FILLRGN(A4 == 0 | A4 == 1, track1_BR51, track2_BR51);
            track1A_BR51.SetAttrs("ExtendLR,Brush#FF000000");
            // Strip 52 (8 to 7) starts the TMFc group, with lookback BL + 2 * INC (9 with BL 3 and
            // INC 3).
            FormulaData track1_BR52 = IF(CLOSE, band52, band53);
            track1_BR52.Name = "track1_BR52"; track1_BR52.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR52 = IF(CLOSE, band53, band52);
            track2_BR52.Name = "track2_BR52"; track2_BR52.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR52, false);
            SETTEXTVISIBLE(track2_BR52, false);
            // B3 selects the signal brush for TMFc.
            FormulaData track1A_BR52 = FILLRGN(B3 == 1, track1_BR52, track2_BR52);
            track1A_BR52.SetAttrs("extendLR,Brush#FF00FFFF");
            FormulaData track2A_BR52 = FILLRGN(B3 == 0, track1_BR52, track2_BR52);
            track2A_BR52.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_BR53 = IF(CLOSE, band53, band54);
            track1_BR53.Name = "track1_BR53"; track1_BR53.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR53 = IF(CLOSE, band54, band53);
            track2_BR53.Name = "track2_BR53"; track2_BR53.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR53, false);
            SETTEXTVISIBLE(track2_BR53, false);
            // A3 gives TMFc's sign in strip 53 (7 to 6).
            FormulaData track1A_BR53 = FILLRGN(A3 == 1, track1_BR53, track2_BR53);
            track1A_BR53.SetAttrs("extendLR,Brush#FF0000FF");
            FormulaData track2A_BR53 = FILLRGN(A3 == 0, track1_BR53, track2_BR53);
            track2A_BR53.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_BR54 = IF(CLOSE, band54, band55);
            track1_BR54.Name = "track1_BR54"; track1_BR54.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR54 = IF(CLOSE, band55, band54);
            track2_BR54.Name = "track2_BR54"; track2_BR54.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR54, false);
            SETTEXTVISIBLE(track2_BR54, false);
            // Separator in strip 54 (6 to 5), the last separator in the stack.
            FormulaData track1A_BR54 = FILLRGN(A3 == 0 | A3 == 1, track1_BR54, track2_BR54);
            track1A_BR54.SetAttrs("ExtendLR,Brush#FF000000");
            // Strip 55 (5 to 4) starts the TMFb group, with lookback BL + INC.
            FormulaData track1_BR55 = IF(CLOSE, band55, band56);
            track1_BR55.Name = "track1_BR55"; track1_BR55.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR55 = IF(CLOSE, band56, band55);
            track2_BR55.Name = "track2_BR55"; track2_BR55.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR55, false);
            SETTEXTVISIBLE(track2_BR55, false);
            // B2 compares TMFb with its EMA.
            FormulaData track1A_BR55 = FILLRGN(B2 == 1, track1_BR55, track2_BR55);
            track1A_BR55.SetAttrs("extendLR,Brush#FF00FFFF");
            FormulaData track2A_BR55 = FILLRGN(B2 == 0, track1_BR55, track2_BR55);
            track2A_BR55.SetAttrs("ExtendLR,Brush#FFFF00FF");
            FormulaData track1_BR56 = IF(CLOSE, band56, band57);
            track1_BR56.Name = "track1_BR56"; track1_BR56.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR56 = IF(CLOSE, band57, band56);
            track2_BR56.Name = "track2_BR56"; track2_BR56.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR56, false);
            SETTEXTVISIBLE(track2_BR56, false);
            // A2 gives TMFb's sign in strip 56 (4 to 3).
            FormulaData track1A_BR56 = FILLRGN(A2 == 1, track1_BR56, track2_BR56);
            track1A_BR56.SetAttrs("extendLR,Brush#FF0000FF");
            FormulaData track2A_BR56 = FILLRGN(A2 == 0, track1_BR56, track2_BR56);
            track2A_BR56.SetAttrs("ExtendLR,Brush#FFFF0000");
            FormulaData track1_BR57 = IF(CLOSE, band57, band58);
            track1_BR57.Name = "track1_BR57"; track1_BR57.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR57 = IF(CLOSE, band58, band57);
            track2_BR57.Name = "track2_BR57"; track2_BR57.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR57, false);
            SETTEXTVISIBLE(track2_BR57, false);
            // Separator in strip 57 (3 to 2), between the TMFb group and the TMFa group.
            FormulaData track1A_BR57 = FILLRGN(A2 == 0 | A2 == 1, track1_BR57, track2_BR57);
            track1A_BR57.SetAttrs("ExtendLR,Brush#FF000000");
            // Strip 58 (2 to 1) starts the TMFa group, the shortest lookback, BL bars. This group
            // has only two strips and no separator below it.
            FormulaData track1_BR58 = IF(CLOSE, band58, band59);
            track1_BR58.Name = "track1_BR58"; track1_BR58.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR58 = IF(CLOSE, band59, band58);
            track2_BR58.Name = "track2_BR58"; track2_BR58.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR58, false);
            SETTEXTVISIBLE(track2_BR58, false);
            // B1 selects the signal brush for TMFa, so the fastest ratio's crossings of its EMA
            // show in the second-lowest strip.
            FormulaData track1A_BR58 = FILLRGN(B1 == 1, track1_BR58, track2_BR58);
            track1A_BR58.SetAttrs("extendLR,Brush#FF00FFFF");
            FormulaData track2A_BR58 = FILLRGN(B1 == 0, track1_BR58, track2_BR58);
            track2A_BR58.SetAttrs("ExtendLR,Brush#FFFF00FF");
            // Strip 59 spans band59 (1) to band60 (0) and closes the stack at the bottom.
            FormulaData track1_BR59 = IF(CLOSE, band59, band60);
            track1_BR59.Name = "track1_BR59"; track1_BR59.SetAttrs("width2,ColorBlack");
            FormulaData track2_BR59 = IF(CLOSE, band60, band59);
            track2_BR59.Name = "track2_BR59"; track2_BR59.SetAttrs("width2,ColorBlack");
            SETTEXTVISIBLE(track1_BR59, false);
            SETTEXTVISIBLE(track2_BR59, false);
            // A1 gives TMFa's sign. A bar whose volume average was 0 has TMFa = 0 and so takes the
            // A1 = 1 brush.
            FormulaData track1A_BR59 = FILLRGN(A1 == 1, track1_BR59, track2_BR59);
            track1A_BR59.SetAttrs("extendLR,Brush#FF0000FF");
            FormulaData track2A_BR59 = FILLRGN(A1 == 0, track1_BR59, track2_BR59);
            track2A_BR59.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Each strip's two boundary lines are listed before its fills, and strips are listed
            // from 1 to 59. The forty flag strips add four entries each and the nineteen
            // separators add three, for 217 entries in all. The band, TR, ratio and flag series
            // are not in the package themselves; they reach the chart only through these tracks
            // and fills.
            return new FormulaPackage(new[] { track1_BR1, track2_BR1, track1A_BR1, track2A_BR1, track1_BR2, track2_BR2, track1A_BR2, track2A_BR2, track1_BR3, track2_BR3, track1A_BR3, track1_BR4, track2_BR4, track1A_BR4, track2A_BR4, track1_BR5, track2_BR5, track1A_BR5, track2A_BR5, track1_BR6, track2_BR6, track1A_BR6, track1_BR7, track2_BR7, track1A_BR7, track2A_BR7, track1_BR8, track2_BR8, track1A_BR8, track2A_BR8, track1_BR9, track2_BR9, track1A_BR9, track1_BR10, track2_BR10, track1A_BR10, track2A_BR10, track1_BR11, track2_BR11, track1A_BR11, track2A_BR11, track1_BR12, track2_BR12, track1A_BR12, track1_BR13, track2_BR13, track1A_BR13, track2A_BR13, track1_BR14, track2_BR14, track1A_BR14, track2A_BR14, track1_BR15, track2_BR15, track1A_BR15, track1_BR16, track2_BR16, track1A_BR16, track2A_BR16, track1_BR17, track2_BR17, track1A_BR17, track2A_BR17, track1_BR18, track2_BR18, track1A_BR18, track1_BR19, track2_BR19, track1A_BR19, track2A_BR19, track1_BR20, track2_BR20, track1A_BR20, track2A_BR20, track1_BR21, track2_BR21, track1A_BR21, track1_BR22, track2_BR22, track1A_BR22, track2A_BR22, track1_BR23, track2_BR23, track1A_BR23, track2A_BR23, track1_BR24, track2_BR24, track1A_BR24, track1_BR25, track2_BR25, track1A_BR25, track2A_BR25, track1_BR26, track2_BR26, track1A_BR26, track2A_BR26, track1_BR27, track2_BR27, track1A_BR27, track1_BR28, track2_BR28, track1A_BR28, track2A_BR28, track1_BR29, track2_BR29, track1A_BR29, track2A_BR29, track1_BR30, track2_BR30, track1A_BR30, track1_BR31, track2_BR31, track1A_BR31, track2A_BR31, track1_BR32, track2_BR32, track1A_BR32, track2A_BR32, track1_BR33, track2_BR33, track1A_BR33, track1_BR34, track2_BR34, track1A_BR34, track2A_BR34, track1_BR35, track2_BR35, track1A_BR35, track2A_BR35, track1_BR36, track2_BR36, track1A_BR36, track1_BR37, track2_BR37, track1A_BR37, track2A_BR37, track1_BR38, track2_BR38, track1A_BR38, track2A_BR38, track1_BR39, track2_BR39, track1A_BR39, track1_BR40, track2_BR40, track1A_BR40, track2A_BR40, track1_BR41, track2_BR41, track1A_BR41, track2A_BR41, track1_BR42, track2_BR42, track1A_BR42, track1_BR43, track2_BR43, track1A_BR43, track2A_BR43, track1_BR44, track2_BR44, track1A_BR44, track2A_BR44, track1_BR45, track2_BR45, track1A_BR45, track1_BR46, track2_BR46, track1A_BR46, track2A_BR46, track1_BR47, track2_BR47, track1A_BR47, track2A_BR47, track1_BR48, track2_BR48, track1A_BR48, track1_BR49, track2_BR49, track1A_BR49, track2A_BR49, track1_BR50, track2_BR50, track1A_BR50, track2A_BR50, track1_BR51, track2_BR51, track1A_BR51, track1_BR52, track2_BR52, track1A_BR52, track2A_BR52, track1_BR53, track2_BR53, track1A_BR53, track2A_BR53, track1_BR54, track2_BR54, track1A_BR54, track1_BR55, track2_BR55, track1A_BR55, track2A_BR55, track1_BR56, track2_BR56, track1A_BR56, track2A_BR56, track1_BR57, track2_BR57, track1A_BR57, track1_BR58, track2_BR58, track1A_BR58, track2A_BR58, track1_BR59, track2_BR59, track1A_BR59, track2A_BR59 }, "");
        }

        /// <summary>
        /// Short name that the engine shows for this formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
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
