/*
 * Plots moving averages of the open-close midpoint over 64, 16 and 4 bars, each shifted back by
 * the LB parameter, with ATR-scaled bands around the 64-bar line. Each average is split into "up"
 * and "down" series by comparing it with its own value LB bars earlier. Coloured fills show how
 * the 4-bar line, a one-bar-later copy of it, and the 16-bar and 64-bar lines are ordered. Four
 * levels above D64 and four below are spaced by multiples of a 64-bar average of ATR(10), with a
 * shaded strip between neighbouring levels.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// LB, registered in the constructor, is the only parameter.
    /// </summary>
    [UserCategory("HK")]
    public class HK_PL_Dots_OC2_4_16_64_w_ATR_Bands : FormulaBase
    {
        #region overrided methods

        /// <summary>
        /// LB is both the REF offset for every average and the distance used when comparing each
        /// line with its earlier value. It is separate from the LB1–LB4 band series built in Run.
        /// </summary>
        public double LB;

        public HK_PL_Dots_OC2_4_16_64_w_ATR_Bands()
        {

            AddParam(
                "LB", //参数名
                "1", //默认值
                "1",//最小值
                "100",//最大值
                "", //变量参数描述
                FormulaParamType.Default//参数类型
                );
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // (O + C) / 2 is the bar's open-close midpoint; for example, open 10 and close 12 give
            // 11. The 64-bar average of that midpoint is then taken LB bars back.
            FormulaData D64 = REF(MA((O + C) / 2, 64), LB);
            D64.Name = "D64"; D64.SetAttrs("width2,ColorBlue");

            FormulaData D16 = REF(MA((O + C) / 2, 16), LB);
            D16.Name = "D16"; D16.SetAttrs("Width2,ColorBlue");

            // D4R applies one more REF of 1 on top of LB, so with LB = 1 it sits two bars back
            // while D4 sits one bar back.
            FormulaData D4R = REF(REF(MA((O + C) / 2, 4), LB), 1);
            D4R.Name = "D4R"; D4R.SetAttrs("Width2,ColorBlue");

            FormulaData D4 = REF(MA((O + C) / 2, 4), LB);
            D4.Name = "D4"; D4.SetAttrs("Width2,ColorBlue");


            // Up keeps the line where it is at or above its value LB bars earlier and holds NaN
            // elsewhere, while down takes the strict opposite. A flat bar therefore counts as up,
            // and no bar has a value in both.
            FormulaData D64up = IF((D64 >= REF(D64, LB)), D64, double.NaN);
            D64up.Name = "D64up"; D64up.SetAttrs("colorCyan,partline,width3");
            FormulaData D64dn = IF((D64 < REF(D64, LB)), D64, double.NaN);
            D64dn.Name = "D64dn"; D64dn.SetAttrs("colorBlue,partline,width3");


            FormulaData D16up = IF((D16 >= REF(D16, LB)), D16, double.NaN);
            D16up.Name = "D16up"; D16up.SetAttrs("colorRed,partline,width3");
            FormulaData D16dn = IF((D16 < REF(D16, LB)), D16, double.NaN);
            D16dn.Name = "D16dn"; D16dn.SetAttrs("colorDarkRed,partline,width3");

            FormulaData D4Rup = IF((D4R >= REF(D4R, LB)), D4R, double.NaN);
            D4Rup.Name = "D4Rup"; D4Rup.SetAttrs("colorGreen,partline,width3");
            FormulaData D4Rdn = IF((D4R < REF(D4R, LB)), D4R, double.NaN);
            D4Rdn.Name = "D4Rdn"; D4Rdn.SetAttrs("colorDarkGreen,partline,width3");

            FormulaData D4up = IF((D4 >= REF(D4, LB)), D4, double.NaN);
            D4up.Name = "D4up"; D4up.SetAttrs("colorGreen,partline,width3");
            FormulaData D4dn = IF((D4 < REF(D4, LB)), D4, double.NaN);
            D4dn.Name = "D4dn"; D4dn.SetAttrs("colorDarkGreen,partline,width3");

            // Mx3/Mn3 are the upper and lower of the D4/D4R pair, and Mx4/Mn4 widen that envelope
            // to include D16 for the fill conditions below.
            FormulaData Mx3 = MAX(D4, D4R); Mx3.Name = "Mx3";
            FormulaData Mn3 = MIN(D4, D4R); Mn3.Name = "Mn3";

            FormulaData Mx4 = MAX(Mx3, D16); Mx4.Name = "Mx4";
            FormulaData Mn4 = MIN(Mn3, D16); Mn4.Name = "Mn4";

            MAX(D16, D64).Name = "Mx16";
            MIN(D16, D64).Name = "Mn16";


            // FrRg1/FrRg2 shade between D4 and D4R with one brush when D4 is on top and another
            // when it is below. FrRg3/FrRg4 shade toward D16 only when the whole D4/D4R pair lies
            // above or below it. FrRg5/FrRg6 do the same against D64 using the three-line
            // envelope.
            FormulaData FrRg1 = this.FILLRGN((D4 >= D4R), D4, D4R); FrRg1.SetAttrs("Brush#8000FFFF");
            FormulaData FrRg2 = this.FILLRGN((D4 < D4R), D4, D4R); FrRg2.SetAttrs("Brush#80FF00FF");
            FormulaData FrRg3 = this.FILLRGN((Mn3 > D16), Mn3, D16); FrRg3.SetAttrs("Brush#15FF0000");
            FormulaData FrRg4 = this.FILLRGN((Mx3 < D16), Mx3, D16); FrRg4.SetAttrs("Brush#45FF0000");
            FormulaData FrRg5 = this.FILLRGN((Mn4 > D64), Mn4, D64); FrRg5.SetAttrs("Brush#150000FF");
            FormulaData FrRg6 = this.FILLRGN((Mx4 < D64), Mx4, D64); FrRg6.SetAttrs("Brush#450000FF");


            // TR smooths ATR(10) over 64 bars and is the unit for every band offset.
            FormulaData ATR = 1 * this.ATR(10); ATR.Name = "A";
            FormulaData TR = MA(ATR, 64); TR.Name = "TR";

            // Levels are D64 plus or minus 1.618, 2.618, 4.25 and 6.85 times TR. With D64 = 100
            // and TR = 2, UB1 to UB4 are 103.236, 105.236, 108.5 and 113.7, and LB1 to LB4 are
            // 96.764, 94.764, 91.5 and 86.3.
            FormulaData UB4 = D64 + 6.85 * TR; UB4.Name = "UB4"; UB4.SetAttrs("colorViolet");
            SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = D64 + 4.25 * TR; UB3.Name = "UB3"; UB3.SetAttrs("ColorOrange");
            SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = D64 + 2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("ColorViolet");
            SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = D64 + 1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("ColorOrange");
            SETTEXTVISIBLE(UB1, false);
            FormulaData Cen = D64.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width2,ColorBlue");
            SETTEXTVISIBLE(Cen, false);
            FormulaData LB1 = D64 - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("ColorOrange");
            SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = D64 - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("ColorViolet");
            SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = D64 - 4.25 * TR; LB3.Name = "LB3"; LB3.SetAttrs("ColorOrange");
            SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = D64 - 6.85 * TR; LB4.Name = "LB4"; LB4.SetAttrs("ColorViolet");
            SETTEXTVISIBLE(LB4, false);


            // Eight fills between neighbouring levels, moving outward from Cen. Each strip above
            // shares its brush with the strip at the same distance below (BD1 with BD5, BD2 with
            // BD6, and so on).
            FormulaData BD1 = this.FILLRGN(Cen, Cen, UB1); BD1.SetAttrs("ExtendLR,Brush#2098FB98");
            FormulaData BD2 = this.FILLRGN(UB1, UB1, UB2); BD2.SetAttrs("ExtendLR,Brush#20FA8072");
            FormulaData BD3 = this.FILLRGN(UB2, UB2, UB3); BD3.SetAttrs("ExtendLR,Brush#20EEE8AA");
            FormulaData BD4 = this.FILLRGN(UB3, UB3, UB4); BD4.SetAttrs("ExtendLR,Brush#2087CEFA");
            FormulaData BD5 = this.FILLRGN(Cen, Cen, LB1); BD5.SetAttrs("ExtendLR,Brush#2098FB98");
            FormulaData BD6 = this.FILLRGN(LB1, LB1, LB2); BD6.SetAttrs("ExtendLR,Brush#20FA8072");

            FormulaData BD7 = this.FILLRGN(LB2, LB2, LB3); BD7.SetAttrs("ExtendLR,Brush#20EEE8AA");
            FormulaData BD8 = this.FILLRGN(LB3, LB3, LB4); BD8.SetAttrs("ExtendLR,Brush#2087CEFA");

            // The package returns the up/down lines, fills and band levels; D64, D16, D4, D4R and
            // the Mx/Mn envelopes serve only to build them.
            return new FormulaPackage(new FormulaData[] {
                D64up, D64dn, D16up, D16dn, D4Rup, D4Rdn, D4up, D4dn, FrRg1, FrRg2, FrRg3, FrRg4, FrRg5, FrRg6, UB4, UB3, UB2, UB1, Cen, LB1, LB2, LB3, LB4, BD1, BD2, BD3, BD4, BD5, BD6, BD7, BD8 }, "");
        }
        #endregion


        #region properties 
        /// <summary>
        /// LongName and Description both return empty strings.
        /// </summary>
        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }
        #endregion


    }
}
