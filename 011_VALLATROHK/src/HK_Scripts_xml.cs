/*
 * Defines chart formulas in the HK category, each built from bar price series and returned as a
 * FormulaPackage. Five classes share one pipeline: triple EMAs of the open/close midpoint at
 * lengths N1 and N2, their difference Dif, an SN-bar average SL of Dif, and Hist as Dif minus SL.
 * The first of these returns the lines and shaded regions, and the other four return only a
 * crossing event. Three classes classify each bar against the midpoint of the 50-bar high/low
 * range, and two of them emit crossing events from that. HK_Tilson_2_MA weights four of six
 * chained EMAs at two lengths and shades between the two results; every Run stores the data
 * provider before reading any price series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;
namespace VALLATRO.HK
{
/// <summary>
/// Plots Dif, SL and Hist together with fill regions around the Dif/SL pair and around the zero
/// line.
/// </summary>
[UserCategory("HK")]
public class HK_TEMA_X2_Osc_w_Hist : FormulaBase
{
public HK_TEMA_X2_Osc_w_Hist()
{
// Run passes the public fields N1, N2 and SN as periods to EMA and MA.
AddParam("N1", "3","0","100","",FormulaParamType.FormulaBase);
AddParam("N2", "9","0","100","",FormulaParamType.FormulaBase);
AddParam("SN", "3","0","100","",FormulaParamType.FormulaBase);
}
public double N1; 
public double N2; 
public double SN; 
public override FormulaPackage Run(IDataProvider DP) 
{ 
DataProvider = DP;
 // The input is the midpoint of open and close, for example open 10 and close 12 give 11. Three
 // EMAs of length N1 applied in sequence give the fast triple-smoothed line MA3.
 FormulaData MA1 = (EMA((((OPEN + CLOSE) / ((FormulaData)2))),N1)); MA1.Name = "MA1";  
  FormulaData MA2 = (EMA((MA1),N1)); MA2.Name = "MA2";  
  FormulaData MA3 = (EMA((MA2),N1)); MA3.Name = "MA3";  
  // Applies the same input and chaining with length N2, so MAB3 is the slow counterpart of MA3.
  FormulaData MAB1 = (EMA((((OPEN + CLOSE) / ((FormulaData)2))),N2)); MAB1.Name = "MAB1";  
  FormulaData MAB2 = (EMA((MAB1),N2)); MAB2.Name = "MAB2";  
  FormulaData MAB3 = (EMA((MAB2),N2)); MAB3.Name = "MAB3";  
  // Multiplying by 100 and then dividing by 100 leaves the value unchanged, so Dif equals MA3
  // minus MAB3. It is positive while the fast line is above the slow one.
  FormulaData Dif = ((((MA3) - (MAB3)) * (((FormulaData)100))) / (((FormulaData)100))); Dif.Name = "Dif"; Dif.SetAttrs("Width2,ColorBlue"); 
  // SL averages Dif over SN bars. Hist is their gap, for example Dif 0.8 and SL 0.5 give Hist 0.3.
  FormulaData SL = (MA((Dif),SN)); SL.Name = "SL"; SL.SetAttrs("Width2,ColorRed"); 
  FormulaData Hist = ((Dif) - (SL)); Hist.Name = "Hist"; Hist.SetAttrs("Width2,ColorBlack"); 
  // On bars where Hist is above zero, shades between Hist and zero. The next line mirrors this
  // below zero with the same grey brush, and bars where Hist is exactly zero get neither.
  FormulaData hist_Pos = ((FILLRGN(((Hist) > (((FormulaData)0))),Hist,((FormulaData)0)))); hist_Pos.SetAttrs("Brush#FF696969"); 
  FormulaData hist_Neg = ((FILLRGN((((FormulaData)0) > (Hist)),((FormulaData)0),Hist))); hist_Neg.SetAttrs("Brush#FF696969"); 
  // Shades between Dif and SL in blue where Dif leads and in red where SL leads. Bars where the
  // two are equal are left unshaded.
  FormulaData mac_fill_blue = ((FILLRGN(((Dif) > (SL)),Dif,SL))); mac_fill_blue.SetAttrs("Brush#900000FF"); 
  FormulaData mac_fill_red = ((FILLRGN(((SL) > (Dif)),SL,Dif))); mac_fill_red.SetAttrs("Brush#90FF0000"); 
  // Shades the gap above the histogram when both lines sit over max(Hist, 0). For example Dif 2,
  // SL 1.5 and Hist 0.5 shade from 1.5 down to 0.5.
  FormulaData hist_neg_top = ((FILLRGN(((MIN((Dif),(SL))) > (MAX((Hist),((FormulaData)0)))),MIN((Dif),(SL)),MAX((Hist),((FormulaData)0))))); hist_neg_top.SetAttrs("Brush#5000FF00"); 
  // Mirror case below the histogram. For example Dif -2, SL -1.5 and Hist -0.5 give min(Hist, 0) =
  // -0.5, which is above max = -1.5, so the band from -0.5 to -1.5 is shaded.
  FormulaData hist_neg_bot = ((FILLRGN(((MIN((Hist),((FormulaData)0))) > (MAX((Dif),(SL)))),MIN((Hist),((FormulaData)0)),MAX((Dif),(SL))))); hist_neg_bot.SetAttrs("Brush#50FF0000"); 
  // Only these nine series are returned, in this order. The MA and MAB chains serve only as
  // intermediates.
  return new FormulaPackage(new FormulaData[] { Dif,SL,Hist,hist_Pos,hist_Neg,mac_fill_blue,mac_fill_red,hist_neg_top,hist_neg_bot }, ""); 
} 
  public override string LongName
{
get
{
    return "MA's";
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
/// <summary>
/// Recomputes the same Dif/SL pipeline and outputs only the bars where Dif crosses above SL.
/// </summary>
[UserCategory("HK")]
public class HK_TEMA_X2_Osc_w_Hist_Long_Entry_Signal : FormulaBase
{
public HK_TEMA_X2_Osc_w_Hist_Long_Entry_Signal()
{
AddParam("N1", "3","0","100","",FormulaParamType.FormulaBase);
AddParam("N2", "9","0","100","",FormulaParamType.FormulaBase);
AddParam("SN", "3","0","100","",FormulaParamType.FormulaBase);
}
public double N1; 
public double N2; 
public double SN; 
public override FormulaPackage Run(IDataProvider DP) 
{ 
DataProvider = DP;
 FormulaData MA1 = (EMA((((OPEN + CLOSE) / ((FormulaData)2))),N1)); MA1.Name = "MA1";  
  FormulaData MA2 = (EMA((MA1),N1)); MA2.Name = "MA2";  
  FormulaData MA3 = (EMA((MA2),N1)); MA3.Name = "MA3";  
  FormulaData MAB1 = (EMA((((OPEN + CLOSE) / ((FormulaData)2))),N2)); MAB1.Name = "MAB1";  
  FormulaData MAB2 = (EMA((MAB1),N2)); MAB2.Name = "MAB2";  
  FormulaData MAB3 = (EMA((MAB2),N2)); MAB3.Name = "MAB3";  
  FormulaData Dif = ((((MA3) - (MAB3)) * (((FormulaData)100))) / (((FormulaData)100))); Dif.Name = "Dif"; Dif.SetAttrs("Width2,ColorBlue"); 
  FormulaData SL = (MA((Dif),SN)); SL.Name = "SL"; SL.SetAttrs("Width2,ColorRed"); 
  FormulaData Hist = ((Dif) - (SL)); Hist.Name = "Hist"; Hist.SetAttrs("Width2,ColorBlack"); 
  // Event is produced by CROSSABOVE of Dif over SL, so it fires on the bar where the fast/slow
  // difference rises past its own average.
  FormulaData Event = (CROSSABOVE((Dif),(SL))); Event.Name = "Event"; Event.SetAttrs("Width2,ColorGreen"); 
  return new FormulaPackage(new FormulaData[] { Event }, ""); 
} 
  public override string LongName
{
get
{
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
/// <summary>
/// Same pipeline as the class above, but the long event is taken against the zero line rather than
/// against SL.
/// </summary>
[UserCategory("HK")]
public class HK_TEMA_X2_Osc_w_Hist_Long_Entry_Zero : FormulaBase
{
public HK_TEMA_X2_Osc_w_Hist_Long_Entry_Zero()
{
AddParam("N1", "3","0","100","",FormulaParamType.FormulaBase);
AddParam("N2", "9","0","100","",FormulaParamType.FormulaBase);
AddParam("SN", "3","0","100","",FormulaParamType.FormulaBase);
}
public double N1; 
public double N2; 
public double SN; 
public override FormulaPackage Run(IDataProvider DP) 
{ 
DataProvider = DP;
 FormulaData MA1 = (EMA((((OPEN + CLOSE) / ((FormulaData)2))),N1)); MA1.Name = "MA1";  
  FormulaData MA2 = (EMA((MA1),N1)); MA2.Name = "MA2";  
  FormulaData MA3 = (EMA((MA2),N1)); MA3.Name = "MA3";  
  FormulaData MAB1 = (EMA((((OPEN + CLOSE) / ((FormulaData)2))),N2)); MAB1.Name = "MAB1";  
  FormulaData MAB2 = (EMA((MAB1),N2)); MAB2.Name = "MAB2";  
  FormulaData MAB3 = (EMA((MAB2),N2)); MAB3.Name = "MAB3";  
  FormulaData Dif = ((((MA3) - (MAB3)) * (((FormulaData)100))) / (((FormulaData)100))); Dif.Name = "Dif"; Dif.SetAttrs("Width2,ColorBlue"); 
  FormulaData SL = (MA((Dif),SN)); SL.Name = "SL"; SL.SetAttrs("Width2,ColorRed"); 
  FormulaData Hist = ((Dif) - (SL)); Hist.Name = "Hist"; Hist.SetAttrs("Width2,ColorBlack"); 
  // Dif crossing above zero means the fast triple EMA has moved above the slow one.
  FormulaData Event = (CROSSABOVE((Dif),(((FormulaData)0)))); Event.Name = "Event"; Event.SetAttrs("Width2,ColorGreen"); 
  return new FormulaPackage(new FormulaData[] { Event }, ""); 
} 
  public override string LongName
{
get
{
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
/// <summary>
/// Short counterpart of the signal-line entry: outputs the bars where Dif crosses below SL.
/// </summary>
[UserCategory("HK")]
public class HK_TEMA_X2_Osc_w_Hist_Short_Entry_Signal : FormulaBase
{
public HK_TEMA_X2_Osc_w_Hist_Short_Entry_Signal()
{
AddParam("N1", "3","0","100","",FormulaParamType.FormulaBase);
AddParam("N2", "9","0","100","",FormulaParamType.FormulaBase);
AddParam("SN", "3","0","100","",FormulaParamType.FormulaBase);
}
public double N1; 
public double N2; 
public double SN; 
public override FormulaPackage Run(IDataProvider DP) 
{ 
DataProvider = DP;
 FormulaData MA1 = (EMA((((OPEN + CLOSE) / ((FormulaData)2))),N1)); MA1.Name = "MA1";  
  FormulaData MA2 = (EMA((MA1),N1)); MA2.Name = "MA2";  
  FormulaData MA3 = (EMA((MA2),N1)); MA3.Name = "MA3";  
  FormulaData MAB1 = (EMA((((OPEN + CLOSE) / ((FormulaData)2))),N2)); MAB1.Name = "MAB1";  
  FormulaData MAB2 = (EMA((MAB1),N2)); MAB2.Name = "MAB2";  
  FormulaData MAB3 = (EMA((MAB2),N2)); MAB3.Name = "MAB3";  
  FormulaData Dif = ((((MA3) - (MAB3)) * (((FormulaData)100))) / (((FormulaData)100))); Dif.Name = "Dif"; Dif.SetAttrs("Width2,ColorBlue"); 
  FormulaData SL = (MA((Dif),SN)); SL.Name = "SL"; SL.SetAttrs("Width2,ColorRed"); 
  FormulaData Hist = ((Dif) - (SL)); Hist.Name = "Hist"; Hist.SetAttrs("Width2,ColorBlack"); 
  FormulaData Event = (CROSSBELOW((Dif),(SL))); Event.Name = "Event"; Event.SetAttrs("Width2,ColorRed"); 
  return new FormulaPackage(new FormulaData[] { Event }, ""); 
} 
  public override string LongName
{
get
{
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
/// <summary>
/// Short counterpart of the zero-line entry: outputs the bars where Dif crosses below zero.
/// </summary>
[UserCategory("HK")]
public class HK_TEMA_X2_Osc_w_Hist_Short_Entry_Zero : FormulaBase
{
public HK_TEMA_X2_Osc_w_Hist_Short_Entry_Zero()
{
AddParam("N1", "3","0","100","",FormulaParamType.FormulaBase);
AddParam("N2", "9","0","100","",FormulaParamType.FormulaBase);
AddParam("SN", "3","0","100","",FormulaParamType.FormulaBase);
}
public double N1; 
public double N2; 
public double SN; 
public override FormulaPackage Run(IDataProvider DP) 
{ 
DataProvider = DP;
 FormulaData MA1 = (EMA((((OPEN + CLOSE) / ((FormulaData)2))),N1)); MA1.Name = "MA1";  
  FormulaData MA2 = (EMA((MA1),N1)); MA2.Name = "MA2";  
  FormulaData MA3 = (EMA((MA2),N1)); MA3.Name = "MA3";  
  FormulaData MAB1 = (EMA((((OPEN + CLOSE) / ((FormulaData)2))),N2)); MAB1.Name = "MAB1";  
  FormulaData MAB2 = (EMA((MAB1),N2)); MAB2.Name = "MAB2";  
  FormulaData MAB3 = (EMA((MAB2),N2)); MAB3.Name = "MAB3";  
  FormulaData Dif = ((((MA3) - (MAB3)) * (((FormulaData)100))) / (((FormulaData)100))); Dif.Name = "Dif"; Dif.SetAttrs("Width2,ColorBlue"); 
  FormulaData SL = (MA((Dif),SN)); SL.Name = "SL"; SL.SetAttrs("Width2,ColorRed"); 
  FormulaData Hist = ((Dif) - (SL)); Hist.Name = "Hist"; Hist.SetAttrs("Width2,ColorBlack"); 
  // Dif falling through zero means the fast triple EMA has dropped under the slow one.
  FormulaData Event = (CROSSBELOW((Dif),(((FormulaData)0)))); Event.Name = "Event"; Event.SetAttrs("Width2,ColorRed"); 
  return new FormulaPackage(new FormulaData[] { Event }, ""); 
} 
  public override string LongName
{
get
{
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
/// <summary>
/// Has no parameters; the 50-bar lookback is fixed in Run.
/// </summary>
[UserCategory("HK")]
public class HK_Tether_Line_System : FormulaBase
{
public HK_Tether_Line_System()
{
}
public override FormulaPackage Run(IDataProvider DP) 
{ 
DataProvider = DP;
 // A is the midpoint of the highest high and lowest low over 50 bars, for example 120 and 100 give
 // 110.
 FormulaData A = ((((HHV((H),(50))) + (LLV((L),(50))))) / (((FormulaData)2))); A.Name = "A";  
  // B is 1 when the whole bar lies above A (its low exceeds A) and -1 when the whole bar lies
  // below A (its high is under A). Otherwise B is 0, for example with A = 110, a bar with low 108
  // and high 112 straddles A and gets 0.
  FormulaData B = (IF(((L) > (A)),((FormulaData)1),IF(((H) < (A)),((FormulaData)(0-1)),((FormulaData)0)))); B.Name = "B";  
  FormulaData Long = (((B) > (((FormulaData)0)))); Long.Name = "Long";  
  FormulaData Sell = (((B) < (((FormulaData)0)))); Sell.Name = "Sell";  
  // Sig is Long minus Sell. If the comparisons yield 1 and 0, Sig reproduces B's values of -1, 0
  // and 1.
  FormulaData Sig = (((Long) - (Sell))); Sig.Name = "Sig"; Sig.SetAttrs("Colorstick"); 
  return new FormulaPackage(new FormulaData[] { Sig }, ""); 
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
/// <summary>
/// Same Tether classification as above, reduced to a long event.
/// </summary>
[UserCategory("HK")]
public class HK_Tether_Line_System_LE : FormulaBase
{
public HK_Tether_Line_System_LE()
{
}
public override FormulaPackage Run(IDataProvider DP) 
{ 
DataProvider = DP;
 FormulaData A = ((((HHV((H),(50))) + (LLV((L),(50))))) / (((FormulaData)2))); A.Name = "A";  
  FormulaData B = (IF(((L) > (A)),((FormulaData)1),IF(((H) < (A)),((FormulaData)(0-1)),((FormulaData)0)))); B.Name = "B";  
  FormulaData Long = (((B) > (((FormulaData)0)))); Long.Name = "Long";  
  FormulaData Sell = (((B) < (((FormulaData)0)))); Sell.Name = "Sell";  
  FormulaData Sig = (((Long) - (Sell))); Sig.Name = "Sig"; Sig.SetAttrs("Colorstick"); 
  // With Sig limited to -1, 0 and 1, the threshold 0.5 sits between 0 and 1. The event can
  // therefore mark only bars where Sig reaches 1.
  FormulaData Event = (CROSS((Sig),(((FormulaData)0.5)))); Event.Name = "Event"; 
  return new FormulaPackage(new FormulaData[] { Event }, ""); 
} 
  public override string LongName
{
get
{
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
/// <summary>
/// Same Tether classification, reduced to a short event.
/// </summary>
[UserCategory("HK")]
public class HK_Tether_Line_System_SE : FormulaBase
{
public HK_Tether_Line_System_SE()
{
}
public override FormulaPackage Run(IDataProvider DP) 
{ 
DataProvider = DP;
 FormulaData A = ((((HHV((H),(50))) + (LLV((L),(50))))) / (((FormulaData)2))); A.Name = "A";  
  FormulaData B = (IF(((L) > (A)),((FormulaData)1),IF(((H) < (A)),((FormulaData)(0-1)),((FormulaData)0)))); B.Name = "B";  
  FormulaData Long = (((B) > (((FormulaData)0)))); Long.Name = "Long";  
  FormulaData Sell = (((B) < (((FormulaData)0)))); Sell.Name = "Sell";  
  FormulaData Sig = (((Long) - (Sell))); Sig.Name = "Sig"; Sig.SetAttrs("Colorstick"); 
  // The arguments are reversed compared with the long version, so the event fires when -0.5 passes
  // above Sig, meaning Sig has dropped to -1.
  FormulaData Event = (CROSS((((FormulaData)((-0.5)))),Sig)); Event.Name = "Event"; 
  return new FormulaPackage(new FormulaData[] { Event }, ""); 
} 
  public override string LongName
{
get
{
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
/// <summary>
/// Draws two smoothed lines built from deep EMA chains and shades the space between them.
/// </summary>
[UserCategory("HK")]
public class HK_Tilson_2_MA : FormulaBase
{
public HK_Tilson_2_MA()
{
AddParam("n1", "3","0","200","",FormulaParamType.FormulaBase);
AddParam("n2", "4","0","300","",FormulaParamType.FormulaBase);
}
public double N1; 
public double N2; 
public override FormulaPackage Run(IDataProvider DP) 
{ 
DataProvider = DP;
 // A1 is the open/close midpoint that feeds both EMA chains.
 FormulaData A1 = (((O + C)) / (((FormulaData)2))); A1.Name = "A1";  
  // Six EMAs of length N1 are chained, each smoothing the previous one.
  FormulaData e1 = (EMA((A1),N1)); e1.Name = "e1";  
  FormulaData e2 = (EMA((e1),N1)); e2.Name = "e2";  
  FormulaData e3 = (EMA((e2),N1)); e3.Name = "e3";  
  FormulaData e4 = (EMA((e3),N1)); e4.Name = "e4";  
  FormulaData e5 = (EMA((e4),N1)); e5.Name = "e5";  
  FormulaData e6 = (EMA((e5),N1)); e6.Name = "e6";  
  // Builds the same six-deep chain with length N2.
  FormulaData e1a = (EMA((A1),N2)); e1a.Name = "e1a";  
  FormulaData e2a = (EMA((e1a),N2)); e2a.Name = "e2a";  
  FormulaData e3a = (EMA((e2a),N2)); e3a.Name = "e3a";  
  FormulaData e4a = (EMA((e3a),N2)); e4a.Name = "e4a";  
  FormulaData e5a = (EMA((e4a),N2)); e5a.Name = "e5a";  
  FormulaData e6a = (EMA((e5a),N2)); e6a.Name = "e6a";  
  // The four coefficients sum to exactly 1 (-0.236029032 + 1.853859096 - 4.853631096 +
  // 4.235801032). A flat price where every EMA equals the price therefore gives T1 and T2 equal to
  // that price.
  FormulaData c1 = ((((FormulaData)((-0.236029032))))); c1.Name = "c1";  
  FormulaData c2 = ((((FormulaData)((1.853859096))))); c2.Name = "c2";  
  FormulaData c3 = ((((FormulaData)((0-4.853631096))))); c3.Name = "c3";  
  FormulaData c4 = ((((FormulaData)((4.235801032))))); c4.Name = "c4";  
  // T2 weights only the third through sixth EMAs of the N2 chain; e1a and e2a only feed the chain.
  // T1 on the next line does the same for N1.
  FormulaData T2 = ((((((c1) * (e6a)) + ((c2) * (e5a))) + ((c3) * (e4a))) + ((c4) * (e3a)))); T2.Name = "T2"; T2.SetAttrs("Width2,ColorDARKBLUE"); 
  FormulaData T1 = ((((((c1) * (e6)) + ((c2) * (e5))) + ((c3) * (e4))) + ((c4) * (e3)))); T1.Name = "T1"; T1.SetAttrs("Width2,ColorTEAL"); 
  // Above shades where T1 exceeds T2 and Below shades where T2 exceeds T1, each with its own
  // brush. Bars with equal lines get no fill.
  FormulaData Above = ((FILLRGN(((T1) > (T2)),T1,T2))); Above.SetAttrs("ExtendLR,Brush#5000FFFF"); 
  FormulaData Below = ((FILLRGN(((T1) < (T2)),T2,T1))); Below.SetAttrs("ExtendLR,Brush#754169E1"); 
  // Returns T2 before T1, followed by the two fill regions.
  return new FormulaPackage(new FormulaData[] { T2,T1,Above,Below }, ""); 
} 
  public override string LongName
{
get
{
    return "MA's";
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
