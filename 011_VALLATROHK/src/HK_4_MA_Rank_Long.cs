/*
 * Scores how four simple moving averages of each bar's average price are ordered and flags bars
 * where that score rose. Run builds Price, then averages over N1 to N4 bars and one score series
 * per listed ordering of the averages. It sums those series into Total, which stays between -5 and
 * 5. The scoring matches HK_4_MA_Rank_Falling_M5 exactly; only the Event rule differs, and Event
 * is the single returned series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
[UserCategory("HK")]
public class HK_4_MA_Rank_Long: FormulaBase
{
    /// <summary>
    /// Bar counts for the four averages: N1 feeds SMA1, N2 feeds SMA2, N3 feeds SMA3 and N4 feeds
    /// SMA4.
    /// </summary>
    public double N1;
    public double N2;
    public double N3;
    public double N4;

    public HK_4_MA_Rank_Long()
    {
        AddParam("N1", "5", "2", "200", "");
        AddParam("N2", "20", "4", "250", "");
        AddParam("N3", "60", "8", "300", "");
        AddParam("N4", "120", "10", "350", "");
    }

    public override FormulaPackage Run(IDataProvider DP)
    {
        DataProvider = DP;

        // Mean of open, high, low and close per bar; for example 10, 12, 9 and 11 give 10.5.
        FormulaData Price = (O + H + L + C) / 4;
        Price.Name = "Price";

        FormulaData SMA1 = MA(Price, N1);
        SMA1.Name = "SMA1";
        FormulaData SMA2 = MA(Price, N2);
        SMA2.Name = "SMA2";
        FormulaData SMA3 = MA(Price, N3);
        SMA3.Name = "SMA3";
        FormulaData SMA4 = MA(Price, N4);
        SMA4.Name = "SMA4";

        // Each condition from here on is one full strict ordering of the four averages, so no two
        // can hold on the same bar, and equal averages make every condition false.
        FormulaData P5 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 5, 0);
        P5.Name = "P5";

        P5.SetAttrs("Width2,PointDot,ColorGreen");

        FormulaData Con4A = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 4, 0);
        Con4A.Name = "Con4A";
        FormulaData Con4B = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 4, 0);
        Con4B.Name = "Con4B";
        FormulaData Con4C = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 4, 0);
        Con4C.Name = "Con4C";
        FormulaData P4 = Con4A + Con4B + Con4C;
        P4.Name = "P4";

        P4.SetAttrs("Width2,PointDot,ColorGreen");

        FormulaData P3 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 3, 0);
        P3.Name = "P3";

        P3.SetAttrs("Width2,PointDot,ColorGreen");

        FormulaData Con2A = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 2, 0);
        Con2A.Name = "Con2A";
        FormulaData Con2B = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 2, 0);
        Con2B.Name = "Con2B";
        FormulaData Con2C = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, 2, 0);
        Con2C.Name = "Con2C";
        FormulaData Con2D = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, 2, 0);
        Con2D.Name = "Con2D";
        // Con2A to Con2D never overlap, so P2 is 2 on a bar matching one of them and 0 otherwise;
        // P4, P1 and the M sums work alike.
        FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
        P2.Name = "P2";

        P2.SetAttrs("Width2,PointDot,ColorGreen");

        FormulaData Con1A = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, 1, 0);
        Con1A.Name = "Con1A";
        FormulaData Con1B = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, 1, 0);
        Con1B.Name = "Con1B";
        FormulaData P1 = Con1A + Con1B;
        P1.Name = "P1";

        P1.SetAttrs("Width2,PointDot,ColorGreen");

        // The exact reverse of P5: the longest average is on top and the shortest is at the
        // bottom.
        FormulaData M5 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -5, 0);
        M5.Name = "M5";

        M5.SetAttrs("Width2,PointDot,ColorRed");

        FormulaData ConM4A = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -4, 0);
        ConM4A.Name = "ConM4A";
        FormulaData ConM4B = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -4, 0);
        ConM4B.Name = "ConM4B";
        FormulaData ConM4C = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -4, 0);
        ConM4C.Name = "ConM4C";
        FormulaData M4 = ConM4A + ConM4B + ConM4C;
        M4.Name = "M4";

        M4.SetAttrs("Width2,PointDot,ColorRed");

        FormulaData M3 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -3, 0);
        M3.Name = "M3";

        M3.SetAttrs("Width2,PointDot,ColorRed");

        FormulaData ConM2A = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -2, 0);
        ConM2A.Name = "ConM2A";
        FormulaData ConM2B = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -2, 0);
        ConM2B.Name = "ConM2B";
        FormulaData ConM2C = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -2, 0);
        ConM2C.Name = "ConM2C";
        FormulaData ConM2D = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -2, 0);
        ConM2D.Name = "ConM2D";
        FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
        M2.Name = "M2";

        M2.SetAttrs("Width2,PointDot,ColorRed");

        FormulaData ConM1A = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -1, 0);
        ConM1A.Name = "ConM1A";
        FormulaData ConM1B = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -1, 0);
        ConM1B.Name = "ConM1B";
        FormulaData M1 = ConM1A + ConM1B;
        M1.Name = "M1";

        M1.SetAttrs("Width2,PointDot,ColorRed");

        // Since at most one term is non-zero, Total is the matched score. SMA2>SMA4>SMA1>SMA3,
        // SMA3>SMA1>SMA4>SMA2 and any tie leave it at 0.
        FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
        Total.Name = "Total";

        Total.SetAttrs("ColorBlack");

        // Where both values are defined, one of the two conditions holds on every bar, so one
        // count is 0. The comparison is therefore true on bars where Total exceeds the previous
        // bar's Total. For example, Total 1 then 3 gives a rise count of 0 against a non-rise
        // count of at least 1, so Event is true.
        FormulaData Event = BARSSINCE(Total <= REF(Total, 1)) > BARSSINCE(Total > REF(Total, 1));
        Event.Name = "Event";

        Event.SetAttrs("colorGreen");

        // Only Event is returned; Total and the ranking series stay internal.
        return new FormulaPackage(new FormulaData[] { Event }, "");
    }

    public override string LongName
    {
        get
        {
            // Same display name as in HK_4_MA_Rank_Falling_M5.
            return "Event";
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
}
