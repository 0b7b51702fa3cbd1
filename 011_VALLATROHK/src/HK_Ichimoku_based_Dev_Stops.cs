/*
 * Turns price bars into a trend score plus a set of stop bands drawn over price. Run builds five
 * lines from bar data: the close, two high/low midpoints over LENGTH1 and LENGTH2 bars, and two
 * midpoints shifted LENGTH2 bars back. It scores the bar by which strict ordering of those five
 * lines holds, from +10 down to -10, and sums the matches into Total. Total's sign then picks
 * whether six stop levels hang below recent highs or above recent lows. The gaps between
 * neighbouring levels are shaded, and every series goes back in one FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using System.Drawing;

namespace VALLATRO.HK
{
/// <summary>
/// The UserCategory value "HK" places this formula in the group of that name.
/// </summary>
[UserCategory("HK")]  
public class HK_Ichimoku_based_Dev_Stops : FormulaBase
{
           /// <summary>
           /// Holds the first lookback, used only for the shorter midpoint SMA2; Run reads it as a
           /// bar count in HHV and LLV.
           /// </summary>
           public double LENGTH1;
         
         /// <summary>
         /// Holds the second lookback, used for SMA3, for the backward shift in SMA4 and SMA5, and
         /// doubled for the span behind SMA5.
         /// </summary>
         public double LENGTH2;
         


    /// <summary>
    /// Declares the two inputs the formula exposes; Run reads LENGTH1 and LENGTH2 and never calls
    /// AddParam itself.
    /// </summary>
    public HK_Ichimoku_based_Dev_Stops()
    {
        
// Registers "Length1" as an integer parameter with the strings "9", "0" and "200"; the matching
// field is a double, so Run passes it to HHV and LLV as a double.
AddParam("Length1","9","0","200","",FormulaParamType.Integer);
// Registers "Length2" the same way with "26", "0" and "300"; this one value sets three different
// spans in Run.
AddParam("Length2","26","0","300","",FormulaParamType.Integer);
    }

    /// <summary>
    /// Builds every series once for the whole bar history and returns them together; all steps are
    /// series operations, so each comparison and IF below is evaluated bar by bar.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
        // The provider is stored before CLOSE, H and L are read, so the series below come from the
        // provider passed to this call.
        this.DataProvider = DP;
        // SMA1 is the raw close, not an average; it is the fastest of the five lines being ranked.
        FormulaData SMA1 = CLOSE;
		       SMA1.Name = "SMA1";
		       // SMA2 is the midpoint of the highest high and lowest low over LENGTH1 bars; with
		       // LENGTH1 = 9, a high of 110 and a low of 90 give 100.
		       FormulaData SMA2 = (HHV(H, LENGTH1) + LLV(L, LENGTH1)) / 2;
		       SMA2.Name = "SMA2";
		       // SMA3 is the same midpoint over LENGTH2 bars, so with the defaults it reacts more
		       // slowly than SMA2.
		       FormulaData SMA3 = (HHV(H, LENGTH2) + LLV(L, LENGTH2)) / 2;
		       SMA3.Name = "SMA3";
		       // SMA4 averages SMA2 and SMA3 and takes that value from LENGTH2 bars ago, so the
		       // current bar is compared with a level fixed 26 bars earlier under the default
		       // settings.
		       FormulaData SMA4 = REF((SMA2 + SMA3) / 2, LENGTH2);
		       SMA4.Name = "SMA4";
		       // SMA5 is the midpoint over 2 * LENGTH2 bars (52 with the defaults), also taken
		       // LENGTH2 bars back; it is the slowest of the five lines.
		       FormulaData SMA5 = REF((HHV(H, 2 * LENGTH2) + LLV(L, 2 * LENGTH2)) / 2, LENGTH2);
		       SMA5.Name = "SMA5";
		       // Each condition below ANDs four strict comparisons into one complete ordering of
		       // the five lines and yields its score or 0. This one, close above every midpoint
		       // and each faster line above the next slower one, scores +10. Any tie breaks every
		       // chain, so equal values score 0.
		       FormulaData P10 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4> SMA5), (FormulaData) 10.00, 0);
		       P10.Name = "P10";
		       // Four orderings score 9; each is nearly the full bullish order with one
		       // neighbouring pair swapped, and they are summed into P9 below.
		       FormulaData Con9A = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), (FormulaData) 9.00, 0);
		       Con9A.Name = "Con9A";
		       FormulaData Con9B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), (FormulaData) 9.00, 0);
		       Con9B.Name = "Con9B";
		       FormulaData Con9C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), (FormulaData) 9.00, 0);
		       Con9C.Name = "Con9C";
		       FormulaData Con9D = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5), (FormulaData) 9.00, 0);
		       Con9D.Name = "Con9D";
		       // Adding the 0-or-9 series merges the four orderings into one series per score
		       // level; the same pattern repeats for every level down to M10.
		       FormulaData P9 = Con9A + Con9B + Con9C + Con9D;
		       P9.Name = "P9";
		       // Three orderings score 8, collected into P8.
		       FormulaData Con8A = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), (FormulaData) 8.00, 0);
		       Con8A.Name = "Con8A";
		       FormulaData Con8B = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), (FormulaData) 8.00, 0);
		       Con8B.Name = "Con8B";
		       FormulaData Con8C = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5), (FormulaData) 8.00, 0);
		       Con8C.Name = "Con8C";
		       FormulaData P8 = Con8A + Con8B + Con8C;
		       P8.Name = "P8";
		       // Six orderings score 7, collected into P7.
		       FormulaData Con7A = IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), (FormulaData) 7.00, 0);
		       Con7A.Name = "Con7A";
		       FormulaData Con7B = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), (FormulaData) 7.00, 0);
		       Con7B.Name = "Con7B";
		       FormulaData Con7C = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), (FormulaData) 7.00, 0);
		       Con7C.Name = "Con7C";
		       FormulaData Con7D = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), (FormulaData) 7.00, 0);
		       Con7D.Name = "Con7D";
		       FormulaData Con7E = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), (FormulaData) 7.00, 0);
		       Con7E.Name = "Con7E";
		       FormulaData Con7F = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), (FormulaData) 7.00, 0);
		       Con7F.Name = "Con7F";
		       FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
		       P7.Name = "P7";
		       // Seven orderings score 6, collected into P6.
		       FormulaData Con6A = IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), (FormulaData) 6.00, 0);
		       Con6A.Name = "Con6A";
		       FormulaData Con6B = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), (FormulaData) 6.00, 0);
		       Con6B.Name = "Con6B";
		       FormulaData Con6C = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), (FormulaData) 6.00, 0);
		       Con6C.Name = "Con6C";
		       FormulaData Con6D = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), (FormulaData) 6.00, 0);
		       Con6D.Name = "Con6D";
		       FormulaData Con6E = IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), (FormulaData) 6.00, 0);
		       Con6E.Name = "Con6E";
		       FormulaData Con6F = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), (FormulaData) 6.00, 0);
		       Con6F.Name = "Con6F";
		       FormulaData Con6G = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), (FormulaData) 6.00, 0);
		       Con6G.Name = "Con6G";
		       FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
		       P6.Name = "P6";
		       // Six orderings score 5, collected into P5.
		       FormulaData Con5A = IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), (FormulaData) 5.00, 0);
		       Con5A.Name = "Con5A";
		       FormulaData Con5B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), (FormulaData) 5.00, 0);
		       Con5B.Name = "Con5B";
		       FormulaData Con5C = IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), (FormulaData) 5.00, 0);
		       Con5C.Name = "Con5C";
		       FormulaData Con5D = IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), (FormulaData) 5.00, 0);
		       Con5D.Name = "Con5D";
		       FormulaData Con5E = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), (FormulaData) 5.00, 0);
		       Con5E.Name = "Con5E";
		       FormulaData Con5F = IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), (FormulaData) 5.00, 0);
		       Con5F.Name = "Con5F";
		       FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
		       P5.Name = "P5";
		       // Four orderings score 4, collected into P4.
		       FormulaData Con4A = IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), (FormulaData) 4.00, 0);
		       Con4A.Name = "Con4A";
		       FormulaData Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), (FormulaData) 4.00, 0);
		       Con4B.Name = "Con4B";
		       FormulaData Con4C = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), (FormulaData) 4.00, 0);
		       Con4C.Name = "Con4C";
		       FormulaData Con4D = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), (FormulaData) 4.00, 0);
		       Con4D.Name = "Con4D";
		       FormulaData P4 = Con4A + Con4B + Con4C + Con4D;
		       P4.Name = "P4";
		       // Ten orderings score 3, collected into P3.
		       FormulaData Con3A = IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), (FormulaData) 3.00, 0);
		       Con3A.Name = "Con3A";
		       FormulaData Con3B = IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), (FormulaData) 3.00, 0);
		       Con3B.Name = "Con3B";
		       FormulaData Con3C = IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), (FormulaData) 3.00, 0);
		       Con3C.Name = "Con3C";
		       FormulaData Con3D = IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), (FormulaData) 3.00, 0);
		       Con3D.Name = "Con3D";
		       FormulaData Con3E = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), (FormulaData) 3.00, 0);
		       Con3E.Name = "Con3E";
		       FormulaData Con3F = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2), (FormulaData) 3.00, 0);
		       Con3F.Name = "Con3F";
		       FormulaData Con3G = IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), (FormulaData) 3.00, 0);
		       Con3G.Name = "Con3G";
		       FormulaData Con3H = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), (FormulaData) 3.00, 0);
		       Con3H.Name = "Con3H";
		       FormulaData Con3I = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), (FormulaData) 3.00, 0);
		       Con3I.Name = "Con3I";
		       FormulaData Con3J = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), (FormulaData) 3.00, 0);
		       Con3J.Name = "Con3J";
		       FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
		       P3.Name = "P3";
		       // Six orderings score 2, collected into P2.
		       FormulaData Con2A = IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), (FormulaData) 2.00, 0);
		       Con2A.Name = "Con2A";
		       FormulaData Con2B = IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), (FormulaData) 2.00, 0);
		       Con2B.Name = "Con2B";
		       FormulaData Con2C = IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), (FormulaData) 2.00, 0);
		       Con2C.Name = "Con2C";
		       FormulaData Con2D = IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), (FormulaData) 2.00, 0);
		       Con2D.Name = "Con2D";
		       FormulaData Con2E = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), (FormulaData) 2.00, 0);
		       Con2E.Name = "Con2E";
		       FormulaData Con2F = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), (FormulaData) 2.00, 0);
		       Con2F.Name = "Con2F";
		       FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
		       P2.Name = "P2";
		       // Ten orderings score 1, collected into P1.
		       FormulaData Con1A = IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), (FormulaData) 1.00, 0);
		       Con1A.Name = "Con1A";
		       FormulaData Con1B = IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), (FormulaData) 1.00, 0);
		       Con1B.Name = "Con1B";
		       FormulaData Con1C = IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), (FormulaData) 1.00, 0);
		       Con1C.Name = "Con1C";
		       FormulaData Con1D = IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), (FormulaData) 1.00, 0);
		       Con1D.Name = "Con1D";
		       FormulaData Con1E = IF((SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), (FormulaData) 1.00, 0);
		       Con1E.Name = "Con1E";
		       FormulaData Con1F = IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), (FormulaData) 1.00, 0);
		       Con1F.Name = "Con1F";
		       FormulaData Con1G = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5), (FormulaData) 1.00, 0);
		       Con1G.Name = "Con1G";
		       FormulaData Con1H = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), (FormulaData) 1.00, 0);
		       Con1H.Name = "Con1H";
		       FormulaData Con1I = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), (FormulaData) 1.00, 0);
		       Con1I.Name = "Con1I";
		       FormulaData Con1J = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), (FormulaData) 1.00, 0);
		       Con1J.Name = "Con1J";
		       FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
		       P1.Name = "P1";
		       // From here the scores turn negative; ten orderings score -1 and are summed into
		       // M1. The casts around (-1.00) and the later negative literals make the IF branch a
		       // FormulaData constant, as in the positive groups.
		       FormulaData ConM1A = IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), (FormulaData) (-1.00), 0);
		       ConM1A.Name = "ConM1A";
		       FormulaData ConM1B = IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), (FormulaData) (-1.00), 0);
		       ConM1B.Name = "ConM1B";
		       FormulaData ConM1C = IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), (FormulaData) (-1.00), 0);
		       ConM1C.Name = "ConM1C";
		       FormulaData ConM1D = IF((SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), (FormulaData) (-1.00), 0);
		       ConM1D.Name = "ConM1D";
		       FormulaData ConM1E = IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), (FormulaData) (-1.00), 0);
		       ConM1E.Name = "ConM1E";
		       FormulaData ConM1F = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1), (FormulaData) (-1.00), 0);
		       ConM1F.Name = "ConM1F";
		       FormulaData ConM1G = IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), (FormulaData) (-1.00), 0);
		       ConM1G.Name = "ConM1G";
		       FormulaData ConM1H = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), (FormulaData) (-1.00), 0);
		       ConM1H.Name = "ConM1H";
		       FormulaData ConM1I = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), (FormulaData) (-1.00), 0);
		       ConM1I.Name = "ConM1I";
		       FormulaData ConM1J = IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), (FormulaData) (-1.00), 0);
		       ConM1J.Name = "ConM1J";
		       // M1 is negative or 0, so adding it in Total pulls the score toward the bearish
		       // side.
		       FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
		       M1.Name = "M1";
		       // Six orderings score -2, collected into M2.
		       FormulaData ConM2A = IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), (FormulaData) (-2.00), 0);
		       ConM2A.Name = "ConM2A";
		       FormulaData ConM2B = IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), (FormulaData) (-2.00), 0);
		       ConM2B.Name = "ConM2B";
		       FormulaData ConM2C = IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), (FormulaData) (-2.00), 0);
		       ConM2C.Name = "ConM2C";
		       FormulaData ConM2D = IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), (FormulaData) (-2.00), 0);
		       ConM2D.Name = "ConM2D";
		       FormulaData ConM2E = IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), (FormulaData) (-2.00), 0);
		       ConM2E.Name = "ConM2E";
		       FormulaData ConM2F = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), (FormulaData) (-2.00), 0);
		       ConM2F.Name = "ConM2F";
		       FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
		       M2.Name = "M2";
		       // Ten orderings score -3, collected into M3.
		       FormulaData ConM3A = IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), (FormulaData) (-3.00), 0);
		       ConM3A.Name = "ConM3A";
		       FormulaData ConM3B = IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), (FormulaData) (-3.00), 0);
		       ConM3B.Name = "ConM3B";
		       FormulaData ConM3C = IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), (FormulaData) (-3.00), 0);
		       ConM3C.Name = "ConM3C";
		       FormulaData ConM3D = IF((SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), (FormulaData) (-3.00), 0);
		       ConM3D.Name = "ConM3D";
		       FormulaData ConM3E = IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), (FormulaData) (-3.00), 0);
		       ConM3E.Name = "ConM3E";
		       FormulaData ConM3F = IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), (FormulaData) (-3.00), 0);
		       ConM3F.Name = "ConM3F";
		       FormulaData ConM3G = IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), (FormulaData) (-3.00), 0);
		       ConM3G.Name = "ConM3G";
		       FormulaData ConM3H = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), (FormulaData) (-3.00), 0);
		       ConM3H.Name = "ConM3H";
		       FormulaData ConM3I = IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), (FormulaData) (-3.00), 0);
		       ConM3I.Name = "ConM3I";
		       FormulaData ConM3J = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), (FormulaData) (-3.00), 0);
		       ConM3J.Name = "ConM3J";
		       FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
		       M3.Name = "M3";
		       // Four orderings score -4, collected into M4.
		       FormulaData ConM4A = IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), (FormulaData) (-4.00), 0);
		       ConM4A.Name = "ConM4A";
		       FormulaData ConM4B = IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), (FormulaData) (-4.00), 0);
		       ConM4B.Name = "ConM4B";
		       FormulaData ConM4C = IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), (FormulaData) (-4.00), 0);
		       ConM4C.Name = "ConM4C";
		       FormulaData ConM4D = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), (FormulaData) (-4.00), 0);
		       ConM4D.Name = "ConM4D";
		       FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;
		       M4.Name = "M4";
		       // Six orderings score -5, collected into M5.
		       FormulaData ConM5A = IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), (FormulaData) (-5.00), 0);
		       ConM5A.Name = "ConM5A";
		       FormulaData ConM5B = IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), (FormulaData) (-5.00), 0);
		       ConM5B.Name = "ConM5B";
		       FormulaData ConM5C = IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), (FormulaData) (-5.00), 0);
		       ConM5C.Name = "ConM5C";
		       FormulaData ConM5D = IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), (FormulaData) (-5.00), 0);
		       ConM5D.Name = "ConM5D";
		       FormulaData ConM5E = IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), (FormulaData) (-5.00), 0);
		       ConM5E.Name = "ConM5E";
		       FormulaData ConM5F = IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), (FormulaData) (-5.00), 0);
		       ConM5F.Name = "ConM5F";
		       FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
		       M5.Name = "M5";
		       // Seven orderings score -6, collected into M6.
		       FormulaData ConM6A = IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), (FormulaData) (-6.00), 0);
		       ConM6A.Name = "ConM6A";
		       FormulaData ConM6B = IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), (FormulaData) (-6.00), 0);
		       ConM6B.Name = "ConM6B";
		       FormulaData ConM6C = IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), (FormulaData) (-6.00), 0);
		       ConM6C.Name = "ConM6C";
		       FormulaData ConM6D = IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), (FormulaData) (-6.00), 0);
		       ConM6D.Name = "ConM6D";
		       FormulaData ConM6E = IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), (FormulaData) (-6.00), 0);
		       ConM6E.Name = "ConM6E";
		       FormulaData ConM6F = IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), (FormulaData) (-6.00), 0);
		       ConM6F.Name = "ConM6F";
		       FormulaData ConM6G = IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), (FormulaData) (-6.00), 0);
		       ConM6G.Name = "ConM6G";
		       FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
		       M6.Name = "M6";
		       // Six orderings score -7, collected into M7.
		       FormulaData ConM7A = IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), (FormulaData) (-7.00), 0);
		       ConM7A.Name = "ConM7A";
		       FormulaData ConM7B = IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), (FormulaData) (-7.00), 0);
		       ConM7B.Name = "ConM7B";
		       FormulaData ConM7C = IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), (FormulaData) (-7.00), 0);
		       ConM7C.Name = "ConM7C";
		       FormulaData ConM7D = IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), (FormulaData) (-7.00), 0);
		       ConM7D.Name = "ConM7D";
		       FormulaData ConM7E = IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), (FormulaData) (-7.00), 0);
		       ConM7E.Name = "ConM7E";
		       FormulaData ConM7F = IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), (FormulaData) (-7.00), 0);
		       ConM7F.Name = "ConM7F";
		       FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
		       M7.Name = "M7";
		       // Three orderings score -8, collected into M8.
		       FormulaData ConM8A = IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), (FormulaData) (-8.00), 0);
		       ConM8A.Name = "ConM8A";
		       FormulaData ConM8B = IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), (FormulaData) (-8.00), 0);
		       ConM8B.Name = "ConM8B";
		       FormulaData ConM8C = IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), (FormulaData) (-8.00), 0);
		       ConM8C.Name = "ConM8C";
		       FormulaData M8 = ConM8A + ConM8B + ConM8C;
		       M8.Name = "M8";
		       // Four orderings score -9, collected into M9.
		       FormulaData ConM9A = IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), (FormulaData) (-9.00), 0);
		       ConM9A.Name = "ConM9A";
		       FormulaData ConM9B = IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), (FormulaData) (-9.00), 0);
		       ConM9B.Name = "ConM9B";
		       FormulaData ConM9C = IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), (FormulaData) (-9.00), 0);
		       ConM9C.Name = "ConM9C";
		       FormulaData ConM9D = IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), (FormulaData) (-9.00), 0);
		       ConM9D.Name = "ConM9D";
		       FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;
		       M9.Name = "M9";
		       // The fully reversed order, slowest shifted midpoint on top and close at the
		       // bottom, scores -10. With only one condition, no extra sum is needed.
		       FormulaData M10 = IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), (FormulaData) (-10.00), 0);
		       M10.Name = "M10";
		       // The listed conditions cover 114 of the 120 possible orderings of five distinct
		       // values (57 positive, 57 negative). A bar in one of the six unlisted orderings, or
		       // with any tie, gets 0 from every term and lands in the Total >= 0 branch below.
		       FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
		       Total.Name = "Total";
		       // Total is the only series given a line style here; the band series get only names
		       // and the fills get brushes.
		       Total.SetAttrs("Width2,  ColorBlack");
		       // AVTR is the 20-bar simple average of the two-bar range, highest high minus lowest
		       // low over the current and previous bar. It sets the base distance of every stop
		       // level.
		       FormulaData AVTR = MA((HHV(H, 2) - LLV(L,2)), 20);
		       AVTR.Name = "AVTR";
		       // SD is the 20-bar standard deviation of the same two-bar range and spaces the six
		       // levels apart.
		       FormulaData SD = STD((HHV(H, 2) - LLV(L, 2)), 20);
		       SD.Name = "SD";
		       // Val6 is the farthest level. For Total >= 0 it is the highest of H - AVTR - 4*SD
		       // over 20 bars, which sits below price. Otherwise it is the lowest of L + AVTR +
		       // 4*SD, which sits above price. The offset is computed per bar before the 20-bar
		       // extreme is taken.
		       FormulaData Val6 = IF(Total >= 0, HHV(H - AVTR - 4 * SD, 20), LLV(L + AVTR + 4 * SD, 20));
		       Val6.Name = "Val6";
		       // Val5 uses 3*SD; the levels step by one SD from Val6 inward.
		       FormulaData Val5 = IF(Total >= 0, HHV(H - AVTR - 3 * SD, 20), LLV(L + AVTR + 3 * SD, 20));
		       Val5.Name = "Val5";
		       // Val4 uses 2*SD.
		       FormulaData Val4 = IF(Total >= 0, HHV(H - AVTR - 2 * SD, 20), LLV(L + AVTR + 2 * SD, 20));
		       Val4.Name = "Val4";
		       // Val3 uses one SD.
		       FormulaData Val3 = IF(Total >= 0, HHV(H - AVTR - SD, 20), LLV(L + AVTR + SD,20));
		       Val3.Name = "Val3";
		       // Val2 uses AVTR alone. As a single-bar example, H = 100 and AVTR = 2 give 98 on
		       // the long side, while L = 90 gives 92 on the short side.
		       FormulaData Val2 = IF(Total >= 0, HHV(H - AVTR, 20), LLV(L + AVTR, 20));
		       Val2.Name = "Val2";
		       // Val1 reverses the SD sign and is the level nearest price. With the same numbers
		       // and SD = 0.5, the long side gives Val1..Val6 of 98.5, 98, 97.5, 97, 96.5, 96, and
		       // the short side gives 91.5, 92, 92.5, 93, 93.5, 94.
		       FormulaData Val1 = IF(Total >= 0, HHV(H - AVTR + SD, 20), LLV(L + AVTR - SD, 20));
		       Val1.Name = "Val1";
		       // Shades between Val1 and Val2 only on bars where Total >= 0. The five
		       // positive-side fills cover each neighbouring pair from Val1/Val2 out to Val5/Val6,
		       // each with its own brush string.
		       FormulaData Val7 = FILLRGN(Total >= 0, Val1, Val2);
		       // The attribute string is handed to SetAttrs as written; ExtendLR and the brush
		       // text are kept identical in form across all ten fills, and only the brush value
		       // differs.
		       Val7.SetAttrs("ExtendLR,Brush#1500FFFF");
		       FormulaData Val8 = FILLRGN(Total >= 0, Val2, Val3);
		       Val8.SetAttrs("ExtendLR,Brush#30C0C0C0");
		       FormulaData Val9 = FILLRGN(Total >= 0, Val3, Val4);
		       Val9.SetAttrs("ExtendLR,Brush#20FFFF00");
		       FormulaData Val10 = FILLRGN(Total >= 0, Val4, Val5);
		       Val10.SetAttrs("ExtendLR,Brush#30ADFF2F");
		       FormulaData Val11 = FILLRGN(Total >= 0, Val5, Val6);
		       Val11.SetAttrs("ExtendLR,Brush#15FF0000");
		       
		       // The same five band pairs are shaded again under Total < 0, with a separate set of
		       // brush strings. Because the two conditions are complementary, each bar gets
		       // exactly one of the two fill sets.
		       FormulaData Val12 = FILLRGN(Total < 0, Val1, Val2);
		       Val12.SetAttrs("ExtendLR,Brush#5000FFFF");
		       FormulaData Val13 = FILLRGN(Total < 0, Val2, Val3);
		       Val13.SetAttrs("ExtendLR,Brush#65C0C0C0");
		       FormulaData Val14 = FILLRGN(Total < 0, Val3, Val4);
		       Val14.SetAttrs("ExtendLR,Brush#55FFFF00");
		       FormulaData Val15 = FILLRGN(Total < 0, Val4, Val5);
		       Val15.SetAttrs("ExtendLR,Brush#65ADFF2F");
		       FormulaData Val16 = FILLRGN(Total < 0, Val5, Val6);
		       Val16.SetAttrs("ExtendLR,Brush#50FF0000");

       // Returns Total first, then the six levels from farthest (Val6) to nearest (Val1), then the
       // ten fills. Intermediate series such as SMA1..SMA5, the P and M sums and AVTR/SD are named
       // but not returned, so they are not part of the output.
       return new FormulaPackage(new[]{Total,Val6,Val5,Val4,Val3,Val2,Val1,Val7,Val8,Val9,Val10,Val11,Val12,Val13,Val14,Val15,Val16}, "");
    }

/// <summary>
/// Returns a fixed text, "Plot on price".
/// </summary>
public override string LongName
{
    get
    {
        return "Plot on price";
    }
}

/// <summary>
/// Returns an empty description.
/// </summary>
public override string Description
{
    get
    {
        return "";
    }
}

}
}
