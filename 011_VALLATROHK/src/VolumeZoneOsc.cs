/*
 * Computes a volume oscillator. Each bar's volume is signed by whether the close rose, both the
 * signed volume and the raw volume are smoothed with an EMA over PERIOD, and their ratio is scaled
 * to percent.
 */
using JalveVel.Edge; // UserCategory
using JalveVel.Edge.Scripting; // FormulaBase
using JalveVel.Edge.Scripting.DataProvider; // IDataProvider
using F = JalveVel.Edge.Scripting.FormulaBase; // Functions abbreviated as F.FunName()
using ET = JalveVel.Edge.Scripting.FormulaParamType;       // External Param Type
using TA = System.Drawing.Brushes;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class VolumeZoneOsc : FormulaBase
    {
/// <summary>
/// Smoothing length passed to both EMAs.
/// </summary>
public double PERIOD;
public VolumeZoneOsc()
{
// Registers Period as an integer parameter with the values 10, 1 and 100.
AddParam("Period","10","1","100","",ET.Integer);
}
public override FormulaPackage Run(IDataProvider DP)
{
    DataProvider = DP;
// A close equal to the prior one counts as down, so its volume is negated.
FormulaData RV = IF((C>REF(C,1)),V,-V); RV.Name="R";
FormulaData VP = EMA(RV,PERIOD); VP.Name="VP";
FormulaData TV = EMA(V,PERIOD); TV.Name="TV";
// For non-negative volume the value lies between -100 and 100. With only rising closes VP equals
// TV, which gives 100.
FormulaData VZO = 100*(VP/TV); VZO.Name="VZO";
return new FormulaPackage(new FormulaData[]{ VZO } ,""); 

}
public override string LongName {
get {
return "VZO";
}
}
public override string Description {
get {
return "";
}
}
}
}
