/*
 * Builds a bar-by-bar momentum state code from the open-close midpoint. Two
 * BUTTERWORTHFILTER_2POLE smoothings, of lengths N1 and N2, are differenced into Os1. Os1 is
 * smoothed again with N2 and subtracted from itself to give Hist, and each bar is coded by Hist's
 * sign and its move from the prior bar. Run returns that code plus copies shifted by one and two
 * bars, each drawn in its own colour.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_TTM_Waves_Momo : FormulaBase
    {
        public HK_TTM_Waves_Momo()
        {
            // The parameter names match the public fields N1 and N2 below, which Run uses as
            // filter lengths.
            AddParam("N1", "8", "0", "100", "");
            AddParam("N2", "34", "0", "500", "");
        }

        public double N1;
        public double N2;

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData DataA1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N1);
            DataA1.Name = "A1";

            FormulaData DataA2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, N2);
            DataA2.Name = "A2";

            FormulaData DataOs1 = DataA1 - DataA2;
            DataOs1.Name = "Os1";

            FormulaData DataA3 = BUTTERWORTHFILTER_2POLE(DataOs1, N2);
            DataA3.Name = "A3";

            FormulaData DataHist = DataOs1 - DataA3;
            DataHist.Name = "Hist";

            // The four conditions split on Hist >= 0 versus < 0 and on whether Hist is at least
            // REF(DataHist, 1), so they cannot hold together and at most one of 2, 1, -1, -2 is
            // nonzero on a bar.
            FormulaData DataBullRise = IF((DataHist >= 0) & (DataHist >= REF(DataHist, 1)), 2, 0);
            DataBullRise.Name = "BullRise";

            FormulaData DataBullFall = IF((DataHist >= 0) & (DataHist < REF(DataHist, 1)), 1, 0);
            DataBullFall.Name = "BullFall";

            FormulaData DataBearRise = IF((DataHist < 0) & (DataHist >= REF(DataHist, 1)), -1, 0);
            DataBearRise.Name = "BearRise";

            FormulaData DataBearFall = IF((DataHist < 0) & (DataHist < REF(DataHist, 1)), -2, 0);
            DataBearFall.Name = "BearFall";

            // The sum is that single code; e.g. Hist 0.3 after 0.5 is non-negative but falling, so
            // only BullFall fires and TTMmomo is 1.
            FormulaData nametolorAdd = DataBullRise + DataBullFall + DataBearRise + DataBearFall;
            nametolorAdd.Name = "TTMmomo";
            nametolorAdd.SetAttrs("Width2,ColorBlack");

            // The lagged copies show the state one and two bars back beside the current one.
            FormulaData nametolorAdd1 = REF(DataBullRise + DataBullFall + DataBearRise + DataBearFall, 1);
            nametolorAdd1.Name = "TTMmomoR1";

            nametolorAdd1.SetAttrs("Width2,ColorBlue");

            FormulaData nametolorAdd2 = REF(DataBullRise + DataBullFall + DataBearRise + DataBearFall, 2);
            nametolorAdd2.Name = "TTMmomoR2";

            nametolorAdd2.SetAttrs("Width2,ColorRed");

            return new FormulaPackage(new FormulaData[] { nametolorAdd, nametolorAdd1, nametolorAdd2 }, "");
        }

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
