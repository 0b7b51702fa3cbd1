/*
 * Builds a ranking oscillator from ten simple moving averages of the bar's average price. The
 * moving averages form two groups of five: F2–F6 use N1–N5 and F7–F11 use N6–N10. For each group,
 * Run tests the current vertical order of its five averages against a table of complete strict
 * orderings. Each ordering carries a fixed weight, from +10 to −10 for the first group and from
 * +100 to −100 for the second. The chart gets the second group's score, the sum of both scores,
 * and shaded bands that show which weight class of the second group holds on each bar.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
/// <summary>
/// The output of Run depends only on the ten period fields and the bars the data provider supplies.
/// No state is kept between calls except those fields and the DataProvider that Run assigns.
/// </summary>
[JalveVel.Edge.UserCategory("HK")]
public class HK_10_MA_Rank : FormulaBase
{
    /// <summary>
    /// N1 to N5 set the periods of the first group's averages F2 to F6, in that order. The ranking
    /// reads F2 above F3 above F4 above F5 above F6 as +10. That ordering has its intended meaning
    /// only when N1 &lt; N2 &lt; N3 &lt; N4 &lt; N5, and the parameter ranges below do not force
    /// this. For example, N1 may be set as high as 100 while N2 stays at 5.
    /// </summary>
    public double N1;   
    public double N2;   
    public double N3;   
    public double N4;   
    public double N5;   
    /// <summary>
    /// N6 to N10 play the same role for the second group, F7 to F11. They feed the ×10-weighted
    /// score Totalz in the same way that N1 to N5 feed Total.
    /// </summary>
    public double N6;   
    public double N7;   
    public double N8;   
    public double N9;   
    public double N10;   

    /// <summary>
    /// Registers the ten periods as integer parameters. The registration order lists N10 second,
    /// but Run reads the fields by name, so this order has no effect on the result.
    /// </summary>
    public HK_10_MA_Rank ()
    {
        // The three numbers in each call rise together from N1 to N10 (3/2/100 here up to
        // 233/11/750 for N10). Even so, the ranges overlap, so a user can make a later period
        // shorter than an earlier one.
        AddParam ("N1", "3", "2", "100", "", FormulaParamType.Int);
        AddParam ("N10", "233", "11", "750", "", FormulaParamType.Int);
        AddParam ("N2", "5", "3", "200", "", FormulaParamType.Int);
        AddParam ("N3", "8", "4", "300", "", FormulaParamType.Int);
        AddParam ("N4", "13", "5", "400", "", FormulaParamType.Int);
        AddParam ("N5", "21", "6", "500", "", FormulaParamType.Int);
        AddParam ("N6", "34", "7", "550", "", FormulaParamType.Int);
        AddParam ("N7", "55", "8", "600", "", FormulaParamType.Int);
        AddParam ("N8", "89", "9", "650", "", FormulaParamType.Int);
        AddParam ("N9", "144", "10", "700", "", FormulaParamType.Int);
    }

    /// <summary>
    /// Computes the whole chain on every call. First come the price and ten averages. Next, the
    /// first group's orderings are weighted and summed into Total, and the second group's into
    /// Totalz. Last come the combined line and the twenty bands. Every comparison is a strict
    /// "&gt;" joined with the non-short-circuit "&amp;", so a condition holds only when all four
    /// links of its chain hold on that bar.
    /// </summary>
    public override FormulaPackage Run (IDataProvider DP)
    {
        // Must run before O, H, L and C are read on the next line, because those series come from
        // the provider assigned here.
        DataProvider = DP;
        // The bar's average of open, high, low and close. For example, O=10, H=12, L=9, C=11 gives
        // 42/4 = 10.5. All ten averages are taken of this series rather than of the close.
        FormulaData F1=(O+H+L+C)/4.0;
        F1.Name ="Price";
        // F2 to F6 form the first group, the periods N1 to N5 (defaults 3, 5, 8, 13, 21). Only
        // their relative order is used later; their values never enter a score directly.
        FormulaData F2=MA(F1,N1);
        F2.Name ="SMA1";
        FormulaData F3=MA(F1,N2);
        F3.Name ="SMA2";
        FormulaData F4=MA(F1,N3);
        F4.Name ="SMA3";
        FormulaData F5=MA(F1,N4);
        F5.Name ="SMA4";
        FormulaData F6=MA(F1,N5);
        F6.Name ="SMA5";
        // F7 to F11 form the second group, the periods N6 to N10 (defaults 34, 55, 89, 144, 233).
        // They are ranked separately from F2 to F6, and the two groups are never compared with
        // each other.
        FormulaData F7=MA(F1,N6);//SMA1z
        F7.Name ="SMA1z";
        FormulaData F8=MA(F1,N7);//SMA2z
        F8.Name ="SMA2z";
        FormulaData F9=MA(F1,N8);//SMA3Z
        F9.Name ="SMA3z";
        FormulaData F10=MA(F1,N9);//SMA4z;
        F10.Name ="SMA4z";
        FormulaData F11=MA(F1,N10);//SMA5z;
        F11.Name ="SMA5z";
        // Top score: all five averages strictly descending from the shortest to the longest
        // default period. Worked case: if the price rises by 1 per bar, an n-bar average sits
        // (n−1)/2 below the price. The averages are then price−1, −2, −3.5, −6 and −10 for periods
        // 3, 5, 8, 13, 21. That is strictly descending, so P10 = 10.
        FormulaData P10=IF((F2>F3)&(F3>F4)&(F4>F5)&(F5>F6),10.0,0.0);
        P10.Name ="P10";
        // A condition is one complete strict order of F2 to F6, written as a chain of four
        // comparisons. A bar's five values can satisfy at most one such order. When two averages
        // are equal, every chain with a ">" between them fails.
        FormulaData Con9A=IF((F2>F3)&(F3>F4)&(F4>F6)&(F6>F5),9.0,0.0);
        Con9A.Name ="Con9A";
        FormulaData Con9B=IF((F2>F4)&(F4>F3)&(F3>F5)&(F5>F6),9.0,0.0);
        Con9B.Name ="Con9B";
        FormulaData Con9C=IF((F3>F2)&(F2>F4)&(F4>F5)&(F5>F6),9.0,0.0);
        Con9C.Name ="Con9C";
        FormulaData Con9D=IF((F2>F3)&(F3>F5)&(F5>F4)&(F4>F6),9.0,0.0);
        Con9D.Name ="Con9D";
        // Each P and M bucket adds up the 0-or-weight series of its conditions. Because distinct
        // orders cannot hold together, a bucket is either zero or its weight on any bar; it is
        // never a multiple of it.
        FormulaData P9=Con9A+Con9B+Con9C+Con9D;
        P9.Name ="P9";
        FormulaData Con8A=IF((F2>F4)&(F4>F3)&(F3>F6)&(F6>F5),8.0,0.0);
        Con8A.Name ="Con8A";
        FormulaData Con8B=IF((F3>F2)&(F2>F4)&(F4>F6)&(F6>F5),8.0,0.0);
        Con8B.Name ="Con8B";
        FormulaData Con8C=IF((F3>F2)&(F2>F5)&(F5>F4)&(F4>F6),8.0,0.0);
        Con8C.Name ="Con8C";
        FormulaData P8=Con8A+Con8B+Con8C;
        P8.Name ="P8";
        // The weight-7 orders keep F2 or a near-short average near the top but move one or two
        // longer averages upward. As a rule, the weight falls as the order moves further from the
        // P10 order.
        FormulaData Con7A=IF((F2>F3)&(F3>F6)&(F6>F4)&(F4>F5),7.0,0.0);
        Con7A.Name ="Con7A";
        FormulaData Con7B=IF((F3>F4)&(F4>F2)&(F2>F5)&(F5>F6),7.0,0.0);
        Con7B.Name ="Con7B";
        FormulaData Con7C=IF((F4>F2)&(F2>F3)&(F3>F5)&(F5>F6),7.0,0.0);
        Con7C.Name ="Con7C";
        FormulaData Con7D=IF((F2>F3)&(F3>F5)&(F5>F6)&(F6>F4),7.0,0.0);
        Con7D.Name ="Con7D";
        FormulaData Con7E=IF((F2>F4)&(F4>F5)&(F5>F3)&(F3>F6),7.0,0.0);
        Con7E.Name ="Con7E";
        FormulaData Con7F=IF((F2>F5)&(F5>F3)&(F3>F4)&(F4>F6),7.0,0.0);
        Con7F.Name ="Con7F";
        FormulaData P7=Con7A+Con7B+Con7C+Con7D+Con7E+Con7F;
        P7.Name ="P7";
        FormulaData Con6A=IF((F3>F2)&(F2>F6)&(F6>F4)&(F4>F5),6.0,0.0);
        Con6A.Name ="Con6A";
        FormulaData Con6B=IF((F3>F4)&(F4>F2)&(F2>F6)&(F6>F5),6.0,0.0);
        Con6B.Name ="Con6B";
        FormulaData Con6C=IF((F4>F2)&(F2>F3)&(F3>F6)&(F6>F5),6.0,0.0);
        Con6C.Name ="Con6C";
        FormulaData Con6D=IF((F4>F3)&(F3>F2)&(F2>F5)&(F5>F6),6.0,0.0);
        Con6D.Name ="Con6D";
        FormulaData Con6E=IF((F2>F3)&(F3>F6)&(F6>F5)&(F5>F4),6.0,0.0);
        Con6E.Name ="Con6E";
        FormulaData Con6F=IF((F2>F5)&(F5>F4)&(F4>F3)&(F3>F6),6.0,0.0);
        Con6F.Name ="Con6F";
        FormulaData Con6G=IF((F3>F2)&(F2>F5)&(F5>F6)&(F6>F4),6.0,0.0);
        Con6G.Name ="Con6G";
        FormulaData P6=Con6A+Con6B+Con6C+Con6D+Con6E+Con6F+Con6G;
        P6.Name ="P6";
        FormulaData Con5A=IF((F2>F4)&(F4>F6)&(F6>F3)&(F3>F5),5.0,0.0);
        Con5A.Name ="Con5A";
        FormulaData Con5B=IF((F4>F3)&(F3>F2)&(F2>F6)&(F6>F5),5.0,0.0);
        Con5B.Name ="Con5B";
        FormulaData Con5C=IF((F3>F2)&(F2>F6)&(F6>F5)&(F5>F4),5.0,0.0);
        Con5C.Name ="Con5C";
        FormulaData Con5D=IF((F4>F2)&(F2>F5)&(F5>F3)&(F3>F6),5.0,0.0);
        Con5D.Name ="Con5D";
        FormulaData Con5E=IF((F2>F5)&(F5>F3)&(F3>F6)&(F6>F4),5.0,0.0);
        Con5E.Name ="Con5E";
        FormulaData Con5F=IF((F3>F5)&(F5>F2)&(F2>F4)&(F4>F6),5.0,0.0);
        Con5F.Name ="Con5F";
        FormulaData P5=Con5A+Con5B+Con5C+Con5D+Con5E+Con5F;
        P5.Name ="P5";
        // The weight-4 orders include cases where only one average is far out of place. For
        // example, Con4A is the P10 order with F6 lifted to second place. Con4D is the P10 order
        // with F5 moved to the top.
        FormulaData Con4A=IF((F2>F6)&(F6>F3)&(F3>F4)&(F4>F5),4.0,0.0);
        Con4A.Name ="Con4A";
        FormulaData Con4B=IF((F2>F4)&(F4>F5)&(F5>F6)&(F6>F3),4.0,0.0);
        Con4B.Name ="Con4B";
        FormulaData Con4C=IF((F3>F4)&(F4>F5)&(F5>F2)&(F2>F6),4.0,0.0);
        Con4C.Name ="Con4C";
        FormulaData Con4D=IF((F5>F2)&(F2>F3)&(F3>F4)&(F4>F6),4.0,0.0);
        Con4D.Name ="Con4D";
        FormulaData P4=Con4A+Con4B+Con4C+Con4D;
        P4.Name ="P4";
        FormulaData Con3A=IF((F2>F6)&(F6>F4)&(F4>F3)&(F3>F5),3.0,0.0);
        Con3A.Name ="Con3A";
        FormulaData Con3B=IF((F4>F2)&(F2>F6)&(F6>F3)&(F3>F5),3.0,0.0);
        Con3B.Name ="Con3B";
        FormulaData Con3C=IF((F2>F6)&(F6>F3)&(F3>F5)&(F5>F4),3.0,0.0);
        Con3C.Name ="Con3C";
        FormulaData Con3D=IF((F2>F4)&(F4>F6)&(F6>F5)&(F5>F3),3.0,0.0);
        Con3D.Name ="Con3D";
        FormulaData Con3E=IF((F4>F3)&(F3>F5)&(F5>F2)&(F2>F6),3.0,0.0);
        Con3E.Name ="Con3E";
        FormulaData Con3F=IF((F2>F5)&(F5>F4)&(F4>F6)&(F6>F3),3.0,0.0);
        Con3F.Name ="Con3F";
        FormulaData Con3G=IF((F3>F5)&(F5>F2)&(F2>F6)&(F6>F4),3.0,0.0);
        Con3G.Name ="Con3G";
        FormulaData Con3H=IF((F3>F5)&(F5>F4)&(F4>F2)&(F2>F6),3.0,0.0);
        Con3H.Name ="Con3H";
        FormulaData Con3I=IF((F5>F2)&(F2>F4)&(F4>F3)&(F3>F6),3.0,0.0);
        Con3I.Name ="Con3I";
        FormulaData Con3J=IF((F5>F3)&(F3>F2)&(F2>F4)&(F4>F6),3.0,0.0);
        Con3J.Name ="Con3J";
        FormulaData P3=Con3A+Con3B+Con3C+Con3D+Con3E+Con3F+Con3G+Con3H+Con3I+Con3J;
        P3.Name ="P3";
        // The weight-2 orders are closer to mixed. Each still belongs to one bucket, so the
        // ranking works on whole orders and not on a count of pairwise comparisons.
        FormulaData Con2A=IF((F3>F6)&(F6>F2)&(F2>F4)&(F4>F5),2.0,0.0);
        Con2A.Name ="Con2A";
        FormulaData Con2B=IF((F3>F4)&(F4>F6)&(F6>F2)&(F2>F5),2.0,0.0);
        Con2B.Name ="Con2B";
        FormulaData Con2C=IF((F4>F2)&(F2>F5)&(F5>F6)&(F6>F3),2.0,0.0);
        Con2C.Name ="Con2C";
        FormulaData Con2D=IF((F2>F5)&(F5>F6)&(F6>F3)&(F3>F4),2.0,0.0);
        Con2D.Name ="Con2D";
        FormulaData Con2E=IF((F4>F5)&(F5>F2)&(F2>F3)&(F3>F6),2.0,0.0);
        Con2E.Name ="Con2E";
        FormulaData Con2F=IF((F5>F2)&(F2>F3)&(F3>F6)&(F6>F4),2.0,0.0);
        Con2F.Name ="Con2F";
        FormulaData P2=Con2A+Con2B+Con2C+Con2D+Con2E+Con2F;
        P2.Name ="P2";
        // The weight-1 orders are the last positive bucket. An order of F2 to F6 that appears in
        // no bucket, whether positive or negative, contributes zero, as does any bar with a tie.
        FormulaData Con1A=IF((F4>F3)&(F3>F6)&(F6>F2)&(F2>F5),1.0,0.0);
        Con1A.Name ="Con1A";
        FormulaData Con1B=IF((F2>F6)&(F6>F4)&(F4>F5)&(F5>F3),1.0,0.0);
        Con1B.Name ="Con1B";
        FormulaData Con1C=IF((F3>F6)&(F6>F2)&(F2>F5)&(F5>F4),1.0,0.0);
        Con1C.Name ="Con1C";
        FormulaData Con1D=IF((F4>F2)&(F2>F6)&(F6>F5)&(F5>F3),1.0,0.0);
        Con1D.Name ="Con1D";
        FormulaData Con1E=IF((F2>F6)&(F6>F5)&(F5>F3)&(F3>F4),1.0,0.0);
        Con1E.Name ="Con1E";
        FormulaData Con1F=IF((F2>F5)&(F5>F6)&(F6>F4)&(F4>F3),1.0,0.0);
        Con1F.Name ="Con1F";
        FormulaData Con1G=IF((F4>F5)&(F5>F3)&(F3>F2)&(F2>F6),1.0,0.0);
        Con1G.Name ="Con1G";
        FormulaData Con1H=IF((F5>F3)&(F3>F2)&(F2>F6)&(F6>F4),1.0,0.0);
        Con1H.Name ="Con1H";
        FormulaData Con1I=IF((F5>F3)&(F3>F4)&(F4>F2)&(F2>F6),1.0,0.0);
        Con1I.Name ="Con1I";
        FormulaData Con1J=IF((F5>F4)&(F4>F2)&(F2>F3)&(F3>F6),1.0,0.0);
        Con1J.Name ="Con1J";
        FormulaData P1=Con1A+Con1B+Con1C+Con1D+Con1E+Con1F+Con1G+Con1H+Con1I+Con1J;
        P1.Name ="P1";
        // The negative side starts here. Its orders carry weights −1 to −10 and lean toward longer
        // averages above shorter ones. For example, ConM9D (F5>F6>F4>F3>F2) is Con9A
        // (F2>F3>F4>F6>F5) read in reverse.
        FormulaData ConM1A=IF((F6>F2)&(F2>F4)&(F4>F3)&(F3>F5),-1.0,0.0);
        ConM1A.Name ="ConM1A";
        FormulaData ConM1B=IF((F6>F3)&(F3>F2)&(F2>F4)&(F4>F5),-1.0,0.0);
        ConM1B.Name ="ConM1B";
        FormulaData ConM1C=IF((F4>F6)&(F6>F2)&(F2>F3)&(F3>F5),-1.0,0.0);
        ConM1C.Name ="ConM1C";
        FormulaData ConM1D=IF((F6>F2)&(F2>F3)&(F3>F5)&(F5>F4),-1.0,0.0);
        ConM1D.Name ="ConM1D";
        FormulaData ConM1E=IF((F3>F4)&(F4>F6)&(F6>F5)&(F5>F2),-1.0,0.0);
        ConM1E.Name ="ConM1E";
        FormulaData ConM1F=IF((F4>F3)&(F3>F5)&(F5>F6)&(F6>F2),-1.0,0.0);
        ConM1F.Name ="ConM1F";
        FormulaData ConM1G=IF((F3>F5)&(F5>F6)&(F6>F2)&(F2>F4),-1.0,0.0);
        ConM1G.Name ="ConM1G";
        FormulaData ConM1H=IF((F3>F5)&(F5>F4)&(F4>F6)&(F6>F2),-1.0,0.0);
        ConM1H.Name ="ConM1H";
        FormulaData ConM1I=IF((F4>F5)&(F5>F2)&(F2>F6)&(F6>F3),-1.0,0.0);
        ConM1I.Name ="ConM1I";
        FormulaData ConM1J=IF((F5>F2)&(F2>F6)&(F6>F3)&(F3>F4),-1.0,0.0);
        ConM1J.Name ="ConM1J";
        // M1 holds −1 on a bar where one of its ten orders holds, and 0 otherwise.
        FormulaData M1=ConM1A+ConM1B+ConM1C+ConM1D+ConM1E+ConM1F+ConM1G+ConM1H+ConM1I+ConM1J;
        M1.Name ="M1";
        FormulaData ConM2A=IF((F6>F3)&(F3>F2)&(F2>F5)&(F5>F4),-2.0,0.0);
        ConM2A.Name ="ConM2A";
        FormulaData ConM2B=IF((F4>F6)&(F6>F3)&(F3>F2)&(F2>F5),-2.0,0.0);
        ConM2B.Name ="ConM2B";
        FormulaData ConM2C=IF((F4>F3)&(F3>F6)&(F6>F5)&(F5>F2),-2.0,0.0);
        ConM2C.Name ="ConM2C";
        FormulaData ConM2D=IF((F3>F6)&(F6>F5)&(F5>F2)&(F2>F4),-2.0,0.0);
        ConM2D.Name ="ConM2D";
        FormulaData ConM2E=IF((F5>F2)&(F2>F6)&(F6>F4)&(F4>F3),-2.0,0.0);
        ConM2E.Name ="ConM2E";
        FormulaData ConM2F=IF((F5>F4)&(F4>F2)&(F2>F6)&(F6>F3),-2.0,0.0);
        ConM2F.Name ="ConM2F";
        FormulaData M2=ConM2A+ConM2B+ConM2C+ConM2D+ConM2E+ConM2F;
        M2.Name ="M2";
        FormulaData ConM3A=IF((F6>F3)&(F3>F4)&(F4>F2)&(F2>F5),-3.0,0.0);
        ConM3A.Name ="ConM3A";
        FormulaData ConM3B=IF((F6>F4)&(F4>F2)&(F2>F3)&(F3>F5),-3.0,0.0);
        ConM3B.Name ="ConM3B";
        FormulaData ConM3C=IF((F6>F2)&(F2>F4)&(F4>F5)&(F5>F3),-3.0,0.0);
        ConM3C.Name ="ConM3C";
        FormulaData ConM3D=IF((F3>F6)&(F6>F4)&(F4>F5)&(F5>F2),-3.0,0.0);
        ConM3D.Name ="ConM3D";
        FormulaData ConM3E=IF((F4>F6)&(F6>F2)&(F2>F5)&(F5>F3),-3.0,0.0);
        ConM3E.Name ="ConM3E";
        FormulaData ConM3F=IF((F6>F2)&(F2>F5)&(F5>F3)&(F3>F4),-3.0,0.0);
        ConM3F.Name ="ConM3F";
        FormulaData ConM3G=IF((F3>F5)&(F5>F6)&(F6>F4)&(F4>F2),-3.0,0.0);
        ConM3G.Name ="ConM3G";
        FormulaData ConM3H=IF((F4>F5)&(F5>F3)&(F3>F6)&(F6>F2),-3.0,0.0);
        ConM3H.Name ="ConM3H";
        FormulaData ConM3I=IF((F5>F3)&(F3>F6)&(F6>F2)&(F2>F4),-3.0,0.0);
        ConM3I.Name ="ConM3I";
        FormulaData ConM3J=IF((F5>F3)&(F3>F4)&(F4>F6)&(F6>F2),-3.0,0.0);
        ConM3J.Name ="ConM3J";
        FormulaData M3=ConM3A+ConM3B+ConM3C+ConM3D+ConM3E+ConM3F+ConM3G+ConM3H+ConM3I+ConM3J;
        M3.Name ="M3";
        // The weight −4 orders. Each is the reverse of a weight +4 order. For example, ConM4A
        // (F6>F4>F3>F2>F5) reverses Con4D (F5>F2>F3>F4>F6).
        FormulaData ConM4A=IF((F6>F4)&(F4>F3)&(F3>F2)&(F2>F5),-4.0,0.0);
        ConM4A.Name ="ConM4A";
        FormulaData ConM4B=IF((F6>F2)&(F2>F5)&(F5>F4)&(F4>F3),-4.0,0.0);
        ConM4B.Name ="ConM4B";
        FormulaData ConM4C=IF((F3>F6)&(F6>F5)&(F5>F4)&(F4>F2),-4.0,0.0);
        ConM4C.Name ="ConM4C";
        FormulaData ConM4D=IF((F5>F4)&(F4>F3)&(F3>F6)&(F6>F2),-4.0,0.0);
        ConM4D.Name ="ConM4D";
        FormulaData M4=ConM4A+ConM4B+ConM4C+ConM4D;
        M4.Name ="M4";
        FormulaData ConM5A=IF((F6>F4)&(F4>F2)&(F2>F5)&(F5>F3),-5.0,0.0);
        ConM5A.Name ="ConM5A";
        FormulaData ConM5B=IF((F4>F6)&(F6>F3)&(F3>F5)&(F5>F2),-5.0,0.0);
        ConM5B.Name ="ConM5B";
        FormulaData ConM5C=IF((F6>F3)&(F3>F5)&(F5>F2)&(F2>F4),-5.0,0.0);
        ConM5C.Name ="ConM5C";
        FormulaData ConM5D=IF((F4>F5)&(F5>F6)&(F6>F2)&(F2>F3),-5.0,0.0);
        ConM5D.Name ="ConM5D";
        FormulaData ConM5E=IF((F5>F6)&(F6>F2)&(F2>F3)&(F3>F4),-5.0,0.0);
        ConM5E.Name ="ConM5E";
        FormulaData ConM5F=IF((F5>F3)&(F3>F6)&(F6>F4)&(F4>F2),-5.0,0.0);
        ConM5F.Name ="ConM5F";
        FormulaData M5=ConM5A+ConM5B+ConM5C+ConM5D+ConM5E+ConM5F;
        M5.Name ="M5";
        FormulaData ConM6A=IF((F6>F3)&(F3>F4)&(F4>F5)&(F5>F2),-6.0,0.0);
        ConM6A.Name ="ConM6A";
        FormulaData ConM6B=IF((F4>F6)&(F6>F5)&(F5>F2)&(F2>F3),-6.0,0.0);
        ConM6B.Name ="ConM6B";
        FormulaData ConM6C=IF((F4>F5)&(F5>F6)&(F6>F3)&(F3>F2),-6.0,0.0);
        ConM6C.Name ="ConM6C";
        FormulaData ConM6D=IF((F6>F5)&(F5>F2)&(F2>F3)&(F3>F4),-6.0,0.0);
        ConM6D.Name ="ConM6D";
        FormulaData ConM6E=IF((F5>F6)&(F6>F2)&(F2>F4)&(F4>F3),-6.0,0.0);
        ConM6E.Name ="ConM6E";
        FormulaData ConM6F=IF((F5>F6)&(F6>F3)&(F3>F2)&(F2>F4),-6.0,0.0);
        ConM6F.Name ="ConM6F";
        FormulaData ConM6G=IF((F5>F4)&(F4>F6)&(F6>F2)&(F2>F3),-6.0,0.0);
        ConM6G.Name ="ConM6G";
        FormulaData M6=ConM6A+ConM6B+ConM6C+ConM6D+ConM6E+ConM6F+ConM6G;
        M6.Name ="M6";
        FormulaData ConM7A=IF((F6>F4)&(F4>F3)&(F3>F5)&(F5>F2),-7.0,0.0);
        ConM7A.Name ="ConM7A";
        FormulaData ConM7B=IF((F6>F3)&(F3>F5)&(F5>F4)&(F4>F2),-7.0,0.0);
        ConM7B.Name ="ConM7B";
        FormulaData ConM7C=IF((F4>F6)&(F6>F5)&(F5>F3)&(F3>F2),-7.0,0.0);
        ConM7C.Name ="ConM7C";
        FormulaData ConM7D=IF((F6>F5)&(F5>F2)&(F2>F4)&(F4>F3),-7.0,0.0);
        ConM7D.Name ="ConM7D";
        FormulaData ConM7E=IF((F6>F5)&(F5>F3)&(F3>F2)&(F2>F4),-7.0,0.0);
        ConM7E.Name ="ConM7E";
        FormulaData ConM7F=IF((F5>F4)&(F4>F6)&(F6>F3)&(F3>F2),-7.0,0.0);
        ConM7F.Name ="ConM7F";
        FormulaData M7=ConM7A+ConM7B+ConM7C+ConM7D+ConM7E+ConM7F;
        M7.Name ="M7";
        FormulaData ConM8A=IF((F6>F4)&(F4>F5)&(F5>F2)&(F2>F3),-8.0,0.0);
        ConM8A.Name ="ConM8A";
        FormulaData ConM8B=IF((F5>F6)&(F6>F3)&(F3>F4)&(F4>F2),-8.0,0.0);
        ConM8B.Name ="ConM8B";
        FormulaData ConM8C=IF((F5>F6)&(F6>F4)&(F4>F2)&(F2>F3),-8.0,0.0);
        ConM8C.Name ="ConM8C";
        FormulaData M8=ConM8A+ConM8B+ConM8C;
        M8.Name ="M8";
        FormulaData ConM9A=IF((F6>F4)&(F4>F5)&(F5>F3)&(F3>F2),-9.0,0.0);
        ConM9A.Name ="ConM9A";
        FormulaData ConM9B=IF((F6>F5)&(F5>F3)&(F3>F4)&(F4>F2),-9.0,0.0);
        ConM9B.Name ="ConM9B";
        FormulaData ConM9C=IF((F6>F5)&(F5>F4)&(F4>F2)&(F2>F3),-9.0,0.0);
        ConM9C.Name ="ConM9C";
        FormulaData ConM9D=IF((F5>F6)&(F6>F4)&(F4>F3)&(F3>F2),-9.0,0.0);
        ConM9D.Name ="ConM9D";
        FormulaData M9=ConM9A+ConM9B+ConM9C+ConM9D;
        M9.Name ="M9";
        // The exact reverse of P10: every longer average is above every shorter one. Worked case:
        // if the price falls by 1 per bar, an n-bar average sits (n−1)/2 above the price. The
        // averages are then ordered F6>F5>F4>F3>F2, and M10 = −10.
        FormulaData M10=IF((F6>F5)&(F5>F4)&(F4>F3)&(F3>F2),-10.0,0.0);
        M10.Name ="M10";
        // Adds all twenty buckets of the first group. Since at most one listed order holds per
        // bar, Total is that order's weight, a value from −10 to +10. It is 0 when the order is
        // not in the table or two averages tie. For example, Total = 10 in the rising-by-1 case.
        FormulaData Total=P10+P9+P8+P7+P6+P5+P4+P3+P2+P1+M10+M9+M8+M7+M6+M5+M4+M3+M2+M1;
        Total.Name ="Total";
        // Sets the style of Total. Total is not in the returned package, so this line affects
        // output only if the platform reuses the style when Total is drawn as part of TotalC.
        Total.SetAttrs ("Width2,  ColorBlack");
        // The second group uses the same table as the first. F2 to F6 are replaced by F7 to F11
        // and every weight is multiplied by 10. In the rising-by-1 case the averages are
        // price−16.5, −27, −44, −71.5 and −116 for the default periods 34 to 233. That is strictly
        // descending, so P10z = 100.
        FormulaData P10z=IF((F7>F8)&(F8>F9)&(F9>F10)&(F10>F11),100.0,0.0);
        P10z.Name ="P10z";
        // Con9Az is Con9A with F2→F7, F3→F8, F4→F9, F5→F10, F6→F11. The other z conditions follow
        // the same mapping, for example Con3Az from Con3A and ConM6Gz from ConM6G.
        FormulaData Con9Az=IF((F7>F8)&(F8>F9)&(F9>F11)&(F11>F10),90.0,0.0);
        Con9Az.Name ="Con9Az";
        FormulaData Con9Bz=IF((F7>F9)&(F9>F8)&(F8>F10)&(F10>F11),90.0,0.0);
        Con9Bz.Name ="Con9Bz";
        FormulaData Con9Cz=IF((F8>F7)&(F7>F9)&(F9>F10)&(F10>F11),90.0,0.0);
        Con9Cz.Name ="Con9Cz";
        FormulaData Con9Dz=IF((F7>F8)&(F8>F10)&(F10>F9)&(F9>F11),90.0,0.0);
        Con9Dz.Name ="Con9Dz";
        // Like the first group's buckets, each z bucket is either 0 or its weight on a given bar.
        // The band tests near the end depend on this, because they compare a bucket with its exact
        // weight.
        FormulaData P9z=Con9Az+Con9Bz+Con9Cz+Con9Dz;
        P9z.Name ="P9z";
        FormulaData Con8Az=IF((F7>F9)&(F9>F8)&(F8>F11)&(F11>F10),80.0,0.0);
        Con8Az.Name ="Con8Az";
        FormulaData Con8Bz=IF((F8>F7)&(F7>F9)&(F9>F11)&(F11>F10),80.0,0.0);
        Con8Bz.Name ="Con8Bz";
        FormulaData Con8Cz=IF((F8>F7)&(F7>F10)&(F10>F9)&(F9>F11),80.0,0.0);
        Con8Cz.Name ="Con8Cz";
        FormulaData P8z=Con8Az+Con8Bz+Con8Cz;
        P8z.Name ="P8z";
        FormulaData Con7Az=IF((F7>F8)&(F8>F11)&(F11>F9)&(F9>F10),70.0,0.0);
        Con7Az.Name ="Con7Az";
        FormulaData Con7Bz=IF((F8>F9)&(F9>F7)&(F7>F10)&(F10>F11),70.0,0.0);
        Con7Bz.Name ="Con7Bz";
        FormulaData Con7Cz=IF((F9>F7)&(F7>F8)&(F8>F10)&(F10>F11),70.0,0.0);
        Con7Cz.Name ="Con7Cz";
        FormulaData Con7Dz=IF((F7>F8)&(F8>F10)&(F10>F11)&(F11>F9),70.0,0.0);
        Con7Dz.Name ="Con7Dz";
        FormulaData Con7Ez=IF((F7>F9)&(F9>F10)&(F10>F8)&(F8>F11),70.0,0.0);
        Con7Ez.Name ="Con7Ez";
        FormulaData Con7Fz=IF((F7>F10)&(F10>F8)&(F8>F9)&(F9>F11),70.0,0.0);
        Con7Fz.Name ="Con7Fz";
        FormulaData P7z=Con7Az+Con7Bz+Con7Cz+Con7Dz+Con7Ez+Con7Fz;
        P7z.Name ="P7z";
        FormulaData Con6Az=IF((F8>F7)&(F7>F11)&(F11>F9)&(F9>F10),60.0,0.0);
        Con6Az.Name ="Con6Az";
        FormulaData Con6Bz=IF((F8>F9)&(F9>F7)&(F7>F11)&(F11>F10),60.0,0.0);
        Con6Bz.Name ="Con6Bz";
        FormulaData Con6Cz=IF((F9>F7)&(F7>F8)&(F8>F11)&(F11>F10),60.0,0.0);
        Con6Cz.Name ="Con6Cz";
        FormulaData Con6Dz=IF((F9>F8)&(F8>F7)&(F7>F10)&(F10>F11),60.0,0.0);
        Con6Dz.Name ="Con6Dz";
        FormulaData Con6Ez=IF((F7>F8)&(F8>F11)&(F11>F10)&(F10>F9),60.0,0.0);
        Con6Ez.Name ="Con6Ez";
        FormulaData Con6Fz=IF((F7>F10)&(F10>F9)&(F9>F8)&(F8>F11),60.0,0.0);
        Con6Fz.Name ="Con6Fz";
        FormulaData Con6Gz=IF((F8>F7)&(F7>F10)&(F10>F11)&(F11>F9),60.0,0.0);
        Con6Gz.Name ="Con6Gz";
        FormulaData P6z=Con6Az+Con6Bz+Con6Cz+Con6Dz+Con6Ez+Con6Fz+Con6Gz;
        P6z.Name ="P6z";
        FormulaData Con5Az=IF((F7>F9)&(F9>F11)&(F11>F8)&(F8>F10),50.0,0.0);
        Con5Az.Name ="Con5Az";
        FormulaData Con5Bz=IF((F9>F8)&(F8>F7)&(F7>F11)&(F11>F10),50.0,0.0);
        Con5Bz.Name ="Con5Bz";
        FormulaData Con5Cz=IF((F8>F7)&(F7>F11)&(F11>F10)&(F10>F9),50.0,0.0);
        Con5Cz.Name ="Con5Cz";
        FormulaData Con5Dz=IF((F9>F7)&(F7>F10)&(F10>F8)&(F8>F11),50.0,0.0);
        Con5Dz.Name ="Con5Dz";
        FormulaData Con5Ez=IF((F7>F10)&(F10>F8)&(F8>F11)&(F11>F9),50.0,0.0);
        Con5Ez.Name ="Con5Ez";
        FormulaData Con5Fz=IF((F8>F10)&(F10>F7)&(F7>F9)&(F9>F11),50.0,0.0);
        Con5Fz.Name ="Con5Fz";
        FormulaData P5z=Con5Az+Con5Bz+Con5Cz+Con5Dz+Con5Ez+Con5Fz;
        P5z.Name ="P5z";
        // The weight-40 orders. Con4Az is the P10z order with F11, the longest default period,
        // lifted to second place, so one slow average out of place still scores 40.
        FormulaData Con4Az=IF((F7>F11)&(F11>F8)&(F8>F9)&(F9>F10),40.0,0.0);
        Con4Az.Name ="Con4Az";
        FormulaData Con4Bz=IF((F7>F9)&(F9>F10)&(F10>F11)&(F11>F8),40.0,0.0);
        Con4Bz.Name ="Con4Bz";
        FormulaData Con4Cz=IF((F8>F9)&(F9>F10)&(F10>F7)&(F7>F11),40.0,0.0);
        Con4Cz.Name ="Con4Cz";
        FormulaData Con4Dz=IF((F10>F7)&(F7>F8)&(F8>F9)&(F9>F11),40.0,0.0);
        Con4Dz.Name ="Con4Dz";
        FormulaData P4z=Con4Az+Con4Bz+Con4Cz+Con4Dz;
        P4z.Name ="P4z";
        FormulaData Con3Az=IF((F7>F11)&(F11>F9)&(F9>F8)&(F8>F10),30.0,0.0);
        Con3Az.Name ="Con3Az";
        FormulaData Con3Bz=IF((F9>F7)&(F7>F11)&(F11>F8)&(F8>F10),30.0,0.0);
        Con3Bz.Name ="Con3Bz";
        FormulaData Con3Cz=IF((F7>F11)&(F11>F8)&(F8>F10)&(F10>F9),30.0,0.0);
        Con3Cz.Name ="Con3Cz";
        FormulaData Con3Dz=IF((F7>F9)&(F9>F11)&(F11>F10)&(F10>F8),30.0,0.0);
        Con3Dz.Name ="Con3Dz";
        FormulaData Con3Ez=IF((F9>F8)&(F8>F10)&(F10>F7)&(F7>F11),30.0,0.0);
        Con3Ez.Name ="Con3Ez";
        FormulaData Con3Fz=IF((F7>F10)&(F10>F9)&(F9>F11)&(F11>F8),30.0,0.0);
        Con3Fz.Name ="Con3Fz";
        FormulaData Con3Gz=IF((F8>F10)&(F10>F7)&(F7>F11)&(F11>F9),30.0,0.0);
        Con3Gz.Name ="Con3Gz";
        FormulaData Con3Hz=IF((F8>F10)&(F10>F9)&(F9>F7)&(F7>F11),30.0,0.0);
        Con3Hz.Name ="Con3Hz";
        FormulaData Con3Iz=IF((F10>F7)&(F7>F9)&(F9>F8)&(F8>F11),30.0,0.0);
        Con3Iz.Name ="Con3Iz";
        FormulaData Con3Jz=IF((F10>F8)&(F8>F7)&(F7>F9)&(F9>F11),30.0,0.0);
        Con3Jz.Name ="Con3Jz";
        FormulaData P3z=Con3Az+Con3Bz+Con3Cz+Con3Dz+Con3Ez+Con3Fz+Con3Gz+Con3Hz+Con3Iz+Con3Jz;
        P3z.Name ="P3z";
        FormulaData Con2Az=IF((F8>F11)&(F11>F7)&(F7>F9)&(F9>F10),20.0,0.0);
        Con2Az.Name ="Con2Az";
        FormulaData Con2Bz=IF((F8>F9)&(F9>F11)&(F11>F7)&(F7>F10),20.0,0.0);
        Con2Bz.Name ="Con2Bz";
        FormulaData Con2Cz=IF((F9>F7)&(F7>F10)&(F10>F11)&(F11>F8),20.0,0.0);
        Con2Cz.Name ="Con2Cz";
        FormulaData Con2Dz=IF((F7>F10)&(F10>F11)&(F11>F8)&(F8>F9),20.0,0.0);
        Con2Dz.Name ="Con2Dz";
        FormulaData Con2Ez=IF((F9>F10)&(F10>F7)&(F7>F8)&(F8>F11),20.0,0.0);
        Con2Ez.Name ="Con2Ez";
        FormulaData Con2Fz=IF((F10>F7)&(F7>F8)&(F8>F11)&(F11>F9),20.0,0.0);
        Con2Fz.Name ="Con2Fz";
        FormulaData P2z=Con2Az+Con2Bz+Con2Cz+Con2Dz+Con2Ez+Con2Fz;
        P2z.Name ="P2z";
        FormulaData Con1Az=IF((F9>F8)&(F8>F11)&(F11>F7)&(F7>F10),10.0,0.0);
        Con1Az.Name ="Con1Az";
        FormulaData Con1Bz=IF((F7>F11)&(F11>F9)&(F9>F10)&(F10>F8),10.0,0.0);
        Con1Bz.Name ="Con1Bz";
        FormulaData Con1Cz=IF((F8>F11)&(F11>F7)&(F7>F10)&(F10>F9),10.0,0.0);
        Con1Cz.Name ="Con1Cz";
        FormulaData Con1Dz=IF((F9>F7)&(F7>F11)&(F11>F10)&(F10>F8),10.0,0.0);
        Con1Dz.Name ="Con1Dz";
        FormulaData Con1Ez=IF((F7>F11)&(F11>F10)&(F10>F8)&(F8>F9),10.0,0.0);
        Con1Ez.Name ="Con1Ez";
        FormulaData Con1Fz=IF((F7>F10)&(F10>F11)&(F11>F9)&(F9>F8),10.0,0.0);
        Con1Fz.Name ="Con1Fz";
        FormulaData Con1Gz=IF((F9>F10)&(F10>F8)&(F8>F7)&(F7>F11),10.0,0.0);
        Con1Gz.Name ="Con1Gz";
        FormulaData Con1Hz=IF((F10>F8)&(F8>F7)&(F7>F11)&(F11>F9),10.0,0.0);
        Con1Hz.Name ="Con1Hz";
        FormulaData Con1Iz=IF((F10>F8)&(F8>F9)&(F9>F7)&(F7>F11),10.0,0.0);
        Con1Iz.Name ="Con1Iz";
        FormulaData Con1Jz=IF((F10>F9)&(F9>F7)&(F7>F8)&(F8>F11),10.0,0.0);
        Con1Jz.Name ="Con1Jz";
        FormulaData P1z=Con1Az+Con1Bz+Con1Cz+Con1Dz+Con1Ez+Con1Fz+Con1Gz+Con1Hz+Con1Iz+Con1Jz;
        P1z.Name ="P1z";
        // The negative z buckets start here. Their weights run from −10 to −100 in steps of 10,
        // and the orders mirror the positive ones as in the first group.
        FormulaData ConM1Az=IF((F11>F7)&(F7>F9)&(F9>F8)&(F8>F10),-10.0,0.0);
        ConM1Az.Name ="ConM1Az";
        FormulaData ConM1Bz=IF((F11>F8)&(F8>F7)&(F7>F9)&(F9>F10),-10.0,0.0);
        ConM1Bz.Name ="ConM1Bz";
        FormulaData ConM1Cz=IF((F9>F11)&(F11>F7)&(F7>F8)&(F8>F10),-10.0,0.0);
        ConM1Cz.Name ="ConM1Cz";
        FormulaData ConM1Dz=IF((F11>F7)&(F7>F8)&(F8>F10)&(F10>F9),-10.0,0.0);
        ConM1Dz.Name ="ConM1Dz";
        FormulaData ConM1Ez=IF((F8>F9)&(F9>F11)&(F11>F10)&(F10>F7),-10.0,0.0);
        ConM1Ez.Name ="ConM1Ez";
        FormulaData ConM1Fz=IF((F9>F8)&(F8>F10)&(F10>F11)&(F11>F7),-10.0,0.0);
        ConM1Fz.Name ="ConM1Fz";
        FormulaData ConM1Gz=IF((F8>F10)&(F10>F11)&(F11>F7)&(F7>F9),-10.0,0.0);
        ConM1Gz.Name ="ConM1Gz";
        FormulaData ConM1Hz=IF((F8>F10)&(F10>F9)&(F9>F11)&(F11>F7),-10.0,0.0);
        ConM1Hz.Name ="ConM1Hz";
        FormulaData ConM1Iz=IF((F9>F10)&(F10>F7)&(F7>F11)&(F11>F8),-10.0,0.0);
        ConM1Iz.Name ="ConM1Iz";
        FormulaData ConM1Jz=IF((F10>F7)&(F7>F11)&(F11>F8)&(F8>F9),-10.0,0.0);
        ConM1Jz.Name ="ConM1Jz";
        FormulaData M1z=ConM1Az+ConM1Bz+ConM1Cz+ConM1Dz+ConM1Ez+ConM1Fz+ConM1Gz+ConM1Hz+ConM1Iz+ConM1Jz;
        M1z.Name ="M1z";
        FormulaData ConM2Az=IF((F11>F8)&(F8>F7)&(F7>F10)&(F10>F9),-20.0,0.0);
        ConM2Az.Name ="ConM2Az";
        FormulaData ConM2Bz=IF((F9>F11)&(F11>F8)&(F8>F7)&(F7>F10),-20.0,0.0);
        ConM2Bz.Name ="ConM2Bz";
        FormulaData ConM2Cz=IF((F9>F8)&(F8>F11)&(F11>F10)&(F10>F7),-20.0,0.0);
        ConM2Cz.Name ="ConM2Cz";
        FormulaData ConM2Dz=IF((F8>F11)&(F11>F10)&(F10>F7)&(F7>F9),-20.0,0.0);
        ConM2Dz.Name ="ConM2Dz";
        FormulaData ConM2Ez=IF((F10>F7)&(F7>F11)&(F11>F9)&(F9>F8),-20.0,0.0);
        ConM2Ez.Name ="ConM2Ez";
        FormulaData ConM2Fz=IF((F10>F9)&(F9>F7)&(F7>F11)&(F11>F8),-20.0,0.0);
        ConM2Fz.Name ="ConM2Fz";
        FormulaData M2z=ConM2Az+ConM2Bz+ConM2Cz+ConM2Dz+ConM2Ez+ConM2Fz;
        M2z.Name ="M2z";
        FormulaData ConM3Az=IF((F11>F8)&(F8>F9)&(F9>F7)&(F7>F10),-30.0,0.0);
        ConM3Az.Name ="ConM3Az";
        FormulaData ConM3Bz=IF((F11>F9)&(F9>F7)&(F7>F8)&(F8>F10),-30.0,0.0);
        ConM3Bz.Name ="ConM3Bz";
        FormulaData ConM3Cz=IF((F11>F7)&(F7>F9)&(F9>F10)&(F10>F8),-30.0,0.0);
        ConM3Cz.Name ="ConM3Cz";
        FormulaData ConM3Dz=IF((F8>F11)&(F11>F9)&(F9>F10)&(F10>F7),-30.0,0.0);
        ConM3Dz.Name ="ConM3Dz";
        FormulaData ConM3Ez=IF((F9>F11)&(F11>F7)&(F7>F10)&(F10>F8),-30.0,0.0);
        ConM3Ez.Name ="ConM3Ez";
        FormulaData ConM3Fz=IF((F11>F7)&(F7>F10)&(F10>F8)&(F8>F9),-30.0,0.0);
        ConM3Fz.Name ="ConM3Fz";
        FormulaData ConM3Gz=IF((F8>F10)&(F10>F11)&(F11>F9)&(F9>F7),-30.0,0.0);
        ConM3Gz.Name ="ConM3Gz";
        FormulaData ConM3Hz=IF((F9>F10)&(F10>F8)&(F8>F11)&(F11>F7),-30.0,0.0);
        ConM3Hz.Name ="ConM3Hz";
        FormulaData ConM3Iz=IF((F10>F8)&(F8>F11)&(F11>F7)&(F7>F9),-30.0,0.0);
        ConM3Iz.Name ="ConM3Iz";
        FormulaData ConM3Jz=IF((F10>F8)&(F8>F9)&(F9>F11)&(F11>F7),-30.0,0.0);
        ConM3Jz.Name ="ConM3Jz";
        FormulaData M3z=ConM3Az+ConM3Bz+ConM3Cz+ConM3Dz+ConM3Ez+ConM3Fz+ConM3Gz+ConM3Hz+ConM3Iz+ConM3Jz;
        M3z.Name ="M3z";
        FormulaData ConM4Az=IF((F11>F9)&(F9>F8)&(F8>F7)&(F7>F10),-40.0,0.0);
        ConM4Az.Name ="ConM4Az";
        FormulaData ConM4Bz=IF((F11>F7)&(F7>F10)&(F10>F9)&(F9>F8),-40.0,0.0);
        ConM4Bz.Name ="ConM4Bz";
        FormulaData ConM4Cz=IF((F8>F11)&(F11>F10)&(F10>F9)&(F9>F7),-40.0,0.0);
        ConM4Cz.Name ="ConM4Cz";
        FormulaData ConM4Dz=IF((F10>F9)&(F9>F8)&(F8>F11)&(F11>F7),-40.0,0.0);
        ConM4Dz.Name ="ConM4Dz";
        FormulaData M4z=ConM4Az+ConM4Bz+ConM4Cz+ConM4Dz;
        M4z.Name ="M4z";
        FormulaData ConM5Az=IF((F11>F9)&(F9>F7)&(F7>F10)&(F10>F8),-50.0,0.0);
        ConM5Az.Name ="ConM5Az";
        FormulaData ConM5Bz=IF((F9>F11)&(F11>F8)&(F8>F10)&(F10>F7),-50.0,0.0);
        ConM5Bz.Name ="ConM5Bz";
        FormulaData ConM5Cz=IF((F11>F8)&(F8>F10)&(F10>F7)&(F7>F9),-50.0,0.0);
        ConM5Cz.Name ="ConM5Cz";
        FormulaData ConM5Dz=IF((F9>F10)&(F10>F11)&(F11>F7)&(F7>F8),-50.0,0.0);
        ConM5Dz.Name ="ConM5Dz";
        FormulaData ConM5Ez=IF((F10>F11)&(F11>F7)&(F7>F8)&(F8>F9),-50.0,0.0);
        ConM5Ez.Name ="ConM5Ez";
        FormulaData ConM5Fz=IF((F10>F8)&(F8>F11)&(F11>F9)&(F9>F7),-50.0,0.0);
        ConM5Fz.Name ="ConM5Fz";
        FormulaData M5z=ConM5Az+ConM5Bz+ConM5Cz+ConM5Dz+ConM5Ez+ConM5Fz;
        M5z.Name ="M5z";
        FormulaData ConM6Az=IF((F11>F8)&(F8>F9)&(F9>F10)&(F10>F7),-60.0,0.0);
        ConM6Az.Name ="ConM6Az";
        FormulaData ConM6Bz=IF((F9>F11)&(F11>F10)&(F10>F7)&(F7>F8),-60.0,0.0);
        ConM6Bz.Name ="ConM6Bz";
        FormulaData ConM6Cz=IF((F9>F10)&(F10>F11)&(F11>F8)&(F8>F7),-60.0,0.0);
        ConM6Cz.Name ="ConM6Cz";
        FormulaData ConM6Dz=IF((F11>F10)&(F10>F7)&(F7>F8)&(F8>F9),-60.0,0.0);
        ConM6Dz.Name ="ConM6Dz";
        FormulaData ConM6Ez=IF((F10>F11)&(F11>F7)&(F7>F9)&(F9>F8),-60.0,0.0);
        ConM6Ez.Name ="ConM6Ez";
        FormulaData ConM6Fz=IF((F10>F11)&(F11>F8)&(F8>F7)&(F7>F9),-60.0,0.0);
        ConM6Fz.Name ="ConM6Fz";
        FormulaData ConM6Gz=IF((F10>F9)&(F9>F11)&(F11>F7)&(F7>F8),-60.0,0.0);
        ConM6Gz.Name ="ConM6Gz";
        FormulaData M6z=ConM6Az+ConM6Bz+ConM6Cz+ConM6Dz+ConM6Ez+ConM6Fz+ConM6Gz;
        M6z.Name ="M6z";
        FormulaData ConM7Az=IF((F11>F9)&(F9>F8)&(F8>F10)&(F10>F7),-70.0,0.0);
        ConM7Az.Name ="ConM7Az";
        FormulaData ConM7Bz=IF((F11>F8)&(F8>F10)&(F10>F9)&(F9>F7),-70.0,0.0);
        ConM7Bz.Name ="ConM7Bz";
        FormulaData ConM7Cz=IF((F9>F11)&(F11>F10)&(F10>F8)&(F8>F7),-70.0,0.0);
        ConM7Cz.Name ="ConM7Cz";
        FormulaData ConM7Dz=IF((F11>F10)&(F10>F7)&(F7>F9)&(F9>F8),-70.0,0.0);
        ConM7Dz.Name ="ConM7Dz";
        FormulaData ConM7Ez=IF((F11>F10)&(F10>F8)&(F8>F7)&(F7>F9),-70.0,0.0);
        ConM7Ez.Name ="ConM7Ez";
        FormulaData ConM7Fz=IF((F10>F9)&(F9>F11)&(F11>F8)&(F8>F7),-70.0,0.0);
        ConM7Fz.Name ="ConM7Fz";
        FormulaData M7z=ConM7Az+ConM7Bz+ConM7Cz+ConM7Dz+ConM7Ez+ConM7Fz;
        M7z.Name ="M7z";
        FormulaData ConM8Az=IF((F11>F9)&(F9>F10)&(F10>F7)&(F7>F8),-80.0,0.0);
        ConM8Az.Name ="ConM8Az";
        FormulaData ConM8Bz=IF((F10>F11)&(F11>F8)&(F8>F9)&(F9>F7),-80.0,0.0);
        ConM8Bz.Name ="ConM8Bz";
        FormulaData ConM8Cz=IF((F10>F11)&(F11>F9)&(F9>F7)&(F7>F8),-80.0,0.0);
        ConM8Cz.Name ="ConM8Cz";
        FormulaData M8z=ConM8Az+ConM8Bz+ConM8Cz;
        M8z.Name ="M8z";
        FormulaData ConM9Az=IF((F11>F9)&(F9>F10)&(F10>F8)&(F8>F7),-90.0,0.0);
        ConM9Az.Name ="ConM9Az";
        FormulaData ConM9Bz=IF((F11>F10)&(F10>F8)&(F8>F9)&(F9>F7),-90.0,0.0);
        ConM9Bz.Name ="ConM9Bz";
        FormulaData ConM9Cz=IF((F11>F10)&(F10>F9)&(F9>F7)&(F7>F8),-90.0,0.0);
        ConM9Cz.Name ="ConM9Cz";
        FormulaData ConM9Dz=IF((F10>F11)&(F11>F9)&(F9>F8)&(F8>F7),-90.0,0.0);
        ConM9Dz.Name ="ConM9Dz";
        FormulaData M9z=ConM9Az+ConM9Bz+ConM9Cz+ConM9Dz;
        M9z.Name ="M9z";
        // The exact reverse of P10z: F11 > F10 > F9 > F8 > F7. In the falling-by-1 case this gives
        // −100.
        FormulaData M10z=IF((F11>F10)&(F10>F9)&(F9>F8)&(F8>F7),-100.0,0.0);
        M10z.Name ="M10z";
        // The second group's score is the weight of the one listed order that holds, a value from
        // −100 to +100. It is 0 for an order missing from the table or for tied averages. This
        // series is returned on its own as the first output.
        FormulaData Totalz=P10z+P9z+P8z+P7z+P6z+P5z+P4z+P3z+P2z+P1z+M10z+M9z+M8z+M7z+M6z+M5z+M4z+M3z+M2z+M1z;
        Totalz.Name ="Totalz";
        Totalz.SetAttrs ("Width2,  ColorBlack");
        // Adds the two scores. Because the z weights are ten times larger, the second group sets
        // the tens digit and the first group sets the units. The range is −110 to +110. Worked
        // case: rising-by-1 gives 10 + 100 = 110. Totalz = 30 with Total = −2 gives 28.
        FormulaData TotalC=Total+Totalz;
        TotalC.Name ="TotalC";
        TotalC.SetAttrs ("Width2,ColorBlue");
        // Each FILLRGN line shades the strip from 0 to a weight on bars where the named z bucket
        // equals that weight. Here the strip is 0 to 10 where P1z is 10. The band name counts down
        // (Con10Z) while the weight counts up (P1z). The exact == test works because a bucket is
        // either exactly 0 or exactly its weight.
        FormulaData Con10Z=FILLRGN(P1z==10,0,10);Con10Z.SetAttrs ("ExtendLR,Brush#10006400");
        FormulaData Con9Z=FILLRGN(P2z==20,0,20);Con9Z.SetAttrs ("ExtendLR,Brush#20006400");
        FormulaData Con8Z=FILLRGN(P3z==30,0,30);Con8Z.SetAttrs ("ExtendLR,Brush#30006400");
        FormulaData Con7Z=FILLRGN(P4z==40,0,40);Con7Z.SetAttrs ("ExtendLR,Brush#40006400");
        FormulaData Con6Z=FILLRGN(P5z==50,0,50);Con6Z.SetAttrs ("ExtendLR,Brush#50006400");
        // Shades 0 to 60 on bars where the z order falls in the weight-60 bucket P6z. Each band
        // uses the same height as the weight it tests, so the top of a shaded strip lines up with
        // the Totalz value on that bar.
        FormulaData Con5Z=FILLRGN(P6z==60,0,60);Con5Z.SetAttrs ("ExtendLR,Brush#60006400");
        FormulaData Con4Z=FILLRGN(P7z==70,0,70);Con4Z.SetAttrs ("ExtendLR,Brush#70006400");
        FormulaData Con3Z=FILLRGN(P8z==80,0,80);Con3Z.SetAttrs ("ExtendLR,Brush#80006400");
        FormulaData Con2Z=FILLRGN(P9z==90,0,90);Con2Z.SetAttrs ("ExtendLR,Brush#90006400");
        // The tallest positive band, 0 to 100. It is shaded only on bars where F7 to F11 are
        // strictly descending, the case that the rising-by-1 example reaches.
        FormulaData Con1Z=FILLRGN(P10z==100,0,100);Con1Z.SetAttrs ("ExtendLR,Brush#99006400");
        // The negative bands shade from the weight up to 0, so the lower bound is given first. For
        // example, on bars where M1z is −10 the strip runs from −10 to 0.
        FormulaData ConM1Z=FILLRGN(M1z==-10,-10,0);ConM1Z.SetAttrs ("ExtendLR,Brush#10800080");
        FormulaData ConM2Z=FILLRGN(M2z==-20,-20,0);ConM2Z.SetAttrs ("ExtendLR,Brush#20800080");
        FormulaData ConM3Z=FILLRGN(M3z==-30,-30,0);ConM3Z.SetAttrs ("ExtendLR,Brush#30800080");
        FormulaData ConM4Z=FILLRGN(M4z==-40,-40,0);ConM4Z.SetAttrs ("ExtendLR,Brush#40800080");
        FormulaData ConM5Z=FILLRGN(M5z==-50,-50,0);ConM5Z.SetAttrs ("ExtendLR,Brush#50800080");
        // Shades −60 to 0 where one of the seven weight −60 orders of the second group holds. As
        // with the positive bands, at most one negative band and no positive band is shaded on the
        // same bar.
        FormulaData ConM6Z=FILLRGN(M6z==-60,-60,0);ConM6Z.SetAttrs ("ExtendLR,Brush#60800080");
        FormulaData ConM7Z=FILLRGN(M7z==-70,-70,0);ConM7Z.SetAttrs ("ExtendLR,Brush#70800080");
        FormulaData ConM8Z=FILLRGN(M8z==-80,-80,0);ConM8Z.SetAttrs ("ExtendLR,Brush#80800080");
        FormulaData ConM9Z=FILLRGN(M9z==-90,-90,0);ConM9Z.SetAttrs ("ExtendLR,Brush#90800080");
        // The deepest band, −100 to 0. It is shaded only on bars where F11 > F10 > F9 > F8 > F7
        // strictly.
        FormulaData ConM10Z=FILLRGN(M10z==-100,-100,0);ConM10Z.SetAttrs ("ExtendLR,Brush#99800080");
        // Only these 22 series reach the chart: Totalz, TotalC and the twenty bands, in that
        // order. Total and every per-order condition are built only as inputs to these. Total
        // appears only inside TotalC.
        return new FormulaPackage(new FormulaData[]{ Totalz,TotalC,Con10Z,Con9Z,Con8Z,Con7Z,Con6Z,Con5Z,Con4Z,Con3Z,Con2Z,Con1Z,ConM1Z,ConM2Z,ConM3Z,ConM4Z,ConM5Z,ConM6Z,ConM7Z,ConM8Z,ConM9Z,ConM10Z},"");

    }

    /// <summary>
    /// The display name the platform reads for this formula.
    /// </summary>
    public override string LongName {
       get { return "Rank";  }
    }

    /// <summary>
    /// Returns an empty description string.
    /// </summary>
    public override string Description {
       get { return ""; }
    }
 }
}
