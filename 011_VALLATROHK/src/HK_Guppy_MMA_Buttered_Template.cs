/*
 * Builds a price indicator from twelve Butterworth-filtered lines of the bar midpoint. Six are
 * short lines (A1–A6) and six are long lines (B1–B6), with periods taken from the N1–N12 fields.
 * From these, Run derives group averages, rising flags, turn signals, ratios between a second set
 * of fixed-period filters, 34-bar bands around those ratios, coded crossing signals and shaded
 * fills between neighbouring lines. Everything is returned in one FormulaPackage. The constructor
 * registers the twelve parameters, and Run stores its provider argument before any price is read.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Tagged with the category string "HK". The class derives from FormulaBase and overrides Run,
    /// LongName and Description.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Guppy_MMA_Buttered_Template : FormulaBase
    {
        public HK_Guppy_MMA_Buttered_Template()
            : base()
        {
            // Registers the twelve period parameters. The second argument of each call equals the
            // fixed period that Run hard-codes for the matching filter: 3, 5, 8, 10, 12, 15 for
            // N1–N6 and 30, 35, 40, 45, 50, 60 for N7–N12. The parameterised lines and the fixed
            // lines therefore coincide only while the parameters keep those values.
            AddParam("N1", "3", "2", "100", "", FormulaParamType.Default);
            AddParam("N10", "45", "35", "200", "", FormulaParamType.Default);
            AddParam("N11", "50", "40", "200", "", FormulaParamType.Default);
            AddParam("n12", "60", "50", "200", "", FormulaParamType.Default);
            AddParam("N2", "5", "3", "100", "", FormulaParamType.Default);
            AddParam("N3", "8", "4", "100", "", FormulaParamType.Default);
            AddParam("N4", "10", "5", "100", "", FormulaParamType.Default);
            AddParam("N5", "12", "5", "100", "", FormulaParamType.Default);
            AddParam("N6", "15", "6", "100", "", FormulaParamType.Default);
            AddParam("N7", "30", "20", "200", "", FormulaParamType.Default);
            AddParam("N8", "35", "25", "200", "", FormulaParamType.Default);
            AddParam("N9", "40", "30", "200", "", FormulaParamType.Default);
        }

        /// <summary>
        /// Filter periods read by Run: N1–N6 feed the short lines A1–A6, and N7–N12 feed the long
        /// lines B1–B6. Nothing in this class writes them, so they must hold their values before
        /// Run is called.
        /// </summary>
        public double N1;
        public double N10;
        public double N11;
        public double N12;
        public double N2;
        public double N3;
        public double N4;
        public double N5;
        public double N6;
        public double N7;
        public double N8;
        public double N9;

        /// <summary>
        /// Builds every series in dependency order: filtered lines, then quantities computed from
        /// them, then fills, and returns them together. Each step only combines series declared
        /// above it, so a new output must come after everything it reads.
        /// </summary>
        public override JalveVel.Edge.Scripting.FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is stored first, ahead of every read of OPEN and CLOSE that follows.
            this.DataProvider = DP;
            // Each line filters the bar midpoint (OPEN + CLOSE) / 2 rather than the close, so a
            // bar opening at 10 and closing at 12 contributes 11. A1–A6 use the short periods
            // N1–N6.
            FormulaData A1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N1);
            A1.Name = "A1";
            FormulaData A2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N2);
            A2.Name = "A2";
            FormulaData A3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N3);
            A3.Name = "A3";
            FormulaData A4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N4);
            A4.Name = "A4";
            FormulaData A5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N5);
            A5.Name = "A5";
            FormulaData A6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N6);
            A6.Name = "A6";
            // B1–B6 filter the same midpoint with the longer periods N7–N12, giving the slow
            // group.
            FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N7);
            B1.Name = "B1";
            FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N8);
            B2.Name = "B2";
            FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N9);
            B3.Name = "B3";
            FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N10);
            B4.Name = "B4";
            FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N11);
            B5.Name = "B5";
            FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N12);
            B6.Name = "B6";

            // ST and LT are plain averages of the six lines in each group. Short lines at 10, 11,
            // 12, 13, 14 and 15 give ST = 12.5.
            FormulaData ST = (A1 + A2 + A3 + A4 + A5 + A6) / 6;
            ST.Name = "ST";
            FormulaData LT = (B1 + B2 + B3 + B4 + B5 + B6) / 6;
            LT.Name = "LT";
            // STvsLT is 1 whenever the short average is at or above the long one, so a tie counts
            // as 1; otherwise it is 0. The REF copies shift it one and two bars back, so the
            // current state and the two before it sit side by side.
            FormulaData STvsLT = IF(ST >= LT, 1, 0);
            STvsLT.Name = "STvsLT";
            FormulaData R2STvsLT = REF(STvsLT, 2);
            R2STvsLT.Name = "R2STvsLT";
            FormulaData R1STvsLT = REF(STvsLT, 1);
            R1STvsLT.Name = "R1STvsLT";

            // STA flags a non-falling short average: 1 when ST is at least its previous bar's
            // value, 0 when it dropped, so a flat bar counts as rising. LTA below does the same
            // for LT, and both get one- and two-bar lagged copies.
            FormulaData STA = IF(ST >= REF(ST, 1), 1, 0);
            STA.Name = "STA";
            FormulaData R2STA = REF(STA, 2);
            R2STA.Name = "R2STA";
            FormulaData R1STA = REF(STA, 1);
            R1STA.Name = "R1STA";

            FormulaData LTA = IF(LT >= REF(LT, 1), 1, 0);
            LTA.Name = "LTA";
            FormulaData R2LTA = REF(LTA, 2);
            R2LTA.Name = "R2LTA";
            FormulaData R1LTA = REF(LTA, 1);
            R1LTA.Name = "R1LTA";

            // The same rising flag is applied to each individual line, each with one- and two-bar
            // lagged copies. BSA1–BSA6 cover the short lines.
            FormulaData BSA1 = IF(A1 >= REF(A1, 1), 1, 0);
            BSA1.Name = "BSA1";
            FormulaData R1BSA1 = REF(BSA1, 1);
            R1BSA1.Name = "R1BSA1";
            FormulaData R2BSA1 = REF(BSA1, 2); R2BSA1.Name = "R2BSA1";
            FormulaData BSA2 = IF(A2 >= REF(A2, 1), 1, 0); BSA2.Name = "BSA2";
            FormulaData R1BSA2 = REF(BSA2, 1);
            R1BSA2.Name = "R1BSA2";
            FormulaData R2BSA2 = REF(BSA2, 2); R2BSA2.Name = "R2BSA2";
            FormulaData BSA3 = IF(A3 >= REF(A3, 1), 1, 0); BSA3.Name = "BSA3";
            FormulaData R1BSA3 = REF(BSA3, 1);
            R1BSA3.Name = "R1BSA3";
            FormulaData R2BSA3 = REF(BSA3, 2); R2BSA3.Name = "R2BSA3";
            FormulaData BSA4 = IF(A4 >= REF(A4, 1), 1, 0); BSA4.Name = "BSA4";
            FormulaData R1BSA4 = REF(BSA4, 1);
            R1BSA4.Name = "R1BSA4";
            FormulaData R2BSA4 = REF(BSA4, 2); R2BSA4.Name = "R2BSA4";
            FormulaData BSA5 = IF(A5 >= REF(A5, 1), 1, 0); BSA5.Name = "BSA5";
            FormulaData R1BSA5 = REF(BSA5, 1);
            R1BSA5.Name = "R1BSA5";
            FormulaData R2BSA5 = REF(BSA5, 2); R2BSA5.Name = "R2BSA5";
            FormulaData BSA6 = IF(A6 >= REF(A6, 1), 1, 0); BSA6.Name = "BSA6";
            FormulaData R1BSA6 = REF(BSA6, 1);
            R1BSA6.Name = "R1BSA6";
            FormulaData R2BSA6 = REF(BSA6, 2); R2BSA6.Name = "R2BSA6";


            // BSB1–BSB6 repeat the BSA pattern for the long lines, so a change to one block should
            // be mirrored in the other.
            FormulaData BSB1 = IF(B1 >= REF(B1, 1), 1, 0); BSB1.Name = "BSB1";
            FormulaData R1BSB1 = REF(BSB1, 1);
            R1BSB1.Name = "R1BSB1";
            FormulaData R2BSB1 = REF(BSB1, 2); R2BSB1.Name = "R2BSB1";
            FormulaData BSB2 = IF(B2 >= REF(B2, 1), 1, 0); BSB2.Name = "BSB2";
            FormulaData R1BSB2 = REF(BSB2, 1);
            R1BSB2.Name = "R1BSB2";
            FormulaData R2BSB2 = REF(BSB2, 2); R2BSB2.Name = "R2BSB2";
            FormulaData BSB3 = IF(B3 >= REF(B3, 1), 1, 0); BSB3.Name = "BSB3";
            FormulaData R1BSB3 = REF(BSB3, 1);
            R1BSB3.Name = "R1BSB3";
            FormulaData R2BSB3 = REF(BSB3, 2); R2BSB3.Name = "R2BSB3";
            FormulaData BSB4 = IF(B4 >= REF(B4, 1), 1, 0); BSB4.Name = "BSB4";
            FormulaData R1BSB4 = REF(BSB4, 1);
            R1BSB4.Name = "R1BSB4";
            FormulaData R2BSB4 = REF(BSB4, 2); R2BSB4.Name = "R2BSB4";
            FormulaData BSB5 = IF(B5 >= REF(B5, 1), 1, 0); BSB5.Name = "BSB5";
            FormulaData R1BSB5 = REF(BSB5, 1);
            R1BSB5.Name = "R1BSB5";
            FormulaData R2BSB5 = REF(BSB5, 2); R2BSB5.Name = "R2BSB5";
            FormulaData BSB6 = IF(B6 >= REF(B6, 1), 1, 0); BSB6.Name = "BSB6";
            FormulaData R1BSB6 = REF(BSB6, 1);
            R1BSB6.Name = "R1BSB6";
            FormulaData R2BSB6 = REF(BSB6, 2); R2BSB6.Name = "R2BSB6";

            // Each signal compares a line with its own value one bar earlier. It is 1 when
            // CROSSABOVE reports the line crossing above that lagged copy, -1 when CROSSBELOW
            // reports a cross below, and 0 otherwise. The up-cross is tested first, so if both
            // were reported on one bar the result is 1.
            FormulaData A1Signal = IF(CROSSABOVE(A1, REF(A1, 1)), 1,
                 IF(CROSSBELOW(A1, REF(A1, 1)), -1, 0));
            A1Signal.Name = "A1Signal";

            FormulaData A2Signal = IF(CROSSABOVE(A2, REF(A2, 1)), 1,
                    IF(CROSSBELOW(A2, REF(A2, 1)), -1, 0));
            A2Signal.Name = "A2Signal";

            FormulaData A3Signal = IF(CROSSABOVE(A3, REF(A3, 1)), 1,
                 IF(CROSSBELOW(A3, REF(A3, 1)), -1, 0));
            A3Signal.Name = "A3Signal";

            FormulaData A4Signal = IF(CROSSABOVE(A4, REF(A4, 1)), 1,
                 IF(CROSSBELOW(A4, REF(A4, 1)), -1, 0));
            A4Signal.Name = "A4Signal";

            FormulaData A5Signal = IF(CROSSABOVE(A5, REF(A5, 1)), 1,
                 IF(CROSSBELOW(A5, REF(A5, 1)), -1, 0));
            A5Signal.Name = "A5Signal";

            FormulaData A6Signal = IF(CROSSABOVE(A6, REF(A6, 1)), 1,
                 IF(CROSSBELOW(A6, REF(A6, 1)), -1, 0));
            A6Signal.Name = "A6Signal";


            // B1Signal–B6Signal apply the same three-way coding to the long lines.
            FormulaData B1Signal = IF(CROSSABOVE(B1, REF(B1, 1)), 1,
                 IF(CROSSBELOW(B1, REF(B1, 1)), -1, 0));
            B1Signal.Name = "B1Signal";

            FormulaData B2Signal = IF(CROSSABOVE(B2, REF(B2, 1)), 1,
                    IF(CROSSBELOW(B2, REF(B2, 1)), -1, 0));
            B2Signal.Name = "B2Signal";

            FormulaData B3Signal = IF(CROSSABOVE(B3, REF(B3, 1)), 1,
                 IF(CROSSBELOW(B3, REF(B3, 1)), -1, 0));
            B3Signal.Name = "B3Signal";

            FormulaData B4Signal = IF(CROSSABOVE(B4, REF(B4, 1)), 1,
                 IF(CROSSBELOW(B4, REF(B4, 1)), -1, 0));
            B4Signal.Name = "B4Signal";

            FormulaData B5Signal = IF(CROSSABOVE(B5, REF(B5, 1)), 1,
                 IF(CROSSBELOW(B5, REF(B5, 1)), -1, 0));
            B5Signal.Name = "B5Signal";

            FormulaData B6Signal = IF(CROSSABOVE(B6, REF(B6, 1)), 1,
                 IF(CROSSBELOW(B6, REF(B6, 1)), -1, 0));
            B6Signal.Name = "B6Signal";


            // A second set of filters with fixed periods instead of N1–N12. The ratio block below
            // reads only these, so changing the parameters moves A1–B6 but not the ratios, bands
            // or CSignal codes.
            FormulaData ATHREE = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3);
            ATHREE.Name = "ATHREE";
            FormulaData AFIVE = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5);
            AFIVE.Name = "AFIVE";
            FormulaData AEIGHT = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8);
            AEIGHT.Name = "AEIGHT";
            FormulaData ATEN = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10);
            ATEN.Name = "ATEN";
            FormulaData ATWELVE = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
            ATWELVE.Name = "ATWELVE";
            FormulaData AFIFTEEN = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15);
            AFIFTEEN.Name = "AFIFTEEN";



            FormulaData BTHIRTY = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30);
            BTHIRTY.Name = "BTHIRTY";
            FormulaData BTHIRTYFIVE = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 35);
            BTHIRTYFIVE.Name = "BTHIRTYFIVE";
            FormulaData BFORTY = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
            BFORTY.Name = "BFORTY";
            FormulaData BFORTYFIVE = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45);
            BFORTYFIVE.Name = "BFORTYFIVE";
            FormulaData BFIFTY = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50);
            BFIFTY.Name = "BFIFTY";
            FormulaData BSIXTY = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
            BSIXTY.Name = "BSIXTY";

            // Each ratio divides a faster fixed filter by a slower one, so it sits above 1 while
            // the faster line is higher; 102 over 100 gives 1.02. The pairs are CA 3/15, CB 3/30,
            // CC 3/60, CD 30/60, CE 5/35, CF 8/40, CG 10/45, CH 10/50, CI 12/50 and CJ 15/60, each
            // with one- and two-bar lagged copies.
            FormulaData CA = ATHREE / AFIFTEEN; CA.Name = "CA";
            FormulaData R1CA = REF(CA, 1);
            R1CA.Name = "R1CA";
            FormulaData R2CA = REF(CA, 2); R2CA.Name = "R2CA";

            FormulaData CB = ATHREE / BTHIRTY; CB.Name = "CB";
            FormulaData R1CB = REF(CB, 1);
            R1CB.Name = "R1CB";
            FormulaData R2CB = REF(CB, 2); R2CB.Name = "R2CB";

            FormulaData CC = ATHREE / BSIXTY; CC.Name = "CC";
            FormulaData R1CC = REF(CC, 1);
            R1CC.Name = "R1CC";
            FormulaData R2CC = REF(CC, 2); R2CC.Name = "R2CC";

            // CD is the only ratio of two long-group periods, 30 over 60. Every other ratio puts a
            // short-group period in the numerator.
            FormulaData CD = BTHIRTY / BSIXTY; CD.Name = "CD";
            FormulaData R1CD = REF(CD, 1);
            R1CD.Name = "R1CD";
            FormulaData R2CD = REF(CD, 2); R2CD.Name = "R2CD";

            FormulaData CE = AFIVE / BTHIRTYFIVE; CE.Name = "CE";
            FormulaData R1CE = REF(CE, 1);
            R1CE.Name = "R1CE";
            FormulaData R2CE = REF(CE, 2); R2CE.Name = "R2CE";

            FormulaData CF = AEIGHT / BFORTY; CF.Name = "CF";
            FormulaData R1CF = REF(CF, 1);
            R1CF.Name = "R1CF";
            FormulaData R2CF = REF(CF, 2); R2CF.Name = "R2CF";

            FormulaData CG = ATEN / BFORTYFIVE; CG.Name = "CG";
            FormulaData R1CG = REF(CG, 1);
            R1CG.Name = "R1CG";
            FormulaData R2CG = REF(CG, 2); R2CG.Name = "R2CG";


            FormulaData CH = ATEN / BFIFTY; CH.Name = "CH";
            FormulaData R1CH = REF(CH, 1);
            R1CH.Name = "R1CH";
            FormulaData R2CH = REF(CH, 2); R2CH.Name = "R2CH";


            FormulaData CI = ATWELVE / BFIFTY; CI.Name = "CI";
            FormulaData R1CI = REF(CI, 1);
            R1CI.Name = "R1CI";
            FormulaData R2CI = REF(CI, 2); R2CI.Name = "R2CI";

            FormulaData CJ = AFIFTEEN / BSIXTY; CJ.Name = "CJ";
            FormulaData R1CJ = REF(CJ, 1);
            R1CJ.Name = "R1CJ";
            FormulaData R2CJ = REF(CJ, 2); R2CJ.Name = "R2CJ";

            // D1–D10 smooth each ratio with a fixed 2-period filter. This gives the line that the
            // matching CSignal series tests for codes 3 and -3, D1 pairing with CA through D10
            // with CJ.
            FormulaData D1 = BUTTERWORTHFILTER_2POLE(CA, 2); D1.Name = "D1";
            FormulaData D2 = BUTTERWORTHFILTER_2POLE(CB, 2); D2.Name = "D2";
            FormulaData D3 = BUTTERWORTHFILTER_2POLE(CC, 2); D3.Name = "D3";
            FormulaData D4 = BUTTERWORTHFILTER_2POLE(CD, 2); D4.Name = "D4";
            FormulaData D5 = BUTTERWORTHFILTER_2POLE(CE, 2); D5.Name = "D5";
            FormulaData D6 = BUTTERWORTHFILTER_2POLE(CF, 2); D6.Name = "D6";
            FormulaData D7 = BUTTERWORTHFILTER_2POLE(CG, 2); D7.Name = "D7";
            FormulaData D8 = BUTTERWORTHFILTER_2POLE(CH, 2); D8.Name = "D8";
            FormulaData D9 = BUTTERWORTHFILTER_2POLE(CI, 2); D9.Name = "D9";
            FormulaData D10 = BUTTERWORTHFILTER_2POLE(CJ, 2); D10.Name = "D10";

            // Bands sit 1.3185 standard deviations either side of the ratio's 34-bar mean. With a
            // mean of 1.00 and a deviation of 0.02, UZA is about 1.0264 and LZA about 0.9736. All
            // ten band pairs use the same window and multiplier.
            FormulaData UZA = MA(CA, 34) + 1.3185 * STD(CA, 34); UZA.Name = "UZA";
            FormulaData LZA = MA(CA, 34) - 1.3185 * STD(CA, 34); LZA.Name = "LZA";

            FormulaData UZB = MA(CB, 34) + 1.3185 * STD(CB, 34); UZB.Name = "UZB";
            FormulaData LZB = MA(CB, 34) - 1.3185 * STD(CB, 34); LZB.Name = "LZB";

            FormulaData UZC = MA(CC, 34) + 1.3185 * STD(CC, 34); UZC.Name = "UZC";
            FormulaData LZC = MA(CC, 34) - 1.3185 * STD(CC, 34); LZC.Name = "LZC";

            FormulaData UZD = MA(CD, 34) + 1.3185 * STD(CD, 34); UZD.Name = "UZD";
            FormulaData LZD = MA(CD, 34) - 1.3185 * STD(CD, 34); LZD.Name = "LZD";

            FormulaData UZE = MA(CE, 34) + 1.3185 * STD(CE, 34); UZE.Name = "UZE";
            FormulaData LZE = MA(CE, 34) - 1.3185 * STD(CE, 34); LZE.Name = "LZE";

            FormulaData UZF = MA(CF, 34) + 1.3185 * STD(CF, 34); UZF.Name = "UZF";
            FormulaData LZF = MA(CF, 34) - 1.3185 * STD(CF, 34); LZF.Name = "LZF";

            FormulaData UZG = MA(CG, 34) + 1.3185 * STD(CG, 34); UZG.Name = "UZG";
            FormulaData LZG = MA(CG, 34) - 1.3185 * STD(CG, 34); LZG.Name = "LZG";

            FormulaData UZH = MA(CH, 34) + 1.3185 * STD(CH, 34); UZH.Name = "UZH";
            FormulaData LZH = MA(CH, 34) - 1.3185 * STD(CH, 34); LZH.Name = "LZH";

            FormulaData UZI = MA(CI, 34) + 1.3185 * STD(CI, 34); UZI.Name = "UZI";
            FormulaData LZI = MA(CI, 34) - 1.3185 * STD(CI, 34); LZI.Name = "LZI";

            FormulaData UZJ = MA(CJ, 34) + 1.3185 * STD(CJ, 34); UZJ.Name = "UZJ";
            FormulaData LZJ = MA(CJ, 34) - 1.3185 * STD(CJ, 34); LZJ.Name = "LZJ";


            // Codes which crossing the ratio made on this bar, positive for up and negative for
            // down. ±1 is the lower band, ±2 the upper band, ±3 the smoothed D line, ±4 the level
            // 1, and 0 means none. The nested IF stops at the first true test, so when one bar
            // crosses several levels the earlier test wins: crossing both LZA and 1 upward yields
            // 1, not 4.
            FormulaData CSignalA = IF(CROSSABOVE(CA, LZA), 1,
                IF(CROSSBELOW(CA, LZA), -1,
                IF(CROSSABOVE(CA, UZA), 2,
                IF(CROSSBELOW(CA, UZA), -2,
                IF(CROSSABOVE(CA, D1), 3,
                IF(CROSSBELOW(CA, D1), -3,
                IF(CROSSABOVE(CA, 1), 4,
                IF(CROSSBELOW(CA, 1), -4, 0))))))));
            CSignalA.Name = "CSignalA";

            // CSignalB through CSignalJ repeat the same test order for the other nine ratios. Each
            // is paired with its own bands and its own D line.
            FormulaData CSignalB = IF(CROSSABOVE(CB, LZB), 1,
                IF(CROSSBELOW(CB, LZB), -1,
                IF(CROSSABOVE(CB, UZB), 2,
                IF(CROSSBELOW(CB, UZB), -2,
                IF(CROSSABOVE(CB, D2), 3,
                IF(CROSSBELOW(CB, D2), -3,
                IF(CROSSABOVE(CB, 1), 4,
                IF(CROSSBELOW(CB, 1), -4, 0))))))));
            CSignalB.Name = "CSignalB";

            FormulaData CSignalC = IF(CROSSABOVE(CC, LZC), 1,
                IF(CROSSBELOW(CC, LZC), -1,
                IF(CROSSABOVE(CC, UZC), 2,
                IF(CROSSBELOW(CC, UZC), -2,
                IF(CROSSABOVE(CC, D3), 3,
                IF(CROSSBELOW(CC, D3), -3,
                IF(CROSSABOVE(CC, 1), 4,
                IF(CROSSBELOW(CC, 1), -4, 0))))))));
            CSignalC.Name = "CSignalC";


            FormulaData CSignalD = IF(CROSSABOVE(CD, LZD), 1,
                IF(CROSSBELOW(CD, LZD), -1,
                IF(CROSSABOVE(CD, UZD), 2,
                IF(CROSSBELOW(CD, UZD), -2,
                IF(CROSSABOVE(CD, D4), 3,
                IF(CROSSBELOW(CD, D4), -3,
                IF(CROSSABOVE(CD, 1), 4,
                IF(CROSSBELOW(CD, 1), -4, 0))))))));
            CSignalD.Name = "CSignalD";

            FormulaData CSignalE = IF(CROSSABOVE(CE, LZE), 1,
                IF(CROSSBELOW(CE, LZE), -1,
                IF(CROSSABOVE(CE, UZE), 2,
                IF(CROSSBELOW(CE, UZE), -2,
                IF(CROSSABOVE(CE, D5), 3,
                IF(CROSSBELOW(CE, D5), -3,
                IF(CROSSABOVE(CE, 1), 4,
                IF(CROSSBELOW(CE, 1), -4, 0))))))));
            CSignalE.Name = "CSignalE";

            FormulaData CSignalF = IF(CROSSABOVE(CF, LZF), 1,
                IF(CROSSBELOW(CF, LZF), -1,
                IF(CROSSABOVE(CF, UZF), 2,
                IF(CROSSBELOW(CF, UZF), -2,
                IF(CROSSABOVE(CF, D6), 3,
                IF(CROSSBELOW(CF, D6), -3,
                IF(CROSSABOVE(CF, 1), 4,
                IF(CROSSBELOW(CF, 1), -4, 0))))))));
            CSignalF.Name = "CSignalF";

            FormulaData CSignalG = IF(CROSSABOVE(CG, LZG), 1,
                IF(CROSSBELOW(CG, LZG), -1,
                IF(CROSSABOVE(CG, UZG), 2,
                IF(CROSSBELOW(CG, UZG), -2,
                IF(CROSSABOVE(CG, D7), 3,
                IF(CROSSBELOW(CG, D7), -3,
                IF(CROSSABOVE(CG, 1), 4,
                IF(CROSSBELOW(CG, 1), -4, 0))))))));
            CSignalG.Name = "CSignalG";

            FormulaData CSignalH = IF(CROSSABOVE(CH, LZH), 1,
                IF(CROSSBELOW(CH, LZH), -1,
                IF(CROSSABOVE(CH, UZH), 2,
                IF(CROSSBELOW(CH, UZH), -2,
                IF(CROSSABOVE(CH, D8), 3,
                IF(CROSSBELOW(CH, D8), -3,
                IF(CROSSABOVE(CH, 1), 4,
                IF(CROSSBELOW(CH, 1), -4, 0))))))));
            CSignalH.Name = "CSignalH";

            FormulaData CSignalI = IF(CROSSABOVE(CI, LZI), 1,
                IF(CROSSBELOW(CI, LZI), -1,
                IF(CROSSABOVE(CI, UZI), 2,
                IF(CROSSBELOW(CI, UZI), -2,
                IF(CROSSABOVE(CI, D9), 3,
                IF(CROSSBELOW(CI, D9), -3,
                IF(CROSSABOVE(CI, 1), 4,
                IF(CROSSBELOW(CI, 1), -4, 0))))))));
            CSignalI.Name = "CSignalI";

            FormulaData CSignalJ = IF(CROSSABOVE(CJ, LZJ), 1,
                IF(CROSSBELOW(CJ, LZJ), -1,
                IF(CROSSABOVE(CJ, UZJ), 2,
                IF(CROSSBELOW(CJ, UZJ), -2,
                IF(CROSSABOVE(CJ, D10), 3,
                IF(CROSSBELOW(CJ, D10), -3,
                IF(CROSSABOVE(CJ, 1), 4,
                IF(CROSSBELOW(CJ, 1), -4, 0))))))));
            CSignalJ.Name = "CSignalJ";

            // Each neighbouring pair of lines gets two fills, one for bars where the first line is
            // above the second and one for bars where it is below, each with its own brush string.
            // Bars where the two are exactly equal meet neither condition and stay unfilled.
            FormulaData FillrgnA1A2 = FILLRGN(A1 > A2, A1, A2);
            FillrgnA1A2.SetAttrs("Brush#5000FFFF");
            FormulaData FillrgnA1A2Ne = FILLRGN(A1 < A2, A1, A2);
            FillrgnA1A2Ne.SetAttrs("Brush#50FF00FF");


            FormulaData FillrgnA2A3 = FILLRGN(A2 > A3, A2, A3);
            FillrgnA2A3.SetAttrs("Brush#5000FFFF");
            FormulaData FillrgnA2A3Ne = FILLRGN(A2 < A3, A2, A3);
            FillrgnA2A3Ne.SetAttrs("Brush#50FF00FF");

            FormulaData FillrgnA3A4 = FILLRGN(A3 > A4, A3, A4);
            FillrgnA3A4.SetAttrs("Brush#5000FFFF");
            FormulaData FillrgnA3A4Ne = FILLRGN(A3 < A4, A3, A4);
            FillrgnA3A4Ne.SetAttrs("Brush#50FF00FF");

            FormulaData FillrgnA4A5 = FILLRGN(A4 > A5, A4, A5);
            FillrgnA4A5.SetAttrs("Brush#5000FFFF");
            FormulaData FillrgnA4A5Ne = FILLRGN(A4 < A5, A4, A5);
            FillrgnA4A5Ne.SetAttrs("Brush#50FF00FF");


            FormulaData FillrgnA5A6 = FILLRGN(A5 > A6, A5, A6);
            FillrgnA5A6.SetAttrs("Brush#5000FFFF");
            FormulaData FillrgnA5A6Ne = FILLRGN(A5 < A6, A5, A6);
            FillrgnA5A6Ne.SetAttrs("Brush#50FF00FF");



            // The long group uses the same paired fills but with a different pair of brush strings
            // from the short group.
            FormulaData FillrgnB1B2 = FILLRGN(B1 > B2, B1, B2);
            FillrgnB1B2.SetAttrs("Brush#500000FF");
            FormulaData FillrgnB1B2Ne = FILLRGN(B1 < B2, B1, B2);
            FillrgnB1B2Ne.SetAttrs("Brush#50FF0000");


            FormulaData FillrgnB2B3 = FILLRGN(B2 > B3, B2, B3);
            FillrgnB2B3.SetAttrs("Brush#500000FF");
            FormulaData FillrgnB2B3Ne = FILLRGN(B2 < B3, B2, B3);
            FillrgnB2B3Ne.SetAttrs("Brush#50FF0000");

            FormulaData FillrgnB3B4 = FILLRGN(B3 > B4, B3, B4);
            FillrgnB3B4.SetAttrs("Brush#500000FF");
            FormulaData FillrgnB3B4Ne = FILLRGN(B3 < B4, B3, B4);
            FillrgnB3B4Ne.SetAttrs("Brush#50FF0000");

            FormulaData FillrgnB4B5 = FILLRGN(B4 > B5, B4, B5);
            FillrgnB4B5.SetAttrs("Brush#500000FF");
            FormulaData FillrgnB4B5Ne = FILLRGN(B4 < B5, B4, B5);
            FillrgnB4B5Ne.SetAttrs("Brush#50FF0000");

            FormulaData FillrgnB5B6 = FILLRGN(B5 > B6, B5, B6);
            FillrgnB5B6.SetAttrs("Brush#500000FF");
            FormulaData FillrgnB5B6Ne = FILLRGN(B5 < B6, B5, B6);
            FillrgnB5B6Ne.SetAttrs("Brush#50FF0000");

            // All series go back in one package in a fixed order: the twelve lines first, then
            // averages, flags, signals, fixed filters, ratios, smoothed ratios, bands and codes,
            // with the fill regions last.
            return new JalveVel.Edge.Scripting.FormulaPackage(new FormulaData[] {
                A1 ,A2, A3, A4, A5,  A6,
         B1 ,B2, B3, B4, B5,  B6,
         ST ,LT, STvsLT ,R2STvsLT ,R1STvsLT, STA, R2STA, R1STA ,LTA ,R2LTA,R1LTA ,BSA1 ,R1BSA1 ,R2BSA1 ,BSA2 ,R1BSA2 ,R2BSA2 ,BSA3 ,R1BSA3 ,R2BSA3 ,BSA4 ,R1BSA4 ,R2BSA4 ,BSA5 ,R1BSA5 ,R2BSA5 ,BSA6 ,R1BSA6 ,R2BSA6 ,BSB1 ,R1BSB1 ,R2BSB1 ,BSB2 ,R1BSB2 ,R2BSB2 ,BSB3 ,R1BSB3 ,R2BSB3 ,BSB4 ,R1BSB4 ,R2BSB4 ,BSB5 ,R1BSB5 ,R2BSB5 ,BSB6 ,R1BSB6 ,R2BSB6 ,A1Signal ,A2Signal ,A3Signal ,A4Signal ,A5Signal ,A6Signal ,B1Signal ,B2Signal ,B3Signal ,B4Signal ,B5Signal ,B6Signal ,ATHREE ,AFIVE ,AEIGHT ,ATEN ,ATWELVE ,AFIFTEEN ,BTHIRTY ,BTHIRTYFIVE ,BFORTY ,BFORTYFIVE ,BFIFTY ,BSIXTY ,CA ,R1CA ,R2CA ,CB ,R1CB ,R2CB ,CC ,R1CC ,R2CC ,CD ,R1CD ,R2CD ,CE ,R1CE ,R2CE ,CF ,R1CF ,R2CF ,CG ,R1CG ,R2CG ,CH ,R1CH ,R2CH ,CI ,R1CI ,R2CI ,CJ ,R1CJ ,R2CJ ,D1 ,D2 ,D3 ,D4 ,D5 ,D6 ,D7 ,D8 ,D9 ,D10 ,UZA ,LZA ,UZB ,LZB ,UZC ,LZC ,UZD ,LZD ,UZE ,LZE ,UZF ,LZF ,UZG ,LZG ,UZH ,LZH ,UZI ,LZI ,UZJ ,LZJ ,CSignalA ,CSignalB ,CSignalC ,CSignalD ,CSignalE ,CSignalF ,CSignalG ,CSignalH ,CSignalI ,CSignalJ ,FillrgnA1A2 ,FillrgnA1A2Ne ,FillrgnA2A3 ,FillrgnA2A3Ne ,FillrgnA3A4 ,FillrgnA3A4Ne ,FillrgnA4A5 ,FillrgnA4A5Ne ,FillrgnA5A6 ,FillrgnA5A6Ne ,FillrgnB1B2 ,FillrgnB1B2Ne ,FillrgnB2B3 ,FillrgnB2B3Ne ,FillrgnB3B4 ,FillrgnB3B4Ne ,FillrgnB4B5 ,FillrgnB4B5Ne ,FillrgnB5B6 ,FillrgnB5B6Ne }, "");
        }


        public override string LongName
        {
            get { return @""; }
        }

        public override string Description
        {
            get
            {
                // Text form of the drawn part of the indicator: the twelve lines with width and
                // colour, and the twenty fills with the same brush strings passed to SetAttrs in
                // Run. None of the flags, ratios, bands or codes appear here, and Run never reads
                // this text, so edits to periods or brushes in Run need a matching edit here.
                return @"A1: ButterworthFilter_2Pole((Open+Close)/2,N1),width2,ColorCyan;
A2: ButterworthFilter_2Pole((Open+Close)/2,N2),width2,ColorCyan;
A3: ButterworthFilter_2Pole((Open+Close)/2,N3),width2,ColorCyan;
A4: ButterworthFilter_2Pole((Open+Close)/2,N4),width2,ColorCyan;
A5: ButterworthFilter_2Pole((Open+Close)/2,N5),width2,ColorCyan;
A6: ButterworthFilter_2Pole((Open+Close)/2,N6),width2,ColorCyan;
B1: ButterworthFilter_2Pole((Open+Close)/2,N7),width2,ColorBlue;
B2: ButterworthFilter_2Pole((Open+Close)/2,N8),width2,ColorBlue;
B3: ButterworthFilter_2Pole((Open+Close)/2,N9),width2,ColorBlue;
B4: ButterworthFilter_2Pole((Open+Close)/2,N10),width2,ColorBlue;
B5: ButterworthFilter_2Pole((Open+Close)/2,N11),width2,ColorBlue;
B6: ButterworthFilter_2Pole((Open+Close)/2,N12),width2,ColorBlue;

FILLRGN(A1>A2,A1,A2),Brush#5000FFFF;
FILLRGN(A1<A2,A1,A2),Brush#50FF00FF;
FILLRGN(A2>A3,A2,A3),Brush#5000FFFF;
FILLRGN(A2<A3,A2,A3),Brush#50FF00FF;
FILLRGN(A3>A4,A3,A4),Brush#5000FFFF;
FILLRGN(A3<A4,A3,A4),Brush#50FF00FF;
FILLRGN(A4>A5,A4,A5),Brush#5000FFFF;
FILLRGN(A4<A5,A4,A5),Brush#50FF00FF;
FILLRGN(A5>A6,A5,A6),Brush#5000FFFF;
FILLRGN(A5<A6,A5,A6),Brush#50FF00FF;

FILLRGN(B1>B2,B1,B2),Brush#500000FF;
FILLRGN(B1<B2,B1,B2),Brush#50FF0000;
FILLRGN(B2>B3,B2,B3),Brush#500000FF;
FILLRGN(B2<B3,B2,B3),Brush#50FF0000;
FILLRGN(B3>B4,B3,B4),Brush#500000FF;
FILLRGN(B3<B4,B3,B4),Brush#50FF0000;
FILLRGN(B4>B5,B4,B5),Brush#500000FF;
FILLRGN(B4<B5,B4,B5),Brush#50FF0000;
FILLRGN(B5>B6,B5,B6),Brush#500000FF;
FILLRGN(B5<B6,B5,B6),Brush#50FF0000;
";
            }
        }
    }
}
