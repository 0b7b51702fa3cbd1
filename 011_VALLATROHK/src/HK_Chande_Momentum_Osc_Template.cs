/*
 * Builds twelve momentum oscillators from closing prices and returns them, with their derived
 * series, as one formula package. Run splits each bar's close-to-close change into an up part and
 * a down part. It sums both parts over windows of 5 to 60 in steps of 5 and turns each pair of
 * sums into a ratio scaled by 100. Each oscillator then feeds a 5-length MA signal line, a band
 * built from a 34-length MA and STD, a four-way state from its sign and direction, and a numeric
 * event code. Every series is built inside one call to Run, each stage reading only series built
 * above it.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The attribute attaches the category string "HK" to the class. The class declares no fields
    /// of its own, so all working values live as locals inside Run.
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Chande_Momentum_Osc_Template : FormulaBase
    {
        /// <summary>
        /// Parameterless constructor with an empty body; nothing is prepared here, and all
        /// computation happens when Run is called.
        /// </summary>
        public HK_Chande_Momentum_Osc_Template() { }
        /// <summary>
        /// Builds every output series from scratch on each call. The stages run in dependency
        /// order: per-bar up and down moves, window sums, oscillators, signal lines, sign and
        /// direction tests, states, fixed levels, bands, totals, lagged totals and finally event
        /// codes.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Every later expression reads C and calls base helpers such as IF, REF and SUM, so
            // the provider is assigned before the first of them.
            base.DataProvider = DP;
            FormulaData inc1;
            // Up move per bar: when the close is above the previous close the difference is kept,
            // otherwise 0. Example: previous close 10 and close 12 give 2, while previous close 12
            // and close 11 give 0. An unchanged close also gives 0, so flat bars count toward
            // neither side. inc1 is never negative because the difference branch is taken only
            // when C exceeds REF(C, 1).
            inc1 = IF((C > REF(C, 1)), C - REF(C, 1), 0);
            inc1.Name = "inc";
            FormulaData dec1;
            // Down move per bar, the mirror of inc1: previous close 12 and close 11 give 1, while
            // a rise gives 0. On any bar at most one of inc1 and dec1 is non-zero, and inc1 - dec1
            // equals C - REF(C, 1).
            dec1 = IF((REF(C, 1) > C), REF(C, 1) - C, 0);
            dec1.Name = "dec";
            FormulaData sumIncA;
            // Up and down sums for window length 5. The pairs that follow repeat this with 10, 15
            // and so on up to 60, lettered A to L in that order. Each letter is carried through
            // every later stage, so everything lettered A comes from window 5 and everything
            // lettered L from window 60.
            sumIncA = SUM(inc1, 5);
            sumIncA.Name = "sumIncA";
            FormulaData sumDecA;
            sumDecA = SUM(dec1, 5);
            sumDecA.Name = "sumDecA";
            FormulaData sumIncB;
            // Window 10 reuses the same inc1 and dec1 series; only the length passed to SUM
            // changes, so every pair is built from the same per-bar moves.
            sumIncB = SUM(inc1, 10);
            sumIncB.Name = "sumIncB";
            FormulaData sumDecB;
            sumDecB = SUM(dec1, 10);
            sumDecB.Name = "sumDecB";
            FormulaData sumIncC;
            sumIncC = SUM(inc1, 15);
            sumIncC.Name = "sumIncC";
            FormulaData sumDecC;
            sumDecC = SUM(dec1, 15);
            sumDecC.Name = "sumDecC";
            FormulaData sumIncD;
            sumIncD = SUM(inc1, 20);
            sumIncD.Name = "sumIncD";
            FormulaData sumDecD;
            sumDecD = SUM(dec1, 20);
            sumDecD.Name = "sumDecD";
            FormulaData sumIncE;
            sumIncE = SUM(inc1, 25);
            sumIncE.Name = "sumIncE";
            FormulaData sumDecE;
            sumDecE = SUM(dec1, 25);
            sumDecE.Name = "sumDecE";
            FormulaData sumIncF;
            sumIncF = SUM(inc1, 30);
            sumIncF.Name = "sumIncF";
            FormulaData sumDecF;
            sumDecF = SUM(dec1, 30);
            sumDecF.Name = "sumDecF";
            FormulaData sumIncG;
            sumIncG = SUM(inc1, 35);
            sumIncG.Name = "sumIncG";
            FormulaData sumDecG;
            sumDecG = SUM(dec1, 35);
            sumDecG.Name = "sumDecG";
            FormulaData sumIncH;
            sumIncH = SUM(inc1, 40);
            sumIncH.Name = "sumIncH";
            FormulaData sumDecH;
            sumDecH = SUM(dec1, 40);
            sumDecH.Name = "sumDecH";
            FormulaData sumIncI;
            sumIncI = SUM(inc1, 45);
            sumIncI.Name = "sumIncI";
            FormulaData sumDecI;
            sumDecI = SUM(dec1, 45);
            sumDecI.Name = "sumDecI";
            FormulaData sumIncJ;
            sumIncJ = SUM(inc1, 50);
            sumIncJ.Name = "sumIncJ";
            FormulaData sumDecJ;
            sumDecJ = SUM(dec1, 50);
            sumDecJ.Name = "sumDecJ";
            FormulaData sumIncK;
            sumIncK = SUM(inc1, 55);
            sumIncK.Name = "sumIncK";
            FormulaData sumDecK;
            sumDecK = SUM(dec1, 55);
            sumDecK.Name = "sumDecK";
            FormulaData sumIncL;
            // The largest window, 60, ends the ladder. Changing one window length here changes
            // only the series that carry the matching letter.
            sumIncL = SUM(inc1, 60);
            sumIncL.Name = "sumIncL";
            FormulaData sumDecL;
            sumDecL = SUM(dec1, 60);
            sumDecL.Name = "sumDecL";
            FormulaData BA;
            // Oscillator for window 5: 100 times (up sum - down sum) / (up sum + down sum).
            // Example: sumIncA 6 and sumDecA 2 give (6 - 2) / 8 * 100 = 50, and sumIncA 0 with
            // sumDecA 4 gives -100. As long as both sums add non-negative moves, the value stays
            // between -100 and 100. When both sums are 0, the guard yields 0. IF is a method call,
            // so all three arguments, the division included, are evaluated first; the guard only
            // picks which value is kept for each bar.
            BA = IF(((sumIncA + sumDecA) == 0), 0, (((sumIncA - sumDecA) / (sumIncA + sumDecA))) * 100);
            BA.Name = "BA";
            FormulaData BB;
            BB = IF(((sumIncB + sumDecB) == 0), 0, (((sumIncB - sumDecB) / (sumIncB + sumDecB))) * 100);
            BB.Name = "BB";
            FormulaData BC;
            BC = IF(((sumIncC + sumDecC) == 0), 0, (((sumIncC - sumDecC) / (sumIncC + sumDecC))) * 100);
            BC.Name = "BC";
            FormulaData BD;
            BD = IF(((sumIncD + sumDecD) == 0), 0, (((sumIncD - sumDecD) / (sumIncD + sumDecD))) * 100);
            BD.Name = "BD";
            FormulaData BE;
            BE = IF(((sumIncE + sumDecE) == 0), 0, (((sumIncE - sumDecE) / (sumIncE + sumDecE))) * 100);
            BE.Name = "BE";
            FormulaData BF;
            BF = IF(((sumIncF + sumDecF) == 0), 0, (((sumIncF - sumDecF) / (sumIncF + sumDecF))) * 100);
            BF.Name = "BF";
            FormulaData BG;
            BG = IF(((sumIncG + sumDecG) == 0), 0, (((sumIncG - sumDecG) / (sumIncG + sumDecG))) * 100);
            BG.Name = "BG";
            FormulaData BH;
            BH = IF(((sumIncH + sumDecH) == 0), 0, (((sumIncH - sumDecH) / (sumIncH + sumDecH))) * 100);
            BH.Name = "BH";
            FormulaData BI;
            BI = IF(((sumIncI + sumDecI) == 0), 0, (((sumIncI - sumDecI) / (sumIncI + sumDecI))) * 100);
            BI.Name = "BI";
            FormulaData BJ;
            BJ = IF(((sumIncJ + sumDecJ) == 0), 0, (((sumIncJ - sumDecJ) / (sumIncJ + sumDecJ))) * 100);
            BJ.Name = "BJ";
            FormulaData BK;
            BK = IF(((sumIncK + sumDecK) == 0), 0, (((sumIncK - sumDecK) / (sumIncK + sumDecK))) * 100);
            BK.Name = "BK";
            FormulaData BL;
            // The same formula for window 60. A change to the scaling or to the zero guard has to
            // be made in all twelve oscillator lines to keep the letters comparable. Later stages
            // test every oscillator against the same fixed levels -50, 0 and 50.
            BL = IF(((sumIncL + sumDecL) == 0), 0, (((sumIncL - sumDecL) / (sumIncL + sumDecL))) * 100);
            BL.Name = "BL";
            FormulaData SignalA;
            // Signal line: MA of the oscillator with length 5. The same length is used for every
            // letter, whatever window lies behind the oscillator. MSA compares SignalA with BA for
            // codes 4 and -4.
            SignalA = MA(BA, 5);
            SignalA.Name = "SignalA";
            // Attribute text such as "ColorBlue" is passed to SetAttrs as a plain string. Series
            // with no SetAttrs call, such as BA and the totals, get no attribute string in this
            // method.
            SignalA.SetAttrs("ColorBlue");
            FormulaData SignalB;
            SignalB = MA(BB, 5);
            SignalB.Name = "SignalB";
            SignalB.SetAttrs("ColorBlue");
            FormulaData SignalC;
            SignalC = MA(BC, 5);
            SignalC.Name = "SignalC";
            SignalC.SetAttrs("ColorBlue");
            FormulaData SignalD;
            SignalD = MA(BD, 5);
            SignalD.Name = "SignalD";
            SignalD.SetAttrs("ColorBlue");
            FormulaData SignalE;
            SignalE = MA(BE, 5);
            SignalE.Name = "SignalE";
            SignalE.SetAttrs("ColorBlue");
            FormulaData SignalF;
            SignalF = MA(BF, 5);
            SignalF.Name = "SignalF";
            SignalF.SetAttrs("ColorBlue");
            FormulaData SignalG;
            SignalG = MA(BG, 5);
            SignalG.Name = "SignalG";
            SignalG.SetAttrs("ColorBlue");
            FormulaData SignalH;
            SignalH = MA(BH, 5);
            SignalH.Name = "SignalH";
            SignalH.SetAttrs("ColorBlue");
            FormulaData SignalI;
            SignalI = MA(BI, 5);
            SignalI.Name = "SignalI";
            SignalI.SetAttrs("ColorBlue");
            FormulaData SignalJ;
            SignalJ = MA(BJ, 5);
            SignalJ.Name = "SignalJ";
            SignalJ.SetAttrs("ColorBlue");
            FormulaData SignalK;
            SignalK = MA(BK, 5);
            SignalK.Name = "SignalK";
            SignalK.SetAttrs("ColorBlue");
            FormulaData SignalL;
            SignalL = MA(BL, 5);
            SignalL.Name = "SignalL";
            SignalL.SetAttrs("ColorBlue");
            FormulaData Con1A;
            // Sign test on the oscillator; a BA of exactly 0 counts as the non-negative side.
            Con1A = (BA >= 0);
            Con1A.Name = "Con1A";
            FormulaData Con2A;
            // Con2A is the strict complement of Con1A, so on each bar where BA has a value exactly
            // one of the two holds. A BA of 0 can therefore only produce BullRiseA, BullFallA or
            // nothing.
            Con2A = (BA < 0);
            Con2A.Name = "Con2A";
            FormulaData Con3A;
            // Direction test against the previous bar's BA. Con3A and Con4A cannot both be true.
            // When BA equals its previous value neither holds, and all four state series for
            // letter A are 0 on that bar.
            Con3A = (BA > REF(BA, 1));
            Con3A.Name = "Con3A";
            FormulaData Con4A;
            // Con4A feeds BullFallA and BearFallA, and it appears inline in MSA for code -8, so a
            // change to it affects all three.
            Con4A = (BA < REF(BA, 1));
            Con4A.Name = "Con4A";
            FormulaData Con1B;
            Con1B = (BB >= 0);
            Con1B.Name = "Con1B";
            FormulaData Con2B;
            Con2B = (BB < 0);
            Con2B.Name = "Con2B";
            FormulaData Con3B;
            Con3B = (BB > REF(BB, 1));
            Con3B.Name = "Con3B";
            FormulaData Con4B;
            Con4B = (BB < REF(BB, 1));
            Con4B.Name = "Con4B";
            FormulaData Con1C;
            Con1C = (BC >= 0);
            Con1C.Name = "Con1C";
            FormulaData Con2C;
            Con2C = (BC < 0);
            Con2C.Name = "Con2C";
            FormulaData Con3C;
            Con3C = (BC > REF(BC, 1));
            Con3C.Name = "Con3C";
            FormulaData Con4C;
            Con4C = (BC < REF(BC, 1));
            Con4C.Name = "Con4C";
            FormulaData Con1D;
            Con1D = (BD >= 0);
            Con1D.Name = "Con1D";
            FormulaData Con2D;
            Con2D = (BD < 0);
            Con2D.Name = "Con2D";
            FormulaData Con3D;
            Con3D = (BD > REF(BD, 1));
            Con3D.Name = "Con3D";
            FormulaData Con4D;
            Con4D = (BD < REF(BD, 1));
            Con4D.Name = "Con4D";
            FormulaData Con1E;
            Con1E = (BE >= 0);
            Con1E.Name = "Con1E";
            FormulaData Con2E;
            Con2E = (BE < 0);
            Con2E.Name = "Con2E";
            FormulaData Con3E;
            Con3E = (BE > REF(BE, 1));
            Con3E.Name = "Con3E";
            FormulaData Con4E;
            Con4E = (BE < REF(BE, 1));
            Con4E.Name = "Con4E";
            FormulaData Con1F;
            Con1F = (BF >= 0);
            Con1F.Name = "Con1F";
            FormulaData Con2F;
            Con2F = (BF < 0);
            Con2F.Name = "Con2F";
            FormulaData Con3F;
            Con3F = (BF > REF(BF, 1));
            Con3F.Name = "Con3F";
            FormulaData Con4F;
            Con4F = (BF < REF(BF, 1));
            Con4F.Name = "Con4F";
            FormulaData Con1G;
            Con1G = (BG >= 0);
            Con1G.Name = "Con1G";
            FormulaData Con2G;
            Con2G = (BG < 0);
            Con2G.Name = "Con2G";
            FormulaData Con3G;
            Con3G = (BG > REF(BG, 1));
            Con3G.Name = "Con3G";
            FormulaData Con4G;
            Con4G = (BG < REF(BG, 1));
            Con4G.Name = "Con4G";
            FormulaData Con1H;
            Con1H = (BH >= 0);
            Con1H.Name = "Con1H";
            FormulaData Con2H;
            Con2H = (BH < 0);
            Con2H.Name = "Con2H";
            FormulaData Con3H;
            Con3H = (BH > REF(BH, 1));
            Con3H.Name = "Con3H";
            FormulaData Con4H;
            Con4H = (BH < REF(BH, 1));
            Con4H.Name = "Con4H";
            FormulaData Con1I;
            Con1I = (BI >= 0);
            Con1I.Name = "Con1I";
            FormulaData Con2I;
            Con2I = (BI < 0);
            Con2I.Name = "Con2I";
            FormulaData Con3I;
            Con3I = (BI > REF(BI, 1));
            Con3I.Name = "Con3I";
            FormulaData Con4I;
            Con4I = (BI < REF(BI, 1));
            Con4I.Name = "Con4I";
            FormulaData Con1J;
            Con1J = (BJ >= 0);
            Con1J.Name = "Con1J";
            FormulaData Con2J;
            Con2J = (BJ < 0);
            Con2J.Name = "Con2J";
            FormulaData Con3J;
            Con3J = (BJ > REF(BJ, 1));
            Con3J.Name = "Con3J";
            FormulaData Con4J;
            Con4J = (BJ < REF(BJ, 1));
            Con4J.Name = "Con4J";
            FormulaData Con1K;
            Con1K = (BK >= 0);
            Con1K.Name = "Con1K";
            FormulaData Con2K;
            Con2K = (BK < 0);
            Con2K.Name = "Con2K";
            FormulaData Con3K;
            Con3K = (BK > REF(BK, 1));
            Con3K.Name = "Con3K";
            FormulaData Con4K;
            Con4K = (BK < REF(BK, 1));
            Con4K.Name = "Con4K";
            FormulaData Con1L;
            Con1L = (BL >= 0);
            Con1L.Name = "Con1L";
            FormulaData Con2L;
            Con2L = (BL < 0);
            Con2L.Name = "Con2L";
            FormulaData Con3L;
            Con3L = (BL > REF(BL, 1));
            Con3L.Name = "Con3L";
            FormulaData Con4L;
            Con4L = (BL < REF(BL, 1));
            Con4L.Name = "Con4L";
            FormulaData BullRiseA;
            // Four states for letter A, each built from one sign test and one direction test:
            // non-negative and rising gives 2, non-negative and falling gives 1, negative and
            // falling gives -2, negative and rising gives -1, otherwise 0. The sign tests exclude
            // each other and so do the direction tests, so at most one of the four is non-zero on
            // any bar. Example: BA moving from 20 to 30 sets only BullRiseA, to 2.
            BullRiseA = IF((Con1A & Con3A), 2, 0);
            BullRiseA.Name = "BullRiseA";
            BullRiseA.SetAttrs("ColorLime");
            FormulaData BullFallA;
            // Example: BA moving from 30 to 20 stays non-negative but falls, giving 1 here and 0
            // in the other three states.
            BullFallA = IF((Con1A & Con4A), 1, 0);
            BullFallA.Name = "BullFallA";
            BullFallA.SetAttrs("ColorGreen");
            FormulaData BearFallA;
            // BearFallA uses -2 and BearRiseA uses -1, so neither ever rises above 0. For that
            // reason MSA tests their conditions through separate 1-or-0 expressions instead of
            // crossing these series against 0.5.
            BearFallA = IF((Con2A & Con4A), -2, 0);
            BearFallA.Name = "BearFallA";
            BearFallA.SetAttrs("ColorDarkRed");
            FormulaData BearRiseA;
            // Example: BA moving from -40 to -30 is negative but rising, giving -1 here.
            BearRiseA = IF((Con2A & Con3A), -1, 0);
            BearRiseA.Name = "BearRiseA";
            BearRiseA.SetAttrs("ColorRed");
            FormulaData BullRiseB;
            BullRiseB = IF((Con1B & Con3B), 2, 0);
            BullRiseB.Name = "BullRiseB";
            BullRiseB.SetAttrs("ColorLime");
            FormulaData BullFallB;
            BullFallB = IF((Con1B & Con4B), 1, 0);
            BullFallB.Name = "BullFallB";
            BullFallB.SetAttrs("ColorGreen");
            FormulaData BearFallB;
            BearFallB = IF((Con2B & Con4B), -2, 0);
            BearFallB.Name = "BearFallB";
            BearFallB.SetAttrs("ColorDarkRed");
            FormulaData BearRiseB;
            BearRiseB = IF((Con2B & Con3B), -1, 0);
            BearRiseB.Name = "BearRiseB";
            BearRiseB.SetAttrs("ColorRed");
            FormulaData BullRiseC;
            BullRiseC = IF((Con1C & Con3C), 2, 0);
            BullRiseC.Name = "BullRiseC";
            BullRiseC.SetAttrs("ColorLime");
            FormulaData BullFallC;
            BullFallC = IF((Con1C & Con4C), 1, 0);
            BullFallC.Name = "BullFallC";
            BullFallC.SetAttrs("ColorGreen");
            FormulaData BearFallC;
            BearFallC = IF((Con2C & Con4C), -2, 0);
            BearFallC.Name = "BearFallC";
            BearFallC.SetAttrs("ColorDarkRed");
            FormulaData BearRiseC;
            BearRiseC = IF((Con2C & Con3C), -1, 0);
            BearRiseC.Name = "BearRiseC";
            BearRiseC.SetAttrs("ColorRed");
            FormulaData BullRiseD;
            BullRiseD = IF((Con1D & Con3D), 2, 0);
            BullRiseD.Name = "BullRiseD";
            BullRiseD.SetAttrs("ColorLime");
            FormulaData BullFallD;
            BullFallD = IF((Con1D & Con4D), 1, 0);
            BullFallD.Name = "BullFallD";
            BullFallD.SetAttrs("ColorGreen");
            FormulaData BearFallD;
            BearFallD = IF((Con2D & Con4D), -2, 0);
            BearFallD.Name = "BearFallD";
            BearFallD.SetAttrs("ColorDarkRed");
            FormulaData BearRiseD;
            BearRiseD = IF((Con2D & Con3D), -1, 0);
            BearRiseD.Name = "BearRiseD";
            BearRiseD.SetAttrs("ColorRed");
            FormulaData BullRiseE;
            BullRiseE = IF((Con1E & Con3E), 2, 0);
            BullRiseE.Name = "BullRiseE";
            BullRiseE.SetAttrs("ColorLime");
            FormulaData BullFallE;
            BullFallE = IF((Con1E & Con4E), 1, 0);
            BullFallE.Name = "BullFallE";
            BullFallE.SetAttrs("ColorGreen");
            FormulaData BearFallE;
            BearFallE = IF((Con2E & Con4E), -2, 0);
            BearFallE.Name = "BearFallE";
            BearFallE.SetAttrs("ColorDarkRed");
            FormulaData BearRiseE;
            BearRiseE = IF((Con2E & Con3E), -1, 0);
            BearRiseE.Name = "BearRiseE";
            BearRiseE.SetAttrs("ColorRed");
            FormulaData BullRiseF;
            BullRiseF = IF((Con1F & Con3F), 2, 0);
            BullRiseF.Name = "BullRiseF";
            BullRiseF.SetAttrs("ColorLime");
            FormulaData BullFallF;
            BullFallF = IF((Con1F & Con4F), 1, 0);
            BullFallF.Name = "BullFallF";
            BullFallF.SetAttrs("ColorGreen");
            FormulaData BearFallF;
            BearFallF = IF((Con2F & Con4F), -2, 0);
            BearFallF.Name = "BearFallF";
            BearFallF.SetAttrs("ColorDarkRed");
            FormulaData BearRiseF;
            BearRiseF = IF((Con2F & Con3F), -1, 0);
            BearRiseF.Name = "BearRiseF";
            BearRiseF.SetAttrs("ColorRed");
            FormulaData BullRiseG;
            BullRiseG = IF((Con1G & Con3G), 2, 0);
            BullRiseG.Name = "BullRiseG";
            BullRiseG.SetAttrs("ColorLime");
            FormulaData BullFallG;
            BullFallG = IF((Con1G & Con4G), 1, 0);
            BullFallG.Name = "BullFallG";
            BullFallG.SetAttrs("ColorGreen");
            FormulaData BearFallG;
            BearFallG = IF((Con2G & Con4G), -2, 0);
            BearFallG.Name = "BearFallG";
            BearFallG.SetAttrs("ColorDarkRed");
            FormulaData BearRiseG;
            BearRiseG = IF((Con2G & Con3G), -1, 0);
            BearRiseG.Name = "BearRiseG";
            BearRiseG.SetAttrs("ColorRed");
            FormulaData BullRiseH;
            BullRiseH = IF((Con1H & Con3H), 2, 0);
            BullRiseH.Name = "BullRiseH";
            BullRiseH.SetAttrs("ColorLime");
            FormulaData BullFallH;
            BullFallH = IF((Con1H & Con4H), 1, 0);
            BullFallH.Name = "BullFallH";
            BullFallH.SetAttrs("ColorGreen");
            FormulaData BearFallH;
            BearFallH = IF((Con2H & Con4H), -2, 0);
            BearFallH.Name = "BearFallH";
            BearFallH.SetAttrs("ColorDarkRed");
            FormulaData BearRiseH;
            BearRiseH = IF((Con2H & Con3H), -1, 0);
            BearRiseH.Name = "BearRiseH";
            BearRiseH.SetAttrs("ColorRed");
            FormulaData BullRiseI;
            BullRiseI = IF((Con1I & Con3I), 2, 0);
            BullRiseI.Name = "BullRiseI";
            BullRiseI.SetAttrs("ColorLime");
            FormulaData BullFallI;
            BullFallI = IF((Con1I & Con4I), 1, 0);
            BullFallI.Name = "BullFallI";
            BullFallI.SetAttrs("ColorGreen");
            FormulaData BearFallI;
            BearFallI = IF((Con2I & Con4I), -2, 0);
            BearFallI.Name = "BearFallI";
            BearFallI.SetAttrs("ColorDarkRed");
            FormulaData BearRiseI;
            BearRiseI = IF((Con2I & Con3I), -1, 0);
            BearRiseI.Name = "BearRiseI";
            BearRiseI.SetAttrs("ColorRed");
            FormulaData BullRiseJ;
            BullRiseJ = IF((Con1J & Con3J), 2, 0);
            BullRiseJ.Name = "BullRiseJ";
            BullRiseJ.SetAttrs("ColorLime");
            FormulaData BullFallJ;
            BullFallJ = IF((Con1J & Con4J), 1, 0);
            BullFallJ.Name = "BullFallJ";
            BullFallJ.SetAttrs("ColorGreen");
            FormulaData BearFallJ;
            BearFallJ = IF((Con2J & Con4J), -2, 0);
            BearFallJ.Name = "BearFallJ";
            BearFallJ.SetAttrs("ColorDarkRed");
            FormulaData BearRiseJ;
            BearRiseJ = IF((Con2J & Con3J), -1, 0);
            BearRiseJ.Name = "BearRiseJ";
            BearRiseJ.SetAttrs("ColorRed");
            FormulaData BullRiseK;
            BullRiseK = IF((Con1K & Con3K), 2, 0);
            BullRiseK.Name = "BullRiseK";
            BullRiseK.SetAttrs("ColorLime");
            FormulaData BullFallK;
            BullFallK = IF((Con1K & Con4K), 1, 0);
            BullFallK.Name = "BullFallK";
            BullFallK.SetAttrs("ColorGreen");
            FormulaData BearFallK;
            BearFallK = IF((Con2K & Con4K), -2, 0);
            BearFallK.Name = "BearFallK";
            BearFallK.SetAttrs("ColorDarkRed");
            FormulaData BearRiseK;
            BearRiseK = IF((Con2K & Con3K), -1, 0);
            BearRiseK.Name = "BearRiseK";
            BearRiseK.SetAttrs("ColorRed");
            FormulaData BullRiseL;
            // Letter L repeats the same mapping on BL. The value set 2, 1, -2, -1 is shared by
            // every letter, which keeps the totals below on one scale across letters.
            BullRiseL = IF((Con1L & Con3L), 2, 0);
            BullRiseL.Name = "BullRiseL";
            BullRiseL.SetAttrs("ColorLime");
            FormulaData BullFallL;
            BullFallL = IF((Con1L & Con4L), 1, 0);
            BullFallL.Name = "BullFallL";
            BullFallL.SetAttrs("ColorGreen");
            FormulaData BearFallL;
            BearFallL = IF((Con2L & Con4L), -2, 0);
            BearFallL.Name = "BearFallL";
            BearFallL.SetAttrs("ColorDarkRed");
            FormulaData BearRiseL;
            BearRiseL = IF((Con2L & Con3L), -1, 0);
            BearRiseL.Name = "BearRiseL";
            BearRiseL.SetAttrs("ColorRed");
            FormulaData Fifty;
            // Constant series at 50, 0 and -50. These are the fixed levels the MS codes test
            // against, although the MS expressions use the numbers directly rather than these
            // series.
            Fifty = 50;
            Fifty.Name = "Fifty";
            Fifty.SetAttrs("ColorBlack");
            FormulaData ZeroLine;
            ZeroLine = 0;
            ZeroLine.Name = "ZeroLine";
            ZeroLine.SetAttrs("ColorBlack");
            FormulaData NFifty;
            NFifty = -50;
            NFifty.Name = "NFifty";
            NFifty.SetAttrs("ColorBlack");
            FormulaData UZA;
            // Upper band for BA: MA over 34 plus 1.3185 times STD over 34. Example: an average of
            // 10 and a deviation of 20 give 10 + 26.37 = 36.37, and the matching lower band gives
            // 10 - 26.37 = -16.37. The band is symmetric around the average, so its width follows
            // how much BA has varied.
            UZA = MA(BA, 34) + (1.3185 * STD(BA, 34));
            UZA.Name = "UZA";
            UZA.SetAttrs("Width2,ColorViolet");
            FormulaData LZA;
            // Lower band, the mirror of UZA with the same length and multiplier. Changing either
            // number here without also changing UZA makes the band uneven around its average.
            LZA = MA(BA, 34) - (1.3185 * STD(BA, 34));
            LZA.Name = "LZA";
            LZA.SetAttrs("Width2,ColorViolet");
            FormulaData UZB;
            UZB = MA(BB, 34) + (1.3185 * STD(BB, 34));
            UZB.Name = "UZB";
            UZB.SetAttrs("Width2,ColorViolet");
            FormulaData LZB;
            LZB = MA(BB, 34) - (1.3185 * STD(BB, 34));
            LZB.Name = "LZB";
            LZB.SetAttrs("Width2,ColorViolet");
            FormulaData UZC;
            UZC = MA(BC, 34) + (1.3185 * STD(BC, 34));
            UZC.Name = "UZC";
            UZC.SetAttrs("Width2,ColorViolet");
            FormulaData LZC;
            LZC = MA(BC, 34) - (1.3185 * STD(BC, 34));
            LZC.Name = "LZC";
            LZC.SetAttrs("Width2,ColorViolet");
            FormulaData UZD;
            UZD = MA(BD, 34) + (1.3185 * STD(BD, 34));
            UZD.Name = "UZD";
            UZD.SetAttrs("Width2,ColorViolet");
            FormulaData LZD;
            LZD = MA(BD, 34) - (1.3185 * STD(BD, 34));
            LZD.Name = "LZD";
            LZD.SetAttrs("Width2,ColorViolet");
            FormulaData UZE;
            UZE = MA(BE, 34) + (1.3185 * STD(BE, 34));
            UZE.Name = "UZE";
            UZE.SetAttrs("Width2,ColorViolet");
            FormulaData LZE;
            LZE = MA(BE, 34) - (1.3185 * STD(BE, 34));
            LZE.Name = "LZE";
            LZE.SetAttrs("Width2,ColorViolet");
            FormulaData UZF;
            UZF = MA(BF, 34) + (1.3185 * STD(BF, 34));
            UZF.Name = "UZF";
            UZF.SetAttrs("Width2,ColorViolet");
            FormulaData LZF;
            LZF = MA(BF, 34) - (1.3185 * STD(BF, 34));
            LZF.Name = "LZF";
            LZF.SetAttrs("Width2,ColorViolet");
            FormulaData UZG;
            UZG = MA(BG, 34) + (1.3185 * STD(BG, 34));
            UZG.Name = "UZG";
            UZG.SetAttrs("Width2,ColorViolet");
            FormulaData LZG;
            LZG = MA(BG, 34) - (1.3185 * STD(BG, 34));
            LZG.Name = "LZG";
            LZG.SetAttrs("Width2,ColorViolet");
            FormulaData UZH;
            UZH = MA(BH, 34) + (1.3185 * STD(BH, 34));
            UZH.Name = "UZH";
            UZH.SetAttrs("Width2,ColorViolet");
            FormulaData LZH;
            LZH = MA(BH, 34) - (1.3185 * STD(BH, 34));
            LZH.Name = "LZH";
            LZH.SetAttrs("Width2,ColorViolet");
            FormulaData UZI;
            UZI = MA(BI, 34) + (1.3185 * STD(BI, 34));
            UZI.Name = "UZI";
            UZI.SetAttrs("Width2,ColorViolet");
            FormulaData LZI;
            LZI = MA(BI, 34) - (1.3185 * STD(BI, 34));
            LZI.Name = "LZI";
            LZI.SetAttrs("Width2,ColorViolet");
            FormulaData UZJ;
            UZJ = MA(BJ, 34) + (1.3185 * STD(BJ, 34));
            UZJ.Name = "UZJ";
            UZJ.SetAttrs("Width2,ColorViolet");
            FormulaData LZJ;
            LZJ = MA(BJ, 34) - (1.3185 * STD(BJ, 34));
            LZJ.Name = "LZJ";
            LZJ.SetAttrs("Width2,ColorViolet");
            FormulaData UZK;
            UZK = MA(BK, 34) + (1.3185 * STD(BK, 34));
            UZK.Name = "UZK";
            UZK.SetAttrs("Width2,ColorViolet");
            FormulaData LZK;
            LZK = MA(BK, 34) - (1.3185 * STD(BK, 34));
            LZK.Name = "LZK";
            LZK.SetAttrs("Width2,ColorViolet");
            FormulaData UZL;
            UZL = MA(BL, 34) + (1.3185 * STD(BL, 34));
            UZL.Name = "UZL";
            UZL.SetAttrs("Width2,ColorViolet");
            FormulaData LZL;
            // Last band pair, for BL. Every band pair uses length 34 and multiplier 1.3185,
            // whatever the letter's window.
            LZL = MA(BL, 34) - (1.3185 * STD(BL, 34));
            LZL.Name = "LZL";
            LZL.SetAttrs("Width2,ColorViolet");
            FormulaData TotalA;
            // Sum of the four state series. At most one of them is non-zero per bar, so TotalA
            // equals whichever state is active: 2, 1, 0, -1 or -2. Example: BullFallA 1 with the
            // other three at 0 gives TotalA 1.
            TotalA = BearFallA + BearRiseA + BullRiseA + BullFallA;
            TotalA.Name = "TotalA";
            FormulaData TotalB;
            TotalB = BearFallB + BearRiseB + BullRiseB + BullFallB;
            TotalB.Name = "TotalB";
            FormulaData TotalC;
            TotalC = BearFallC + BearRiseC + BullRiseC + BullFallC;
            TotalC.Name = "TotalC";
            FormulaData TotalD;
            TotalD = BearFallD + BearRiseD + BullRiseD + BullFallD;
            TotalD.Name = "TotalD";
            FormulaData TotalE;
            TotalE = BearFallE + BearRiseE + BullRiseE + BullFallE;
            TotalE.Name = "TotalE";
            FormulaData TotalF;
            TotalF = BearFallF + BearRiseF + BullRiseF + BullFallF;
            TotalF.Name = "TotalF";
            FormulaData TotalG;
            TotalG = BearFallG + BearRiseG + BullRiseG + BullFallG;
            TotalG.Name = "TotalG";
            FormulaData TotalH;
            TotalH = BearFallH + BearRiseH + BullRiseH + BullFallH;
            TotalH.Name = "TotalH";
            FormulaData TotalI;
            TotalI = BearFallI + BearRiseI + BullRiseI + BullFallI;
            TotalI.Name = "TotalI";
            FormulaData TotalJ;
            TotalJ = BearFallJ + BearRiseJ + BullRiseJ + BullFallJ;
            TotalJ.Name = "TotalJ";
            FormulaData TotalK;
            TotalK = BearFallK + BearRiseK + BullRiseK + BullFallK;
            TotalK.Name = "TotalK";
            FormulaData TotalL;
            // TotalL follows the same rule for window 60. One total per letter holds, in a single
            // series, the same information as that letter's four state series.
            TotalL = BearFallL + BearRiseL + BullRiseL + BullFallL;
            TotalL.Name = "TotalL";
            FormulaData R2TotalA;
            // TotalA shifted back two bars, and one bar below. With TotalA they give the state on
            // the current bar and on the two before it. Example: R2TotalA -2, R1TotalA -1 and
            // TotalA 2 describe a fall while negative, then a rise while negative, then a rise
            // while non-negative.
            R2TotalA = REF(TotalA, 2);
            R2TotalA.Name = "R2TotalA";
            FormulaData R1TotalA;
            R1TotalA = REF(TotalA, 1);
            R1TotalA.Name = "R1TotalA";
            FormulaData R2TotalB;
            R2TotalB = REF(TotalB, 2);
            R2TotalB.Name = "R2TotalB";
            FormulaData R1TotalB;
            R1TotalB = REF(TotalB, 1);
            R1TotalB.Name = "R1TotalB";
            FormulaData R2TotalC;
            R2TotalC = REF(TotalC, 2);
            R2TotalC.Name = "R2TotalC";
            FormulaData R1TotalC;
            R1TotalC = REF(TotalC, 1);
            R1TotalC.Name = "R1TotalC";
            FormulaData R2TotalD;
            R2TotalD = REF(TotalD, 2);
            R2TotalD.Name = "R2TotalD";
            FormulaData R1TotalD;
            R1TotalD = REF(TotalD, 1);
            R1TotalD.Name = "R1TotalD";
            FormulaData R2TotalE;
            R2TotalE = REF(TotalE, 2);
            R2TotalE.Name = "R2TotalE";
            FormulaData R1TotalE;
            R1TotalE = REF(TotalE, 1);
            R1TotalE.Name = "R1TotalE";
            FormulaData R2TotalF;
            R2TotalF = REF(TotalF, 2);
            R2TotalF.Name = "R2TotalF";
            FormulaData R1TotalF;
            R1TotalF = REF(TotalF, 1);
            R1TotalF.Name = "R1TotalF";
            FormulaData R2TotalG;
            R2TotalG = REF(TotalG, 2);
            R2TotalG.Name = "R2TotalG";
            FormulaData R1TotalG;
            R1TotalG = REF(TotalG, 1);
            R1TotalG.Name = "R1TotalG";
            FormulaData R2TotalH;
            R2TotalH = REF(TotalH, 2);
            R2TotalH.Name = "R2TotalH";
            FormulaData R1TotalH;
            R1TotalH = REF(TotalH, 1);
            R1TotalH.Name = "R1TotalH";
            FormulaData R2TotalI;
            R2TotalI = REF(TotalI, 2);
            R2TotalI.Name = "R2TotalI";
            FormulaData R1TotalI;
            R1TotalI = REF(TotalI, 1);
            R1TotalI.Name = "R1TotalI";
            FormulaData R2TotalJ;
            R2TotalJ = REF(TotalJ, 2);
            R2TotalJ.Name = "R2TotalJ";
            FormulaData R1TotalJ;
            R1TotalJ = REF(TotalJ, 1);
            R1TotalJ.Name = "R1TotalJ";
            FormulaData R2TotalK;
            R2TotalK = REF(TotalK, 2);
            R2TotalK.Name = "R2TotalK";
            FormulaData R1TotalK;
            R1TotalK = REF(TotalK, 1);
            R1TotalK.Name = "R1TotalK";
            FormulaData R2TotalL;
            R2TotalL = REF(TotalL, 2);
            R2TotalL.Name = "R2TotalL";
            FormulaData R1TotalL;
            R1TotalL = REF(TotalL, 1);
            R1TotalL.Name = "R1TotalL";
            // Event code for letter A, taken from a chain of nested IFs in which the first test
            // that passes decides the result. Codes 1 to 3 test BA against -50, 0 and 50 with
            // CROSSABOVE. Code 4 tests it against SignalA, and codes 5 and 6 against LZA and UZA.
            // Codes -1 to -6 are the same tests with CROSSBELOW. Codes 7, 8, -7 and -8 test the
            // negative-rising, non-negative-rising, non-negative-falling and negative-falling
            // state flags against 0.5. 0 means none of the sixteen tests passed.
            FormulaData MSA;
            // Order settles ties. If BA moves from -60 to 10 and both the -50 and the 0 tests
            // pass, the result is 1 because that test comes first. Every level and band test also
            // comes before the state tests. BullRiseA (2 or 0) and BullFallA (1 or 0) can be
            // tested against 0.5 directly. The two negative states are rebuilt as 1-or-0
            // expressions because BearRiseA and BearFallA hold only 0 or negative values.
            MSA = IF(CROSSABOVE(BA, -50), 1, IF(CROSSABOVE(BA, 0), 2, IF(CROSSABOVE(BA, 50), 3, IF(CROSSABOVE(BA, SignalA), 4, IF(CROSSABOVE(BA, LZA), 5, IF(CROSSABOVE(BA, UZA), 6, IF(CROSSBELOW(BA, -50), -1, IF(CROSSBELOW(BA, 0), -2, IF(CROSSBELOW(BA, 50), -3, IF(CROSSBELOW(BA, SignalA), -4, IF(CROSSBELOW(BA, LZA), -5, IF(CROSSBELOW(BA, UZA), -6, IF(CROSSABOVE(IF((Con2A & Con3A), 1, 0), 0.5), 7, IF(CROSSABOVE(BullRiseA, 0.5), 8, IF(CROSSABOVE(BullFallA, 0.5), -7, IF(CROSSABOVE(IF((Con2A & Con4A), 1, 0), 0.5), -8, 0))))))))))))))));
            MSA.Name = "MSA";
            FormulaData MSB;
            // The same sixteen tests and codes for letter B, using SignalB, LZB and UZB. Each MS
            // line must refer only to series of its own letter, because a mixed-up letter would
            // still compile.
            MSB = IF(CROSSABOVE(BB, -50), 1, IF(CROSSABOVE(BB, 0), 2, IF(CROSSABOVE(BB, 50), 3, IF(CROSSABOVE(BB, SignalB), 4, IF(CROSSABOVE(BB, LZB), 5, IF(CROSSABOVE(BB, UZB), 6, IF(CROSSBELOW(BB, -50), -1, IF(CROSSBELOW(BB, 0), -2, IF(CROSSBELOW(BB, 50), -3, IF(CROSSBELOW(BB, SignalB), -4, IF(CROSSBELOW(BB, LZB), -5, IF(CROSSBELOW(BB, UZB), -6, IF(CROSSABOVE(IF((Con2B & Con3B), 1, 0), 0.5), 7, IF(CROSSABOVE(BullRiseB, 0.5), 8, IF(CROSSABOVE(BullFallB, 0.5), -7, IF(CROSSABOVE(IF((Con2B & Con4B), 1, 0), 0.5), -8, 0))))))))))))))));
            MSB.Name = "MSB";
            FormulaData MSC;
            MSC = IF(CROSSABOVE(BC, -50), 1, IF(CROSSABOVE(BC, 0), 2, IF(CROSSABOVE(BC, 50), 3, IF(CROSSABOVE(BC, SignalC), 4, IF(CROSSABOVE(BC, LZC), 5, IF(CROSSABOVE(BC, UZC), 6, IF(CROSSBELOW(BC, -50), -1, IF(CROSSBELOW(BC, 0), -2, IF(CROSSBELOW(BC, 50), -3, IF(CROSSBELOW(BC, SignalC), -4, IF(CROSSBELOW(BC, LZC), -5, IF(CROSSBELOW(BC, UZC), -6, IF(CROSSABOVE(IF((Con2C & Con3C), 1, 0), 0.5), 7, IF(CROSSABOVE(BullRiseC, 0.5), 8, IF(CROSSABOVE(BullFallC, 0.5), -7, IF(CROSSABOVE(IF((Con2C & Con4C), 1, 0), 0.5), -8, 0))))))))))))))));
            MSC.Name = "MSC";
            FormulaData MSD;
            MSD = IF(CROSSABOVE(BD, -50), 1, IF(CROSSABOVE(BD, 0), 2, IF(CROSSABOVE(BD, 50), 3, IF(CROSSABOVE(BD, SignalD), 4, IF(CROSSABOVE(BD, LZD), 5, IF(CROSSABOVE(BD, UZD), 6, IF(CROSSBELOW(BD, -50), -1, IF(CROSSBELOW(BD, 0), -2, IF(CROSSBELOW(BD, 50), -3, IF(CROSSBELOW(BD, SignalD), -4, IF(CROSSBELOW(BD, LZD), -5, IF(CROSSBELOW(BD, UZD), -6, IF(CROSSABOVE(IF((Con2D & Con3D), 1, 0), 0.5), 7, IF(CROSSABOVE(BullRiseD, 0.5), 8, IF(CROSSABOVE(BullFallD, 0.5), -7, IF(CROSSABOVE(IF((Con2D & Con4D), 1, 0), 0.5), -8, 0))))))))))))))));
            MSD.Name = "MSD";
            FormulaData MSE;
            MSE = IF(CROSSABOVE(BE, -50), 1, IF(CROSSABOVE(BE, 0), 2, IF(CROSSABOVE(BE, 50), 3, IF(CROSSABOVE(BE, SignalE), 4, IF(CROSSABOVE(BE, LZE), 5, IF(CROSSABOVE(BE, UZE), 6, IF(CROSSBELOW(BE, -50), -1, IF(CROSSBELOW(BE, 0), -2, IF(CROSSBELOW(BE, 50), -3, IF(CROSSBELOW(BE, SignalE), -4, IF(CROSSBELOW(BE, LZE), -5, IF(CROSSBELOW(BE, UZE), -6, IF(CROSSABOVE(IF((Con2E & Con3E), 1, 0), 0.5), 7, IF(CROSSABOVE(BullRiseE, 0.5), 8, IF(CROSSABOVE(BullFallE, 0.5), -7, IF(CROSSABOVE(IF((Con2E & Con4E), 1, 0), 0.5), -8, 0))))))))))))))));
            MSE.Name = "MSE";
            FormulaData MSF;
            MSF = IF(CROSSABOVE(BF, -50), 1, IF(CROSSABOVE(BF, 0), 2, IF(CROSSABOVE(BF, 50), 3, IF(CROSSABOVE(BF, SignalF), 4, IF(CROSSABOVE(BF, LZF), 5, IF(CROSSABOVE(BF, UZF), 6, IF(CROSSBELOW(BF, -50), -1, IF(CROSSBELOW(BF, 0), -2, IF(CROSSBELOW(BF, 50), -3, IF(CROSSBELOW(BF, SignalF), -4, IF(CROSSBELOW(BF, LZF), -5, IF(CROSSBELOW(BF, UZF), -6, IF(CROSSABOVE(IF((Con2F & Con3F), 1, 0), 0.5), 7, IF(CROSSABOVE(BullRiseF, 0.5), 8, IF(CROSSABOVE(BullFallF, 0.5), -7, IF(CROSSABOVE(IF((Con2F & Con4F), 1, 0), 0.5), -8, 0))))))))))))))));
            MSF.Name = "MSF";
            FormulaData MSG;
            MSG = IF(CROSSABOVE(BG, -50), 1, IF(CROSSABOVE(BG, 0), 2, IF(CROSSABOVE(BG, 50), 3, IF(CROSSABOVE(BG, SignalG), 4, IF(CROSSABOVE(BG, LZG), 5, IF(CROSSABOVE(BG, UZG), 6, IF(CROSSBELOW(BG, -50), -1, IF(CROSSBELOW(BG, 0), -2, IF(CROSSBELOW(BG, 50), -3, IF(CROSSBELOW(BG, SignalG), -4, IF(CROSSBELOW(BG, LZG), -5, IF(CROSSBELOW(BG, UZG), -6, IF(CROSSABOVE(IF((Con2G & Con3G), 1, 0), 0.5), 7, IF(CROSSABOVE(BullRiseG, 0.5), 8, IF(CROSSABOVE(BullFallG, 0.5), -7, IF(CROSSABOVE(IF((Con2G & Con4G), 1, 0), 0.5), -8, 0))))))))))))))));
            MSG.Name = "MSG";
            FormulaData MSH;
            MSH = IF(CROSSABOVE(BH, -50), 1, IF(CROSSABOVE(BH, 0), 2, IF(CROSSABOVE(BH, 50), 3, IF(CROSSABOVE(BH, SignalH), 4, IF(CROSSABOVE(BH, LZH), 5, IF(CROSSABOVE(BH, UZH), 6, IF(CROSSBELOW(BH, -50), -1, IF(CROSSBELOW(BH, 0), -2, IF(CROSSBELOW(BH, 50), -3, IF(CROSSBELOW(BH, SignalH), -4, IF(CROSSBELOW(BH, LZH), -5, IF(CROSSBELOW(BH, UZH), -6, IF(CROSSABOVE(IF((Con2H & Con3H), 1, 0), 0.5), 7, IF(CROSSABOVE(BullRiseH, 0.5), 8, IF(CROSSABOVE(BullFallH, 0.5), -7, IF(CROSSABOVE(IF((Con2H & Con4H), 1, 0), 0.5), -8, 0))))))))))))))));
            MSH.Name = "MSH";
            FormulaData MSI;
            MSI = IF(CROSSABOVE(BI, -50), 1, IF(CROSSABOVE(BI, 0), 2, IF(CROSSABOVE(BI, 50), 3, IF(CROSSABOVE(BI, SignalI), 4, IF(CROSSABOVE(BI, LZI), 5, IF(CROSSABOVE(BI, UZI), 6, IF(CROSSBELOW(BI, -50), -1, IF(CROSSBELOW(BI, 0), -2, IF(CROSSBELOW(BI, 50), -3, IF(CROSSBELOW(BI, SignalI), -4, IF(CROSSBELOW(BI, LZI), -5, IF(CROSSBELOW(BI, UZI), -6, IF(CROSSABOVE(IF((Con2I & Con3I), 1, 0), 0.5), 7, IF(CROSSABOVE(BullRiseI, 0.5), 8, IF(CROSSABOVE(BullFallI, 0.5), -7, IF(CROSSABOVE(IF((Con2I & Con4I), 1, 0), 0.5), -8, 0))))))))))))))));
            MSI.Name = "MSI";
            FormulaData MSJ;
            MSJ = IF(CROSSABOVE(BJ, -50), 1, IF(CROSSABOVE(BJ, 0), 2, IF(CROSSABOVE(BJ, 50), 3, IF(CROSSABOVE(BJ, SignalJ), 4, IF(CROSSABOVE(BJ, LZJ), 5, IF(CROSSABOVE(BJ, UZJ), 6, IF(CROSSBELOW(BJ, -50), -1, IF(CROSSBELOW(BJ, 0), -2, IF(CROSSBELOW(BJ, 50), -3, IF(CROSSBELOW(BJ, SignalJ), -4, IF(CROSSBELOW(BJ, LZJ), -5, IF(CROSSBELOW(BJ, UZJ), -6, IF(CROSSABOVE(IF((Con2J & Con3J), 1, 0), 0.5), 7, IF(CROSSABOVE(BullRiseJ, 0.5), 8, IF(CROSSABOVE(BullFallJ, 0.5), -7, IF(CROSSABOVE(IF((Con2J & Con4J), 1, 0), 0.5), -8, 0))))))))))))))));
            MSJ.Name = "MSJ";
            FormulaData MSK;
            MSK = IF(CROSSABOVE(BK, -50), 1, IF(CROSSABOVE(BK, 0), 2, IF(CROSSABOVE(BK, 50), 3, IF(CROSSABOVE(BK, SignalK), 4, IF(CROSSABOVE(BK, LZK), 5, IF(CROSSABOVE(BK, UZK), 6, IF(CROSSBELOW(BK, -50), -1, IF(CROSSBELOW(BK, 0), -2, IF(CROSSBELOW(BK, 50), -3, IF(CROSSBELOW(BK, SignalK), -4, IF(CROSSBELOW(BK, LZK), -5, IF(CROSSBELOW(BK, UZK), -6, IF(CROSSABOVE(IF((Con2K & Con3K), 1, 0), 0.5), 7, IF(CROSSABOVE(BullRiseK, 0.5), 8, IF(CROSSABOVE(BullFallK, 0.5), -7, IF(CROSSABOVE(IF((Con2K & Con4K), 1, 0), 0.5), -8, 0))))))))))))))));
            MSK.Name = "MSK";
            FormulaData MSL;
            // Last code series, for window 60. No MS line reads another, so each letter's codes
            // can be changed on their own.
            MSL = IF(CROSSABOVE(BL, -50), 1, IF(CROSSABOVE(BL, 0), 2, IF(CROSSABOVE(BL, 50), 3, IF(CROSSABOVE(BL, SignalL), 4, IF(CROSSABOVE(BL, LZL), 5, IF(CROSSABOVE(BL, UZL), 6, IF(CROSSBELOW(BL, -50), -1, IF(CROSSBELOW(BL, 0), -2, IF(CROSSBELOW(BL, 50), -3, IF(CROSSBELOW(BL, SignalL), -4, IF(CROSSBELOW(BL, LZL), -5, IF(CROSSBELOW(BL, UZL), -6, IF(CROSSABOVE(IF((Con2L & Con3L), 1, 0), 0.5), 7, IF(CROSSABOVE(BullRiseL, 0.5), 8, IF(CROSSABOVE(BullFallL, 0.5), -7, IF(CROSSABOVE(IF((Con2L & Con4L), 1, 0), 0.5), -8, 0))))))))))))))));
            MSL.Name = "MSL";
            // Only final series go into the package. inc1, dec1, the window sums, the Con tests
            // and the 1-or-0 expressions inside the MS lines stay internal. The array groups
            // outputs by kind: oscillators, signal lines, states, fixed levels, bands, totals,
            // lagged totals and event codes, with letters A to L in order inside each group. The
            // second argument is an empty string.
            return new FormulaPackage(new FormulaData[]{BA,BB,BC,BD,BE,BF,BG,BH,BI,BJ,BK,BL,SignalA,SignalB,SignalC,SignalD,SignalE,SignalF,SignalG,SignalH,SignalI,SignalJ,SignalK,SignalL,BullRiseA,BullFallA,BearFallA,BearRiseA,BullRiseB,BullFallB,BearFallB,BearRiseB,BullRiseC,BullFallC,BearFallC,BearRiseC,BullRiseD,BullFallD,BearFallD,BearRiseD,BullRiseE,BullFallE,BearFallE,BearRiseE,BullRiseF,BullFallF,BearFallF,BearRiseF,BullRiseG,BullFallG,BearFallG,BearRiseG,BullRiseH,BullFallH,BearFallH,BearRiseH,BullRiseI,BullFallI,BearFallI,BearRiseI,BullRiseJ,BullFallJ,BearFallJ,BearRiseJ,BullRiseK,BullFallK,BearFallK,BearRiseK,BullRiseL,BullFallL,BearFallL,BearRiseL,Fifty,ZeroLine,NFifty,UZA,LZA,UZB,LZB,UZC,LZC,UZD,LZD,UZE,LZE,UZF,LZF,UZG,LZG,UZH,LZH,UZI,LZI,UZJ,LZJ,UZK,LZK,UZL,LZL,TotalA,TotalB,TotalC,TotalD,TotalE,TotalF,TotalG,TotalH,TotalI,TotalJ,TotalK,TotalL,R2TotalA,R1TotalA,R2TotalB,R1TotalB,R2TotalC,R1TotalC,R2TotalD,R1TotalD,R2TotalE,R1TotalE,R2TotalF,R1TotalF,R2TotalG,R1TotalG,R2TotalH,R1TotalH,R2TotalI,R1TotalI,R2TotalJ,R1TotalJ,R2TotalK,R1TotalK,R2TotalL,R1TotalL,MSA,MSB,MSC,MSD,MSE,MSF,MSG,MSH,MSI,MSJ,MSK,MSL},"");
        }
        /// <summary>
        /// Fixed name string returned by the override; it does not depend on the data.
        /// </summary>
        public override String LongName { get { return "Template"; } }
        /// <summary>
        /// The description override returns an empty string.
        /// </summary>
        public override String Description { get { return ""; } }
    }
}
