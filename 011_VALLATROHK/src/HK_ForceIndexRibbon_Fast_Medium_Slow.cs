/*
 * Turns a volume-weighted price change into fast, medium and slow up/down ribbons. The raw change
 * is smoothed by three EMAs whose periods are user parameters, and each EMA's sign yields an Up
 * and a Dn flag. EXTENDSIGNAL then pairs each flag with its opposite. The slow ribbon fills band
 * 0–1, medium fills 1–2 and fast fills 2–3, with white dividers at 1 and 2.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
using System.ComponentModel;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_ForceIndexRibbon_Fast_Medium_Slow : FormulaBase
    {
        #region Params

        /// <summary>
        /// These field names match the strings passed to AddParam in the constructor; Run reads
        /// them as the three EMA periods.
        /// </summary>
        public double FASTPERIOD;
        public double MEDPERIOD;
        public double SLOWPERIOD;

        #endregion Params

        #region Constructor

        public HK_ForceIndexRibbon_Fast_Medium_Slow()
        {
            AddParam("FASTPERIOD", "2", "1", "1000", "", FormulaParamType.Integer);
            AddParam("MEDPERIOD", "5", "2", "1000", "", FormulaParamType.Integer);
            AddParam("SLOWPERIOD", "13", "3", "1000", "", FormulaParamType.Integer);
        }

        #endregion Constructor

        #region Methods

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // Volume times the close's change from the prior bar, e.g. a close moving from 10 to
            // 10.5 on volume 1000 gives 500. The first bar has no prior close for REF.
            FormulaData RAW = V * (C - REF(C, 1));
            RAW.Name = "RAW";

            // All three EMAs read the same RAW series, so they differ only by period.
            FormulaData FFI = EMA(RAW, FASTPERIOD);
            FFI.Name = "FFI";

            FormulaData MFI = EMA(RAW, MEDPERIOD);
            MFI.Name = "MFI";

            FormulaData SFI = EMA(RAW, SLOWPERIOD);
            SFI.Name = "SFI";

            // Up and Dn never both hold 1, but when an EMA is exactly 0 both flags are 0.
            FormulaData FastUp = IF(FFI > 0, 1, 0);
            FastUp.Name = "FastUp";

            FormulaData FastDn = IF(FFI < 0, 1, 0);
            FastDn.Name = "FastDn";

            FormulaData MedUp = IF(MFI > 0, 1, 0);
            MedUp.Name = "MedUp";

            FormulaData MedDn = IF(MFI < 0, 1, 0);
            MedDn.Name = "MedDn";

            FormulaData SlowUp = IF(SFI > 0, 1, 0);
            SlowUp.Name = "SlowUp";

            FormulaData SlowDn = IF(SFI < 0, 1, 0);
            SlowDn.Name = "SlowDn";

            // Each flag is passed first with its opposite second, then the same pair is passed in
            // reverse order for the Dn series. This builds the Up and Dn ribbons of a speed from
            // one pair of flags.
            FormulaData FastForceUp = EXTENDSIGNAL(FastUp, FastDn);
            FastForceUp.Name = "FastForceUp";
            FastForceUp.SetAttrs("stickline");
            FormulaData FastForceDn = EXTENDSIGNAL(FastDn, FastUp);
            FastForceDn.Name = "FastForceDn";
            FastForceDn.SetAttrs("stickline");

            FormulaData MedFastForceUp = EXTENDSIGNAL(MedUp, MedDn);
            MedFastForceUp.Name = "MedForceUp";
            MedFastForceUp.SetAttrs("stickline");
            FormulaData MedFastForceDn = EXTENDSIGNAL(MedDn, MedUp);
            MedFastForceDn.Name = "MedForceDn";
            MedFastForceDn.SetAttrs("stickline");

            FormulaData SlowForceUp = EXTENDSIGNAL(SlowUp, SlowDn);
            SlowForceUp.Name = "SlowForceUp";
            SlowForceUp.SetAttrs("stickline");
            FormulaData SlowForceDn = EXTENDSIGNAL(SlowDn, SlowUp);
            SlowForceDn.Name = "SlowForceDn";
            SlowForceDn.SetAttrs("stickline");

            // Fast fills 2–3, medium fills 1–2 and slow fills 0–1, putting the fastest ribbon on
            // top. Any change to these pairs must keep the three ranges apart.
            FormulaData FastUpRect = FILLRGN(FastForceUp, 2, 3);
            FastUpRect.SetAttrs("ExtendLR,Brush#400000FF");
            FormulaData FastDnRect = FILLRGN(FastForceDn, 2, 3);
            FastDnRect.SetAttrs("ExtendLR,Brush#40FF0000");
            // White constant series at 2 and 1, each with a SETHLINE at the same level, separate
            // the bands.
            FormulaData PlotMidline2 = 2;
            PlotMidline2.Name = "PlotMidline2";
            PlotMidline2.SetAttrs("colorWhite");
            SETHLINE(2);
            FormulaData MedUpRect = FILLRGN(MedFastForceUp, 1, 2);
            MedUpRect.SetAttrs("ExtendLR,Brush#700000FF");
            FormulaData MedDnRect = FILLRGN(MedFastForceDn, 1, 2);
            MedDnRect.SetAttrs("ExtendLR,Brush#70FF0000");
            FormulaData PlotMidline = 1;
            PlotMidline.Name = "PlotMidline";
            PlotMidline.SetAttrs("colorWhite");
            SETHLINE(1);
            FormulaData SlowUpRect = FILLRGN(SlowForceUp, 0, 1);
            SlowUpRect.SetAttrs("ExtendLR,Brush#FF0000FF");
            FormulaData SlowDnRect = FILLRGN(SlowForceDn, 0, 1);
            SlowDnRect.SetAttrs("ExtendLR,Brush#FFFF0000");

            // Returned in the order the fills and dividers were built; RAW, the EMAs and the flags
            // are not returned.
            return new FormulaPackage(new FormulaData[] { FastUpRect, FastDnRect, PlotMidline2, MedUpRect, MedDnRect, PlotMidline, SlowUpRect, SlowDnRect }, "");
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Returns the same name as the Bongo ribbon formula, so only the class name tells the two
        /// apart.
        /// </summary>
        public override string LongName
        {
            get { return "Ribbon"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        #endregion Properties
    }
}
