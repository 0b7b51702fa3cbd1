/*
 * Builds four offset weighted averages of the bar midpoint, shades the gap between each adjacent
 * pair, and adds band lines and coloured price bars. The slowest average is also the centre of
 * volatility bands whose width comes from 1.3 times a 10-bar ATR, averaged over 200 bars and
 * scaled by four multipliers. A band series shows its upper or lower band only after two closes in
 * a row fall on the same side of that centre. DALDARA picks which of the four averages the price
 * bars are coloured against.
 */
using System.Drawing;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Four-line averages with volatility bands around the slowest line, plus price bars coloured
    /// by close versus one line chosen through DALDARA.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_Alligator_Expanded_ATR_Bands : FormulaBase
    {
        /// <summary>
        /// Shares its name with the parameter added in the constructor; Run reads it only in the
        /// AA1 to AA16 conditions.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_Alligator_Expanded_ATR_Bands() 
        {
            // DALDARA selects the reference line: 1=G, 2=R, 3=B, 4=BL. Any other value, including 0,
            // leaves every coloured bar series empty. The value is compared for exact equality, so
            // fractional settings also give no bars.
            AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.REGULAR);
        }

        /// <summary>
        /// The provider is stored before any series is built, because H, L and CLOSE below are read
        /// after this assignment. Every call rebuilds all series as locals, and no series is kept
        /// in a field between calls.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Each line passes a weighted average of (H + L) / 2 through REF. G uses 5 bars and
            // offset 3, R uses 8 and 5, B uses 13 and 8, and BL uses 21 and 13, so each slower
            // line also gets a larger offset.
            FormulaData G = REF(WMA((H + L) / 2, 5), 3);
            G.Name = "G";
            G.SetAttrs("width2,ColorGreen");

            FormulaData R = REF(WMA((H + L) / 2, 8), 5);
            R.Name = "R";
            R.SetAttrs("width2,ColorRed");

            FormulaData B = REF(WMA((H + L) / 2, 13), 8);
            B.Name = "B";
            B.SetAttrs("width2,ColorBlue");

            FormulaData BL = REF(WMA((H + L) / 2, 21), 13);
            // The display name is "Bl", not "BL", so anything that looks this series up by name
            // must use that spelling.
            BL.Name = "Bl";
            BL.SetAttrs("width2,ColorBlack");

            // Each adjacent pair gets two fills, one where the faster line is above and one where
            // it is below. Both tests are strict, so neither fill applies on a bar where the two
            // lines are equal.
            FormulaData AlligatorGR = FILLRGN(G > R, G, R);
            AlligatorGR.SetAttrs("Brush#1500FFFF");

            FormulaData AlligatorRB = FILLRGN(R > B, R, B);
            AlligatorRB.SetAttrs("Brush#2500FFFF");

            FormulaData AlligatorBBL = FILLRGN(B > BL, B, BL);
            AlligatorBBL.SetAttrs("Brush#4000FFFF");


            FormulaData AlligatorRG = FILLRGN(G < R, G, R);
            AlligatorRG.SetAttrs("Brush#15FF0000");

            FormulaData AlligatorBR = FILLRGN(R < B, R, B);
            AlligatorBR.SetAttrs("Brush#25FF0000");

            FormulaData AlligatorBLB = FILLRGN(B < BL, B, BL);
            AlligatorBLB.SetAttrs("Brush#40FF0000");

            SETTEXTVISIBLE(G, false);
            SETTEXTVISIBLE(R, false);
            SETTEXTVISIBLE(B, false);
            SETTEXTVISIBLE(BL, false);

            // Base takes BL, so the bands centre on the slowest line. TR averages the scaled ATR
            // over 200 bars, so band width changes slowly. With TR = 2 and Base = 100 the upper
            // bands are 103.236, 105.236, 108.5 and 113.7, and the lower bands mirror them below
            // 100.
            FormulaData Base = BL; Base.Name = "Base";
            FormulaData A = 1.3*ATR(10); A.Name = "A";
            FormulaData TR = MA(A, 200); TR.Name = "TR";

            FormulaData UB4 = Base + 6.85 * TR; UB4.Name = "UB4"; UB4.SetAttrs("crossdot,colorViolet");
            FormulaData UB3 = Base + 4.250 * TR; UB3.Name = "UB3"; UB3.SetAttrs("ColorOrange");
            FormulaData UB2 = Base + 2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("crossdot,ColorViolet");
            FormulaData UB1 = Base + 1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("ColorOrange");
            // Cen is a clone, so its name and attributes are set on a separate object from Base.
            FormulaData Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width2,ColorBlack");
            FormulaData LB1 = Base - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("ColorOrange");
            FormulaData LB2 = Base - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("crossdot,ColorViolet");
            FormulaData LB3 = Base - 4.250 * TR; LB3.Name = "LB3"; LB3.SetAttrs("ColorOrange");
            FormulaData LB4 = Base - 6.85 * TR; LB4.Name = "LB4"; LB4.SetAttrs("Crossdot,ColorViolet");

            // SUM over 2 bars counts how many of the current and previous closes pass the test, so
            // > 1 needs both. Two closes at or above Base pick the upper band, and two below pick
            // the lower. A mixed pair gives NaN: closes of 101 then 99 against a Base of 100 leave
            // B1 to B4 empty on that bar.
            FormulaData B1 = IF(SUM(CLOSE >= Base, 2) > 1, UB1, IF(SUM(CLOSE < Base, 2) > 1, LB1, double.NaN)); B1.Name = "B1"; B1.SetAttrs("Width2,ColorBlack");
            FormulaData B2 = IF(SUM(CLOSE >= Base, 2) > 1, UB2, IF(SUM(CLOSE < Base, 2) > 1, LB2, double.NaN)); B2.Name = "B2"; B2.SetAttrs("Width2,ColorBlack");
            FormulaData B3 = IF(SUM(CLOSE >= Base, 2) > 1, UB3, IF(SUM(CLOSE < Base, 2) > 1, LB3, double.NaN)); B3.Name = "B3"; B3.SetAttrs("Width2,ColorBlack");
            FormulaData B4 = IF(SUM(CLOSE >= Base, 2) > 1, UB4, IF(SUM(CLOSE < Base, 2) > 1, LB4, double.NaN)); B4.Name = "B4"; B4.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(B1, false);
            SETTEXTVISIBLE(B2, false);
            SETTEXTVISIBLE(B3, false);
            SETTEXTVISIBLE(B4, false);

            // Closeup uses >=, so an unchanged close counts as up, while CloseDn is strict. On any
            // bar where both are defined, exactly one of them holds.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            // The four series for each DALDARA value split bars by close above or below the line and
            // by close up or down from the previous bar. For any valid DALDARA, at most one series is
            // non-NaN on a given bar. Hollow (white brush) marks an up close, filled marks a down
            // close.
            FormulaData AA1 = IF((DALDARA == 1) & (CLOSE >= G) & Closeup, STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA2 = IF((DALDARA == 1) & (CLOSE >= G) & CloseDn, STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA3 = IF((DALDARA == 1) & (CLOSE < G) & Closeup, STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA4 = IF((DALDARA == 1) & (CLOSE < G) & CloseDn, STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // This R group has the same shape as AA1 to AA4, so a change to the conditions or
            // brushes must be repeated in all four groups.
            FormulaData AA5 = IF((DALDARA == 2) & (CLOSE >= R) & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA6 = IF((DALDARA == 2) & (CLOSE >= R) & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA7 = IF((DALDARA == 2) & (CLOSE < R) & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA8 = IF((DALDARA == 2) & (CLOSE < R) & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData AA9 = IF((DALDARA == 3) & (CLOSE >= B) & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA10 = IF((DALDARA == 3) & (CLOSE >= B) & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA11 = IF((DALDARA == 3) & (CLOSE < B) & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA12 = IF((DALDARA == 3) & (CLOSE < B) & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // BL is the series Base came from, so with DALDARA 4 the bars test the same line as B1
            // to B4, but on one bar only. A single close across the line recolours the bar, while
            // the band series stay NaN until a second close confirms the side.
            FormulaData AA13 = IF((DALDARA == 4) & (CLOSE >= BL) & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF((DALDARA == 4) & (CLOSE >= BL) & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF((DALDARA == 4) & (CLOSE < BL) & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA16 = IF((DALDARA == 4) & (CLOSE < BL) & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            SETTEXTVISIBLE(AA1, false);
            SETTEXTVISIBLE(AA2, false);
            SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false);
            SETTEXTVISIBLE(AA7, false);
            SETTEXTVISIBLE(AA8, false);
            SETTEXTVISIBLE(AA9, false);
            SETTEXTVISIBLE(AA10, false);
            SETTEXTVISIBLE(AA11, false);
            SETTEXTVISIBLE(AA12, false);
            SETTEXTVISIBLE(AA13, false);
            SETTEXTVISIBLE(AA14, false);
            SETTEXTVISIBLE(AA15, false);
            SETTEXTVISIBLE(AA16, false);

            // Returned in this order: the four lines, the six fills, the four band series, then
            // the sixteen bar series.
            return new FormulaPackage(new FormulaData[] 
                {
                    G,
                    R,
                    B,
                    BL,
                    AlligatorGR,
                    AlligatorRB,
                    AlligatorBBL,
                    AlligatorRG,
                    AlligatorBR,
                    AlligatorBLB,
                    B1,
                    B2,
                    B3,
                    B4,
                    AA1,
                    AA2,
                    AA3,
                    AA4,
                    AA5,
                    AA6,
                    AA7,
                    AA8,
                    AA9,
                    AA10,
                    AA11,
                    AA12,
                    AA13,
                    AA14,
                    AA15,
                    AA16
                }, ""
            );
        }

        /// <summary>
        /// Returns an empty string, whereas the other HK classes here return "MA".
        /// </summary>
        public override string LongName
        {
            get { return ""; }
        }
        public override string Description
        {
            get { return ""; }
        }
    }
}
