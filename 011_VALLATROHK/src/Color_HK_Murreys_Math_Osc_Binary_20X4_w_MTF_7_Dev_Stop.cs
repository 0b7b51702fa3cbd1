/*
 * Builds a price-overlay indicator from bar data. For twenty lookbacks from 4 to 80 bars, it
 * places the close inside the window's high-low range, turns that position into a whole-number
 * zone from -4 to 4, and averages the twenty zones into TOTALOS. The sign of TOTALOS picks how
 * seven bands are built from the two-bar range series: above zero each band is an HHV of H shifted
 * down, otherwise an LLV of L shifted up. Six fills shade the gaps between neighbouring bands, and
 * four bar series color each bar by the sign of TOTALOS and by the close's move against the
 * previous close. All work happens in Run as a chain of FormulaData series, each built from
 * earlier ones, so a series must be declared before any line that reads it; only the eighteen
 * series handed to FormulaPackage are returned.
 */
using System;
using System.Linq;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Murrey's Math oscillators over 20 lookbacks (4, 8, ... 80 bars), each placed in a zone from -4 to 4.
    /// Add up all the oscillators, divide by 20, and you get T.Osc.
    /// If T.Osc > 0 the bands are the highest high of (High - AVTR +/- n x SD), else the lowest low of (Low + AVTR +/- n x SD), over 20 bars.
    /// AVTR and SD are the 20 period average and standard deviation of the 2 bar range.
    /// </summary>
    [UserCategory("HK")]
    public class Color_HK_Murreys_Math_Osc_Binary_20X4_w_MTF_7_Dev_Stop : FormulaBase
    {
        /// <summary>
        /// Nothing is set up here. Run keeps every series in locals and assigns only DataProvider
        /// on the base, so no state carries from one call to the next through fields of this class.
        /// </summary>
        public Color_HK_Murreys_Math_Osc_Binary_20X4_w_MTF_7_Dev_Stop()
        {
        }

        /// <summary>
        /// Builds every series in one pass from the provider it is given, in four stages: 20
        /// oscillators, 20 zone values, their average TOTALOS, then bands, fills and bar series
        /// that depend on TOTALOS. The returned package's order fixes the order of the outputs.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before anything else, so that the price series read below (HIGH, LOW,
            // CLOSE, H, L, STOCK) come from this provider.
            DataProvider = DP;

            // One eighth is used two ways: times 4 it puts the midline halfway up each range, and
            // times 2, 4, 6 and 8 it gives the zone thresholds 0.25, 0.5, 0.75 and 1.0 that the
            // oscillators are tested against.
            FormulaData MURREY =
                .125;
            MURREY.Name = "mult";

            // First of twenty identical blocks; the letter suffix A to T maps to lookbacks 4, 8,
            // ... 80, rising by 4 each block. Each block takes the highest high and lowest low
            // over its window.
            FormulaData HIA = HHV(HIGH
                , 4);
            HIA.Name = "hia";
            FormulaData LOA = LLV(LOW
                , 4);
            LOA.Name = "loa";
            // Width of the 4-bar window. It is zero when every bar in the window has the same high
            // and low, and it later divides the close's distance from the midline.
            FormulaData RANGEA = HIA - LOA;
            RANGEA.Name = "rangea";
            // An eighth of the window width, the step between the Murrey levels of this window.
            FormulaData MULTIPLIERA = RANGEA * MURREY;
            MULTIPLIERA.Name = "multipliera";
            // Low plus four eighths, which is the midpoint of the window. For LOA 100 and HIA 108,
            // RANGEA is 8, MULTIPLIERA is 1 and MIDLINEA is 104.
            FormulaData MIDLINEA = LOA + MULTIPLIERA * 4;
            MIDLINEA.Name = "midlinea";

            // Same steps as the 4-bar block, over 8 bars; each later block only changes the
            // lookback and letter, so editing one block's formula without the others would make
            // the twenty oscillators inconsistent.
            FormulaData HIB = HHV(HIGH
                , 8);
            HIB.Name = "hib";
            FormulaData LOB = LLV(LOW
                , 8);
            LOB.Name = "lob";
            FormulaData RANGEB = HIB - LOB;
            RANGEB.Name = "rangeb";
            FormulaData MULTIPLIERB = RANGEB * MURREY;
            MULTIPLIERB.Name = "multiplierb";
            FormulaData MIDLINEB = LOB + MULTIPLIERB * 4;
            MIDLINEB.Name = "midlineb";

            // Lookback 12, the third window.
            FormulaData HIC = HHV(HIGH
                , 12);
            HIC.Name = "hic";
            FormulaData LOC = LLV(LOW
                , 12);
            LOC.Name = "loc";
            FormulaData RANGEC = HIC - LOC;
            RANGEC.Name = "rangec";
            FormulaData MULTIPLIERC = RANGEC * MURREY;
            MULTIPLIERC.Name = "multiplierc";
            FormulaData MIDLINEC = LOC + MULTIPLIERC * 4;
            MIDLINEC.Name = "midlinec";

            FormulaData HID = HHV(HIGH
                , 16);
            HID.Name = "hid";
            FormulaData LOD = LLV(LOW
                , 16);
            LOD.Name = "lod";
            FormulaData RANGED = HID - LOD;
            RANGED.Name = "ranged";
            FormulaData MULTIPLIERD = RANGED * MURREY;
            MULTIPLIERD.Name = "multiplierd";
            FormulaData MIDLINED = LOD + MULTIPLIERD * 4;
            MIDLINED.Name = "midlined";

            // Lookback 20, the fifth of the twenty windows.
            FormulaData HIE = HHV(HIGH
                , 20);
            HIE.Name = "hie";
            FormulaData LOE = LLV(LOW
                , 20);
            LOE.Name = "loe";
            FormulaData RANGEE = HIE - LOE;
            RANGEE.Name = "rangee";
            FormulaData MULTIPLIERE = RANGEE * MURREY;
            MULTIPLIERE.Name = "multipliere";
            FormulaData MIDLINEE = LOE + MULTIPLIERE * 4;
            MIDLINEE.Name = "midlinee";

            FormulaData HIF = HHV(HIGH
                , 24);
            HIF.Name = "hif";
            FormulaData LOF = LLV(LOW
                , 24);
            LOF.Name = "lof";
            FormulaData RANGEF = HIF - LOF;
            RANGEF.Name = "rangef";
            FormulaData MULTIPLIERF = RANGEF * MURREY;
            MULTIPLIERF.Name = "multiplierf";
            FormulaData MIDLINEF = LOF + MULTIPLIERF * 4;
            MIDLINEF.Name = "midlinef";

            FormulaData HIG = HHV(HIGH
                , 28);
            HIG.Name = "hig";
            FormulaData LOG = LLV(LOW
                , 28);
            LOG.Name = "log";
            FormulaData RANGEG = HIG - LOG;
            RANGEG.Name = "rangeg";
            FormulaData MULTIPLIERG = RANGEG * MURREY;
            MULTIPLIERG.Name = "multiplierg";
            FormulaData MIDLINEG = LOG + MULTIPLIERG * 4;
            MIDLINEG.Name = "midlineg";

            FormulaData HIH = HHV(HIGH
                , 32);
            HIH.Name = "hih";
            FormulaData LOH = LLV(LOW
                , 32);
            LOH.Name = "loh";
            FormulaData RANGEH = HIH - LOH;
            RANGEH.Name = "rangeh";
            FormulaData MULTIPLIERH = RANGEH * MURREY;
            MULTIPLIERH.Name = "multiplierh";
            FormulaData MIDLINEH = LOH + MULTIPLIERH * 4;
            MIDLINEH.Name = "midlineh";
            // Lookback 36, the ninth window; the same five steps as every other block.
            FormulaData HII = HHV(HIGH
                , 36);
            HII.Name = "hii";
            FormulaData LOI = LLV(LOW
                , 36);
            LOI.Name = "loi";
            FormulaData RANGEI = HII - LOI;
            RANGEI.Name = "rangei";
            FormulaData MULTIPLIERI = RANGEI * MURREY;
            MULTIPLIERI.Name = "multiplieri";
            FormulaData MIDLINEI = LOI + MULTIPLIERI * 4;
            MIDLINEI.Name = "midlinei";

            FormulaData HIJ = HHV(HIGH
                , 40);
            HIJ.Name = "hij";
            FormulaData LOJ = LLV(LOW
                , 40);
            LOJ.Name = "loj";
            FormulaData RANGEJ = HIJ - LOJ;
            RANGEJ.Name = "rangej";
            FormulaData MULTIPLIERJ = RANGEJ * MURREY;
            MULTIPLIERJ.Name = "multiplierj";
            FormulaData MIDLINEJ = LOJ + MULTIPLIERJ * 4;
            MIDLINEJ.Name = "midlinej";

            FormulaData HIK = HHV(HIGH
                , 44);
            HIK.Name = "hik";
            FormulaData LOK = LLV(LOW
                , 44);
            LOK.Name = "lok";
            FormulaData RANGEK = HIK - LOK;
            RANGEK.Name = "rangek";
            FormulaData MULTIPLIERK = RANGEK * MURREY;
            MULTIPLIERK.Name = "multiplierk";
            FormulaData MIDLINEK = LOK + MULTIPLIERK * 4;
            MIDLINEK.Name = "midlinek";

            FormulaData HIL = HHV(HIGH
                , 48);
            HIL.Name = "hil";
            FormulaData LOL = LLV(LOW
                , 48);
            LOL.Name = "lol";
            FormulaData RANGEL = HIL - LOL;
            RANGEL.Name = "rangel";
            FormulaData MULTIPLIERL = RANGEL * MURREY;
            MULTIPLIERL.Name = "multiplierl";
            FormulaData MIDLINEL = LOL + MULTIPLIERL * 4;
            MIDLINEL.Name = "midlinel";

            FormulaData HIM = HHV(HIGH
                , 52);
            HIM.Name = "him";
            FormulaData LOM = LLV(LOW
                , 52);
            LOM.Name = "lom";
            FormulaData RANGEM = HIM - LOM;
            RANGEM.Name = "rangem";
            FormulaData MULTIPLIERM = RANGEM * MURREY;
            MULTIPLIERM.Name = "multiplierm";
            FormulaData MIDLINEM = LOM + MULTIPLIERM * 4;
            MIDLINEM.Name = "midlinem";

            FormulaData HIN = HHV(HIGH
                , 56);
            HIN.Name = "hin";
            FormulaData LON = LLV(LOW
                , 56);
            LON.Name = "lon";
            FormulaData RANGEN = HIN - LON;
            RANGEN.Name = "rangen";
            FormulaData MULTIPLIERN = RANGEN * MURREY;
            MULTIPLIERN.Name = "multipliern";
            FormulaData MIDLINEN = LON + MULTIPLIERN * 4;
            MIDLINEN.Name = "midlinen";

            // Lookback 60, the fifteenth window.
            FormulaData HIO = HHV(HIGH
                , 60);
            HIO.Name = "hio";
            FormulaData LOO = LLV(LOW
                , 60);
            LOO.Name = "loo";
            FormulaData RANGEO = HIO - LOO;
            RANGEO.Name = "rangeo";
            FormulaData MULTIPLIERO = RANGEO * MURREY;
            MULTIPLIERO.Name = "multipliero";
            FormulaData MIDLINEO = LOO + MULTIPLIERO * 4;
            MIDLINEO.Name = "midlineo";

            FormulaData HIP = HHV(HIGH
                , 64);
            HIP.Name = "hip";
            FormulaData LOP = LLV(LOW
                , 64);
            LOP.Name = "lop";
            FormulaData RANGEP = HIP - LOP;
            RANGEP.Name = "rangep";
            FormulaData MULTIPLIERP = RANGEP * MURREY;
            MULTIPLIERP.Name = "multiplierp";
            FormulaData MIDLINEP = LOP + MULTIPLIERP * 4;
            MIDLINEP.Name = "midlinep";

            FormulaData HIQ = HHV(HIGH
                , 68);
            HIQ.Name = "hiq";
            FormulaData LOQ = LLV(LOW
                , 68);
            LOQ.Name = "loq";
            FormulaData RANGEQ = HIQ - LOQ;
            RANGEQ.Name = "rangeq";
            FormulaData MULTIPLIERQ = RANGEQ * MURREY;
            MULTIPLIERQ.Name = "multiplierq";
            FormulaData MIDLINEQ = LOQ + MULTIPLIERQ * 4;
            MIDLINEQ.Name = "midlineq";

            FormulaData HIR = HHV(HIGH
                , 72);
            HIR.Name = "hir";
            FormulaData LOR = LLV(LOW
                , 72);
            LOR.Name = "lor";
            FormulaData RANGER = HIR - LOR;
            RANGER.Name = "ranger";
            FormulaData MULTIPLIERR = RANGER * MURREY;
            MULTIPLIERR.Name = "multiplierr";
            FormulaData MIDLINER = LOR + MULTIPLIERR * 4;
            MIDLINER.Name = "midliner";

            FormulaData HIS = HHV(HIGH
                , 76);
            HIS.Name = "his";
            FormulaData LOS = LLV(LOW
                , 76);
            LOS.Name = "los";
            FormulaData RANGES = HIS - LOS;
            RANGES.Name = "ranges";
            FormulaData MULTIPLIERS = RANGES * MURREY;
            MULTIPLIERS.Name = "multipliers";
            FormulaData MIDLINES = LOS + MULTIPLIERS * 4;
            MIDLINES.Name = "midlines";

            // Lookback 80, the last and longest window.
            FormulaData HIT = HHV(HIGH
                , 80);
            HIT.Name = "hit";
            FormulaData LOT = LLV(LOW
                , 80);
            LOT.Name = "lot";
            FormulaData RANGET = HIT - LOT;
            RANGET.Name = "ranget";
            FormulaData MULTIPLIERT = RANGET * MURREY;
            MULTIPLIERT.Name = "multipliert";
            FormulaData MIDLINET = LOT + MULTIPLIERT * 4;
            MIDLINET.Name = "midlinet";

            // The close's distance from the midline, in units of half the range. With MIDLINEA
            // 104, RANGEA 8 and a close of 106, the result is 2 / 4 = 0.5. A close at LOA gives -1
            // and at HIA gives +1. When the window includes the current bar, the close lies
            // between them, so the value stays within -1 to 1.
            FormulaData OSCILLATORA = (CLOSE - MIDLINEA) / (RANGEA / 2);
            OSCILLATORA.Name = "oscillatora";
            // Same formula for each later window, paired letter by letter with its own midline and
            // range.
            FormulaData OSCILLATORB = (CLOSE - MIDLINEB) / (RANGEB / 2);
            OSCILLATORB.Name = "oscillatorb";
            FormulaData OSCILLATORC = (CLOSE - MIDLINEC) / (RANGEC / 2);
            OSCILLATORC.Name = "oscillatorc";
            FormulaData OSCILLATORD = (CLOSE - MIDLINED) / (RANGED / 2);
            OSCILLATORD.Name = "oscillatord";
            FormulaData OSCILLATORE = (CLOSE - MIDLINEE) / (RANGEE / 2);
            OSCILLATORE.Name = "oscillatore";
            FormulaData OSCILLATORF = (CLOSE - MIDLINEF) / (RANGEF / 2);
            OSCILLATORF.Name = "oscillatorf";
            FormulaData OSCILLATORG = (CLOSE - MIDLINEG) / (RANGEG / 2);
            OSCILLATORG.Name = "oscillatorg";
            FormulaData OSCILLATORH = (CLOSE - MIDLINEH) / (RANGEH / 2);
            OSCILLATORH.Name = "oscillatorh";
            FormulaData OSCILLATORI = (CLOSE - MIDLINEI) / (RANGEI / 2);
            OSCILLATORI.Name = "oscillatori";
            FormulaData OSCILLATORJ = (CLOSE - MIDLINEJ) / (RANGEJ / 2);
            OSCILLATORJ.Name = "oscillatorj";
            FormulaData OSCILLATORK = (CLOSE - MIDLINEK) / (RANGEK / 2);
            OSCILLATORK.Name = "oscillatork";
            FormulaData OSCILLATORL = (CLOSE - MIDLINEL) / (RANGEL / 2);
            OSCILLATORL.Name = "oscillatorl";
            FormulaData OSCILLATORM = (CLOSE - MIDLINEM) / (RANGEM / 2);
            OSCILLATORM.Name = "oscillatorm";
            FormulaData OSCILLATORN = (CLOSE - MIDLINEN) / (RANGEN / 2);
            OSCILLATORN.Name = "oscillatorn";
            FormulaData OSCILLATORO = (CLOSE - MIDLINEO) / (RANGEO / 2);
            OSCILLATORO.Name = "oscillatoro";
            FormulaData OSCILLATORP = (CLOSE - MIDLINEP) / (RANGEP / 2);
            OSCILLATORP.Name = "oscillatorp";
            FormulaData OSCILLATORQ = (CLOSE - MIDLINEQ) / (RANGEQ / 2);
            OSCILLATORQ.Name = "oscillatorq";
            FormulaData OSCILLATORR = (CLOSE - MIDLINER) / (RANGER / 2);
            OSCILLATORR.Name = "oscillatorr";
            FormulaData OSCILLATORS = (CLOSE - MIDLINES) / (RANGES / 2);
            OSCILLATORS.Name = "oscillators";
            // Oscillator of the 80-bar window, the last of the twenty fed to the zone tests below.
            FormulaData OSCILLATORT = (CLOSE - MIDLINET) / (RANGET / 2);
            OSCILLATORT.Name = "oscillatort";

            // The four positive tests share the lower bound 0 and differ only in the upper bound
            // (0.25, 0.5, 0.75, 1.0). They overlap: a value of 0.1 passes all four. The nested IF
            // that reads them checks A first, so each test only matters when the tighter ones
            // before it failed.
            FormulaData A1 = OSCILLATORA > 0 & OSCILLATORA < MURREY*2;
            A1.Name = "aa";

            // Upper bound 0.5.
            FormulaData B1 = OSCILLATORA > 0 & OSCILLATORA < MURREY*4;
            B1.Name = "ba";

            // Upper bound 0.75.
            FormulaData C1 = OSCILLATORA > 0 & OSCILLATORA < MURREY*6;
            C1.Name = "ca";

            // Upper bound 1.0, strict, so an oscillator of exactly 1 fails this test too.
            FormulaData D1 = OSCILLATORA > 0 & OSCILLATORA < MURREY * 8;
            D1.Name = "da";
            // The same four tests for the 8-bar oscillator; the number after the letter matches
            // the block order, 1 for 4 bars up to 20 for 80 bars.
            FormulaData A2 = OSCILLATORB > 0 & OSCILLATORB < MURREY * 2;
            A2.Name = "ab";

            FormulaData B2 = OSCILLATORB > 0 & OSCILLATORB < MURREY * 4;
            B2.Name = "bb";

            FormulaData C2 = OSCILLATORB > 0 & OSCILLATORB < MURREY * 6;
            C2.Name = "cb";

            FormulaData D2 = OSCILLATORB > 0 & OSCILLATORB < MURREY * 8;
            D2.Name = "db";

            FormulaData A3 = OSCILLATORC > 0 & OSCILLATORC < MURREY * 2;
            A3.Name = "ac";

            FormulaData B3 = OSCILLATORC > 0 & OSCILLATORC < MURREY * 4;
            B3.Name = "bc";

            FormulaData C3 = OSCILLATORC > 0 & OSCILLATORC < MURREY * 6;
            C3.Name = "cc";

            FormulaData D3 = OSCILLATORC > 0 & OSCILLATORC < MURREY * 8;
            D3.Name = "dc";

            FormulaData A4 = OSCILLATORD > 0 & OSCILLATORD < MURREY * 2;
            A4.Name = "ad";

            FormulaData B4 = OSCILLATORD > 0 & OSCILLATORD < MURREY * 4;
            B4.Name = "bd";

            FormulaData C4 = OSCILLATORD > 0 & OSCILLATORD < MURREY * 6;
            C4.Name = "cd";

            FormulaData D4 = OSCILLATORD > 0 & OSCILLATORD < MURREY * 8;
            D4.Name = "dd";

            FormulaData A5 = OSCILLATORE > 0 & OSCILLATORE < MURREY * 2;
            A5.Name = "ae";

            FormulaData B5 = OSCILLATORE > 0 & OSCILLATORE < MURREY * 4;
            B5.Name = "be";

            FormulaData C5 = OSCILLATORE > 0 & OSCILLATORE < MURREY * 6;
            C5.Name = "ce";

            FormulaData D5 = OSCILLATORE > 0 & OSCILLATORE < MURREY * 8;
            D5.Name = "de";

            FormulaData A6 = OSCILLATORF > 0 & OSCILLATORF < MURREY * 2;
            A6.Name = "af";

            FormulaData B6 = OSCILLATORF > 0 & OSCILLATORF < MURREY * 4;
            B6.Name = "bf";

            FormulaData C6 = OSCILLATORF > 0 & OSCILLATORF < MURREY * 6;
            C6.Name = "cf";

            FormulaData D6 = OSCILLATORF > 0 & OSCILLATORF < MURREY * 8;
            D6.Name = "df";

            FormulaData A7 = OSCILLATORG > 0 & OSCILLATORG < MURREY * 2;
            A7.Name = "ag";

            FormulaData B7 = OSCILLATORG > 0 & OSCILLATORG < MURREY * 4;
            B7.Name = "bg";

            FormulaData C7 = OSCILLATORG > 0 & OSCILLATORG < MURREY * 6;
            C7.Name = "cg";

            FormulaData D7 = OSCILLATORG > 0 & OSCILLATORG < MURREY * 8;
            D7.Name = "dg";

            FormulaData A8 = OSCILLATORH > 0 & OSCILLATORH < MURREY * 2;
            A8.Name = "ah";

            FormulaData B8 = OSCILLATORH > 0 & OSCILLATORH < MURREY * 4;
            B8.Name = "bh";

            FormulaData C8 = OSCILLATORH > 0 & OSCILLATORH < MURREY * 6;
            C8.Name = "ch";

            FormulaData D8 = OSCILLATORH > 0 & OSCILLATORH < MURREY * 8;
            D8.Name = "dh";

            FormulaData A9 = OSCILLATORI > 0 & OSCILLATORI < MURREY * 2;
            A9.Name = "ai";

            FormulaData B9 = OSCILLATORI > 0 & OSCILLATORI < MURREY * 4;
            B9.Name = "bi";

            FormulaData C9 = OSCILLATORI > 0 & OSCILLATORI < MURREY * 6;
            C9.Name = "ci";

            FormulaData D9 = OSCILLATORI > 0 & OSCILLATORI < MURREY * 8;
            D9.Name = "di";

            FormulaData A10 = OSCILLATORJ > 0 & OSCILLATORJ < MURREY * 2;
            A10.Name = "aj";

            FormulaData B10 = OSCILLATORJ > 0 & OSCILLATORJ < MURREY * 4;
            B10.Name = "bj";

            FormulaData C10 = OSCILLATORJ > 0 & OSCILLATORJ < MURREY * 6;
            C10.Name = "cj";

            FormulaData D10 = OSCILLATORJ > 0 & OSCILLATORJ < MURREY * 8;
            D10.Name = "dj";

            FormulaData A11 = OSCILLATORK > 0 & OSCILLATORK < MURREY * 2;
            A11.Name = "ak";

            FormulaData B11 = OSCILLATORK > 0 & OSCILLATORK < MURREY * 4;
            B11.Name = "bk";

            FormulaData C11 = OSCILLATORK > 0 & OSCILLATORK < MURREY * 6;
            C11.Name = "ck";

            FormulaData D11 = OSCILLATORK > 0 & OSCILLATORK < MURREY * 8;
            D11.Name = "dk";

            FormulaData A12 = OSCILLATORL > 0 & OSCILLATORL < MURREY * 2;
            A12.Name = "al";

            FormulaData B12 = OSCILLATORL > 0 & OSCILLATORL < MURREY * 4;
            B12.Name = "bl";

            FormulaData C12 = OSCILLATORL > 0 & OSCILLATORL < MURREY * 6;
            C12.Name = "cl";

            FormulaData D12 = OSCILLATORL > 0 & OSCILLATORL < MURREY * 8;
            D12.Name = "dl";

            FormulaData A13 = OSCILLATORM > 0 & OSCILLATORM < MURREY * 2;
            A13.Name = "am";

            FormulaData B13 = OSCILLATORM > 0 & OSCILLATORM < MURREY * 4;
            B13.Name = "bm";

            FormulaData C13 = OSCILLATORM > 0 & OSCILLATORM < MURREY * 6;
            C13.Name = "cm";

            FormulaData D13 = OSCILLATORM > 0 & OSCILLATORM < MURREY * 8;
            D13.Name = "dm";

            FormulaData A14 = OSCILLATORN > 0 & OSCILLATORN < MURREY * 2;
            A14.Name = "an";

            FormulaData B14 = OSCILLATORN > 0 & OSCILLATORN < MURREY * 4;
            B14.Name = "bn";

            FormulaData C14 = OSCILLATORN > 0 & OSCILLATORN < MURREY * 6;
            C14.Name = "cn";

            FormulaData D14 = OSCILLATORN > 0 & OSCILLATORN < MURREY * 8;
            D14.Name = "dn";

            FormulaData A15 = OSCILLATORO > 0 & OSCILLATORO < MURREY * 2;
            A15.Name = "ao";

            FormulaData B15 = OSCILLATORO > 0 & OSCILLATORO < MURREY * 4;
            B15.Name = "bo";

            FormulaData C15 = OSCILLATORO > 0 & OSCILLATORO < MURREY * 6;
            C15.Name = "co";

            FormulaData D15 = OSCILLATORO > 0 & OSCILLATORO < MURREY * 8;
            D15.Name = "ddo";

            FormulaData A16 = OSCILLATORP > 0 & OSCILLATORP < MURREY * 2;
            A16.Name = "ap";

            FormulaData B16 = OSCILLATORP > 0 & OSCILLATORP < MURREY * 4;
            B16.Name = "bp";

            FormulaData C16 = OSCILLATORP > 0 & OSCILLATORP < MURREY * 6;
            C16.Name = "cp";

            FormulaData D16 = OSCILLATORP > 0 & OSCILLATORP < MURREY * 8;
            D16.Name = "ddp";

            FormulaData A17 = OSCILLATORQ > 0 & OSCILLATORQ < MURREY * 2;
            A17.Name = "aq";

            FormulaData B17 = OSCILLATORQ > 0 & OSCILLATORQ < MURREY * 4;
            B17.Name = "bq";

            FormulaData C17 = OSCILLATORQ > 0 & OSCILLATORQ < MURREY * 6;
            C17.Name = "cq";

            FormulaData D17 = OSCILLATORQ > 0 & OSCILLATORQ < MURREY * 8;
            D17.Name = "dq";

            FormulaData A18 = OSCILLATORR > 0 & OSCILLATORR < MURREY * 2;
            A18.Name = "ar";

            FormulaData B18 = OSCILLATORR > 0 & OSCILLATORR < MURREY * 4;
            B18.Name = "br";

            FormulaData C18 = OSCILLATORR > 0 & OSCILLATORR < MURREY * 6;
            C18.Name = "cr";

            FormulaData D18 = OSCILLATORR > 0 & OSCILLATORR < MURREY * 8;
            D18.Name = "dr";

            FormulaData A19 = OSCILLATORS > 0 & OSCILLATORS < MURREY * 2;
            A19.Name = "as";

            FormulaData B19 = OSCILLATORS > 0 & OSCILLATORS < MURREY * 4;
            B19.Name = "bs";

            FormulaData C19 = OSCILLATORS > 0 & OSCILLATORS < MURREY * 6;
            C19.Name = "cs";

            FormulaData D19 = OSCILLATORS > 0 & OSCILLATORS < MURREY * 8;
            D19.Name = "ds";

            // Tests for the 80-bar oscillator, the last positive group.
            FormulaData A20 = OSCILLATORT > 0 & OSCILLATORT < MURREY * 2;
            A20.Name = "at";

            FormulaData B20 = OSCILLATORT > 0 & OSCILLATORT < MURREY * 4;
            B20.Name = "bt";

            FormulaData C20 = OSCILLATORT > 0 & OSCILLATORT < MURREY * 6;
            C20.Name = "ct";

            FormulaData D20 = OSCILLATORT > 0 & OSCILLATORT < MURREY * 8;
            D20.Name = "dt";
            // Negative mirror of the positive tests: value below 0 and above -0.25. W, X, Y and Z
            // use bounds -0.25, -0.5, -0.75 and -1.0 and overlap in the same way as A to D.
            FormulaData W1 = OSCILLATORA < 0 & OSCILLATORA > -MURREY * 2;
            W1.Name = "za";

            FormulaData X1 = OSCILLATORA < 0 & OSCILLATORA > -MURREY * 4;
            X1.Name = "ya";

            FormulaData Y1 = OSCILLATORA < 0 & OSCILLATORA > -MURREY * 6;
            Y1.Name = "xa";

            // Lower bound -1.0, strict, so an oscillator of exactly -1 fails every negative test.
            FormulaData Z1 = OSCILLATORA < 0 & OSCILLATORA > -MURREY * 8;
            Z1.Name = "wa";

            // The same negative tests for the 8-bar oscillator; each later group follows the same
            // letter-number pattern as the positive side.
            FormulaData W2 = OSCILLATORB < 0 & OSCILLATORB > -MURREY * 2;
            W2.Name = "zb";

            FormulaData X2 = OSCILLATORB < 0 & OSCILLATORB > -MURREY * 4;
            X2.Name = "yb";

            FormulaData Y2 = OSCILLATORB < 0 & OSCILLATORB > -MURREY * 6;
            Y2.Name = "xb";

            FormulaData Z2 = OSCILLATORB < 0 & OSCILLATORB > -MURREY * 8;
            Z2.Name = "wb";

            FormulaData W3 = OSCILLATORC < 0 & OSCILLATORC > -MURREY * 2;
            W3.Name = "zc";

            FormulaData X3 = OSCILLATORC < 0 & OSCILLATORC > -MURREY * 4;
            X3.Name = "yc";

            FormulaData Y3 = OSCILLATORC < 0 & OSCILLATORC > -MURREY * 6;
            Y3.Name = "xc";

            FormulaData Z3 = OSCILLATORC < 0 & OSCILLATORC > -MURREY * 8;
            Z3.Name = "wc";

            FormulaData W4 = OSCILLATORD < 0 & OSCILLATORD > -MURREY * 2;
            W4.Name = "zd";

            FormulaData X4 = OSCILLATORD < 0 & OSCILLATORD > -MURREY * 4;
            X4.Name = "yd";

            FormulaData Y4 = OSCILLATORD < 0 & OSCILLATORD > -MURREY * 6;
            Y4.Name = "xd";

            FormulaData Z4 = OSCILLATORD < 0 & OSCILLATORD > -MURREY * 8;
            Z4.Name = "wd";

            FormulaData W5 = OSCILLATORE < 0 & OSCILLATORE > -MURREY * 2;
            W5.Name = "ze";

            FormulaData X5 = OSCILLATORE < 0 & OSCILLATORE > -MURREY * 4;
            X5.Name = "ye";

            FormulaData Y5 = OSCILLATORE < 0 & OSCILLATORE > -MURREY * 6;
            Y5.Name = "xe";

            FormulaData Z5 = OSCILLATORE < 0 & OSCILLATORE > -MURREY * 8;
            Z5.Name = "we";

            FormulaData W6 = OSCILLATORF < 0 & OSCILLATORF > -MURREY * 2;
            W6.Name = "zf";

            FormulaData X6 = OSCILLATORF < 0 & OSCILLATORF > -MURREY * 4;
            X6.Name = "yf";

            FormulaData Y6 = OSCILLATORF < 0 & OSCILLATORF > -MURREY * 6;
            Y6.Name = "xf";

            FormulaData Z6 = OSCILLATORF < 0 & OSCILLATORF > -MURREY * 8;
            Z6.Name = "wf";

            FormulaData W7 = OSCILLATORG < 0 & OSCILLATORG > -MURREY * 2;
            W7.Name = "zg";

            FormulaData X7 = OSCILLATORG < 0 & OSCILLATORG > -MURREY * 4;
            X7.Name = "yg";

            FormulaData Y7 = OSCILLATORG < 0 & OSCILLATORG > -MURREY * 6;
            Y7.Name = "xg";

            FormulaData Z7 = OSCILLATORG < 0 & OSCILLATORG > -MURREY * 8;
            Z7.Name = "wg";

            FormulaData W8 = OSCILLATORH < 0 & OSCILLATORH > -MURREY * 2;
            W8.Name = "zh";

            FormulaData X8 = OSCILLATORH < 0 & OSCILLATORH > -MURREY * 4;
            X8.Name = "yh";

            FormulaData Y8 = OSCILLATORH < 0 & OSCILLATORH > -MURREY  * 6;
            Y8.Name = "xh";

            FormulaData Z8 = OSCILLATORH < 0 & OSCILLATORH > -MURREY * 8;
            Z8.Name = "wh";

            FormulaData W9 = OSCILLATORI < 0 & OSCILLATORI > -MURREY * 2;
            W9.Name = "zi";

            FormulaData X9 = OSCILLATORI < 0 & OSCILLATORI > -MURREY * 4;
            X9.Name = "yi";

            FormulaData Y9 = OSCILLATORI < 0 & OSCILLATORI > -MURREY * 6;
            Y9.Name = "xi";

            FormulaData Z9 = OSCILLATORI < 0 & OSCILLATORI > -MURREY * 8;
            Z9.Name = "wi";

            FormulaData W10 = OSCILLATORJ < 0 & OSCILLATORJ > -MURREY * 2;
            W10.Name = "zj";

            FormulaData X10 = OSCILLATORJ < 0 & OSCILLATORJ > -MURREY * 4;
            X10.Name = "yj";

            FormulaData Y10 = OSCILLATORJ < 0 & OSCILLATORJ > -MURREY * 6;
            Y10.Name = "xj";

            FormulaData Z10 = OSCILLATORJ < 0 & OSCILLATORJ > -MURREY * 8;
            Z10.Name = "wj";

            FormulaData W11 = OSCILLATORK < 0 & OSCILLATORK > -MURREY * 2;
            W11.Name = "zk";

            FormulaData X11 = OSCILLATORK < 0 & OSCILLATORK > -MURREY * 4;
            X11.Name = "yk";

            FormulaData Y11 = OSCILLATORK < 0 & OSCILLATORK > -MURREY * 6;
            Y11.Name = "xk";

            FormulaData Z11 = OSCILLATORK < 0 & OSCILLATORK > -MURREY * 8;
            Z11.Name = "wk";

            FormulaData W12 = OSCILLATORL < 0 & OSCILLATORL > -MURREY * 2;
            W12.Name = "zl";

            FormulaData X12 = OSCILLATORL < 0 & OSCILLATORL > -MURREY * 4;
            X12.Name = "yl";

            FormulaData Y12 = OSCILLATORL < 0 & OSCILLATORL > -MURREY * 6;
            Y12.Name = "xl";

            FormulaData Z12 = OSCILLATORL < 0 & OSCILLATORL > -MURREY * 8;
            Z12.Name = "wl";

            FormulaData W13 = OSCILLATORM < 0 & OSCILLATORM > -MURREY * 2;
            W13.Name = "zm";

            FormulaData X13 = OSCILLATORM < 0 & OSCILLATORM > -MURREY * 4;
            X13.Name = "ym";

            FormulaData Y13 = OSCILLATORM < 0 & OSCILLATORM > -MURREY * 6;
            Y13.Name = "xm";

            FormulaData Z13 = OSCILLATORM < 0 & OSCILLATORM > -MURREY * 8;
            Z13.Name = "wm";

            FormulaData W14 = OSCILLATORN < 0 & OSCILLATORN > -MURREY * 2;
            W14.Name = "zn";

            FormulaData X14 = OSCILLATORN < 0 & OSCILLATORN > -MURREY * 4;
            X14.Name = "yn";

            FormulaData Y14 = OSCILLATORN < 0 & OSCILLATORN > -MURREY * 6;
            Y14.Name = "xn";

            FormulaData Z14 = OSCILLATORN < 0 & OSCILLATORN > -MURREY * 8;
            Z14.Name = "wn";

            FormulaData W15 = OSCILLATORO < 0 & OSCILLATORO > -MURREY * 2;
            W15.Name = "zo";

            FormulaData X15 = OSCILLATORO < 0 & OSCILLATORO > -MURREY * 4;
            X15.Name = "yo";

            FormulaData Y15 = OSCILLATORO < 0 & OSCILLATORO > -MURREY * 6;
            Y15.Name = "xo";

            FormulaData Z15 = OSCILLATORO < 0 & OSCILLATORO > -MURREY * 8;
            Z15.Name = "wo";

            FormulaData W16 = OSCILLATORP < 0 & OSCILLATORP > -MURREY * 2;
            W16.Name = "zp";

            FormulaData X16 = OSCILLATORP < 0 & OSCILLATORP > -MURREY * 4;
            X16.Name = "yp";

            FormulaData Y16 = OSCILLATORP < 0 & OSCILLATORP > -MURREY * 6;
            Y16.Name = "xp";

            FormulaData Z16 = OSCILLATORP < 0 & OSCILLATORP > -MURREY * 8;
            Z16.Name = "wp";

            FormulaData W17 = OSCILLATORQ < 0 & OSCILLATORQ > -MURREY * 2;
            W17.Name = "zq";

            FormulaData X17 = OSCILLATORQ < 0 & OSCILLATORQ > -MURREY * 4;
            X17.Name = "yq";

            FormulaData Y17 = OSCILLATORQ < 0 & OSCILLATORQ > -MURREY * 6;
            Y17.Name = "xq";

            FormulaData Z17 = OSCILLATORQ < 0 & OSCILLATORQ > -MURREY * 8;
            Z17.Name = "wq";

            FormulaData W18 = OSCILLATORR < 0 & OSCILLATORR > -MURREY * 2;
            W18.Name = "zr";

            FormulaData X18 = OSCILLATORR < 0 & OSCILLATORR > -MURREY * 4;
            X18.Name = "yr";

            FormulaData Y18 = OSCILLATORR < 0 & OSCILLATORR > -MURREY * 6;
            Y18.Name = "xr";

            FormulaData Z18 = OSCILLATORR < 0 & OSCILLATORR > -MURREY * 8;
            Z18.Name = "wr";

            FormulaData W19 = OSCILLATORS < 0 & OSCILLATORS > -MURREY * 2;
            W19.Name = "zs";

            FormulaData X19 = OSCILLATORS < 0 & OSCILLATORS > -MURREY * 4;
            X19.Name = "ys";

            FormulaData Y19 = OSCILLATORS < 0 & OSCILLATORS > -MURREY * 6;
            Y19.Name = "xs";

            FormulaData Z19 = OSCILLATORS < 0 & OSCILLATORS > -MURREY * 8;
            Z19.Name = "ws";

            // Negative tests for the 80-bar oscillator, the last group read by OS80.
            FormulaData W20 = OSCILLATORT < 0 & OSCILLATORT > -MURREY * 2;
            W20.Name = "zt";

            FormulaData X20 = OSCILLATORT < 0 & OSCILLATORT > -MURREY * 4;
            X20.Name = "yt";

            FormulaData Y20 = OSCILLATORT < 0 & OSCILLATORT > -MURREY * 6;
            Y20.Name = "xt";

            FormulaData Z20 = OSCILLATORT < 0 & OSCILLATORT > -MURREY * 8;
            Z20.Name = "wt";

            // Turns the 4-bar oscillator into a zone by taking the first test that holds: 1 to 4
            // on the positive side, then -1 to -4 on the negative side. For 0.5, A1 fails (not
            // below 0.25) and B1 fails (not below 0.5), while C1 holds, so the zone is 3. For
            // -0.3, all positive tests and W1 fail and X1 holds, giving -2. Exactly 0, and
            // anything at or beyond 1 or -1, falls through to 0.
            FormulaData OS4 = IF(A1, 1, IF(B1, 2, IF(C1, 3, IF(D1, 4, IF(
                W1, -1, IF(X1, -2, IF(Y1, -3, IF(Z1, -4, 0))))))));
            OS4.Name = "OS4";
            // Same zone mapping for the 8-bar oscillator; every OS line reads only its own group
            // of eight tests, named by the same number.
            FormulaData OS8 = IF(A2, 1, IF(B2, 2, IF(C2, 3, IF(D2, 4, IF(
                W2, -1, IF(X2, -2, IF(Y2, -3, IF(Z2, -4, 0))))))));
            OS8.Name = "OS8";
            FormulaData OS12 = IF(A3, 1, IF(B3, 2, IF(C3, 3, IF(D3, 4, IF(
                W3, -1, IF(X3, -2, IF(Y3, -3, IF(Z3, -4, 0))))))));
            OS12.Name = "OS12";
            FormulaData OS16 = IF(A4, 1, IF(B4, 2, IF(C4, 3, IF(D4, 4, IF(
                W4, -1, IF(X4, -2, IF(Y4, -3, IF(Z4, -4, 0))))))));
            OS16.Name = "OS16";
            FormulaData OS20 = IF(A5, 1, IF(B5, 2, IF(C5, 3, IF(D5, 4, IF(
                W5, -1, IF(X5, -2, IF(Y5, -3, IF(Z5, -4, 0))))))));
            OS20.Name = "OS20";
            FormulaData OS24 = IF(A6, 1, IF(B6, 2, IF(C6, 3, IF(D6, 4, IF(
                W6, -1, IF(X6, -2, IF(Y6, -3, IF(Z6, -4, 0))))))));
            OS24.Name = "OS24";
            FormulaData OS28 = IF(A7, 1, IF(B7, 2, IF(C7, 3, IF(D7, 4, IF(
                W7, -1, IF(X7, -2, IF(Y7, -3, IF(Z7, -4, 0))))))));
            OS28.Name = "OS28";
            FormulaData OS32 = IF(A8, 1, IF(B8, 2, IF(C8, 3, IF(D8, 4, IF(
                W8, -1, IF(X8, -2, IF(Y8, -3, IF(Z8, -4, 0))))))));
            OS32.Name = "OS32";
            FormulaData OS36 = IF(A9, 1, IF(B9, 2, IF(C9, 3, IF(D9, 4, IF(
                W9, -1, IF(X9, -2, IF(Y9, -3, IF(Z9, -4, 0))))))));
            OS36.Name = "OS36";
            FormulaData OS40 = IF(A10, 1, IF(B10, 2, IF(C10, 3, IF(D10, 4, IF(
                W10, -1, IF(X10, -2, IF(Y10, -3, IF(Z10, -4, 0))))))));
            OS40.Name = "OS40";
            FormulaData OS44 = IF(A11, 1, IF(B11, 2, IF(C11, 3, IF(D11, 4, IF(
                W11, -1, IF(X11, -2, IF(Y11, -3, IF(Z11, -4, 0))))))));
            OS44.Name = "OS44";
            FormulaData OS48 = IF(A12, 1, IF(B12, 2, IF(C12, 3, IF(D12, 4, IF(
                W12, -1, IF(X12, -2, IF(Y12, -3, IF(Z12, -4, 0))))))));
            OS48.Name = "OS48";
            FormulaData OS52 = IF(A13, 1, IF(B13, 2, IF(C13, 3, IF(D13, 4, IF(
                W13, -1, IF(X13, -2, IF(Y13, -3, IF(Z13, -4, 0))))))));
            OS52.Name = "OS52";
            FormulaData OS56 = IF(A14, 1, IF(B14, 2, IF(C14, 3, IF(D14, 4, IF(
                W14, -1, IF(X14, -2, IF(Y14, -3, IF(Z14, -4, 0))))))));
            OS56.Name = "OS56";
            FormulaData OS60 = IF(A15, 1, IF(B15, 2, IF(C15, 3, IF(D15, 4, IF(
                W15, -1, IF(X15, -2, IF(Y15, -3, IF(Z15, -4, 0))))))));
            OS60.Name = "OS60";
            FormulaData OS64 = IF(A16, 1, IF(B16, 2, IF(C16, 3, IF(D16, 4, IF(
                W16, -1, IF(X16, -2, IF(Y16, -3, IF(Z16, -4, 0))))))));
            OS64.Name = "OS64";
            FormulaData OS68 = IF(A17, 1, IF(B17, 2, IF(C17, 3, IF(D17, 4, IF(
                W17, -1, IF(X17, -2, IF(Y17, -3, IF(Z17, -4, 0))))))));
            OS68.Name = "OS68";
            FormulaData OS72 = IF(A18, 1, IF(B18, 2, IF(C18, 3, IF(D18, 4, IF(
                W18, -1, IF(X18, -2, IF(Y18, -3, IF(Z18, -4, 0))))))));
            OS72.Name = "OS72";
            FormulaData OS76 = IF(A19, 1, IF(B19, 2, IF(C19, 3, IF(D19, 4, IF(
                W19, -1, IF(X19, -2, IF(Y19, -3, IF(Z19, -4, 0))))))));
            OS76.Name = "OS76";
            // Zone of the 80-bar oscillator, the last of the twenty summed into TOTALOS.
            FormulaData OS80 = IF(A20, 1, IF(B20, 2, IF(C20, 3, IF(D20, 4, IF(
                W20, -1, IF(X20, -2, IF(Y20, -3, IF(Z20, -4, 0))))))));
            OS80.Name = "OS80";

            //   Add up all the oscillators, divide by 20, and you get T.Osc.

            FormulaData TOTALOS = (OS4 + OS8 + OS12 + OS16 + OS20 + OS24 + OS28 +
                OS32 + OS36 + OS40 + OS44 + OS48 + OS52 + OS56 + OS60 + OS64
                + OS68 + OS72 + OS76 + OS80) / 20;
            // Each zone is an integer from -4 to 4, so the mean of twenty lies between -4 and 4 in
            // steps of 0.05. For example, ten zones of 4 and ten of 2 sum to 60 and give 3. Its
            // sign is the switch for every band and bar color below.
            TOTALOS.Name = "TotalOS";
            // Plotted as a wider blue line, the first series in the returned package.
            TOTALOS.SetAttrs("width2,ColorBlue");

            // Series passed to MA is the two-bar range: the higher of the last two H values minus
            // the lower of the last two L values. With H of 105 and 107 and L of 101 and 103, it
            // is 107 - 101 = 6 on that bar.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = "AVTR";

            // STD over the same two-bar range series and the same 20 bars as AVTR. Each band below
            // adds a whole multiple of this series to AVTR.
            FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
            SD.Name = "SD";

            // Outermost band, offset by 3 SD. With TOTALOS above 0, each bar gives H - AVTR - 3 SD
            // (for H 105, AVTR 2, SD 0.5 that is 101.5), and the band is the highest such value
            // over 20 bars. Otherwise, including TOTALOS exactly 0, it is the lowest L + AVTR + 3
            // SD over 20 bars. Since SD is never negative, VAL7 is the lowest band when TOTALOS is
            // positive and the highest when it is not.
            FormulaData VAL7 = IF(TOTALOS > 0, HHV(H - AVTR - 3d * SD, 20),
                LLV(L + AVTR + 3d * SD, 20));
            VAL7.Name = "Val7";
            VAL7.SetAttrs("colorBLack");

            // Offset by 2 SD, one SD nearer price than VAL7 on every bar, so it sits between VAL7
            // and VAL5 in either branch.
            FormulaData VAL6 = IF(TOTALOS > 0, HHV(H - AVTR - 2d * SD, 20),
                LLV(L + AVTR + 2d * SD, 20));
            VAL6.Name = "Val6";
            VAL6.SetAttrs("colorBlue");


            // Offset by 1 SD in the same direction as VAL7 and VAL6.
            FormulaData VAL5 = IF(TOTALOS > 0, HHV(H - AVTR - SD, 20),
                LLV(L + AVTR+ SD, 20));
            VAL5.Name = "Val5";
            VAL5.SetAttrs("colorCyan");

            // No SD term: HHV of H - AVTR, or LLV of L + AVTR. This is the band that VAL5 to VAL7
            // step away from and VAL3 to VAL1 step across.
            FormulaData VAL4 = IF(TOTALOS > 0, HHV(H - AVTR, 20),
                LLV(L + AVTR, 20));
            VAL4.Name = "Val4";
            VAL4.SetAttrs("colorRed");

            // Sign of the SD term is flipped: it is added on the HHV side and subtracted on the
            // LLV side. In either branch, this band lies one SD beyond VAL4, on the side away from
            // VAL5.
            FormulaData VAL3 = IF(TOTALOS > 0, HHV(H - AVTR + SD, 20),
                LLV(L + AVTR - SD, 20));
            VAL3.Name = "Val3";
            VAL3.SetAttrs("colorGreen");

            // Two SD beyond VAL4 on the side away from VAL5, so the order VAL1 to VAL7 holds in
            // either branch.
            FormulaData VAL2 = IF(TOTALOS > 0, HHV(H - AVTR + 2 * SD, 20),
                LLV(L + AVTR - 2 * SD, 20));
            VAL2.Name = "Val2";
            VAL2.SetAttrs("colorLime");

            // Three SD beyond VAL4, the outer band at the opposite end from VAL7. When TOTALOS is
            // above 0 it is the highest band; otherwise it is the lowest.
            FormulaData VAL1 = IF(TOTALOS > 0, HHV(H - AVTR + 3 * SD, 20),
                LLV(L + AVTR - 3 * SD, 20));
            VAL1.Name = "Val1";
            VAL1.SetAttrs("colorGold");


            // Six fills shade each neighbouring pair of the seven bands, VAL1 with VAL2 through
            // VAL6 with VAL7. Because the bands flip sides with TOTALOS, each fill follows its
            // pair through the flip. Each fill carries its own brush attribute string.
            FormulaData FILLVAL1 = FILLRGN(1, VAL1, VAL2);
            FILLVAL1.SetAttrs("Brush#45FFD700");

            FormulaData FILLVAL2 = FILLRGN(1, VAL2, VAL3);
            FILLVAL2.SetAttrs("Brush#55ADFF2F");

            FormulaData FILLVAL3 = FILLRGN(1, VAL3, VAL4);
            FILLVAL3.SetAttrs("Brush#35008000");

            FormulaData FILLVAL4 = FILLRGN(1, VAL4, VAL5);
            FILLVAL4.SetAttrs("Brush#30FF0000");

            FormulaData FILLVAL5 = FILLRGN(1, VAL5, VAL6);
            FILLVAL5.SetAttrs("Brush#2000FFFF");

            FormulaData FILLVAL6 = FILLRGN(1, VAL6, VAL7);
            FILLVAL6.SetAttrs("Brush#30D3D3D3");

            // NaN from 0.0/0.0 stands in wherever the condition fails, so STOCK is kept only on
            // bars that match. The four conditions split every bar by TOTALOS below 0 or at least
            // 0, and by close up-or-equal or down against REF(CLOSE, 1). So on a bar where both
            // comparisons are defined, exactly one of str1 to str4 carries STOCK.
            FormulaData str1 = IF(TOTALOS < 0 & CLOSE >= REF(CLOSE, 1), STOCK, 0.0/0.0);
            str1.Name = "A1";
            str1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            // Negative TOTALOS and a close below the previous close; it differs from str1 only in
            // the brush color.
            FormulaData str2 = IF(TOTALOS < 0 & CLOSE < REF(CLOSE, 1), STOCK, 0.0/0.0);
            str2.Name = "A2";
            str2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // TOTALOS at or above 0, so a TOTALOS of exactly 0 is drawn here, with a close not
            // below the previous close.
            FormulaData str3 = IF(TOTALOS >= 0 & CLOSE >= REF(CLOSE, 1), STOCK, 0.0/0.0);
            str3.Name = "A3";
            str3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            // TOTALOS at or above 0 and a close below the previous close, the last of the four
            // cases.
            FormulaData str4 = IF(TOTALOS >= 0 & CLOSE < REF(CLOSE, 1), STOCK, 0.0/0.0);
            str4.Name = "A4";
            str4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // Hides text for each bar series; these calls come after the series are built and
            // before they are returned.
            SETTEXTVISIBLE(str1, false);
            SETTEXTVISIBLE(str2, false);
            SETTEXTVISIBLE(str3, false);
            SETTEXTVISIBLE(str4, false);

            // This overload takes no series and is given only false; the calls after it hide text
            // for each band by name.
            SETTEXTVISIBLE(false);
            SETTEXTVISIBLE(VAL7, false);
            SETTEXTVISIBLE(VAL6, false);
            SETTEXTVISIBLE(VAL5, false);
            SETTEXTVISIBLE(VAL4, false);
            SETTEXTVISIBLE(VAL3, false);
            SETTEXTVISIBLE(VAL2, false);
            SETTEXTVISIBLE(VAL1, false);

            // Returns the eighteen series in display order: TOTALOS, the seven bands from VAL7 to
            // VAL1, the six fills, then the four bar series. The oscillators, zones, AVTR and SD
            // are not in the package. The second argument is an empty string.
            return new FormulaPackage(new[] { TOTALOS, VAL7, VAL6, VAL5,VAL4,VAL3,VAL2,VAL1, FILLVAL1,FILLVAL2, FILLVAL3, FILLVAL4, FILLVAL5,
                FILLVAL6,str1,str2,str3,str4},
                "");

        }

        /// <summary>
        /// Fixed display name, independent of any input.
        /// </summary>
        public override String LongName
        {
            get { return "Plot on Price"; }
        }

        /// <summary>
        /// Always the empty string.
        /// </summary>
        public override String Description
        {
            get { return ""; }
        }
    }
}
