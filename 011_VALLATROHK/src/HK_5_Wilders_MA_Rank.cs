/*
 * Scores, bar by bar, the order in which five moving averages of the average bar price are
 * stacked, on a scale from 10 down to -10. The constructor registers the five periods as
 * parameters. Run builds one averaged series per period, tests the averages against a fixed list
 * of full strict orderings, and sums the scores into a Total line. It also returns ten shaded
 * bands above zero and ten below, one for each score level. The score groups have to be built
 * before Total and the bands, since both read them.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
/// <summary>
/// Exposes the rank under the "HK" user category. The only behaviour is the parameter setup in the
/// constructor and the per-bar scoring in Run.
/// </summary>
[UserCategory("HK")]
public class HK_5_Wilders_MA_Rank : FormulaBase
{
    /// <summary>
    /// Periods of the five averages. Run passes them to WMA in order, so N1 feeds sma1 and N5 feeds
    /// sma5, and the orderings below refer to them only by that index.
    /// </summary>
    public double N1;
    public double N2;
    public double N3;
    public double N4;
    public double N5;

    /// <summary>
    /// Registers each period as a Double parameter under the same name as its field. With the
    /// defaults 3, 5, 8, 13 and 21, sma1 is the fastest average and sma5 the slowest.
    /// </summary>
    public HK_5_Wilders_MA_Rank()
    {
        this.AddParam("N1", "3", "0", "100", "", FormulaParamType.Double);
        this.AddParam("N2", "5", "0", "200", "", FormulaParamType.Double);
        this.AddParam("N3", "8", "0", "300", "", FormulaParamType.Double);
        this.AddParam("N4", "13", "0", "400", "", FormulaParamType.Double);
        this.AddParam("N5", "21", "0", "300", "", FormulaParamType.Double);
    }

    /// <summary>
    /// Builds every series from the data provider it is given and returns them in one package. The
    /// ordering conditions are strict chains of four comparisons, such as sma1 &gt; sma2 &gt; sma3
    /// &gt; sma4 &gt; sma5. Such a chain holds only when all five values are distinct and in
    /// exactly that order, so at a given bar at most one distinct ordering can be true.
    /// </summary>
    public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
    {
        // Stored first, before the price series is built from O, H, L and C and before WMA is
        // called on it.
        this.DataProvider = DP;

        // Takes the mean of open, high, low and close for each bar. For example, O=10, H=12, L=9
        // and C=11 gives 42 / 4 = 10.5.
        FormulaData price = (O + H + L + C) / 4;
        price.Name = "Price";

        // All five averages are taken from the same price series and differ only in period. The
        // "SMA" names are only labels on WMA results.
        FormulaData sma1 = WMA(price, N1);
        sma1.Name = "SMA1";
        FormulaData sma2 = WMA(price, N2);
        sma2.Name = "SMA2";
        FormulaData sma3 = WMA(price, N3);
        sma3.Name = "SMA3";
        FormulaData sma4 = WMA(price, N4);
        sma4.Name = "SMA4";
        FormulaData sma5 = WMA(price, N5);
        sma5.Name = "SMA5";
        // Scores 10 only when the averages are stacked fastest over slowest, for example 10 > 9 >
        // 8 > 7 > 6. A tie between any two averages breaks every strict chain. So with sma2 ==
        // sma3, this condition and every other ordering condition give 0, and Total is 0.
        FormulaData P10 = IF(sma1 > sma2 & sma2 > sma3 & sma3 > sma4 & sma4 > sma5, 10, 0);
        P10.Name = "P10";
        //P9 
        FormulaData Con9A = IF(sma1 > sma2 & sma2 > sma3 & sma3 > sma5 & sma5 > sma4, 9, 0);
        Con9A.Name = "Con9A";
        FormulaData Con9B = IF(sma1 > sma3 & sma3 > sma2 & sma2 > sma4 & sma4 > sma5, 9, 0);
        Con9B.Name = "Con9B";
        FormulaData Con9C = IF(sma2 > sma1 & sma1 > sma3 & sma3 > sma4 & sma4 > sma5, 9, 0);
        Con9C.Name = "Con9C";
        FormulaData Con9D = IF(sma1 > sma2 & sma2 > sma4 & sma4 > sma3 & sma3 > sma5, 9, 0);
        Con9D.Name = "Con9D";
        // The four tests are full orderings, so at a bar at most one distinct ordering among them
        // is true. P9 is then either 0 or 9, and the band test P9 == 9 depends on that.
        FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
        P9.Name = "P9";
        //P8         
        FormulaData Con8A = IF(sma1 > sma3 & sma3 > sma2 & sma2 > sma5 & sma5 > sma4, 8, 0);
        Con8A.Name = "Con8A";
        FormulaData Con8B = IF(sma2 > sma1 & sma1 > sma3 & sma3 > sma5 & sma5 > sma4, 8, 0);
        Con8B.Name = "Con8B";
        FormulaData Con8C = IF(sma2 > sma1 & sma1 > sma4 & sma4 > sma3 & sma3 > sma5, 8, 0);
        Con8C.Name = "Con8C";
        FormulaData P8 = Con8A + Con8B + Con8C;
        P8.Name = "P8";
        //P7

        FormulaData Con7A = IF(sma1 > sma2 & sma2 > sma5 & sma5 > sma3 & sma3 > sma4, 7, 0);
        Con7A.Name = "Con7A";
        FormulaData Con7B = IF(sma2 > sma3 & sma3 > sma1 & sma1 > sma4 & sma4 > sma5, 7, 0);
        Con7B.Name = "Con7B";
        FormulaData Con7C = IF(sma3 > sma1 & sma1 > sma2 & sma2 > sma4 & sma4 > sma5, 7, 0);
        Con7C.Name = "Con7C";
        FormulaData Con7D = IF(sma1 > sma2 & sma2 > sma4 & sma4 > sma5 & sma5 > sma3, 7, 0);
        Con7D.Name = "Con7D";
        FormulaData Con7E = IF(sma1 > sma3 & sma3 > sma4 & sma4 > sma2 & sma2 > sma5, 7, 0);
        Con7E.Name = "Con7E";
        FormulaData Con7F = IF(sma1 > sma4 & sma4 > sma2 & sma2 > sma3 & sma3 > sma5, 7, 0);
        Con7F.Name = "Con7F";
        FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
        P7.Name = "P7";
        //P6

        FormulaData Con6A = IF(sma2 > sma1 & sma1 > sma5 & sma5 > sma3 & sma3 > sma4, 6, 0);
        Con6A.Name = "Con6A";
        FormulaData Con6B = IF(sma2 > sma3 & sma3 > sma1 & sma1 > sma5 & sma5 > sma4, 6, 0);
        Con6B.Name = "Con6B";
        FormulaData Con6C = IF(sma3 > sma1 & sma1 > sma2 & sma2 > sma5 & sma5 > sma4, 6, 0);
        Con6C.Name = "Con6C";
        FormulaData Con6D = IF(sma3 > sma2 & sma2 > sma1 & sma1 > sma4 & sma4 > sma5, 6, 0);
        Con6D.Name = "Con6D";
        FormulaData Con6E = IF(sma1 > sma2 & sma2 > sma5 & sma5 > sma4 & sma4 > sma3, 6, 0);
        Con6E.Name = "Con6E";
        FormulaData Con6F = IF(sma1 > sma4 & sma4 > sma3 & sma3 > sma2 & sma2 > sma5, 6, 0);
        Con6F.Name = "Con6F";
        FormulaData Con6G = IF(sma2 > sma1 & sma1 > sma4 & sma4 > sma5 & sma5 > sma3, 6, 0);
        Con6G.Name = "Con6G";
        FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
        P6.Name = "P6";
        //P5
        FormulaData Con5A = IF(sma1 > sma3 & sma3 > sma5 & sma5 > sma2 & sma2 > sma4, 5, 0);
        Con5A.Name = "Con5A";
        FormulaData Con5B = IF(sma3 > sma2 & sma2 > sma1 & sma1 > sma5 & sma5 > sma4, 5, 0);
        Con5B.Name = "Con5B";
        FormulaData Con5C = IF(sma2 > sma1 & sma1 > sma5 & sma5 > sma4 & sma4 > sma3, 5, 0);
        Con5C.Name = "Con5C";
        FormulaData Con5D = IF(sma3 > sma1 & sma1 > sma4 & sma4 > sma2 & sma2 > sma5, 5, 0);
        Con5D.Name = "Con5D";
        FormulaData Con5E = IF(sma1 > sma4 & sma4 > sma2 & sma2 > sma5 & sma5 > sma3, 5, 0);
        Con5E.Name = "Con5E";
        FormulaData Con5F = IF(sma2 > sma4 & sma4 > sma1 & sma1 > sma3 & sma3 > sma5, 5, 0);
        Con5F.Name = "Con5F";
        FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
        P5.Name = "P5";
        //P4
        FormulaData Con4A = IF(sma1 > sma5 & sma5 > sma2 & sma2 > sma3 & sma3 > sma4, 4, 0);
        Con4A.Name = "Con4A";
        FormulaData Con4B = IF(sma1 > sma3 & sma3 > sma4 & sma4 > sma5 & sma5 > sma2, 4, 0);
        Con4B.Name = "Con4B";
        FormulaData Con4C = IF(sma2 > sma3 & sma3 > sma4 & sma4 > sma1 & sma1 > sma5, 4, 0);
        Con4C.Name = "Con4C";
        FormulaData Con4D = IF(sma4 > sma1 & sma1 > sma2 & sma2 > sma3 & sma3 > sma5, 4, 0);
        Con4D.Name = "Con4D";
        FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
        P4.Name = "P4";
        //P3
        FormulaData Con3A = IF(sma1 > sma5 & sma5 > sma3 & sma3 > sma2 & sma2 > sma4, 3, 0);
        Con3A.Name = "Con3A";
        FormulaData Con3B = IF(sma3 > sma1 & sma1 > sma5 & sma5 > sma2 & sma2 > sma4, 3, 0);
        Con3B.Name = "Con3B";
        FormulaData Con3C = IF(sma1 > sma5 & sma5 > sma2 & sma2 > sma4 & sma4 > sma3, 3, 0);
        Con3C.Name = "Con3C";
        FormulaData Con3D = IF(sma1 > sma3 & sma3 > sma5 & sma5 > sma4 & sma4 > sma2, 3, 0);
        Con3D.Name = "Con3D";
        FormulaData Con3E = IF(sma3 > sma2 & sma2 > sma4 & sma4 > sma1 & sma1 > sma5, 3, 0);
        Con3E.Name = "Con3E";
        FormulaData Con3F = IF(sma1 > sma4 & sma4 > sma3 & sma3 > sma5 & sma5 > sma2, 3, 0);
        Con3F.Name = "Con3F";
        FormulaData Con3G = IF(sma2 > sma4 & sma4 > sma1 & sma1 > sma5 & sma5 > sma3, 3, 0);
        Con3G.Name = "Con3G";
        FormulaData Con3H = IF(sma2 > sma4 & sma4 > sma3 & sma3 > sma1 & sma1 > sma5, 3, 0);
        Con3H.Name = "Con3H";
        FormulaData Con3I = IF(sma4 > sma1 & sma1 > sma3 & sma3 > sma2 & sma2 > sma5, 3, 0);
        Con3I.Name = "Con3I";
        FormulaData Con3J = IF(sma4 > sma2 & sma2 > sma1 & sma1 > sma3 & sma3 > sma5, 3, 0);
        Con3J.Name = "Con3J";
        // Summed the same way as P9. A bar matching one of these ten orderings makes P3 equal 3,
        // and any other bar makes it 0.
        FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
        P3.Name = "P3";
        //P2
        FormulaData Con2A = IF(sma2 > sma5 & sma5 > sma1 & sma1 > sma3 & sma3 > sma4, 2, 0);
        Con2A.Name = "Con2A";
        FormulaData Con2B = IF(sma2 > sma3 & sma3 > sma5 & sma5 > sma1 & sma1 > sma4, 2, 0);
        Con2B.Name = "Con2B";
        FormulaData Con2C = IF(sma3 > sma1 & sma1 > sma4 & sma4 > sma5 & sma5 > sma2, 2, 0);
        Con2C.Name = "Con2C";
        FormulaData Con2D = IF(sma1 > sma4 & sma4 > sma5 & sma5 > sma2 & sma2 > sma3, 2, 0);
        Con2D.Name = "Con2D";
        FormulaData Con2E = IF(sma3 > sma4 & sma4 > sma1 & sma1 > sma2 & sma2 > sma5, 2, 0);
        Con2E.Name = "Con2E";
        FormulaData Con2F = IF(sma4 > sma1 & sma1 > sma2 & sma2 > sma5 & sma5 > sma3, 2, 0);
        Con2F.Name = "Con2F";
        FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
        P2.Name = "P2";
        //P1
        FormulaData Con1A = IF(sma3 > sma2 & sma2 > sma5 & sma5 > sma1 & sma1 > sma4, 1, 0);
        Con1A.Name = "Con1A";
        FormulaData Con1B = IF(sma1 > sma5 & sma5 > sma3 & sma3 > sma4 & sma4 > sma2, 1, 0);
        Con1B.Name = "Con1B";
        FormulaData Con1C = IF(sma2 > sma5 & sma5 > sma1 & sma1 > sma4 & sma4 > sma3, 1, 0);
        Con1C.Name = "Con1C";
        FormulaData Con1D = IF(sma3 > sma1 & sma1 > sma5 & sma5 > sma4 & sma4 > sma2, 1, 0);
        Con1D.Name = "Con1D";
        FormulaData Con1E = IF(sma1 > sma5 & sma5 > sma4 & sma4 > sma2 & sma2 > sma3, 1, 0);
        Con1E.Name = "Con1E";
        FormulaData Con1F = IF(sma1 > sma4 & sma4 > sma5 & sma5 > sma3 & sma3 > sma2, 1, 0);
        Con1F.Name = "Con1F";
        FormulaData Con1G = IF(sma3 > sma4 & sma4 > sma2 & sma2 > sma1 & sma1 > sma5, 1, 0);
        Con1G.Name = "Con1G";
        FormulaData Con1H = IF(sma4 > sma2 & sma2 > sma1 & sma1 > sma5 & sma5 > sma3, 1, 0);
        Con1H.Name = "Con1H";
        FormulaData Con1I = IF(sma4 > sma2 & sma2 > sma3 & sma3 > sma1 & sma1 > sma5, 1, 0);
        Con1I.Name = "Con1I";
        FormulaData Con1J = IF(sma4 > sma3 & sma3 > sma1 & sma1 > sma2 & sma2 > sma5, 1, 0);
        Con1J.Name = "Con1J";
        // P1 closes the positive side. Across P10 to P1 there are 57 ordering tests.
        FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
        P1.Name = "P1";
        //M1 
        FormulaData ConM1A = IF(sma5 > sma1 & sma1 > sma3 & sma3 > sma2 & sma2 > sma4, -1, 0);
        ConM1A.Name = "ConM1A";
        FormulaData ConM1B = IF(sma5 > sma2 & sma2 > sma1 & sma1 > sma3 & sma3 > sma4, -1, 0);
        ConM1B.Name = "ConM1B";
        FormulaData ConM1C = IF(sma3 > sma5 & sma5 > sma1 & sma1 > sma2 & sma2 > sma4, -1, 0);
        ConM1C.Name = "ConM1C";
        FormulaData ConM1D = IF(sma5 > sma1 & sma1 > sma2 & sma2 > sma4 & sma4 > sma3, -1, 0);
        ConM1D.Name = "ConM1D";
        FormulaData ConM1E = IF(sma2 > sma3 & sma3 > sma5 & sma5 > sma4 & sma4 > sma1, -1, 0);
        ConM1E.Name = "ConM1E";
        FormulaData ConM1F = IF(sma3 > sma2 & sma2 > sma4 & sma4 > sma5 & sma5 > sma1, -1, 0);
        ConM1F.Name = "ConM1F";
        FormulaData ConM1G = IF(sma2 > sma4 & sma4 > sma5 & sma5 > sma1 & sma1 > sma3, -1, 0);
        ConM1G.Name = "ConM1G";
        FormulaData ConM1H = IF(sma2 > sma4 & sma4 > sma3 & sma3 > sma5 & sma5 > sma1, -1, 0);
        ConM1H.Name = "ConM1H";
        FormulaData ConM1I = IF(sma3 > sma4 & sma4 > sma1 & sma1 > sma5 & sma5 > sma2, -1, 0);
        ConM1I.Name = "ConM1I";
        FormulaData ConM1J = IF(sma4 > sma1 & sma1 > sma5 & sma5 > sma2 & sma2 > sma3, -1, 0);
        ConM1J.Name = "ConM1J";
        // Ten orderings feed M1, so M1 is -1 on a bar matching one of them and 0 otherwise. The
        // band test M1 == -1 reads this value.
        FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
        M1.Name = "M1";
        //M2
        FormulaData ConM2A = IF(sma5 > sma2 & sma2 > sma1 & sma1 > sma4 & sma4 > sma3, -2, 0);
        ConM2A.Name = "ConM2A";
        FormulaData ConM2B = IF(sma3 > sma5 & sma5 > sma2 & sma2 > sma1 & sma1 > sma4, -2, 0);
        ConM2B.Name = "ConM2B";
        FormulaData ConM2C = IF(sma3 > sma2 & sma2 > sma5 & sma5 > sma4 & sma4 > sma1, -2, 0);
        ConM2C.Name = "ConM2C";
        FormulaData ConM2D = IF(sma2 > sma5 & sma5 > sma4 & sma4 > sma1 & sma1 > sma3, -2, 0);
        ConM2D.Name = "ConM2D";
        FormulaData ConM2E = IF(sma4 > sma1 & sma1 > sma5 & sma5 > sma3 & sma3 > sma2, -2, 0);
        ConM2E.Name = "ConM2E";
        FormulaData ConM2F = IF(sma4 > sma3 & sma3 > sma1 & sma1 > sma5 & sma5 > sma2, -2, 0);
        ConM2F.Name = "ConM2F";
        FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
        M2.Name = "M2";
        //M3
        FormulaData ConM3A = IF(sma5 > sma2 & sma2 > sma3 & sma3 > sma1 & sma1 > sma4, -3, 0);
        ConM3A.Name = "ConM3A";
        FormulaData ConM3B = IF(sma5 > sma3 & sma3 > sma1 & sma1 > sma2 & sma2 > sma4, -3, 0);
        ConM3B.Name = "ConM3B";
        FormulaData ConM3C = IF(sma5 > sma1 & sma1 > sma3 & sma3 > sma4 & sma4 > sma2, -3, 0);
        ConM3C.Name = "ConM3C";
        FormulaData ConM3D = IF(sma2 > sma5 & sma5 > sma3 & sma3 > sma4 & sma4 > sma1, -3, 0);
        ConM3D.Name = "ConM3D";
        FormulaData ConM3E = IF(sma3 > sma5 & sma5 > sma1 & sma1 > sma4 & sma4 > sma2, -3, 0);
        ConM3E.Name = "ConM3E";
        FormulaData ConM3F = IF(sma5 > sma1 & sma1 > sma4 & sma4 > sma2 & sma2 > sma3, -3, 0);
        ConM3F.Name = "ConM3F";
        FormulaData ConM3G = IF(sma2 > sma4 & sma4 > sma5 & sma5 > sma3 & sma3 > sma1, -3, 0);
        ConM3G.Name = "ConM3G";
        FormulaData ConM3H = IF(sma3 > sma4 & sma4 > sma2 & sma2 > sma5 & sma5 > sma1, -3, 0);
        ConM3H.Name = "ConM3H";
        FormulaData ConM3I = IF(sma4 > sma2 & sma2 > sma5 & sma5 > sma1 & sma1 > sma3, -3, 0);
        ConM3I.Name = "ConM3I";
        FormulaData ConM3J = IF(sma4 > sma2 & sma2 > sma3 & sma3 > sma5 & sma5 > sma1, -3, 0);
        ConM3J.Name = "ConM3J";
        FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
        M3.Name = "M3";
        //M4
        FormulaData ConM4A = IF(sma5 > sma3 & sma3 > sma2 & sma2 > sma1 & sma1 > sma4, -4, 0);
        ConM4A.Name = "ConM4A";
        FormulaData ConM4B = IF(sma5 > sma1 & sma1 > sma4 & sma4 > sma3 & sma3 > sma2, -4, 0);
        ConM4B.Name = "ConM4B";
        FormulaData ConM4C = IF(sma2 > sma5 & sma5 > sma4 & sma4 > sma3 & sma3 > sma1, -4, 0);
        ConM4C.Name = "ConM4C";
        FormulaData ConM4D = IF(sma4 > sma3 & sma3 > sma2 & sma2 > sma5 & sma5 > sma1, -4, 0);
        ConM4D.Name = "ConM4D";
        FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
        M4.Name = "M4";
        //M5
        FormulaData ConM5A = IF(sma5 > sma3 & sma3 > sma1 & sma1 > sma4 & sma4 > sma2, -5, 0);
        ConM5A.Name = "ConM5A";
        FormulaData ConM5B = IF(sma3 > sma5 & sma5 > sma2 & sma2 > sma4 & sma4 > sma1, -5, 0);
        ConM5B.Name = "ConM5B";
        FormulaData ConM5C = IF(sma5 > sma2 & sma2 > sma4 & sma4 > sma1 & sma1 > sma3, -5, 0);
        ConM5C.Name = "ConM5C";
        FormulaData ConM5D = IF(sma3 > sma4 & sma4 > sma5 & sma5 > sma1 & sma1 > sma2, -5, 0);
        ConM5D.Name = "ConM5D";
        FormulaData ConM5E = IF(sma4 > sma5 & sma5 > sma1 & sma1 > sma2 & sma2 > sma3, -5, 0);
        ConM5E.Name = "ConM5E";
        FormulaData ConM5F = IF(sma4 > sma2 & sma2 > sma5 & sma5 > sma3 & sma3 > sma1, -5, 0);
        ConM5F.Name = "ConM5F";
        FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
        M5.Name = "M5";
        //M6
        FormulaData ConM6A = IF(sma5 > sma2 & sma2 > sma3 & sma3 > sma4 & sma4 > sma1, -6, 0);
        ConM6A.Name = "ConM6A";
        FormulaData ConM6B = IF(sma3 > sma5 & sma5 > sma4 & sma4 > sma1 & sma1 > sma2, -6, 0);
        ConM6B.Name = "ConM6B";
        FormulaData ConM6C = IF(sma3 > sma4 & sma4 > sma5 & sma5 > sma2 & sma2 > sma1, -6, 0);
        ConM6C.Name = "ConM6C";
        FormulaData ConM6D = IF(sma5 > sma4 & sma4 > sma1 & sma1 > sma2 & sma2 > sma3, -6, 0);
        ConM6D.Name = "ConM6D";
        FormulaData ConM6E = IF(sma4 > sma5 & sma5 > sma1 & sma1 > sma3 & sma3 > sma2, -6, 0);
        ConM6E.Name = "ConM6E";
        FormulaData ConM6F = IF(sma4 > sma5 & sma5 > sma2 & sma2 > sma1 & sma1 > sma3, -6, 0);
        ConM6F.Name = "ConM6F";
        FormulaData ConM6G = IF(sma4 > sma3 & sma3 > sma5 & sma5 > sma1 & sma1 > sma2, -6, 0);
        ConM6G.Name = "ConM6G";
        FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
        M6.Name = "M6";
        //M7
        FormulaData ConM7A = IF(sma5 > sma3 & sma3 > sma2 & sma2 > sma4 & sma4 > sma1, -7, 0);
        ConM7A.Name = "ConM7A";
        FormulaData ConM7B = IF(sma5 > sma2 & sma2 > sma4 & sma4 > sma3 & sma3 > sma1, -7, 0);
        ConM7B.Name = "ConM7B";
        FormulaData ConM7C = IF(sma3 > sma5 & sma5 > sma4 & sma4 > sma2 & sma2 > sma1, -7, 0);
        ConM7C.Name = "ConM7C";
        FormulaData ConM7D = IF(sma5 > sma4 & sma4 > sma1 & sma1 > sma3 & sma3 > sma2, -7, 0);
        ConM7D.Name = "ConM7D";
        FormulaData ConM7E = IF(sma5 > sma4 & sma4 > sma2 & sma2 > sma1 & sma1 > sma3, -7, 0);
        ConM7E.Name = "ConM7E";
        FormulaData ConM7F = IF(sma4 > sma3 & sma3 > sma5 & sma5 > sma2 & sma2 > sma1, -7, 0);
        ConM7F.Name = "ConM7F";
        FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
        M7.Name = "M7";
        //M8
        FormulaData ConM8A = IF(sma5 > sma3 & sma3 > sma4 & sma4 > sma1 & sma1 > sma2, -8, 0);
        ConM8A.Name = "ConM8A";
        FormulaData ConM8B = IF(sma4 > sma5 & sma5 > sma2 & sma2 > sma3 & sma3 > sma1, -8, 0);
        ConM8B.Name = "ConM8B";
        FormulaData ConM8C = IF(sma4 > sma5 & sma5 > sma3 & sma3 > sma1 & sma1 > sma2, -8, 0);
        ConM8C.Name = "ConM8C";
        FormulaData M8 = ConM8A + ConM8B + ConM8C;
        M8.Name = "M8";
        //M9
        FormulaData ConM9A = IF(sma5 > sma3 & sma3 > sma4 & sma4 > sma2 & sma2 > sma1, -9, 0);
        ConM9A.Name = "ConM9A";
        FormulaData ConM9B = IF(sma5 > sma4 & sma4 > sma2 & sma2 > sma3 & sma3 > sma1, -9, 0);
        ConM9B.Name = "ConM9B";
        FormulaData ConM9C = IF(sma5 > sma4 & sma4 > sma3 & sma3 > sma1 & sma1 > sma2, -9, 0);
        ConM9C.Name = "ConM9C";
        FormulaData ConM9D = IF(sma4 > sma5 & sma5 > sma3 & sma3 > sma2 & sma2 > sma1, -9, 0);
        ConM9D.Name = "ConM9D";
        FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
        M9.Name = "M9";
        //M10
        FormulaData M10 = IF(sma5 > sma4 & sma4 > sma3 & sma3 > sma2 & sma2 > sma1, -10, 0);
        M10.Name = "M10";
        // Adds all twenty group values. There are 114 ordering tests for the 120 possible orders
        // of five values, so at least six orders match no test and give Total 0. Ties also give 0.
        // For example, the stack 10 > 9 > 8 > 7 > 6 gives P10=10 and every other group 0, so
        // Total=10.
        FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
        Total.Name = "Total";
        // Sets the style of the summed line, the only series in the package that is not a band.
        Total.SetAttrs("Width2,  ColorBlack");

        //Formula Data for Charts.
        FormulaData BPlot1 = FILLRGN(P1 == 1, 0, 1);
        BPlot1.SetAttrs("ExtendLR,Brush#10006400");
        // The brush strings of the positive bands differ only in their leading two characters,
        // which change with the score level. Every other character is shared.
        FormulaData BPlot2 = FILLRGN(P2 == 2, 0, 2);
        BPlot2.SetAttrs("ExtendLR,Brush#20006400");
        FormulaData BPlot3 = FILLRGN(P3 == 3, 0, 3);
        BPlot3.SetAttrs("ExtendLR,Brush#30006400");
        FormulaData BPlot4 = FILLRGN(P4 == 4, 0, 4);
        BPlot4.SetAttrs("ExtendLR,Brush#40006400");
        FormulaData BPlot5 = FILLRGN(P5 == 5, 0, 5);
        BPlot5.SetAttrs("ExtendLR,Brush#50006400");
        FormulaData BPlot6 = FILLRGN(P6 == 6, 0, 6);
        BPlot6.SetAttrs("ExtendLR,Brush#60006400");
        FormulaData BPlot7 = FILLRGN(P7 == 7, 0, 7);
        BPlot7.SetAttrs("ExtendLR,Brush#70006400");
        FormulaData BPlot8 = FILLRGN(P8 == 8, 0, 8);
        BPlot8.SetAttrs("ExtendLR,Brush#80006400");
        FormulaData BPlot9 = FILLRGN(P9 == 9, 0, 9);
        BPlot9.SetAttrs("ExtendLR,Brush#90006400");
        FormulaData BPlot10 = FILLRGN(P10 == 10, 0, 10);
        BPlot10.SetAttrs("ExtendLR,Brush#99006400");

        //Formula Data for Charts.
        FormulaData SPlot_M1 = FILLRGN(M1 == -1, -1, 0);
        SPlot_M1.SetAttrs("ExtendLR,Brush#10800080");
        FormulaData SPlot_M2 = FILLRGN(M2 == -2, -2, 0);
        SPlot_M2.SetAttrs("ExtendLR,Brush#20800080");
        FormulaData SPlot_M3 = FILLRGN(M3 == -3, -3, 0);
        SPlot_M3.SetAttrs("ExtendLR,Brush#30800080");
        FormulaData SPlot_M4 = FILLRGN(M4 == -4, -4, 0);
        SPlot_M4.SetAttrs("ExtendLR,Brush#40800080");
        FormulaData SPlot_M5 = FILLRGN(M5 == -5, -5, 0);
        SPlot_M5.SetAttrs("ExtendLR,Brush#50800080");
        FormulaData SPlot_M6 = FILLRGN(M6 == -6, -6, 0);
        SPlot_M6.SetAttrs("ExtendLR,Brush#60800080");
        FormulaData SPlot_M7 = FILLRGN(M7 == -7, -7, 0);
        SPlot_M7.SetAttrs("ExtendLR,Brush#70800080");
        FormulaData SPlot_M8 = FILLRGN(M8 == -8, -8, 0);
        SPlot_M8.SetAttrs("ExtendLR,Brush#80800080");
        FormulaData SPlot_M9 = FILLRGN(M9 == -9, -9, 0);
        SPlot_M9.SetAttrs("ExtendLR,Brush#90800080");
        FormulaData SPlot_M10 = FILLRGN(M10 == -10, -10, 0);
        SPlot_M10.SetAttrs("ExtendLR,Brush#99800080");


        // The package lists Total first, then the positive bands from 1 to 10, then the negative
        // bands from -1 to -10. The individual Con series, the group sums and the five averages
        // are named but are not part of the package.
        return new FormulaPackage(new FormulaData[] { Total, BPlot1, BPlot2, BPlot3, BPlot4, BPlot5, BPlot6, BPlot7, BPlot8, BPlot9, BPlot10 , SPlot_M1, SPlot_M2, SPlot_M3, SPlot_M4, SPlot_M5, SPlot_M6, SPlot_M7, SPlot_M8, SPlot_M9, SPlot_M10 }, "");
    }

    /// <summary>
    /// Display name returned for the formula.
    /// </summary>
    public override string LongName
    {
        get { return "Rank"; }
    }
    /// <summary>
    /// Returns an empty description.
    /// </summary>
    public override string Description
    {
        get { return ""; }
    }
}
}
