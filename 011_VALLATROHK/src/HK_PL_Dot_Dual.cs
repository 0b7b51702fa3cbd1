/*
 * Plots three pairs of moving averages of the typical price ((H + L + C) / 3), together with
 * shaded bands between the two lines of each pair. Run reads the high, low and close series from
 * the provider, builds each average and shifts it one bar back. It then labels the averages, fills
 * the space between each pair in a colour that depends on which line is higher, and returns the
 * lines and fills as one package.
 */
namespace VALLATRO.HK
{
    using JalveVel.Edge;
    using JalveVel.Edge.Scripting;
    using JalveVel.Edge.Scripting.DataProvider;

    [UserCategory("HK")]
    public class HK_PL_Dot_Dual : FormulaBase
    {
        public HK_PL_Dot_Dual()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider has to be set before H, L and C are read, because those series come
            // from it.
            base.DataProvider = DP;
            // Each average uses the typical price over a window, and REF by 1 moves it one bar
            // back. For example, with a window of 3 the value shown at bar 10 averages the typical
            // prices of bars 7, 8 and 9.
            FormulaData d = FormulaBase.REF(FormulaBase.MA((base.H + base.L + base.C) / 3.0, 3.0), 1.0);
            d.Name = "DD";
            d.SetAttrs("Width2,ColorDarkGreen");
            // The windows in each pair are one bar apart (3/4, 15/16, 60/61), and the fills below
            // depend on which line of the pair is higher.
            FormulaData data2 = FormulaBase.REF(FormulaBase.MA((base.H + base.L + base.C) / 3.0, 4.0), 1.0);
            data2.Name = "DD1";
            data2.SetAttrs("Width2,ColorDarkGreen");
            FormulaData data3 = FormulaBase.REF(FormulaBase.MA((base.H + base.L + base.C) / 3.0, 15.0), 1.0);
            data3.Name = "WD";
            data3.SetAttrs("Width2,ColorRed");
            FormulaData data4 = FormulaBase.REF(FormulaBase.MA((base.H + base.L + base.C) / 3.0, 16.0), 1.0);
            data4.Name = "WD1";
            data4.SetAttrs("Width2,ColorRed");
            FormulaData data5 = FormulaBase.REF(FormulaBase.MA((base.H + base.L + base.C) / 3.0, 60.0), 1.0);
            data5.Name = "MD";
            data5.SetAttrs("width2,ColorBlue");
            FormulaData data6 = FormulaBase.REF(FormulaBase.MA((base.H + base.L + base.C) / 3.0, 61.0), 1.0);
            data6.Name = "MD1";
            data6.SetAttrs("width2,ColorBlue");
            FormulaData[] parameters = new FormulaData[] { d, data2 };
            FormulaBase.MAX(parameters).Name = "DDmx";
            FormulaData[] dataArray2 = new FormulaData[] { d, data2 };
            FormulaBase.MIN(dataArray2).Name = "DDmn";
            FormulaData[] dataArray3 = new FormulaData[] { data3, data4 };
            FormulaBase.MAX(dataArray3).Name = "WDmx";
            FormulaData[] dataArray4 = new FormulaData[] { data3, data4 };
            FormulaBase.MIN(dataArray4).Name = "WDmn";
            FormulaData[] dataArray5 = new FormulaData[] { data5, data6 };
            FormulaBase.MAX(dataArray5).Name = "MDmx";
            FormulaData[] dataArray6 = new FormulaData[] { data5, data6 };
            FormulaBase.MIN(dataArray6).Name = "MDmn";
            // This switches off only the text labels of the six lines. The lines stay in the
            // returned package.
            base.SETTEXTVISIBLE(d, false);
            base.SETTEXTVISIBLE(data2, false);
            base.SETTEXTVISIBLE(data3, false);
            base.SETTEXTVISIBLE(data4, false);
            base.SETTEXTVISIBLE(data5, false);
            base.SETTEXTVISIBLE(data6, false);
            // Each pair gets two fills with different brushes, one for bars where the first line
            // is above and one for where it is below. On bars where the two lines are equal,
            // neither condition holds, so nothing is filled.
            FormulaData data7 = base.FILLRGN(d > data2, d, data2);
            data7.SetAttrs("Brush#3000FF00");
            FormulaData data8 = base.FILLRGN((d < data2), d, data2);
            data8.SetAttrs("Brush#90008000");
            FormulaData data9 = base.FILLRGN(data3 > data4, data3, data4);
            data9.SetAttrs("Brush#30FF0000");
            FormulaData data10 = base.FILLRGN((data3 < data4), data3, data4);
            data10.SetAttrs("Brush#908B0000");
            FormulaData data11 = base.FILLRGN(data5 > data6, data5, data6);
            data11.SetAttrs("Brush#200000FF");
            FormulaData data12 = base.FILLRGN((data5 < data6), data5, data6);
            data12.SetAttrs("Brush#9000008B");
            // The package holds the six lines followed by the six fills.
            FormulaData[] formulaData = new FormulaData[] { d, data2, data3, data4, data5, data6, data7, data8, data9, data10, data11, data12 };
            return new FormulaPackage(formulaData, "");
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Description above returns an empty string, while this returns the fixed text "Price".
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Price";
            }
        }
    }
}
