/*
 * Draws an eleven-row strip chart that ranks how smoothed price lines are ordered against each
 * other. Run smooths the bar midpoint (open plus close, halved) with 24 two-pole Butterworth
 * filters of rising period. It groups them into ten overlapping sets, each with a short foursome
 * and a long foursome. Each foursome gets a score from the order of its four lines at each bar. A
 * row is then filled with an "up" or a "down" brush depending on whether its group's
 * short-foursome score is at least zero. The eleventh row does the same for the ten groups'
 * averaged scores.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Files the indicator under the "HK" category of the host's indicator list.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_4_MA_Rank_Buttered_Binary_4X5 : FormulaBase
    {
        /// <summary>
        /// Has no setup of its own; every series is built inside Run, so each call starts from
        /// fresh locals and keeps no state between calls.
        /// </summary>
        public HK_4_MA_Rank_Buttered_Binary_4X5()
        {
        }

        /// <summary>
        /// Builds every series in one pass. It goes from filters, to scores, to per-group totals,
        /// to band levels, and then to track and fill pairs. It returns only the 44 drawing series.
        /// The intermediate filters, scores and flags are named but not returned.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider passed in is stored on the base class before any series is built. All
            // the OPEN, CLOSE and filter calls below come after this assignment.
            DataProvider = DP;

            // Every filter smooths the same midpoint series, so the 24 lines differ only in
            // period. Periods rise in steps of 4 from 4 up to 52 (but1 to but13).
            FormulaData but1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 4);
            but1.Name = "Butt1";
            FormulaData but2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8);
            but2.Name = "Butt2";
            FormulaData but3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
            but3.Name = "Butt3";
            FormulaData but4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 16);
            but4.Name = "Butt4";
            FormulaData but5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20);
            but5.Name = "Butt5";
            FormulaData but6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24);
            but6.Name = "Butt6";
            FormulaData but7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 28);
            but7.Name = "Butt7";
            FormulaData but8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 32);
            but8.Name = "Butt8";
            FormulaData but9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36);
            but9.Name = "Butt9";
            FormulaData but10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
            but10.Name = "Butt10";
            FormulaData but11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 44);
            but11.Name = "Butt11";
            FormulaData but12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48);
            but12.Name = "Butt12";
            FormulaData but13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 52);
            but13.Name = "Butt13";
            // The step widens here: but14 uses period 60. From but15 onward the period rises by 20
            // at a time, from 80 to 240 (but15 to but23).
            FormulaData but14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
            but14.Name = "Butt14";
            FormulaData but15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80);
            but15.Name = "Butt15";
            FormulaData but16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 100);
            but16.Name = "Butt16";
            FormulaData but17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 120);
            but17.Name = "Butt17";
            FormulaData but18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 140);
            but18.Name = "Butt18";
            FormulaData but19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 160);
            but19.Name = "Butt19";
            FormulaData but20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 180);
            but20.Name = "Butt20";
            FormulaData but21 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 200);
            but21.Name = "Butt21";
            FormulaData but22 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 220);
            but22.Name = "Butt22";
            FormulaData but23 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 240);
            but23.Name = "Butt23";
            // The last filter uses period 265, a step of 25, not 20. It is the slowest line and is
            // used only by the last group's long foursome.
            FormulaData but24 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 265);
            but24.Name = "Butt24";

            // Ten groups follow, each of eight named copies. The four "D" copies are consecutive
            // short filters and the four "W" copies are longer filters. This first group takes
            // periods 4, 8, 12, 16 (D1 to D4) and 20, 40, 60, 80 (W1 to W4). Within each foursome
            // the copies are listed from shortest to longest. The scoring below relies on that
            // order: a score of 5 means the shortest line is on top and each longer line sits
            // below the previous one.
            FormulaData A = but1.Clone();
            A.Name = "D1";
            FormulaData B = but5.Clone();
            B.Name = "W1";
            FormulaData C = but2.Clone();
            C.Name = "D2";
            FormulaData D = but10.Clone();
            D.Name = "W2";
            FormulaData E = but3.Clone();
            E.Name = "D3";
            FormulaData F = but14.Clone();
            F.Name = "W3";
            FormulaData G = but4.Clone();
            G.Name = "D4";
            FormulaData H = but15.Clone();
            H.Name = "W4";
            // The second group moves each short filter one place up the list (periods 8 to 20).
            // Its long foursome uses periods 40, 60, 80, 100. Each later group shifts both
            // foursomes one more place in the same way.
            FormulaData I = but2.Clone();
            I.Name = "BD1";
            FormulaData J = but10.Clone();
            J.Name = "BW1";
            FormulaData K = but3.Clone();
            K.Name = "BD2";
            FormulaData L = but14.Clone();
            L.Name = "BW2";
            FormulaData M = but4.Clone();
            M.Name = "BD3";
            FormulaData N = but15.Clone();
            N.Name = "BW3";
            FormulaData O = but5.Clone();
            O.Name = "BD4";
            FormulaData P = but16.Clone();
            P.Name = "BW4";
            // Third group: short periods 12, 16, 20, 24 and long periods 60, 80, 100, 120.
            FormulaData Q = but3.Clone();
            Q.Name = "CD1";
            FormulaData R = but14.Clone();
            R.Name = "CW1";
            FormulaData S = but4.Clone();
            S.Name = "CD2";
            FormulaData T = but15.Clone();
            T.Name = "CW2";
            FormulaData U = but5.Clone();
            U.Name = "CD3";
            FormulaData V = but16.Clone();
            V.Name = "CW3";
            FormulaData W = but6.Clone();
            W.Name = "CD4";
            FormulaData X = but17.Clone();
            X.Name = "CW4";
            // Fourth group: short periods 16 to 28 and long periods 80 to 140, both in steps as
            // listed above.
            FormulaData Y = but4.Clone();
            Y.Name = "DD1";
            FormulaData Z = but15.Clone();
            Z.Name = "DW1";
            FormulaData AA = but5.Clone();
            AA.Name = "DD2";
            FormulaData AB = but16.Clone();
            AB.Name = "DW2";
            FormulaData AC = but6.Clone();
            AC.Name = "DD3";
            FormulaData AD = but17.Clone();
            AD.Name = "DW3";
            FormulaData AE = but7.Clone();
            AE.Name = "DD4";
            FormulaData AF = but18.Clone();
            AF.Name = "DW4";
            // Fifth group: short periods 20 to 32 and long periods 100 to 160.
            FormulaData AG = but5.Clone();
            AG.Name = "ED1";
            FormulaData AH = but16.Clone();
            AH.Name = "EW1";
            FormulaData AI = but6.Clone();
            AI.Name = "ED2";
            FormulaData AJ = but17.Clone();
            AJ.Name = "EW2";
            FormulaData AK = but7.Clone();
            AK.Name = "ED3";
            FormulaData AL = but18.Clone();
            AL.Name = "EW3";
            FormulaData AM = but8.Clone();
            AM.Name = "ED4";
            FormulaData AN = but19.Clone();
            AN.Name = "EW4";
            // Sixth group: short periods 24 to 36 and long periods 120 to 180.
            FormulaData AO = but6.Clone();
            AO.Name = "FD1";
            FormulaData AP = but17.Clone();
            AP.Name = "FW1";
            FormulaData AQ = but7.Clone();
            AQ.Name = "FD2";
            FormulaData AR = but18.Clone();
            AR.Name = "FW2";
            FormulaData AS = but8.Clone();
            AS.Name = "FD3";
            FormulaData AT = but19.Clone();
            AT.Name = "FW3";
            FormulaData AU = but9.Clone();
            AU.Name = "FD4";
            FormulaData AV = but20.Clone();
            AV.Name = "FW4";
            // Seventh group: short periods 28 to 40 and long periods 140 to 200.
            FormulaData AW = but7.Clone();
            AW.Name = "GD1";
            FormulaData AX = but18.Clone();
            AX.Name = "GW1";
            FormulaData AY = but8.Clone();
            AY.Name = "GD2";
            FormulaData AZ = but19.Clone();
            AZ.Name = "GW2";
            FormulaData BA = but9.Clone();
            BA.Name = "GD3";
            FormulaData BB = but20.Clone();
            BB.Name = "GW3";
            FormulaData BC = but10.Clone();
            BC.Name = "GD4";
            FormulaData BD = but21.Clone();
            BD.Name = "GW4";
            // Eighth group: short periods 32 to 44 and long periods 160 to 220.
            FormulaData BE = but8.Clone();
            BE.Name = "HD1";
            FormulaData BF = but19.Clone();
            BF.Name = "HW1";
            FormulaData BG = but9.Clone();
            BG.Name = "HD2";
            FormulaData BH = but20.Clone();
            BH.Name = "HW2";
            FormulaData BI = but10.Clone();
            BI.Name = "HD3";
            FormulaData BJ = but21.Clone();
            BJ.Name = "HW3";
            FormulaData BK = but11.Clone();
            BK.Name = "HD4";
            FormulaData BL = but22.Clone();
            BL.Name = "HW4";
            // Ninth group: short periods 36 to 48 and long periods 180 to 240.
            FormulaData BM = but9.Clone();
            BM.Name = "ID1";
            FormulaData BN = but20.Clone();
            BN.Name = "IW1";
            FormulaData BO = but10.Clone();
            BO.Name = "ID2";
            FormulaData BP = but21.Clone();
            BP.Name = "IW2";
            FormulaData BQ = but11.Clone();
            BQ.Name = "ID3";
            FormulaData BR = but22.Clone();
            BR.Name = "IW3";
            FormulaData BS = but12.Clone();
            BS.Name = "ID4";
            FormulaData BT = but23.Clone();
            BT.Name = "IW4";
            // Tenth and slowest group: short periods 40, 44, 48, 52 and long periods 200, 220,
            // 240, 265.
            FormulaData BU = but10.Clone();
            BU.Name = "JD1";
            FormulaData BV = but21.Clone();
            BV.Name = "JW1";
            FormulaData BW = but11.Clone();
            BW.Name = "JD2";
            FormulaData BX = but22.Clone();
            BX.Name = "JW2";
            FormulaData BY = but12.Clone();
            BY.Name = "JD3";
            FormulaData BZ = but23.Clone();
            BZ.Name = "JW3";
            FormulaData CA = but13.Clone();
            CA.Name = "JD4";
            FormulaData CB = but24.Clone();
            CB.Name = "JW4";

            // Scores the order of A, C, E, G at each bar; call them a, b, c, d. The score is 5 for
            // a>b>c>d and 4 for the three orders one adjacent swap away. It is 3 for b>a>d>c, 2
            // for four orders with two inversions, 1 for a>d>c>b and c>b>a>d, and 0 otherwise. C#
            // binds > before &, and & before |, so each | joins whole three-comparison chains.
            // Example: A=10.4, C=10.2, E=10.3, G=10.1 fails the 5 test but matches A>E>C>G, giving
            // 4.
            FormulaData DCondition1 = IF(A > C & C > E & E > G, 5, IF(A > C & C > G & G > E | A > E & E > C & C > G | C > A & A > E & E > G, 4, IF(C > A & A > G & G > E, 3, IF(A > E & E > G & G > C | A > G & G > C & C > E | C > E & E > A & A > G | E > A & A > C & C > G, 2, IF(A > G & G > E & E > C | E > C & C > A & A > G, 1, 0)))));
            DCondition1.Name = "DCondition1";
     
            // Mirror of the line above: each order reversed scores the same amount, negated (-5
            // for G>E>C>A). The orders that score here never overlap the positive list, so at most
            // one of the pair is nonzero. The sum of the pair therefore stays within -5 to 5. The
            // orders C>G>A>E and E>A>G>C appear in neither list. They score 0, as does any bar
            // where two of the four values tie, because every pattern needs strict inequalities.
            FormulaData DCondition2 = IF(G > E & E > C & C > A, -5, IF(E > G & G > C & C > A | G > C & C > E & E > A | G > E & E > A & A > C, -4, IF(E > G & G > A & A > C, -3, IF(C > G & G > E & E > A | E > C & C > G & G > A | G > A & A > E & E > C | G > C & C > A & A > E, -2, IF(C > E & E > G & G > A | G > A & A > C & C > E, -1, 0)))));
            DCondition2.Name = "DCondition2";
     
            // Same ladder as the short scores, applied to the long foursome B, D, F, H and scaled
            // by ten (50, 40, 30, 20, 10). The sum of the pair therefore lies between -50 and 50.
            FormulaData WCondition1 = IF(B > D & D > F & F > H, 50, IF(B > D & D > H & H > F | B > F & F > D & D > H | D > B & B > F & F > H, 40, IF(D > B & B > H & H > F, 30, IF(B > F & F > H & H > D | B > H & H > D & D > F | D > F & F > B & B > H | F > B & B > D & D > H, 20, IF(B > H & H > F & F > D | F > D & D > B & B > H, 10, 0)))));
            WCondition1.Name = "WCondition1";
     
            // Negative mirror of the long ladder. Example: B=9.8, D=9.9, F=10.0, H=10.1 gives
            // H>F>D>B, which scores -50. WCondition1 then stays 0.
            FormulaData WCondition2 = IF(H > F & F > D & D > B, -50, IF(F > H & H > D & D > B | H > D & D > F & F > B | H > F & F > B & B > D, -40, IF(F > H & H > B & B > D, -30, IF(D > H & H > F & F > B | F > D & D > H & H > B | H > B & B > F & F > D | H > D & D > B & B > F, -20, IF(D > F & F > H & H > B | H > B & B > D & D > F, -10, 0)))));
            WCondition2.Name = "WCondition2";
     
            // Second group, short foursome I, K, M, O, scored with the same 5-down-to-1 ladder as
            // DCondition1.
            FormulaData BDCondition1 = IF(I > K & K > M & M > O, 5, IF(I > K & K > O & O > M | I > M & M > K & K > O | K > I & I > M & M > O, 4, IF(K > I & I > O & O > M, 3, IF(I > M & M > O & O > K | I > O & O > K & K > M | K > M & M > I & I > O | M > I & I > K & K > O, 2, IF(I > O & O > M & M > K | M > K & K > I & I > O, 1, 0)))));
            BDCondition1.Name = "BDCondition1";
     
            // Negative mirror for I, K, M, O, built like DCondition2.
            FormulaData BDCondition2 = IF(O > M & M > K & K > I, -5, IF(M > O & O > K & K > I | O > K & K > M & M > I | O > M & M > I & I > K, -4, IF(M > O & O > I & I > K, -3, IF(K > O & O > M & M > I | M > K & K > O & O > I | O > I & I > M & M > K | O > K & K > I & I > M, -2, IF(K > M & M > O & O > I | O > I & I > K & K > M, -1, 0)))));
            BDCondition2.Name = "BDCondition2";
     
            // Second group, long foursome J, L, N, P, using the tenfold ladder.
            FormulaData BWCondition1 = IF(J > L & L > N & N > P, 50, IF(J > L & L > P & P > N | J > N & N > L & L > P | L > J & J > N & N > P, 40, IF(L > J & J > P & P > N, 30, IF(J > N & N > P & P > L | J > P & P > L & L > N | L > N & N > J & J > P | N > J & J > L & L > P, 20, IF(J > P & P > N & N > L | N > L & L > J & J > P, 10, 0)))));
            BWCondition1.Name = "BWCondition1";
     
            // Negative tenfold mirror for J, L, N, P.
            FormulaData BWCondition2 = IF(P > N & N > L & L > J, -50, IF(N > P & P > L & L > J | P > L & L > N & N > J | P > N & N > J & J > L, -40, IF(N > P & P > J & J > L, -30, IF(L > P & P > N & N > J | N > L & L > P & P > J | P > J & J > N & N > L | P > L & L > J & J > N, -20, IF(L > N & N > P & P > J | P > J & J > L & L > N, -10, 0)))));
            BWCondition2.Name = "BWCondition2";
     
            // Third group short foursome Q, S, U, W; same ladder.
            FormulaData CDCondition1 = IF(Q > S & S > U & U > W, 5, IF(Q > S & S > W & W > U | Q > U & U > S & S > W | S > Q & Q > U & U > W, 4, IF(S > Q & Q > W & W > U, 3, IF(Q > U & U > W & W > S | Q > W & W > S & S > U | S > U & U > Q & Q > W | U > Q & Q > S & S > W, 2, IF(Q > W & W > U & U > S | U > S & S > Q & Q > W, 1, 0)))));
            CDCondition1.Name = "CDCondition1";
     
            FormulaData CDCondition2 = IF(W > U & U > S & S > Q, -5, IF(U > W & W > S & S > Q | W > S & S > U & U > Q | W > U & U > Q & Q > S, -4, IF(U > W & W > Q & Q > S, -3, IF(S > W & W > U & U > Q | U > S & S > W & W > Q | W > Q & Q > U & U > S | W > S & S > Q & Q > U, -2, IF(S > U & U > W & W > Q | W > Q & Q > S & S > U, -1, 0)))));
            CDCondition2.Name = "CDCondition2";
     
            // Third group long foursome R, T, V, X; tenfold ladder.
            FormulaData CWCondition1 = IF(R > T & T > V & V > X, 50, IF(R > T & T > X & X > V | R > V & V > T & T > X | T > R & R > V & V > X, 40, IF(T > R & R > X & X > V, 30, IF(R > V & V > X & X > T | R > X & X > T & T > V | T > V & V > R & R > X | V > R & R > T & T > X, 20, IF(R > X & X > V & V > T | V > T & T > R & R > X, 10, 0)))));
            CWCondition1.Name = "CWCondition1";
     
            FormulaData CWCondition2 = IF(X > V & V > T & T > R, -50, IF(V > X & X > T & T > R | X > T & T > V & V > R | X > V & V > R & R > T, -40, IF(V > X & X > R & R > T, -30, IF(T > X & X > V & V > R | V > T & T > X & X > R | X > R & R > V & V > T | X > T & T > R & R > V, -20, IF(T > V & V > X & X > R | X > R & R > T & T > V, -10, 0)))));
            CWCondition2.Name = "CWCondition2";
     
            // Fourth group short foursome Y, AA, AC, AE; the two-letter names are just further
            // local names in the same scheme.
            FormulaData DDCondition1 = IF(Y > AA & AA > AC & AC > AE, 5, IF(Y > AA & AA > AE & AE > AC | Y > AC & AC > AA & AA > AE | AA > Y & Y > AC & AC > AE, 4, IF(AA > Y & Y > AE & AE > AC, 3, IF(Y > AC & AC > AE & AE > AA | Y > AE & AE > AA & AA > AC | AA > AC & AC > Y & Y > AE | AC > Y & Y > AA & AA > AE, 2, IF(Y > AE & AE > AC & AC > AA | AC > AA & AA > Y & Y > AE, 1, 0)))));
            DDCondition1.Name = "DDCondition1";
     
            FormulaData DDCondition2 = IF(AE > AC & AC > AA & AA > Y, -5, IF(AC > AE & AE > AA & AA > Y | AE > AA & AA > AC & AC > Y | AE > AC & AC > Y & Y > AA, -4, IF(AC > AE & AE > Y & Y > AA, -3, IF(AA > AE & AE > AC & AC > Y | AC > AA & AA > AE & AE > Y | AE > Y & Y > AC & AC > AA | AE > AA & AA > Y & Y > AC, -2, IF(AA > AC & AC > AE & AE > Y | AE > Y & Y > AA & AA > AC, -1, 0)))));
            DDCondition2.Name = "DDCondition2";
     
            // Fourth group long foursome Z, AB, AD, AF; tenfold ladder.
            FormulaData DWCondition1 = IF(Z > AB & AB > AD & AD > AF, 50, IF(Z > AB & AB > AF & AF > AD | Z > AD & AD > AB & AB > AF | AB > Z & Z > AD & AD > AF, 40, IF(AB > Z & Z > AF & AF > AD, 30, IF(Z > AD & AD > AF & AF > AB | Z > AF & AF > AB & AB > AD | AB > AD & AD > Z & Z > AF | AD > Z & Z > AB & AB > AF, 20,  IF(Z > AF & AF > AD & AD > AB | AD > AB & AB > Z & Z > AF, 10, 0)))));
            DWCondition1.Name = "DWCondition1";
     
            FormulaData DWCondition2 = IF(AF > AD & AD > AB & AB > Z, -50, IF(AD > AF & AF > AB & AB > Z | AF > AB & AB > AD & AD > Z | AF > AD & AD > Z & Z > AB, -40, IF(AD > AF & AF > Z & Z > AB, -30, IF(AB > AF & AF > AD & AD > Z | AD > AB & AB > AF & AF > Z | AF > Z & Z > AD & AD > AB | AF > AB & AB > Z & Z > AD, -20, IF(AB > AD & AD > AF & AF > Z | AF > Z & Z > AB & AB > AD, -10, 0)))));
            DWCondition2.Name = "DWCondition2";
     
            // Fifth group short foursome AG, AI, AK, AM.
            FormulaData EDCondition1 = IF(AG > AI & AI > AK & AK > AM, 5, IF(AG > AI & AI > AM & AM > AK | AG > AK & AK > AI & AI > AM | AI > AG & AG > AK & AK > AM, 4, IF(AI > AG & AG > AM & AM > AK, 3, IF(AG > AK & AK > AM & AM > AI | AG > AM & AM > AI & AI > AK | AI > AK & AK > AG & AG > AM | AK > AG & AG > AI & AI > AM, 2, IF(AG > AM & AM > AK & AK > AI | AK > AI & AI > AG & AG > AM, 1, 0)))));
            EDCondition1.Name = "EDCondition1";
     
            FormulaData EDCondition2 = IF(AM > AK & AK > AI & AI > AG, -5, IF(AK > AM & AM > AI & AI > AG | AM > AI & AI > AK & AK > AG | AM > AK & AK > AG & AG > AI, -4, IF(AK > AM & AM > AG & AG > AI, -3, IF(AI > AM & AM > AK & AK > AG | AK > AI & AI > AM & AM > AG | AM > AG & AG > AK & AK > AI | AM > AI & AI > AG & AG > AK, -2, IF(AI > AK & AK > AM & AM > AG | AM > AG & AG > AI & AI > AK, -1, 0)))));
            EDCondition2.Name = "EDCondition2";
     
            // Fifth group long foursome AH, AJ, AL, AN.
            FormulaData EWCondition1 = IF(AH > AJ & AJ > AL & AL > AN, 50, IF(AH > AJ & AJ > AN & AN > AL | AH > AL & AL > AJ & AJ > AN | AJ > AH & AH > AL & AL > AN, 40, IF(AJ > AH & AH > AN & AN > AL, 30, IF(AH > AL & AL > AN & AN > AJ | AH > AN & AN > AJ & AJ > AL | AJ > AL & AL > AH & AH > AN | AL > AH & AH > AJ & AJ > AN, 20, IF(AH > AN & AN > AL & AL > AJ | AL > AJ & AJ > AH & AH > AN, 10, 0)))));
            EWCondition1.Name = "EWCondition1";
     
            FormulaData EWCondition2 = IF(AN > AL & AL > AJ & AJ > AH, -50, IF(AL > AN & AN > AJ & AJ > AH | AN > AJ & AJ > AL & AL > AH | AN > AL & AL > AH & AH > AJ, -40, IF(AL > AN & AN > AH & AH > AJ, -30, IF(AJ > AN & AN > AL & AL > AH | AL > AJ & AJ > AN & AN > AH | AN > AH & AH > AL & AL > AJ | AN > AJ & AJ > AH & AH > AL, -20, IF(AJ > AL & AL > AN & AN > AH | AN > AH & AH > AJ & AJ > AL, -10, 0)))));
            EWCondition2.Name = "EWCondition2";
     
            // Sixth group short foursome AO, AQ, AS, AU.
            FormulaData FDCondition1 = IF(AO > AQ & AQ > AS & AS > AU, 5, IF(AO > AQ & AQ > AU & AU > AS | AO > AS & AS > AQ & AQ > AU | AQ > AO & AO > AS & AS > AU, 4, IF(AQ > AO & AO > AU & AU > AS, 3, IF(AO > AS & AS > AU & AU > AQ | AO > AU & AU > AQ & AQ > AS | AQ > AS & AS > AO & AO > AU | AS > AO & AO > AQ & AQ > AU, 2, IF(AO > AU & AU > AS & AS > AQ | AS > AQ & AQ > AO & AO > AU, 1, 0)))));
            FDCondition1.Name = "FDCondition1";
     
            FormulaData FDCondition2 = IF(AU > AS & AS > AQ & AQ > AO, -5, IF(AS > AU & AU > AQ & AQ > AO | AU > AQ & AQ > AS & AS > AO | AU > AS & AS > AO & AO > AQ, -4, IF(AS > AU & AU > AO & AO > AQ, -3, IF(AQ > AU & AU > AS & AS > AO | AS > AQ & AQ > AU & AU > AO | AU > AO & AO > AS & AS > AQ | AU > AQ & AQ > AO & AO > AS, -2, IF(AQ > AS & AS > AU & AU > AO | AU > AO & AO > AQ & AQ > AS, -1, 0)))));
            FDCondition2.Name = "FDCondition2";
     
            // Sixth group long foursome AP, AR, AT, AV.
            FormulaData FWCondition1 = IF(AP > AR & AR > AT & AT > AV, 50, IF(AP > AR & AR > AV & AV > AT | AP > AT & AT > AR & AR > AV | AR > AP & AP > AT & AT > AV, 40, IF(AR > AP & AP > AV & AV > AT, 30, IF(AP > AT & AT > AV & AV > AR | AP > AV & AV > AR & AR > AT | AR > AT & AT > AP & AP > AV | AT > AP & AP > AR & AR > AV, 20, IF(AP > AV & AV > AT & AT > AR | AT > AR & AR > AP & AP > AV, 10, 0)))));
            FWCondition1.Name = "FWCondition1";
     
            FormulaData FWCondition2 = IF(AV > AT & AT > AR & AR > AP, -50, IF(AT > AV & AV > AR & AR > AP | AV > AR & AR > AT & AT > AP | AV > AT & AT > AP & AP > AR, -40, IF(AT > AV & AV > AP & AP > AR, -30, IF(AR > AV & AV > AT & AT > AP | AT > AR & AR > AV & AV > AP | AV > AP & AP > AT & AT > AR | AV > AR & AR > AP & AP > AT, -20, IF(AR > AT & AT > AV & AV > AP | AV > AP & AP > AR & AR > AT, -10, 0)))));
            FWCondition2.Name = "FWCondition2";
     
            // Seventh group short foursome AW, AY, BA, BC.
            FormulaData GDCondition1 = IF(AW > AY & AY > BA & BA > BC, 5, IF(AW > AY & AY > BC & BC > BA | AW > BA & BA > AY & AY > BC | AY > AW & AW > BA & BA > BC, 4, IF(AY > AW & AW > BC & BC > BA, 3, IF(AW > BA & BA > BC & BC > AY | AW > BC & BC > AY & AY > BA | AY > BA & BA > AW & AW > BC | BA > AW & AW > AY & AY > BC, 2, IF(AW > BC & BC > BA & BA > AY | BA > AY & AY > AW & AW > BC, 1, 0)))));
            GDCondition1.Name = "GDCondition1";
     
            FormulaData GDCondition2 = IF(BC > BA & BA > AY & AY > AW, -5, IF(BA > BC & BC > AY & AY > AW | BC > AY & AY > BA & BA > AW | BC > BA & BA > AW & AW > AY, -4, IF(BA > BC & BC > AW & AW > AY, -3, IF(AY > BC & BC > BA & BA > AW | BA > AY & AY > BC & BC > AW | BC > AW & AW > BA & BA > AY | BC > AY & AY > AW & AW > BA, -2, IF(AY > BA & BA > BC & BC > AW | BC > AW & AW > AY & AY > BA, -1, 0)))));
            GDCondition2.Name = "GDCondition2";
     
            // Seventh group long foursome AX, AZ, BB, BD.
            FormulaData GWCondition1 = IF(AX > AZ & AZ > BB & BB > BD, 50, IF(AX > AZ & AZ > BD & BD > BB | AX > BB & BB > AZ & AZ > BD | AZ > AX & AX > BB & BB > BD, 40, IF(AZ > AX & AX > BD & BD > BB, 30, IF(AX > BB & BB > BD & BD > AZ | AX > BD & BD > AZ & AZ > BB | AZ > BB & BB > AX & AX > BD | BB > AX & AX > AZ & AZ > BD, 20, IF(AX > BD & BD > BB & BB > AZ | BB > AZ & AZ > AX & AX > BD, 10, 0)))));
            GWCondition1.Name = "GWCondition1";
     
            FormulaData GWCondition2 = IF(BD > BB & BB > AZ & AZ > AX, -50, IF(BB > BD & BD > AZ & AZ > AX | BD > AZ & AZ > BB & BB > AX | BD > BB & BB > AX & AX > AZ, -40, IF(BB > BD & BD > AX & AX > AZ, -30, IF(AZ > BD & BD > BB & BB > AX | BB > AZ & AZ > BD & BD > AX | BD > AX & AX > BB & BB > AZ | BD > AZ & AZ > AX & AX > BB, -20, IF(AZ > BB & BB > BD & BD > AX | BD > AX & AX > AZ & AZ > BB, -10, 0)))));
            GWCondition2.Name = "GWCondition2";
     
            // Eighth group short foursome BE, BG, BI, BK.
            FormulaData HDCondition1 = IF(BE > BG & BG > BI & BI > BK, 5, IF(BE > BG & BG > BK & BK > BI | BE > BI & BI > BG & BG > BK | BG > BE & BE > BI & BI > BK, 4, IF(BG > BE & BE > BK & BK > BI, 3, IF(BE > BI & BI > BK & BK > BG | BE > BK & BK > BG & BG > BI | BG > BI & BI > BE & BE > BK | BI > BE & BE > BG & BG > BK, 2, IF(BE > BK & BK > BI & BI > BG | BI > BG & BG > BE & BE > BK, 1, 0)))));
            HDCondition1.Name = "HDCondition1";
     
            FormulaData HDCondition2 = IF(BK > BI & BI > BG & BG > BE, -5, IF(BI > BK & BK > BG & BG > BE | BK > BG & BG > BI & BI > BE | BK > BI & BI > BE & BE > BG, -4, IF(BI > BK & BK > BE & BE > BG, -3, IF(BG > BK & BK > BI & BI > BE | BI > BG & BG > BK & BK > BE | BK > BE & BE > BI & BI > BG | BK > BG & BG > BE & BE > BI, -2, IF(BG > BI & BI > BK & BK > BE | BK > BE & BE > BG & BG > BI, -1, 0)))));
            HDCondition2.Name = "HDCondition2";
     
            // Eighth group long foursome BF, BH, BJ, BL.
            FormulaData HWCondition1 = IF(BF > BH & BH > BJ & BJ > BL, 50, IF(BF > BH & BH > BL & BL > BJ | BF > BJ & BJ > BH & BH > BL | BH > BF & BF > BJ & BJ > BL, 40, IF(BH > BF & BF > BL & BL > BJ, 30, IF(BF > BJ & BJ > BL & BL > BH | BF > BL & BL > BH & BH > BJ | BH > BJ & BJ > BF & BF > BL | BJ > BF & BF > BH & BH > BL, 20, IF(BF > BL & BL > BJ & BJ > BH | BJ > BH & BH > BF & BF > BL, 10, 0)))));
            HWCondition1.Name = "HWCondition1";
     
            FormulaData HWCondition2 = IF(BL > BJ & BJ > BH & BH > BF, -50, IF(BJ > BL & BL > BH & BH > BF | BL > BH & BH > BJ & BJ > BF | BL > BJ & BJ > BF & BF > BH, -40, IF(BJ > BL & BL > BF & BF > BH, -30, IF(BH > BL & BL > BJ & BJ > BF | BJ > BH & BH > BL & BL > BF | BL > BF & BF > BJ & BJ > BH | BL > BH & BH > BF & BF > BJ, -20, IF(BH > BJ & BJ > BL & BL > BF | BL > BF & BF > BH & BH > BJ, -10, 0)))));
            HWCondition2.Name = "HWCondition2";
     
            // Ninth group short foursome BM, BO, BQ, BS.
            FormulaData IDCondition1 = IF(BM > BO & BO > BQ & BQ > BS, 5, IF(BM > BO & BO > BS & BS > BQ | BM > BQ & BQ > BO & BO > BS | BO > BM & BM > BQ & BQ > BS, 4, IF(BO > BM & BM > BS & BS > BQ, 3, IF(BM > BQ & BQ > BS & BS > BO | BM > BS & BS > BO & BO > BQ | BO > BQ & BQ > BM & BM > BS | BQ > BM & BM > BO & BO > BS, 2, IF(BM > BS & BS > BQ & BQ > BO | BQ > BO & BO > BM & BM > BS, 1, 0)))));
            IDCondition1.Name = "IDCondition1";
     
            FormulaData IDCondition2 = IF(BS > BQ & BQ > BO & BO > BM, -5, IF(BQ > BS & BS > BO & BO > BM | BS > BO & BO > BQ & BQ > BM | BS > BQ & BQ > BM & BM > BO, -4, IF(BQ > BS & BS > BM & BM > BO, -3, IF(BO > BS & BS > BQ & BQ > BM | BQ > BO & BO > BS & BS > BM | BS > BM & BM > BQ & BQ > BO | BS > BO & BO > BM & BM > BQ, -2, IF(BO > BQ & BQ > BS & BS > BM | BS > BM & BM > BO & BO > BQ, -1, 0)))));
            IDCondition2.Name = "IDCondition2";
     
            // Ninth group long foursome BN, BP, BR, BT.
            FormulaData IWCondition1 = IF(BN > BP & BP > BR & BR > BT, 50, IF(BN > BP & BP > BT & BT > BR | BN > BR & BR > BP & BP > BT | BP > BN & BN > BR & BR > BT, 40, IF(BP > BN & BN > BT & BT > BR, 30, IF(BN > BR & BR > BT & BT > BP | BN > BT & BT > BP & BP > BR | BP > BR & BR > BN & BN > BT | BR > BN & BN > BP & BP > BT, 20, IF(BN > BT & BT > BR & BR > BP | BR > BP & BP > BN & BN > BT, 10, 0)))));
            IWCondition1.Name = "IWCondition1";
     
            FormulaData IWCondition2 = IF(BT > BR & BR > BP & BP > BN, -50, IF(BR > BT & BT > BP & BP > BN | BT > BP & BP > BR & BR > BN | BT > BR & BR > BN & BN > BP, -40, IF(BR > BT & BT > BN & BN > BP, -30, IF(BP > BT & BT > BR & BR > BN | BR > BP & BP > BT & BT > BN | BT > BN & BN > BR & BR > BP | BT > BP & BP > BN & BN > BR, -20, IF(BP > BR & BR > BT & BT > BN | BT > BN & BN > BP & BP > BR, -10, 0)))));
            IWCondition2.Name = "IWCondition2";
     
            // Tenth group short foursome BU, BW, BY, CA.
            FormulaData JDCondition1 = IF(BU > BW & BW > BY & BY > CA, 5, IF(BU > BW & BW > CA & CA > BY | BU > BY & BY > BW & BW > CA | BW > BU & BU > BY & BY > CA, 4, IF(BW > BU & BU > CA & CA > BY, 3, IF(BU > BY & BY > CA & CA > BW | BU > CA & CA > BW & BW > BY | BW > BY & BY > BU & BU > CA | BY > BU & BU > BW & BW > CA, 2, IF(BU > CA & CA > BY & BY > BW | BY > BW & BW > BU & BU > CA, 1, 0)))));
            JDCondition1.Name = "JDCondition1";
     
            FormulaData JDCondition2 = IF(CA > BY & BY > BW & BW > BU, -5, IF(BY > CA & CA > BW & BW > BU | CA > BW & BW > BY & BY > BU | CA > BY & BY > BU & BU > BW, -4, IF(BY > CA & CA > BU & BU > BW, -3, IF(BW > CA & CA > BY & BY > BU | BY > BW & BW > CA & CA > BU | CA > BU & BU > BY & BY > BW | CA > BW & BW > BU & BU > BY, -2, IF(BW > BY & BY > CA & CA > BU | CA > BU & BU > BW & BW > BY, -1, 0)))));
            JDCondition2.Name = "JDCondition2";
     
            // Tenth group long foursome BV, BX, BZ, CB, whose last member is the period-265 line.
            FormulaData JWCondition1 = IF(BV > BX & BX > BZ & BZ > CB, 50, IF(BV > BX & BX > CB & CB > BZ | BV > BZ & BZ > BX & BX > CB | BX > BV & BV > BZ & BZ > CB, 40, IF(BX > BV & BV > CB & CB > BZ, 30, IF(BV > BZ & BZ > CB & CB > BX | BV > CB & CB > BX & BX > BZ | BX > BZ & BZ > BV & BV > CB | BZ > BV & BV > BX & BX > CB, 20, IF(BV > CB & CB > BZ & BZ > BX | BZ > BX & BX > BV & BV > CB, 10, 0)))));
            JWCondition1.Name = "JWCondition1";
     
            FormulaData JWCondition2 = IF(CB > BZ & BZ > BX & BX > BV, -50, IF(BZ > CB & CB > BX & BX > BV | CB > BX & BX > BZ & BZ > BV | CB > BZ & BZ > BV & BV > BX, -40, IF(BZ > CB & CB > BV & BV > BX, -30, IF(BX > CB & CB > BZ & BZ > BV | BZ > BX & BX > CB & CB > BV | CB > BV & BV > BZ & BZ > BX | CB > BX & BX > BV & BV > BZ, -20, IF(BX > BZ & BZ > CB & CB > BV | CB > BV & BV > BX & BX > BZ, -10, 0)))));
            JWCondition2.Name = "JWCondition2";
     
            // Net long score for the first group, ranging from -50 to 50.
            FormulaData WT = WCondition1 + WCondition2;
            WT.Name = "WT";
            // Long plus short scores, ranging from -55 to 55. Since TT minus WT equals the short
            // pair's sum, the later test TT >= WT holds exactly when the short score is zero or
            // above. Example: WT=-50 and a short score of 4 give TT=-46, so the test passes.
            FormulaData TT = WCondition1 + WCondition2 + DCondition1 + DCondition2;
            TT.Name = "TT";
            // The same pair of totals follows for each remaining group. Each TT-style total
            // differs from its WT-style partner by only that group's short score.
            FormulaData BWT = BWCondition1 + BWCondition2;
            BWT.Name = "BWT";
            FormulaData BTT = BWCondition1 + BWCondition2 + BDCondition1 + BDCondition2;
            BTT.Name = "BTT";
            FormulaData CWT = CWCondition1 + CWCondition2;
            CWT.Name = "CWT";
            FormulaData CTT = CWCondition1 + CWCondition2 + CDCondition1 + CDCondition2;
            CTT.Name = "CTT";
            FormulaData DWT = DWCondition1 + DWCondition2;
            DWT.Name = "DWT";
            FormulaData DTT = DWCondition1 + DWCondition2 + DDCondition1 + DDCondition2;
            DTT.Name = "DTT";
            FormulaData EWT = EWCondition1 + EWCondition2;
            EWT.Name = "EWT";
            FormulaData ETT = EWCondition1 + EWCondition2 + EDCondition1 + EDCondition2;
            ETT.Name = "ETT";
            FormulaData FWT = FWCondition1 + FWCondition2;
            FWT.Name = "FWT";
            FormulaData FTT = FWCondition1 + FWCondition2 + FDCondition1 + FDCondition2;
            FTT.Name = "FTT";
            FormulaData GWT = GWCondition1 + GWCondition2;
            GWT.Name = "GWT";
            FormulaData GTT = GWCondition1 + GWCondition2 + GDCondition1 + GDCondition2;
            GTT.Name = "GTT";
            FormulaData HWT = HWCondition1 + HWCondition2;
            HWT.Name = "HWT";
            FormulaData HTT = HWCondition1 + HWCondition2 + HDCondition1 + HDCondition2;
            HTT.Name = "HTT";
            FormulaData IWT = IWCondition1 + IWCondition2;
            IWT.Name = "IWT";
            FormulaData ITT = IWCondition1 + IWCondition2 + IDCondition1 + IDCondition2;
            ITT.Name = "ITT";
            FormulaData JWT = JWCondition1 + JWCondition2;
            JWT.Name = "JWT";
            FormulaData JTT = JWCondition1 + JWCondition2 + JDCondition1 + JDCondition2;
            JTT.Name = "JTT";
            // Mean of the ten combined totals. Dividing both sums by 10 does not change which is
            // larger, so TTTotal >= WTTotal holds when the ten short scores add up to zero or
            // more.
            FormulaData TTTotal = (TT + BTT + CTT + DTT + ETT + FTT + GTT + HTT + ITT + JTT) / 10;
            TTTotal.Name = "TTTotal";
            // Mean of the ten long totals, ranging from -50 to 50.
            FormulaData WTTotal = (WT + BWT + CWT + DWT + EWT + FWT + GWT + HWT + IWT + JWT) / 10;
            WTTotal.Name = "WTTotal";

            // Flags A1 to A10 are 1 where a group's short score is at least 0, and 0 otherwise.
            // These series get a name but are not kept in a variable or returned.
            IF(TT >= WT, 1, 0).Name = "A1";
            IF(BTT >= BWT, 1, 0).Name = "A2";
            IF(CTT >= CWT, 1, 0).Name = "A3";
            IF(DTT >= DWT, 1, 0).Name = "A4";
            IF(ETT >= EWT, 1, 0).Name = "A5";
            IF(FTT >= FWT, 1, 0).Name = "A6";
            IF(GTT >= GWT, 1, 0).Name = "A7";
            IF(HTT >= HWT, 1, 0).Name = "A8";
            IF(ITT >= IWT, 1, 0).Name = "A9";
            IF(JTT >= JWT, 1, 0).Name = "A10";
            // Flag for the averaged totals, mirroring the test used by the eleventh row.
            IF(TTTotal >= WTTotal, 1, 0).Name = "A11";
     
            // Constant series that set the chart scale. Width is the number of strips, and lowest
            // and highest give the vertical span.
            FormulaData width = (FormulaData)11;
            width.Name = "width";
            FormulaData lowest = (FormulaData)0;
            lowest.Name = "lowest";
            FormulaData highest = (FormulaData)22;
            highest.Name = "highest";

            // (22 - 0) / 11 = 2, so each strip is two units tall. Changing width, lowest or
            // highest moves every band below.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Each band is the one above minus BandWidth, so band n = 22 - 2n. This gives
            // band1=20, band2=18, and so on down to band11=0, band12=-2 and band13=-4.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            FormulaData band12 = band11 - BandWidth;
            band12.Name = "band12";
            FormulaData band13 = band12 - BandWidth;
            band13.Name = "band13";

            #region Drawing of rectangles

            // Top row, between band1 (20) and band2 (18), shows the tenth (slowest) group. Rows
            // move to faster groups going down the chart. When the test passes, track1 sits on the
            // upper band; otherwise it drops to the lower one. Either way the two tracks together
            // span the same strip.
            FormulaData track1BR1 = IF(JTT >= JWT, band1, band2);
            track1BR1.Name = "track1_BR1";
            track1BR1.SetAttrs("Width2,ColorBlack");
            // Partner of track1, always holding the other band of the strip. When the test flips,
            // the two lines swap levels.
            FormulaData track2BR1 = IF(JTT >= JWT, band2, band1);
            track2BR1.Name = "track2_BR1";
            track2BR1.SetAttrs("Width2,ColorBlack");
            // Turns off the text display for both track lines, as the false argument asks.
            SETTEXTVISIBLE(track1BR1, false);
            SETTEXTVISIBLE(track2BR1, false);
            // Fills the strip with the "up" brush on bars where the tenth group's short score is
            // at least 0.
            FormulaData fillBR1up = FILLRGN(JTT >= JWT, track1BR1, track2BR1);
            fillBR1up.SetAttrs("Brush#FF0000FF");
            // Uses the exact complement of the test above, so every bar gets exactly one of the
            // two fills.
            FormulaData fillBR1down = FILLRGN(JTT < JWT, track1BR1, track2BR1);
            fillBR1down.SetAttrs("Brush#FFFF0000");

            // Second row (18 to 16) shows the ninth group, built the same way as the top row.
            FormulaData track1BR2 = IF(ITT >= IWT, band2, band3);
            track1BR2.Name = "track1_BR2";
            track1BR2.SetAttrs("Width2,ColorBlack");
            FormulaData track2BR2 = IF(ITT >= IWT, band3, band2);
            track2BR2.Name = "track2_BR2";
            track2BR2.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1BR2, false);
            SETTEXTVISIBLE(track2BR2, false);
            FormulaData fillBR2up = FILLRGN(ITT >= IWT, track1BR2, track2BR2);
            fillBR2up.SetAttrs("Brush#FF0000FF");
            FormulaData fillBR2down = FILLRGN(ITT < IWT, track1BR2, track2BR2);
            fillBR2down.SetAttrs("Brush#FFFF0000");

            // Third row (16 to 14) shows the eighth group.
            FormulaData track1BR3 = IF(HTT >= HWT, band3, band4);
            track1BR3.Name = "track1_BR3";
            track1BR3.SetAttrs("Width2,ColorBlack");
            FormulaData track2BR3 = IF(HTT >= HWT, band4, band3);
            track2BR3.Name = "track2_BR3";
            track2BR3.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1BR3, false);
            SETTEXTVISIBLE(track2BR3, false);
            FormulaData fillBR3up = FILLRGN(HTT >= HWT, track1BR3, track2BR3);
            fillBR3up.SetAttrs("Brush#FF0000FF");
            FormulaData fillBR3down = FILLRGN(HTT < HWT, track1BR3, track2BR3);
            fillBR3down.SetAttrs("Brush#FFFF0000");

            // Fourth row (14 to 12) shows the seventh group.
            FormulaData track1BR4 = IF(GTT >= GWT, band4, band5);
            track1BR4.Name = "track1_BR4";
            track1BR4.SetAttrs("Width2,ColorBlack");
            FormulaData track2BR4 = IF(GTT >= GWT, band5, band4);
            track2BR4.Name = "track2_BR4";
            track2BR4.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1BR4, false);
            SETTEXTVISIBLE(track2BR4, false);
            FormulaData fillBR4up = FILLRGN(GTT >= GWT, track1BR4, track2BR4);
            fillBR4up.SetAttrs("Brush#FF0000FF");
            FormulaData fillBR4down = FILLRGN(GTT < GWT, track1BR4, track2BR4);
            fillBR4down.SetAttrs("Brush#FFFF0000");

            // Fifth row (12 to 10) shows the sixth group. It is the last row using the first pair
            // of brushes.
            FormulaData track1BR5 = IF(FTT >= FWT, band5, band6);
            track1BR5.Name = "track1_BR5";
            track1BR5.SetAttrs("Width2,ColorBlack");
            FormulaData track2BR5 = IF(FTT >= FWT, band6, band5);
            track2BR5.Name = "track2_BR5";
            track2BR5.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1BR5, false);
            SETTEXTVISIBLE(track2BR5, false);
            FormulaData fillBR5up = FILLRGN(FTT >= FWT, track1BR5, track2BR5);
            fillBR5up.SetAttrs("Brush#FF0000FF");
            FormulaData fillBR5down = FILLRGN(FTT < FWT, track1BR5, track2BR5);
            fillBR5down.SetAttrs("Brush#FFFF0000");

            // Sixth row (10 to 8) shows the fifth group. From here to row 10, the up and down
            // fills use a second pair of brush values.
            FormulaData track1BR6 = IF(ETT >= EWT, band6, band7);
            track1BR6.Name = "track1_BR6";
            track1BR6.SetAttrs("Width2,ColorBlack");
            FormulaData track2BR6 = IF(ETT >= EWT, band7, band6);
            track2BR6.Name = "track2_BR6";
            track2BR6.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1BR6, false);
            SETTEXTVISIBLE(track2BR6, false);
            FormulaData fillBR6up = FILLRGN(ETT >= EWT, track1BR6, track2BR6);
            // The brush strings here differ from those in rows one to five, so the lower half of
            // the chart is drawn with another pair of fills.
            fillBR6up.SetAttrs("Brush#FF00FFFF");
            FormulaData fillBR6down = FILLRGN(ETT < EWT, track1BR6, track2BR6);
            fillBR6down.SetAttrs("Brush#FFFF00FF");

            // Seventh row (8 to 6) shows the fourth group.
            FormulaData track1BR7 = IF(DTT >= DWT, band7, band8);
            track1BR7.Name = "track1_BR7";
            track1BR7.SetAttrs("Width2,ColorBlack");
            FormulaData track2BR7 = IF(DTT >= DWT, band8, band7);
            track2BR7.Name = "track2_BR7";
            track2BR7.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1BR7, false);
            SETTEXTVISIBLE(track2BR7, false);
            FormulaData fillBR7up = FILLRGN(DTT >= DWT, track1BR7, track2BR7);
            fillBR7up.SetAttrs("Brush#FF00FFFF");
            FormulaData fillBR7down = FILLRGN(DTT < DWT, track1BR7, track2BR7);
            fillBR7down.SetAttrs("Brush#FFFF00FF");

            // Eighth row (6 to 4) shows the third group.
            FormulaData track1BR8 = IF(CTT >= CWT, band8, band9);
            track1BR8.Name = "track1_BR8";
            track1BR8.SetAttrs("Width2,ColorBlack");
            FormulaData track2BR8 = IF(CTT >= CWT, band9, band8);
            track2BR8.Name = "track2_BR8";
            track2BR8.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1BR8, false);
            SETTEXTVISIBLE(track2BR8, false);
            FormulaData fillBR8up = FILLRGN(CTT >= CWT, track1BR8, track2BR8);
            fillBR8up.SetAttrs("Brush#FF00FFFF");
            FormulaData fillBR8down = FILLRGN(CTT < CWT, track1BR8, track2BR8);
            fillBR8down.SetAttrs("Brush#FFFF00FF");

            // Ninth row (4 to 2) shows the second group.
            FormulaData track1BR9 = IF(BTT >= BWT, band9, band10);
            track1BR9.Name = "track1_BR9";
            track1BR9.SetAttrs("Width2,ColorBlack");
            FormulaData track2BR9 = IF(BTT >= BWT, band10, band9);
            track2BR9.Name = "track2_BR9";
            track2BR9.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1BR9, false);
            SETTEXTVISIBLE(track2BR9, false);
            FormulaData fillBR9up = FILLRGN(BTT >= BWT, track1BR9, track2BR9);
            fillBR9up.SetAttrs("Brush#FF00FFFF");
            FormulaData fillBR9down = FILLRGN(BTT < BWT, track1BR9, track2BR9);
            fillBR9down.SetAttrs("Brush#FFFF00FF");

            // Tenth row (2 to 0) shows the first and fastest group, built from periods 4 to 16 and
            // 20 to 80.
            FormulaData track1BR10 = IF(TT >= WT, band10, band11);
            track1BR10.Name = "track1_BR10";
            track1BR10.SetAttrs("Width2,ColorBlack");
            FormulaData track2BR10 = IF(TT >= WT, band11, band10);
            track2BR10.Name = "track2_BR10";
            track2BR10.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1BR10, false);
            SETTEXTVISIBLE(track2BR10, false);
            FormulaData fillBR10up = FILLRGN(TT >= WT, track1BR10, track2BR10);
            fillBR10up.SetAttrs("Brush#FF00FFFF");
            FormulaData fillBR10down = FILLRGN(TT < WT, track1BR10, track2BR10);
            fillBR10down.SetAttrs("Brush#FFFF00FF");

            // Bottom row (0 to -2) uses the averaged totals. It fills up when the sum of all ten
            // short scores is zero or above.
            FormulaData track1BR11 = IF(TTTotal >= WTTotal, band11, band12);
            track1BR11.Name = "track1_BR11";
            track1BR11.SetAttrs("Width2,ColorBlack");
            FormulaData track2BR11 = IF(TTTotal >= WTTotal, band12, band11);
            track2BR11.Name = "track2_BR11";
            track2BR11.SetAttrs("Width2,ColorBlack");
            SETTEXTVISIBLE(track1BR11, false);
            SETTEXTVISIBLE(track2BR11, false);
            FormulaData fillBR11up = FILLRGN(TTTotal >= WTTotal, track1BR11, track2BR11);
            // The up brush here is a third brush value, different from both row groups above. The
            // down brush matches the one used in rows one to five.
            fillBR11up.SetAttrs("Brush#FF00FF00");
            FormulaData fillBR11down = FILLRGN(TTTotal < WTTotal, track1BR11, track2BR11);
            fillBR11down.SetAttrs("Brush#FFFF0000");

            #endregion

            // Returns 44 series: for each of the 11 rows, its two tracks and two fills, listed
            // from the top row to the bottom. All filters, scores and bands reach the chart only
            // through these series.
            return new FormulaPackage(new FormulaData[] {
                    track1BR1,track2BR1,fillBR1up,fillBR1down,
                    track1BR2,track2BR2,fillBR2up,fillBR2down,
                    track1BR3,track2BR3,fillBR3up,fillBR3down,
                    track1BR4,track2BR4,fillBR4up,fillBR4down,
                    track1BR5,track2BR5,fillBR5up,fillBR5down,
                    track1BR6,track2BR6,fillBR6up,fillBR6down,
                    track1BR7,track2BR7,fillBR7up,fillBR7down,
                    track1BR8,track2BR8,fillBR8up,fillBR8down,
                    track1BR9,track2BR9,fillBR9up,fillBR9down,
                    track1BR10,track2BR10,fillBR10up,fillBR10down,
                    track1BR11,track2BR11,fillBR11up,fillBR11down},
                    "");
        }

        /// <summary>
        /// Short display name the host shows for this indicator.
        /// </summary>
        public override string LongName
        {
            get { return "Rank"; }
        }

        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
