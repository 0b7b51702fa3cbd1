/*
 * Each class here scores how many of ten moving-average pairs have the average close at or above
 * the average open, and returns a single Event series that marks a cross of that score. Every Run
 * follows the same steps. It sets the data provider, builds ten 0/1 flags, scales their sum into
 * Total, smooths Total into TotalA, and then derives Event. The classes differ only in the period
 * step (multiples of 6 up to 60, or multiples of 7 up to 70) and in whether Event crosses below or
 * above the fixed level 50 or the smoothed TotalA. Total and TotalA get display attributes, but
 * only Event is put into the returned package.
 */
namespace VALLATRO.HK;

using System.Diagnostics.CodeAnalysis;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

/// <summary>
/// The _XB50, _XBS, _XA50 and _LANDANIX classes share the same scoring code and differ only in the
/// period step and the Event condition. An edit to the scoring has to be repeated in every class to
/// keep them consistent.
/// </summary>
[UserCategory("HK")]
[SuppressMessage("ReSharper", "IdentifierTypo", Justification = "Generated source code")]
[SuppressMessage("ReSharper", "GrammarMistakeInComment", Justification = "Generated source code")]

public class HK_Oracle_Bands_OC_v2_6_Thru_60_XB50 : FormulaBase
{
    public HK_Oracle_Bands_OC_v2_6_Thru_60_XB50()
    {
    }

    /// <summary>
    /// Builds every series fresh on each call. The provider is assigned before any formula call
    /// that reads C and O, so all series below come from the data passed in.
    /// </summary>
    public override FormulaPackage Run(IDataProvider dataProvider)
    {
        DataProvider = dataProvider;

        // Each flag is 1 on a bar where the N-bar average of C is at or above the N-bar average of
        // O, and 0 otherwise, so a tie counts as 1. The names A5 to A50 step by 5, while the
        // periods here step by 6, from 6 to 60.
        FormulaData A5 = IF(MA(C, 6) >= MA(O, 6), 1, 0); A5.Name = "A5";
        FormulaData A10 = IF(MA(C, 12) >= MA(O, 12), 1, 0); A10.Name = "A10";
        FormulaData A15 = IF(MA(C, 18) >= MA(O, 18), 1, 0); A15.Name = "A15";
        FormulaData A20 = IF(MA(C, 24) >= MA(O, 24), 1, 0); A20.Name = "A20";
        FormulaData A25 = IF(MA(C, 30) >= MA(O, 30), 1, 0); A25.Name = "A25";
        FormulaData A30 = IF(MA(C, 36) >= MA(O, 36), 1, 0); A30.Name = "A30";
        FormulaData A35 = IF(MA(C, 42) >= MA(O, 42), 1, 0); A35.Name = "A35";
        FormulaData A40 = IF(MA(C, 48) >= MA(O, 48), 1, 0); A40.Name = "A40";
        FormulaData A45 = IF(MA(C, 54) >= MA(O, 54), 1, 0); A45.Name = "A45";
        FormulaData A50 = IF(MA(C, 60) >= MA(O, 60), 1, 0); A50.Name = "A50";

        // Counts the set flags and multiplies by 10, so Total runs from 0 to 100 in steps of 10.
        // For example, seven flags at 1 gives 70.
        FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
        Total.SetAttrs("Width2,ColorBlack");
        // TotalA is the 3-bar average of Total. For example, totals of 60, 50 and 40 give 50. In
        // this class Event does not use it.
        FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
        TotalA.SetAttrs("Width2,ColorRed");

        // Fires where Total crosses below the fixed level 50, for example a bar at 60 followed by
        // a bar at 40.
        FormulaData Event = CROSSBELOW(Total, 50); Event.Name = "Event";
        Event.SetAttrs("ColorRed");

        // Only Event goes into the package, together with an empty string as the second argument.
        return new FormulaPackage(new[] { Event }, "");
    }

    /// <summary>
    /// Every class in this file reports the same LongName, "Event", and an empty Description.
    /// </summary>
    public override string LongName => "Event";

    public override string Description => "";
}

/// <summary>
/// Uses the same 6-to-60 flags as the class above. Only the Event condition differs.
/// </summary>
[UserCategory("HK")]
[SuppressMessage("ReSharper", "IdentifierTypo", Justification = "Generated source code")]
[SuppressMessage("ReSharper", "GrammarMistakeInComment", Justification = "Generated source code")]

public class HK_Oracle_Bands_OC_v2_6_Thru_60_XBS : FormulaBase
{
    public HK_Oracle_Bands_OC_v2_6_Thru_60_XBS()
    {
    }

    public override FormulaPackage Run(IDataProvider dataProvider)
    {
        DataProvider = dataProvider;

        FormulaData A5 = IF(MA(C, 6) >= MA(O, 6), 1, 0); A5.Name = "A5";
        FormulaData A10 = IF(MA(C, 12) >= MA(O, 12), 1, 0); A10.Name = "A10";
        FormulaData A15 = IF(MA(C, 18) >= MA(O, 18), 1, 0); A15.Name = "A15";
        FormulaData A20 = IF(MA(C, 24) >= MA(O, 24), 1, 0); A20.Name = "A20";
        FormulaData A25 = IF(MA(C, 30) >= MA(O, 30), 1, 0); A25.Name = "A25";
        FormulaData A30 = IF(MA(C, 36) >= MA(O, 36), 1, 0); A30.Name = "A30";
        FormulaData A35 = IF(MA(C, 42) >= MA(O, 42), 1, 0); A35.Name = "A35";
        FormulaData A40 = IF(MA(C, 48) >= MA(O, 48), 1, 0); A40.Name = "A40";
        FormulaData A45 = IF(MA(C, 54) >= MA(O, 54), 1, 0); A45.Name = "A45";
        FormulaData A50 = IF(MA(C, 60) >= MA(O, 60), 1, 0); A50.Name = "A50";

        FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
        Total.SetAttrs("Width2,ColorBlack");
        FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
        TotalA.SetAttrs("Width2,ColorRed");

        // Compares Total with its own 3-bar average instead of a fixed level, so a fall from any
        // height can fire. For example, totals of 80, 80, 80 and then 60 give TotalA values of 80
        // and then about 73.3, so Total drops from level with its average to under it.
        FormulaData Event = CROSSBELOW(Total, TotalA); Event.Name = "Event";
        Event.SetAttrs("ColorRed");

        return new FormulaPackage(new[] { Event }, "");
    }

    public override string LongName => "Event";

    public override string Description => "";
}

/// <summary>
/// Uses periods that are multiples of 7, from 7 to 70, and fires on an upward cross of 50.
/// </summary>
[UserCategory("HK")]
[SuppressMessage("ReSharper", "IdentifierTypo", Justification = "Generated source code")]
[SuppressMessage("ReSharper", "GrammarMistakeInComment", Justification = "Generated source code")]

public class HK_Oracle_Bands_OC_v2_7_Thru_70_XA50 : FormulaBase
{
    public HK_Oracle_Bands_OC_v2_7_Thru_70_XA50()
    {
    }

    public override FormulaPackage Run(IDataProvider dataProvider)
    {
        DataProvider = dataProvider;

        // Same flag rule as the 6-step classes. Only the periods change, so the longest average
        // here spans 70 bars instead of 60.
        FormulaData A5 = IF(MA(C, 7) >= MA(O, 7), 1, 0); A5.Name = "A5";
        FormulaData A10 = IF(MA(C, 14) >= MA(O, 14), 1, 0); A10.Name = "A10";
        FormulaData A15 = IF(MA(C, 21) >= MA(O, 21), 1, 0); A15.Name = "A15";
        FormulaData A20 = IF(MA(C, 28) >= MA(O, 28), 1, 0); A20.Name = "A20";
        FormulaData A25 = IF(MA(C, 35) >= MA(O, 35), 1, 0); A25.Name = "A25";
        FormulaData A30 = IF(MA(C, 42) >= MA(O, 42), 1, 0); A30.Name = "A30";
        FormulaData A35 = IF(MA(C, 49) >= MA(O, 49), 1, 0); A35.Name = "A35";
        FormulaData A40 = IF(MA(C, 56) >= MA(O, 56), 1, 0); A40.Name = "A40";
        FormulaData A45 = IF(MA(C, 63) >= MA(O, 63), 1, 0); A45.Name = "A45";
        FormulaData A50 = IF(MA(C, 70) >= MA(O, 70), 1, 0); A50.Name = "A50";

        FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
        Total.SetAttrs("Width2,ColorBlack");
        FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
        TotalA.SetAttrs("Width2,ColorRed");

        // Fires where Total crosses above 50, for example 40 followed by 60, and is colored green
        // rather than red.
        FormulaData Event = CROSSABOVE(Total, 50); Event.Name = "Event";
        Event.SetAttrs("ColorGreen");

        return new FormulaPackage(new[] { Event }, "");
    }

    public override string LongName => "Event";

    public override string Description => "";
}

/// <summary>
/// Uses the same 7-to-70 flags. Event crosses above TotalA instead of above 50.
/// </summary>
[UserCategory("HK")]
[SuppressMessage("ReSharper", "IdentifierTypo", Justification = "Generated source code")]
[SuppressMessage("ReSharper", "GrammarMistakeInComment", Justification = "Generated source code")]

public class HK_Oracle_Bands_OC_v2_7_Thru_70_LANDANIX : FormulaBase
{
    public HK_Oracle_Bands_OC_v2_7_Thru_70_LANDANIX()
    {
    }

    public override FormulaPackage Run(IDataProvider dataProvider)
    {
        DataProvider = dataProvider;

        FormulaData A5 = IF(MA(C, 7) >= MA(O, 7), 1, 0); A5.Name = "A5";
        FormulaData A10 = IF(MA(C, 14) >= MA(O, 14), 1, 0); A10.Name = "A10";
        FormulaData A15 = IF(MA(C, 21) >= MA(O, 21), 1, 0); A15.Name = "A15";
        FormulaData A20 = IF(MA(C, 28) >= MA(O, 28), 1, 0); A20.Name = "A20";
        FormulaData A25 = IF(MA(C, 35) >= MA(O, 35), 1, 0); A25.Name = "A25";
        FormulaData A30 = IF(MA(C, 42) >= MA(O, 42), 1, 0); A30.Name = "A30";
        FormulaData A35 = IF(MA(C, 49) >= MA(O, 49), 1, 0); A35.Name = "A35";
        FormulaData A40 = IF(MA(C, 56) >= MA(O, 56), 1, 0); A40.Name = "A40";
        FormulaData A45 = IF(MA(C, 63) >= MA(O, 63), 1, 0); A45.Name = "A45";
        FormulaData A50 = IF(MA(C, 70) >= MA(O, 70), 1, 0); A50.Name = "A50";

        FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
        Total.SetAttrs("Width2,ColorBlack");
        FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
        TotalA.SetAttrs("Width2,ColorRed");

        // Fires where Total rises through its own 3-bar average, which is the upward counterpart
        // of the XBS condition.
        FormulaData Event = CROSSABOVE(Total, TotalA); Event.Name = "Event";
        Event.SetAttrs("ColorGreen");

        return new FormulaPackage(new[] { Event }, "");
    }

    public override string LongName => "Event";

    public override string Description => "";
}

/// <summary>
/// Combines the 7-to-70 flags with the downward cross of 50 used by the first class.
/// </summary>
[UserCategory("HK")]
[SuppressMessage("ReSharper", "IdentifierTypo", Justification = "Generated source code")]
[SuppressMessage("ReSharper", "GrammarMistakeInComment", Justification = "Generated source code")]

public class HK_Oracle_Bands_OC_v2_7_Thru_70_XB50 : FormulaBase
{
    public HK_Oracle_Bands_OC_v2_7_Thru_70_XB50()
    {
    }

    public override FormulaPackage Run(IDataProvider dataProvider)
    {
        DataProvider = dataProvider;

        FormulaData A5 = IF(MA(C, 7) >= MA(O, 7), 1, 0); A5.Name = "A5";
        FormulaData A10 = IF(MA(C, 14) >= MA(O, 14), 1, 0); A10.Name = "A10";
        FormulaData A15 = IF(MA(C, 21) >= MA(O, 21), 1, 0); A15.Name = "A15";
        FormulaData A20 = IF(MA(C, 28) >= MA(O, 28), 1, 0); A20.Name = "A20";
        FormulaData A25 = IF(MA(C, 35) >= MA(O, 35), 1, 0); A25.Name = "A25";
        FormulaData A30 = IF(MA(C, 42) >= MA(O, 42), 1, 0); A30.Name = "A30";
        FormulaData A35 = IF(MA(C, 49) >= MA(O, 49), 1, 0); A35.Name = "A35";
        FormulaData A40 = IF(MA(C, 56) >= MA(O, 56), 1, 0); A40.Name = "A40";
        FormulaData A45 = IF(MA(C, 63) >= MA(O, 63), 1, 0); A45.Name = "A45";
        FormulaData A50 = IF(MA(C, 70) >= MA(O, 70), 1, 0); A50.Name = "A50";

        FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
        Total.SetAttrs("Width2,ColorBlack");
        FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
        TotalA.SetAttrs("Width2,ColorRed");

        // Same downward cross of 50 as the 6-to-60 XB50 class. Because the flags use longer
        // periods, Total can cross on different bars than it does in that class.
        FormulaData Event = CROSSBELOW(Total, 50); Event.Name = "Event";
        Event.SetAttrs("ColorRed");

        return new FormulaPackage(new[] { Event }, "");
    }

    public override string LongName => "Event";

    public override string Description => "";
}
