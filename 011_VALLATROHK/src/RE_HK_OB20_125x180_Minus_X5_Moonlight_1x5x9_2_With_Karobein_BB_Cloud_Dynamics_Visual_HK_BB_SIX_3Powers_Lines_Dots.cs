/*
 * Builds a price-chart overlay from bar data: deviation bands around a lagged typical-price
 * average, a seven-line stop ladder with shaded gaps, two short lagged averages with a fill
 * between them, and sixteen candle series that recolour bars. Run first scores the order of the
 * close, Tenkan, Kijun and two lagged Senkou lines against fixed chains, and sums those scores
 * into Total. The sign of Total chooses the BLV or the BrV ladder. Run then reuses Total as a
 * count of twenty Butterworth filter comparisons. The DALDARA field picks which of those flags,
 * the change in that count, or the close's position between two line pairs colours each candle,
 * and Run hands every drawn series back in one FormulaPackage.
 */
using System; using JalveVel.Edge; using JalveVel.Edge.Scripting; using JalveVel.Edge.Scripting.DataProvider; namespace VALLATRO.HK { [UserCategory("HK")] public class DALDARA_HK_OB20_BMA_Minus_X3_BMA_4_Thru_80_ICDevStop_BB60_PL_Dots : FormulaBase { public double BBN; 
/// <summary>
/// Multiplier on the STDP term for the inner bands HL and LL; at the default 1 they sit one STDP
/// away from MID.
/// </summary>
public double PZ1; 
/// <summary>
/// Multiplier for the outer bands HL2 and LL2. Its range of 1.8 to 4 overlaps PZ1's range of 0.8 to
/// 3, and nothing in Run keeps PZ2 above PZ1, so the inner and outer pairs can trade places.
/// </summary>
public double PZ2; 
/// <summary>
/// Look-back for Tenkan: the midpoint of the highest high and the lowest low over this many bars.
/// </summary>
public double TENKANPERIOD; 
/// <summary>
/// Used several ways in Run: as Kijun's look-back, as the number of bars SenkouA and SenkouB are
/// read from the past, as the offset in Chikou, and doubled as SenkouB's look-back (2 × 26 = 52
/// bars at the default).
/// </summary>
public double KIJUNPERIOD; 
/// <summary>
/// When this is 0, Chikou is NaN on every bar; any other value makes Chikou REF of the close with
/// KIJUNPERIOD negated.
/// </summary>
public double CHIKOU_PLT; 
/// <summary>
/// The default 2 colours candles by A1, which compares the 4-period filter with the 12-period one.
/// Values 22 and 23 switch colouring to AA5–AA10 and AA11–AA16. A value of 0 leaves all sixteen
/// candle series NaN.
/// </summary>
public double DALDARA; 
 /// <summary>
 /// Each AddParam gives a name, a default, a minimum and a maximum. DALDARA allows 0..23, but only
 /// 1..23 select a rule, and the Ichimoku periods allow 0.
 /// </summary>
 public DALDARA_HK_OB20_BMA_Minus_X3_BMA_4_Thru_80_ICDevStop_BB60_PL_Dots() { AddParam("BBN","60","10","100","", FormulaParamType.REGUALAR); AddParam("Pz1","1",".8","3","", FormulaParamType.REGUALAR); AddParam("Pz2","2","1.8","4","", FormulaParamType.REGUALAR); AddParam("TenkanPeriod","9","0","100","", FormulaParamType.REGUALAR); AddParam("KijunPeriod","26","0","100","", FormulaParamType.REGUALAR); AddParam("Chikou_Plt","0","0","1","", FormulaParamType.REGUALAR); AddParam("DALDARA","2","0","23","", FormulaParamType.REGUALAR); 
} public override FormulaPackage Run(IDataProvider DP) { DataProvider=DP;
// MID is the BBN-bar average of the typical price (H+L+C)/3, taken one bar back by REF(...,1), so
// the current bar's own prices never move it. With BBN = 60, MID at bar t averages bars t−60
// through t−1.
FormulaData MID=REF(MA((@H+@L+@C)/(FormulaData)3,BBN),1);MID.Name="MID";MID.SetAttrs("Width3,ColorBlue");
// The inner upper band is MID plus PZ1 times STDP of the close. The STDP window is not shifted, so
// it covers bars t−BBN+1 to t while MID covers t−BBN to t−1. For example, MID 100, STDP 2 and PZ1
// 1 give HL 102 and LL 98.
FormulaData HL=MID+(FormulaData)PZ1*STDP(@CLOSE,BBN);HL.Name="HL";HL.SetAttrs("Width2,ColorBlack");
FormulaData LL=MID-(FormulaData)PZ1*STDP(@CLOSE,BBN);LL.Name="LL";LL.SetAttrs("Width2,ColorBlack");
// The outer pair uses the same MID and the same STDP window scaled by PZ2; with MID 100, STDP 2
// and PZ2 2, HL2 is 104 and LL2 is 96.
FormulaData HL2=MID+(FormulaData)PZ2*STDP(@CLOSE,BBN);HL2.Name="HL2";HL2.SetAttrs("Width2,ColorBlack");
FormulaData LL2=MID-(FormulaData)PZ2*STDP(@CLOSE,BBN);LL2.Name="LL2";LL2.SetAttrs("Width2,ColorBlack");
SETTEXTVISIBLE(MID,false);SETTEXTVISIBLE(HL,false);SETTEXTVISIBLE(LL,false);SETTEXTVISIBLE(HL2,false);SETTEXTVISIBLE(LL2,false);
// Tenkan is the midpoint of the TENKANPERIOD-bar range, that is, the highest high plus the lowest
// low, halved. A 9-bar high of 110 and low of 100 give 105.
FormulaData Tenkan=(HHV(@H,TENKANPERIOD)+LLV(@L,TENKANPERIOD))/(FormulaData)2;Tenkan.Name="Tenkan";Tenkan.SetAttrs("ColorCyan");
// Kijun uses the same midpoint formula over KIJUNPERIOD bars. If the two periods are set equal,
// Tenkan and Kijun match on every bar, so no strict chain in the ranking below can hold and the
// first Total is 0 throughout.
FormulaData Kijun=(HHV(@H,KIJUNPERIOD)+LLV(@L,KIJUNPERIOD))/(FormulaData)2;Kijun.Name="Kijun";Kijun.SetAttrs("ColorMagenta");
FormulaData Chikou=IF((FormulaData)(CHIKOU_PLT==0),(FormulaData)double.NaN,REF(@C,-KIJUNPERIOD));Chikou.Name="Chikou";Chikou.SetAttrs("ColorBlack");
// SenkouA at bar t is the Tenkan–Kijun average taken KIJUNPERIOD bars back; with 26 it holds the
// value from bar t−26.
FormulaData SenkouA=REF((Tenkan+Kijun)/(FormulaData)2,KIJUNPERIOD);SenkouA.Name="SenkouA";SenkouA.SetAttrs("colorBlue");
// SenkouB is the midpoint of the 2×KIJUNPERIOD-bar high/low range, also read KIJUNPERIOD bars
// back. With 26, bar t uses the 52-bar range ending at bar t−26.
FormulaData SenkouB=REF((HHV(@H,2*KIJUNPERIOD)+LLV(@L,2*KIJUNPERIOD))/(FormulaData)2,KIJUNPERIOD);SenkouB.Name="SenkouB";SenkouB.SetAttrs("Colorred");
// MnTK and MxTK are the lower and the higher of Tenkan and Kijun on each bar; rule 23 colours
// candles by where the close sits between them.
FormulaData MnTK=MIN(new FormulaData[]{Tenkan,Kijun});MnTK.Name="MnTK";FormulaData MxTK=MAX(new FormulaData[]{Tenkan,Kijun});MxTK.Name="MxTK";
FormulaData BLTK=(Tenkan>=Kijun);BLTK.Name="BLTK";FormulaData BRTK=(Tenkan<Kijun);BRTK.Name="BRTK";
// The ranking works on these five aliases: SMA1 is the close, and SMA2 to SMA5 are Clone() of
// Tenkan, Kijun, SenkouA and SenkouB. Each Con line below tests one strict order of all five
// series and yields its score, or 0 when that order does not hold.
FormulaData SMA1=@CLOSE;SMA1.Name="SMA1";FormulaData SMA2=Tenkan.Clone();SMA2.Name="SMA2";FormulaData SMA3=Kijun.Clone();SMA3.Name="SMA3";FormulaData SMA4=SenkouA.Clone();SMA4.Name="SMA4";FormulaData SMA5=SenkouB.Clone();SMA5.Name="SMA5";
// P10 is the fully stacked order close > Tenkan > Kijun > SenkouA > SenkouB, scored 10. With close
// 105, Tenkan 104, Kijun 103, SenkouA 102 and SenkouB 101, P10 is 10 and every other condition is
// 0. All comparisons are strict, so two equal series fail every chain.
FormulaData P10=IF((SMA1>SMA2)&(SMA2>SMA3)&(SMA3>SMA4)&(SMA4>SMA5),(FormulaData)10,(FormulaData)0);P10.Name="P10";
// Each chain names all five series once, so two different chains cannot both hold on the same bar.
// The four 9-point conditions are the four orders reached from P10 by swapping one adjacent pair;
// Con9A swaps the last pair, putting SenkouB above SenkouA.
FormulaData Con9A=IF((SMA1>SMA2)&(SMA2>SMA3)&(SMA3>SMA5)&(SMA5>SMA4),(FormulaData)9,(FormulaData)0);Con9A.Name="Con9A";
FormulaData Con9B=IF((SMA1>SMA3)&(SMA3>SMA2)&(SMA2>SMA4)&(SMA4>SMA5),(FormulaData)9,(FormulaData)0);Con9B.Name="Con9B";
FormulaData Con9C=IF((SMA2>SMA1)&(SMA1>SMA3)&(SMA3>SMA4)&(SMA4>SMA5),(FormulaData)9,(FormulaData)0);Con9C.Name="Con9C";
FormulaData Con9D=IF((SMA1>SMA2)&(SMA2>SMA4)&(SMA4>SMA3)&(SMA3>SMA5),(FormulaData)9,(FormulaData)0);Con9D.Name="Con9D";
// The four 9-point chains are distinct, so at most one of them holds and P9 is either 0 or 9.
FormulaData P9=Con9A+Con9B+Con9C+Con9D;P9.Name="P9";
// Each 8-point chain swaps two non-overlapping adjacent pairs of P10's order: Con8A swaps
// Tenkan/Kijun and SenkouA/SenkouB, Con8B swaps close/Tenkan and the Senkou pair, and Con8C swaps
// close/Tenkan and Kijun/SenkouA. These three are every such combination.
FormulaData Con8A=IF((SMA1>SMA3)&(SMA3>SMA2)&(SMA2>SMA5)&(SMA5>SMA4),(FormulaData)8,(FormulaData)0);Con8A.Name="Con8A";
FormulaData Con8B=IF((SMA2>SMA1)&(SMA1>SMA3)&(SMA3>SMA5)&(SMA5>SMA4),(FormulaData)8,(FormulaData)0);Con8B.Name="Con8B";
FormulaData Con8C=IF((SMA2>SMA1)&(SMA1>SMA4)&(SMA4>SMA3)&(SMA3>SMA5),(FormulaData)8,(FormulaData)0);Con8C.Name="Con8C";
FormulaData P8=Con8A+Con8B+Con8C;P8.Name="P8";
// The 7-point chains share no single swap pattern: Con7A lifts SenkouB two places, while Con7B
// drops the close below Tenkan and Kijun. A chain's score comes only from the literal in its IF,
// so moving a chain to another group also means changing that literal.
FormulaData Con7A=IF((SMA1>SMA2)&(SMA2>SMA5)&(SMA5>SMA3)&(SMA3>SMA4),(FormulaData)7,(FormulaData)0);Con7A.Name="Con7A";
FormulaData Con7B=IF((SMA2>SMA3)&(SMA3>SMA1)&(SMA1>SMA4)&(SMA4>SMA5),(FormulaData)7,(FormulaData)0);Con7B.Name="Con7B";
FormulaData Con7C=IF((SMA3>SMA1)&(SMA1>SMA2)&(SMA2>SMA4)&(SMA4>SMA5),(FormulaData)7,(FormulaData)0);Con7C.Name="Con7C";
FormulaData Con7D=IF((SMA1>SMA2)&(SMA2>SMA4)&(SMA4>SMA5)&(SMA5>SMA3),(FormulaData)7,(FormulaData)0);Con7D.Name="Con7D";
FormulaData Con7E=IF((SMA1>SMA3)&(SMA3>SMA4)&(SMA4>SMA2)&(SMA2>SMA5),(FormulaData)7,(FormulaData)0);Con7E.Name="Con7E";
FormulaData Con7F=IF((SMA1>SMA4)&(SMA4>SMA2)&(SMA2>SMA3)&(SMA3>SMA5),(FormulaData)7,(FormulaData)0);Con7F.Name="Con7F";
FormulaData P7=Con7A+Con7B+Con7C+Con7D+Con7E+Con7F;P7.Name="P7";
FormulaData Con6A=IF((SMA2>SMA1)&(SMA1>SMA5)&(SMA5>SMA3)&(SMA3>SMA4),(FormulaData)6,(FormulaData)0);Con6A.Name="Con6A";
FormulaData Con6B=IF((SMA2>SMA3)&(SMA3>SMA1)&(SMA1>SMA5)&(SMA5>SMA4),(FormulaData)6,(FormulaData)0);Con6B.Name="Con6B";
FormulaData Con6C=IF((SMA3>SMA1)&(SMA1>SMA2)&(SMA2>SMA5)&(SMA5>SMA4),(FormulaData)6,(FormulaData)0);Con6C.Name="Con6C";
FormulaData Con6D=IF((SMA3>SMA2)&(SMA2>SMA1)&(SMA1>SMA4)&(SMA4>SMA5),(FormulaData)6,(FormulaData)0);Con6D.Name="Con6D";
FormulaData Con6E=IF((SMA1>SMA2)&(SMA2>SMA5)&(SMA5>SMA4)&(SMA4>SMA3),(FormulaData)6,(FormulaData)0);Con6E.Name="Con6E";
FormulaData Con6F=IF((SMA1>SMA4)&(SMA4>SMA3)&(SMA3>SMA2)&(SMA2>SMA5),(FormulaData)6,(FormulaData)0);Con6F.Name="Con6F";
FormulaData Con6G=IF((SMA2>SMA1)&(SMA1>SMA4)&(SMA4>SMA5)&(SMA5>SMA3),(FormulaData)6,(FormulaData)0);Con6G.Name="Con6G";
// Like every other group sum, P6 adds its conditions' results; a bar whose order is not among this
// group's seven chains contributes 0 here.
FormulaData P6=Con6A+Con6B+Con6C+Con6D+Con6E+Con6F+Con6G;P6.Name="P6";
FormulaData Con5A=IF((SMA1>SMA3)&(SMA3>SMA5)&(SMA5>SMA2)&(SMA2>SMA4),(FormulaData)5,(FormulaData)0);Con5A.Name="Con5A";
FormulaData Con5B=IF((SMA3>SMA2)&(SMA2>SMA1)&(SMA1>SMA5)&(SMA5>SMA4),(FormulaData)5,(FormulaData)0);Con5B.Name="Con5B";
FormulaData Con5C=IF((SMA2>SMA1)&(SMA1>SMA5)&(SMA5>SMA4)&(SMA4>SMA3),(FormulaData)5,(FormulaData)0);Con5C.Name="Con5C";
FormulaData Con5D=IF((SMA3>SMA1)&(SMA1>SMA4)&(SMA4>SMA2)&(SMA2>SMA5),(FormulaData)5,(FormulaData)0);Con5D.Name="Con5D";
FormulaData Con5E=IF((SMA1>SMA4)&(SMA4>SMA2)&(SMA2>SMA5)&(SMA5>SMA3),(FormulaData)5,(FormulaData)0);Con5E.Name="Con5E";
FormulaData Con5F=IF((SMA2>SMA4)&(SMA4>SMA1)&(SMA1>SMA3)&(SMA3>SMA5),(FormulaData)5,(FormulaData)0);Con5F.Name="Con5F";
FormulaData P5=Con5A+Con5B+Con5C+Con5D+Con5E+Con5F;P5.Name="P5";
FormulaData Con4A=IF((SMA1>SMA5)&(SMA5>SMA2)&(SMA2>SMA3)&(SMA3>SMA4),(FormulaData)4,(FormulaData)0);Con4A.Name="Con4A";
FormulaData Con4B=IF((SMA1>SMA3)&(SMA3>SMA4)&(SMA4>SMA5)&(SMA5>SMA2),(FormulaData)4,(FormulaData)0);Con4B.Name="Con4B";
FormulaData Con4C=IF((SMA2>SMA3)&(SMA3>SMA4)&(SMA4>SMA1)&(SMA1>SMA5),(FormulaData)4,(FormulaData)0);Con4C.Name="Con4C";
FormulaData Con4D=IF((SMA4>SMA1)&(SMA1>SMA2)&(SMA2>SMA3)&(SMA3>SMA5),(FormulaData)4,(FormulaData)0);Con4D.Name="Con4D";
FormulaData P4=Con4A+Con4B+Con4C+Con4D;P4.Name="P4";
// The 3-point group has ten conditions, as do the 1, −1 and −3 groups; the ten chains in this
// group are all different orders.
FormulaData Con3A=IF((SMA1>SMA5)&(SMA5>SMA3)&(SMA3>SMA2)&(SMA2>SMA4),(FormulaData)3,(FormulaData)0);Con3A.Name="Con3A";
FormulaData Con3B=IF((SMA3>SMA1)&(SMA1>SMA5)&(SMA5>SMA2)&(SMA2>SMA4),(FormulaData)3,(FormulaData)0);Con3B.Name="Con3B";
FormulaData Con3C=IF((SMA1>SMA5)&(SMA5>SMA2)&(SMA2>SMA4)&(SMA4>SMA3),(FormulaData)3,(FormulaData)0);Con3C.Name="Con3C";
FormulaData Con3D=IF((SMA1>SMA3)&(SMA3>SMA5)&(SMA5>SMA4)&(SMA4>SMA2),(FormulaData)3,(FormulaData)0);Con3D.Name="Con3D";
FormulaData Con3E=IF((SMA3>SMA2)&(SMA2>SMA4)&(SMA4>SMA1)&(SMA1>SMA5),(FormulaData)3,(FormulaData)0);Con3E.Name="Con3E";
FormulaData Con3F=IF((SMA1>SMA4)&(SMA4>SMA3)&(SMA3>SMA5)&(SMA5>SMA2),(FormulaData)3,(FormulaData)0);Con3F.Name="Con3F";
FormulaData Con3G=IF((SMA2>SMA4)&(SMA4>SMA1)&(SMA1>SMA5)&(SMA5>SMA3),(FormulaData)3,(FormulaData)0);Con3G.Name="Con3G";
FormulaData Con3H=IF((SMA2>SMA4)&(SMA4>SMA3)&(SMA3>SMA1)&(SMA1>SMA5),(FormulaData)3,(FormulaData)0);Con3H.Name="Con3H";
FormulaData Con3I=IF((SMA4>SMA1)&(SMA1>SMA3)&(SMA3>SMA2)&(SMA2>SMA5),(FormulaData)3,(FormulaData)0);Con3I.Name="Con3I";
FormulaData Con3J=IF((SMA4>SMA2)&(SMA2>SMA1)&(SMA1>SMA3)&(SMA3>SMA5),(FormulaData)3,(FormulaData)0);Con3J.Name="Con3J";
FormulaData P3=Con3A+Con3B+Con3C+Con3D+Con3E+Con3F+Con3G+Con3H+Con3I+Con3J;P3.Name="P3";
FormulaData Con2A=IF((SMA2>SMA5)&(SMA5>SMA1)&(SMA1>SMA3)&(SMA3>SMA4),(FormulaData)2,(FormulaData)0);Con2A.Name="Con2A";
FormulaData Con2B=IF((SMA2>SMA3)&(SMA3>SMA5)&(SMA5>SMA1)&(SMA1>SMA4),(FormulaData)2,(FormulaData)0);Con2B.Name="Con2B";
FormulaData Con2C=IF((SMA3>SMA1)&(SMA1>SMA4)&(SMA4>SMA5)&(SMA5>SMA2),(FormulaData)2,(FormulaData)0);Con2C.Name="Con2C";
FormulaData Con2D=IF((SMA1>SMA4)&(SMA4>SMA5)&(SMA5>SMA2)&(SMA2>SMA3),(FormulaData)2,(FormulaData)0);Con2D.Name="Con2D";
FormulaData Con2E=IF((SMA3>SMA4)&(SMA4>SMA1)&(SMA1>SMA2)&(SMA2>SMA5),(FormulaData)2,(FormulaData)0);Con2E.Name="Con2E";
FormulaData Con2F=IF((SMA4>SMA1)&(SMA1>SMA2)&(SMA2>SMA5)&(SMA5>SMA3),(FormulaData)2,(FormulaData)0);Con2F.Name="Con2F";
FormulaData P2=Con2A+Con2B+Con2C+Con2D+Con2E+Con2F;P2.Name="P2";
FormulaData Con1A=IF((SMA3>SMA2)&(SMA2>SMA5)&(SMA5>SMA1)&(SMA1>SMA4),(FormulaData)1,(FormulaData)0);Con1A.Name="Con1A";
FormulaData Con1B=IF((SMA1>SMA5)&(SMA5>SMA3)&(SMA3>SMA4)&(SMA4>SMA2),(FormulaData)1,(FormulaData)0);Con1B.Name="Con1B";
FormulaData Con1C=IF((SMA2>SMA5)&(SMA5>SMA1)&(SMA1>SMA4)&(SMA4>SMA3),(FormulaData)1,(FormulaData)0);Con1C.Name="Con1C";
FormulaData Con1D=IF((SMA3>SMA1)&(SMA1>SMA5)&(SMA5>SMA4)&(SMA4>SMA2),(FormulaData)1,(FormulaData)0);Con1D.Name="Con1D";
FormulaData Con1E=IF((SMA1>SMA5)&(SMA5>SMA4)&(SMA4>SMA2)&(SMA2>SMA3),(FormulaData)1,(FormulaData)0);Con1E.Name="Con1E";
FormulaData Con1F=IF((SMA1>SMA4)&(SMA4>SMA5)&(SMA5>SMA3)&(SMA3>SMA2),(FormulaData)1,(FormulaData)0);Con1F.Name="Con1F";
FormulaData Con1G=IF((SMA3>SMA4)&(SMA4>SMA2)&(SMA2>SMA1)&(SMA1>SMA5),(FormulaData)1,(FormulaData)0);Con1G.Name="Con1G";
FormulaData Con1H=IF((SMA4>SMA2)&(SMA2>SMA1)&(SMA1>SMA5)&(SMA5>SMA3),(FormulaData)1,(FormulaData)0);Con1H.Name="Con1H";
FormulaData Con1I=IF((SMA4>SMA2)&(SMA2>SMA3)&(SMA3>SMA1)&(SMA1>SMA5),(FormulaData)1,(FormulaData)0);Con1I.Name="Con1I";
FormulaData Con1J=IF((SMA4>SMA3)&(SMA3>SMA1)&(SMA1>SMA2)&(SMA2>SMA5),(FormulaData)1,(FormulaData)0);Con1J.Name="Con1J";
FormulaData P1=Con1A+Con1B+Con1C+Con1D+Con1E+Con1F+Con1G+Con1H+Con1I+Con1J;P1.Name="P1";
// ConM1A is Con1I's chain read backwards, and ConM9D is Con9A's chain read backwards. In those
// pairs, as with P10 and M10, reversing the order negates the score.
FormulaData ConM1A=IF((SMA5>SMA1)&(SMA1>SMA3)&(SMA3>SMA2)&(SMA2>SMA4),(FormulaData)(-1),(FormulaData)0);ConM1A.Name="ConM1A";
FormulaData ConM1B=IF((SMA5>SMA2)&(SMA2>SMA1)&(SMA1>SMA3)&(SMA3>SMA4),(FormulaData)(-1),(FormulaData)0);ConM1B.Name="ConM1B";
FormulaData ConM1C=IF((SMA3>SMA5)&(SMA5>SMA1)&(SMA1>SMA2)&(SMA2>SMA4),(FormulaData)(-1),(FormulaData)0);ConM1C.Name="ConM1C";
FormulaData ConM1D=IF((SMA5>SMA1)&(SMA1>SMA2)&(SMA2>SMA4)&(SMA4>SMA3),(FormulaData)(-1),(FormulaData)0);ConM1D.Name="ConM1D";
FormulaData ConM1E=IF((SMA2>SMA3)&(SMA3>SMA5)&(SMA5>SMA4)&(SMA4>SMA1),(FormulaData)(-1),(FormulaData)0);ConM1E.Name="ConM1E";
FormulaData ConM1F=IF((SMA3>SMA2)&(SMA2>SMA4)&(SMA4>SMA5)&(SMA5>SMA1),(FormulaData)(-1),(FormulaData)0);ConM1F.Name="ConM1F";
FormulaData ConM1G=IF((SMA2>SMA4)&(SMA4>SMA5)&(SMA5>SMA1)&(SMA1>SMA3),(FormulaData)(-1),(FormulaData)0);ConM1G.Name="ConM1G";
FormulaData ConM1H=IF((SMA2>SMA4)&(SMA4>SMA3)&(SMA3>SMA5)&(SMA5>SMA1),(FormulaData)(-1),(FormulaData)0);ConM1H.Name="ConM1H";
FormulaData ConM1I=IF((SMA3>SMA4)&(SMA4>SMA1)&(SMA1>SMA5)&(SMA5>SMA2),(FormulaData)(-1),(FormulaData)0);ConM1I.Name="ConM1I";
FormulaData ConM1J=IF((SMA4>SMA1)&(SMA1>SMA5)&(SMA5>SMA2)&(SMA2>SMA3),(FormulaData)(-1),(FormulaData)0);ConM1J.Name="ConM1J";
// Each negative group has as many conditions as its positive counterpart: 10, 6, 10, 4, 6, 7, 6,
// 3, 4 and 1 for scores 1 to 10. That gives 57 conditions on each side.
FormulaData M1=ConM1A+ConM1B+ConM1C+ConM1D+ConM1E+ConM1F+ConM1G+ConM1H+ConM1I+ConM1J;M1.Name="M1";
FormulaData ConM2A=IF((SMA5>SMA2)&(SMA2>SMA1)&(SMA1>SMA4)&(SMA4>SMA3),(FormulaData)(-2),(FormulaData)0);ConM2A.Name="ConM2A";
FormulaData ConM2B=IF((SMA3>SMA5)&(SMA5>SMA2)&(SMA2>SMA1)&(SMA1>SMA4),(FormulaData)(-2),(FormulaData)0);ConM2B.Name="ConM2B";
FormulaData ConM2C=IF((SMA3>SMA2)&(SMA2>SMA5)&(SMA5>SMA4)&(SMA4>SMA1),(FormulaData)(-2),(FormulaData)0);ConM2C.Name="ConM2C";
FormulaData ConM2D=IF((SMA2>SMA5)&(SMA5>SMA4)&(SMA4>SMA1)&(SMA1>SMA3),(FormulaData)(-2),(FormulaData)0);ConM2D.Name="ConM2D";
FormulaData ConM2E=IF((SMA4>SMA1)&(SMA1>SMA5)&(SMA5>SMA3)&(SMA3>SMA2),(FormulaData)(-2),(FormulaData)0);ConM2E.Name="ConM2E";
FormulaData ConM2F=IF((SMA4>SMA3)&(SMA3>SMA1)&(SMA1>SMA5)&(SMA5>SMA2),(FormulaData)(-2),(FormulaData)0);ConM2F.Name="ConM2F";
FormulaData M2=ConM2A+ConM2B+ConM2C+ConM2D+ConM2E+ConM2F;M2.Name="M2";
FormulaData ConM3A=IF((SMA5>SMA2)&(SMA2>SMA3)&(SMA3>SMA1)&(SMA1>SMA4),(FormulaData)(-3),(FormulaData)0);ConM3A.Name="ConM3A";
FormulaData ConM3B=IF((SMA5>SMA3)&(SMA3>SMA1)&(SMA1>SMA2)&(SMA2>SMA4),(FormulaData)(-3),(FormulaData)0);ConM3B.Name="ConM3B";
FormulaData ConM3C=IF((SMA5>SMA1)&(SMA1>SMA3)&(SMA3>SMA4)&(SMA4>SMA2),(FormulaData)(-3),(FormulaData)0);ConM3C.Name="ConM3C";
FormulaData ConM3D=IF((SMA2>SMA5)&(SMA5>SMA3)&(SMA3>SMA4)&(SMA4>SMA1),(FormulaData)(-3),(FormulaData)0);ConM3D.Name="ConM3D";
FormulaData ConM3E=IF((SMA3>SMA5)&(SMA5>SMA1)&(SMA1>SMA4)&(SMA4>SMA2),(FormulaData)(-3),(FormulaData)0);ConM3E.Name="ConM3E";
FormulaData ConM3F=IF((SMA5>SMA1)&(SMA1>SMA4)&(SMA4>SMA2)&(SMA2>SMA3),(FormulaData)(-3),(FormulaData)0);ConM3F.Name="ConM3F";
FormulaData ConM3G=IF((SMA2>SMA4)&(SMA4>SMA5)&(SMA5>SMA3)&(SMA3>SMA1),(FormulaData)(-3),(FormulaData)0);ConM3G.Name="ConM3G";
FormulaData ConM3H=IF((SMA3>SMA4)&(SMA4>SMA2)&(SMA2>SMA5)&(SMA5>SMA1),(FormulaData)(-3),(FormulaData)0);ConM3H.Name="ConM3H";
FormulaData ConM3I=IF((SMA4>SMA2)&(SMA2>SMA5)&(SMA5>SMA1)&(SMA1>SMA3),(FormulaData)(-3),(FormulaData)0);ConM3I.Name="ConM3I";
FormulaData ConM3J=IF((SMA4>SMA2)&(SMA2>SMA3)&(SMA3>SMA5)&(SMA5>SMA1),(FormulaData)(-3),(FormulaData)0);ConM3J.Name="ConM3J";
FormulaData M3=ConM3A+ConM3B+ConM3C+ConM3D+ConM3E+ConM3F+ConM3G+ConM3H+ConM3I+ConM3J;M3.Name="M3";
FormulaData ConM4A=IF((SMA5>SMA3)&(SMA3>SMA2)&(SMA2>SMA1)&(SMA1>SMA4),(FormulaData)(-4),(FormulaData)0);ConM4A.Name="ConM4A";
FormulaData ConM4B=IF((SMA5>SMA1)&(SMA1>SMA4)&(SMA4>SMA3)&(SMA3>SMA2),(FormulaData)(-4),(FormulaData)0);ConM4B.Name="ConM4B";
FormulaData ConM4C=IF((SMA2>SMA5)&(SMA5>SMA4)&(SMA4>SMA3)&(SMA3>SMA1),(FormulaData)(-4),(FormulaData)0);ConM4C.Name="ConM4C";
FormulaData ConM4D=IF((SMA4>SMA3)&(SMA3>SMA2)&(SMA2>SMA5)&(SMA5>SMA1),(FormulaData)(-4),(FormulaData)0);ConM4D.Name="ConM4D";
FormulaData M4=ConM4A+ConM4B+ConM4C+ConM4D;M4.Name="M4";
FormulaData ConM5A=IF((SMA5>SMA3)&(SMA3>SMA1)&(SMA1>SMA4)&(SMA4>SMA2),(FormulaData)(-5),(FormulaData)0);ConM5A.Name="ConM5A";
FormulaData ConM5B=IF((SMA3>SMA5)&(SMA5>SMA2)&(SMA2>SMA4)&(SMA4>SMA1),(FormulaData)(-5),(FormulaData)0);ConM5B.Name="ConM5B";
FormulaData ConM5C=IF((SMA5>SMA2)&(SMA2>SMA4)&(SMA4>SMA1)&(SMA1>SMA3),(FormulaData)(-5),(FormulaData)0);ConM5C.Name="ConM5C";
FormulaData ConM5D=IF((SMA3>SMA4)&(SMA4>SMA5)&(SMA5>SMA1)&(SMA1>SMA2),(FormulaData)(-5),(FormulaData)0);ConM5D.Name="ConM5D";
FormulaData ConM5E=IF((SMA4>SMA5)&(SMA5>SMA1)&(SMA1>SMA2)&(SMA2>SMA3),(FormulaData)(-5),(FormulaData)0);ConM5E.Name="ConM5E";
FormulaData ConM5F=IF((SMA4>SMA2)&(SMA2>SMA5)&(SMA5>SMA3)&(SMA3>SMA1),(FormulaData)(-5),(FormulaData)0);ConM5F.Name="ConM5F";
FormulaData M5=ConM5A+ConM5B+ConM5C+ConM5D+ConM5E+ConM5F;M5.Name="M5";
FormulaData ConM6A=IF((SMA5>SMA2)&(SMA2>SMA3)&(SMA3>SMA4)&(SMA4>SMA1),(FormulaData)(-6),(FormulaData)0);ConM6A.Name="ConM6A";
FormulaData ConM6B=IF((SMA3>SMA5)&(SMA5>SMA4)&(SMA4>SMA1)&(SMA1>SMA2),(FormulaData)(-6),(FormulaData)0);ConM6B.Name="ConM6B";
FormulaData ConM6C=IF((SMA3>SMA4)&(SMA4>SMA5)&(SMA5>SMA2)&(SMA2>SMA1),(FormulaData)(-6),(FormulaData)0);ConM6C.Name="ConM6C";
FormulaData ConM6D=IF((SMA5>SMA4)&(SMA4>SMA1)&(SMA1>SMA2)&(SMA2>SMA3),(FormulaData)(-6),(FormulaData)0);ConM6D.Name="ConM6D";
FormulaData ConM6E=IF((SMA4>SMA5)&(SMA5>SMA1)&(SMA1>SMA3)&(SMA3>SMA2),(FormulaData)(-6),(FormulaData)0);ConM6E.Name="ConM6E";
FormulaData ConM6F=IF((SMA4>SMA3)&(SMA3>SMA5)&(SMA5>SMA1)&(SMA1>SMA2),(FormulaData)(-6),(FormulaData)0);ConM6F.Name="ConM6F";
FormulaData ConM6G=IF((SMA4>SMA5)&(SMA5>SMA2)&(SMA2>SMA1)&(SMA1>SMA3),(FormulaData)(-6),(FormulaData)0);ConM6G.Name="ConM6G";
FormulaData M6=ConM6A+ConM6B+ConM6C+ConM6D+ConM6E+ConM6F+ConM6G;M6.Name="M6";
FormulaData ConM7A=IF((SMA5>SMA3)&(SMA3>SMA2)&(SMA2>SMA4)&(SMA4>SMA1),(FormulaData)(-7),(FormulaData)0);ConM7A.Name="ConM7A";
FormulaData ConM7B=IF((SMA5>SMA2)&(SMA2>SMA4)&(SMA4>SMA3)&(SMA3>SMA1),(FormulaData)(-7),(FormulaData)0);ConM7B.Name="ConM7B";
FormulaData ConM7C=IF((SMA3>SMA5)&(SMA5>SMA4)&(SMA4>SMA2)&(SMA2>SMA1),(FormulaData)(-7),(FormulaData)0);ConM7C.Name="ConM7C";
FormulaData ConM7D=IF((SMA5>SMA4)&(SMA4>SMA1)&(SMA1>SMA3)&(SMA3>SMA2),(FormulaData)(-7),(FormulaData)0);ConM7D.Name="ConM7D";
FormulaData ConM7E=IF((SMA5>SMA4)&(SMA4>SMA2)&(SMA2>SMA1)&(SMA1>SMA3),(FormulaData)(-7),(FormulaData)0);ConM7E.Name="ConM7E";
FormulaData ConM7F=IF((SMA4>SMA3)&(SMA3>SMA5)&(SMA5>SMA2)&(SMA2>SMA1),(FormulaData)(-7),(FormulaData)0);ConM7F.Name="ConM7F";
FormulaData M7=ConM7A+ConM7B+ConM7C+ConM7D+ConM7E+ConM7F;M7.Name="M7";
FormulaData ConM8A=IF((SMA5>SMA3)&(SMA3>SMA4)&(SMA4>SMA1)&(SMA1>SMA2),(FormulaData)(-8),(FormulaData)0);ConM8A.Name="ConM8A";
FormulaData ConM8B=IF((SMA4>SMA5)&(SMA5>SMA2)&(SMA2>SMA3)&(SMA3>SMA1),(FormulaData)(-8),(FormulaData)0);ConM8B.Name="ConM8B";
FormulaData ConM8C=IF((SMA4>SMA5)&(SMA5>SMA3)&(SMA3>SMA1)&(SMA1>SMA2),(FormulaData)(-8),(FormulaData)0);ConM8C.Name="ConM8C";
FormulaData M8=ConM8A+ConM8B+ConM8C;M8.Name="M8";
FormulaData ConM9A=IF((SMA5>SMA3)&(SMA3>SMA4)&(SMA4>SMA2)&(SMA2>SMA1),(FormulaData)(-9),(FormulaData)0);ConM9A.Name="ConM9A";
FormulaData ConM9B=IF((SMA5>SMA4)&(SMA4>SMA2)&(SMA2>SMA3)&(SMA3>SMA1),(FormulaData)(-9),(FormulaData)0);ConM9B.Name="ConM9B";
FormulaData ConM9C=IF((SMA5>SMA4)&(SMA4>SMA3)&(SMA3>SMA1)&(SMA1>SMA2),(FormulaData)(-9),(FormulaData)0);ConM9C.Name="ConM9C";
FormulaData ConM9D=IF((SMA4>SMA5)&(SMA5>SMA3)&(SMA3>SMA2)&(SMA2>SMA1),(FormulaData)(-9),(FormulaData)0);ConM9D.Name="ConM9D";
FormulaData M9=ConM9A+ConM9B+ConM9C+ConM9D;M9.Name="M9";
// M10 is the full reverse of P10, SenkouB > SenkouA > Kijun > Tenkan > close, scored −10. It is a
// single IF, so it needs no group sum.
FormulaData M10=IF((SMA5>SMA4)&(SMA4>SMA3)&(SMA3>SMA2)&(SMA2>SMA1),(FormulaData)(-10),(FormulaData)0);M10.Name="M10";
// Total adds every group's result. A bar whose order matches no listed chain, or whose five series
// include any tie, leaves every term 0 and Total 0; Val1 to Val7 then treat the bar as bullish.
FormulaData Total=P10+P9+P8+P7+P6+P5+P4+P3+P2+P1+M10+M9+M8+M7+M6+M5+M4+M3+M2+M1;Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");
FormulaData RT=REF(Total,1);RT.Name="RT";RT.SetAttrs("width2,ColorBlue");
// AVTR and SD are the 20-bar MA and STD of the two-bar range, the highest high minus the lowest
// low across the current and previous bar. With highs 12 and 11 and lows 10 and 9 on the last two
// bars, that range is 3.
FormulaData AVTR=MA(HHV(@H,2)-LLV(@L,2),20);AVTR.Name="AVTR";FormulaData SD=STD(HHV(@H,2)-LLV(@L,2),20);SD.Name="SD";
// BLV rungs take the 20-bar highest of the high minus AVTR, offset from −3 SD (BLV7) to +3 SD
// (BLV1). BrV rungs take the 20-bar lowest of the low plus AVTR, with the offsets reversed. SD
// cannot be negative and HHV and LLV keep order, so each bar has BLV1 ≥ BLV2 ≥ … ≥ BLV7 and BrV1 ≤
// … ≤ BrV7.
FormulaData BLV7=HHV(@H-AVTR-(FormulaData)3*SD,20);BLV7.Name="BLV7";FormulaData BrV7=LLV(@L+AVTR+(FormulaData)3*SD,20);BrV7.Name="BrV7";
FormulaData BLV6=HHV(@H-AVTR-(FormulaData)2*SD,20);BLV6.Name="BLV6";FormulaData BrV6=LLV(@L+AVTR+(FormulaData)2*SD,20);BrV6.Name="BrV6";
FormulaData BLV5=HHV(@H-AVTR-SD,20);BLV5.Name="BLV5";FormulaData BrV5=LLV(@L+AVTR+SD,20);BrV5.Name="BrV5";
// BLV4 and BrV4 carry no SD term. If the bar that tops every BLV window has H − AVTR = 96 and SD =
// 1, then BLV1 to BLV7 read 99, 98, 97, 96, 95, 94 and 93.
FormulaData BLV4=HHV(@H-AVTR,20);BLV4.Name="BLV4";FormulaData BrV4=LLV(@L+AVTR,20);BrV4.Name="BrV4";
FormulaData BLV3=HHV(@H-AVTR+SD,20);BLV3.Name="BLV3";FormulaData BrV3=LLV(@L+AVTR-SD,20);BrV3.Name="BrV3";
FormulaData BLV2=HHV(@H-AVTR+(FormulaData)2*SD,20);BLV2.Name="BLV2";FormulaData BrV2=LLV(@L+AVTR-(FormulaData)2*SD,20);BrV2.Name="BrV2";
FormulaData BLV1=HHV(@H-AVTR+(FormulaData)3*SD,20);BLV1.Name="BLV1";FormulaData BrV1=LLV(@L+AVTR-(FormulaData)3*SD,20);BrV1.Name="BrV1";
// Each Val line picks its BLV rung when the ranking Total is 0 or more, and its BrV rung
// otherwise, so all seven lines switch sides together on the same bar. This is the Total built
// from the Con chains; moving the later reassignment of Total above this point would change which
// ladder is drawn.
FormulaData Val7=IF((Total>=(FormulaData)0),BLV7,BrV7);Val7.Name="Val7";Val7.SetAttrs("ColorBlack");
FormulaData Val6=IF((Total>=(FormulaData)0),BLV6,BrV6);Val6.Name="Val6";Val6.SetAttrs("ColorBlue");
FormulaData Val5=IF((Total>=(FormulaData)0),BLV5,BrV5);Val5.Name="Val5";Val5.SetAttrs("ColorCyan");
FormulaData Val4=IF((Total>=(FormulaData)0),BLV4,BrV4);Val4.Name="Val4";Val4.SetAttrs("ColorRed");
FormulaData Val3=IF((Total>=(FormulaData)0),BLV3,BrV3);Val3.Name="Val3";Val3.SetAttrs("ColorGreen");
FormulaData Val2=IF((Total>=(FormulaData)0),BLV2,BrV2);Val2.Name="Val2";Val2.SetAttrs("ColorLime");
FormulaData Val1=IF((Total>=(FormulaData)0),BLV1,BrV1);Val1.Name="Val1";Val1.SetAttrs("ColorGold");
// Six fills shade the gaps between neighbouring Val lines, from Val1–Val2 to Val6–Val7. The
// constant 1 condition applies each fill on every bar, and the fills follow the lines whenever the
// ladder switches sides.
FormulaData RgnG=FILLRGN((FormulaData)1,Val1,Val2);RgnG.SetAttrs("Brush#45FFD700");FormulaData RgnFG=FILLRGN((FormulaData)1,Val2,Val3);RgnFG.SetAttrs("Brush#55ADFF2F");FormulaData RgnCO=FILLRGN((FormulaData)1,Val3,Val4);RgnCO.SetAttrs("Brush#35008000");FormulaData RgnDO=FILLRGN((FormulaData)1,Val4,Val5);RgnDO.SetAttrs("Brush#30FF0000");FormulaData RgnRE=FILLRGN((FormulaData)1,Val5,Val6);RgnRE.SetAttrs("Brush#2000FFFF");FormulaData RgnLR=FILLRGN((FormulaData)1,Val6,Val7);RgnLR.SetAttrs("Brush#30D3D3D3");
SETTEXTVISIBLE(Val7,false);SETTEXTVISIBLE(Val6,false);SETTEXTVISIBLE(Val5,false);SETTEXTVISIBLE(Val4,false);SETTEXTVISIBLE(Val3,false);SETTEXTVISIBLE(Val2,false);SETTEXTVISIBLE(Val1,false);
// DD is the previous bar's 3-bar average of the typical price, and WD is the previous bar's 15-bar
// average. At bar t, DD averages bars t−3 to t−1, and DD1, which is DD one bar further back,
// averages bars t−4 to t−2.
FormulaData DD=REF(MA((@H+@L+@C)/(FormulaData)3,3),1);DD.Name="DD";DD.SetAttrs("Width2,ColorDarkGreen");
FormulaData DD1=REF(DD,1);DD1.Name="DD1";DD1.SetAttrs("Width2,ColorDarkGreen");
FormulaData WD=REF(MA((@H+@L+@C)/(FormulaData)3,15),1);WD.Name="WD";WD.SetAttrs("Width3,ColorRed");
// PLmx and PLmn are the higher and lower of DD and DD1 on each bar, and rule 22 colours candles by
// the close against them. When DD equals DD1, the two lines coincide.
FormulaData PLmx=MAX(new FormulaData[]{DD,DD1});PLmx.Name="PLmx";FormulaData PLmn=MIN(new FormulaData[]{DD,DD1});PLmn.Name="PLmn";
SETTEXTVISIBLE(DD,false);SETTEXTVISIBLE(DD1,false);SETTEXTVISIBLE(WD,false);
// APCUP fills between DD and DD1 where DD is above DD1, and APCDN fills where DD is below. On bars
// where the two are equal, neither condition holds and nothing is filled.
FormulaData APCUP=FILLRGN((DD>DD1),DD,DD1);APCUP.SetAttrs("Brush#5000FF00");FormulaData APCDN=FILLRGN((DD<DD1),DD,DD1);APCDN.SetAttrs("Brush#80008000");
// B1 to B34 run the two-pole Butterworth filter on the midpoint of open and close. Periods rise by
// 4 from 4 to 84 for B1–B21, then by 12 from 96 to 240 for B22–B34.
FormulaData B1=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,4);B1.Name="B1";FormulaData B2=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,8);B2.Name="B2";FormulaData B3=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,12);B3.Name="B3";FormulaData B4=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,16);B4.Name="B4";FormulaData B5=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,20);B5.Name="B5";FormulaData B6=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,24);B6.Name="B6";FormulaData B7=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,28);B7.Name="B7";FormulaData B8=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,32);B8.Name="B8";FormulaData B9=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,36);B9.Name="B9";FormulaData B10=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,40);B10.Name="B10";
FormulaData B11=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,44);B11.Name="B11";FormulaData B12=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,48);B12.Name="B12";FormulaData B13=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,52);B13.Name="B13";FormulaData B14=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,56);B14.Name="B14";FormulaData B15=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,60);B15.Name="B15";FormulaData B16=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,64);B16.Name="B16";FormulaData B17=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,68);B17.Name="B17";FormulaData B18=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,72);B18.Name="B18";FormulaData B19=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,76);B19.Name="B19";FormulaData B20=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,80);B20.Name="B20";
FormulaData B21=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,84);B21.Name="B21";FormulaData B22=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,96);B22.Name="B22";FormulaData B23=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,108);B23.Name="B23";FormulaData B24=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,120);B24.Name="B24";FormulaData B25=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,132);B25.Name="B25";FormulaData B26=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,144);B26.Name="B26";FormulaData B27=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,156);B27.Name="B27";FormulaData B28=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,168);B28.Name="B28";FormulaData B29=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,180);B29.Name="B29";FormulaData B30=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,192);B30.Name="B30";
FormulaData B31=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,204);B31.Name="B31";FormulaData B32=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,216);B32.Name="B32";FormulaData B33=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,228);B33.Name="B33";FormulaData B34=BUTTERWORTHFILTER_2POLE((@OPEN+@CLOSE)/(FormulaData)2,240);B34.Name="B34";
// Each A flag is 1 when the faster filter is strictly above the slower one, and 0 otherwise,
// including when they are equal. A_n compares the 4n-period filter with the 12n-period filter, so
// A1 is B1 (4) against B3 (12) and A20 is B20 (80) against B34 (240).
FormulaData A1=IF((B1-B3>(FormulaData)0),(FormulaData)1,(FormulaData)0);A1.Name="A1";FormulaData A2=IF((B2-B6>(FormulaData)0),(FormulaData)1,(FormulaData)0);A2.Name="A2";FormulaData A3=IF((B3-B9>(FormulaData)0),(FormulaData)1,(FormulaData)0);A3.Name="A3";FormulaData A4=IF((B4-B12>(FormulaData)0),(FormulaData)1,(FormulaData)0);A4.Name="A4";FormulaData A5=IF((B5-B15>(FormulaData)0),(FormulaData)1,(FormulaData)0);A5.Name="A5";
FormulaData A6=IF((B6-B18>(FormulaData)0),(FormulaData)1,(FormulaData)0);A6.Name="A6";FormulaData A7=IF((B7-B21>(FormulaData)0),(FormulaData)1,(FormulaData)0);A7.Name="A7";FormulaData A8=IF((B8-B22>(FormulaData)0),(FormulaData)1,(FormulaData)0);A8.Name="A8";FormulaData A9=IF((B9-B23>(FormulaData)0),(FormulaData)1,(FormulaData)0);A9.Name="A9";FormulaData A10=IF((B10-B24>(FormulaData)0),(FormulaData)1,(FormulaData)0);A10.Name="A10";
FormulaData A11=IF((B11-B25>(FormulaData)0),(FormulaData)1,(FormulaData)0);A11.Name="A11";FormulaData A12=IF((B12-B26>(FormulaData)0),(FormulaData)1,(FormulaData)0);A12.Name="A12";FormulaData A13=IF((B13-B27>(FormulaData)0),(FormulaData)1,(FormulaData)0);A13.Name="A13";FormulaData A14=IF((B14-B28>(FormulaData)0),(FormulaData)1,(FormulaData)0);A14.Name="A14";FormulaData A15=IF((B15-B29>(FormulaData)0),(FormulaData)1,(FormulaData)0);A15.Name="A15";
FormulaData A16=IF((B16-B30>(FormulaData)0),(FormulaData)1,(FormulaData)0);A16.Name="A16";FormulaData A17=IF((B17-B31>(FormulaData)0),(FormulaData)1,(FormulaData)0);A17.Name="A17";FormulaData A18=IF((B18-B32>(FormulaData)0),(FormulaData)1,(FormulaData)0);A18.Name="A18";FormulaData A19=IF((B19-B33>(FormulaData)0),(FormulaData)1,(FormulaData)0);A19.Name="A19";FormulaData A20=IF((B20-B34>(FormulaData)0),(FormulaData)1,(FormulaData)0);A20.Name="A20";
// Total is reassigned here to the number of A flags that are set, from 0 to 20. Rule 1 of AA1 to
// AA4 reads this count, while the Val lines already hold the ranking Total. If A1 to A5 are 1 and
// the rest 0, Total is 5; a fall to 4 on the next bar sends rule 1 to AA1 or AA2.
Total=A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;Total.Name="Total";Total.SetAttrs("Width3,ColorBlack");
// An unchanged close counts as up, so Closeup and CloseDn never hold together. Within each rule,
// the white-brush series takes up closes and the filled-brush series takes down closes.
FormulaData Closeup=(@CLOSE>=REF(@CLOSE,1));Closeup.Name="Closeup";FormulaData CloseDn=(@CLOSE<REF(@CLOSE,1));CloseDn.Name="CloseDn";
// DALDARA picks the colouring rule for AA1 to AA4: 1 compares Total with the bar before, and 2 to 21
// test A1 to A20 (rule n reads A(n-1)). Any other DALDARA value leaves AA1 to AA4 as NaN, so they
// paint nothing. DALDARA is a double compared exactly, so a fractional setting matches no rule at all.
FormulaData AA1=IF((FormulaData)(DALDARA==1)&(Total<REF(Total,1))&Closeup,@STOCK,IF((FormulaData)(DALDARA==2)&(A1==(FormulaData)0)&Closeup,@STOCK,IF((FormulaData)(DALDARA==3)&(A2==(FormulaData)0)&Closeup,@STOCK,IF((FormulaData)(DALDARA==4)&(A3==(FormulaData)0)&Closeup,@STOCK,IF((FormulaData)(DALDARA==5)&(A4==(FormulaData)0)&Closeup,@STOCK,IF((FormulaData)(DALDARA==6)&(A5==(FormulaData)0)&Closeup,@STOCK,IF((FormulaData)(DALDARA==7)&(A6==(FormulaData)0)&Closeup,@STOCK,IF((FormulaData)(DALDARA==8)&(A7==(FormulaData)0)&Closeup,@STOCK,IF((FormulaData)(DALDARA==9)&(A8==(FormulaData)0)&Closeup,@STOCK,IF((FormulaData)(DALDARA==10)&(A9==(FormulaData)0)&Closeup,@STOCK,IF((FormulaData)(DALDARA==11)&(A10==(FormulaData)0)&Closeup,@STOCK,IF((FormulaData)(DALDARA==12)&(A11==(FormulaData)0)&Closeup,@STOCK,IF((FormulaData)(DALDARA==13)&(A12==(FormulaData)0)&Closeup,@STOCK,IF((FormulaData)(DALDARA==14)&(A13==(FormulaData)0)&Closeup,@STOCK,IF((FormulaData)(DALDARA==15)&(A14==(FormulaData)0)&Closeup,@STOCK,IF((FormulaData)(DALDARA==16)&(A15==(FormulaData)0)&Closeup,@STOCK,IF((FormulaData)(DALDARA==17)&(A16==(FormulaData)0)&Closeup,@STOCK,IF((FormulaData)(DALDARA==18)&(A17==(FormulaData)0)&Closeup,@STOCK,IF((FormulaData)(DALDARA==19)&(A18==(FormulaData)0)&Closeup,@STOCK,IF((FormulaData)(DALDARA==20)&(A19==(FormulaData)0)&Closeup,@STOCK,IF((FormulaData)(DALDARA==21)&(A20==(FormulaData)0)&Closeup,@STOCK,(FormulaData)double.NaN)))))))))))))))))))));AA1.Name="AA1";AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
// AA2 is AA1's partner for down closes. Together they cover every bar in the falling state,
// meaning Total dropped under rule 1 or the chosen A flag is 0; AA2 paints a dark red filled
// candle where AA1 paints a white one.
FormulaData AA2=IF((FormulaData)(DALDARA==1)&(Total<REF(Total,1))&CloseDn,@STOCK,IF((FormulaData)(DALDARA==2)&(A1==(FormulaData)0)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==3)&(A2==(FormulaData)0)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==4)&(A3==(FormulaData)0)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==5)&(A4==(FormulaData)0)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==6)&(A5==(FormulaData)0)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==7)&(A6==(FormulaData)0)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==8)&(A7==(FormulaData)0)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==9)&(A8==(FormulaData)0)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==10)&(A9==(FormulaData)0)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==11)&(A10==(FormulaData)0)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==12)&(A11==(FormulaData)0)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==13)&(A12==(FormulaData)0)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==14)&(A13==(FormulaData)0)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==15)&(A14==(FormulaData)0)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==16)&(A15==(FormulaData)0)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==17)&(A16==(FormulaData)0)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==18)&(A17==(FormulaData)0)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==19)&(A18==(FormulaData)0)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==20)&(A19==(FormulaData)0)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==21)&(A20==(FormulaData)0)&CloseDn,@STOCK,(FormulaData)double.NaN)))))))))))))))))))));AA2.Name="AA2";AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
// AA3 and AA4 take the opposite state: Total at or above its previous value, or the chosen A flag
// equal to 1. A flags are only 0 or 1, and rule 1 tests < against >=, so under rules 1 to 21 each
// bar with defined values lands in exactly one of AA1 to AA4. The order of the nested IFs does not
// matter, because DALDARA matches at most one rule.
FormulaData AA3=IF((FormulaData)(DALDARA==1)&(Total>=REF(Total,1))&Closeup,@STOCK,IF((FormulaData)(DALDARA==2)&(A1==(FormulaData)1)&Closeup,@STOCK,IF((FormulaData)(DALDARA==3)&(A2==(FormulaData)1)&Closeup,@STOCK,IF((FormulaData)(DALDARA==4)&(A3==(FormulaData)1)&Closeup,@STOCK,IF((FormulaData)(DALDARA==5)&(A4==(FormulaData)1)&Closeup,@STOCK,IF((FormulaData)(DALDARA==6)&(A5==(FormulaData)1)&Closeup,@STOCK,IF((FormulaData)(DALDARA==7)&(A6==(FormulaData)1)&Closeup,@STOCK,IF((FormulaData)(DALDARA==8)&(A7==(FormulaData)1)&Closeup,@STOCK,IF((FormulaData)(DALDARA==9)&(A8==(FormulaData)1)&Closeup,@STOCK,IF((FormulaData)(DALDARA==10)&(A9==(FormulaData)1)&Closeup,@STOCK,IF((FormulaData)(DALDARA==11)&(A10==(FormulaData)1)&Closeup,@STOCK,IF((FormulaData)(DALDARA==12)&(A11==(FormulaData)1)&Closeup,@STOCK,IF((FormulaData)(DALDARA==13)&(A12==(FormulaData)1)&Closeup,@STOCK,IF((FormulaData)(DALDARA==14)&(A13==(FormulaData)1)&Closeup,@STOCK,IF((FormulaData)(DALDARA==15)&(A14==(FormulaData)1)&Closeup,@STOCK,IF((FormulaData)(DALDARA==16)&(A15==(FormulaData)1)&Closeup,@STOCK,IF((FormulaData)(DALDARA==17)&(A16==(FormulaData)1)&Closeup,@STOCK,IF((FormulaData)(DALDARA==18)&(A17==(FormulaData)1)&Closeup,@STOCK,IF((FormulaData)(DALDARA==19)&(A18==(FormulaData)1)&Closeup,@STOCK,IF((FormulaData)(DALDARA==20)&(A19==(FormulaData)1)&Closeup,@STOCK,IF((FormulaData)(DALDARA==21)&(A20==(FormulaData)1)&Closeup,@STOCK,(FormulaData)double.NaN)))))))))))))))))))));AA3.Name="AA3";AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
// With the default DALDARA of 2, a bar where B1 is above B3 and the close fell paints through AA4
// as a blue filled candle; the same bar with a rising close uses AA3's white body.
FormulaData AA4=IF((FormulaData)(DALDARA==1)&(Total>=REF(Total,1))&CloseDn,@STOCK,IF((FormulaData)(DALDARA==2)&(A1==(FormulaData)1)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==3)&(A2==(FormulaData)1)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==4)&(A3==(FormulaData)1)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==5)&(A4==(FormulaData)1)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==6)&(A5==(FormulaData)1)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==7)&(A6==(FormulaData)1)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==8)&(A7==(FormulaData)1)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==9)&(A8==(FormulaData)1)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==10)&(A9==(FormulaData)1)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==11)&(A10==(FormulaData)1)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==12)&(A11==(FormulaData)1)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==13)&(A12==(FormulaData)1)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==14)&(A13==(FormulaData)1)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==15)&(A14==(FormulaData)1)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==16)&(A15==(FormulaData)1)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==17)&(A16==(FormulaData)1)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==18)&(A17==(FormulaData)1)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==19)&(A18==(FormulaData)1)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==20)&(A19==(FormulaData)1)&CloseDn,@STOCK,IF((FormulaData)(DALDARA==21)&(A20==(FormulaData)1)&CloseDn,@STOCK,(FormulaData)double.NaN)))))))))))))))))))));AA4.Name="AA4";AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// Rule 22 splits the close against the two short lines: below PLmn, at or above PLmx, or between
// them (or on PLmn). A close exactly on PLmn, below PLmx, is gold.
FormulaData AA5=IF((FormulaData)(DALDARA==22)&(@CLOSE<PLmn)&Closeup,@STOCK,(FormulaData)double.NaN);AA5.Name="AA5";AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
// AA6 covers a close below PLmn that is also down from the previous close, and paints a red filled
// candle where AA5 would paint a white one.
FormulaData AA6=IF((FormulaData)(DALDARA==22)&(@CLOSE<PLmn)&CloseDn,@STOCK,(FormulaData)double.NaN);AA6.Name="AA6";AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
// AA7 and AA8 take closes at or above PLmx. With DD 101 and DD1 99, a close of 101 lands here, a
// close of 100 in AA9/AA10, and 98.5 in AA5/AA6.
FormulaData AA7=IF((FormulaData)(DALDARA==22)&(@CLOSE>=PLmx)&Closeup,@STOCK,(FormulaData)double.NaN);AA7.Name="AA7";AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA8=IF((FormulaData)(DALDARA==22)&(@CLOSE>=PLmx)&CloseDn,@STOCK,(FormulaData)double.NaN);AA8.Name="AA8";AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// AA9 and AA10 cover the remaining band, PLmn ≤ close < PLmx, so rule 22's three close tests never
// overlap. When PLmn equals PLmx this band is empty, and every bar goes red or blue.
FormulaData AA9=IF((FormulaData)(DALDARA==22)&(@CLOSE>=PLmn)&(@CLOSE<PLmx)&Closeup,@STOCK,(FormulaData)double.NaN);AA9.Name="AA9";AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA10=IF((FormulaData)(DALDARA==22)&(@CLOSE>=PLmn)&(@CLOSE<PLmx)&CloseDn,@STOCK,(FormulaData)double.NaN);AA10.Name="AA10";AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// Rule 23 repeats rule 22's three-way split using MnTK and MxTK, the lower and higher of Tenkan
// and Kijun, in place of PLmn and PLmx. The colours and brushes of AA11 to AA16 match AA5 to AA10
// one for one.
FormulaData AA11=IF((FormulaData)(DALDARA==23)&(@CLOSE<MnTK)&Closeup,@STOCK,(FormulaData)double.NaN);AA11.Name="AA11";AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
FormulaData AA12=IF((FormulaData)(DALDARA==23)&(@CLOSE<MnTK)&CloseDn,@STOCK,(FormulaData)double.NaN);AA12.Name="AA12";AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
FormulaData AA13=IF((FormulaData)(DALDARA==23)&(@CLOSE>=MxTK)&Closeup,@STOCK,(FormulaData)double.NaN);AA13.Name="AA13";AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
FormulaData AA14=IF((FormulaData)(DALDARA==23)&(@CLOSE>=MxTK)&CloseDn,@STOCK,(FormulaData)double.NaN);AA14.Name="AA14";AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
// When TENKANPERIOD equals KIJUNPERIOD, MnTK equals MxTK, so AA15 and AA16 never fire and rule 23
// colours every bar red or blue.
FormulaData AA15=IF((FormulaData)(DALDARA==23)&(@CLOSE>=MnTK)&(@CLOSE<MxTK)&Closeup,@STOCK,(FormulaData)double.NaN);AA15.Name="AA15";AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
FormulaData AA16=IF((FormulaData)(DALDARA==23)&(@CLOSE>=MnTK)&(@CLOSE<MxTK)&CloseDn,@STOCK,(FormulaData)double.NaN);AA16.Name="AA16";AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
// The returned package lists, in order: the bands, the Val ladder and its fills, DD, DD1, WD and
// their fills, then AA1 to AA16. Tenkan, Kijun, the filters and both versions of Total reach the
// chart only through the Val lines and the candle series.
SETTEXTVISIBLE(AA1,false);SETTEXTVISIBLE(AA2,false);SETTEXTVISIBLE(AA3,false);SETTEXTVISIBLE(AA4,false);SETTEXTVISIBLE(AA5,false);SETTEXTVISIBLE(AA6,false);SETTEXTVISIBLE(AA7,false);SETTEXTVISIBLE(AA8,false);SETTEXTVISIBLE(AA9,false);SETTEXTVISIBLE(AA10,false);SETTEXTVISIBLE(AA11,false);SETTEXTVISIBLE(AA12,false);SETTEXTVISIBLE(AA13,false);SETTEXTVISIBLE(AA14,false);SETTEXTVISIBLE(AA15,false);SETTEXTVISIBLE(AA16,false);return new FormulaPackage(new FormulaData[]{ 
MID,HL,LL,HL2,LL2,Val7,Val6,Val5,Val4,Val3,Val2,Val1,RgnG,RgnFG,RgnCO,RgnDO,RgnRE,RgnLR,DD,DD1,WD,APCUP,APCDN,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16},""); } public override string LongName { get { return "Clouds"; } } public override string Description { get { return ""; } } } } 
