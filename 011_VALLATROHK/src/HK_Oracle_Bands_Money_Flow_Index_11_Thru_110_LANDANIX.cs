/*
 * Turns price and volume bars into a money-flow breadth score and returns one series, Event. Each
 * bar's typical price times volume is booked as positive or negative flow by comparing it with the
 * prior bar's typical price. Ten money-flow index values are then formed over windows of 11 to 110
 * bars, and each one that reaches 50 casts one vote. The votes become a 0 to 100 score, and Event
 * flags bars where that score crosses above its own three-bar average.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
#nullable enable
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Money_Flow_Index_11_Thru_110_LANDANIX : FormulaBase {
      public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP) {
        // The price and volume series used below come from the base class, so the provider is
        // assigned before any of them is touched.
        DataProvider = DP;

        FormulaData TP; // TP
        // Typical price is the plain mean of high, low and close for each bar.
        TP = (HIGH + LOW + CLOSE)/(FormulaData)3;
        TP.Name = "TP";
        FormulaData LTP; // LTP
        // Shifts TP back one bar so each bar is compared with its predecessor; the first bar has
        // no predecessor to compare against.
        LTP = REF(TP,1);
        LTP.Name = "LTP";
        FormulaData MF; // MF
        MF = TP*V;
        MF.Name = "MF";
        FormulaData PMF; // PMF
        PMF = IF(TP>LTP, MF, (FormulaData)0);
        PMF.Name = "PMF";
        FormulaData NMF; // NMF
        // A bar whose TP equals the prior bar's counts as negative flow because this test uses <=,
        // so each bar with a defined prior value falls into exactly one of PMF or NMF.
        NMF = IF(TP<=LTP, MF, (FormulaData)0);
        NMF.Name = "NMF";
        FormulaData MR5; // MR5
        // Ratio of average positive to average negative flow over 11 bars; the nine blocks that
        // follow repeat these steps with windows of 22 up to 110 in steps of 11.
        MR5 = (MA(PMF,11) / MA(NMF,11));
        MR5.Name = "MR5";
        FormulaData MFI5; // MFI5
        // Maps the ratio onto 0 to 100: average positive flow 3 against negative 1 gives a ratio
        // of 3 and 100 - 100/4 = 75, while a ratio of 1 gives exactly 50.
        MFI5 = (FormulaData)100 - (FormulaData)100/((FormulaData)1+MR5);
        MFI5.Name = "MFI5";
        FormulaData MR10; // MR10
        MR10 = (MA(PMF,22) / MA(NMF,22));
        MR10.Name = "MR10";
        FormulaData MFI10; // MFI10
        MFI10 = (FormulaData)100 - (FormulaData)100/((FormulaData)1+MR10);
        MFI10.Name = "MFI10";
        FormulaData MR15; // MR15
        MR15 = (MA(PMF,33) / MA(NMF,33));
        MR15.Name = "MR15";
        FormulaData MFI15; // MFI15
        MFI15 = (FormulaData)100 - (FormulaData)100/((FormulaData)1+MR15);
        MFI15.Name = "MFI15";
        FormulaData MR20; // MR20
        MR20 = (MA(PMF,44) / MA(NMF,44));
        MR20.Name = "MR20";
        FormulaData MFI20; // MFI20
        MFI20 = (FormulaData)100 - (FormulaData)100/((FormulaData)1+MR20);
        MFI20.Name = "MFI20";
        FormulaData MR25; // MR25
        MR25 = (MA(PMF,55) / MA(NMF,55));
        MR25.Name = "MR25";
        FormulaData MFI25; // MFI25
        MFI25 = (FormulaData)100 - (FormulaData)100/((FormulaData)1+MR25);
        MFI25.Name = "MFI25";
        FormulaData MR30; // MR30
        MR30 = (MA(PMF,66) / MA(NMF,66));
        MR30.Name = "MR30";
        FormulaData MFI30; // MFI30
        MFI30 = (FormulaData)100 - (FormulaData)100/((FormulaData)1+MR30);
        MFI30.Name = "MFI30";
        FormulaData MR35; // MR35
        MR35 = (MA(PMF,77) / MA(NMF,77));
        MR35.Name = "MR35";
        FormulaData MFI35; // MFI35
        MFI35 = (FormulaData)100 - (FormulaData)100/((FormulaData)1+MR35);
        MFI35.Name = "MFI35";
        FormulaData MR40; // MR40
        MR40 = (MA(PMF,88) / MA(NMF,88));
        MR40.Name = "MR40";
        FormulaData MFI40; // MFI40
        MFI40 = (FormulaData)100 - (FormulaData)100/((FormulaData)1+MR40);
        MFI40.Name = "MFI40";
        FormulaData MR45; // MR45
        MR45 = (MA(PMF,99) / MA(NMF,99));
        MR45.Name = "MR45";
        FormulaData MFI45; // MFI45
        MFI45 = (FormulaData)100 - (FormulaData)100/((FormulaData)1+MR45);
        MFI45.Name = "MFI45";
        FormulaData MR50; // MR50
        MR50 = (MA(PMF,110) / MA(NMF,110));
        MR50.Name = "MR50";
        FormulaData MFI50; // MFI50
        MFI50 = (FormulaData)100 - (FormulaData)100/((FormulaData)1+MR50);
        MFI50.Name = "MFI50";
        FormulaData A5; // A5
        // A vote of 1 when this window's index is at least 50, which for a non-negative ratio
        // means positive flow at least matches negative flow.
        A5 = IF(MFI5>=(FormulaData)50, (FormulaData)1, (FormulaData)0);
        A5.Name = "A5";
        FormulaData A10; // A10
        A10 = IF(MFI10>=(FormulaData)50, (FormulaData)1, (FormulaData)0);
        A10.Name = "A10";
        FormulaData A15; // A15
        A15 = IF(MFI15>=(FormulaData)50, (FormulaData)1, (FormulaData)0);
        A15.Name = "A15";
        FormulaData A20; // A20
        A20 = IF(MFI20>=(FormulaData)50, (FormulaData)1, (FormulaData)0);
        A20.Name = "A20";
        FormulaData A25; // A25
        A25 = IF(MFI25>=(FormulaData)50, (FormulaData)1, (FormulaData)0);
        A25.Name = "A25";
        FormulaData A30; // A30
        A30 = IF(MFI30>=(FormulaData)50, (FormulaData)1, (FormulaData)0);
        A30.Name = "A30";
        FormulaData A35; // A35
        A35 = IF(MFI35>=(FormulaData)50, (FormulaData)1, (FormulaData)0);
        A35.Name = "A35";
        FormulaData A40; // A40
        A40 = IF(MFI40>=(FormulaData)50, (FormulaData)1, (FormulaData)0);
        A40.Name = "A40";
        FormulaData A45; // A45
        A45 = IF(MFI45>=(FormulaData)50, (FormulaData)1, (FormulaData)0);
        A45.Name = "A45";
        FormulaData A50; // A50
        A50 = IF(MFI50>=(FormulaData)50, (FormulaData)1, (FormulaData)0);
        A50.Name = "A50";
        FormulaData Total; // Total
        // Ten 0/1 votes times 10 give a score from 0 to 100 in steps of 10; seven windows at or
        // above 50 give 70.
        Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*(FormulaData)10;
        Total.Name = "Total";
        Total.SetAttrs("Width2,ColorBlack");

        FormulaData TotalA; // TotalA
        // Three-bar average of the score, used as the reference line the score is tested against.
        TotalA = MA(Total,3);
        TotalA.Name = "TotalA";
        TotalA.SetAttrs("Width2,ColorRed");

        FormulaData Event; // Event
        // Flags the bars where CROSSABOVE reports the score moving over its three-bar average,
        // meaning breadth is rising faster than its recent level.
        Event = CROSSABOVE(Total,TotalA);
        Event.Name = "Event";
        Event.SetAttrs("width2,colorGreen");

        // Only Event is packaged, so TP through TotalA are intermediate series and are not outputs
        // of this formula.
        return new JalveVel.Edge.Scripting.FormulaPackage(
            new FormulaData[] { Event }
            ,"");
      }
      /// <summary>
      /// The display name matches the single series this formula returns.
      /// </summary>
      public override string LongName { get { return "Event"; }}
      public override string Description { get { return ""; }}
    }
#nullable restore
}
