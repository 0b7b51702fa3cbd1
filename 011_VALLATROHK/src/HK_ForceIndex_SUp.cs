/*
 * Computes volume times the bar-to-bar change in close, smooths it with a fast and a slow EMA, and
 * turns each smoothed line into an up flag and a down flag. Only the slow up flag and a blue band
 * are output, the band being drawn where the slow up signal built from those flags holds.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
[UserCategoryAttribute("HK")]
public class HK_ForceIndex_SUp : FormulaBase {
/// <summary>
/// Fast defaults to 2 and slow to 13, both allowed from 1 to 1000.
/// </summary>
public HK_ForceIndex_SUp() : base() {
AddParam("FastPeriod", "2", "1", "1000");
AddParam("SlowPeriod", "13", "1", "1000");
}

/// <summary>
/// Used as the EMA lengths in Run.
/// </summary>
public double FASTPERIOD;
public double SLOWPERIOD;

public override FormulaPackage Run(IDataProvider DP) {
// Assigned first because C, V and REF read their bars from this provider.
DataProvider = DP;
// Volume times the change in close from the prior bar; a close moving from 50 to 52 on volume 100
// gives 200.
var Force = V * (C - REF(C, 1));
Force.Name = "RAW";
var FastForceIndex = EMA(Force, FASTPERIOD);
FastForceIndex.Name = "FFI";
var SlowForceIndex = EMA(Force, SLOWPERIOD);
SlowForceIndex.Name = "SFI";
var FastForceUpDir = IF(FastForceIndex > 0, 1, 0);
FastForceUpDir.Name = "FastUp";
var FastForceDnDir = IF(FastForceIndex < 0, 1, 0);
FastForceDnDir.Name = "FastDn";
var SlowForceUpDir = IF(SlowForceIndex > 0, 1, 0);
SlowForceUpDir.Name = "SlowUp";
// A smoothed value of exactly 0 sets neither flag, so such a bar is 0 in both.
var SlowForceDnDir = IF(SlowForceIndex < 0, 1, 0);
SlowForceDnDir.Name = "SlowDn";
var FastForceUp = EXTENDSIGNAL(FastForceUpDir, FastForceDnDir);
FastForceUp.Name = "FastForceUp";
FastForceUp.SetAttrs("stickline" );
var FastForceDn = EXTENDSIGNAL(FastForceDnDir, FastForceUpDir);
FastForceDn.Name = "FastForceDn";
FastForceDn.SetAttrs("stickline" );
var SlowForceUp = EXTENDSIGNAL(SlowForceUpDir, SlowForceDnDir);
SlowForceUp.Name = "SlowForceUp";
SlowForceUp.SetAttrs("stickline" );
var SlowForceDn = EXTENDSIGNAL(SlowForceDnDir, SlowForceUpDir);
SlowForceDn.Name = "SlowForceDn";
SlowForceDn.SetAttrs("stickline" );
// Blue band filled between 0 and 1 on bars where the slow up signal holds.
var SlowPlotUp = FILLRGN(SlowForceUp, 0, 1);
SlowPlotUp.Name = "SlowPlotUp";
SlowPlotUp.SetAttrs("ExtendLR,Brush#FF0000FF" );
return new FormulaPackage(new FormulaData[] { SlowForceUpDir, SlowPlotUp }, "");
}
public override string LongName => "Ribbon";
public override string Description => "";
}
}
