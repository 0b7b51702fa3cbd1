/*
 * Builds a chart indicator that turns seven Fibonacci-paired price oscillators into a stack of
 * colored horizontal strips, one strip per state test. Each oscillator is the gap between a fast
 * and a slow EMA of CLOSE divided by the slow EMA. Each one feeds three state series: a 0/1 flag
 * for being above its own 5-bar EMA, a -1/0/1 zone against a 34-bar mean plus or minus 1.3185
 * standard deviations, and four mutually exclusive sign-and-direction masks. Twenty-two fixed
 * levels spaced 3 apart, from 63 down to 0, bound twenty-one rows, and each row fills the strip
 * between two tracks according to one of those states. Rows run from the slowest oscillator at the
 * top to the fastest at the bottom, three rows per oscillator, and only the tracks and fills are
 * returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK;

/// <summary>
/// The category attribute groups this formula under HK wherever the host lists user formulas by
/// category.
/// </summary>
[UserCategory("HK")]
public class HK_PPO_Mobius_Binary_Fib : FormulaBase
{
    /// <summary>
    /// Computes every series in one pass, in dependency order: oscillators, then the states derived
    /// from them, then the fixed band levels, then the per-row tracks and fills. Only the tracks
    /// and fills go into the returned package; every other series is an intermediate that exists
    /// only to feed them.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP)
    {
        // Assigned before any series is built, so that CLOSE and the series functions below draw
        // on the provider passed in rather than on whatever the base class held before.
        DataProvider = DP;
        // Oscillator a is a ratio, not a percentage: it is the 3-bar EMA minus the 5-bar EMA,
        // divided by the 5-bar EMA. For example, with EMA3 = 101 and EMA5 = 100, PPOa = (101 -
        // 100) / 100 = 0.01, and it is negative whenever the fast EMA sits below the slow one.
        FormulaData PPOa = (EMA(CLOSE, 3) - EMA(CLOSE, 5)) / (EMA(CLOSE, 5));
        PPOa.Name = "PPOa";
        // The remaining oscillators walk up the Fibonacci sequence with overlapping pairs (5/8,
        // 8/13, 13/21, 21/34, 34/55, 55/89). Each slow length becomes the next pair's fast length,
        // so a is the quickest to react and g the slowest.
        FormulaData PPOb = (EMA(CLOSE, 5) - EMA(CLOSE, 8)) / (EMA(CLOSE, 8));
        PPOb.Name = "PPOb";
        FormulaData PPOc = (EMA(CLOSE, 8) - EMA(CLOSE, 13)) / (EMA(CLOSE, 13));
        PPOc.Name = "PPOc";
        FormulaData PPOd = (EMA(CLOSE, 13) - EMA(CLOSE, 21)) / (EMA(CLOSE, 21));
        PPOd.Name = "PPOd";
        FormulaData PPOe = (EMA(CLOSE, 21) - EMA(CLOSE, 34)) / (EMA(CLOSE, 34));
        PPOe.Name = "PPOe";
        FormulaData PPOf = (EMA(CLOSE, 34) - EMA(CLOSE, 55)) / (EMA(CLOSE, 55));
        PPOf.Name = "PPOf";
        // PPOg needs the longest history, because its slow EMA spans 89 bars. It sits at the top
        // of the stack in rows 1 to 3.
        FormulaData PPOg = (EMA(CLOSE, 55) - EMA(CLOSE, 89)) / (EMA(CLOSE, 89));
        PPOg.Name = "PPOg";
        // Each Smooth series is a 5-bar EMA of its oscillator and acts only as the reference line
        // for the matching Signal flag. The Smooth series are not in the returned package, so
        // their width and color attributes do not reach the chart through this formula.
        FormulaData Smootha = EMA(PPOa, 5);
        Smootha.Name = "Smootha";
        Smootha.SetAttrs("Width2,ColorBlue");
        FormulaData Smoothb = EMA(PPOb, 5);
        Smoothb.Name = "Smoothb";
        Smoothb.SetAttrs("Width2,ColorBlue");
        FormulaData Smoothc = EMA(PPOc, 5);
        Smoothc.Name = "Smoothc";
        Smoothc.SetAttrs("Width2,ColorBlue");
        FormulaData Smoothd = EMA(PPOd, 5);
        Smoothd.Name = "Smoothd";
        Smoothd.SetAttrs("Width2,ColorBlue");
        FormulaData Smoothe = EMA(PPOe, 5);
        Smoothe.Name = "Smoothe";
        Smoothe.SetAttrs("Width2,ColorBlue");
        FormulaData Smoothf = EMA(PPOf, 5);
        Smoothf.Name = "Smoothf";
        Smoothf.SetAttrs("Width2,ColorBlue");
        // The same 5-bar smoothing length is used for all seven oscillators, so the slow
        // oscillators get the same trigger lag as the fast ones.
        FormulaData Smoothg = EMA(PPOg, 5);
        Smoothg.Name = "Smoothg";
        Smoothg.SetAttrs("Width2,ColorBlue");
        // Signal is 1 while the oscillator is strictly above its smoothed line and 0 otherwise, so
        // a tie also gives 0. For example, PPOa = 0.010 against Smootha = 0.008 gives 1, while
        // 0.008 against 0.008 gives 0. Because Signal only takes these two values, the two fills
        // in each Signal row cover every bar between them.
        FormulaData Signala = IF(PPOa > Smootha, 1, 0);
        Signala.Name = "Signala";
        FormulaData Signalb = IF(PPOb > Smoothb, 1, 0);
        Signalb.Name = "Signalb";
        FormulaData Signalc = IF(PPOc > Smoothc, 1, 0);
        Signalc.Name = "Signalc";
        FormulaData Signald = IF(PPOd > Smoothd, 1, 0);
        Signald.Name = "Signald";
        FormulaData Signale = IF(PPOe > Smoothe, 1, 0);
        Signale.Name = "Signale";
        FormulaData Signalf = IF(PPOf > Smoothf, 1, 0);
        Signalf.Name = "Signalf";
        // Signalg drives row 2, directly under the zone row for the same oscillator.
        FormulaData Signalg = IF(PPOg > Smoothg, 1, 0);
        Signalg.Name = "Signalg";
        // Bullupa carries the PPOa value on bars where the oscillator is positive and higher than
        // on the previous bar, and NaN elsewhere. For example, a previous value of 0.004 and a
        // current value of 0.006 give Bullupa = 0.006, while the other three masks for a are NaN
        // on that bar.
        FormulaData Bullupa = IF(PPOa > 0 & PPOa > REF(PPOa, 1), PPOa, Double.NaN);
        Bullupa.Name = "Bullupa";
        Bullupa.SetAttrs("Partline,Width2,ColorLime");
        // Bulldna keeps PPOa only when it is positive but lower than on the previous bar. Together
        // with Bullupa it splits the positive side by direction.
        FormulaData Bulldna = IF(PPOa > 0 & PPOa < REF(PPOa, 1), PPOa, Double.NaN);
        Bulldna.Name = "Bulldna";
        Bulldna.SetAttrs("Partline,Width2,ColorGreen");
        // Bearupa keeps PPOa only when it is negative but rising against the previous bar.
        FormulaData Bearupa = IF(PPOa < 0 & PPOa > REF(PPOa, 1), PPOa, Double.NaN);
        Bearupa.Name = "Bearupa";
        Bearupa.SetAttrs("Partline,Width2,ColorRed");
        // Beardna keeps PPOa only when it is negative and falling. The four masks exclude each
        // other, so at most one is non-NaN on a bar. All four are NaN when the oscillator is
        // exactly 0 or unchanged from the previous bar; for example, 0.006 followed by 0.006
        // matches no mask, and that bar gets no fill in the direction row.
        FormulaData Beardna = IF(PPOa < 0 & PPOa < REF(PPOa, 1), PPOa, Double.NaN);
        Beardna.Name = "Beardna";
        Beardna.SetAttrs("Partline,Width2,ColorDarkRed");
        // The same four sign-and-direction masks are repeated for oscillators b to g, each later
        // filling one direction row. The line attributes set on the masks do not show on the
        // chart, because the masks themselves are not returned, only the fills built on them.
        FormulaData Bullupb = IF(PPOb > 0 & PPOb > REF(PPOb, 1), PPOb, Double.NaN);
        Bullupb.Name = "Bullupb";
        Bullupb.SetAttrs("Partline,Width2,ColorLime");
        FormulaData Bulldnb = IF(PPOb > 0 & PPOb < REF(PPOb, 1), PPOb, Double.NaN);
        Bulldnb.Name = "Bulldnb";
        Bulldnb.SetAttrs("Partline,Width2,ColorGreen");
        FormulaData Bearupb = IF(PPOb < 0 & PPOb > REF(PPOb, 1), PPOb, Double.NaN);
        Bearupb.Name = "Bearupb";
        Bearupb.SetAttrs("Partline,Width2,ColorRed");
        FormulaData Beardnb = IF(PPOb < 0 & PPOb < REF(PPOb, 1), PPOb, Double.NaN);
        Beardnb.Name = "Beardnb";
        Beardnb.SetAttrs("Partline,Width2,ColorDarkRed");
        FormulaData Bullupc = IF(PPOc > 0 & PPOc > REF(PPOc, 1), PPOc, Double.NaN);
        Bullupc.Name = "Bullupc";
        Bullupc.SetAttrs("Partline,Width2,ColorLime");
        FormulaData Bulldnc = IF(PPOc > 0 & PPOc < REF(PPOc, 1), PPOc, Double.NaN);
        Bulldnc.Name = "Bulldnc";
        Bulldnc.SetAttrs("Partline,Width2,ColorGreen");
        FormulaData Bearupc = IF(PPOc < 0 & PPOc > REF(PPOc, 1), PPOc, Double.NaN);
        Bearupc.Name = "Bearupc";
        Bearupc.SetAttrs("Partline,Width2,ColorRed");
        FormulaData Beardnc = IF(PPOc < 0 & PPOc < REF(PPOc, 1), PPOc, Double.NaN);
        Beardnc.Name = "Beardnc";
        Beardnc.SetAttrs("Partline,Width2,ColorDarkRed");
        FormulaData Bullupd = IF(PPOd > 0 & PPOd > REF(PPOd, 1), PPOd, Double.NaN);
        Bullupd.Name = "Bullupd";
        Bullupd.SetAttrs("Partline,Width2,ColorLime");
        FormulaData Bulldnd = IF(PPOd > 0 & PPOd < REF(PPOd, 1), PPOd, Double.NaN);
        Bulldnd.Name = "Bulldnd";
        Bulldnd.SetAttrs("Partline,Width2,ColorGreen");
        FormulaData Bearupd = IF(PPOd < 0 & PPOd > REF(PPOd, 1), PPOd, Double.NaN);
        Bearupd.Name = "Bearupd";
        Bearupd.SetAttrs("Partline,Width2,ColorRed");
        FormulaData Beardnd = IF(PPOd < 0 & PPOd < REF(PPOd, 1), PPOd, Double.NaN);
        Beardnd.Name = "Beardnd";
        Beardnd.SetAttrs("Partline,Width2,ColorDarkRed");
        FormulaData Bullupe = IF(PPOe > 0 & PPOe > REF(PPOe, 1), PPOe, Double.NaN);
        Bullupe.Name = "Bullupe";
        Bullupe.SetAttrs("Partline,Width2,ColorLime");
        FormulaData Bulldne = IF(PPOe > 0 & PPOe < REF(PPOe, 1), PPOe, Double.NaN);
        Bulldne.Name = "Bulldne";
        Bulldne.SetAttrs("Partline,Width2,ColorGreen");
        FormulaData Bearupe = IF(PPOe < 0 & PPOe > REF(PPOe, 1), PPOe, Double.NaN);
        Bearupe.Name = "Bearupe";
        Bearupe.SetAttrs("Partline,Width2,ColorRed");
        FormulaData Beardne = IF(PPOe < 0 & PPOe < REF(PPOe, 1), PPOe, Double.NaN);
        Beardne.Name = "Beardne";
        Beardne.SetAttrs("Partline,Width2,ColorDarkRed");
        FormulaData Bullupf = IF(PPOf > 0 & PPOf > REF(PPOf, 1), PPOf, Double.NaN);
        Bullupf.Name = "Bullupf";
        Bullupf.SetAttrs("Partline,Width2,ColorLime");
        FormulaData Bulldnf = IF(PPOf > 0 & PPOf < REF(PPOf, 1), PPOf, Double.NaN);
        Bulldnf.Name = "Bulldnf";
        Bulldnf.SetAttrs("Partline,Width2,ColorGreen");
        FormulaData Bearupf = IF(PPOf < 0 & PPOf > REF(PPOf, 1), PPOf, Double.NaN);
        Bearupf.Name = "Bearupf";
        Bearupf.SetAttrs("Partline,Width2,ColorRed");
        FormulaData Beardnf = IF(PPOf < 0 & PPOf < REF(PPOf, 1), PPOf, Double.NaN);
        Beardnf.Name = "Beardnf";
        Beardnf.SetAttrs("Partline,Width2,ColorDarkRed");
        // The g masks feed row 3, the direction row under Signalg.
        FormulaData Bullupg = IF(PPOg > 0 & PPOg > REF(PPOg, 1), PPOg, Double.NaN);
        Bullupg.Name = "Bullupg";
        Bullupg.SetAttrs("Partline,Width2,ColorLime");
        FormulaData Bulldng = IF(PPOg > 0 & PPOg < REF(PPOg, 1), PPOg, Double.NaN);
        Bulldng.Name = "Bulldng";
        Bulldng.SetAttrs("Partline,Width2,ColorGreen");
        FormulaData Bearupg = IF(PPOg < 0 & PPOg > REF(PPOg, 1), PPOg, Double.NaN);
        Bearupg.Name = "Bearupg";
        Bearupg.SetAttrs("Partline,Width2,ColorRed");
        FormulaData Beardng = IF(PPOg < 0 & PPOg < REF(PPOg, 1), PPOg, Double.NaN);
        Beardng.Name = "Beardng";
        Beardng.SetAttrs("Partline,Width2,ColorDarkRed");
        // Upper is the 34-bar simple mean of the oscillator plus 1.3185 times its 34-bar standard
        // deviation, and Lower is the same distance below. For example, MA = 0.002 and STD = 0.004
        // give Upper = 0.002 + 0.005274 = 0.007274 and Lower = 0.002 - 0.005274 = -0.003274. These
        // bands are not returned and only feed the AIBZ zones.
        FormulaData Uppera = MA(PPOa, 34) + 1.3185 * STD(PPOa, 34);
        Uppera.Name = "Uppera";
        Uppera.SetAttrs("Width2,colorBlack");
        // The multiplier must stay identical on the Upper and Lower sides to keep the band
        // symmetric around the mean; changing it on one side only would skew the AIBZ zones.
        FormulaData Lowera = MA(PPOa, 34) - 1.3185 * STD(PPOa, 34);
        Lowera.Name = "Lowera";
        Lowera.SetAttrs("Width2,ColorBlack");
        FormulaData Upperb = MA(PPOb, 34) + 1.3185 * STD(PPOb, 34);
        Upperb.Name = "Upperb";
        Upperb.SetAttrs("Width2,colorBlack");
        FormulaData Lowerb = MA(PPOb, 34) - 1.3185 * STD(PPOb, 34);
        Lowerb.Name = "Lowerb";
        Lowerb.SetAttrs("Width2,ColorBlack");
        FormulaData Upperc = MA(PPOc, 34) + 1.3185 * STD(PPOc, 34);
        Upperc.Name = "Upperc";
        Upperc.SetAttrs("Width2,colorBlack");
        FormulaData Lowerc = MA(PPOc, 34) - 1.3185 * STD(PPOc, 34);
        Lowerc.Name = "Lowerc";
        Lowerc.SetAttrs("Width2,ColorBlack");
        FormulaData Upperd = MA(PPOd, 34) + 1.3185 * STD(PPOd, 34);
        Upperd.Name = "Upperd";
        Upperd.SetAttrs("Width2,colorBlack");
        FormulaData Lowerd = MA(PPOd, 34) - 1.3185 * STD(PPOd, 34);
        Lowerd.Name = "Lowerd";
        Lowerd.SetAttrs("Width2,ColorBlack");
        FormulaData Uppere = MA(PPOe, 34) + 1.3185 * STD(PPOe, 34);
        Uppere.Name = "Uppere";
        Uppere.SetAttrs("Width2,colorBlack");
        FormulaData Lowere = MA(PPOe, 34) - 1.3185 * STD(PPOe, 34);
        Lowere.Name = "Lowere";
        Lowere.SetAttrs("Width2,ColorBlack");
        FormulaData Upperf = MA(PPOf, 34) + 1.3185 * STD(PPOf, 34);
        Upperf.Name = "Upperf";
        Upperf.SetAttrs("Width2,colorBlack");
        FormulaData Lowerf = MA(PPOf, 34) - 1.3185 * STD(PPOf, 34);
        Lowerf.Name = "Lowerf";
        Lowerf.SetAttrs("Width2,ColorBlack");
        // The 34-bar window is shared by all seven oscillators, unlike the EMA lengths, which grow
        // along the Fibonacci pairs.
        FormulaData Upperg = MA(PPOg, 34) + 1.3185 * STD(PPOg, 34);
        Upperg.Name = "Upperg";
        Upperg.SetAttrs("Width2,colorBlack");
        FormulaData Lowerg = MA(PPOg, 34) - 1.3185 * STD(PPOg, 34);
        Lowerg.Name = "Lowerg";
        Lowerg.SetAttrs("Width2,ColorBlack");
        // AIBZ gives 1 when the oscillator is strictly above Upper, -1 when it is strictly below
        // Lower, and 0 otherwise, including a value exactly on a band. The outer test is checked
        // first, so a bar can never be both 1 and -1. With the numbers above, PPOa = 0.008 gives
        // 1, -0.004 gives -1 and 0.001 gives 0.
        FormulaData AIBZa = IF((PPOa > Uppera), 1, IF((PPOa < Lowera), -1, 0));
        AIBZa.Name = "AIBZa";
        FormulaData AIBZb = IF((PPOb > Upperb), 1, IF((PPOb < Lowerb), -1, 0));
        AIBZb.Name = "AIBZb";
        FormulaData AIBZc = IF((PPOc > Upperc), 1, IF((PPOc < Lowerc), -1, 0));
        AIBZc.Name = "AIBZc";
        FormulaData AIBZd = IF((PPOd > Upperd), 1, IF((PPOd < Lowerd), -1, 0));
        AIBZd.Name = "AIBZd";
        FormulaData AIBZe = IF((PPOe > Uppere), 1, IF((PPOe < Lowere), -1, 0));
        AIBZe.Name = "AIBZe";
        FormulaData AIBZf = IF((PPOf > Upperf), 1, IF((PPOf < Lowerf), -1, 0));
        AIBZf.Name = "AIBZf";
        // AIBZg is the zone series for the slowest oscillator, and it drives the top row.
        FormulaData AIBZg = IF((PPOg > Upperg), 1, IF((PPOg < Lowerg), -1, 0));
        AIBZg.Name = "AIBZg";
        // width, lowest and highest are constants promoted to series so they can enter series
        // arithmetic. width must stay nonzero, because BandWidth divides by it.
        FormulaData width = 22;
        width.Name = "width";
        // lowest is used only in the BandWidth span. The bands are found by stepping down from
        // highest, not up from lowest.
        FormulaData lowest = 0;
        lowest.Name = "lowest";
        // highest itself is never a row edge: the first band is one step below it, so the strip
        // from 66 to 63 stays empty.
        FormulaData highest = 66;
        highest.Name = "highest";
        // BandWidth = (66 - 0) / 22 = 3, which is the height of every row. The band chain below
        // has exactly 22 steps, so it ends at lowest only while width stays 22. With width = 11,
        // for example, BandWidth becomes 6 and band22 would land at 66 - 132 = -66.
        FormulaData BandWidth = (highest - lowest) / width;
        BandWidth.Name = "BandWidth";
        // Each band is the one above it minus BandWidth, so bandN = 66 - 3N: band1 = 63, band2 =
        // 60, and so on down to band22 = 0.
        FormulaData band1 = highest - BandWidth;
        band1.Name = "band1";
        band1.SetAttrs("Width2,ColorBlack");
        // The chain is sequential, so changing BandWidth or highest shifts every band below this
        // point by the same rule.
        FormulaData band2 = band1 - BandWidth;
        band2.Name = "band2";
        band2.SetAttrs("Width2,ColorBlack");
        FormulaData band3 = band2 - BandWidth;
        band3.Name = "band3";
        band3.SetAttrs("Width2,ColorBlack");
        FormulaData band4 = band3 - BandWidth;
        band4.Name = "band4";
        band4.SetAttrs("Width2,ColorBlack");
        FormulaData band5 = band4 - BandWidth;
        band5.Name = "band5";
        band5.SetAttrs("Width2,ColorBlack");
        FormulaData band6 = band5 - BandWidth;
        band6.Name = "band6";
        band6.SetAttrs("Width2,ColorBlack");
        FormulaData band7 = band6 - BandWidth;
        band7.Name = "band7";
        band7.SetAttrs("Width2,ColorBlack");
        FormulaData band8 = band7 - BandWidth;
        band8.Name = "band8";
        band8.SetAttrs("Width2,ColorBlack");
        FormulaData band9 = band8 - BandWidth;
        band9.Name = "band9";
        band9.SetAttrs("Width2,ColorBlack");
        FormulaData band10 = band9 - BandWidth;
        band10.Name = "band10";
        band10.SetAttrs("Width2,ColorBlack");
        FormulaData band11 = band10 - BandWidth;
        band11.Name = "band11";
        band11.SetAttrs("Width2,ColorBlack");
        FormulaData band12 = band11 - BandWidth;
        band12.Name = "band12";
        band12.SetAttrs("Width2,ColorBlack");
        FormulaData band13 = band12 - BandWidth;
        band13.Name = "band13";
        band13.SetAttrs("Width2,ColorBlack");
        FormulaData band14 = band13 - BandWidth;
        band14.Name = "band14";
        band14.SetAttrs("Width2,ColorBlack");
        FormulaData band15 = band14 - BandWidth;
        band15.Name = "band15";
        band15.SetAttrs("Width2,ColorBlack");
        FormulaData band16 = band15 - BandWidth;
        band16.Name = "band16";
        band16.SetAttrs("Width2,ColorBlack");
        FormulaData band17 = band16 - BandWidth;
        band17.Name = "band17";
        band17.SetAttrs("Width2,ColorBlack");
        FormulaData band18 = band17 - BandWidth;
        band18.Name = "band18";
        band18.SetAttrs("Width2,ColorBlack");
        FormulaData band19 = band18 - BandWidth;
        band19.Name = "band19";
        band19.SetAttrs("Width2,ColorBlack");
        FormulaData band20 = band19 - BandWidth;
        band20.Name = "band20";
        band20.SetAttrs("Width2,ColorBlack");
        FormulaData band21 = band20 - BandWidth;
        band21.Name = "band21";
        band21.SetAttrs("Width2,ColorBlack");
        // band22 is the floor of the stack (0 with the current constants) and only ever serves as
        // the lower edge of row 21.
        FormulaData band22 = band21 - BandWidth;
        band22.Name = "band22";
        band22.SetAttrs("Width2,ColorBlack");
        // Each row needs two tracks, one for each of its edge bands. Both tracks use CLOSE as the
        // IF condition, and each track takes the opposite band from its partner, so whichever way
        // the condition evaluates on a bar, the pair spans the same strip, here band1 (63) to
        // band2 (60).
        FormulaData track1_R1 = IF(CLOSE, band1, band2);
        track1_R1.Name = "track1_R1";
        track1_R1.SetAttrs("width2,ColorBlack");
        // track2 mirrors track1 by swapping the two bands, which keeps the pair covering the same
        // strip on every bar.
        FormulaData track2_R1 = IF(CLOSE, band2, band1);
        track2_R1.Name = "track2_R1";
        track2_R1.SetAttrs("width2,ColorBlack");
        // Text display is switched off for both tracks, so the row's numeric levels do not appear
        // as labels next to the strip.
        SETTEXTVISIBLE(track1_R1, false);
        SETTEXTVISIBLE(track2_R1, false);
        // Row 1 (63 to 60) shows AIBZg. Because AIBZg only ever takes 1, 0 or -1, exactly one of
        // these three fills matches on each bar.
        FormulaData FILL_R1_1 = FILLRGN(AIBZg == 1, track1_R1, track2_R1);
        FILL_R1_1.SetAttrs("ExtendLR,Brush#FFFFFF00");
        // The zero-zone fill covers bars where PPOg sits inside its band, including bars exactly
        // on Upper or Lower.
        FormulaData FILL_R1_2 = FILLRGN(AIBZg == 0, track1_R1, track2_R1);
        FILL_R1_2.SetAttrs("ExtendLR,Brush#FF000000");
        // The -1 fill marks bars where PPOg is below its lower band.
        FormulaData FILL_R1_3 = FILLRGN(AIBZg == -1, track1_R1, track2_R1);
        FILL_R1_3.SetAttrs("extendLR,Brush#80FF8C00");
        // Row 2 (60 to 57) uses the same two-track construction, shifted down one band.
        FormulaData track1_R2 = IF(CLOSE, band2, band3);
        track1_R2.Name = "track1_R2";
        track1_R2.SetAttrs("width2,ColorBlack");
        FormulaData track2_R2 = IF(CLOSE, band3, band2);
        track2_R2.Name = "track2_R2";
        track2_R2.SetAttrs("width2,ColorBlack");
        SETTEXTVISIBLE(track1_R2, false);
        SETTEXTVISIBLE(track2_R2, false);
        // Row 2 shows Signalg. Its two fills, for 1 and for 0, cover every bar, since Signal has
        // no third value.
        FormulaData FILL_R2_1 = FILLRGN(Signalg == 1, track1_R2, track2_R2);
        FILL_R2_1.SetAttrs("ExtendLR,Brush#850000FF");
        // The 0 fill covers ties with the smoothed line as well as bars below it.
        FormulaData FILL_R2_2 = FILLRGN(Signalg == 0, track1_R2, track2_R2);
        FILL_R2_2.SetAttrs("extendLR,Brush#FFFF0000");
        // Row 3 (57 to 54) is the direction row for oscillator g.
        FormulaData track1_R3 = IF(CLOSE, band3, band4);
        track1_R3.Name = "track1_R3";
        track1_R3.SetAttrs("width2,ColorBlack");
        FormulaData track2_R3 = IF(CLOSE, band4, band3);
        track2_R3.Name = "track2_R3";
        track2_R3.SetAttrs("width2,ColorBlack");
        SETTEXTVISIBLE(track1_R3, false);
        SETTEXTVISIBLE(track2_R3, false);
        // Here the fill condition is the mask series itself, which holds the PPOg value or NaN,
        // rather than a comparison. Whether a bar gets filled therefore depends on how FILLRGN
        // reads those values. Since the masks exclude each other, at most one of the four fills
        // can match on a bar.
        FormulaData FILL_R3_1 = FILLRGN(Bullupg, track1_R3, track2_R3);
        FILL_R3_1.SetAttrs("ExtendLR,Brush#8000FF00");
        FormulaData FILL_R3_2 = FILLRGN(Bulldng, track1_R3, track2_R3);
        FILL_R3_2.SetAttrs("extendLR,Brush#80006400");
        FormulaData FILL_R3_3 = FILLRGN(Bearupg, track1_R3, track2_R3);
        FILL_R3_3.SetAttrs("ExtendLR,Brush#80FF0000");
        FormulaData FILL_R3_4 = FILLRGN(Beardng, track1_R3, track2_R3);
        FILL_R3_4.SetAttrs("extendLR,Brush#808B0000");
        // Rows 4 to 6 repeat the zone, signal and direction pattern for oscillator f: row 4 runs
        // from 54 to 51.
        FormulaData track1_R4 = IF(CLOSE, band4, band5);
        track1_R4.Name = "track1_R4";
        track1_R4.SetAttrs("width2,ColorBlack");
        FormulaData track2_R4 = IF(CLOSE, band5, band4);
        track2_R4.Name = "track2_R4";
        track2_R4.SetAttrs("width2,ColorBlack");
        SETTEXTVISIBLE(track1_R4, false);
        SETTEXTVISIBLE(track2_R4, false);
        // Row 4 takes its three-way zone fills from AIBZf.
        FormulaData FILL_R4_1 = FILLRGN(AIBZf == 1, track1_R4, track2_R4);
        FILL_R4_1.SetAttrs("ExtendLR,Brush#FFFFFF00");
        FormulaData FILL_R4_2 = FILLRGN(AIBZf == 0, track1_R4, track2_R4);
        FILL_R4_2.SetAttrs("ExtendLR,Brush#FF000000");
        FormulaData FILL_R4_3 = FILLRGN(AIBZf == -1, track1_R4, track2_R4);
        FILL_R4_3.SetAttrs("extendLR,Brush#80FF8C00");
        // Row 5 (51 to 48) shows Signalf.
        FormulaData track1_R5 = IF(CLOSE, band5, band6);
        track1_R5.Name = "track1_R5";
        track1_R5.SetAttrs("width2,ColorBlack");
        FormulaData track2_R5 = IF(CLOSE, band6, band5);
        track2_R5.Name = "track2_R5";
        track2_R5.SetAttrs("width2,ColorBlack");
        SETTEXTVISIBLE(track1_R5, false);
        SETTEXTVISIBLE(track2_R5, false);
        FormulaData FILL_R5_1 = FILLRGN(Signalf == 1, track1_R5, track2_R5);
        FILL_R5_1.SetAttrs("ExtendLR,Brush#850000FF");
        FormulaData FILL_R5_2 = FILLRGN(Signalf == 0, track1_R5, track2_R5);
        FILL_R5_2.SetAttrs("extendLR,Brush#FFFF0000");
        // Row 6 (48 to 45) shows the f direction masks.
        FormulaData track1_R6 = IF(CLOSE, band6, band7);
        track1_R6.Name = "track1_R6";
        track1_R6.SetAttrs("width2,ColorBlack");
        FormulaData track2_R6 = IF(CLOSE, band7, band6);
        track2_R6.Name = "track2_R6";
        track2_R6.SetAttrs("width2,ColorBlack");
        SETTEXTVISIBLE(track1_R6, false);
        SETTEXTVISIBLE(track2_R6, false);
        FormulaData FILL_R6_1 = FILLRGN(Bullupf, track1_R6, track2_R6);
        FILL_R6_1.SetAttrs("ExtendLR,Brush#8000FF00");
        FormulaData FILL_R6_2 = FILLRGN(Bulldnf, track1_R6, track2_R6);
        FILL_R6_2.SetAttrs("extendLR,Brush#80006400");
        FormulaData FILL_R6_3 = FILLRGN(Bearupf, track1_R6, track2_R6);
        FILL_R6_3.SetAttrs("ExtendLR,Brush#80FF0000");
        FormulaData FILL_R6_4 = FILLRGN(Beardnf, track1_R6, track2_R6);
        FILL_R6_4.SetAttrs("extendLR,Brush#808B0000");
        // Rows 7 to 9 cover oscillator e: row 7 runs from 45 to 42 and shows AIBZe.
        FormulaData track1_R7 = IF(CLOSE, band7, band8);
        track1_R7.Name = "track1_R7";
        track1_R7.SetAttrs("width2,ColorBlack");
        FormulaData track2_R7 = IF(CLOSE, band8, band7);
        track2_R7.Name = "track2_R7";
        track2_R7.SetAttrs("width2,ColorBlack");
        SETTEXTVISIBLE(track1_R7, false);
        SETTEXTVISIBLE(track2_R7, false);
        FormulaData FILL_R7_1 = FILLRGN(AIBZe == 1, track1_R7, track2_R7);
        FILL_R7_1.SetAttrs("ExtendLR,Brush#FFFFFF00");
        FormulaData FILL_R7_2 = FILLRGN(AIBZe == 0, track1_R7, track2_R7);
        FILL_R7_2.SetAttrs("ExtendLR,Brush#FF000000");
        FormulaData FILL_R7_3 = FILLRGN(AIBZe == -1, track1_R7, track2_R7);
        FILL_R7_3.SetAttrs("extendLR,Brush#80FF8C00");
        // Row 8 (42 to 39) shows Signale.
        FormulaData track1_R8 = IF(CLOSE, band8, band9);
        track1_R8.Name = "track1_R8";
        track1_R8.SetAttrs("width2,ColorBlack");
        FormulaData track2_R8 = IF(CLOSE, band9, band8);
        track2_R8.Name = "track2_R8";
        track2_R8.SetAttrs("width2,ColorBlack");
        SETTEXTVISIBLE(track1_R8, false);
        SETTEXTVISIBLE(track2_R8, false);
        FormulaData FILL_R8_1 = FILLRGN(Signale == 1, track1_R8, track2_R8);
        FILL_R8_1.SetAttrs("ExtendLR,Brush#850000FF");
        FormulaData FILL_R8_2 = FILLRGN(Signale == 0, track1_R8, track2_R8);
        FILL_R8_2.SetAttrs("extendLR,Brush#FFFF0000");
        // Row 9 (39 to 36) shows the e direction masks.
        FormulaData track1_R9 = IF(CLOSE, band9, band10);
        track1_R9.Name = "track1_R9";
        track1_R9.SetAttrs("width2,ColorBlack");
        FormulaData track2_R9 = IF(CLOSE, band10, band9);
        track2_R9.Name = "track2_R9";
        track2_R9.SetAttrs("width2,ColorBlack");
        SETTEXTVISIBLE(track1_R9, false);
        SETTEXTVISIBLE(track2_R9, false);
        FormulaData FILL_R9_1 = FILLRGN(Bullupe, track1_R9, track2_R9);
        FILL_R9_1.SetAttrs("ExtendLR,Brush#8000FF00");
        FormulaData FILL_R9_2 = FILLRGN(Bulldne, track1_R9, track2_R9);
        FILL_R9_2.SetAttrs("extendLR,Brush#80006400");
        FormulaData FILL_R9_3 = FILLRGN(Bearupe, track1_R9, track2_R9);
        FILL_R9_3.SetAttrs("ExtendLR,Brush#80FF0000");
        FormulaData FILL_R9_4 = FILLRGN(Beardne, track1_R9, track2_R9);
        FILL_R9_4.SetAttrs("extendLR,Brush#808B0000");
        // Rows 10 to 12 cover oscillator d: row 10 runs from 36 to 33 and shows AIBZd.
        FormulaData track1_R10 = IF(CLOSE, band10, band11);
        track1_R10.Name = "track1_R10";
        track1_R10.SetAttrs("width2,ColorBlack");
        FormulaData track2_R10 = IF(CLOSE, band11, band10);
        track2_R10.Name = "track2_R10";
        track2_R10.SetAttrs("width2,ColorBlack");
        SETTEXTVISIBLE(track1_R10, false);
        SETTEXTVISIBLE(track2_R10, false);
        FormulaData FILL_R10_1 = FILLRGN(AIBZd == 1, track1_R10, track2_R10);
        FILL_R10_1.SetAttrs("ExtendLR,Brush#FFFFFF00");
        FormulaData FILL_R10_2 = FILLRGN(AIBZd == 0, track1_R10, track2_R10);
        FILL_R10_2.SetAttrs("ExtendLR,Brush#FF000000");
        FormulaData FILL_R10_3 = FILLRGN(AIBZd == -1, track1_R10, track2_R10);
        FILL_R10_3.SetAttrs("extendLR,Brush#80FF8C00");
        // Row 11 (33 to 30) shows Signald.
        FormulaData track1_R11 = IF(CLOSE, band11, band12);
        track1_R11.Name = "track1_R11";
        track1_R11.SetAttrs("width2,ColorBlack");
        FormulaData track2_R11 = IF(CLOSE, band12, band11);
        track2_R11.Name = "track2_R11";
        track2_R11.SetAttrs("width2,ColorBlack");
        SETTEXTVISIBLE(track1_R11, false);
        SETTEXTVISIBLE(track2_R11, false);
        FormulaData FILL_R11_1 = FILLRGN(Signald == 1, track1_R11, track2_R11);
        FILL_R11_1.SetAttrs("ExtendLR,Brush#850000FF");
        FormulaData FILL_R11_2 = FILLRGN(Signald == 0, track1_R11, track2_R11);
        FILL_R11_2.SetAttrs("extendLR,Brush#FFFF0000");
        // Row 12 (30 to 27) shows the d direction masks.
        FormulaData track1_R12 = IF(CLOSE, band12, band13);
        track1_R12.Name = "track1_R12";
        track1_R12.SetAttrs("width2,ColorBlack");
        FormulaData track2_R12 = IF(CLOSE, band13, band12);
        track2_R12.Name = "track2_R12";
        track2_R12.SetAttrs("width2,ColorBlack");
        SETTEXTVISIBLE(track1_R12, false);
        SETTEXTVISIBLE(track2_R12, false);
        FormulaData FILL_R12_1 = FILLRGN(Bullupd, track1_R12, track2_R12);
        FILL_R12_1.SetAttrs("ExtendLR,Brush#8000FF00");
        FormulaData FILL_R12_2 = FILLRGN(Bulldnd, track1_R12, track2_R12);
        FILL_R12_2.SetAttrs("extendLR,Brush#80006400");
        FormulaData FILL_R12_3 = FILLRGN(Bearupd, track1_R12, track2_R12);
        FILL_R12_3.SetAttrs("ExtendLR,Brush#80FF0000");
        FormulaData FILL_R12_4 = FILLRGN(Beardnd, track1_R12, track2_R12);
        FILL_R12_4.SetAttrs("extendLR,Brush#808B0000");
        // Rows 13 to 15 cover oscillator c: row 13 runs from 27 to 24 and shows AIBZc.
        FormulaData track1_R13 = IF(CLOSE, band13, band14);
        track1_R13.Name = "track1_R13";
        track1_R13.SetAttrs("width2,ColorBlack");
        FormulaData track2_R13 = IF(CLOSE, band14, band13);
        track2_R13.Name = "track2_R13";
        track2_R13.SetAttrs("width2,ColorBlack");
        SETTEXTVISIBLE(track1_R13, false);
        SETTEXTVISIBLE(track2_R13, false);
        FormulaData FILL_R13_1 = FILLRGN(AIBZc == 1, track1_R13, track2_R13);
        FILL_R13_1.SetAttrs("ExtendLR,Brush#FFFFFF00");
        FormulaData FILL_R13_2 = FILLRGN(AIBZc == 0, track1_R13, track2_R13);
        FILL_R13_2.SetAttrs("ExtendLR,Brush#FF000000");
        FormulaData FILL_R13_3 = FILLRGN(AIBZc == -1, track1_R13, track2_R13);
        FILL_R13_3.SetAttrs("extendLR,Brush#80FF8C00");
        // Row 14 (24 to 21) shows Signalc.
        FormulaData track1_R14 = IF(CLOSE, band14, band15);
        track1_R14.Name = "track1_R14";
        track1_R14.SetAttrs("width2,ColorBlack");
        FormulaData track2_R14 = IF(CLOSE, band15, band14);
        track2_R14.Name = "track2_R14";
        track2_R14.SetAttrs("width2,ColorBlack");
        SETTEXTVISIBLE(track1_R14, false);
        SETTEXTVISIBLE(track2_R14, false);
        FormulaData FILL_R14_1 = FILLRGN(Signalc == 1, track1_R14, track2_R14);
        FILL_R14_1.SetAttrs("ExtendLR,Brush#850000FF");
        FormulaData FILL_R14_2 = FILLRGN(Signalc == 0, track1_R14, track2_R14);
        FILL_R14_2.SetAttrs("extendLR,Brush#FFFF0000");
        // Row 15 (21 to 18) shows the c direction masks.
        FormulaData track1_R15 = IF(CLOSE, band15, band16);
        track1_R15.Name = "track1_R15";
        track1_R15.SetAttrs("width2,ColorBlack");
        FormulaData track2_R15 = IF(CLOSE, band16, band15);
        track2_R15.Name = "track2_R15";
        track2_R15.SetAttrs("width2,ColorBlack");
        SETTEXTVISIBLE(track1_R15, false);
        SETTEXTVISIBLE(track2_R15, false);
        FormulaData FILL_R15_1 = FILLRGN(Bullupc, track1_R15, track2_R15);
        FILL_R15_1.SetAttrs("ExtendLR,Brush#8000FF00");
        FormulaData FILL_R15_2 = FILLRGN(Bulldnc, track1_R15, track2_R15);
        FILL_R15_2.SetAttrs("extendLR,Brush#80006400");
        FormulaData FILL_R15_3 = FILLRGN(Bearupc, track1_R15, track2_R15);
        FILL_R15_3.SetAttrs("ExtendLR,Brush#80FF0000");
        FormulaData FILL_R15_4 = FILLRGN(Beardnc, track1_R15, track2_R15);
        FILL_R15_4.SetAttrs("extendLR,Brush#808B0000");
        // Rows 16 to 18 cover oscillator b: row 16 runs from 18 to 15 and shows AIBZb.
        FormulaData track1_R16 = IF(CLOSE, band16, band17);
        track1_R16.Name = "track1_R16";
        track1_R16.SetAttrs("width2,ColorBlack");
        FormulaData track2_R16 = IF(CLOSE, band17, band16);
        track2_R16.Name = "track2_R16";
        track2_R16.SetAttrs("width2,ColorBlack");
        SETTEXTVISIBLE(track1_R16, false);
        SETTEXTVISIBLE(track2_R16, false);
        FormulaData FILL_R16_1 = FILLRGN(AIBZb == 1, track1_R16, track2_R16);
        FILL_R16_1.SetAttrs("ExtendLR,Brush#FFFFFF00");
        FormulaData FILL_R16_2 = FILLRGN(AIBZb == 0, track1_R16, track2_R16);
        FILL_R16_2.SetAttrs("ExtendLR,Brush#FF000000");
        FormulaData FILL_R16_3 = FILLRGN(AIBZb == -1, track1_R16, track2_R16);
        FILL_R16_3.SetAttrs("extendLR,Brush#80FF8C00");
        // Row 17 (15 to 12) shows Signalb.
        FormulaData track1_R17 = IF(CLOSE, band17, band18);
        track1_R17.Name = "track1_R17";
        track1_R17.SetAttrs("width2,ColorBlack");
        FormulaData track2_R17 = IF(CLOSE, band18, band17);
        track2_R17.Name = "track2_R17";
        track2_R17.SetAttrs("width2,ColorBlack");
        SETTEXTVISIBLE(track1_R17, false);
        SETTEXTVISIBLE(track2_R17, false);
        FormulaData FILL_R17_1 = FILLRGN(Signalb == 1, track1_R17, track2_R17);
        FILL_R17_1.SetAttrs("ExtendLR,Brush#850000FF");
        FormulaData FILL_R17_2 = FILLRGN(Signalb == 0, track1_R17, track2_R17);
        FILL_R17_2.SetAttrs("extendLR,Brush#FFFF0000");
        // Row 18 (12 to 9) shows the b direction masks.
        FormulaData track1_R18 = IF(CLOSE, band18, band19);
        track1_R18.Name = "track1_R18";
        track1_R18.SetAttrs("width2,ColorBlack");
        FormulaData track2_R18 = IF(CLOSE, band19, band18);
        track2_R18.Name = "track2_R18";
        track2_R18.SetAttrs("width2,ColorBlack");
        SETTEXTVISIBLE(track1_R18, false);
        SETTEXTVISIBLE(track2_R18, false);
        FormulaData FILL_R18_1 = FILLRGN(Bullupb, track1_R18, track2_R18);
        FILL_R18_1.SetAttrs("ExtendLR,Brush#8000FF00");
        FormulaData FILL_R18_2 = FILLRGN(Bulldnb, track1_R18, track2_R18);
        FILL_R18_2.SetAttrs("extendLR,Brush#80006400");
        FormulaData FILL_R18_3 = FILLRGN(Bearupb, track1_R18, track2_R18);
        FILL_R18_3.SetAttrs("ExtendLR,Brush#80FF0000");
        FormulaData FILL_R18_4 = FILLRGN(Beardnb, track1_R18, track2_R18);
        FILL_R18_4.SetAttrs("extendLR,Brush#808B0000");
        // Rows 19 to 21 cover oscillator a, the fastest, at the bottom of the stack: row 19 runs
        // from 9 to 6 and shows AIBZa.
        FormulaData track1_R19 = IF(CLOSE, band19, band20);
        track1_R19.Name = "track1_R19";
        track1_R19.SetAttrs("width2,ColorBlack");
        FormulaData track2_R19 = IF(CLOSE, band20, band19);
        track2_R19.Name = "track2_R19";
        track2_R19.SetAttrs("width2,ColorBlack");
        SETTEXTVISIBLE(track1_R19, false);
        SETTEXTVISIBLE(track2_R19, false);
        FormulaData FILL_R19_1 = FILLRGN(AIBZa == 1, track1_R19, track2_R19);
        FILL_R19_1.SetAttrs("ExtendLR,Brush#FFFFFF00");
        FormulaData FILL_R19_2 = FILLRGN(AIBZa == 0, track1_R19, track2_R19);
        FILL_R19_2.SetAttrs("ExtendLR,Brush#FF000000");
        FormulaData FILL_R19_3 = FILLRGN(AIBZa == -1, track1_R19, track2_R19);
        FILL_R19_3.SetAttrs("extendLR,Brush#80FF8C00");
        // Row 20 (6 to 3) shows Signala.
        FormulaData track1_R20 = IF(CLOSE, band20, band21);
        track1_R20.Name = "track1_R20";
        track1_R20.SetAttrs("width2,ColorBlack");
        FormulaData track2_R20 = IF(CLOSE, band21, band20);
        track2_R20.Name = "track2_R20";
        track2_R20.SetAttrs("width2,ColorBlack");
        SETTEXTVISIBLE(track1_R20, false);
        SETTEXTVISIBLE(track2_R20, false);
        FormulaData FILL_R20_1 = FILLRGN(Signala == 1, track1_R20, track2_R20);
        FILL_R20_1.SetAttrs("ExtendLR,Brush#850000FF");
        FormulaData FILL_R20_2 = FILLRGN(Signala == 0, track1_R20, track2_R20);
        FILL_R20_2.SetAttrs("extendLR,Brush#FFFF0000");
        // Row 21 (3 to 0) is the last row and rests on band22, the floor of the stack.
        FormulaData track1_R21 = IF(CLOSE, band21, band22);
        track1_R21.Name = "track1_R21";
        track1_R21.SetAttrs("width2,ColorBlack");
        FormulaData track2_R21 = IF(CLOSE, band22, band21);
        track2_R21.Name = "track2_R21";
        track2_R21.SetAttrs("width2,ColorBlack");
        SETTEXTVISIBLE(track1_R21, false);
        SETTEXTVISIBLE(track2_R21, false);
        // These are the same four mutually exclusive direction fills as in the rows above, driven
        // by the masks for oscillator a.
        FormulaData FILL_R21_1 = FILLRGN(Bullupa, track1_R21, track2_R21);
        FILL_R21_1.SetAttrs("ExtendLR,Brush#8000FF00");
        FormulaData FILL_R21_2 = FILLRGN(Bulldna, track1_R21, track2_R21);
        FILL_R21_2.SetAttrs("extendLR,Brush#80006400");
        FormulaData FILL_R21_3 = FILLRGN(Bearupa, track1_R21, track2_R21);
        FILL_R21_3.SetAttrs("ExtendLR,Brush#80FF0000");
        FormulaData FILL_R21_4 = FILLRGN(Beardna, track1_R21, track2_R21);
        FILL_R21_4.SetAttrs("extendLR,Brush#808B0000");
        // The package lists rows 1 to 21 in order, with each row's two tracks ahead of that row's
        // fills. Everything else computed above is left out, so only these tracks and fills are
        // handed back. A new row must have its tracks and fills added here as well, or it will not
        // be returned.
        return new FormulaPackage(new FormulaData[] { track1_R1, track2_R1, FILL_R1_1, FILL_R1_2, FILL_R1_3, track1_R2, track2_R2, FILL_R2_1, FILL_R2_2, track1_R3, track2_R3, FILL_R3_1, FILL_R3_2, FILL_R3_3, FILL_R3_4, track1_R4, track2_R4, FILL_R4_1, FILL_R4_2, FILL_R4_3, track1_R5, track2_R5, FILL_R5_1, FILL_R5_2, track1_R6, track2_R6, FILL_R6_1, FILL_R6_2, FILL_R6_3, FILL_R6_4, track1_R7, track2_R7, FILL_R7_1, FILL_R7_2, FILL_R7_3, track1_R8, track2_R8, FILL_R8_1, FILL_R8_2, track1_R9, track2_R9, FILL_R9_1, FILL_R9_2, FILL_R9_3, FILL_R9_4, track1_R10, track2_R10, FILL_R10_1, FILL_R10_2, FILL_R10_3, track1_R11, track2_R11, FILL_R11_1, FILL_R11_2, track1_R12, track2_R12, FILL_R12_1, FILL_R12_2, FILL_R12_3, FILL_R12_4, track1_R13, track2_R13, FILL_R13_1, FILL_R13_2, FILL_R13_3, track1_R14, track2_R14, FILL_R14_1, FILL_R14_2, track1_R15, track2_R15, FILL_R15_1, FILL_R15_2, FILL_R15_3, FILL_R15_4, track1_R16, track2_R16, FILL_R16_1, FILL_R16_2, FILL_R16_3, track1_R17, track2_R17, FILL_R17_1, FILL_R17_2, track1_R18, track2_R18, FILL_R18_1, FILL_R18_2, FILL_R18_3, FILL_R18_4, track1_R19, track2_R19, FILL_R19_1, FILL_R19_2, FILL_R19_3, track1_R20, track2_R20, FILL_R20_1, FILL_R20_2, track1_R21, track2_R21, FILL_R21_1, FILL_R21_2, FILL_R21_3, FILL_R21_4 }, "");
    }

    /// <summary>
    /// The long name differs from the class name, so the indicator is labelled Binary wherever
    /// LongName is used.
    /// </summary>
    public override string LongName => "Binary";

    /// <summary>
    /// The description is left empty, so no descriptive text comes with the indicator.
    /// </summary>
    public override string Description => "";
}
