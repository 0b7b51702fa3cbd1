/*
 * Computes volume times the bar-to-bar change in close, smooths it with a fast and a slow EMA, and
 * turns each smoothed line into an up flag and a down flag. Only the fast up flag and a blue band
 * are output, the band being drawn where the fast up signal built from those flags holds.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
[UserCategoryAttribute("HK")]
public class HK_ForceIndex_FUP : FormulaBase {
/// <summary>
/// Fast defaults to 1 and slow to 13, both allowed from 0 to 1000; a fast length of 1 makes the
/// fast EMA equal the raw force.
/// </summary>
public HK_ForceIndex_FUP() : base() {
AddParam("FastPeriod", "1", "0", "1000");
AddParam("SlowPeriod", "13", "0", "1000");
}

/// <summary>
/// Used as the EMA lengths in Run.
/// </summary>
public double FASTPERIOD;
public double SLOWPERIOD;

public override FormulaPackage Run(IDataProvider DP) {
// Assigned first because C, V and REF read their bars from this provider.
DataProvider = DP;
// Volume times the change in close from the prior bar; a close moving from 20 to 19 on volume 300
// gives -300.
var Force = V * (C - REF(C, 1));
Force.Name = "RAW";
var FastForceIndex = EMA(Force, FASTPERIOD);
FastForceIndex.Name = "FFI";
var SlowForceIndex = EMA(Force, SLOWPERIOD);
SlowForceIndex.Name = "SFI";
// A smoothed value of exactly 0 sets neither flag, so such a bar is 0 in both.
var FastForceUpDir = IF(FastForceIndex > 0, 1, 0);
FastForceUpDir.Name = "FastUp";
var FastForceDnDir = IF(FastForceIndex < 0, 1, 0);
FastForceDnDir.Name = "FastDn";
var SlowForceUpDir = IF(SlowForceIndex > 0, 1, 0);
SlowForceUpDir.Name = "SlowUp";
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
// Blue band filled between 1 and 0 on bars where the fast up signal holds.
var FastPlotUp = FILLRGN(FastForceUp, 1, 0);
FastPlotUp.Name = "FastPlotUp";
FastPlotUp.SetAttrs("ExtendLR,Brush#FF0000FF" );
return new FormulaPackage(new FormulaData[] { FastForceUpDir, FastPlotUp }, "");
}
public override string LongName => "Ribbon";
public override string Description => "";
}
}
