/*
 * Builds, for ten look-back windows of 2 to 11 bars, a switching level from the H and L series,
 * and turns crossings of C against that level into long, short and signal series. For each window,
 * a D1/D2 pair of levels is derived, crossing events are taken against C, and BARSSINCE compares
 * which crossing happened more recently to set a Long and a Short flag. The Long flags become 0/1
 * values that are summed into Total, with copies shifted back one to four bars, and each window
 * also gets a -1/0/1 signal. All of this runs inside Run, each series built from ones defined
 * above it, and the named results are returned together in one FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK {
    /// <summary>
    /// Places the formula under the "HK" user category.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_PS_Day_Range_Switch_2_Thru_11_Template : FormulaBase {
        public HK_PS_Day_Range_Switch_2_Thru_11_Template() { }
        /// <summary>
        /// Builds every series from the given provider and returns 85 of them: 20 flags, 10 counts,
        /// Total with 4 shifts, 40 shifted counts and 10 signals; the level and crossing series are
        /// only intermediate.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP) {
            // The provider is stored on the inherited DataProvider property before the first
            // series expression below is built.
            DataProvider = DP;


            #region User Code Section 1
			


			// Two-bar window, offsets 0 and 1. If C is above the previous bar's two-bar maximum of
			// H, AD1 drops to the two-bar minimum of L; otherwise it sits at the two-bar maximum
			// of H. Example: previous max 105 and C 106, with L 100 now and 98 before, gives AD1 =
			// 98; C 104 with a current max H of 107 gives 107.
			var AD1 = IF(C > REF(MAX(H, REF(H, 1)), 1), MIN(L, REF(L, 1)), MAX(H, REF(H, 1))); AD1.Name = "AD1";
			// Mirror of AD1: if C is below the previous bar's two-bar minimum of L, the level
			// jumps to the two-bar maximum of H, otherwise it stays at the two-bar minimum of L.
			// Example: previous min 98 and C 97 gives the max of H; C 99 gives the min of L.
			var AD2 = IF(C < REF(MIN(L, REF(L, 1)), 1), MAX(H, REF(H, 1)), MIN(L, REF(L, 1))); AD2.Name = "AD2";
			
			// Three-bar window, offsets 0 to 2. Each later letter adds one older bar, up to JD at
			// offsets 0 to 10, so the letter's window length, 2 to 11, matches the A2 to A11
			// suffix below. Changing a window means editing all three MAX/MIN nests in both lines,
			// including the one inside the REF(..., 1) condition.
			var BD1 = IF(C > REF(MAX(H, MAX(REF(H, 1),REF(H, 2))), 1), MIN(L, MIN(REF(L, 1), REF(L, 2))), MAX(H, MAX(REF(H, 1), REF(H, 2)))); BD1.Name = "BD1";
			var BD2 = IF(C < REF(MIN(L, MIN(REF(L, 1), REF(L, 2))), 1), MAX(H, MAX(REF(H, 1), REF(H, 2))), MIN(L, MIN(REF(L, 1), REF(L, 2)))); BD2.Name = "BD2";
			
			// The condition's MAX nest lists REF(H, 3) before offsets 1 and 2; MAX does not depend
			// on order, so it still covers offsets 0 to 3, like the other nests on this line.
			var CD1 = IF(C > REF(MAX(H, MAX(REF(H, 3), MAX(REF(H, 1), REF(H, 2)))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), REF(L, 3)))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), REF(H, 3))))); CD1.Name = "CD1";
			var CD2 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), REF(L, 3)))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), REF(H, 3)))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), REF(L, 3))))); CD2.Name = "CD2";
			
			// Five-bar window, offsets 0 to 4.
			var DD1 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF (H, 2), MAX(REF(H, 3), REF(H, 4))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), REF(L, 4))))), MAX(H, MAX(REF(H, 1), MAX(REF (H, 2), MAX(REF(H, 3), REF(H, 4)))))); DD1.Name = "DD1";
			var DD2 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), REF(L, 4))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF (H, 2), MAX(REF (H, 3), REF(H, 4))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), REF(L, 4)))))); DD2.Name = "DD2";
			
			// From here each pair only lengthens the nests: ED covers six bars, FD seven, GD
			// eight, HD nine and ID ten.
			var ED1 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), REF(H, 5)))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), REF(L, 5)))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), REF(H, 5))))))); ED1.Name = "ED1";
			var ED2 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), REF(L, 5)))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), REF(H, 5)))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), REF(L, 5))))))); ED2.Name = "ED2";

			var FD1 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), REF(H, 6))))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), REF(L, 6))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), REF(H, 6)))))))); FD1.Name = "FD1";
			var FD2 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), REF(L, 6))))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), REF(H, 6))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), REF(L, 6)))))))); FD2.Name = "FD2";

			var GD1 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), REF(H, 7)))))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), REF(L, 7)))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), REF(H, 7))))))))); GD1.Name = "GD1";
			var GD2 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), REF(L, 7)))))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), REF(H, 7)))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), REF(L, 7))))))))); GD2.Name = "GD2";

			var HD1 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), REF(H, 8))))))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), REF(L, 8))))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), REF(H, 8)))))))))); HD1.Name = "HD1";
			var HD2 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), REF(L, 8))))))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), REF(H, 8))))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), REF(L, 8)))))))))); HD2.Name = "HD2";

			var ID1 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), REF(H, 9)))))))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), REF(L, 9)))))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), REF(H, 9))))))))))); ID1.Name = "ID1";
			var ID2 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), REF(L, 9)))))))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), REF(H, 9)))))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), REF(L, 9))))))))))); ID2.Name = "ID2";

			// Eleven-bar window, offsets 0 to 10, the widest look-back in the set.
			var JD1 = IF(C > REF(MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), MAX(REF(H, 9), REF(H, 10))))))))))), 1), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), MIN(REF(L, 9), REF(L, 10))))))))))), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), MAX(REF(H, 9), REF(H, 10)))))))))))); JD1.Name = "JD1";
			var JD2 = IF(C < REF(MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), MIN(REF(L, 9), REF(L, 10))))))))))), 1), MAX(H, MAX(REF(H, 1), MAX(REF(H, 2), MAX(REF(H, 3), MAX(REF(H, 4), MAX(REF(H, 5), MAX(REF(H, 6), MAX(REF(H, 7), MAX(REF(H, 8), MAX(REF(H, 9), REF(H, 10))))))))))), MIN(L, MIN(REF(L, 1), MIN(REF(L, 2), MIN(REF(L, 3), MIN(REF(L, 4), MIN(REF(L, 5), MIN(REF(L, 6), MIN(REF(L, 7), MIN(REF(L, 8), MIN(REF(L, 9), REF(L, 10)))))))))))); JD2.Name = "JD2";

			// Each letter gets two crossing series: the "a" series passes C then D1 to CROSS, and
			// the "b" series passes D2 then C, so the argument order is swapped between the pair.
			var aa = CROSS(C, AD1); aa.Name = "aa"; var ab = CROSS(AD2, C); ab.Name = "ab";
			var ba = CROSS(C, BD1); ba.Name = "ba"; var bb = CROSS(BD2, C); bb.Name = "bb";
			var ca = CROSS(C, CD1); ca.Name = "ca"; var cb = CROSS(CD2, C); cb.Name = "cb";
			var da = CROSS(C, DD1); da.Name = "da"; var db = CROSS(DD2, C); db.Name = "db";
			var ea = CROSS(C, ED1); ea.Name = "ea"; var eb = CROSS(ED2, C); eb.Name = "eb";
			var fa = CROSS(C, FD1); fa.Name = "fa"; var fb = CROSS(FD2, C); fb.Name = "fb";
			var ga = CROSS(C, GD1); ga.Name = "ga"; var gb = CROSS(GD2, C); gb.Name = "gb";	
			var ha = CROSS(C, HD1); ha.Name = "ha"; var hb = CROSS(HD2, C); hb.Name = "hb";
			var ia = CROSS(C, ID1); ia.Name = "ia"; var ib = CROSS(ID2, C); ib.Name = "ib";
			var ja = CROSS(C, JD1); ja.Name = "ja"; var jb = CROSS(JD2, C); jb.Name = "jb";

			// aLong holds when the latest aa event is fewer bars back than the latest ab event,
			// and aShort holds when it is more. Example: aa 3 bars ago and ab 7 bars ago gives
			// aLong true and aShort false. Equal counts make both false. Long flags get the green
			// attribute and short flags the red one.
			var aLong = BARSSINCE(aa) < BARSSINCE(ab); aLong.Name = "aLong"; aLong.SetAttrs("ColorGreen");
			var aShort = BARSSINCE(aa) > BARSSINCE(ab); aShort.Name = "aShort"; aShort.SetAttrs("ColorRed");

			var bLong = BARSSINCE(ba) < BARSSINCE(bb); bLong.Name = "bLong"; bLong.SetAttrs("ColorGreen");
			var bShort = BARSSINCE(ba) > BARSSINCE(bb); bShort.Name = "bShort"; bShort.SetAttrs("ColorRed");

			var cLong = BARSSINCE(ca) < BARSSINCE(cb); cLong.Name = "cLong"; cLong.SetAttrs("ColorGreen");
			var cShort = BARSSINCE(ca) > BARSSINCE(cb); cShort.Name = "cShort"; cShort.SetAttrs("ColorRed");

			var dLong = BARSSINCE(da) < BARSSINCE(db); dLong.Name = "dLong"; dLong.SetAttrs("ColorGreen");
			var dShort = BARSSINCE(da) > BARSSINCE(db); dShort.Name = "dShort"; dShort.SetAttrs("ColorRed");

			var eLong = BARSSINCE(ea) < BARSSINCE(eb); eLong.Name = "eLong"; eLong.SetAttrs("ColorGreen");
			var eShort = BARSSINCE(ea) > BARSSINCE(eb); eShort.Name = "eShort"; eShort.SetAttrs("ColorRed");

			var fLong = BARSSINCE(fa) < BARSSINCE(fb); fLong.Name = "fLong"; fLong.SetAttrs("ColorGreen");
			var fShort = BARSSINCE(fa) > BARSSINCE(fb); fShort.Name = "fShort"; fShort.SetAttrs("ColorRed");

			var gLong = BARSSINCE(ga) < BARSSINCE(gb); gLong.Name = "gLong"; gLong.SetAttrs("ColorGreen");
			var gShort = BARSSINCE(ga) > BARSSINCE(gb); gShort.Name = "gShort"; gShort.SetAttrs("ColorRed");

			var hLong = BARSSINCE(ha) < BARSSINCE(hb); hLong.Name = "hLong"; hLong.SetAttrs("ColorGreen");
			var hShort = BARSSINCE(ha) > BARSSINCE(hb); hShort.Name = "hShort"; hShort.SetAttrs("ColorRed");

			var iLong = BARSSINCE(ia) < BARSSINCE(ib); iLong.Name = "iLong"; iLong.SetAttrs("ColorGreen");
			var iShort = BARSSINCE(ia) > BARSSINCE(ib); iShort.Name = "iShort"; iShort.SetAttrs("ColorRed");

			// Same comparison on the eleven-bar crossings.
			var jLong = BARSSINCE(ja) < BARSSINCE(jb); jLong.Name = "jLong"; jLong.SetAttrs("ColorGreen");
			var jShort = BARSSINCE(ja) > BARSSINCE(jb); jShort.Name = "jShort"; jShort.SetAttrs("ColorRed");

			#endregion


			#region User Code Section 3
			

			// Maps each Long flag to 1 or 0, numbered by window length: A2 comes from the two-bar
			// a series and A11 from the eleven-bar j series. Only the Long side is counted here;
			// the Short flags feed the signals further down.
			var A2 = IF(aLong == 1, 1, 0 ); A2.Name = "A2";
			var A3 = IF(bLong == 1, 1, 0 ); A3.Name = "A3";
			var A4 = IF(cLong == 1, 1, 0 ); A4.Name = "A4";
			var A5 = IF(dLong == 1, 1, 0 ); A5.Name = "A5";
			var A6 = IF(eLong == 1, 1, 0 ); A6.Name = "A6";
			var A7 = IF(fLong == 1, 1, 0 ); A7.Name = "A7";
			var A8 = IF(gLong == 1, 1, 0 ); A8.Name = "A8";
			var A9 = IF(hLong == 1, 1, 0 ); A9.Name = "A9";
			var A10 = IF(iLong == 1, 1, 0 ); A10.Name = "A10";
			var A11 = IF(jLong == 1, 1, 0 ); A11.Name = "A11";

			// Counts how many of the ten windows are currently long, so it ranges from 0 to 10.
			// Example: windows 2, 3 and 5 long and the rest not gives 3.
			var Total = A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11; Total.Name = "Total";
			// Total shifted back four bars; together with the three lines after it, the output
			// carries the last five Total values side by side.
			var R4Total = REF(Total, 4); R4Total.Name = "R4Total";
			var R3Total = REF(Total, 3); R3Total.Name = "R3Total";
			var R2Total = REF(Total, 2); R2Total.Name = "R2Total";
			var R1Total = REF(Total, 1); R1Total.Name = "R1Total";






			
			// The same one-to-four-bar shifts are taken for each A series. The R number is the
			// shift and the A suffix is the window length, so R2A7 is A7 two bars earlier.
			var R4A2 = REF(A2, 4); R4A2.Name = "R4A2";
			var R3A2 = REF(A2, 3); R3A2.Name = "R3A2";
			var R2A2 = REF(A2, 2); R2A2.Name = "R2A2";
			var R1A2 = REF(A2, 1); R1A2.Name = "R1A2";



			var R4A3 = REF(A3, 4); R4A3.Name = "R4A3";
			var R3A3 = REF(A3, 3); R3A3.Name = "R3A3";
			var R2A3 = REF(A3, 2); R2A3.Name = "R2A3";
			var R1A3 = REF(A3, 1); R1A3.Name = "R1A3";



			var R4A4 = REF(A4, 4); R4A4.Name = "R4A4";
			var R3A4 = REF(A4, 3); R3A4.Name = "R3A4";
			var R2A4 = REF(A4, 2); R2A4.Name = "R2A4";
			var R1A4 = REF(A4, 1); R1A4.Name = "R1A4";



			var R4A5 = REF(A5, 4); R4A5.Name = "R4A5";
			var R3A5 = REF(A5, 3); R3A5.Name = "R3A5";
			var R2A5 = REF(A5, 2); R2A5.Name = "R2A5";
			var R1A5 = REF(A5, 1); R1A5.Name = "R1A5";



			var R4A6 = REF(A6, 4); R4A6.Name = "R4A6";
			var R3A6 = REF(A6, 3); R3A6.Name = "R3A6";
			var R2A6 = REF(A6, 2); R2A6.Name = "R2A6";
			var R1A6 = REF(A6, 1); R1A6.Name = "R1A6";



			var R4A7 = REF(A7, 4); R4A7.Name = "R4A7";
			var R3A7 = REF(A7, 3); R3A7.Name = "R3A7";
			var R2A7 = REF(A7, 2); R2A7.Name = "R2A7";
			var R1A7 = REF(A7, 1); R1A7.Name = "R1A7";



			var R4A8 = REF(A8, 4); R4A8.Name = "R4A8";
			var R3A8 = REF(A8, 3); R3A8.Name = "R3A8";
			var R2A8 = REF(A8, 2); R2A8.Name = "R2A8";
			var R1A8 = REF(A8, 1); R1A8.Name = "R1A8";



			var R4A9 = REF(A9, 4); R4A9.Name = "R4A9";
			var R3A9 = REF(A9, 3); R3A9.Name = "R3A9";
			var R2A9 = REF(A9, 2); R2A9.Name = "R2A9";
			var R1A9 = REF(A9, 1); R1A9.Name = "R1A9";



			var R4A10 = REF(A10, 4); R4A10.Name = "R4A10";
			var R3A10 = REF(A10, 3); R3A10.Name = "R3A10";
			var R2A10 = REF(A10, 2); R2A10.Name = "R2A10";
			var R1A10 = REF(A10, 1); R1A10.Name = "R1A10";

			// A11's shifts complete the 40 shifted series, four for each of the ten windows.
			var R4A11 = REF(A11, 4); R4A11.Name = "R4A11";
			var R3A11 = REF(A11, 3); R3A11.Name = "R3A11";
			var R2A11 = REF(A11, 2); R2A11.Name = "R2A11";
			var R1A11 = REF(A11, 1); R1A11.Name = "R1A11";


			// Gives 1 when only aLong holds, -1 when only aShort holds, and 0 otherwise. Both
			// flags come from strict opposite comparisons of the same two counts, so the 0 case is
			// the tie where neither holds. Example: aa 2 bars ago and ab 5 bars ago gives 1.
			var A2Sig = IF(aLong == 1 & aShort == 0, 1, IF (aShort == 1 & aLong == 0, -1, 0)); A2Sig.Name = "A2Sig";

			var A3Sig = IF(bLong == 1 & bShort == 0, 1, IF (bShort == 1 & bLong == 0, -1, 0)); A3Sig.Name = "A3Sig";

			var A4Sig = IF(cLong == 1 & cShort == 0, 1, IF (cShort == 1 & cLong == 0, -1, 0)); A4Sig.Name = "A4Sig";

			var A5Sig = IF(dLong == 1 & dShort == 0, 1, IF (dShort == 1 & dLong == 0, -1, 0)); A5Sig.Name = "A5Sig";

			var A6Sig = IF(eLong == 1 & eShort == 0, 1, IF (eShort == 1 & eLong == 0, -1, 0)); A6Sig.Name = "A6Sig";

			var A7Sig = IF(fLong == 1 & fShort == 0, 1, IF (fShort == 1 & fLong == 0, -1, 0)); A7Sig.Name = "A7Sig";

			var A8Sig = IF(gLong == 1 & gShort == 0, 1, IF (gShort == 1 & gLong == 0, -1, 0)); A8Sig.Name = "A8Sig";

			var A9Sig = IF(hLong == 1 & hShort == 0, 1, IF (hShort == 1 & hLong == 0, -1, 0)); A9Sig.Name = "A9Sig";

			var A10Sig = IF(iLong == 1 & iShort == 0, 1, IF (iShort == 1 & iLong == 0, -1, 0)); A10Sig.Name = "A10Sig";

			// Eleven-bar window signal, the last series built before the return.
			var A11Sig = IF(jLong == 1 & jShort == 0, 1, IF (jShort == 1 & jLong == 0, -1, 0)); A11Sig.Name = "A11Sig";
			#endregion

			// Output order is fixed here: the flag pairs, the A counts, Total and its shifts, the
			// per-window shifts, then the signals. Inserting or reordering an entry moves the
			// position of every later output. The second argument is an empty string.
			return new FormulaPackage(new FormulaData[] { aLong, aShort, bLong, bShort, cLong, cShort, dLong, dShort, eLong, eShort, fLong, fShort, gLong, gShort, hLong, hShort, iLong, iShort, jLong, jShort, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, Total, R4Total, R3Total, R2Total, R1Total, R4A2, R3A2, R2A2, R1A2, R4A3, R3A3, R2A3, R1A3, R4A4, R3A4, R2A4, R1A4, R4A5, R3A5, R2A5, R1A5, R4A6, R3A6, R2A6, R1A6, R4A7,  R3A7, R2A7, R1A7, R4A8, R3A8, R2A8, R1A8, R4A9, R3A9, R2A9, R1A9, R4A10, R3A10, R2A10, R1A10, R4A11, R3A11, R2A11, R1A11, A2Sig, A3Sig, A4Sig , A5Sig, A6Sig, A7Sig, A8Sig, A9Sig, A10Sig, A11Sig }, "");
		}
		/// <summary>
		/// Fixed display name; Description below returns an empty string.
		/// </summary>
		public override string LongName { get { return "Template"; } }
		public override string Description { get { return ""; } }
	}
}
