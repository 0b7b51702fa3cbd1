/*
 * Builds one series per candlestick detector inherited from the base class, and for many detectors
 * also two copies masked by whether the bar closed above or below its open, then returns them all
 * as one package. Run stores the provider, derives the UP and Down masks from CLOSE and OPEN, then
 * evaluates each CDL_ call and names the result after its variable. Some detectors are evaluated
 * once for each argument from 1 to 5 instead of once. Nothing is kept between calls, because every
 * series is rebuilt on each Run.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Same category string as the other formulas in these files.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Candlestick_Template : FormulaBase
    {
        /// <summary>
        /// The constructor does nothing, so there is no state to set up before Run.
        /// </summary>
        public HK_Candlestick_Template()
        {
     
        }

        /// <summary>
        /// Rebuilds every series from scratch on each call and stores none of them in fields.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {

            // Stores the provider on the base class before any series below is built.
            DataProvider = DP;


            // UP and Down use strict comparisons, so a bar whose close equals its open is in
            // neither. For example, OPEN 10 and CLOSE 12 give UP 1 and Down 0, while OPEN 10 and
            // CLOSE 10 give 0 for both.
            FormulaData UP = CLOSE > OPEN;  UP.Name = "UP";
            FormulaData Down = CLOSE < OPEN;  Down.Name = "Down";
            // The in-neck detector is kept three ways: raw, masked by UP and masked by Down. The
            // suffixed lines call the detector again rather than reusing cIN. On the 10/12 bar,
            // cINUp equals cIN and cINDn is 0. On a bar whose open equals its close, both masked
            // series are 0 even when cIN is not.
            FormulaData cIN = CDL_IN_NECK(); cIN.Name = "cIN";
            FormulaData cINUp = CDL_IN_NECK() & UP; cINUp.Name = "cINUp";
            FormulaData cINDn = CDL_IN_NECK() & Down; cINDn.Name = "cINDn";
            // Not every detector gets Up and Dn copies; the two crows and three black crows series
            // are kept raw only.
            FormulaData cTC = CDL_TWO_CROWS(); cTC.Name = "cTC";
            FormulaData cTBC = CDL_THREE_BLACK_CROWS(); cTBC.Name = "cTBC";
            FormulaData cTI = CDL_THREE_INSIDE(); cTI.Name = "cTI";
            FormulaData cTIUp = CDL_THREE_INSIDE() & UP; cTIUp.Name = "cTIUp";
            FormulaData cTIDn = CDL_THREE_INSIDE() & Down; cTIDn.Name = "cTIDn";
            FormulaData cTLS = CDL_THREE_LINE_STRIKE(); cTLS.Name = "cTLS";
            FormulaData cTLSUp = CDL_THREE_LINE_STRIKE() & UP; cTLSUp.Name = "cTLSUp";
            FormulaData cTLSDn = CDL_THREE_LINE_STRIKE() & Down; cTLSDn.Name = "cTLSDn";
            FormulaData cTO = CDL_THREE_OUTSIDE(); cTO.Name = "cTO";
            FormulaData cTOUp = CDL_THREE_OUTSIDE() & UP; cTOUp.Name = "cTOUp";
            FormulaData cTODn = CDL_THREE_OUTSIDE() & Down; cTODn.Name = "cTODn";
            // The inverted hammer is kept raw only, unlike the kicking detector just below.
            FormulaData cIH = CDL_INVERTED_HAMMER(); cIH.Name = "cIH";
            FormulaData cK = CDL_KICKING(); cK.Name = "cK";
            FormulaData cKUp = CDL_KICKING() & UP; cKUp.Name = "cKUp";
            FormulaData cKDn = CDL_KICKING() & Down; cKDn.Name = "cKDn";
            // The length-based kicking variant is kept raw only, while cK above has both masked
            // copies.
            FormulaData cKbL = CDL_KICKING_BY_LENGTH(); cKbL.Name = "cKbL";
            FormulaData cLB = CDL_LADDER_BOTTOM(); cLB.Name = "cLB";
            // The long-legged doji, long line, marubozu and matching low series are also raw only.
            FormulaData cLLD = CDL_LONG_LEGGED_DOJI(); cLLD.Name = "cLLD";
            FormulaData cLL = CDL_LONG_LINE(); cLL.Name = "cLL";
            FormulaData cM = CDL_MARUBOZU(); cM.Name = "cM";
            FormulaData cML = CDL_MATCHING_LOW(); cML.Name = "cML";
            // The same detector is evaluated with each argument from 1 to 5, and each result is a
            // separate named output. What the argument controls is decided inside the base class,
            // not here.
            FormulaData cMH1 = CDL_MAT_HOLD(1); cMH1.Name = "cMH1";
            FormulaData cMH2 = CDL_MAT_HOLD(2); cMH2.Name = "cMH2";
            FormulaData cMH3 = CDL_MAT_HOLD(3); cMH3.Name = "cMH3";
            FormulaData cMH4 = CDL_MAT_HOLD(4); cMH4.Name = "cMH4";
            FormulaData cMH5 = CDL_MAT_HOLD(5); cMH5.Name = "cMH5";
            // Another 1-to-5 sweep, again without masked copies.
            FormulaData cMDS1 = CDL_MORNING_DOJI_STAR(1); cMDS1.Name = "cMDS1";
            FormulaData cMDS2 = CDL_MORNING_DOJI_STAR(2); cMDS2.Name = "cMDS2";
            FormulaData cMDS3 = CDL_MORNING_DOJI_STAR(3); cMDS3.Name = "cMDS3";
            FormulaData cMDS4 = CDL_MORNING_DOJI_STAR(4); cMDS4.Name = "cMDS4";
            FormulaData cMDS5 = CDL_MORNING_DOJI_STAR(5); cMDS5.Name = "cMDS5";
            FormulaData cMS1 = CDL_MORNING_STAR(1); cMS1.Name = "cMS1";
            FormulaData cMS2 = CDL_MORNING_STAR(2); cMS2.Name = "cMS2";
            FormulaData cMS3 = CDL_MORNING_STAR(3); cMS3.Name = "cMS3";
            FormulaData cMS4 = CDL_MORNING_STAR(4); cMS4.Name = "cMS4";
            FormulaData cMS5 = CDL_MORNING_STAR(5); cMS5.Name = "cMS5";
            FormulaData cON = CDL_ON_NECK(); cON.Name = "cON";
            FormulaData cONUp = CDL_ON_NECK() & UP; cONUp.Name = "cONUp";
            FormulaData cONDn = CDL_ON_NECK() & Down; cONDn.Name = "cONDn";
            FormulaData cP = CDL_PIERCING(); cP.Name = "cP";
            FormulaData cRM = CDL_RICKSHAW_MAN(); cRM.Name = "cRM";
            FormulaData cRFTM = CDL_RISE_FALL_THREE_METHODS(); cRFTM.Name = "cRFTM";
            FormulaData cSL = CDL_SEPERATING_LINES(); cSL.Name = "cSL";
            FormulaData cSLUp = CDL_SEPERATING_LINES() & UP; cSLUp.Name = "cSLUp";
            FormulaData cSLDn = CDL_SEPERATING_LINES() & Down; cSLDn.Name = "cSLDn";
            // Shooting star through stalled pattern are raw only; the three-way split resumes with
            // cStS.
            FormulaData cSS = CDL_SHOOTING_STAR(); cSS.Name = "cSS";
            FormulaData cShL = CDL_SHORT_LINE(); cShL.Name = "cShL";
            FormulaData cST = CDL_SPINNING_TOP(); cST.Name = "cST";
            FormulaData cSP = CDL_STALLED_PATTERN(); cSP.Name = "cSP";
            FormulaData cStS = CDL_STICK_SANDWHICH(); cStS.Name = "cStS";
            FormulaData cStSUp = CDL_STICK_SANDWHICH() & UP; cStSUp.Name = "cStSUp";
            FormulaData cStSDn = CDL_STICK_SANDWHICH() & Down; cStSDn.Name = "cStSDn";
            FormulaData cT = CDL_TAKURI(); cT.Name = "cT";
            FormulaData cTUp = CDL_TAKURI() & UP; cTUp.Name = "cTUp";
            FormulaData cTDn = CDL_TAKURI() & Down; cTDn.Name = "cTDn";
            FormulaData cTG = CDL_TASUKI_GAP(); cTG.Name = "cTG";
            FormulaData cTGUp = CDL_TASUKI_GAP() & UP; cTGUp.Name = "cTGUp";
            FormulaData cTGDn = CDL_TASUKI_GAP() & Down; cTGDn.Name = "cTGDn";
            // cThrust departs from the short-name pattern, but its Name string still matches its
            // variable, as it does on every other line.
            FormulaData cThrust = CDL_THRUSTING(); cThrust.Name = "cThrust";
            FormulaData cThrustUp = CDL_THRUSTING() & UP; cThrustUp.Name = "cThrustUp";
            FormulaData cThrustDn = CDL_THRUSTING() & Down; cThrustDn.Name = "cThrustDn";
            FormulaData cTri = CDL_TRISTAR(); cTri.Name = "cTri";
            FormulaData cTriUp = CDL_TRISTAR() & UP; cTriUp.Name = "cTriUp";
            FormulaData cTriDn = CDL_TRISTAR() & Down; cTriDn.Name = "cTriDn";
            FormulaData cUTR = CDL_UNIQUE_THREE_RIVER(); cUTR.Name = "cUTR";
            FormulaData cUGTC = CDL_UPSIDE_GAP_TWO_CROWS(); cUGTC.Name = "cUGTC";
            FormulaData cXSGTM = CDL_X_SIDE_GAP_THREE_METHODS(); cXSGTM.Name = "cXSGTM";
            FormulaData cTSiS = CDL_THREE_STARS_IN_SOUTH(); cTSiS.Name = "cTSiS";
            FormulaData cTWS = CDL_THREE_WHITE_SOLDIERS(); cTWS.Name = "cTWS";
            // Abandoned baby is the only argument sweep that also gets UP and Down masks, so it
            // yields fifteen series: five raw, five masked by UP and five masked by Down.
            FormulaData cAB1 = CDL_ABANDONED_BABY(1); cAB1.Name = "cAB1";
            FormulaData cAB2 = CDL_ABANDONED_BABY(2); cAB2.Name = "cAB2";
            FormulaData cAB3 = CDL_ABANDONED_BABY(3); cAB3.Name = "cAB3";
            FormulaData cAB4 = CDL_ABANDONED_BABY(4); cAB4.Name = "cAB4";
            FormulaData cAB5 = CDL_ABANDONED_BABY(5); cAB5.Name = "cAB5";
            // Each masked line reuses the argument of its raw counterpart; for example, cAB3Up is
            // CDL_ABANDONED_BABY(3) & UP.
            FormulaData cAB1Up = CDL_ABANDONED_BABY(1) & UP; cAB1Up.Name = "cAB1Up";
            FormulaData cAB2Up = CDL_ABANDONED_BABY(2) & UP; cAB2Up.Name = "cAB2Up";
            FormulaData cAB3Up = CDL_ABANDONED_BABY(3) & UP; cAB3Up.Name = "cAB3Up";
            FormulaData cAB4Up = CDL_ABANDONED_BABY(4) & UP; cAB4Up.Name = "cAB4Up";
            FormulaData cAB5Up = CDL_ABANDONED_BABY(5) & UP; cAB5Up.Name = "cAB5Up";
            FormulaData cAB1Dn = CDL_ABANDONED_BABY(1) & Down; cAB1Dn.Name = "cAB1Dn";
            FormulaData cAB2Dn = CDL_ABANDONED_BABY(2) & Down; cAB2Dn.Name = "cAB2Dn";
            FormulaData cAB3Dn = CDL_ABANDONED_BABY(3) & Down; cAB3Dn.Name = "cAB3Dn";
            FormulaData cAB4Dn = CDL_ABANDONED_BABY(4) & Down; cAB4Dn.Name = "cAB4Dn";
            FormulaData cAB5Dn = CDL_ABANDONED_BABY(5) & Down; cAB5Dn.Name = "cAB5Dn";
            FormulaData cABlck = CDL_ADVANCE_BLOCK(); cABlck.Name = "cABlck";
            FormulaData cABlckUp = CDL_ADVANCE_BLOCK() & UP; cABlckUp.Name = "cABlckUp";
            FormulaData cABlckDn = CDL_ADVANCE_BLOCK() & Down; cABlckDn.Name = "cABlckDn";
            FormulaData cBH = CDL_BELT_HOLD(); cBH.Name = "cBH";
            FormulaData cBHUp = CDL_BELT_HOLD() & UP; cBHUp.Name = "cBHUp";
            FormulaData cBHDn = CDL_BELT_HOLD() & Down; cBHDn.Name = "cBHDn";
            FormulaData cB = CDL_BREAKAWAY(); cB.Name = "cB";
            FormulaData cBUp = CDL_BREAKAWAY() & UP; cBUp.Name = "cBUp";
            FormulaData cBDn = CDL_BREAKAWAY() & Down; cBDn.Name = "cBDn";
            FormulaData cCM = CDL_CLOSING_MARUBOZU(); cCM.Name = "cCM";
            FormulaData cCBW = CDL_CONCEAL_BABYS_WALL(); cCBW.Name = "cCBW";
            FormulaData cCA = CDL_COUNTER_ATTACK(); cCA.Name = "cCA";
            FormulaData cCAUp = CDL_COUNTER_ATTACK() & UP; cCAUp.Name = "cCAUp";
            FormulaData cCADn = CDL_COUNTER_ATTACK() & Down; cCADn.Name = "cCADn";
            // Dark cloud cover, and the evening doji star and evening star sweeps below, run from
            // 1 to 5 without masks, like the morning sweeps above.
            FormulaData cDCC1 = CDL_DARK_CLOUD_COVER(1); cDCC1.Name = "cDCC1";
            FormulaData cDCC2 = CDL_DARK_CLOUD_COVER(2); cDCC2.Name = "cDCC2";
            FormulaData cDCC3 = CDL_DARK_CLOUD_COVER(3); cDCC3.Name = "cDCC3";
            FormulaData cDCC4 = CDL_DARK_CLOUD_COVER(4); cDCC4.Name = "cDCC4";
            FormulaData cDCC5 = CDL_DARK_CLOUD_COVER(5); cDCC5.Name = "cDCC5";
            // cD is raw only, while cDS just below gets masked copies.
            FormulaData cD = CDL_DOJI(); cD.Name = "cD";
            FormulaData cDS = CDL_DOJI_STAR(); cDS.Name = "cDS";
            FormulaData cDSUp = CDL_DOJI_STAR() & UP; cDSUp.Name = "cDSUp";
            FormulaData cDSDn = CDL_DOJI_STAR() & Down; cDSDn.Name = "cDSDn";
            FormulaData cDD = CDL_DRAGONFLY_DOJI(); cDD.Name = "cDD";
            FormulaData cE = CDL_ENGULFING(); cE.Name = "cE";
            FormulaData cEUp = CDL_ENGULFING() & UP; cEUp.Name = "cEUp";
            FormulaData cEDn = CDL_ENGULFING() & Down; cEDn.Name = "cEDn";
            FormulaData cEDS1 = CDL_EVENING_DOJI_STAR(1); cEDS1.Name = "cEDS1";
            FormulaData cEDS2 = CDL_EVENING_DOJI_STAR(2); cEDS2.Name = "cEDS2";
            FormulaData cEDS3 = CDL_EVENING_DOJI_STAR(3); cEDS3.Name = "cEDS3";
            FormulaData cEDS4 = CDL_EVENING_DOJI_STAR(4); cEDS4.Name = "cEDS4";
            FormulaData cEDS5 = CDL_EVENING_DOJI_STAR(5); cEDS5.Name = "cEDS5";
            FormulaData cES1 = CDL_EVENING_STAR(1); cES1.Name = "cES1";
            FormulaData cES2 = CDL_EVENING_STAR(2); cES2.Name = "cES2";
            FormulaData cES3 = CDL_EVENING_STAR(3); cES3.Name = "cES3";
            FormulaData cES4 = CDL_EVENING_STAR(4); cES4.Name = "cES4";
            FormulaData cES5 = CDL_EVENING_STAR(5); cES5.Name = "cES5";
            // The gap side-by-side white, gravestone doji, hammer and hanging man series are raw
            // only.
            FormulaData cGSSW = CDL_GAP_SIDE_SIDE_WHITE(); cGSSW.Name = "cGSSW";
            FormulaData cGD = CDL_GRAVESTONE_DOJI(); cGD.Name = "cGD";
            FormulaData cH = CDL_HAMMER(); cH.Name = "cH";
            FormulaData cHM = CDL_HANGING_MAN(); cHM.Name = "cHM";
            FormulaData cHar = CDL_HARAMI(); cHar.Name = "cHar";
            FormulaData cHarUp = CDL_HARAMI() & UP; cHarUp.Name = "cHarUp";
            FormulaData cHarDn = CDL_HARAMI() & Down; cHarDn.Name = "cHarDn";
            // The harami cross is raw only, though cHar above has masked copies.
            FormulaData cHarX = CDL_HARAMI_CROSS(); cHarX.Name = "cHarX";
            FormulaData cHik = CDL_HIKKAKE(); cHik.Name = "cHik";
            FormulaData cHikMod = CDL_HIKKAKE_MOD(); cHikMod.Name = "cHikMod";
            FormulaData cHP = CDL_HOMING_PIGEON(); cHP.Name = "cHP";
            FormulaData cITC = CDL_IDENTICAL_THREE_CROWS(); cITC.Name = "cITC";
            // Every series declared above appears here in the same order, starting with the UP and
            // Down masks themselves. A series that is declared but left out of this array would
            // not be part of the package.
            return new FormulaPackage(new FormulaData[] { UP, Down, cIN, cINUp, cINDn, cTC, cTBC, cTI, cTIUp, cTIDn, cTLS, cTLSUp, cTLSDn, 
                cTO, cTOUp,cTODn,cIH,cK,cKUp,cKDn,cKbL,cLB,cLLD,cLL,cM,cML,cMH1,cMH2,cMH3,cMH4,cMH5,cMDS1,
                cMDS2,cMDS3,cMDS4,cMDS5,cMS1,cMS2,cMS3,cMS4,cMS5,cON,cONUp,cONDn,cP,cRM,cRFTM,cSL,cSLUp,cSLDn,
                cSS,cShL,cST,cSP,cStS,cStSUp,cStSDn,cT,cTUp,cTDn,cTG,cTGUp,cTGDn,cThrust,cThrustUp,cThrustDn,
                cTri,cTriUp,cTriDn,cUTR,cUGTC,cXSGTM,cTSiS,cTWS,cAB1,cAB2,cAB3,cAB4,cAB5,cAB1Up,cAB2Up,cAB3Up,
                cAB4Up,cAB5Up,cAB1Dn,cAB2Dn,cAB3Dn,cAB4Dn,cAB5Dn,cABlck,cABlckUp,cABlckDn,cBH,cBHUp,cBHDn,cB,
                cBUp,cBDn,cCM,cCBW,cCA,cCAUp,cCADn,cDCC1,cDCC2,cDCC3,cDCC4,cDCC5,cD,cDS,cDSUp,cDSDn,cDD,
                cE,cEUp,cEDn,cEDS1,cEDS2,cEDS3,cEDS4,cEDS5,cES1,cES2,cES3,cES4,cES5,cGSSW,cGD,cH,cHM,cHar,cHarUp,
                cHarDn,cHarX,cHik,cHikMod,cHP,cITC
            });

        }

        /// <summary>
        /// The display name is returned as a constant.
        /// </summary>
        public override string LongName
        {
            get { return "Template"; }
        }

        /// <summary>
        /// The description is left empty.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }

    }


}
