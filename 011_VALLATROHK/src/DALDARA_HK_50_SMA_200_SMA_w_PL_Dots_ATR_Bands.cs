/*
 * Builds a price-chart formula: one Run call turns the data provider's bars into plotted series
 * and returns them as a single package. It draws 50- and 200-bar averages of the open/close
 * midpoint with shaded regions between them. It adds four ATR-scaled bands around the 200-bar
 * average that jump above or below it as price settles on either side, plus short lagged
 * typical-price lines. It then recolours price bars: the DALDARA parameter picks one of four rule
 * sets, each split into an up-close and a down-close series, and every series outside the chosen
 * mode is NaN on all bars. Pattern flags and Tenkan/Kijun midpoints are computed only to drive
 * these colour rules and are not plotted.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;
    using System;

    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class DALDARA_HK_50_SMA_200_SMA_w_PL_Dots_ATR_Bands : FormulaBase
    {
        /// <summary>
        /// The three parameter fields are doubles: TENKANPERIOD and KIJUNPERIOD go straight into
        /// HHV/LLV as window lengths, and DALDARA is tested with == against the whole numbers 1 to
        /// 4.
        /// </summary>
        public double TENKANPERIOD;
        public double KIJUNPERIOD;
        public double DALDARA;
        public DALDARA_HK_50_SMA_200_SMA_w_PL_Dots_ATR_Bands()
        {
            this.AddParam("Tenkanperiod", "9", "0", "100", "", FormulaParamType.Double);
            this.AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            // DALDARA selects the bar-colouring mode. 1 is the trend total, 2 the individual pattern,
            // 3 the DD range and 4 the Tenkan/Kijun range.
            this.AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.Double);
        }
        /// <summary>
        /// Builds all series in one pass, in dependency order: trend averages, bands and DD lines
        /// first, then the bar-colour series that test them. Only the series meant for plotting are
        /// returned.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so the provider is in place when the price
            // series below are first read.
            this.DataProvider = DP;

            #region 250+250TD
            #region 250TD
            // Despite the HLC3 name and the "Price" label, this is the midpoint of open and close,
            // e.g. O 10 and C 12 give 11. MA1, MA2 and the band base are all built on it.
            FormulaData _sHLC3 = ((O + C) / 2.0);
            _sHLC3.Name = "Price";

            // 50-bar average of that midpoint. Together with the 200-bar one below, it forms the
            // pair whose order the two fills shade.
            FormulaData _sMA1 = MA(_sHLC3, 50);
            _sMA1.Name = "MA1";
            _sMA1.SetAttrs("Width2,ColorCyan");

            FormulaData _sMA2 = MA(_sHLC3, 200);
            _sMA2.Name = "MA2";
            _sMA2.SetAttrs("Width2,ColorMagenta");

            // Each fill shades only where its condition holds, so the up and down regions never
            // overlap. On bars where the two averages are equal, neither condition is true and
            // nothing is filled.
            FormulaData _sTrendUp = FILLRGN(_sMA1 > _sMA2, _sMA1, _sMA2);
            _sTrendUp.SetAttrs("Brush#1500FFFF");

            FormulaData _sTrendDn = FILLRGN(_sMA1 < _sMA2, _sMA1, _sMA2);
            _sTrendDn.SetAttrs("Brush#15FF00FF");

            // Hides the value text for the two averages; the lines themselves stay in the package.
            SETTEXTVISIBLE(_sMA1, false);
            SETTEXTVISIBLE(_sMA2, false);           

            // The pattern rules use 50- and 200-bar averages of CLOSE rather than the open/close
            // midpoint, so ML1/ML2 can be ordered differently from MA1/MA2.
            FormulaData _sPatterM1 = MA(CLOSE, 50);
            _sPatterM1.Name = "ML1";

            FormulaData _sPatternM2 = MA(CLOSE, 200);
            _sPatternM2.Name = "ML2";

            // The six flags below cover the six strict orderings of ML1, ML2 and CLOSE, so at most
            // one flag is nonzero on a bar, and a tie between any two of the three leaves all six
            // at 0. For example, ML1 100, ML2 110 and a close of 105 match only this rule (ML1 <
            // close < ML2), giving 1.
            FormulaData _sRecoveringP = IF((_sPatterM1 < _sPatternM2 & CLOSE < _sPatternM2 & CLOSE > _sPatterM1), 1, 0);
            _sRecoveringP.Name = "RecP";
            _sRecoveringP.SetAttrs("ColorLightGreen");
            FormulaData _sWarningP = IF((_sPatterM1 > _sPatternM2 & CLOSE > _sPatternM2 & CLOSE < _sPatterM1), -1, 0);
            _sWarningP.Name = "WarnP";
            _sWarningP.SetAttrs("ColorOrange");
            FormulaData _sAccumulationP = IF((_sPatterM1 < _sPatternM2 & CLOSE > _sPatternM2 & CLOSE > _sPatterM1), 2, 0);
            _sAccumulationP.Name = "AcumP";
            _sAccumulationP.SetAttrs("ColorGreen");
            FormulaData _sDistributingP = IF((_sPatterM1 > _sPatternM2 & CLOSE < _sPatternM2 & CLOSE < _sPatterM1), -2, 0);
            _sDistributingP.Name = "DispP";
            _sDistributingP.SetAttrs("ColorRed");
            FormulaData _sBullishP = IF((_sPatterM1 > _sPatternM2 & CLOSE > _sPatternM2 & CLOSE > _sPatterM1), 3, 0);
            _sBullishP.Name = "BullP";
            _sBullishP.SetAttrs("ColorDarkGreen");
            FormulaData _sBearishP = IF((_sPatterM1 < _sPatternM2 & CLOSE < _sPatternM2 & CLOSE < _sPatterM1), -3, 0);
            _sBearishP.Name = "BearP";
            _sBearishP.SetAttrs("ColorDarkRed");
            // Because at most one flag is nonzero, Total is simply that flag's code, from -3 to 3,
            // or 0 when a tie cleared them all. Mode 1 tests Total >= 0, so it reads that 0 as
            // bullish.
            FormulaData _sTotal = _sRecoveringP + _sWarningP + _sAccumulationP + _sDistributingP + _sBullishP + _sBearishP;
            _sTotal.Name = "Total";
            _sTotal.SetAttrs("Width2,ColorBlack");

            // Midpoint of the highest high and lowest low over the last TENKANPERIOD bars; e.g. a
            // peak high of 20 and a lowest low of 10 give 15. Kijun does the same over KIJUNPERIOD
            // bars.
            FormulaData _sTENKAN = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0;
            _sTENKAN.Name = "Tenkan";
            _sTENKAN.SetAttrs("ColorCyan");
            FormulaData _sKIJUN = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0;
            _sKIJUN.Name = "Kijun";
            _sKIJUN.SetAttrs("ColorMagenta");
            // Lower and upper of the two midpoints. Mode 4 colours bars by where the close falls
            // relative to them.
            FormulaData _sMINTENKAN_KIJUN = MIN(_sTENKAN, _sKIJUN);
            _sMINTENKAN_KIJUN.Name = "MnTK";
            FormulaData _sMAXTENKAN_KIJUN = MAX(_sTENKAN, _sKIJUN);
            _sMAXTENKAN_KIJUN.Name = "MxTK";
            FormulaData _sBULL_TENKAN_KIJUN = (_sTENKAN >= _sKIJUN);
            _sBULL_TENKAN_KIJUN.Name = "BLTK";
            FormulaData _sBEAR_TENKAN_KIJUN = (_sTENKAN < _sKIJUN);
            _sBEAR_TENKAN_KIJUN.Name = "BRTK";

            FormulaData _sSSA2 = REF((_sTENKAN + _sKIJUN) / 2.0, KIJUNPERIOD);
            _sSSA2.Name = "SenkouA";
            _sSSA2.SetAttrs("colorBlue");
            FormulaData _sSSB2 = REF((HHV(H, 2.0 * KIJUNPERIOD) + LLV(L, 2.0 * KIJUNPERIOD)) / 2.0, KIJUNPERIOD);
            _sSSB2.Name = "SenkouB";
            _sSSB2.SetAttrs("Colorred");
            FormulaData _sMINSSA2_SSB2 = MIN(_sSSA2, _sSSB2); _sMINSSA2_SSB2.Name = "MnSAB";
            FormulaData _sMAXSSA2_SSB2 = MAX(_sSSA2, _sSSB2); _sMAXSSA2_SSB2.Name = "MxSAB";
            FormulaData _sBULL_SSA2_SSB2 = (_sSSA2 >= _sSSB2); _sBULL_SSA2_SSB2.Name = "BLSAB";
            FormulaData _sBEAR_SSA2_SSB2 = (_sSSA2 < _sSSB2); _sBEAR_SSA2_SSB2.Name = "BRSAB";
            #endregion

            #region PriceLab_Bands_250DS
            // The same 200-bar average of the open/close midpoint as MA2, used as the band centre.
            FormulaData _fBASE = MA(_sHLC3, 200);
            _fBASE.Name = "Base";
            // The band width unit is 1.3 times the 100-bar ATR, smoothed over 200 bars into TR, so
            // the bands widen and narrow slowly.
            FormulaData _fA = 1.3 * ATR(100); _fA.Name = "A";
            FormulaData _fTR = MA(_fA, 200);
            _fTR.Name = "TR";
            // Each band is Base plus or minus a fixed multiple of TR. With Base 100 and TR 2, UB1
            // is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and the lower bands mirror these
            // below 100.
            FormulaData _fUB4 = _fBASE + 6.85 * _fTR;
            _fUB4.Name = "UB4";
            _fUB4.SetAttrs("crossdot,colorViolet");
            FormulaData _fUB3 = _fBASE + 4.25 * _fTR;
            _fUB3.Name = "UB3";
            _fUB3.SetAttrs("ColorOrange");
            FormulaData _fUB2 = _fBASE + 2.618 * _fTR;
            _fUB2.Name = "UB2";
            _fUB2.SetAttrs("crossdot,ColorViolet");
            FormulaData _fUB1 = _fBASE + 1.618 * _fTR;
            _fUB1.Name = "UB1";
            _fUB1.SetAttrs("ColorOrange");
            FormulaData _fCEN = _fBASE.Clone();
            _fCEN.Name = "Cen";
            _fCEN.SetAttrs("Width2,ColorBlack");
            FormulaData _fLB1 = _fBASE - 1.618 * _fTR;
            _fLB1.Name = "LB1";
            _fLB1.SetAttrs("ColorOrange");
            FormulaData _fLB2 = _fBASE - 2.618 * _fTR;
            _fLB2.Name = "LB2";
            _fLB2.SetAttrs("crossdot,ColorViolet");
            FormulaData _fLB3 = _fBASE - 4.25 * _fTR;
            _fLB3.Name = "LB3";
            _fLB3.SetAttrs("ColorOrange");
            FormulaData _fLB4 = _fBASE - 6.85 * _fTR;
            _fLB4.Name = "LB4";
            _fLB4.SetAttrs("Crossdot,ColorViolet");
            // The 2-bar SUM of the boolean reaches 2 only when both the current and previous close
            // are on that side of Base. B1 therefore follows UB1 after two closes at or above Base
            // and LB1 after two closes below it. On a crossing bar the sums are 1 and 1, so B1 is
            // NaN there. B2 to B4 repeat this with their own bands.
            FormulaData _fB1 = IF(SUM(CLOSE >= _fBASE, 2) > 1, _fUB1, IF(SUM(CLOSE < _fBASE, 2) > 1, _fLB1, double.NaN));
            _fB1.Name = "B1";
            _fB1.SetAttrs("Width2,ColorBlack");
            FormulaData _fB2 = IF(SUM(CLOSE >= _fBASE, 2) > 1, _fUB2, IF(SUM(CLOSE < _fBASE, 2) > 1, _fLB2, double.NaN));
            _fB2.Name = "B2";
            _fB2.SetAttrs("Width2,ColorBlack");
            FormulaData _fB3 = IF(SUM(CLOSE >= _fBASE, 2) > 1, _fUB3, IF(SUM(CLOSE < _fBASE, 2) > 1, _fLB3, double.NaN));
            _fB3.Name = "B3";
            _fB3.SetAttrs("Width2,ColorBlack");
            FormulaData _fB4 = IF(SUM(CLOSE >= _fBASE, 2) > 1, _fUB4, IF(SUM(CLOSE < _fBASE, 2) > 1, _fLB4, double.NaN));
            _fB4.Name = "B4";
            _fB4.SetAttrs("Width2,ColorBlack");
            // Hides the value text for the four switching bands. Of the band lines, only B1 to B4
            // go into the package, not UB/LB or Cen.
            SETTEXTVISIBLE(_fB1, false);
            SETTEXTVISIBLE(_fB2, false);
            SETTEXTVISIBLE(_fB3, false);
            SETTEXTVISIBLE(_fB4, false);
            #endregion

            #region PriceLab_MediumTerm_Bands_250WS_Divergence
            // DD is the previous bar's 3-bar average of the typical price (H+L+C)/3, so it never
            // includes the current bar.
            FormulaData _mDD = REF(MA((H + L + C) / 3.0, 3), 1); _mDD.Name = "DD";
            _mDD.SetAttrs("Width2,ColorDarkGreen");
            // DD1 lags DD by one more bar. Comparing the two shows whether the short average rose
            // or fell.
            FormulaData _mDD1 = REF(_mDD, 1); _mDD1.Name = "DD1";
            _mDD1.SetAttrs("Width2,ColorDarkGreen");
            // WD is the previous bar's 15-bar average of the same typical price.
            FormulaData _mWD = REF(MA((H + L + C) / 3.0, 15), 1);
            _mWD.Name = "WD";
            _mWD.SetAttrs("Width3,ColorDarkRed");
            #endregion

            // Upper and lower of DD and DD1, the range that mode 3 compares the close against.
            FormulaData _sMxPLmxP = MAX(_mDD, _mDD1); _sMxPLmxP.Name = "PLmx";
            FormulaData _sMnPLmnP = MIN(_mDD, _mDD1); _sMnPLmnP.Name = "PLmn";
            SETTEXTVISIBLE(_mDD, false);
            SETTEXTVISIBLE(_mDD1, false);
            SETTEXTVISIBLE(_mWD, false);
            // Two fills on the DD/DD1 gap with different brushes: one where DD rose and one where
            // it fell. Equal values fill neither.
            FormulaData _mDDWDFILL = FILLRGN(_mDD > _mDD1, _mDD, _mDD1);
            _mDDWDFILL.SetAttrs("Brush#5000FF00");
            FormulaData _mDDWD1FILL = FILLRGN(_mDD < _mDD1, _mDD, _mDD1);
            _mDDWD1FILL.SetAttrs("Brush#80008000");

            #region Chart_Colors
            // Up or down is decided against the prior close, and an unchanged close counts as up.
            // On bars with a prior close, exactly one of the pair is true, which picks the hollow
            // (white-brush) or the filled variant of each colour.
            FormulaData _mCu = CLOSE >= REF(CLOSE, 1); _mCu.Name = "Closeup";
            FormulaData _mCd = CLOSE < REF(CLOSE, 1); _mCd.Name = "CloseDn";

            // Each colour series equals the bar data where its mode and rule hold and NaN
            // elsewhere. Mode 1 splits on the sign of Total: Total >= 0 draws blue and Total below
            // 0 draws dark red. A DALDARA of 0, or any non-integer value, matches no mode, so
            // every colour series is NaN.
            FormulaData _fBB1TD_S_BULL = IF(DALDARA == 1 & _sTotal >= 0 & _mCu, STOCK, double.NaN);
            _fBB1TD_S_BULL.Name = "AA1";
            _fBB1TD_S_BULL.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData _fBB2TD_S_BULL = IF(DALDARA == 1 & _sTotal >= 0 & _mCd, STOCK, double.NaN);
            _fBB2TD_S_BULL.Name = "AA2";
            _fBB2TD_S_BULL.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData _fBB1TD_S_BEAR = IF(DALDARA == 1 & _sTotal < 0 & _mCu, STOCK, double.NaN);
            _fBB1TD_S_BEAR.Name = "AA3";
            _fBB1TD_S_BEAR.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData _fBB2TD_S_BEAR = IF(DALDARA == 1 & _sTotal < 0 & _mCd, STOCK, double.NaN);
            _fBB2TD_S_BEAR.Name = "AA4";
            _fBB2TD_S_BEAR.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mode 2 matches each flag against its own code (1, -1, 2, -2, 3, -3). On a bar where
            // a tie cleared every flag, no mode-2 series has a value and the bar gets no colour.
            FormulaData _fBB1TD_S_RECP = IF(DALDARA == 2 & _sRecoveringP == 1 & _mCu, STOCK, double.NaN);
            _fBB1TD_S_RECP.Name = "AA5";
            _fBB1TD_S_RECP.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");
            FormulaData _fBB2TD_S_RECP = IF(DALDARA == 2 & _sRecoveringP == 1 & _mCd, STOCK, double.NaN);
            _fBB2TD_S_RECP.Name = "AA6";
            _fBB2TD_S_RECP.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
            FormulaData _fBB1TD_S_WARNP = IF(DALDARA == 2 & _sWarningP == -1 & _mCu, STOCK, double.NaN);
            _fBB1TD_S_WARNP.Name = "AA7";
            _fBB1TD_S_WARNP.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");
            FormulaData _fBB2TD_S_WARNP = IF(DALDARA == 2 & _sWarningP == -1 & _mCd, STOCK, double.NaN);
            _fBB2TD_S_WARNP.Name = "AA8";
            _fBB2TD_S_WARNP.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");
            FormulaData _fBB1TD_S_ACUMP = IF(DALDARA == 2 & _sAccumulationP == 2 & _mCu, STOCK, double.NaN);
            _fBB1TD_S_ACUMP.Name = "AA9";
            _fBB1TD_S_ACUMP.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData _fBB2TD_S_ACUMP = IF(DALDARA == 2 & _sAccumulationP == 2 & _mCd, STOCK, double.NaN);
            _fBB2TD_S_ACUMP.Name = "AA10";
            _fBB2TD_S_ACUMP.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            FormulaData _fBB1TD_S_DISTP = IF(DALDARA == 2 & _sDistributingP == -2 & _mCu, STOCK, double.NaN);
            _fBB1TD_S_DISTP.Name = "AA11";
            _fBB1TD_S_DISTP.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData _fBB2TD_S_DISTP = IF(DALDARA == 2 & _sDistributingP == -2 & _mCd, STOCK, double.NaN);
            _fBB2TD_S_DISTP.Name = "AA12";
            _fBB2TD_S_DISTP.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData _fBB1TD_S_BULLP = IF(DALDARA == 2 & _sBullishP == 3 & _mCu, STOCK, double.NaN);
            _fBB1TD_S_BULLP.Name = "AA13";
            _fBB1TD_S_BULLP.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            FormulaData _fBB2TD_S_BULLP = IF(DALDARA == 2 & _sBullishP == 3 & _mCd, STOCK, double.NaN);
            _fBB2TD_S_BULLP.Name = "AA14";
            _fBB2TD_S_BULLP.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
            FormulaData _fBB1TD_S_BEARP = IF(DALDARA == 2 & _sBearishP == -3 & _mCu, STOCK, double.NaN);
            _fBB1TD_S_BEARP.Name = "AA15";
            _fBB1TD_S_BEARP.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData _fBB2TD_S_BEARP = IF(DALDARA == 2 & _sBearishP == -3 & _mCd, STOCK, double.NaN);
            _fBB2TD_S_BEARP.Name = "AA16";
            _fBB2TD_S_BEARP.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // Mode 3 ranks the close against the two DD lines. A close exactly on PLmn, below
            // PLmx, is gold.
            FormulaData _fBB1_S_LB1 = IF(DALDARA == 3 & CLOSE < _sMnPLmnP & _mCu, STOCK, double.NaN);
            _fBB1_S_LB1.Name = "AA17";
            _fBB1_S_LB1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData _fBB2_S_LB1 = IF(DALDARA == 3 & CLOSE < _sMnPLmnP & _mCd, STOCK, double.NaN);
            _fBB2_S_LB1.Name = "AA18";
            _fBB2_S_LB1.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData _fBB1_S_UB1 = IF(DALDARA == 3 & CLOSE >= _sMxPLmxP & _mCu, STOCK, double.NaN);
            _fBB1_S_UB1.Name = "AA19";
            _fBB1_S_UB1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData _fBB2_S_UB1 = IF(DALDARA == 3 & CLOSE >= _sMxPLmxP & _mCd, STOCK, double.NaN);
            _fBB2_S_UB1.Name = "AA20";
            _fBB2_S_UB1.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // When DD equals DD1, PLmn and PLmx coincide and this middle test cannot hold. Every
            // close then falls into exactly one of the dark-red or blue rules.
            FormulaData _fBB1_MID = IF(DALDARA == 3 & CLOSE >= _sMnPLmnP & CLOSE < _sMxPLmxP & _mCu, STOCK, double.NaN);
            _fBB1_MID.Name = "AA21";
            _fBB1_MID.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData _fBB2_MID = IF(DALDARA == 3 & CLOSE >= _sMnPLmnP & CLOSE < _sMxPLmxP & _mCd, STOCK, double.NaN);
            _fBB2_MID.Name = "AA22";
            _fBB2_MID.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 4 uses the same three-way split against the Tenkan and Kijun lines. A close
            // exactly on _sMINTENKAN_KIJUN, below _sMAXTENKAN_KIJUN, is gold.
            FormulaData _fBB1_S_LB3 = IF(DALDARA == 4 & CLOSE < _sMINTENKAN_KIJUN & _mCu, STOCK, double.NaN);
            _fBB1_S_LB3.Name = "AA23";
            _fBB1_S_LB3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData _fBB2_S_LB3 = IF(DALDARA == 4 & CLOSE < _sMINTENKAN_KIJUN & _mCd, STOCK, double.NaN);
            _fBB2_S_LB3.Name = "AA24";
            _fBB2_S_LB3.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData _fBB1_S_UB3 = IF(DALDARA == 4 & CLOSE >= _sMAXTENKAN_KIJUN & _mCu, STOCK, double.NaN);
            _fBB1_S_UB3.Name = "AA25";
            _fBB1_S_UB3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData _fBB2_S_UB3 = IF(DALDARA == 4 & CLOSE >= _sMAXTENKAN_KIJUN & _mCd, STOCK, double.NaN);
            _fBB2_S_UB3.Name = "AA26";
            _fBB2_S_UB3.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Example: with Tenkan 15 and Kijun 12, a close of 14 is at least MnTK 12 and below
            // MxTK 15, so it is gold. A close of 16 would be blue and 11 dark red.
            FormulaData _fBB1_MID2 = IF(DALDARA == 4 & CLOSE >= _sMINTENKAN_KIJUN & CLOSE < _sMAXTENKAN_KIJUN & _mCu, STOCK, double.NaN);
            _fBB1_MID2.Name = "AA27";
            _fBB1_MID2.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData _fBB2_MID2 = IF(DALDARA == 4 & CLOSE >= _sMINTENKAN_KIJUN & CLOSE < _sMAXTENKAN_KIJUN & _mCd, STOCK, double.NaN);
            _fBB2_MID2.Name = "AA28";
            _fBB2_MID2.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Hides the value text for all 28 colour series, so the recoloured bars carry no value
            // labels.
            SETTEXTVISIBLE(_fBB1TD_S_BULL, false);
            SETTEXTVISIBLE(_fBB2TD_S_BULL, false);
            SETTEXTVISIBLE(_fBB1TD_S_BEAR, false);
            SETTEXTVISIBLE(_fBB2TD_S_BEAR, false);
            SETTEXTVISIBLE(_fBB1TD_S_RECP, false);
            SETTEXTVISIBLE(_fBB2TD_S_RECP, false);
            SETTEXTVISIBLE(_fBB1TD_S_WARNP, false);
            SETTEXTVISIBLE(_fBB2TD_S_WARNP, false);
            SETTEXTVISIBLE(_fBB1TD_S_ACUMP, false);
            SETTEXTVISIBLE(_fBB2TD_S_ACUMP, false);
            SETTEXTVISIBLE(_fBB1TD_S_DISTP, false);
            SETTEXTVISIBLE(_fBB2TD_S_DISTP, false);
            SETTEXTVISIBLE(_fBB1TD_S_BULLP, false);
            SETTEXTVISIBLE(_fBB2TD_S_BULLP, false);
            SETTEXTVISIBLE(_fBB1TD_S_BEARP, false);
            SETTEXTVISIBLE(_fBB2TD_S_BEARP, false);
            SETTEXTVISIBLE(_fBB1_S_LB1, false);
            SETTEXTVISIBLE(_fBB2_S_LB1, false);
            SETTEXTVISIBLE(_fBB1_S_UB1, false);
            SETTEXTVISIBLE(_fBB2_S_UB1, false);
            SETTEXTVISIBLE(_fBB1_MID, false);
            SETTEXTVISIBLE(_fBB2_MID, false);
            SETTEXTVISIBLE(_fBB1_S_LB3, false);
            SETTEXTVISIBLE(_fBB2_S_LB3, false);
            SETTEXTVISIBLE(_fBB1_S_UB3, false);
            SETTEXTVISIBLE(_fBB2_S_UB3, false);
            SETTEXTVISIBLE(_fBB1_MID2, false);
            SETTEXTVISIBLE(_fBB2_MID2, false);
            #endregion
            #endregion
            #region PackageCreate
            // The package lists the averages and their fills, the four switching bands, the DD/WD
            // lines and fills, then the 28 colour series AA1 to AA28, in that order.
            return new FormulaPackage(new FormulaData[] {
                               _sMA1, _sMA2, _sTrendUp, _sTrendDn, _fB1, _fB2, _fB3, _fB4,
                               _mDD, _mDD1, _mWD, _mDDWDFILL, _mDDWD1FILL,
                               _fBB1TD_S_BULL, _fBB2TD_S_BULL, _fBB1TD_S_BEAR, _fBB2TD_S_BEAR,
                               _fBB1TD_S_RECP, _fBB2TD_S_RECP, _fBB1TD_S_WARNP, _fBB2TD_S_WARNP, _fBB1TD_S_ACUMP,
                               _fBB2TD_S_ACUMP, _fBB1TD_S_DISTP, _fBB2TD_S_DISTP, _fBB1TD_S_BULLP, _fBB2TD_S_BULLP,
                               _fBB1TD_S_BEARP, _fBB2TD_S_BEARP, _fBB1_S_LB1, _fBB2_S_LB1, _fBB1_S_UB1, _fBB2_S_UB1,
                               _fBB1_MID, _fBB2_MID, _fBB1_S_LB3, _fBB2_S_LB3, _fBB1_S_UB3, _fBB2_S_UB3, _fBB1_MID2, _fBB2_MID2 }, "");
            #endregion
        }
        /// <summary>
        /// The name shown for this formula; the description below is empty.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description { get {return "";} }
    }
}
