/*
 * Builds a chart overlay from price data. Run derives Bollinger-style bands, Ichimoku lines, a
 * score for how the close and four Ichimoku lines are ranked, and a stack of volatility levels
 * coloured by that score. It also builds short typical-price averages and a count of how many of
 * twenty average highs the close exceeds. It ends by returning a fixed list of 39 drawable series.
 * The public double fields hold the seven parameters the constructor registers and are read during
 * Run. DALDARA picks which bar-painting rule is active, and every other painting series stays NaN.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The category attribute groups this formula under "HK"; the class itself derives all of its
    /// output in Run from the price series of the provider it is given.
    /// </summary>
    [UserCategory("HK")]

public class DALDARA_HK_OB20_Flip_It_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase

{

/// <summary>
/// Look-back length for the band midline and both standard deviations; registered with default 60
/// and range 10 to 100.
/// </summary>
public double BBN;

/// <summary>
/// Multiplier of the population standard deviation for the inner band pair (HL and LL); default 1.
/// </summary>
public double PZ1;

/// <summary>
/// Multiplier for the outer band pair (HL2 and LL2); default 2, so with the defaults the outer
/// bands sit twice as far from the midline as the inner ones.
/// </summary>
public double PZ2;

/// <summary>
/// Window for the Tenkan midpoint of highest high and lowest low; default 9.
/// </summary>
public double TENKANPERIOD;

/// <summary>
/// Window for the Kijun midpoint. It is also the forward shift of both Senkou lines and the shift
/// of Chikou, and twice it is the Senkou B window.
/// </summary>
public double KIJUNPERIOD;

/// <summary>
/// Switch for Chikou: 0 makes Chikou entirely NaN, and any other value makes it a shifted close.
/// </summary>
public double CHIKOU_PLT;

/// <summary>
/// Bar-painting mode read by the AA series. 1 compares the count with the previous bar, 2 to 21
/// test one average-high flag each, 22 uses the DD envelope and 23 uses Tenkan and Kijun.
/// </summary>
public double DALDARA;
        /// <summary>
        /// Registers the parameters in the same order as the fields above; the numeric limits are
        /// passed as strings.
        /// </summary>
        public DALDARA_HK_OB20_Flip_It_3_Thru_60_ICDevStop_BB60_PL_Dots()
        {
        // Each parameter is given as name, default, minimum and maximum. The DALDARA range of 0 to 23
        // covers every mode tested in Run, with 0 painting nothing.
        AddParam("BBN", "60", "10","100","",FormulaParamType.NUMBER);
        AddParam("Pz1", "1", ".8" , "3","", FormulaParamType.NUMBER);
        AddParam("Pz2", "2", "1.8","4", "", FormulaParamType.NUMBER);
        AddParam("TenkanPeriod", "9", "0","100","", FormulaParamType.NUMBER);
        AddParam("KijunPeriod", "26", "0", "100","", FormulaParamType.NUMBER);
        AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.NUMBER);
        AddParam("DALDARA", "2", "0", "23","", FormulaParamType.NUMBER);
        }
/// <summary>
/// Computes every series in one straight pass over whole series, with no per-bar loop. Later steps
/// read earlier results, so the order of the blocks matters, above all around the reassignment of
/// Total.
/// </summary>
public override FormulaPackage Run(IDataProvider DP)

{

////////////////////////////////////////////////////////////////////////////////////////////////
//BOLLINGER BANDS

DataProvider = DP;

// The midline is the BBN-bar mean of the typical price (high plus low plus close, over 3), taken
// from the previous bar, so the current bar does not move it.
FormulaData Mid = REF(MA((H + L + C) / 3.0, BBN),1);

Mid.Name = "MID";

Mid.SetAttrs("Width3,ColorBlue");



// Band width uses the population standard deviation of the close over BBN bars on the current bar,
// while the midline is lagged. For example, Mid 100 and STDP 2 with PZ1 1 give HL 102 and LL 98.
FormulaData Up = Mid + (PZ1 * STDP(CLOSE, BBN));

Up.Name = "HL";

Up.SetAttrs("Width2,ColorBlack");



FormulaData Down = Mid - (PZ1 * STDP(CLOSE, BBN));

Down.Name = "LL";

Down.SetAttrs("Width2,ColorBlack");

// The outer pair uses PZ2. With Mid 100, STDP 2 and PZ2 2 this gives HL2 104 and LL2 96, drawn in
// the same style as the inner pair.
FormulaData Up_2 = Mid + (PZ2 * STDP(CLOSE, BBN));

Up_2.Name = "HL2";

Up_2.SetAttrs("Width2,ColorBlack");



FormulaData Down_2 = Mid - (PZ2 * STDP(CLOSE, BBN));

Down_2.Name = "LL2";

Down_2.SetAttrs("Width2,ColorBlack");



// Hides the value text of the five band lines so that only the lines themselves show.
SETTEXTVISIBLE(Mid, false);

SETTEXTVISIBLE(Up, false);

SETTEXTVISIBLE(Down, false);

SETTEXTVISIBLE(Up_2,false);

SETTEXTVISIBLE(Down_2,false);



  // Ichimoku



FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2.0;

Tenkan.Name = "Tenkan";

Tenkan.SetAttrs("ColorCyan");



// Kijun is the same midpoint as Tenkan over the longer KIJUNPERIOD window; with defaults that is
// 26 bars against 9.
FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2.0;

Kijun.Name = "Kijun";

Kijun.SetAttrs("ColorMagenta");



// When CHIKOU_PLT is 0 the whole series is NaN. Otherwise the close is referenced with a negative
// offset of KIJUNPERIOD, the opposite direction to the Senkou shifts.
FormulaData Chikou = IF(CHIKOU_PLT == 0, Double.NaN, REF(C, -KIJUNPERIOD));

Chikou.Name = "Chikou";

Chikou.SetAttrs("ColorBlack");





// Senkou A averages Tenkan and Kijun and is shifted by KIJUNPERIOD. With defaults it shows the
// value from 26 bars back.
FormulaData Senkou_A = REF((Tenkan + Kijun) / 2.0, KIJUNPERIOD);

Senkou_A.Name = "SenkouA";

Senkou_A.SetAttrs("colorBlue");

// Senkou B is the midpoint of highest high and lowest low over twice the Kijun window (52 by
// default), shifted by the same KIJUNPERIOD as Senkou A.
FormulaData Senkou_B = REF((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2.0, KIJUNPERIOD);

Senkou_B.Name = "SenkouB";

Senkou_B.SetAttrs("Colorred");





// MnTK and MxTK are the lower and higher of Tenkan and Kijun on each bar. DALDARA 23 uses them as
// the edges of its middle zone.
FormulaData MnTK = MIN(Tenkan, Kijun);

MnTK.Name = "MnTK";





FormulaData MxTK = MAX(Tenkan, Kijun);

MxTK.Name = "MxTK";





// BLTK and BRTK are complementary flags; equality counts as BLTK, since one test uses >= and the
// other uses a strict <.
FormulaData BLTK = (Tenkan >= Kijun);

BLTK.Name = "BLTK";





FormulaData BRTK = (Tenkan < Kijun);

BRTK.Name = "BRTK";





// Cloud



FormulaData SMA1 = CLOSE;

// SMA1 to SMA5 are the five inputs to the ranking below: close, Tenkan, Kijun, Senkou A and Senkou
// B, in that order.
SMA1.Name = "SMA1";

FormulaData SMA2 = Tenkan.Clone();

SMA2.Name = "SMA2";

FormulaData SMA3 = Kijun.Clone();

SMA3.Name = "SMA3";

FormulaData SMA4 = Senkou_A.Clone();

SMA4.Name = "SMA4";

FormulaData SMA5 = Senkou_B.Clone();

SMA5.Name = "SMA5";





// Each Con term and P10 require one strict descending order of all five inputs and yield its fixed
// score, else 0. Any tie between two inputs fails every test. Close 110 over Tenkan 108 over Kijun
// 105 over Senkou A 103 over Senkou B 100 matches only this order, so P10 is 10.
FormulaData P10 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), 10, 0);

P10.Name = "P10";



// Each score level is the sum of its conditions. Distinct strict orders cannot hold together on a
// bar whose five inputs differ, so a bar normally matches at most one order in the group.
FormulaData Con9A = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), 9, 0);

Con9A.Name = "Con9A";

FormulaData Con9B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), 9, 0);

Con9B.Name = "Con9B";

FormulaData Con9C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), 9, 0);

Con9C.Name = "Con9C";

FormulaData Con9D = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5), 9, 0);

Con9D.Name = "Con9D";

// P9 is 9 when one of its four orders holds and 0 otherwise; the later P and M sums work the same
// way for their own levels.
FormulaData P9 = Con9A + Con9B + Con9C + Con9D;

P9.Name = "P9";



FormulaData Con8A = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), 8, 0);

Con8A.Name = "Con8A";

FormulaData Con8B = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), 8, 0);

Con8B.Name = "Con8B";

FormulaData Con8C = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5), 8, 0);

Con8C.Name = "Con8C";

FormulaData P8 = Con8A + Con8B + Con8C;

P8.Name = "P8";



FormulaData Con7A = IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), 7, 0);

Con7A.Name = "Con7A";

FormulaData Con7B = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), 7, 0);

Con7B.Name = "Con7B";

FormulaData Con7C = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), 7, 0);

Con7C.Name = "Con7C";

FormulaData Con7D = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), 7, 0);

Con7D.Name = "Con7D";

FormulaData Con7E = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), 7, 0);

Con7E.Name = "Con7E";

FormulaData Con7F = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), 7, 0);

Con7F.Name = "Con7F";

FormulaData P7 = Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;

P7.Name = "P7";



FormulaData Con6A = IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), 6, 0);

Con6A.Name = "Con6A";

FormulaData Con6B = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), 6, 0);

Con6B.Name = "Con6B";

FormulaData Con6C = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), 6, 0);

Con6C.Name = "Con6C";

FormulaData Con6D = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), 6, 0);

Con6D.Name = "Con6D";

FormulaData Con6E = IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), 6, 0);

Con6E.Name = "Con6E";

FormulaData Con6F = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), 6, 0);

Con6F.Name = "Con6F";

FormulaData Con6G = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), 6, 0);

Con6G.Name = "Con6G";

FormulaData P6 = Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;

P6.Name = "P6";



FormulaData Con5A = IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), 5, 0);

Con5A.Name = "Con5A";

FormulaData Con5B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), 5, 0);

Con5B.Name = "Con5B";

FormulaData Con5C = IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), 5, 0);

Con5C.Name = "Con5C";

FormulaData Con5D = IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), 5, 0);

Con5D.Name = "Con5D";

FormulaData Con5E = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), 5, 0);

Con5E.Name = "Con5E";

FormulaData Con5F = IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), 5, 0);

Con5F.Name = "Con5F";

FormulaData P5 = Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;

P5.Name = "P5";



FormulaData Con4A = IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 4, 0);

Con4A.Name = "Con4A";

FormulaData Con4B = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), 4, 0);

Con4B.Name = "Con4B";

FormulaData Con4C = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), 4, 0);

Con4C.Name = "Con4C";

FormulaData Con4D = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), 4, 0);

Con4D.Name = "Con4D";

FormulaData P4 = Con4A + Con4B + Con4C + Con4D;

P4.Name = "P4";



FormulaData Con3A = IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 3, 0);

Con3A.Name = "Con3A";

FormulaData Con3B = IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), 3, 0);

Con3B.Name = "Con3B";

FormulaData Con3C = IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 3, 0);

Con3C.Name = "Con3C";

FormulaData Con3D = IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), 3, 0);

Con3D.Name = "Con3D";

FormulaData Con3E = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), 3, 0);

Con3E.Name = "Con3E";

FormulaData Con3F = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2), 3, 0);

Con3F.Name = "Con3F";

FormulaData Con3G = IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), 3, 0);

Con3G.Name = "Con3G";

FormulaData Con3H = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), 3, 0);

Con3H.Name = "Con3H";

FormulaData Con3I = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), 3, 0);

Con3I.Name = "Con3I";

FormulaData Con3J = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), 3, 0);

Con3J.Name = "Con3J";

FormulaData P3 = Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;

P3.Name = "P3";



FormulaData Con2A = IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 2, 0);

Con2A.Name = "Con2A";

FormulaData Con2B = IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), 2, 0);

Con2B.Name = "Con2B";

FormulaData Con2C = IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), 2, 0);

Con2C.Name = "Con2C";

FormulaData Con2D = IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), 2, 0);

Con2D.Name = "Con2D";

FormulaData Con2E = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), 2, 0);

Con2E.Name = "Con2E";

FormulaData Con2F = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), 2, 0);

Con2F.Name = "Con2F";

FormulaData P2 = Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;

P2.Name = "P2";



FormulaData Con1A = IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), 1, 0);

Con1A.Name = "Con1A";

FormulaData Con1B = IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 1, 0);

Con1B.Name = "Con1B";

FormulaData Con1C = IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 1, 0);

Con1C.Name = "Con1C";

FormulaData Con1D = IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), 1, 0);

Con1D.Name = "Con1D";

FormulaData Con1E = IF((SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 1, 0);

Con1E.Name = "Con1E";

FormulaData Con1F = IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), 1, 0);

Con1F.Name = "Con1F";

FormulaData Con1G = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5), 1, 0);

Con1G.Name = "Con1G";

FormulaData Con1H = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), 1, 0);

Con1H.Name = "Con1H";

FormulaData Con1I = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), 1, 0);

Con1I.Name = "Con1I";

FormulaData Con1J = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), 1, 0);

Con1J.Name = "Con1J";

FormulaData P1 = Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;

P1.Name = "P1";





// The negative levels mirror the positive ones in scoring. For example, M10 below is the exact
// reverse of the P10 order and scores -10.
FormulaData ConM1A = IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), -1, 0);

ConM1A.Name = "ConM1A";

FormulaData ConM1B = IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), -1, 0);

ConM1B.Name = "ConM1B";

FormulaData ConM1C = IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), -1, 0);

ConM1C.Name = "ConM1C";

FormulaData ConM1D = IF((SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), -1, 0);

ConM1D.Name = "ConM1D";

FormulaData ConM1E = IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), -1, 0);

ConM1E.Name = "ConM1E";

FormulaData ConM1F = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1), -1, 0);

ConM1F.Name = "ConM1F";

FormulaData ConM1G = IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), -1, 0);

ConM1G.Name = "ConM1G";

FormulaData ConM1H = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), -1, 0);

ConM1H.Name = "ConM1H";

FormulaData ConM1I = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), -1, 0);

ConM1I.Name = "ConM1I";

FormulaData ConM1J = IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), -1, 0);

ConM1J.Name = "ConM1J";

FormulaData M1 = ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;

M1.Name = "M1";





FormulaData ConM2A = IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), -2, 0);

ConM2A.Name = "ConM2A";

FormulaData ConM2B = IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), -2, 0);

ConM2B.Name = "ConM2B";

FormulaData ConM2C = IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), -2, 0);

ConM2C.Name = "ConM2C";

FormulaData ConM2D = IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), -2, 0);

ConM2D.Name = "ConM2D";

FormulaData ConM2E = IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), -2, 0);

ConM2E.Name = "ConM2E";

FormulaData ConM2F = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), -2, 0);

ConM2F.Name = "ConM2F";

FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;

M2.Name = "M2";





FormulaData ConM3A = IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), -3, 0);

ConM3A.Name = "ConM3A";

FormulaData ConM3B = IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), -3, 0);

ConM3B.Name = "ConM3B";

FormulaData ConM3C = IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), -3, 0);

ConM3C.Name = "ConM3C";

FormulaData ConM3D = IF((SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -3, 0);

ConM3D.Name = "ConM3D";

FormulaData ConM3E = IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), -3, 0);

ConM3E.Name = "ConM3E";

FormulaData ConM3F = IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), -3, 0);

ConM3F.Name = "ConM3F";

FormulaData ConM3G = IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), -3, 0);

ConM3G.Name = "ConM3G";

FormulaData ConM3H = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), -3, 0);

ConM3H.Name = "ConM3H";

FormulaData ConM3I = IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), -3, 0);

ConM3I.Name = "ConM3I";

FormulaData ConM3J = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), -3, 0);

ConM3J.Name = "ConM3J";

FormulaData M3 = ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;

M3.Name = "M3";





FormulaData ConM4A = IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), -4, 0);

ConM4A.Name = "ConM4A";

FormulaData ConM4B = IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), -4, 0);

ConM4B.Name = "ConM4B";

FormulaData ConM4C = IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -4, 0);

ConM4C.Name = "ConM4C";

FormulaData ConM4D = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), -4, 0);

ConM4D.Name = "ConM4D";

FormulaData M4 = ConM4A + ConM4B + ConM4C + ConM4D;

M4.Name = "M4";





FormulaData ConM5A = IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), -5, 0);

ConM5A.Name = "ConM5A";

FormulaData ConM5B = IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -5, 0);

ConM5B.Name = "ConM5B";

FormulaData ConM5C = IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), -5, 0);

ConM5C.Name = "ConM5C";

FormulaData ConM5D = IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), -5, 0);

ConM5D.Name = "ConM5D";

FormulaData ConM5E = IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -5, 0);

ConM5E.Name = "ConM5E";

FormulaData ConM5F = IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), -5, 0);

ConM5F.Name = "ConM5F";

FormulaData M5 = ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;

M5.Name = "M5";





FormulaData ConM6A = IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -6, 0);

ConM6A.Name = "ConM6A";

FormulaData ConM6B = IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -6, 0);

ConM6B.Name = "ConM6B";

FormulaData ConM6C = IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), -6, 0);

ConM6C.Name = "ConM6C";

FormulaData ConM6D = IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -6, 0);

ConM6D.Name = "ConM6D";

FormulaData ConM6E = IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -6, 0);

ConM6E.Name = "ConM6E";

FormulaData ConM6F = IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), -6, 0);

ConM6F.Name = "ConM6F";

FormulaData ConM6G = IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -6, 0);

ConM6G.Name = "ConM6G";

FormulaData M6 = ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;

M6.Name = "M6";





FormulaData ConM7A = IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -7, 0);

ConM7A.Name = "ConM7A";

FormulaData ConM7B = IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -7, 0);

ConM7B.Name = "ConM7B";

FormulaData ConM7C = IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -7, 0);

ConM7C.Name = "ConM7C";

FormulaData ConM7D = IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -7, 0);

ConM7D.Name = "ConM7D";

FormulaData ConM7E = IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -7, 0);

ConM7E.Name = "ConM7E";

FormulaData ConM7F = IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), -7, 0);

ConM7F.Name = "ConM7F";

FormulaData M7 = ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;

M7.Name = "M7";





FormulaData ConM8A = IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -8, 0);

ConM8A.Name = "ConM8A";

FormulaData ConM8B = IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -8, 0);

ConM8B.Name = "ConM8B";

FormulaData ConM8C = IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -8, 0);

ConM8C.Name = "ConM8C";

FormulaData M8 = ConM8A + ConM8B + ConM8C;

M8.Name = "M8";





FormulaData ConM9A = IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -9, 0);

ConM9A.Name = "ConM9A";

FormulaData ConM9B = IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -9, 0);

ConM9B.Name = "ConM9B";

FormulaData ConM9C = IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -9, 0);

ConM9C.Name = "ConM9C";

FormulaData ConM9D = IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -9, 0);

ConM9D.Name = "ConM9D";

FormulaData M9 = ConM9A + ConM9B + ConM9C + ConM9D;

M9.Name = "M9";



// M10 fires only when Senkou B is above Senkou A, above Kijun, above Tenkan, above the close, the
// reverse of P10.
FormulaData M10 = IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -10, 0);

M10.Name = "M10";





// Cloud score for the bar, from -10 to 10. A bar whose order matches no listed condition, or has a
// tie, scores 0 and is then treated as bullish by the Val selection below.
FormulaData Total = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;

Total.Name = "Total";

Total.SetAttrs("Width2,ColorBlack");



// RT is the cloud score from the previous bar, kept under its own name and style.
FormulaData RT = REF(Total,1);

RT.Name = "RT";

RT.SetAttrs("width2,ColorBlue");



// AVTR is the 20-bar mean of the two-bar range, the highest high of the last two bars minus their
// lowest low; SD is the sample-style standard deviation of that same range over 20 bars.
FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);

AVTR.Name = "AVTR";



FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);

SD.Name = "SD";





// The bullish levels take the 20-bar highest of the high minus AVTR, shifted by whole SD steps.
// With AVTR 2 and SD 0.5 held constant and a top high of 50, BLV7 is 46.5, BLV4 is 48 and BLV1 is
// 49.5.
FormulaData BLV7 = HHV(H - AVTR - 3 * SD, 20);

BLV7.Name = "BLV7";



// The bearish levels take the 20-bar lowest of the low plus AVTR. BrV7 adds 3 SD and so sits
// highest, while BrV1 subtracts 3 SD and sits lowest, the mirror of the BLV stack.
FormulaData BrV7 = LLV(L + AVTR + 3 * SD, 20);

BrV7.Name = "BrV7";





FormulaData BLV6 = HHV(H - AVTR - 2 * SD, 20);

BLV6.Name = "BLV6";



FormulaData BrV6 = LLV(L + AVTR + 2 * SD, 20);

BrV6.Name = "BrV6";





FormulaData BLV5 = HHV(H - AVTR - SD, 20);

BLV5.Name = "BLV5";



FormulaData BrV5 = LLV(L + AVTR + SD, 20);

BrV5.Name = "BrV5";





// Level 4 has no SD term. Levels 5 to 7 move away from the price by one to three SD on the
// protective side, and levels 1 to 3 move toward it.
FormulaData BLV4 = HHV(H - AVTR, 20);

BLV4.Name = "BLV4";



FormulaData BrV4 = LLV(L + AVTR, 20);

BrV4.Name = "BrV4";





FormulaData BLV3 = HHV(H - AVTR + SD, 20);

BLV3.Name = "BLV3";



FormulaData BrV3 = LLV(L + AVTR - SD, 20);

BrV3.Name = "BrV3";





FormulaData BLV2 = HHV(H - AVTR + 2 * SD, 20);

BLV2.Name = "BLV2";



FormulaData BrV2 = LLV(L + AVTR - 2 * SD, 20);

BrV2.Name = "BrV2";





FormulaData BLV1 = HHV(H - AVTR + 3 * SD, 20);

BLV1.Name = "BLV1";



FormulaData BrV1 = LLV(L + AVTR - 3 * SD, 20);

BrV1.Name = "BrV1";





// Val1 to Val7 switch between the bullish and bearish stacks per bar by the cloud score held in
// Total at this point; a score of 0 chooses the bullish stack.
FormulaData Val7 = IF(Total >= 0, BLV7, BrV7);

Val7.Name = "Val7";

Val7.SetAttrs("ColorBlack");

FormulaData Val6 = IF(Total >= 0, BLV6, BrV6);

Val6.Name = "Val6";

Val6.SetAttrs("ColorBlue");

FormulaData Val5 = IF(Total >= 0, BLV5, BrV5);

Val5.Name = "Val5";

Val5.SetAttrs("ColorCyan");

FormulaData Val4 = IF(Total >= 0, BLV4, BrV4);

Val4.Name = "Val4";

Val4.SetAttrs("ColorRed");

FormulaData Val3 = IF(Total >= 0, BLV3, BrV3);

Val3.Name = "Val3";

Val3.SetAttrs("ColorGreen");

FormulaData Val2 = IF(Total >= 0, BLV2, BrV2);

Val2.Name = "Val2";

Val2.SetAttrs("ColorLime");

FormulaData Val1 = IF(Total >= 0, BLV1, BrV1);

Val1.Name = "Val1";

Val1.SetAttrs("ColorGold");



// Each region fills between two neighbouring Val levels on every bar, since the condition is the
// constant 1. The brush strings carry a leading alpha byte before the colour.
FormulaData RGN11 = FILLRGN(1, Val1, Val2);

RGN11.SetAttrs("Brush#45FFD700");

FormulaData RGN12 = FILLRGN(1, Val2, Val3);

RGN12.SetAttrs("Brush#55ADFF2F");

FormulaData RGN13 = FILLRGN(1, Val3, Val4);

RGN13.SetAttrs("Brush#35008000");

FormulaData RGN14 = FILLRGN(1, Val4, Val5);

RGN14.SetAttrs("Brush#30FF0000");

FormulaData RGN15 = FILLRGN(1, Val5, Val6);

RGN15.SetAttrs("Brush#2000FFFF");

FormulaData RGN16 = FILLRGN(1, Val6, Val7);

RGN16.SetAttrs("Brush#30D3D3D3");



// Hides the value text of all seven levels, as was done for the bands.
SETTEXTVISIBLE(Val7, false);

SETTEXTVISIBLE(Val6, false);

SETTEXTVISIBLE(Val5, false);

SETTEXTVISIBLE(Val4, false);

SETTEXTVISIBLE(Val3, false);

SETTEXTVISIBLE(Val2, false);

SETTEXTVISIBLE(Val1, false);





// DD is a 3-bar mean of the typical price taken from the previous bar, and DD1 is DD one bar
// further back, two bars before the current one.
FormulaData DD = REF(MA((H + L + C) / 3.0, 3),1);

DD.Name = "DD";

DD.SetAttrs("Width2,ColorDarkGreen");



FormulaData DD1 = REF(DD,1);

DD1.Name = "DD1";

DD1.SetAttrs("Width2,ColorDarkGreen");



// WD is the same lagged typical-price mean over 15 bars.
FormulaData WD = REF(MA((H + L + C) / 3.0, 15),1);

WD.Name = "WD";

WD.SetAttrs("Width3,ColorRed");



// PLmx and PLmn bound the two-bar envelope of DD and DD1 that DALDARA 22 compares the close
// against.
FormulaData PLmx = MAX(DD, DD1);

PLmx.Name = "PLmx";

FormulaData PLmn = MIN(DD, DD1);

PLmn.Name = "PLmn";

SETTEXTVISIBLE(DD, false);

SETTEXTVISIBLE(DD1, false);

SETTEXTVISIBLE(WD, false);



// RGN1 fills between DD and DD1 when DD has risen and RGN2 when it has fallen; on a bar where they
// are equal, neither region fills.
FormulaData RGN1 = FILLRGN((DD > DD1), DD, DD1);

RGN1.SetAttrs("Brush#5000FF00");

FormulaData RGN2 = FILLRGN((DD < DD1), DD, DD1);

RGN2.SetAttrs("Brush#80008000");



// D is the mean high over the window, E the mean low and F their midpoint. Windows grow in steps
// of 3, from D1 over 3 bars to D20 over 60 bars.
FormulaData D1 = SUM(HIGH, 3) / 3;

D1.Name = "D1";

FormulaData E1 = SUM(LOW, 3) / 3;

E1.Name = "E1";

FormulaData F1 = (D1 + E1) / 2;

F1.Name = "F1";



FormulaData D2 = SUM(HIGH, 6) / 6;

D2.Name = "D2";

FormulaData E2 = SUM(LOW, 6) / 6;

E2.Name = "E2";

FormulaData F2 = (D2 + E2) / 2;

F2.Name = "F2";



FormulaData D3 = SUM(HIGH, 9) / 9;

D3.Name = "D3";

FormulaData E3 = SUM(LOW, 9) / 9;

E3.Name = "E3";

FormulaData F3 = (D3 + E3) / 2;

F3.Name = "F3";



FormulaData D4 = SUM(HIGH, 12) / 12;

D4.Name = "D4";

FormulaData E4 = SUM(LOW, 12) / 12;

E4.Name = "E4";

FormulaData F4 = (D4 + E4) / 2;

F4.Name = "F4";



FormulaData D5 = SUM(HIGH, 15) / 15;

D5.Name = "D5";

FormulaData E5 = SUM(LOW, 15) / 15;

E5.Name = "E5";

FormulaData F5 = (D5 + E5) / 2;

F5.Name = "F5";



FormulaData D6 = SUM(HIGH, 18) / 18;

D6.Name = "D6";

FormulaData E6 = SUM(LOW, 18) / 18;

E6.Name = "E6";

FormulaData F6 = (D6 + E6) / 2;

F6.Name = "F6";



FormulaData D7 = SUM(HIGH, 21) / 21;

D7.Name = "D7";

FormulaData E7 = SUM(LOW, 21) / 21;

E7.Name = "E7";

FormulaData F7 = (D7 + E7) / 2;

F7.Name = "F7";



FormulaData D8 = SUM(HIGH, 24) / 24;

D8.Name = "D8";

FormulaData E8 = SUM(LOW, 24) / 24;

E8.Name = "E8";

FormulaData F8 = (D8 + E8) / 2;

F8.Name = "F8";



FormulaData D9 = SUM(HIGH, 27) / 27;

D9.Name = "D9";

FormulaData E9 = SUM(LOW, 27) / 27;

E9.Name = "E9";

FormulaData F9 = (D9 + E9) / 2;

F9.Name = "F9";



FormulaData D10 = SUM(HIGH, 30) / 30;

D10.Name = "D10";

FormulaData E10 = SUM(LOW, 30) / 30;

E10.Name = "E10";

FormulaData F10 = (D10 + E10) / 2;

F10.Name = "F10";



FormulaData D11 = SUM(HIGH, 33) / 33;

D11.Name = "D11";

FormulaData E11 = SUM(LOW, 33) / 33;

E11.Name = "E11";

FormulaData F11 = (D11 + E11) / 2;

F11.Name = "F11";



FormulaData D12 = SUM(HIGH, 36) / 36;

D12.Name = "D12";

FormulaData E12 = SUM(LOW, 36) / 36;

E12.Name = "E12";

FormulaData F12 = (D12 + E12) / 2;

F12.Name = "F12";



FormulaData D13 = SUM(HIGH, 39) / 39;

D13.Name = "D13";

FormulaData E13 = SUM(LOW, 39) / 39;

E13.Name = "E13";

FormulaData F13 = (D13 + E13) / 2;

F13.Name = "F13";



FormulaData D14 = SUM(HIGH, 42) / 42;

D14.Name = "D14";

FormulaData E14 = SUM(LOW, 42) / 42;

E14.Name = "E14";

FormulaData F14 = (D14 + E14) / 2;

F14.Name = "F14";



FormulaData D15 = SUM(HIGH, 45) / 45;

D15.Name = "D15";

FormulaData E15 = SUM(LOW, 45) / 45;

E15.Name = "E15";

FormulaData F15 = (D15 + E15) / 2;

F15.Name = "F15";



FormulaData D16 = SUM(HIGH, 48) / 48;

D16.Name = "D16";

FormulaData E16 = SUM(LOW, 48) / 48;

E16.Name = "E16";

FormulaData F16 = (D16 + E16) / 2;

F16.Name = "F16";



FormulaData D17 = SUM(HIGH, 51) / 51;

D17.Name = "D17";

FormulaData E17 = SUM(LOW, 51) / 51;

E17.Name = "E17";

FormulaData F17 = (D17 + E17) / 2;

F17.Name = "F17";



FormulaData D18 = SUM(HIGH, 54) / 54;

D18.Name = "D18";

FormulaData E18 = SUM(LOW, 54) / 54;

E18.Name = "E18";

FormulaData F18 = (D18 + E18) / 2;

F18.Name = "F18";



FormulaData D19 = SUM(HIGH, 57) / 57;

D19.Name = "D19";

FormulaData E19 = SUM(LOW, 57) / 57;

E19.Name = "E19";

FormulaData F19 = (D19 + E19) / 2;

F19.Name = "F19";



FormulaData D20 = SUM(HIGH, 60) / 60;

D20.Name = "D20";

FormulaData E20 = SUM(LOW, 60) / 60;

E20.Name = "E20";

FormulaData F20 = (D20 + E20) / 2;

F20.Name = "F20";





// Each A flag is 1 when the close is strictly above that window's average high. A close of 101
// against a 12-bar average high D4 of 100.5 gives A4 = 1, while a close equal to D4 gives 0.
FormulaData A1 = IF(D1 < CLOSE, 1, 0);

A1.Name = "A1";



FormulaData A2 = IF(D2 < CLOSE, 1, 0);

A2.Name = "A2";



FormulaData A3 = IF(D3 < CLOSE, 1, 0);

A3.Name = "A3";



FormulaData A4 = IF(D4 < CLOSE, 1, 0);

A4.Name = "A4";



FormulaData A5 = IF(D5 < CLOSE, 1, 0);

A5.Name = "A5";



FormulaData A6 = IF(D6 < CLOSE, 1, 0);

A6.Name = "A6";



FormulaData A7 = IF(D7 < CLOSE, 1, 0);

A7.Name = "A7";



FormulaData A8 = IF(D8 < CLOSE, 1, 0);

A8.Name = "A8";



FormulaData A9 = IF(D9 < CLOSE, 1, 0);

A9.Name = "A9";



FormulaData A10 = IF(D10 < CLOSE, 1, 0);

A10.Name = "A10";



FormulaData A11 = IF(D11 < CLOSE, 1, 0);

A11.Name = "A11";



FormulaData A12 = IF(D12 < CLOSE, 1, 0);

A12.Name = "A12";



FormulaData A13 = IF(D13 < CLOSE, 1, 0);

A13.Name = "A13";



FormulaData A14 = IF(D14 < CLOSE, 1, 0);

A14.Name = "A14";



FormulaData A15 = IF(D15 < CLOSE, 1, 0);

A15.Name = "A15";



FormulaData A16 = IF(D16 < CLOSE, 1, 0);

A16.Name = "A16";



FormulaData A17 = IF(D17 < CLOSE, 1, 0);

A17.Name = "A17";



FormulaData A18 = IF(D18 < CLOSE, 1, 0);

A18.Name = "A18";



FormulaData A19 = IF(D19 < CLOSE, 1, 0);

A19.Name = "A19";



FormulaData A20 = IF(D20 < CLOSE, 1, 0);

A20.Name = "A20";



// Total is reassigned here to the count of A flags, 0 to 20. Val1 to Val7 were already built from
// the cloud score, but the DALDARA 1 branches below read this count, so moving this line would
// change which score each of them uses.
Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;

Total.Name = "Total";

Total.SetAttrs("Width3,ColorBlack");

// TotalA smooths the A-flag count with a 5-bar moving average.
FormulaData TotalA = MA(Total,5);

TotalA.Name = "TotalA";

TotalA.SetAttrs("Width3,ColorRed");



// Closeup includes an unchanged close, while CloseDn is strictly lower. A bar therefore falls on
// one side, which lets each AA pair below split painted bars by close direction.
FormulaData Closeup = CLOSE >= REF(CLOSE, 1);

Closeup.Name = "Closeup";



FormulaData CloseDn = CLOSE < REF(CLOSE, 1);

CloseDn.Name = "CloseDn";





// DALDARA selects the colouring mode. With DALDARA 1, a bar is coloured when the count falls below the
// previous bar's count. DALDARA values 2 through 21 test A(DALDARA-1): for example, DALDARA 2 uses the 3-bar
// average high and DALDARA 21 uses the 60-bar one. AA1 paints bars that failed the test and closed up;
// AA2 below paints failed bars that closed down. DALDARA 0, or any value matching no branch, yields
// NaN, so no bar is painted.
FormulaData AA1 = IF((DALDARA == 1) & Total < REF(Total,1) & Closeup
      , STOCK, IF((DALDARA == 2) & A1 == 0 & Closeup
      , STOCK, IF((DALDARA == 3) & A2 == 0 & Closeup
      , STOCK, IF((DALDARA == 4) & A3 == 0 & Closeup
      , STOCK, IF((DALDARA == 5) & A4 == 0 & Closeup
      , STOCK, IF((DALDARA == 6) & A5 == 0 & Closeup
      , STOCK, IF((DALDARA == 7) & A6 == 0 & Closeup
      , STOCK, IF((DALDARA == 8) & A7 == 0 & Closeup
      , STOCK, IF((DALDARA == 9) & A8 == 0 & Closeup
      , STOCK, IF((DALDARA == 10) & A9 == 0 & Closeup
      , STOCK, IF((DALDARA == 11) & A10 == 0 & Closeup
      , STOCK, IF((DALDARA == 12) & A11 == 0 & Closeup
      , STOCK, IF((DALDARA == 13) & A12 == 0 & Closeup
      , STOCK, IF((DALDARA == 14) & A13 == 0 & Closeup
      , STOCK, IF((DALDARA == 15) & A14 == 0 & Closeup
      , STOCK, IF((DALDARA == 16) & A15 == 0 & Closeup
      , STOCK, IF((DALDARA == 17) & A16 == 0 & Closeup
      , STOCK, IF((DALDARA == 18) & A17 == 0 & Closeup
      , STOCK, IF((DALDARA == 19) & A18 == 0 & Closeup
      , STOCK, IF((DALDARA == 20) & A19 == 0 & Closeup
      , STOCK, IF((DALDARA == 21) & A20 == 0 & Closeup
       , STOCK, Double.NaN)
      ))))))))))))))))))));

// With DALDARA 5 and A4 = 0 on a bar that closed up, only AA1 paints it; if A4 were 1, AA3 would
// paint it instead.
AA1.Name = "AA1";

// AA1 draws the bar as a mono stock bar with a white brush and dark red colour; AA2 uses the same
// colour with a dark red brush, so down bars appear filled.
AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");





FormulaData AA2 = IF((DALDARA == 1) & Total < REF(Total,1) & CloseDn
      , STOCK, IF((DALDARA == 2) & A1 == 0 & CloseDn
      , STOCK, IF((DALDARA == 3) & A2 == 0 & CloseDn
      , STOCK, IF((DALDARA == 4) & A3 == 0 & CloseDn
      , STOCK, IF((DALDARA == 5) & A4 == 0 & CloseDn
      , STOCK, IF((DALDARA == 6) & A5 == 0 & CloseDn
      , STOCK, IF((DALDARA == 7) & A6 == 0 & CloseDn
      , STOCK, IF((DALDARA == 8) & A7 == 0 & CloseDn
      , STOCK, IF((DALDARA == 9) & A8 == 0 & CloseDn
      , STOCK, IF((DALDARA == 10) & A9 == 0 & CloseDn
      , STOCK, IF((DALDARA == 11) & A10 == 0 & CloseDn
      , STOCK, IF((DALDARA == 12) & A11 == 0 & CloseDn
      , STOCK, IF((DALDARA == 13) & A12 == 0 & CloseDn
      , STOCK, IF((DALDARA == 14) & A13 == 0 & CloseDn
      , STOCK, IF((DALDARA == 15) & A14 == 0 & CloseDn
      , STOCK, IF((DALDARA == 16) & A15 == 0 & CloseDn
      , STOCK, IF((DALDARA == 17) & A16 == 0 & CloseDn
      , STOCK, IF((DALDARA == 18) & A17 == 0 & CloseDn
      , STOCK, IF((DALDARA == 19) & A18 == 0 & CloseDn
      , STOCK, IF((DALDARA == 20) & A19 == 0 & CloseDn
      , STOCK, IF((DALDARA == 21) & A20 == 0 & CloseDn
       , STOCK, Double.NaN)
      ))))))))))))))))))));

AA2.Name = "AA2";

AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");





// AA3 and AA4 are the passing counterparts of AA1 and AA2. Here, with DALDARA 1, an unchanged count
// counts as passing because of the ">=".
FormulaData AA3 = IF((DALDARA == 1) & Total >= REF(Total,1) & Closeup
      , STOCK, IF((DALDARA == 2) & A1 == 1 & Closeup
      , STOCK, IF((DALDARA == 3) & A2 == 1 & Closeup
      , STOCK, IF((DALDARA == 4) & A3 == 1 & Closeup
      , STOCK, IF((DALDARA == 5) & A4 == 1 & Closeup
      , STOCK, IF((DALDARA == 6) & A5 == 1 & Closeup
      , STOCK, IF((DALDARA == 7) & A6 == 1 & Closeup
      , STOCK, IF((DALDARA == 8) & A7 == 1 & Closeup
      , STOCK, IF((DALDARA == 9) & A8 == 1 & Closeup
      , STOCK, IF((DALDARA == 10) & A9 == 1 & Closeup
      , STOCK, IF((DALDARA == 11) & A10 == 1 & Closeup
      , STOCK, IF((DALDARA == 12) & A11 == 1 & Closeup
      , STOCK, IF((DALDARA == 13) & A12 == 1 & Closeup
      , STOCK, IF((DALDARA == 14) & A13 == 1 & Closeup
      , STOCK, IF((DALDARA == 15) & A14 == 1 & Closeup
      , STOCK, IF((DALDARA == 16) & A15 == 1 & Closeup
      , STOCK, IF((DALDARA == 17) & A16 == 1 & Closeup
      , STOCK, IF((DALDARA == 18) & A17 == 1 & Closeup
      , STOCK, IF((DALDARA == 19) & A18 == 1 & Closeup
      , STOCK, IF((DALDARA == 20) & A19 == 1 & Closeup
      , STOCK, IF((DALDARA == 21) & A20 == 1 & Closeup
       , STOCK, Double.NaN)
      ))))))))))))))))))));

// With DALDARA 1, a count that rises from 7 to 9 on a bar that closes up paints through AA3. A
// count of 9 that stays at 9 is painted here too.
AA3.Name = "AA3";

// Passing bars are blue, with a white brush on up bars (AA3) and a blue brush on down bars (AA4).
AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");





FormulaData AA4 = IF((DALDARA == 1) & Total >= REF(Total,1) & CloseDn
      , STOCK, IF((DALDARA == 2) & A1 == 1 & CloseDn
      , STOCK, IF((DALDARA == 3) & A2 == 1 & CloseDn
      , STOCK, IF((DALDARA == 4) & A3 == 1 & CloseDn
      , STOCK, IF((DALDARA == 5) & A4 == 1 & CloseDn
      , STOCK, IF((DALDARA == 6) & A5 == 1 & CloseDn
      , STOCK, IF((DALDARA == 7) & A6 == 1 & CloseDn
      , STOCK, IF((DALDARA == 8) & A7 == 1 & CloseDn
      , STOCK, IF((DALDARA == 9) & A8 == 1 & CloseDn
      , STOCK, IF((DALDARA == 10) & A9 == 1 & CloseDn
      , STOCK, IF((DALDARA == 11) & A10 == 1 & CloseDn
      , STOCK, IF((DALDARA == 12) & A11 == 1 & CloseDn
      , STOCK, IF((DALDARA == 13) & A12 == 1 & CloseDn
      , STOCK, IF((DALDARA == 14) & A13 == 1 & CloseDn
      , STOCK, IF((DALDARA == 15) & A14 == 1 & CloseDn
      , STOCK, IF((DALDARA == 16) & A15 == 1 & CloseDn
      , STOCK, IF((DALDARA == 17) & A16 == 1 & CloseDn
      , STOCK, IF((DALDARA == 18) & A17 == 1 & CloseDn
      , STOCK, IF((DALDARA == 19) & A18 == 1 & CloseDn
      , STOCK, IF((DALDARA == 20) & A19 == 1 & CloseDn
      , STOCK, IF((DALDARA == 21) & A20 == 1 & CloseDn
       , STOCK, Double.NaN)
      ))))))))))))))))))));

AA4.Name = "AA4";

AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");





// DALDARA 22 compares the close with the two-bar envelope of DD. Below PLmn is red, at or above PLmx
// is blue, and between the two (or on PLmn) is gold. A close exactly on PLmn, below PLmx, is gold.
FormulaData AA5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup
      , STOCK, Double.NaN);

// With PLmn 100 and PLmx 102, a close of 99 is red, 101 is gold and 102 is blue. Each of the three
// zones is split by Closeup and CloseDn into a white or filled version.
AA5.Name = "AA5";

AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");



FormulaData AA6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn
      , STOCK, Double.NaN);

AA6.Name = "AA6";

AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");



FormulaData AA7 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup
      , STOCK, Double.NaN);

AA7.Name = "AA7";

AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");



FormulaData AA8 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn
      , STOCK, Double.NaN);

AA8.Name = "AA8";

AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");



// The middle zone is half-open: it includes PLmn and excludes PLmx. Together with the red and blue
// tests, this places every comparable close in exactly one zone.
FormulaData AA9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup
      , STOCK, Double.NaN);

AA9.Name = "AA9";

AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");



FormulaData AA10 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn
      , STOCK, Double.NaN);

AA10.Name = "AA10";

AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");



// DALDARA 23 applies the same three zones to the lower and higher of Tenkan and Kijun. A close exactly
// on MnTK, below MxTK, is gold.
FormulaData AA11 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup
      , STOCK, Double.NaN);

AA11.Name = "AA11";

AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");



FormulaData AA12 = IF((DALDARA == 23) & CLOSE < MnTK & CloseDn
      , STOCK, Double.NaN);

AA12.Name = "AA12";

AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");



FormulaData AA13 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup
      , STOCK, Double.NaN);

AA13.Name = "AA13";

AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");



FormulaData AA14 = IF((DALDARA == 23) & CLOSE >= MxTK & CloseDn
      , STOCK, Double.NaN);

AA14.Name = "AA14";

AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");



// As with DALDARA 22, the gold zone includes MnTK and excludes MxTK. When Tenkan equals Kijun the
// gold zone is empty, and each close is either red or blue.
FormulaData AA15 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup
      , STOCK, Double.NaN);

AA15.Name = "AA15";

AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");



FormulaData AA16 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn
      , STOCK, Double.NaN);

AA16.Name = "AA16";

AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");





// Hides the value text of all sixteen painting series so that only the recoloured bars show.
SETTEXTVISIBLE(AA1, false);

SETTEXTVISIBLE(AA2, false);

SETTEXTVISIBLE(AA3, false);

SETTEXTVISIBLE(AA4, false);

SETTEXTVISIBLE(AA5, false);

SETTEXTVISIBLE(AA6, false);

SETTEXTVISIBLE(AA7, false);

SETTEXTVISIBLE(AA8, false);

SETTEXTVISIBLE(AA9, false);

SETTEXTVISIBLE(AA10, false);

SETTEXTVISIBLE(AA11, false);

SETTEXTVISIBLE(AA12, false);

SETTEXTVISIBLE(AA13, false);

SETTEXTVISIBLE(AA14, false);

SETTEXTVISIBLE(AA15, false);

SETTEXTVISIBLE(AA16, false);





// The package order is bands, volatility levels, their fill regions, the DD and WD lines with
// their fills, then AA1 to AA16. The ranking, Ichimoku and average-high series stay inside Run.
return new FormulaPackage(

new FormulaData[] { Mid,Up, Down,Up_2, Down_2,Val7, Val6, Val5, Val4, Val3, Val2,Val1, RGN11, RGN12, RGN13, RGN14, RGN15, RGN16, DD, DD1, WD, RGN1, RGN2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");



}
        /// <summary>
        /// Display name reported for the formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Clouds";
            }
        }
        /// <summary>
        /// Description text reported for the formula.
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
