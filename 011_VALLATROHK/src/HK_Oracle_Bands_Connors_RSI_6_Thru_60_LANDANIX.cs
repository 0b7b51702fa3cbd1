/*
 * Builds one signal series from ten composite momentum readings, each the mean of an RSI of the
 * close, an RSI of STREAK(C) and a 100-bar percent rank of the one-bar percent change. Each
 * composite becomes 1 when it is at least 50 and 0 otherwise, and the ten flags are summed and
 * scaled into Total. Total is smoothed by a 3-bar MA into TotalA, and the returned Event series is
 * CROSSABOVE applied to Total and TotalA. Every series descends from C, which is read only after
 * DataProvider is set.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Connors_RSI_6_Thru_60_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Connors_RSI_6_Thru_60_LANDANIX()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned before C is first read, since every series below is built
            // from C.
            DataProvider = DP;
            // Close-based RSI periods run 6, 12, and so on up to 60 in steps of 6. Each is paired
            // with an RSI of STREAK(C) whose period is 3 for the first pair and six less than the
            // close period for the rest, so 12 goes with 6, 18 with 12, and 60 with 54.
            FormulaData RSI5  = RSI(C, 6);
            RSI5.Name         = "RSI5";
            FormulaData RSISTREAK3  = RSI(STREAK(C), 3);
            RSISTREAK3.Name         = "RSISTREAK3";
            FormulaData RSI10  = RSI(C, 12);
            RSI10.Name         = "RSI10";
            FormulaData RSISTREAK5  = RSI(STREAK(C), 6);
            RSISTREAK5.Name         = "RSISTREAK5";
            FormulaData RSI15  = RSI(C, 18);
            RSI15.Name         = "RSI15";
            FormulaData RSISTREAK10  = RSI(STREAK(C), 12);
            RSISTREAK10.Name         = "RSISTREAK10";
            FormulaData RSI20  = RSI(C, 24);
            RSI20.Name         = "RSI20";
            FormulaData RSISTREAK15  = RSI(STREAK(C), 18);
            RSISTREAK15.Name         = "RSISTREAK15";
            FormulaData RSI25  = RSI(C, 30);
            RSI25.Name         = "RSI25";
            FormulaData RSISTREAK20  = RSI(STREAK(C), 24);
            RSISTREAK20.Name         = "RSISTREAK20";
            FormulaData RSI30  = RSI(C, 36);
            RSI30.Name         = "RSI30";
            FormulaData RSISTREAK25  = RSI(STREAK(C), 30);
            RSISTREAK25.Name         = "RSISTREAK25";
            FormulaData RSI35  = RSI(C, 42);
            RSI35.Name         = "RSI35";
            FormulaData RSISTREAK30  = RSI(STREAK(C), 36);
            RSISTREAK30.Name         = "RSISTREAK30";
            FormulaData RSI40  = RSI(C, 48);
            RSI40.Name         = "RSI40";
            FormulaData RSISTREAK35  = RSI(STREAK(C), 42);
            RSISTREAK35.Name         = "RSISTREAK35";
            FormulaData RSI45  = RSI(C, 54);
            RSI45.Name         = "RSI45";
            FormulaData RSISTREAK40  = RSI(STREAK(C), 48);
            RSISTREAK40.Name         = "RSISTREAK40";
            FormulaData RSI50  = RSI(C, 60);
            RSI50.Name         = "RSI50";
            FormulaData RSISTREAK45  = RSI(STREAK(C), 54);
            RSISTREAK45.Name         = "RSISTREAK45";
            // This is the one-bar percent change of the close, so a move from 50 to 51 gives 100 *
            // 1 / 50 = 2. It needs a previous bar, and the previous close is the divisor.
            FormulaData PCTCHG  = ((FormulaData)100 * (C - REF(C, 1)) / REF(C, 1));
            PCTCHG.Name         = "PCTCHG";
            // PRANK is computed once over 100 bars of PCTCHG and shared by all ten composites, so
            // only the two RSI terms differ between them.
            FormulaData PRANK  = PCTRANK(PCTCHG, 100);
            PRANK.Name         = "PRANK";
            // Each composite is the plain mean of its three terms. For example, RSI 60, streak RSI
            // 45 and rank 48 give 153 / 3 = 51.
            FormulaData CONNORSRSI5  = ((RSI5 + RSISTREAK3 + PRANK) / (FormulaData)3);
            CONNORSRSI5.Name         = "CONNORSRSI5";
            FormulaData CONNORSRSI10  = ((RSI10 + RSISTREAK5 + PRANK) / (FormulaData)3);
            CONNORSRSI10.Name         = "CONNORSRSI10";
            FormulaData CONNORSRSI15  = ((RSI15 + RSISTREAK10 + PRANK) / (FormulaData)3);
            CONNORSRSI15.Name         = "CONNORSRSI15";
            FormulaData CONNORSRSI20  = ((RSI20 + RSISTREAK15 + PRANK) / (FormulaData)3);
            CONNORSRSI20.Name         = "CONNORSRSI20";
            FormulaData CONNORSRSI25  = ((RSI25 + RSISTREAK20 + PRANK) / (FormulaData)3);
            CONNORSRSI25.Name         = "CONNORSRSI25";
            FormulaData CONNORSRSI30  = ((RSI30 + RSISTREAK25 + PRANK) / (FormulaData)3);
            CONNORSRSI30.Name         = "CONNORSRSI30";
            FormulaData CONNORSRSI35  = ((RSI35 + RSISTREAK30 + PRANK) / (FormulaData)3);
            CONNORSRSI35.Name         = "CONNORSRSI35";
            FormulaData CONNORSRSI40  = ((RSI40 + RSISTREAK35 + PRANK) / (FormulaData)3);
            CONNORSRSI40.Name         = "CONNORSRSI40";
            FormulaData CONNORSRSI45  = ((RSI45 + RSISTREAK40 + PRANK) / (FormulaData)3);
            CONNORSRSI45.Name         = "CONNORSRSI45";
            FormulaData CONNORSRSI50  = ((RSI50 + RSISTREAK45 + PRANK) / (FormulaData)3);
            CONNORSRSI50.Name         = "CONNORSRSI50";
            // The test is >=, so a composite of exactly 50 counts as 1. The example value of 51
            // also yields 1.
            FormulaData A5  = IF((CONNORSRSI5 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
            A5.Name         = "A5";
            FormulaData A10  = IF((CONNORSRSI10 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
            A10.Name         = "A10";
            FormulaData A15  = IF((CONNORSRSI15 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
            A15.Name         = "A15";
            FormulaData A20  = IF((CONNORSRSI20 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
            A20.Name         = "A20";
            FormulaData A25  = IF((CONNORSRSI25 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
            A25.Name         = "A25";
            FormulaData A30  = IF((CONNORSRSI30 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
            A30.Name         = "A30";
            FormulaData A35  = IF((CONNORSRSI35 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
            A35.Name         = "A35";
            FormulaData A40  = IF((CONNORSRSI40 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
            A40.Name         = "A40";
            FormulaData A45  = IF((CONNORSRSI45 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
            A45.Name         = "A45";
            FormulaData A50  = IF((CONNORSRSI50 >= (FormulaData)50), (FormulaData)1, (FormulaData)0);
            A50.Name         = "A50";
            // Ten 0/1 flags times 10 give a score from 0 to 100 in steps of 10. Seven composites
            // at or above 50 give 70.
            FormulaData Total  = ((A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData)10);
            Total.Name         = "Total";
            Total.SetAttrs("width2,ColorBlack");
            // This is the 3-bar moving average of the score and serves as the reference line for
            // the crossing below. Scores of 60, 70 and 80 average to 70.
            FormulaData TotalA  = MA(Total, 3);
            TotalA.Name         = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The score is compared with its own recent average rather than with a fixed level, so
            // the signal depends on how Total moves relative to TotalA.
            FormulaData Event  = CROSSABOVE(Total, TotalA);
            Event.Name         = "Event";
            Event.SetAttrs("ColorGreen");
            // Of all the series built above, only Event is placed in the package.
            return new FormulaPackage(new[] {           Event}, ""
                                     );
        }

        /// <summary>
        /// LongName returns the same text as the name given to the Event series.
        /// </summary>
        public override string LongName
        {
            get { return "Event";  }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
