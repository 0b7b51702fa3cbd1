/*
 * Scores each bar by how five series built from another symbol's prices are ordered. Run loads
 * price series for the symbol in SYM1 and takes the close plus four midpoint lines set by LENGTH1
 * and LENGTH2. It tests their strict order against fixed chains, each worth a score from -10 to
 * 10. Chains of equal score are summed into one group series, and the groups are added into Total.
 * Each group also drives one filled band whose height equals its score.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK{
/// <summary>
/// Indicator over an external symbol; the constructor registers the symbol and the two window
/// lengths that Run reads.
/// </summary>
[UserCategory("HK")]


public class HK_Ichimoku_Rank_Index:FormulaBase{

    /// <summary>
    /// Symbol whose prices feed every series in Run; it starts empty, and the constructor registers
    /// a parameter of the same name with default SPY.
    /// </summary>
    public string SYM1="";



   /// <summary>
   /// Window lengths for the short and long midpoints; LENGTH2 also sets the longest window (twice
   /// its value) and the lag applied to SMA4 and SMA5. As double fields with no initializer they
   /// hold 0 until assigned.
   /// </summary>
   public double LENGTH1, LENGTH2;
    //Constructor for setting default parameter value
    public HK_Ichimoku_Rank_Index(){

        // Each parameter is registered with its default given as a string: SYM1 defaults to SPY,
        // Length1 to 9 and Length2 to 26, the two lengths with the ABSOLUTE type.
        AddParam("SYM1","SPY","","","",FormulaParamType.STRING);
        AddParam("Length1","9","0","100","",FormulaParamType.ABSOLUTE);
        AddParam("Length2","26","0","200","",FormulaParamType.ABSOLUTE);
    }
    /// <summary> 
    /// Implementation of HK Ichimoku Rank Index
    /// </summary> 
    /// <returns>  </returns>
    public override FormulaPackage Run(IDataProvider DP){
        // The provider is stored on this instance before any FML call or other FormulaBase helper
        // runs below.
        DataProvider=DP;
        // High, low, close and open series of SYM1, each given a name.
        FormulaData SH=FML(SYM1,"H");SH.Name="SH";
        FormulaData SL=FML(SYM1,"L");SL.Name="SL";
        FormulaData SC=FML(SYM1,"C");SC.Name="SC";
        FormulaData SO=FML(SYM1,"O");SO.Name="SO";
// The first of the five compared series is the close of SYM1 itself, taken through Clone.
FormulaData SMA1=(SC.Clone());SMA1.Name="SMA1";
// Midpoint of the highest high and lowest low over LENGTH1 bars: with a highest high of 110 and a
// lowest low of 100 over the last 9 bars, SMA2 is 105.
FormulaData SMA2=(FormulaBase.HHV(SH,LENGTH1)+FormulaBase.LLV(SL,LENGTH1))/2;SMA2.Name="SMA2";
// Same midpoint over the longer LENGTH2 window, 26 bars by default.
FormulaData SMA3=(FormulaBase.HHV(SH,LENGTH2)+FormulaBase.LLV(SL,LENGTH2))/2;SMA3.Name="SMA3";
// Average of SMA2 and SMA3, read LENGTH2 bars back through REF, so the current bar uses the value
// formed 26 bars earlier by default. If SMA2 was 105 and SMA3 was 101 then, SMA4 is 103 now.
FormulaData SMA4=FormulaBase.REF((SMA2+SMA3)/2,LENGTH2);SMA4.Name="SMA4";
// Midpoint over 2*LENGTH2 bars, 52 by default, lagged by LENGTH2 in the same way; SMA1 to SMA5
// follow the usual Ichimoku close, conversion, base and two leading-span lines.
FormulaData SMA5=FormulaBase.REF((FormulaBase.HHV(SH,2*LENGTH2)+FormulaBase.LLV(SL,2*LENGTH2))/2,LENGTH2);SMA5.Name="SMA5";
// Each IF below returns its score on bars where one complete strict chain over all five series
// holds, and 0 otherwise. Two different full chains can't hold on the same bar, and no chain
// appears twice, so at most one condition across all groups is nonzero. A tie between any two
// series fails every chain and leaves every group at 0. P10 is the fully ascending stack.
FormulaData P10=FormulaBase.IF((SMA1>SMA2)&(SMA2>SMA3)&(SMA3>SMA4)&(SMA4>SMA5),10,0);P10.Name="P10";
FormulaData Con9A=FormulaBase.IF((SMA1>SMA2)&(SMA2>SMA3)&(SMA3>SMA5)&(SMA5>SMA4),9,0);Con9A.Name="Con9A";
FormulaData Con9B=FormulaBase.IF((SMA1>SMA3)&(SMA3>SMA2)&(SMA2>SMA4)&(SMA4>SMA5),9,0);Con9B.Name="Con9B";
FormulaData Con9C=FormulaBase.IF((SMA2>SMA1)&(SMA1>SMA3)&(SMA3>SMA4)&(SMA4>SMA5),9,0);Con9C.Name="Con9C";
FormulaData Con9D=FormulaBase.IF((SMA1>SMA2)&(SMA2>SMA4)&(SMA4>SMA3)&(SMA3>SMA5),9,0);Con9D.Name="Con9D";
// Because its chains are exclusive, summing a group just picks the one that matched, so P9 is
// either 9 or 0.
FormulaData P9=Con9A+Con9B+Con9C+Con9D;P9.Name="P9";
FormulaData Con8A=FormulaBase.IF((SMA1>SMA3)&(SMA3>SMA2)&(SMA2>SMA5)&(SMA5>SMA4),8,0);Con8A.Name="Con8A";
FormulaData Con8B=FormulaBase.IF((SMA2>SMA1)&(SMA1>SMA3)&(SMA3>SMA5)&(SMA5>SMA4),8,0);Con8B.Name="Con8B";
FormulaData Con8C=FormulaBase.IF((SMA2>SMA1)&(SMA1>SMA4)&(SMA4>SMA3)&(SMA3>SMA5),8,0);Con8C.Name="Con8C";
FormulaData P8=Con8A+Con8B+Con8C;P8.Name="P8";
FormulaData Con7A=FormulaBase.IF((SMA1>SMA2)&(SMA2>SMA5)&(SMA5>SMA3)&(SMA3>SMA4),7,0);Con7A.Name="Con7A";
// With SMA2 110, SMA3 108, SMA1 105, SMA4 100 and SMA5 95 this chain holds, so P7 is 7 and every
// other group is 0.
FormulaData Con7B=FormulaBase.IF((SMA2>SMA3)&(SMA3>SMA1)&(SMA1>SMA4)&(SMA4>SMA5),7,0);Con7B.Name="Con7B";
FormulaData Con7C=FormulaBase.IF((SMA3>SMA1)&(SMA1>SMA2)&(SMA2>SMA4)&(SMA4>SMA5),7,0);Con7C.Name="Con7C";
FormulaData Con7D=FormulaBase.IF((SMA1>SMA2)&(SMA2>SMA4)&(SMA4>SMA5)&(SMA5>SMA3),7,0);Con7D.Name="Con7D";
FormulaData Con7E=FormulaBase.IF((SMA1>SMA3)&(SMA3>SMA4)&(SMA4>SMA2)&(SMA2>SMA5),7,0);Con7E.Name="Con7E";
FormulaData Con7F=FormulaBase.IF((SMA1>SMA4)&(SMA4>SMA2)&(SMA2>SMA3)&(SMA3>SMA5),7,0);Con7F.Name="Con7F";
FormulaData P7=Con7A+Con7B+Con7C+Con7D+Con7E+Con7F;P7.Name="P7";
FormulaData Con6A=FormulaBase.IF((SMA2>SMA1)&(SMA1>SMA5)&(SMA5>SMA3)&(SMA3>SMA4),6,0);Con6A.Name="Con6A";
FormulaData Con6B=FormulaBase.IF((SMA2>SMA3)&(SMA3>SMA1)&(SMA1>SMA5)&(SMA5>SMA4),6,0);Con6B.Name="Con6B";
FormulaData Con6C=FormulaBase.IF((SMA3>SMA1)&(SMA1>SMA2)&(SMA2>SMA5)&(SMA5>SMA4),6,0);Con6C.Name="Con6C";
FormulaData Con6D=FormulaBase.IF((SMA3>SMA2)&(SMA2>SMA1)&(SMA1>SMA4)&(SMA4>SMA5),6,0);Con6D.Name="Con6D";
FormulaData Con6E=FormulaBase.IF((SMA1>SMA2)&(SMA2>SMA5)&(SMA5>SMA4)&(SMA4>SMA3),6,0);Con6E.Name="Con6E";
FormulaData Con6F=FormulaBase.IF((SMA1>SMA4)&(SMA4>SMA3)&(SMA3>SMA2)&(SMA2>SMA5),6,0);Con6F.Name="Con6F";
FormulaData Con6G=FormulaBase.IF((SMA2>SMA1)&(SMA1>SMA4)&(SMA4>SMA5)&(SMA5>SMA3),6,0);Con6G.Name="Con6G";
FormulaData P6=Con6A+Con6B+Con6C+Con6D+Con6E+Con6F+Con6G;P6.Name="P6";
FormulaData Con5A=FormulaBase.IF((SMA1>SMA3)&(SMA3>SMA5)&(SMA5>SMA2)&(SMA2>SMA4),5,0);Con5A.Name="Con5A";
FormulaData Con5B=FormulaBase.IF((SMA3>SMA2)&(SMA2>SMA1)&(SMA1>SMA5)&(SMA5>SMA4),5,0);Con5B.Name="Con5B";
FormulaData Con5C=FormulaBase.IF((SMA2>SMA1)&(SMA1>SMA5)&(SMA5>SMA4)&(SMA4>SMA3),5,0);Con5C.Name="Con5C";
FormulaData Con5D=FormulaBase.IF((SMA3>SMA1)&(SMA1>SMA4)&(SMA4>SMA2)&(SMA2>SMA5),5,0);Con5D.Name="Con5D";
FormulaData Con5E=FormulaBase.IF((SMA1>SMA4)&(SMA4>SMA2)&(SMA2>SMA5)&(SMA5>SMA3),5,0);Con5E.Name="Con5E";
FormulaData Con5F=FormulaBase.IF((SMA2>SMA4)&(SMA4>SMA1)&(SMA1>SMA3)&(SMA3>SMA5),5,0);Con5F.Name="Con5F";
FormulaData P5=Con5A+Con5B+Con5C+Con5D+Con5E+Con5F;P5.Name="P5";
FormulaData Con4A=FormulaBase.IF((SMA1>SMA5)&(SMA5>SMA2)&(SMA2>SMA3)&(SMA3>SMA4),4,0);Con4A.Name="Con4A";
FormulaData Con4B=FormulaBase.IF((SMA1>SMA3)&(SMA3>SMA4)&(SMA4>SMA5)&(SMA5>SMA2),4,0);Con4B.Name="Con4B";
FormulaData Con4C=FormulaBase.IF((SMA2>SMA3)&(SMA3>SMA4)&(SMA4>SMA1)&(SMA1>SMA5),4,0);Con4C.Name="Con4C";
FormulaData Con4D=FormulaBase.IF((SMA4>SMA1)&(SMA1>SMA2)&(SMA2>SMA3)&(SMA3>SMA5),4,0);Con4D.Name="Con4D";
FormulaData P4=Con4A+Con4B+Con4C+Con4D;P4.Name="P4";
FormulaData Con3A=FormulaBase.IF((SMA1>SMA5)&(SMA5>SMA3)&(SMA3>SMA2)&(SMA2>SMA4),3,0);Con3A.Name="Con3A";
FormulaData Con3B=FormulaBase.IF((SMA3>SMA1)&(SMA1>SMA5)&(SMA5>SMA2)&(SMA2>SMA4),3,0);Con3B.Name="Con3B";
FormulaData Con3C=FormulaBase.IF((SMA1>SMA5)&(SMA5>SMA2)&(SMA2>SMA4)&(SMA4>SMA3),3,0);Con3C.Name="Con3C";
FormulaData Con3D=FormulaBase.IF((SMA1>SMA3)&(SMA3>SMA5)&(SMA5>SMA4)&(SMA4>SMA2),3,0);Con3D.Name="Con3D";
FormulaData Con3E=FormulaBase.IF((SMA3>SMA2)&(SMA2>SMA4)&(SMA4>SMA1)&(SMA1>SMA5),3,0);Con3E.Name="Con3E";
FormulaData Con3F=FormulaBase.IF((SMA1>SMA4)&(SMA4>SMA3)&(SMA3>SMA5)&(SMA5>SMA2),3,0);Con3F.Name="Con3F";
FormulaData Con3G=FormulaBase.IF((SMA2>SMA4)&(SMA4>SMA1)&(SMA1>SMA5)&(SMA5>SMA3),3,0);Con3G.Name="Con3G";
FormulaData Con3H=FormulaBase.IF((SMA2>SMA4)&(SMA4>SMA3)&(SMA3>SMA1)&(SMA1>SMA5),3,0);Con3H.Name="Con3H";
FormulaData Con3I=FormulaBase.IF((SMA4>SMA1)&(SMA1>SMA3)&(SMA3>SMA2)&(SMA2>SMA5),3,0);Con3I.Name="Con3I";
FormulaData Con3J=FormulaBase.IF((SMA4>SMA2)&(SMA2>SMA1)&(SMA1>SMA3)&(SMA3>SMA5),3,0);Con3J.Name="Con3J";
FormulaData P3=Con3A+Con3B+Con3C+Con3D+Con3E+Con3F+Con3G+Con3H+Con3I+Con3J;P3.Name="P3";
FormulaData Con2A=FormulaBase.IF((SMA2>SMA5)&(SMA5>SMA1)&(SMA1>SMA3)&(SMA3>SMA4),2,0);Con2A.Name="Con2A";
FormulaData Con2B=FormulaBase.IF((SMA2>SMA3)&(SMA3>SMA5)&(SMA5>SMA1)&(SMA1>SMA4),2,0);Con2B.Name="Con2B";
FormulaData Con2C=FormulaBase.IF((SMA3>SMA1)&(SMA1>SMA4)&(SMA4>SMA5)&(SMA5>SMA2),2,0);Con2C.Name="Con2C";
FormulaData Con2D=FormulaBase.IF((SMA1>SMA4)&(SMA4>SMA5)&(SMA5>SMA2)&(SMA2>SMA3),2,0);Con2D.Name="Con2D";
FormulaData Con2E=FormulaBase.IF((SMA3>SMA4)&(SMA4>SMA1)&(SMA1>SMA2)&(SMA2>SMA5),2,0);Con2E.Name="Con2E";
FormulaData Con2F=FormulaBase.IF((SMA4>SMA1)&(SMA1>SMA2)&(SMA2>SMA5)&(SMA5>SMA3),2,0);Con2F.Name="Con2F";
FormulaData P2=Con2A+Con2B+Con2C+Con2D+Con2E+Con2F;P2.Name="P2";
// The positive groups hold 57 chains in all. Six of the 120 possible orders appear in no group and
// score 0, for example SMA1>SMA5>SMA4>SMA3>SMA2 and its reverse SMA2>SMA3>SMA4>SMA5>SMA1.
FormulaData Con1A=FormulaBase.IF((SMA3>SMA2)&(SMA2>SMA5)&(SMA5>SMA1)&(SMA1>SMA4),1,0);Con1A.Name="Con1A";
FormulaData Con1B=FormulaBase.IF((SMA1>SMA5)&(SMA5>SMA3)&(SMA3>SMA4)&(SMA4>SMA2),1,0);Con1B.Name="Con1B";
FormulaData Con1C=FormulaBase.IF((SMA2>SMA5)&(SMA5>SMA1)&(SMA1>SMA4)&(SMA4>SMA3),1,0);Con1C.Name="Con1C";
FormulaData Con1D=FormulaBase.IF((SMA3>SMA1)&(SMA1>SMA5)&(SMA5>SMA4)&(SMA4>SMA2),1,0);Con1D.Name="Con1D";
FormulaData Con1E=FormulaBase.IF((SMA1>SMA5)&(SMA5>SMA4)&(SMA4>SMA2)&(SMA2>SMA3),1,0);Con1E.Name="Con1E";
FormulaData Con1F=FormulaBase.IF((SMA1>SMA4)&(SMA4>SMA5)&(SMA5>SMA3)&(SMA3>SMA2),1,0);Con1F.Name="Con1F";
FormulaData Con1G=FormulaBase.IF((SMA3>SMA4)&(SMA4>SMA2)&(SMA2>SMA1)&(SMA1>SMA5),1,0);Con1G.Name="Con1G";
FormulaData Con1H=FormulaBase.IF((SMA4>SMA2)&(SMA2>SMA1)&(SMA1>SMA5)&(SMA5>SMA3),1,0);Con1H.Name="Con1H";
FormulaData Con1I=FormulaBase.IF((SMA4>SMA2)&(SMA2>SMA3)&(SMA3>SMA1)&(SMA1>SMA5),1,0);Con1I.Name="Con1I";
FormulaData Con1J=FormulaBase.IF((SMA4>SMA3)&(SMA3>SMA1)&(SMA1>SMA2)&(SMA2>SMA5),1,0);Con1J.Name="Con1J";
FormulaData P1=Con1A+Con1B+Con1C+Con1D+Con1E+Con1F+Con1G+Con1H+Con1I+Con1J;P1.Name="P1";
// Each negative chain is the exact reverse of a positive chain of the same size, so reversing the
// order of all five series flips the sign of the score; ConM1A, for instance, reverses Con1I.
FormulaData ConM1A=FormulaBase.IF((SMA5>SMA1)&(SMA1>SMA3)&(SMA3>SMA2)&(SMA2>SMA4),-1,0);ConM1A.Name="ConM1A";
FormulaData ConM1B=FormulaBase.IF((SMA5>SMA2)&(SMA2>SMA1)&(SMA1>SMA3)&(SMA3>SMA4),-1,0);ConM1B.Name="ConM1B";
FormulaData ConM1C=FormulaBase.IF((SMA3>SMA5)&(SMA5>SMA1)&(SMA1>SMA2)&(SMA2>SMA4),-1,0);ConM1C.Name="ConM1C";
FormulaData ConM1D=FormulaBase.IF((SMA5>SMA1)&(SMA1>SMA2)&(SMA2>SMA4)&(SMA4>SMA3),-1,0);ConM1D.Name="ConM1D";
FormulaData ConM1E=FormulaBase.IF((SMA2>SMA3)&(SMA3>SMA5)&(SMA5>SMA4)&(SMA4>SMA1),-1,0);ConM1E.Name="ConM1E";
FormulaData ConM1F=FormulaBase.IF((SMA3>SMA2)&(SMA2>SMA4)&(SMA4>SMA5)&(SMA5>SMA1),-1,0);ConM1F.Name="ConM1F";
FormulaData ConM1G=FormulaBase.IF((SMA2>SMA4)&(SMA4>SMA5)&(SMA5>SMA1)&(SMA1>SMA3),-1,0);ConM1G.Name="ConM1G";
FormulaData ConM1H=FormulaBase.IF((SMA2>SMA4)&(SMA4>SMA3)&(SMA3>SMA5)&(SMA5>SMA1),-1,0);ConM1H.Name="ConM1H";
FormulaData ConM1I=FormulaBase.IF((SMA3>SMA4)&(SMA4>SMA1)&(SMA1>SMA5)&(SMA5>SMA2),-1,0);ConM1I.Name="ConM1I";
FormulaData ConM1J=FormulaBase.IF((SMA4>SMA1)&(SMA1>SMA5)&(SMA5>SMA2)&(SMA2>SMA3),-1,0);ConM1J.Name="ConM1J";
FormulaData M1=ConM1A+ConM1B+ConM1C+ConM1D+ConM1E+ConM1F+ConM1G+ConM1H+ConM1I+ConM1J;M1.Name="M1";
FormulaData ConM2A=FormulaBase.IF((SMA5>SMA2)&(SMA2>SMA1)&(SMA1>SMA4)&(SMA4>SMA3),-2,0);ConM2A.Name="ConM2A";
FormulaData ConM2B=FormulaBase.IF((SMA3>SMA5)&(SMA5>SMA2)&(SMA2>SMA1)&(SMA1>SMA4),-2,0);ConM2B.Name="ConM2B";
FormulaData ConM2C=FormulaBase.IF((SMA3>SMA2)&(SMA2>SMA5)&(SMA5>SMA4)&(SMA4>SMA1),-2,0);ConM2C.Name="ConM2C";
FormulaData ConM2D=FormulaBase.IF((SMA2>SMA5)&(SMA5>SMA4)&(SMA4>SMA1)&(SMA1>SMA3),-2,0);ConM2D.Name="ConM2D";
FormulaData ConM2E=FormulaBase.IF((SMA4>SMA1)&(SMA1>SMA5)&(SMA5>SMA3)&(SMA3>SMA2),-2,0);ConM2E.Name="ConM2E";
FormulaData ConM2F=FormulaBase.IF((SMA4>SMA3)&(SMA3>SMA1)&(SMA1>SMA5)&(SMA5>SMA2),-2,0);ConM2F.Name="ConM2F";
FormulaData M2=ConM2A+ConM2B+ConM2C+ConM2D+ConM2E+ConM2F;M2.Name="M2";
FormulaData ConM3A=FormulaBase.IF((SMA5>SMA2)&(SMA2>SMA3)&(SMA3>SMA1)&(SMA1>SMA4),-3,0);ConM3A.Name="ConM3A";
FormulaData ConM3B=FormulaBase.IF((SMA5>SMA3)&(SMA3>SMA1)&(SMA1>SMA2)&(SMA2>SMA4),-3,0);ConM3B.Name="ConM3B";
FormulaData ConM3C=FormulaBase.IF((SMA5>SMA1)&(SMA1>SMA3)&(SMA3>SMA4)&(SMA4>SMA2),-3,0);ConM3C.Name="ConM3C";
FormulaData ConM3D=FormulaBase.IF((SMA2>SMA5)&(SMA5>SMA3)&(SMA3>SMA4)&(SMA4>SMA1),-3,0);ConM3D.Name="ConM3D";
FormulaData ConM3E=FormulaBase.IF((SMA3>SMA5)&(SMA5>SMA1)&(SMA1>SMA4)&(SMA4>SMA2),-3,0);ConM3E.Name="ConM3E";
FormulaData ConM3F=FormulaBase.IF((SMA5>SMA1)&(SMA1>SMA4)&(SMA4>SMA2)&(SMA2>SMA3),-3,0);ConM3F.Name="ConM3F";
FormulaData ConM3G=FormulaBase.IF((SMA2>SMA4)&(SMA4>SMA5)&(SMA5>SMA3)&(SMA3>SMA1),-3,0);ConM3G.Name="ConM3G";
FormulaData ConM3H=FormulaBase.IF((SMA3>SMA4)&(SMA4>SMA2)&(SMA2>SMA5)&(SMA5>SMA1),-3,0);ConM3H.Name="ConM3H";
FormulaData ConM3I=FormulaBase.IF((SMA4>SMA2)&(SMA2>SMA5)&(SMA5>SMA1)&(SMA1>SMA3),-3,0);ConM3I.Name="ConM3I";
FormulaData ConM3J=FormulaBase.IF((SMA4>SMA2)&(SMA2>SMA3)&(SMA3>SMA5)&(SMA5>SMA1),-3,0);ConM3J.Name="ConM3J";
FormulaData M3=ConM3A+ConM3B+ConM3C+ConM3D+ConM3E+ConM3F+ConM3G+ConM3H+ConM3I+ConM3J;M3.Name="M3";
FormulaData ConM4A=FormulaBase.IF((SMA5>SMA3)&(SMA3>SMA2)&(SMA2>SMA1)&(SMA1>SMA4),-4,0);ConM4A.Name="ConM4A";
FormulaData ConM4B=FormulaBase.IF((SMA5>SMA1)&(SMA1>SMA4)&(SMA4>SMA3)&(SMA3>SMA2),-4,0);ConM4B.Name="ConM4B";
FormulaData ConM4C=FormulaBase.IF((SMA2>SMA5)&(SMA5>SMA4)&(SMA4>SMA3)&(SMA3>SMA1),-4,0);ConM4C.Name="ConM4C";
FormulaData ConM4D=FormulaBase.IF((SMA4>SMA3)&(SMA3>SMA2)&(SMA2>SMA5)&(SMA5>SMA1),-4,0);ConM4D.Name="ConM4D";
FormulaData M4=ConM4A+ConM4B+ConM4C+ConM4D;M4.Name="M4";
FormulaData ConM5A=FormulaBase.IF((SMA5>SMA3)&(SMA3>SMA1)&(SMA1>SMA4)&(SMA4>SMA2),-5,0);ConM5A.Name="ConM5A";
FormulaData ConM5B=FormulaBase.IF((SMA3>SMA5)&(SMA5>SMA2)&(SMA2>SMA4)&(SMA4>SMA1),-5,0);ConM5B.Name="ConM5B";
FormulaData ConM5C=FormulaBase.IF((SMA5>SMA2)&(SMA2>SMA4)&(SMA4>SMA1)&(SMA1>SMA3),-5,0);ConM5C.Name="ConM5C";
FormulaData ConM5D=FormulaBase.IF((SMA3>SMA4)&(SMA4>SMA5)&(SMA5>SMA1)&(SMA1>SMA2),-5,0);ConM5D.Name="ConM5D";
FormulaData ConM5E=FormulaBase.IF((SMA4>SMA5)&(SMA5>SMA1)&(SMA1>SMA2)&(SMA2>SMA3),-5,0);ConM5E.Name="ConM5E";
FormulaData ConM5F=FormulaBase.IF((SMA4>SMA2)&(SMA2>SMA5)&(SMA5>SMA3)&(SMA3>SMA1),-5,0);ConM5F.Name="ConM5F";
FormulaData M5=ConM5A+ConM5B+ConM5C+ConM5D+ConM5E+ConM5F;M5.Name="M5";
FormulaData ConM6A=FormulaBase.IF((SMA5>SMA2)&(SMA2>SMA3)&(SMA3>SMA4)&(SMA4>SMA1),-6,0);ConM6A.Name="ConM6A";
FormulaData ConM6B=FormulaBase.IF((SMA3>SMA5)&(SMA5>SMA4)&(SMA4>SMA1)&(SMA1>SMA2),-6,0);ConM6B.Name="ConM6B";
FormulaData ConM6C=FormulaBase.IF((SMA3>SMA4)&(SMA4>SMA5)&(SMA5>SMA2)&(SMA2>SMA1),-6,0);ConM6C.Name="ConM6C";
FormulaData ConM6D=FormulaBase.IF((SMA5>SMA4)&(SMA4>SMA1)&(SMA1>SMA2)&(SMA2>SMA3),-6,0);ConM6D.Name="ConM6D";
FormulaData ConM6E=FormulaBase.IF((SMA4>SMA5)&(SMA5>SMA1)&(SMA1>SMA3)&(SMA3>SMA2),-6,0);ConM6E.Name="ConM6E";
FormulaData ConM6F=FormulaBase.IF((SMA4>SMA3)&(SMA3>SMA5)&(SMA5>SMA1)&(SMA1>SMA2),-6,0);ConM6F.Name="ConM6F";
FormulaData ConM6G=FormulaBase.IF((SMA4>SMA5)&(SMA5>SMA2)&(SMA2>SMA1)&(SMA1>SMA3),-6,0);ConM6G.Name="ConM6G";
FormulaData M6=ConM6A+ConM6B+ConM6C+ConM6D+ConM6E+ConM6F+ConM6G;M6.Name="M6";
FormulaData ConM7A=FormulaBase.IF((SMA5>SMA3)&(SMA3>SMA2)&(SMA2>SMA4)&(SMA4>SMA1),-7,0);ConM7A.Name="ConM7A";
FormulaData ConM7B=FormulaBase.IF((SMA5>SMA2)&(SMA2>SMA4)&(SMA4>SMA3)&(SMA3>SMA1),-7,0);ConM7B.Name="ConM7B";
FormulaData ConM7C=FormulaBase.IF((SMA3>SMA5)&(SMA5>SMA4)&(SMA4>SMA2)&(SMA2>SMA1),-7,0);ConM7C.Name="ConM7C";
FormulaData ConM7D=FormulaBase.IF((SMA5>SMA4)&(SMA4>SMA1)&(SMA1>SMA3)&(SMA3>SMA2),-7,0);ConM7D.Name="ConM7D";
FormulaData ConM7E=FormulaBase.IF((SMA5>SMA4)&(SMA4>SMA2)&(SMA2>SMA1)&(SMA1>SMA3),-7,0);ConM7E.Name="ConM7E";
FormulaData ConM7F=FormulaBase.IF((SMA4>SMA3)&(SMA3>SMA5)&(SMA5>SMA2)&(SMA2>SMA1),-7,0);ConM7F.Name="ConM7F";
FormulaData M7=ConM7A+ConM7B+ConM7C+ConM7D+ConM7E+ConM7F;M7.Name="M7";
FormulaData ConM8A=FormulaBase.IF((SMA5>SMA3)&(SMA3>SMA4)&(SMA4>SMA1)&(SMA1>SMA2),-8,0);ConM8A.Name="ConM8A";
FormulaData ConM8B=FormulaBase.IF((SMA4>SMA5)&(SMA5>SMA2)&(SMA2>SMA3)&(SMA3>SMA1),-8,0);ConM8B.Name="ConM8B";
FormulaData ConM8C=FormulaBase.IF((SMA4>SMA5)&(SMA5>SMA3)&(SMA3>SMA1)&(SMA1>SMA2),-8,0);ConM8C.Name="ConM8C";
FormulaData M8=ConM8A+ConM8B+ConM8C;M8.Name="M8";
FormulaData ConM9A=FormulaBase.IF((SMA5>SMA3)&(SMA3>SMA4)&(SMA4>SMA2)&(SMA2>SMA1),-9,0);ConM9A.Name="ConM9A";
FormulaData ConM9B=FormulaBase.IF((SMA5>SMA4)&(SMA4>SMA2)&(SMA2>SMA3)&(SMA3>SMA1),-9,0);ConM9B.Name="ConM9B";
FormulaData ConM9C=FormulaBase.IF((SMA5>SMA4)&(SMA4>SMA3)&(SMA3>SMA1)&(SMA1>SMA2),-9,0);ConM9C.Name="ConM9C";
FormulaData ConM9D=FormulaBase.IF((SMA4>SMA5)&(SMA5>SMA3)&(SMA3>SMA2)&(SMA2>SMA1),-9,0);ConM9D.Name="ConM9D";
FormulaData M9=ConM9A+ConM9B+ConM9C+ConM9D;M9.Name="M9";
// The fully descending stack, the reverse of P10; as a single condition it needs no group sum.
FormulaData M10=FormulaBase.IF((SMA5>SMA4)&(SMA4>SMA3)&(SMA3>SMA2)&(SMA2>SMA1),-10,0);M10.Name="M10";
// Since at most one group is nonzero on a bar, Total carries that group's score or 0 and stays
// within -10 to 10.
FormulaData Total=P10+P9+P8+P7+P6+P5+P4+P3+P2+P1+M10+M9+M8+M7+M6+M5+M4+M3+M2+M1;Total.Name="Total";
// Total is styled as a width-2 black line.
Total.SetAttrs("Width2,  ColorBlack");
// Each band fills only on bars where its group reached its score, spanning 0 up to that score for
// the positive groups; when P1 is 1, C10 fills from 0 to 1. In each brush string the first hex
// pair grows with the score, 10 through 90 and then 99, while the remaining digits stay the same
// across the positive bands.
FormulaData C10=FILLRGN(P1==1,0,1);C10.SetAttrs("ExtendLR,Brush#10006400");
FormulaData C20=FILLRGN(P2==2,0,2);C20.SetAttrs("ExtendLR,Brush#20006400");
FormulaData C30=FILLRGN(P3==3,0,3);C30.SetAttrs("ExtendLR,Brush#30006400");
FormulaData C40=FILLRGN(P4==4,0,4);C40.SetAttrs("ExtendLR,Brush#40006400");
FormulaData C50=FILLRGN(P5==5,0,5);C50.SetAttrs("ExtendLR,Brush#50006400");
FormulaData C60=FILLRGN(P6==6,0,6);C60.SetAttrs("ExtendLR,Brush#60006400");
FormulaData C70=FILLRGN(P7==7,0,7);C70.SetAttrs("ExtendLR,Brush#70006400");
FormulaData C80=FILLRGN(P8==8,0,8);C80.SetAttrs("ExtendLR,Brush#80006400");
FormulaData C90=FILLRGN(P9==9,0,9);C90.SetAttrs("ExtendLR,Brush#90006400");
FormulaData C100=FILLRGN(P10==10,0,10);C100.SetAttrs("ExtendLR,Brush#99006400");
// Negative bands span from the score up to 0, so CM30 fills -3 to 0 when M3 is -3. Their brushes
// follow the same first-pair pattern, with remaining digits that differ from the positive bands.
FormulaData CM10=FILLRGN(M1==-1,-1,0);CM10.SetAttrs("ExtendLR,Brush#10800080");
FormulaData CM20=FILLRGN(M2==-2,-2,0);CM20.SetAttrs("ExtendLR,Brush#20800080");
FormulaData CM30=FILLRGN(M3==-3,-3,0);CM30.SetAttrs("ExtendLR,Brush#30800080");
FormulaData CM40=FILLRGN(M4==-4,-4,0);CM40.SetAttrs("ExtendLR,Brush#40800080");
FormulaData CM50=FILLRGN(M5==-5,-5,0);CM50.SetAttrs("ExtendLR,Brush#50800080");
FormulaData CM60=FILLRGN(M6==-6,-6,0);CM60.SetAttrs("ExtendLR,Brush#60800080");
FormulaData CM70=FILLRGN(M7==-7,-7,0);CM70.SetAttrs("ExtendLR,Brush#70800080");
FormulaData CM80=FILLRGN(M8==-8,-8,0);CM80.SetAttrs("ExtendLR,Brush#80800080");
FormulaData CM90=FILLRGN(M9==-9,-9,0);CM90.SetAttrs("ExtendLR,Brush#90800080");
FormulaData CM100=FILLRGN(M10==-10,-10,0);CM100.SetAttrs("ExtendLR,Brush#99800080");

        // The package lists Total first, then the positive bands from 1 to 10 and the negative
        // bands from -1 to -10, with an empty second argument.
        return new FormulaPackage( new FormulaData[]{Total,C10,C20,C30,C40,C50,C60,C70,C80,C90,C100,CM10,CM20,CM30,CM40,CM50,CM60,CM70,CM80,CM90,CM100},"");
    }   
    /// <summary>
    /// Long Name of formula (Useful when form have to show its information)
    /// </summary>
    public override string LongName{       
        // Short display name for the formula, the fixed text Rank.
        get{
            return "Rank"; 
        }
    }
    /// <summary>
    /// Return Formula Description
    /// </summary>
    public override string Description{
     // Returns an empty string rather than null, so readers of Description get no text.
     get{
      return "";
     }
    }
}

}
