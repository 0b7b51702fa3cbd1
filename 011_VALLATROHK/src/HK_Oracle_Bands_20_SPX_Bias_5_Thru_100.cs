/*
 * For the symbol in SYM, Run takes the closing price series and measures its percentage distance
 * from twenty MA averages, with lengths 5 through 100 in steps of 5. Each distance becomes a 0/1
 * flag that is 1 when the close is at or above that average. From the flags Run derives one- and
 * two-bar lagged copies, per-length crossing signals, a combined score and a 3-bar average of that
 * score. Everything is built in one pass inside Run, with each series feeding the next. Only the
 * flags, lags, signals and scores go into the returned package, not the raw bias series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


#pragma warning disable 642

namespace VALLATRO.HK{
/// <summary>
/// Files the formula under the "HK" category.
/// </summary>
[UserCategory("HK")]
public class HK_Oracle_Bands_20_SPX_Bias_5_Thru_100 : FormulaBase
{
  /// <summary>
  /// Run reads the symbol from this field; the constructor registers a parameter of the same name.
  /// </summary>
  public string SYM = "";

  public HK_Oracle_Bands_20_SPX_Bias_5_Thru_100()
  {
    // Declares SYM as a symbol-typed parameter with "SPY" as its default value.
    AddParam("SYM", "SPY", "", "", "", FormulaParamType.Symbol);
  }
 
  public override FormulaPackage Run(IDataProvider DP) 
  {
    // Stores the supplied provider on the base class before FML builds any series.
    DataProvider=DP;

    // Takes the "C" column of SYM as the source series that every later line derives from. Each
    // series gets a Name, which labels it in the output.
    FormulaData SCl=FML(SYM,"C"); SCl.Name="SCl";
    
    // Bias is the close's percentage distance from its n-bar MA: (close − MA) / MA × 100. For
    // example, a close of 105 against an MA of 100 gives 5, and a close of 95 gives −5. The same
    // pattern repeats for n = 5, 10, …, 100.
    FormulaData BIAS1=(SCl-MA(SCl,5))/MA(SCl,5)*100; BIAS1.Name="BIAS1";
    FormulaData BIAS2=(SCl-MA(SCl,10))/MA(SCl,10)*100; BIAS2.Name="BIAS2";
    FormulaData BIAS3=(SCl-MA(SCl,15))/MA(SCl,15)*100; BIAS3.Name="BIAS3";
    FormulaData BIAS4=(SCl-MA(SCl,20))/MA(SCl,20)*100; BIAS4.Name="BIAS4";
    FormulaData BIAS5=(SCl-MA(SCl,25))/MA(SCl,25)*100; BIAS5.Name="BIAS5";
    FormulaData BIAS6=(SCl-MA(SCl,30))/MA(SCl,30)*100; BIAS6.Name="BIAS6";
    FormulaData BIAS7=(SCl-MA(SCl,35))/MA(SCl,35)*100; BIAS7.Name="BIAS7";
    FormulaData BIAS8=(SCl-MA(SCl,40))/MA(SCl,40)*100; BIAS8.Name="BIAS8";
    FormulaData BIAS9=(SCl-MA(SCl,45))/MA(SCl,45)*100; BIAS9.Name="BIAS9";
    FormulaData BIAS10=(SCl-MA(SCl,50))/MA(SCl,50)*100; BIAS10.Name="BIAS10";
    FormulaData BIAS11=(SCl-MA(SCl,55))/MA(SCl,55)*100; BIAS11.Name="BIAS11";
    FormulaData BIAS12=(SCl-MA(SCl,60))/MA(SCl,60)*100; BIAS12.Name="BIAS12";
    FormulaData BIAS13=(SCl-MA(SCl,65))/MA(SCl,65)*100; BIAS13.Name="BIAS13";
    FormulaData BIAS14=(SCl-MA(SCl,70))/MA(SCl,70)*100; BIAS14.Name="BIAS14";
    FormulaData BIAS15=(SCl-MA(SCl,75))/MA(SCl,75)*100; BIAS15.Name="BIAS15";
    FormulaData BIAS16=(SCl-MA(SCl,80))/MA(SCl,80)*100; BIAS16.Name="BIAS16";
    FormulaData BIAS17=(SCl-MA(SCl,85))/MA(SCl,85)*100; BIAS17.Name="BIAS17";
    FormulaData BIAS18=(SCl-MA(SCl,90))/MA(SCl,90)*100; BIAS18.Name="BIAS18";
    FormulaData BIAS19=(SCl-MA(SCl,95))/MA(SCl,95)*100; BIAS19.Name="BIAS19";
    FormulaData BIAS20=(SCl-MA(SCl,100))/MA(SCl,100)*100; BIAS20.Name="BIAS20";
    
    // A bias of exactly 0 counts as 1, so a close equal to its average is treated as above it. For
    // example, BIAS1 = −0.3 gives A1 = 0, and BIAS1 = 0 gives A1 = 1.
    FormulaData A1=IF(BIAS1>=0,1,0); A1.Name="A1";
    FormulaData A2=IF(BIAS2>=0,1,0); A2.Name="A2";
    FormulaData A3=IF(BIAS3>=0,1,0); A3.Name="A3";
    FormulaData A4=IF(BIAS4>=0,1,0); A4.Name="A4";
    FormulaData A5=IF(BIAS5>=0,1,0); A5.Name="A5";
    FormulaData A6=IF(BIAS6>=0,1,0); A6.Name="A6";
    FormulaData A7=IF(BIAS7>=0,1,0); A7.Name="A7";
    FormulaData A8=IF(BIAS8>=0,1,0); A8.Name="A8";
    FormulaData A9=IF(BIAS9>=0,1,0); A9.Name="A9";
    FormulaData A10=IF(BIAS10>=0,1,0); A10.Name="A10";
    FormulaData A11=IF(BIAS11>=0,1,0); A11.Name="A11";
    FormulaData A12=IF(BIAS12>=0,1,0); A12.Name="A12";
    FormulaData A13=IF(BIAS13>=0,1,0); A13.Name="A13";
    FormulaData A14=IF(BIAS14>=0,1,0); A14.Name="A14";
    FormulaData A15=IF(BIAS15>=0,1,0); A15.Name="A15";
    FormulaData A16=IF(BIAS16>=0,1,0); A16.Name="A16";
    FormulaData A17=IF(BIAS17>=0,1,0); A17.Name="A17";
    FormulaData A18=IF(BIAS18>=0,1,0); A18.Name="A18";
    FormulaData A19=IF(BIAS19>=0,1,0); A19.Name="A19";
    FormulaData A20=IF(BIAS20>=0,1,0); A20.Name="A20";

    // REF shifts a flag back by the given number of bars. R1 holds the flag from one bar earlier
    // and R2 the flag from two bars earlier, for each of the twenty lengths.
    FormulaData R1A1=REF(A1,1); R1A1.Name="R1A1";
    FormulaData R2A1=REF(A1,2); R2A1.Name="R2A1";

    FormulaData R1A2=REF(A2,1); R1A2.Name="R1A2";
    FormulaData R2A2=REF(A2,2); R2A2.Name="R2A2";

    FormulaData R1A3=REF(A3,1); R1A3.Name="R1A3";
    FormulaData R2A3=REF(A3,2);  R2A3.Name="R2A3";

    FormulaData R1A4=REF(A4,1); R1A4.Name="R1A4";
    FormulaData R2A4=REF(A4,2); R2A4.Name="R2A4";

    FormulaData R1A5=REF(A5,1); R1A5.Name="R1A5";
    FormulaData R2A5=REF(A5,2); R2A5.Name="R2A5";

    FormulaData R1A6=REF(A6,1); R1A6.Name="R1A6";
    FormulaData R2A6=REF(A6,2); R2A6.Name="R2A6";

    FormulaData R1A7=REF(A7,1); R1A7.Name="R1A7";
    FormulaData R2A7=REF(A7,2); R2A7.Name="R2A7";

    FormulaData R1A8=REF(A8,1); R1A8.Name="R1A8";
    FormulaData R2A8=REF(A8,2); R2A8.Name="R2A8";

    FormulaData R1A9=REF(A9,1); R1A9.Name="R1A9";
    FormulaData R2A9=REF(A9,2); R2A9.Name="R2A9";

    FormulaData R1A10=REF(A10,1); R1A10.Name="R1A10";
    FormulaData R2A10=REF(A10,2); R2A10.Name="R2A10";

    FormulaData R1A11=REF(A11,1); R1A11.Name="R1A11";
    FormulaData R2A11=REF(A11,2); R2A11.Name="R2A11";

    FormulaData R1A12=REF(A12,1); R1A12.Name="R1A12";
    FormulaData R2A12=REF(A12,2); R2A12.Name="R2A12";

    FormulaData R1A13=REF(A13,1); R1A13.Name="R1A13";
    FormulaData R2A13=REF(A13,2); R2A13.Name="R2A13";

    FormulaData R1A14=REF(A14,1); R1A14.Name="R1A14";
    FormulaData R2A14=REF(A14,2); R2A14.Name="R2A14";

    FormulaData R1A15=REF(A15,1); R1A15.Name="R1A15";
    FormulaData R2A15=REF(A15,2); R2A15.Name="R2A15";

    FormulaData R1A16=REF(A16,1); R1A16.Name="R1A16";
    FormulaData R2A16=REF(A16,2); R2A16.Name="R2A16";

    FormulaData R1A17=REF(A17,1); R1A17.Name="R1A17";
    FormulaData R2A17=REF(A17,2); R2A17.Name="R2A17";

    FormulaData R1A18=REF(A18,1); R1A18.Name="R1A18";
    FormulaData R2A18=REF(A18,2); R2A18.Name="R2A18";

    FormulaData R1A19=REF(A19,1); R1A19.Name="R1A19";
    FormulaData R2A19=REF(A19,2); R2A19.Name="R2A19";

    FormulaData R1A20=REF(A20,1); R1A20.Name="R1A20";
    FormulaData R2A20=REF(A20,2); R2A20.Name="R2A20";

    // Compares each flag with its value one bar earlier. A change from 0 to 1 gives 1, a change
    // from 1 to 0 gives −1, and an unchanged flag gives 0. For example, A1 going 0, 1, 1, 0 gives
    // signals ?, 1, 0, −1. This inlines REF(A1,1) rather than reusing R1A1, so both must be edited
    // together if the lag changes.
    FormulaData A1Sig=IF(A1==1&REF(A1,1)==0,1,IF(A1==0&REF(A1,1)==1,-1,0)); A1Sig.Name="A1Sig";
    FormulaData A2Sig=IF(A2==1&REF(A2,1)==0,1,IF(A2==0&REF(A2,1)==1,-1,0)); A2Sig.Name="A2Sig";
    FormulaData A3Sig=IF(A3==1&REF(A3,1)==0,1,IF(A3==0&REF(A3,1)==1,-1,0)); A3Sig.Name="A3Sig";
    FormulaData A4Sig=IF(A4==1&REF(A4,1)==0,1,IF(A4==0&REF(A4,1)==1,-1,0)); A4Sig.Name="A4Sig";
    FormulaData A5Sig=IF(A5==1&REF(A5,1)==0,1,IF(A5==0&REF(A5,1)==1,-1,0)); A5Sig.Name="A5Sig";
    FormulaData A6Sig=IF(A6==1&REF(A6,1)==0,1,IF(A6==0&REF(A6,1)==1,-1,0)); A6Sig.Name="A6Sig";
    FormulaData A7Sig=IF(A7==1&REF(A7,1)==0,1,IF(A7==0&REF(A7,1)==1,-1,0)); A7Sig.Name="A7Sig";
    FormulaData A8Sig=IF(A8==1&REF(A8,1)==0,1,IF(A8==0&REF(A8,1)==1,-1,0)); A8Sig.Name="A8Sig";
    FormulaData A9Sig=IF(A9==1&REF(A9,1)==0,1,IF(A9==0&REF(A9,1)==1,-1,0)); A9Sig.Name="A9Sig";
    FormulaData A10Sig=IF(A10==1&REF(A10,1)==0,1,IF(A10==0&REF(A10,1)==1,-1,0)); A10Sig.Name="A10Sig";
    FormulaData A11Sig=IF(A11==1&REF(A11,1)==0,1,IF(A11==0&REF(A11,1)==1,-1,0)); A11Sig.Name="A11Sig";
    FormulaData A12Sig=IF(A12==1&REF(A12,1)==0,1,IF(A12==0&REF(A12,1)==1,-1,0)); A12Sig.Name="A12Sig";
    FormulaData A13Sig=IF(A13==1&REF(A13,1)==0,1,IF(A13==0&REF(A13,1)==1,-1,0)); A13Sig.Name="A13Sig";
    FormulaData A14Sig=IF(A14==1&REF(A14,1)==0,1,IF(A14==0&REF(A14,1)==1,-1,0)); A14Sig.Name="A14Sig";
    FormulaData A15Sig=IF(A15==1&REF(A15,1)==0,1,IF(A15==0&REF(A15,1)==1,-1,0)); A15Sig.Name="A15Sig";
    FormulaData A16Sig=IF(A16==1&REF(A16,1)==0,1,IF(A16==0&REF(A16,1)==1,-1,0)); A16Sig.Name="A16Sig";
    FormulaData A17Sig=IF(A17==1&REF(A17,1)==0,1,IF(A17==0&REF(A17,1)==1,-1,0)); A17Sig.Name="A17Sig";
    FormulaData A18Sig=IF(A18==1&REF(A18,1)==0,1,IF(A18==0&REF(A18,1)==1,-1,0)); A18Sig.Name="A18Sig";
    FormulaData A19Sig=IF(A19==1&REF(A19,1)==0,1,IF(A19==0&REF(A19,1)==1,-1,0)); A19Sig.Name="A19Sig";
    FormulaData A20Sig=IF(A20==1&REF(A20,1)==0,1,IF(A20==0&REF(A20,1)==1,-1,0)); A20Sig.Name="A20Sig";
  
    // Adds the twenty flags, which gives 0 to 20, and multiplies the sum by 20, giving a range of
    // 0 to 400. For example, 13 closes at or above their averages give 260. The attribute string
    // styles this line.
    FormulaData Total=(A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20)*20; Total.Name="Total"; Total.SetAttrs("width2,ColorBlack");
    // A 3-bar MA of the score, drawn in red. If Total runs 260, 280, 300, TotalA is 280 on the
    // third bar.
    FormulaData TotalA=MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
  
    // The array order sets the order of outputs: flags first, then the lags, then the signals,
    // then the two scores. The empty string is passed as the package's second argument.
    return new FormulaPackage(new FormulaData[]
    {A1,A2,A3,A4,A5,A6,A7,A8,A9,A10,A11,A12,A13,A14,A15,A16,A17,A18,A19,A20,
R1A1,R2A1,R1A2,R2A2,R1A3,R2A3,R1A4,R2A4,R1A5,R2A5,R1A6,R2A6,R1A7,R2A7,R1A8,R2A8,R1A9,R2A9,R1A10,R2A10,R1A11,R2A11,R1A12,R2A12,R1A13,R2A13,R1A14,R2A14,R1A15,R2A15,R1A16,R2A16,R1A17,R2A17,R1A18,R2A18,R1A19,R2A19,R1A20,R2A20,
    A1Sig,A2Sig,A3Sig,A4Sig,A5Sig,A6Sig,A7Sig,A8Sig,A9Sig,A10Sig,A11Sig,A12Sig,A13Sig,A14Sig,A15Sig,A16Sig,A17Sig,A18Sig,A19Sig,A20Sig,
Total,TotalA
    },"");
  }

  /// <summary>
  /// Name and description shown for the formula; LongName is "Template" and the description is left
  /// empty.
  /// </summary>
  public override string LongName {get{return "Template";}}       
  public override string Description {get{return "";}}
}//class
}//NameSpace
