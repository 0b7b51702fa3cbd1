/*
 * Builds three chart indicators from price series supplied through an IDataProvider. Each class's
 * Run stores the provider, derives series with the base-class formula functions, names and styles
 * them with attribute strings, and returns them together in a FormulaPackage. The two channel
 * classes both use MA(H, 10) and MA(L, 8); the trend variant turns two-bar closes against those
 * lines into +1/-1/0 states. The impulse class combines the bar-to-bar change of EMA(C, 13) with
 * the change of a 12/26/9 EMA histogram into long, short and neutral states. No state is shared
 * between the classes, and each Run rebuilds every series from the provider.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;
using System.Drawing.Text;

namespace VALLATRO.HK
{
    #region MAChannel
    [UserCategory("HK")]
    public class HK_J_Bernstein_MAC : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so the MA and comparison calls that follow work
            // on this provider's data.
            DataProvider = DP;
            FormulaData MAH = MA(H, 10);
            MAH.Name = "MAH";
            MAH.SetAttrs("Width2,ColorGreen");

            FormulaData MAL = MA(L, 8);
            MAL.Name = "MAL";
            MAL.SetAttrs("Width2,ColorRed");

            FormulaData XTrend = FILLRGN(1, MAH, MAL);
            XTrend.SetAttrs("ExtendLR,Brush#3087CEFA");

            return new FormulaPackage(new FormulaData[] { MAH, MAL, XTrend }, "");
        }

        public override string LongName
        {
            get
            {
                return "MA Channel";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
    #endregion

    #region MAChannel트렌드
    [UserCategory("HK")]
    public class HK_J_Bernstein_MAC_Trend : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData MAH = MA(H, 10);
            MAH.Name = "MAH";
            MAH.SetAttrs("Width2,ColorGreen");
            
            FormulaData MAL = MA(L, 8);
            MAL.Name = "MAL";
            MAL.SetAttrs("Width2,ColorRed");

            // SUM over 2 bars of a 1/0 comparison exceeds 1 only when both the current and the
            // previous close meet it. For example, closes above MAH on both bars give 2 and state
            // 1, while a close above MAH on just one bar gives 1 and falls through to the MAL
            // test. The upper test wins whenever both could hold.
            FormulaData System1 = IF(SUM(CLOSE >= MAH, 2) > 1, 1, IF(SUM(CLOSE < MAL, 2) > 1, -1, 0));
            System1.Name = "System";

            FormulaData System2 = IF(SUM(CLOSE >= MAH, 2) > 1, 1.5, IF(SUM(CLOSE < MAL, 2) > 1, -1.5, 0));
            System2.Name = "System2";
            System2.SetAttrs("ColorStick");

            FormulaData MAHUp = IF(System1 == 1, 1, 0);
            MAHUp.Name = "MAHUp";

            FormulaData MALDn = IF(System1 == -1, 1, 0);
            MALDn.Name = "MALDn";
            
            MAHUp = EXTENDSIGNAL(MAHUp, MALDn);
            MAHUp.Name = "MAHUp";
            MAHUp.SetAttrs("stickline");
            
            // Uses the MAHUp that EXTENDSIGNAL has just returned, not the raw one, so swapping
            // these two steps would change the result.
            MALDn = EXTENDSIGNAL(MALDn, MAHUp);
            MALDn.Name = "MALDn";
            MALDn.SetAttrs("stickline");

            SETTEXTVISIBLE(MAHUp, false);
            SETTEXTVISIBLE(MALDn, false);
            SETTEXTVISIBLE(System2, false);

            FormulaData XTrendUp = FILLRGN(MAHUp, 0, 1);
            XTrendUp.SetAttrs("ExtendLR,Brush#3000FF00");

            FormulaData XTrendDn = FILLRGN(MALDn, 0, -1);
            XTrendDn.SetAttrs("ExtendLR,Brush#30FF0000");

            return new FormulaPackage(new FormulaData[] { System2, MAHUp, MALDn, XTrendUp, XTrendDn }, "");
        }
        public override string LongName
        {
            get
            {
                return "";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
    #endregion

    #region ElderImpulse
    [UserCategory("HK")]
    public class HK_Elder_Impulse_Trend : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData M = EMA(C, 12) - EMA(C, 26);
            M.Name = "M";

            FormulaData MS = EMA(M, 9);
            MS.Name = "MS";

            FormulaData MHist = M - MS;
            MHist.Name = "MHist";

            FormulaData M2 = EMA(C, 13);
            M2.Name = "M2";

            // Con1 and Con2 are 1 when the value rose against the previous bar; an unchanged value
            // counts as not rising.
            FormulaData Con1 = M2 > REF(M2, 1);
            Con1.Name = "Con1";

            FormulaData Con2 = MHist > REF(MHist, 1);
            Con2.Name = "Con2";

            FormulaData Long = Con1 == 1 & Con2 == 1;
            Long.Name = "Long";

            // Short needs both conditions to be not rising, so a flat bar counts toward Short.
            // When exactly one of them rises, Long and Short are both 0 and Neutral becomes 1.
            FormulaData Short = Con1 == 0 & Con2 == 0;
            Short.Name = "Short";

            FormulaData Netural = IF(Long == 0 & Short == 0, 1, 0);
            Netural.Name = "Neutral";

            FormulaData Signal = IF(Long, 1.5, IF(Short, -1.5, 0));
            Signal.Name = "Signal";
            Signal.SetAttrs("colorStick");

            Long = EXTENDSIGNAL(Long, Short);
            Long.Name = "Long";
            Long.SetAttrs("stickline");

            // Extended against the already extended Long, and the fills below read these extended
            // series rather than the raw conditions.
            Short = EXTENDSIGNAL(Short, Long);
            Short.Name = "Short";
            Short.SetAttrs("stickline");

            SETTEXTVISIBLE(Long, false);
            SETTEXTVISIBLE(Short, false);

            FormulaData PlotUp = FILLRGN(Long, 0, 1);
            PlotUp.Name = "PlotUp";
            PlotUp.SetAttrs("ExtendLR,Brush#4000FF00");

            FormulaData PlotDn = FILLRGN(Short, 0, -1);
            PlotDn.Name = "PlotDn";
            PlotDn.SetAttrs("ExtendLR,Brush#40FF0000");

            FormulaData XTrendUp = FILLRGN(Long == 1, 0, 1);
            XTrendUp.SetAttrs("ExtendLR,Brush#50008000");

            FormulaData XTrendDn = FILLRGN(Short == 1, 0, -1);
            XTrendDn.SetAttrs("ExtendLR,Brush#50800000");

            // Neutral bars are shaded in a band from 0.5 to -0.5, which lies inside the 1 and -1
            // range of the long and short fills.
            FormulaData XTrendNeu = FILLRGN(Netural == 1, 0.5, -0.5);
            XTrendNeu.SetAttrs("ExtendLR,Brush##200000C0");

            return new FormulaPackage(new FormulaData[] { Signal, Long, Short, PlotUp, PlotDn, XTrendUp, XTrendDn, XTrendNeu }, "");
        }
        public override string LongName
        {
            get
            {
                return "";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }

    }
    #endregion
}
