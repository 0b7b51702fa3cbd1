/*
 * Computes volume times the bar-to-bar change in close, smooths it with a fast and a slow EMA, and
 * turns each smoothed line into an up flag and a down flag. Only the slow down flag and a red band
 * are output, the band being drawn where the slow down signal built from those flags holds.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
[UserCategoryAttribute("HK")]
public class HK_ForceIndex_SDn : FormulaBase {
/// <summary>
/// Fast defaults to 2 and slow to 13, both allowed from 1 to 1000.
/// </summary>
public HK_ForceIndex_SDn() : base() {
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
// Volume times the change in close from the prior bar; an unchanged close gives 0 whatever the
// volume.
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
// Red band filled between 0 and 1 on bars where the slow down signal holds.
var SlowPlotDn = FILLRGN(SlowForceDn, 0, 1);
SlowPlotDn.Name = "SlowPlotDn";
SlowPlotDn.SetAttrs("ExtendLR,Brush#FFFF0000" );
return new FormulaPackage(new FormulaData[] { SlowForceDnDir, SlowPlotDn }, "");
}
public override string LongName => "Ribbon";
public override string Description => "";
}
}
