/*
 * Builds a single event series from a hundred calls to the [B] output of HK.HK_PctB, arranged as
 * ten groups of ten. Within a group the first argument runs through the multiples 1 to 10 of a
 * base step, from 3 for the B series up to 12 for the P series, while the second argument stays 2.
 * The ten results in each group are blended by a linearly weighted average. Each group average
 * becomes a 0 or 1 flag at the 0.5 level, the flags are summed and scaled to 0..100, and that
 * total is smoothed with MA. Run returns only the CROSSBELOW of the total against its smoothed
 * line, named Event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]

    public class HK_Oracle_Bands_Pct_B_Weighted_XBS: FormulaBase
    {
        public HK_Oracle_Bands_Pct_B_Weighted_XBS() { }

        /// <summary>
        /// Builds every series from DP in a fixed pipeline: fetch, weight per group, threshold,
        /// count, smooth, cross. Later steps read the locals of earlier ones, so a new group needs
        /// its own ten fetches, a weighted line, a flag and a term in Total.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is stored on the base class before any FML, IF, MA or CROSSBELOW call
            // builds a series.
            base.DataProvider = DP;



            // Group B uses base step 3, so its first arguments are 3, 6, ..., 30. Each line is a
            // separate FML request. The same string recurs in other groups and is requested again
            // there; for example, 12 appears as B4, D3, F2 and P1.
            var B1 = FML(DP,  "HK.HK_PctB(3,2)[B]"    );  B1.Name= "B1";
            var B2 = FML(DP,  "HK.HK_PctB(6,2)[B]"    );   B2.Name= "B2";
            var B3 = FML(DP,  "HK.HK_PctB(9,2)[B]"    );   B3.Name= "B3";
            var B4 = FML(DP,  "HK.HK_PctB(12,2)[B]"   );  B4.Name= "B4";
            var B5 = FML(DP,  "HK.HK_PctB(15,2)[B]"   );   B5.Name= "B5";
            var B6 = FML(DP,  "HK.HK_PctB(18,2)[B]"   );  B6.Name= "B6";
            var B7 = FML(DP,  "HK.HK_PctB(21,2)[B]"   );  B7.Name= "B7";
            var B8 = FML(DP,  "HK.HK_PctB(24,2)[B]"   );  B8.Name= "B8";
            var B9 = FML(DP,  "HK.HK_PctB(27,2)[B]"   );  B9.Name= "B9";
            var B10 = FML(DP,  "HK.HK_PctB(30,2)[B]"   );  B10.Name= "B10";
            // Weights 1 to 10 give the longest period the most pull. Dividing by 55, the sum of
            // 1..10, keeps BT inside the range of its inputs. Example: if B7..B10 are 1 and B1..B6
            // are 0, BT = (7+8+9+10)/55 = 34/55 ≈ 0.62, while B10 alone at 1 gives only 10/55 ≈
            // 0.18.
            var BT = (B1 + 2 * B2 + 3 * B3 + 4 * B4 + 5 * B5 + 6 * B6 + 7 * B7 + 8 * B8 + 9 * B9 + 10 * B10) / 55;
            BT.Name = "BT";
            
             // Group D uses base step 4, with arguments 4 to 40.
             var D1 = FML(DP,"HK.HK_PctB(4,2)[B]"  );  D1.Name = "D1";
             var D2 = FML (DP,"HK.HK_PctB(8,2)[B]"  );  D2.Name = "D2";
             var D3 = FML (DP,"HK.HK_PctB(12,2)[B]" );  D3.Name = "D3";
             var D4 = FML (DP,"HK.HK_PctB(16,2)[B]" );  D4.Name = "D4";
             var D5 = FML (DP,"HK.HK_PctB(20,2)[B]" );  D5.Name = "D5";
             var D6 = FML (DP,"HK.HK_PctB(24,2)[B]" );  D6.Name = "D6";
             var D7 = FML (DP,"HK.HK_PctB(28,2)[B]" );  D7.Name = "D7";
             var D8= FML (DP,"HK.HK_PctB(32,2)[B]" );  D8.Name = "D8";
             var D9 = FML (DP,"HK.HK_PctB(36,2)[B]" );  D9.Name = "D9";
             var D10 = FML (DP,"HK.HK_PctB(40,2)[B]");  D10.Name = "D10";
            // Uses the same 1..10 weights over 55 as BT. If a weight here changed without the
            // divisor, this average would leave the scale that the 0.5 test below assumes.
            var DT = (D1 + 2 * D2 + 3 * D3 + 4 * D4 + 5 * D5 + 6 * D6 + 7 * D7 + 8 * D8 + 9 * D9 + 10 * D10) / 55;
            DT.Name = "DT";
            
             // Group E uses base step 5, with arguments 5 to 50.
             var E1 = FML(DP,"HK.HK_PctB(5,2)[B]"  );  E1.Name = "E1";
             var E2 = FML(DP, "HK.HK_PctB(10,2)[B]" );  E2.Name = "E2";
             var E3 = FML(DP, "HK.HK_PctB(15,2)[B]" );  E3.Name = "E3";
             var E4 = FML(DP, "HK.HK_PctB(20,2)[B]" );  E4.Name = "E4";
             var E5 = FML(DP, "HK.HK_PctB(25,2)[B]" );  E5.Name = "E5";
             var E6 = FML(DP, "HK.HK_PctB(30,2)[B]" );  E6.Name = "E6";
             var E7 = FML(DP, "HK.HK_PctB(35,2)[B]" );  E7.Name = "E7";
             var E8 = FML(DP, "HK.HK_PctB(40,2)[B]" );  E8.Name = "E8";
             var E9 = FML(DP, "HK.HK_PctB(45,2)[B]" );  E9.Name = "E9";
             var E10 = FML(DP, "HK.HK_PctB(50,2)[B]");  E10.Name = "E10";
            var ET = (E1 + 2 * E2 + 3 * E3 + 4 * E4 + 5 * E5 + 6 * E6 + 7 * E7 + 8 * E8 + 9 * E9 + 10 * E10) / 55;
            ET.Name = "ET";
            
             // Group F uses base step 6, with arguments 6 to 60.
             var F1 = FML(DP, "HK.HK_PctB(6,2)[B]"  );  F1.Name = "F1";
             var F2 = FML(DP, "HK.HK_PctB(12,2)[B]" );  F2.Name = "F2";
             var F3 = FML(DP, "HK.HK_PctB(18,2)[B]" );  F3.Name = "F3";
             var F4 = FML(DP, "HK.HK_PctB(24,2)[B]" );   F4.Name = "F4";
             var F5 = FML(DP, "HK.HK_PctB(30,2)[B]" );  F5.Name = "F5";
             var F6 = FML(DP, "HK.HK_PctB(36,2)[B]" );  F6.Name = "F6";
             var F7 = FML(DP, "HK.HK_PctB(42,2)[B]" );  F7.Name = "F7";
             var F8 = FML(DP, "HK.HK_PctB(48,2)[B]" );  F8.Name = "F8";
             var F9 = FML (DP, "HK.HK_PctB(54,2)[B]" );  F9.Name = "F9";
             var F10 = FML(DP, "HK.HK_PctB(60,2)[B]");  F10.Name = "F10";
            var FT = (F1 + 2 * F2 + 3 * F3 + 4 * F4 + 5 * F5 + 6 * F6 + 7 * F7 + 8 * F8 + 9 * F9 + 10 * F10) / 55;
            FT.Name = "FT";
            
             // Group G uses base step 7, with arguments 7 to 70.
             var G1 = FML(DP,  "HK.HK_PctB(7,2)[B]"  );  G1.Name = "G1";
             var G2 = FML (DP, "HK.HK_PctB(14,2)[B]" );  G2.Name = "G2";
             var G3 = FML(DP,  "HK.HK_PctB(21,2)[B]" );  G3.Name = "G3";
             var G4 = FML(DP,  "HK.HK_PctB(28,2)[B]" );  G4.Name = "G4";
             var G5 = FML(DP,  "HK.HK_PctB(35,2)[B]" );  G5.Name = "G5";
             var G6 = FML(DP,  "HK.HK_PctB(42,2)[B]" );  G6.Name = "G6";
             var G7 = FML(DP,  "HK.HK_PctB(49,2)[B]" );  G7.Name = "G7";
             var G8 = FML(DP,  "HK.HK_PctB(56,2)[B]" );  G8.Name = "G8";
             var G9 = FML(DP,  "HK.HK_PctB(63,2)[B]" );  G9.Name = "G9";
             var G10 = FML(DP, "HK.HK_PctB(70,2)[B]");  G10.Name = "G10";
            var  GT = (G1 + 2 * G2 + 3 * G3 + 4 * G4 + 5 * G5 + 6 * G6 + 7 * G7 + 8 * G8 + 9 * G9 + 10 * G10) / 55;
             GT.Name = "GT";
            
             // Group J uses base step 8, with arguments 8 to 80.
             var J1 = FML(DP, "HK.HK_PctB(8,2)[B]"  ); J1.Name = "J1";
             var J2 = FML(DP, "HK.HK_PctB(16,2)[B]" ); J2.Name = "J2";
             var J3 = FML(DP, "HK.HK_PctB(24,2)[B]" ); J3.Name = "J3";
             var J4 = FML(DP, "HK.HK_PctB(32,2)[B]" ); J4.Name = "J4";
             var J5 = FML(DP, "HK.HK_PctB(40,2)[B]" ); J5.Name = "J5";
             var J6 = FML(DP, "HK.HK_PctB(48,2)[B]" ); J6.Name = "J6";
             var J7 = FML(DP, "HK.HK_PctB(56,2)[B]" ); J7.Name = "J7";
             var J8 = FML(DP, "HK.HK_PctB(64,2)[B]" ); J8.Name = "J8";
             var J9 = FML(DP, "HK.HK_PctB(72,2)[B]" ); J9.Name = "J9";
             var J10 = FML(DP, "HK.HK_PctB(80,2)[B]");  J10.Name = "J10";
            var JT = (J1 + 2 * J2 + 3 * J3 + 4 * J4 + 5 * J5 + 6 * J6 + 7 * J7 + 8 * J8 + 9 * J9 + 10 * J10) / 55;
            JT.Name = "JT";
            
             // Group K uses base step 9, with arguments 9 to 90.
             var K1 = FML(DP, "HK.HK_PctB(9,2)[B]"  );  K1.Name = "K1";
             var K2 = FML(DP, "HK.HK_PctB(18,2)[B]" );  K2.Name = "K2";
             var K3 = FML(DP, "HK.HK_PctB(27,2)[B]" );  K3.Name = "K3";
             var K4 = FML(DP, "HK.HK_PctB(36,2)[B]" );  K4.Name = "K4";
             var K5 = FML(DP, "HK.HK_PctB(45,2)[B]" );  K5.Name = "K5";
             var K6 = FML(DP, "HK.HK_PctB(54,2)[B]" );  K6.Name = "K6";
             var K7 = FML(DP, "HK.HK_PctB(63,2)[B]" );  K7.Name = "K7";
             var K8 = FML(DP, "HK.HK_PctB(72,2)[B]" );  K8.Name = "K8";
             var K9 = FML(DP, "HK.HK_PctB(81,2)[B]" );  K9.Name = "K9";
             var K10 = FML(DP, "HK.HK_PctB(90,2)[B]");  K10.Name = "K10";
            var KT = (K1 + 2 * K2 + 3 * K3 + 4 * K4 + 5 * K5 + 6 * K6 + 7 * K7 + 8 * K8 + 9 * K9 + 10 * K10) / 55;
            KT.Name = "KT";
            
             // Group M uses base step 10, with arguments 10 to 100.
             var M1 = FML(DP, "HK.HK_PctB(10,2)[B]"  );  M1.Name = "M1";
             var M2 = FML(DP, "HK.HK_PctB(20,2)[B]" );   M2.Name = "M2";
             var M3 = FML(DP, "HK.HK_PctB(30,2)[B]" );   M3.Name = "M3";
             var M4 = FML (DP, "HK.HK_PctB(40,2)[B]");  M4.Name = "M4";
             var M5 = FML(DP, "HK.HK_PctB(50,2)[B]" );  M5.Name = "M5";
             var M6 = FML(DP, "HK.HK_PctB(60,2)[B]");  M6.Name = "M6";
             var M7 = FML(DP, "HK.HK_PctB(70,2)[B]");  M7.Name = "M7";
             var M8 = FML(DP, "HK.HK_PctB(80,2)[B]");  M8.Name = "M8";
             var M9 = FML(DP, "HK.HK_PctB(90,2)[B]");  M9.Name = "M9";
             var M10 = FML(DP, "HK.HK_PctB(100,2)[B]"); M10.Name = "M10";
            var MT = (M1 + 2 * M2 + 3 * M3 + 4 * M4 + 5 * M5 + 6 * M6 + 7 * M7 + 8 * M8 + 9 * M9 + 10 * M10) / 55;
            MT.Name = "MT";
            
             // Group N uses base step 11, with arguments 11 to 110.
             var N1 = FML(DP, "HK.HK_PctB(11,2)[B]" );  N1.Name = "N1";
             var N2 = FML (DP, "HK.HK_PctB(22,2)[B]" );  N2.Name = "N2";
             var N3 = FML (DP, "HK.HK_PctB(33,2)[B]");  N3.Name = "N3";
             var N4 = FML(DP, "HK.HK_PctB(44,2)[B]" );  N4.Name = "N4";
             var N5 = FML(DP, "HK.HK_PctB(55,2)[B]" );  N5.Name = "N5";
             var N6 = FML(DP, "HK.HK_PctB(66,2)[B]" );  N6.Name = "N6";
             var N7 = FML(DP, "HK.HK_PctB(77,2)[B]" );  N7.Name = "N7";
             var N8 = FML(DP, "HK.HK_PctB(88,2)[B]" );  N8.Name = "N8";
             var N9 = FML(DP, "HK.HK_PctB(99,2)[B]" );  N9.Name = "N9";
             var N10 = FML(DP, "HK.HK_PctB(110,2)[B]");  N10.Name = "N10";
            var NT = (N1 + 2 * N2 + 3 * N3 + 4 * N4 + 5 * N5 + 6 * N6 + 7 * N7 + 8 * N8 + 9 * N9 + 10 * N10) / 55;
            NT.Name = "NT";
            
             // Group P uses base step 12, with arguments 12 to 120; 120 is the longest first
             // argument in the file.
             var P1 = FML(DP, "HK.HK_PctB(12,2)[B]"  ); P1.Name = "P1";
             var P2 = FML(DP, "HK.HK_PctB(24,2)[B]" ); P2.Name = "P2";
             var P3 = FML(DP, "HK.HK_PctB(36,2)[B]" ); P3.Name = "P3";
             var P4 = FML(DP, "HK.HK_PctB(48,2)[B]" ); P4.Name = "P4";
             var P5 = FML(DP, "HK.HK_PctB(60,2)[B]" ); P5.Name = "P5";
             var P6 = FML(DP, "HK.HK_PctB(72,2)[B]" ); P6.Name = "P6";
             var P7 = FML(DP, "HK.HK_PctB(84,2)[B]" ); P7.Name = "P7";
             var P8 = FML(DP, "HK.HK_PctB(96,2)[B]" ); P8.Name = "P8";
             var P9 = FML(DP, "HK.HK_PctB(108,2)[B]"); P9.Name = "P9";
             var P10 = FML(DP, "HK.HK_PctB(120,2)[B]"); P10.Name = "P10";
            var PT = (P1 + 2 * P2 + 3 * P3 + 4 * P4 + 5 * P5 + 6 * P6 + 7 * P7 + 8 * P8 + 9 * P9 + 10 * P10) / 55;
            PT.Name = "PT";
            
            // Each flag is 1 when its group average is at or above 0.5 and 0 otherwise, so a value
            // of exactly 0.5 counts. The flag names run A5..A50 in steps of 5, while the groups
            // they read use base steps 3 to 12: A5 reads BT and A50 reads PT.
            var A5 = IF(BT >= .5, 1, 0); A5.Name = "A5";
            var A10 = IF(DT >= .5, 1, 0); A10.Name = "A10";
            var A15 = IF(ET >= .5, 1, 0); A15.Name = "A15";
            var A20 = IF(FT >= .5, 1, 0); A20.Name = "A20";
            var A25 = IF(GT >= .5, 1, 0); A25.Name = "A25";
            var A30 = IF(JT >= .5, 1, 0); A30.Name = "A30";
            var A35 = IF(KT >= .5, 1, 0); A35.Name = "A35";
            var A40 = IF(MT >= .5, 1, 0); A40.Name = "A40";
            var A45 = IF(NT >= .5, 1, 0); A45.Name = "A45";
            var A50 = IF(PT >= .5, 1, 0); A50.Name = "A50";
            // Ten 0/1 flags times 10 put Total on 0..100 in steps of 10. For example, seven groups
            // at or above 0.5 give 70, and all ten give 100.
            var Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Smooths Total with MA at length 3.0, giving TotalA, the reference line that the
            // event compares Total against.
            var TotalA = MA(Total, 3.0);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // CROSSBELOW receives Total first and TotalA second. Swapping the arguments changes
            // which line is tested against which.
            var Event = CROSSBELOW(Total, TotalA); Event.Name = "Event";
            Event.SetAttrs("Width2,ColorRed");
            // The returned package holds the single Event series.
            return new FormulaPackage((new[] { Event }), "");
        }
        /// <summary>
        /// LongName is the same text as the Name given to the returned series.
        /// </summary>
        public override string LongName => "Event";
        public override string Description => "";


    }
}
