/*
 * Builds a chart indicator from one external series, the B output of the HK.HK_PctB formula,
 * requested at 100 period settings that all pass 2 as the second argument. The periods form ten
 * groups, each holding the first ten multiples of a base from 3 to 12. Each group is reduced to a
 * weighted average with weights 1 to 10 divided by 55, and each average becomes a 0/1 flag by
 * comparing it with 0.5. The flags are counted into Total on a 0 to 100 scale, and TotalA smooths
 * that count. The same flags also color ten stacked horizontal strips between fixed band levels,
 * and Run returns Total, TotalA and each strip's tracks and fills in one package.
 */
using System.Linq;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Listed under the HK user category. Run does all the computing, while LongName and
    /// Description only return fixed text.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Pct_B_Weighted : FormulaBase
    {
        /// <summary>
        /// Takes no parameters and sets nothing; every series is built inside Run.
        /// </summary>
        public HK_Oracle_Bands_Pct_B_Weighted()
        {
        }

        /// <summary>
        /// Runs as one straight pass with no C# branching: IF, MA and FILLRGN each build a per-bar
        /// series, and each statement reads only series defined above it, so moving a statement
        /// above an input it uses will not compile.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider on the inherited member before any series is built; each FML
            // call below also receives DP directly.
            DataProvider = DP;
            // Group B uses periods 3, 6, ..., 30, that is k times 3 for k from 1 to 10, and the
            // [B] suffix picks the B output of each result. Every later group follows the same k
            // times base pattern with a larger base.
            FormulaData B1 = FML(DP, "HK.HK_PctB(3,2)[B]");
            B1.Name = "B1";
            FormulaData B2 = FML(DP, "HK.HK_PctB(6,2)[B]");
            B2.Name = "B2";
            FormulaData B3 = FML(DP, "HK.HK_PctB(9,2)[B]");
            B3.Name = "B3";
            // Period 12 is requested again as D3, F2 and P1, so the same setting gets weight 4
            // here, 3 in DT, 2 in FT and 1 in PT.
            FormulaData B4 = FML(DP, "HK.HK_PctB(12,2)[B]");
            B4.Name = "B4";
            FormulaData B5 = FML(DP, "HK.HK_PctB(15,2)[B]");
            B5.Name = "B5";
            FormulaData B6 = FML(DP, "HK.HK_PctB(18,2)[B]");
            B6.Name = "B6";
            FormulaData B7 = FML(DP, "HK.HK_PctB(21,2)[B]");
            B7.Name = "B7";
            FormulaData B8 = FML(DP, "HK.HK_PctB(24,2)[B]");
            B8.Name = "B8";
            FormulaData B9 = FML(DP, "HK.HK_PctB(27,2)[B]");
            B9.Name = "B9";
            FormulaData B10 = FML(DP, "HK.HK_PctB(30,2)[B]");
            B10.Name = "B10";
            // The weights rise with the period and sum to 1+2+...+10 = 55, so BT is a weighted
            // mean of its ten inputs. If all ten inputs equal 0.6, BT = 0.6 × 55 / 55 = 0.6. If
            // only B10 is 1 and the rest are 0, BT = 10 / 55 ≈ 0.18, so one long period alone
            // cannot lift the mean to 0.5.
            FormulaData BT = (B1 + 2 * B2 + 3 * B3 + 4 * B4 + 5 * B5 + 6 * B6 + 7 * B7 + 8 * B8 + 9 * B9 + 10 * B10) / 55;
            BT.Name = "BT";
            // Group D uses base 4, giving periods 4 to 40. The groups after it, E, F, G, J, K, M,
            // N and P, use bases 5 through 12 in turn; the letters skip some of the alphabet, but
            // the bases rise by one each time.
            FormulaData D1 = FML(DP, "HK.HK_PctB(4,2)[B]");
            D1.Name = "D1";
            FormulaData D2 = FML(DP, "HK.HK_PctB(8,2)[B]");
            D2.Name = "D2";
            FormulaData D3 = FML(DP, "HK.HK_PctB(12,2)[B]");
            D3.Name = "D3";
            FormulaData D4 = FML(DP, "HK.HK_PctB(16,2)[B]");
            D4.Name = "D4";
            FormulaData D5 = FML(DP, "HK.HK_PctB(20,2)[B]");
            D5.Name = "D5";
            FormulaData D6 = FML(DP, "HK.HK_PctB(24,2)[B]");
            D6.Name = "D6";
            FormulaData D7 = FML(DP, "HK.HK_PctB(28,2)[B]");
            D7.Name = "D7";
            FormulaData D8 = FML(DP, "HK.HK_PctB(32,2)[B]");
            D8.Name = "D8";
            FormulaData D9 = FML(DP, "HK.HK_PctB(36,2)[B]");
            D9.Name = "D9";
            FormulaData D10 = FML(DP, "HK.HK_PctB(40,2)[B]");
            D10.Name = "D10";
            // As in BT, the longest period in the group gets 10/55, about 18 percent of the
            // result, and the shortest gets 1/55, under 2 percent.
            FormulaData DT = (D1 + 2 * D2 + 3 * D3 + 4 * D4 + 5 * D5 + 6 * D6 + 7 * D7 + 8 * D8 + 9 * D9 + 10 * D10) / 55;
            DT.Name = "DT";
            // Group E uses base 5, giving periods 5 to 50; E6 repeats period 30, which B10 and M3
            // also request.
            FormulaData E1 = FML(DP, "HK.HK_PctB(5,2)[B]");
            E1.Name = "E1";
            FormulaData E2 = FML(DP, "HK.HK_PctB(10,2)[B]");
            E2.Name = "E2";
            FormulaData E3 = FML(DP, "HK.HK_PctB(15,2)[B]");
            E3.Name = "E3";
            FormulaData E4 = FML(DP, "HK.HK_PctB(20,2)[B]");
            E4.Name = "E4";
            FormulaData E5 = FML(DP, "HK.HK_PctB(25,2)[B]");
            E5.Name = "E5";
            FormulaData E6 = FML(DP, "HK.HK_PctB(30,2)[B]");
            E6.Name = "E6";
            FormulaData E7 = FML(DP, "HK.HK_PctB(35,2)[B]");
            E7.Name = "E7";
            FormulaData E8 = FML(DP, "HK.HK_PctB(40,2)[B]");
            E8.Name = "E8";
            FormulaData E9 = FML(DP, "HK.HK_PctB(45,2)[B]");
            E9.Name = "E9";
            FormulaData E10 = FML(DP, "HK.HK_PctB(50,2)[B]");
            E10.Name = "E10";
            FormulaData ET = (E1 + 2 * E2 + 3 * E3 + 4 * E4 + 5 * E5 + 6 * E6 + 7 * E7 + 8 * E8 + 9 * E9 + 10 * E10) / 55;
            ET.Name = "ET";
            FormulaData F1 = FML(DP, "HK.HK_PctB(6,2)[B]");
            F1.Name = "F1";
            FormulaData F2 = FML(DP, "HK.HK_PctB(12,2)[B]");
            F2.Name = "F2";
            FormulaData F3 = FML(DP, "HK.HK_PctB(18,2)[B]");
            F3.Name = "F3";
            FormulaData F4 = FML(DP, "HK.HK_PctB(24,2)[B]");
            F4.Name = "F4";
            FormulaData F5 = FML(DP, "HK.HK_PctB(30,2)[B]");
            F5.Name = "F5";
            FormulaData F6 = FML(DP, "HK.HK_PctB(36,2)[B]");
            F6.Name = "F6";
            FormulaData F7 = FML(DP, "HK.HK_PctB(42,2)[B]");
            F7.Name = "F7";
            FormulaData F8 = FML(DP, "HK.HK_PctB(48,2)[B]");
            F8.Name = "F8";
            FormulaData F9 = FML(DP, "HK.HK_PctB(54,2)[B]");
            F9.Name = "F9";
            FormulaData F10 = FML(DP, "HK.HK_PctB(60,2)[B]");
            F10.Name = "F10";
            FormulaData FT = (F1 + 2 * F2 + 3 * F3 + 4 * F4 + 5 * F5 + 6 * F6 + 7 * F7 + 8 * F8 + 9 * F9 + 10 * F10) / 55;
            FT.Name = "FT";
            // Group G uses base 7, giving periods 7 to 70, with 42 and 63 shared with the F and K
            // groups.
            FormulaData G1 = FML(DP, "HK.HK_PctB(7,2)[B]");
            G1.Name = "G1";
            FormulaData G2 = FML(DP, "HK.HK_PctB(14,2)[B]");
            G2.Name = "G2";
            FormulaData G3 = FML(DP, "HK.HK_PctB(21,2)[B]");
            G3.Name = "G3";
            FormulaData G4 = FML(DP, "HK.HK_PctB(28,2)[B]");
            G4.Name = "G4";
            FormulaData G5 = FML(DP, "HK.HK_PctB(35,2)[B]");
            G5.Name = "G5";
            FormulaData G6 = FML(DP, "HK.HK_PctB(42,2)[B]");
            G6.Name = "G6";
            FormulaData G7 = FML(DP, "HK.HK_PctB(49,2)[B]");
            G7.Name = "G7";
            FormulaData G8 = FML(DP, "HK.HK_PctB(56,2)[B]");
            G8.Name = "G8";
            FormulaData G9 = FML(DP, "HK.HK_PctB(63,2)[B]");
            G9.Name = "G9";
            FormulaData G10 = FML(DP, "HK.HK_PctB(70,2)[B]");
            G10.Name = "G10";
            FormulaData GT = (G1 + 2 * G2 + 3 * G3 + 4 * G4 + 5 * G5 + 6 * G6 + 7 * G7 + 8 * G8 + 9 * G9 + 10 * G10) / 55;
            GT.Name = "GT";
            FormulaData J1 = FML(DP, "HK.HK_PctB(8,2)[B]");
            J1.Name = "J1";
            FormulaData J2 = FML(DP, "HK.HK_PctB(16,2)[B]");
            J2.Name = "J2";
            FormulaData J3 = FML(DP, "HK.HK_PctB(24,2)[B]");
            J3.Name = "J3";
            FormulaData J4 = FML(DP, "HK.HK_PctB(32,2)[B]");
            J4.Name = "J4";
            FormulaData J5 = FML(DP, "HK.HK_PctB(40,2)[B]");
            J5.Name = "J5";
            FormulaData J6 = FML(DP, "HK.HK_PctB(48,2)[B]");
            J6.Name = "J6";
            FormulaData J7 = FML(DP, "HK.HK_PctB(56,2)[B]");
            J7.Name = "J7";
            FormulaData J8 = FML(DP, "HK.HK_PctB(64,2)[B]");
            J8.Name = "J8";
            FormulaData J9 = FML(DP, "HK.HK_PctB(72,2)[B]");
            J9.Name = "J9";
            FormulaData J10 = FML(DP, "HK.HK_PctB(80,2)[B]");
            J10.Name = "J10";
            FormulaData JT = (J1 + 2 * J2 + 3 * J3 + 4 * J4 + 5 * J5 + 6 * J6 + 7 * J7 + 8 * J8 + 9 * J9 + 10 * J10) / 55;
            JT.Name = "JT";
            FormulaData K1 = FML(DP, "HK.HK_PctB(9,2)[B]");
            K1.Name = "K1";
            FormulaData K2 = FML(DP, "HK.HK_PctB(18,2)[B]");
            K2.Name = "K2";
            FormulaData K3 = FML(DP, "HK.HK_PctB(27,2)[B]");
            K3.Name = "K3";
            FormulaData K4 = FML(DP, "HK.HK_PctB(36,2)[B]");
            K4.Name = "K4";
            FormulaData K5 = FML(DP, "HK.HK_PctB(45,2)[B]");
            K5.Name = "K5";
            FormulaData K6 = FML(DP, "HK.HK_PctB(54,2)[B]");
            K6.Name = "K6";
            FormulaData K7 = FML(DP, "HK.HK_PctB(63,2)[B]");
            K7.Name = "K7";
            FormulaData K8 = FML(DP, "HK.HK_PctB(72,2)[B]");
            K8.Name = "K8";
            FormulaData K9 = FML(DP, "HK.HK_PctB(81,2)[B]");
            K9.Name = "K9";
            FormulaData K10 = FML(DP, "HK.HK_PctB(90,2)[B]");
            K10.Name = "K10";
            FormulaData KT = (K1 + 2 * K2 + 3 * K3 + 4 * K4 + 5 * K5 + 6 * K6 + 7 * K7 + 8 * K8 + 9 * K9 + 10 * K10) / 55;
            KT.Name = "KT";
            // Group M uses base 10, giving periods 10 to 100; every M period also appears in at
            // least one other group.
            FormulaData M1 = FML(DP, "HK.HK_PctB(10,2)[B]");
            M1.Name = "M1";
            FormulaData M2 = FML(DP, "HK.HK_PctB(20,2)[B]");
            M2.Name = "M2";
            FormulaData M3 = FML(DP, "HK.HK_PctB(30,2)[B]");
            M3.Name = "M3";
            FormulaData M4 = FML(DP, "HK.HK_PctB(40,2)[B]");
            M4.Name = "M4";
            FormulaData M5 = FML(DP, "HK.HK_PctB(50,2)[B]");
            M5.Name = "M5";
            FormulaData M6 = FML(DP, "HK.HK_PctB(60,2)[B]");
            M6.Name = "M6";
            FormulaData M7 = FML(DP, "HK.HK_PctB(70,2)[B]");
            M7.Name = "M7";
            FormulaData M8 = FML(DP, "HK.HK_PctB(80,2)[B]");
            M8.Name = "M8";
            FormulaData M9 = FML(DP, "HK.HK_PctB(90,2)[B]");
            M9.Name = "M9";
            FormulaData M10 = FML(DP, "HK.HK_PctB(100,2)[B]");
            M10.Name = "M10";
            FormulaData MT = (M1 + 2 * M2 + 3 * M3 + 4 * M4 + 5 * M5 + 6 * M6 + 7 * M7 + 8 * M8 + 9 * M9 + 10 * M10) / 55;
            MT.Name = "MT";
            FormulaData N1 = FML(DP, "HK.HK_PctB(11,2)[B]");
            N1.Name = "N1";
            FormulaData N2 = FML(DP, "HK.HK_PctB(22,2)[B]");
            N2.Name = "N2";
            FormulaData N3 = FML(DP, "HK.HK_PctB(33,2)[B]");
            N3.Name = "N3";
            FormulaData N4 = FML(DP, "HK.HK_PctB(44,2)[B]");
            N4.Name = "N4";
            FormulaData N5 = FML(DP, "HK.HK_PctB(55,2)[B]");
            N5.Name = "N5";
            FormulaData N6 = FML(DP, "HK.HK_PctB(66,2)[B]");
            N6.Name = "N6";
            FormulaData N7 = FML(DP, "HK.HK_PctB(77,2)[B]");
            N7.Name = "N7";
            FormulaData N8 = FML(DP, "HK.HK_PctB(88,2)[B]");
            N8.Name = "N8";
            FormulaData N9 = FML(DP, "HK.HK_PctB(99,2)[B]");
            N9.Name = "N9";
            FormulaData N10 = FML(DP, "HK.HK_PctB(110,2)[B]");
            N10.Name = "N10";
            FormulaData NT = (N1 + 2 * N2 + 3 * N3 + 4 * N4 + 5 * N5 + 6 * N6 + 7 * N7 + 8 * N8 + 9 * N9 + 10 * N10) / 55;
            NT.Name = "NT";
            FormulaData P1 = FML(DP, "HK.HK_PctB(12,2)[B]");
            P1.Name = "P1";
            FormulaData P2 = FML(DP, "HK.HK_PctB(24,2)[B]");
            P2.Name = "P2";
            FormulaData P3 = FML(DP, "HK.HK_PctB(36,2)[B]");
            P3.Name = "P3";
            FormulaData P4 = FML(DP, "HK.HK_PctB(48,2)[B]");
            P4.Name = "P4";
            FormulaData P5 = FML(DP, "HK.HK_PctB(60,2)[B]");
            P5.Name = "P5";
            FormulaData P6 = FML(DP, "HK.HK_PctB(72,2)[B]");
            P6.Name = "P6";
            FormulaData P7 = FML(DP, "HK.HK_PctB(84,2)[B]");
            P7.Name = "P7";
            FormulaData P8 = FML(DP, "HK.HK_PctB(96,2)[B]");
            P8.Name = "P8";
            FormulaData P9 = FML(DP, "HK.HK_PctB(108,2)[B]");
            P9.Name = "P9";
            // Period 120 is the longest requested, ten times the base 12 of the last group.
            FormulaData P10 = FML(DP, "HK.HK_PctB(120,2)[B]");
            P10.Name = "P10";
            FormulaData PT = (P1 + 2 * P2 + 3 * P3 + 4 * P4 + 5 * P5 + 6 * P6 + 7 * P7 + 8 * P8 + 9 * P9 + 10 * P10) / 55;
            PT.Name = "PT";

            
            // Each flag is 1 when its group's weighted average is at least 0.5 and 0 otherwise, so
            // a value of exactly 0.5 counts as 1. The number in a flag's name is five times its
            // group's position: A5 reads BT (base 3), A10 reads DT (base 4), and so on up to A50,
            // which reads PT (base 12).
            FormulaData A5 = IF(BT >= 0.5, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(DT >= 0.5, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(ET >= 0.5, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(FT >= 0.5, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(GT >= 0.5, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(JT >= 0.5, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(KT >= 0.5, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(MT >= 0.5, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(NT >= 0.5, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(PT >= 0.5, 1, 0);
            A50.Name = "A50";

            // Sums the ten 0/1 flags and scales by 10, so Total runs from 0 to 100 in steps of 10.
            // For example, seven flags at 1 give 70, and all ten at 0 give 0.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            // Total uses the same 0 to 100 range that the strips below cover, since band1 is 100
            // and band11 is 0.
            Total.SetAttrs("Width2,ColorBlack");
            // TotalA is MA of Total over 3 bars. With Total at 60, 70 and 80 on three bars, it
            // reads 70 on the last of them.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Variables
            FormulaData width = 11;
            // width is the number of band steps below highest, not a line width. With highest 110
            // and lowest 0, BandWidth is 110 / 11 = 10.
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // band1 is one BandWidth below highest, so the top strip starts at 100, not 110. Each
            // next band subtracts another BandWidth, giving 100, 90, ..., 10, 0 for band1 to
            // band11. Changing width, lowest or highest moves every band together.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            // band11 works out to 0, equal to lowest; ten strips need eleven edges, which is why
            // width is 11.
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");

            // Start: ordered from highest line
           

            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            // track1 and track2 hold the same two edges, band1 and band2, in either state; the
            // flag only swaps which track holds the upper edge. When A50 is 1, track1 is 100 and
            // track2 is 90; when A50 is 0, it is the reverse.
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // On each bar exactly one of the two fills applies, because A50 is only ever 1 or 0.
            // R1 covers the strip where A50 is 1 and R2 where it is 0, each with its own brush
            // value, so the strip shows the flag's state bar by bar.
            FormulaData R1 = FILLRGN(A50 == 1, track1_AR50, track2_AR50);
            R1.SetAttrs("Brush#70008000");
            FormulaData R2 = FILLRGN(A50 == 0, track1_AR50, track2_AR50);
            R2.SetAttrs("Brush#70800000");

            // Strips step down one band per flag: A45 spans band2 to band3 (90 to 80), A40 spans
            // 80 to 70, and so on. Flags from larger base periods therefore sit higher on the
            // chart.
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            // Region numbers continue in pairs, odd for the fill where the flag is 1 and even for
            // the fill where it is 0, so R3 and R4 belong to A45.
            FormulaData R3 = FILLRGN(A45 == 1, track1_AR45, track2_AR45);
            R3.SetAttrs("Brush#70008000");
            FormulaData R4 = FILLRGN(A45 == 0, track1_AR45, track2_AR45);
            R4.SetAttrs("Brush#70800000");

            // A40 spans band3 to band4, 80 to 70, and uses the same swap and paired-fill pattern
            // as the strips above it.
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData R5 = FILLRGN(A40 == 1, track1_AR40, track2_AR40);
            R5.SetAttrs("Brush#70008000");
            FormulaData R6 = FILLRGN(A40 == 0, track1_AR40, track2_AR40);
            R6.SetAttrs("Brush#70800000");

            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData R7 = FILLRGN(A35 == 1, track1_AR35, track2_AR35);
            R7.SetAttrs("Brush#70008000");
            FormulaData R8 = FILLRGN(A35 == 0, track1_AR35, track2_AR35);
            R8.SetAttrs("Brush#70800000");

            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData R9 = FILLRGN(A30 == 1, track1_AR30, track2_AR30);
            R9.SetAttrs("Brush#70008000");
            FormulaData R10 = FILLRGN(A30 == 0, track1_AR30, track2_AR30);
            R10.SetAttrs("Brush#70800000");

            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData R11 = FILLRGN(A25 == 1, track1_AR25, track2_AR25);
            R11.SetAttrs("Brush#70008000");
            FormulaData R12 = FILLRGN(A25 == 0, track1_AR25, track2_AR25);
            R12.SetAttrs("Brush#70800000");

            // A20 spans band7 to band8, 40 to 30; the tracks again trade edges when the flag
            // changes.
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData R13 = FILLRGN(A20 == 1, track1_AR20, track2_AR20);
            R13.SetAttrs("Brush#70008000");
            FormulaData R14 = FILLRGN(A20 == 0, track1_AR20, track2_AR20);
            R14.SetAttrs("Brush#70800000");

            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData R15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15);
            R15.SetAttrs("Brush#70008000");
            FormulaData R16 = FILLRGN(A15 == 0, track1_AR15, track2_AR15);
            R16.SetAttrs("Brush#70800000");

            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData R17 = FILLRGN(A10 == 1, track1_AR10, track2_AR10);
            R17.SetAttrs("Brush#70008000");
            FormulaData R18 = FILLRGN(A10 == 0, track1_AR10, track2_AR10);
            R18.SetAttrs("Brush#70800000");

            // The bottom strip uses band10 and band11 (10 and 0), so its lower edge rests on
            // lowest.
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            // R19 and R20 close the run of twenty regions, two for each of the ten flags.
            FormulaData R19 = FILLRGN(A5 == 1, track1_AR5, track2_AR5);
            R19.SetAttrs("Brush#70008000");
            FormulaData R20 = FILLRGN(A5 == 0, track1_AR5, track2_AR5);
            R20.SetAttrs("Brush#70800000");

            //Start For status Bar

            SETTEXTVISIBLE(track1_AR5, false);
            // The tracks only ever hold band constants, so text is turned off for both tracks of
            // every strip, going up from A5 to A50. Total, TotalA and the fill regions are not
            // given this call.
            SETTEXTVISIBLE(track2_AR5, false);

            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);

            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);

            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR20, false);

            SETTEXTVISIBLE(track1_AR25, false);
            SETTEXTVISIBLE(track2_AR25, false);

            SETTEXTVISIBLE(track1_AR30, false);
            SETTEXTVISIBLE(track2_AR30, false);

            SETTEXTVISIBLE(track1_AR35, false);
            SETTEXTVISIBLE(track2_AR35, false);

            SETTEXTVISIBLE(track1_AR40, false);
            SETTEXTVISIBLE(track2_AR40, false);

            SETTEXTVISIBLE(track1_AR45, false);
            SETTEXTVISIBLE(track2_AR45, false);

            SETTEXTVISIBLE(track1_AR50, false);
            SETTEXTVISIBLE(track2_AR50, false);


            // The package lists Total and TotalA first, then each strip from top (A50) to bottom
            // (A5), with its two tracks followed by its two fills. The flags, the weighted
            // averages and the 100 input series are computed but not listed, so any new series
            // must be added to this array to be returned.
            FormulaPackage fmlPackage = new FormulaPackage(new FormulaData[]
                                     {
                                      Total,
                                      TotalA,
                                      track1_AR50,
                                      track2_AR50,
                                      R1,
                                      R2,
                                      track1_AR45,
                                      track2_AR45,
                                      R3,
                                      R4,
                                      track1_AR40,
                                      track2_AR40,
                                      R5,
                                      R6,
                                      track1_AR35,
                                      track2_AR35,
                                      R7,
                                      R8,
                                      track1_AR30,
                                      track2_AR30,
                                      R9,
                                      R10,
                                      track1_AR25,
                                      track2_AR25,
                                      R11,
                                      R12,
                                      track1_AR20,
                                      track2_AR20,
                                      R13,
                                      R14,
                                      track1_AR15,
                                      track2_AR15,
                                      R15,
                                      R16,
                                      track1_AR10,
                                      track2_AR10,
                                      R17,
                                      R18,
                                      track1_AR5,
                                      track2_AR5,
                                      R19,
                                      R20
                                      }, ""
                );



            // The returned package is built fresh on each call to Run.
            return fmlPackage;
        }

        /// <summary>
        /// Fixed display name; it does not depend on the inputs or on Run.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
