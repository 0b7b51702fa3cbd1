/*
 * Draws a ten-line ribbon of two-pole Butterworth-filtered midpoints ((OPEN + CLOSE) / 2) with
 * lengths spaced evenly from BL upward, along with ATR-scaled bands around the slowest line. Run
 * builds every series in a single pass. It first sets DataProvider, then the ten filtered lines
 * B1..B10, then a state code per line, then the fills between neighbouring lines, then the bands.
 * Every state code compares its own line with that line's REF value at offset 1, and compares the
 * fastest line B1 with the slowest line B10. The band width is tied to the same length as B10, so
 * BL and INC move both the ribbon and the bands.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The class is registered under the "HK" user category and derives its series helpers (REF,
    /// IF, FILLRGN, ATR, MA and others) from FormulaBase.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Madrid_Moving_Avg_Ribbons_Buttered_X10_w_ATR_Bands : FormulaBase
    {
        /// <summary>
        /// Base length of the fastest line B1. Each later line adds INC to this value.
        /// </summary>
        public double BL;
        /// <summary>
        /// Length step between neighbouring lines. Line Bn uses BL + (n - 1) * INC. For example, BL
        /// = 3 and INC = 3 give lengths 3, 6, 9 … 30.
        /// </summary>
        public double INC;
        /// <summary>
        /// Offset passed to REF for all ten filtered lines, so the whole ribbon is shifted by the
        /// same amount.
        /// </summary>
        public double LB;

        /// <summary>
        /// Registers the three inputs by name. Run then reads the BL, INC and LB fields, not these
        /// strings.
        /// </summary>
        public HK_Madrid_Moving_Avg_Ribbons_Buttered_X10_w_ATR_Bands()
            : base()
        {
            // INIT: FORMULA PARAMS
            AddParam("BL", "3", "2", "100", "");
            // This input is registered as "Inc", while the field it pairs with is INC.
            AddParam("Inc", "3", "2", "100", "");
            AddParam("LB", "0", "0", "100", "");

        }

        /// <summary>
        /// Builds all series in dependency order, so each one is declared before it is used. The
        /// order is lines, then state codes, then coloured segments, then fills, then the ATR
        /// bands. Returns the drawable ones in a single package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {

            // INIT: FORMULA DATA ARRAYS
            DataProvider = DP;

            // Fastest line. It is the midpoint filtered over BL and shifted by LB, and it is also
            // the reference that all ten state codes compare against B10.
            var B1 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, BL), LB).Set("B1");
            var B2 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, BL + 1d * INC), LB).Set("B2");
            var B3 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, BL + 2d * INC), LB).Set("B3");
            var B4 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, BL + 3d * INC), LB).Set("B4");
            var B5 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, BL + 4d * INC), LB).Set("B5");
            var B6 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, BL + 5d * INC), LB).Set("B6");
            var B7 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, BL + 6d * INC), LB).Set("B7");
            var B8 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, BL + 7d * INC), LB).Set("B8");
            var B9 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, BL + 8d * INC), LB).Set("B9");
            // Slowest line, with length BL + 9 * INC. With BL = 3 and INC = 3 that is 30. It also
            // serves as the band centre and sets the averaging length of TR.
            var B10 = REF(BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2d, BL + 9d * INC), LB).Set("B10");
            // The nested IFs map two tests onto five codes. B1 rising against REF(B1, 1) with B1
            // >= B10 gives 2. Rising with B1 < B10 gives 1. Falling with B1 >= B10 gives -1.
            // Falling with B1 < B10 gives -2. The value 0 appears only when none of the four tests
            // holds.
            var C1 = IF((B1 >= REF(B1, 1) & B1 >= B10), 2, IF((B1 >= REF(B1, 1) & B1 < B10), 1, IF((B1 < REF(B1, 1) & B1 >= B10), -1, IF((B1 < REF(B1, 1) & B1 < B10), -2, 0)))).Set("C1");
            // Each of the five series keeps B1 where C1 equals its own code and is NaN elsewhere.
            // Because C1 takes one code per point, at most one of the five carries a value there,
            // and together they paint one line in changing colours.
            var C1P2 = IF((C1 == 2), B1, double.NaN).Set("C1P2").SetAttrs("ColorGreen,PartLine,Width3");
            var C1M2 = IF((C1 == -2), B1, double.NaN).Set("C1M2").SetAttrs("ColorRed,PartLine,Width3");
            var C1P1 = IF((C1 == 1), B1, double.NaN).Set("C1P1").SetAttrs("ColorDarkGreen,PartLine,Width3");
            var C1M1 = IF((C1 == -1), B1, double.NaN).Set("C1M1").SetAttrs("ColorDarkRed,PartLine,Width3");
            var C1Z = IF((C1 == 0), B1, double.NaN).Set("C1Z").SetAttrs("ColorDarkGray,partline,Width3");
            // Turns off the text display for all five pieces of the first line. The same five
            // calls follow every ribbon.
            SETTEXTVISIBLE(C1Z, false);
            SETTEXTVISIBLE(C1P2, false);
            SETTEXTVISIBLE(C1P1, false);
            SETTEXTVISIBLE(C1M1, false);
            SETTEXTVISIBLE(C1M2, false);
            // The lines after B1 repeat this pattern with their own rising test, but the second
            // test is always B1 against B10, not the line itself against B10. Every line therefore
            // shares the same above/below half of the code.
            var C2 = IF((B2 >= REF(B2, 1) & B1 >= B10), 2, IF((B2 >= REF(B2, 1) & B1 < B10), 1, IF((B2 < REF(B2, 1) & B1 >= B10), -1, IF((B2 < REF(B2, 1) & B1 < B10), -2, 0)))).Set("C2");
            // The inner lines B2 to B9 use Width1, while the outer lines B1 and B10 use Width3, so
            // the two ends stand out from the ribbon.
            var C2P2 = IF((C2 == 2), B2, double.NaN).Set("C2P2").SetAttrs("ColorGreen,PartLine,Width1");
            var C2M2 = IF((C2 == -2), B2, double.NaN).Set("C2M2").SetAttrs("ColorRed,PartLine,Width1");
            var C2P1 = IF((C2 == 1), B2, double.NaN).Set("C2P1").SetAttrs("ColorDarkGreen,PartLine,Width1");
            var C2M1 = IF((C2 == -1), B2, double.NaN).Set("C2M1").SetAttrs("ColorDarkRed,PartLine,Width1");
            var C2Z = IF((C2 == 0), B2, double.NaN).Set("C2Z").SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C2Z, false);
            SETTEXTVISIBLE(C2P2, false);
            SETTEXTVISIBLE(C2P1, false);
            SETTEXTVISIBLE(C2M1, false);
            SETTEXTVISIBLE(C2M2, false);
            var C3 = IF((B3 >= REF(B3, 1) & B1 >= B10), 2, IF((B3 >= REF(B3, 1) & B1 < B10), 1, IF((B3 < REF(B3, 1) & B1 >= B10), -1, IF((B3 < REF(B3, 1) & B1 < B10), -2, 0)))).Set("C3");
            var C3P2 = IF((C3 == 2), B3, double.NaN).Set("C3P2").SetAttrs("ColorGreen,PartLine,Width1");
            var C3M2 = IF((C3 == -2), B3, double.NaN).Set("C3M2").SetAttrs("ColorRed,PartLine,Width1");
            var C3P1 = IF((C3 == 1), B3, double.NaN).Set("C3P1").SetAttrs("ColorDarkGreen,PartLine,Width1");
            var C3M1 = IF((C3 == -1), B3, double.NaN).Set("C3M1").SetAttrs("ColorDarkRed,PartLine,Width1");
            var C3Z = IF((C3 == 0), B3, double.NaN).Set("C3Z").SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C3Z, false);
            SETTEXTVISIBLE(C3P2, false);
            SETTEXTVISIBLE(C3P1, false);
            SETTEXTVISIBLE(C3M1, false);
            SETTEXTVISIBLE(C3M2, false);
            var C4 = IF((B4 >= REF(B4, 1) & B1 >= B10), 2, IF((B4 >= REF(B4, 1) & B1 < B10), 1, IF((B4 < REF(B4, 1) & B1 >= B10), -1, IF((B4 < REF(B4, 1) & B1 < B10), -2, 0)))).Set("C4");
            var C4P2 = IF((C4 == 2), B4, double.NaN).Set("C4P2").SetAttrs("ColorGreen,PartLine,Width1");
            var C4M2 = IF((C4 == -2), B4, double.NaN).Set("C4M2").SetAttrs("ColorRed,PartLine,Width1");
            var C4P1 = IF((C4 == 1), B4, double.NaN).Set("C4P1").SetAttrs("ColorDarkGreen,PartLine,Width1");
            var C4M1 = IF((C4 == -1), B4, double.NaN).Set("C4M1").SetAttrs("ColorDarkRed,PartLine,Width1");
            var C4Z = IF((C4 == 0), B4, double.NaN).Set("C4Z").SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C4Z, false);
            SETTEXTVISIBLE(C4P2, false);
            SETTEXTVISIBLE(C4P1, false);
            SETTEXTVISIBLE(C4M1, false);
            SETTEXTVISIBLE(C4M2, false);
            var C5 = IF((B5 >= REF(B5, 1) & B1 >= B10), 2, IF((B5 >= REF(B5, 1) & B1 < B10), 1, IF((B5 < REF(B5, 1) & B1 >= B10), -1, IF((B5 < REF(B5, 1) & B1 < B10), -2, 0)))).Set("C5");
            var C5P2 = IF((C5 == 2), B5, double.NaN).Set("C5P2").SetAttrs("ColorGreen,PartLine,Width1");
            var C5M2 = IF((C5 == -2), B5, double.NaN).Set("C5M2").SetAttrs("ColorRed,PartLine,Width1");
            var C5P1 = IF((C5 == 1), B5, double.NaN).Set("C5P1").SetAttrs("ColorDarkGreen,PartLine,Width1");
            var C5M1 = IF((C5 == -1), B5, double.NaN).Set("C5M1").SetAttrs("ColorDarkRed,PartLine,Width1");
            var C5Z = IF((C5 == 0), B5, double.NaN).Set("C5Z").SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C5Z, false);
            SETTEXTVISIBLE(C5P2, false);
            SETTEXTVISIBLE(C5P1, false);
            SETTEXTVISIBLE(C5M1, false);
            SETTEXTVISIBLE(C5M2, false);
            var C6 = IF((B6 >= REF(B6, 1) & B1 >= B10), 2, IF((B6 >= REF(B6, 1) & B1 < B10), 1, IF((B6 < REF(B6, 1) & B1 >= B10), -1, IF((B6 < REF(B6, 1) & B1 < B10), -2, 0)))).Set("C6");
            var C6P2 = IF((C6 == 2), B6, double.NaN).Set("C6P2").SetAttrs("ColorGreen,PartLine,Width1");
            var C6M2 = IF((C6 == -2), B6, double.NaN).Set("C6M2").SetAttrs("ColorRed,PartLine,Width1");
            var C6P1 = IF((C6 == 1), B6, double.NaN).Set("C6P1").SetAttrs("ColorDarkGreen,PartLine,Width1");
            var C6M1 = IF((C6 == -1), B6, double.NaN).Set("C6M1").SetAttrs("ColorDarkRed,PartLine,Width1");
            var C6Z = IF((C6 == 0), B6, double.NaN).Set("C6Z").SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C6Z, false);
            SETTEXTVISIBLE(C6P2, false);
            SETTEXTVISIBLE(C6P1, false);
            SETTEXTVISIBLE(C6M1, false);
            SETTEXTVISIBLE(C6M2, false);
            var C7 = IF((B7 >= REF(B7, 1) & B1 >= B10), 2, IF((B7 >= REF(B7, 1) & B1 < B10), 1, IF((B7 < REF(B7, 1) & B1 >= B10), -1, IF((B7 < REF(B7, 1) & B1 < B10), -2, 0)))).Set("C7");
            var C7P2 = IF((C7 == 2), B7, double.NaN).Set("C7P2").SetAttrs("ColorGreen,PartLine,Width1");
            var C7M2 = IF((C7 == -2), B7, double.NaN).Set("C7M2").SetAttrs("ColorRed,PartLine,Width1");
            var C7P1 = IF((C7 == 1), B7, double.NaN).Set("C7P1").SetAttrs("ColorDarkGreen,PartLine,Width1");
            var C7M1 = IF((C7 == -1), B7, double.NaN).Set("C7M1").SetAttrs("ColorDarkRed,PartLine,Width1");
            var C7Z = IF((C7 == 0), B7, double.NaN).Set("C7Z").SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C7Z, false);
            SETTEXTVISIBLE(C7P2, false);
            SETTEXTVISIBLE(C7P1, false);
            SETTEXTVISIBLE(C7M1, false);
            SETTEXTVISIBLE(C7M2, false);
            var C8 = IF((B8 >= REF(B8, 1) & B1 >= B10), 2, IF((B8 >= REF(B8, 1) & B1 < B10), 1, IF((B8 < REF(B8, 1) & B1 >= B10), -1, IF((B8 < REF(B8, 1) & B1 < B10), -2, 0)))).Set("C8");
            var C8P2 = IF((C8 == 2), B8, double.NaN).Set("C8P2").SetAttrs("ColorGreen,PartLine,Width1");
            var C8M2 = IF((C8 == -2), B8, double.NaN).Set("C8M2").SetAttrs("ColorRed,PartLine,Width1");
            var C8P1 = IF((C8 == 1), B8, double.NaN).Set("C8P1").SetAttrs("ColorDarkGreen,PartLine,Width1");
            var C8M1 = IF((C8 == -1), B8, double.NaN).Set("C8M1").SetAttrs("ColorDarkRed,PartLine,Width1");
            var C8Z = IF((C8 == 0), B8, double.NaN).Set("C8Z").SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C8Z, false);
            SETTEXTVISIBLE(C8P2, false);
            SETTEXTVISIBLE(C8P1, false);
            SETTEXTVISIBLE(C8M1, false);
            SETTEXTVISIBLE(C8M2, false);
            var C9 = IF((B9 >= REF(B9, 1) & B1 >= B10), 2, IF((B9 >= REF(B9, 1) & B1 < B10), 1, IF((B9 < REF(B9, 1) & B1 >= B10), -1, IF((B9 < REF(B9, 1) & B1 < B10), -2, 0)))).Set("C9");
            var C9P2 = IF((C9 == 2), B9, double.NaN).Set("C9P2").SetAttrs("ColorGreen,PartLine,Width1");
            var C9M2 = IF((C9 == -2), B9, double.NaN).Set("C9M2").SetAttrs("ColorRed,PartLine,Width1");
            var C9P1 = IF((C9 == 1), B9, double.NaN).Set("C9P1").SetAttrs("ColorDarkGreen,PartLine,Width1");
            var C9M1 = IF((C9 == -1), B9, double.NaN).Set("C9M1").SetAttrs("ColorDarkRed,PartLine,Width1");
            var C9Z = IF((C9 == 0), B9, double.NaN).Set("C9Z").SetAttrs("ColorDarkGray,partline,Width1");
            SETTEXTVISIBLE(C9Z, false);
            SETTEXTVISIBLE(C9P2, false);
            SETTEXTVISIBLE(C9P1, false);
            SETTEXTVISIBLE(C9M1, false);
            SETTEXTVISIBLE(C9M2, false);
            // For B10 the first test uses B10 itself, while the second still compares B1 with B10.
            var C10 = IF((B10 >= REF(B10, 1) & B1 >= B10), 2, IF((B10 >= REF(B10, 1) & B1 < B10), 1, IF((B10 < REF(B10, 1) & B1 >= B10), -1, IF((B10 < REF(B10, 1) & B1 < B10), -2, 0)))).Set("C10");
            var C10P2 = IF((C10 == 2), B10, double.NaN).Set("C10P2").SetAttrs("ColorGreen,PartLine,Width3");
            var C10M2 = IF((C10 == -2), B10, double.NaN).Set("C10M2").SetAttrs("ColorRed,PartLine,Width3");
            var C10P1 = IF((C10 == 1), B10, double.NaN).Set("C10P1").SetAttrs("ColorDarkGreen,PartLine,Width3");
            var C10M1 = IF((C10 == -1), B10, double.NaN).Set("C10M1").SetAttrs("ColorDarkRed,PartLine,Width3");
            var C10Z = IF((C10 == 0), B10, double.NaN).Set("C10Z").SetAttrs("ColorDarkGray,partline,Width3");
            SETTEXTVISIBLE(C10Z, false);
            SETTEXTVISIBLE(C10P2, false);
            SETTEXTVISIBLE(C10P1, false);
            SETTEXTVISIBLE(C10M1, false);
            SETTEXTVISIBLE(C10M2, false);
            // Each neighbouring pair of lines gets two fills: one where the upper-numbered line is
            // >= the next, and one for the complementary < case with a different brush. That gives
            // nine pairs and eighteen fills.
            var FillRgnUp1 = FILLRGN(B1 >= B2, B1, B2).SetAttrs("ExtendLR,Brush#307FFF00");
            var FillRgnUp2 = FILLRGN(B1 < B2, B1, B2).SetAttrs("ExtendLR,Brush#20FF0000");
            var FillRgnUp3 = FILLRGN(B2 >= B3, B2, B3).SetAttrs("ExtendLR,Brush#307FFF00");
            var FillRgnUp4 = FILLRGN(B2 < B3, B2, B3).SetAttrs("ExtendLR,Brush#20FF0000");
            var FillRgnUp5 = FILLRGN(B3 >= B4, B3, B4).SetAttrs("ExtendLR,Brush#307FFF00");
            var FillRgnUp6 = FILLRGN(B3 < B4, B3, B4).SetAttrs("ExtendLR,Brush#20FF0000");
            var FillRgnUp7 = FILLRGN(B4 >= B5, B4, B5).SetAttrs("ExtendLR,Brush#307FFF00");
            var FillRgnUp8 = FILLRGN(B4 < B5, B4, B5).SetAttrs("ExtendLR,Brush#20FF0000");
            var FillRgnUp9 = FILLRGN(B5 >= B6, B5, B6).SetAttrs("ExtendLR,Brush#307FFF00");
            var FillRgnUp10 = FILLRGN(B5 < B6, B5, B6).SetAttrs("ExtendLR,Brush#20FF0000");
            // Despite the Up/Dn naming, both groups hold the same >= and < pairs. The names only
            // split the pairs at B6, with the Up group covering B1–B6 and the Dn group covering
            // B6–B10.
            var FillRgnDn1 = FILLRGN(B6 >= B7, B6, B7).SetAttrs("ExtendLR,Brush#307FFF00");
            var FillRgnDn2 = FILLRGN(B6 < B7, B6, B7).SetAttrs("ExtendLR,Brush#20FF0000");
            var FillRgnDn3 = FILLRGN(B7 >= B8, B7, B8).SetAttrs("ExtendLR,Brush#307FFF00");
            var FillRgnDn4 = FILLRGN(B7 < B8, B7, B8).SetAttrs("ExtendLR,Brush#20FF0000");
            var FillRgnDn5 = FILLRGN(B8 >= B9, B8, B9).SetAttrs("ExtendLR,Brush#307FFF00");
            var FillRgnDn6 = FILLRGN(B8 < B9, B8, B9).SetAttrs("ExtendLR,Brush#20FF0000");
            var FillRgnDn7 = FILLRGN(B9 >= B10, B9, B10).SetAttrs("ExtendLR,Brush#307FFF00");
            var FillRgnDn8 = FILLRGN(B9 < B10, B9, B10).SetAttrs("ExtendLR,Brush#20FF0000");
            // The band centre is a clone of B10, so the bands follow the slowest ribbon line.
            var Base = (B10.Clone()).Set("Base");
            // Multiplying by 1d keeps the ATR(10) series unchanged in value before it is smoothed.
            var A = (1d * ATR(10)).Set("A");
            // Smooths the ATR over the same length as B10, for example 30 with BL = 3 and INC = 3.
            // Changing BL or INC therefore changes the band width as well as the ribbon.
            var TR = MA(A, BL + 9d * INC).Set("TR");
            // The four bands sit at Base ± 1.618, 2.618, 4.25 and 6.85 times TR. With Base = 100
            // and TR = 2, the upper bands are 103.236, 105.236, 108.5 and 113.7, and the lower
            // ones mirror them at 96.764, 94.764, 91.5 and 86.3.
            var UB4 = (Base + 6.85d * TR).Set("UB4").SetAttrs("colorViolet");
            SETTEXTVISIBLE(false);
            var UB3 = (Base + 4.25d * TR).Set("UB3").SetAttrs("ColorOrange");
            SETTEXTVISIBLE(false);
            var UB2 = (Base + 2.618d * TR).Set("UB2").SetAttrs("ColorViolet");
            SETTEXTVISIBLE(false);
            var UB1 = (Base + 1.618d * TR).Set("UB1").SetAttrs("ColorOrange");
            SETTEXTVISIBLE(false);
            // Cen is a second clone of the centre with its own drawing attributes. It is not
            // placed in the returned package and appears only as an edge of PlotUp1 and PlotDn1.
            var Cen = (Base.Clone()).Set("Cen").SetAttrs("Width3,ColorBlue");
            SETTEXTVISIBLE(false);
            // The lower bands use the same multipliers as the upper ones with the sign reversed,
            // so each pair is symmetric around Base at every point.
            var LB1 = (Base - 1.618d * TR).Set("LB1").SetAttrs("ColorOrange");
            SETTEXTVISIBLE(false);
            var LB2 = (Base - 2.618d * TR).Set("LB2").SetAttrs("ColorViolet");
            SETTEXTVISIBLE(false);
            var LB3 = (Base - 4.25d * TR).Set("LB3").SetAttrs("ColorOrange");
            SETTEXTVISIBLE(false);
            var LB4 = (Base - 6.85d * TR).Set("LB4").SetAttrs("ColorViolet");
            SETTEXTVISIBLE(false);
            // The band fills shade the zone between each pair of neighbouring band lines. Cen–UB1
            // and Cen–LB1 share a brush, as do each of the further matching upper and lower zones.
            var PlotUp1 = FILLRGN(Cen, Cen, UB1).Set("PlotUp1").SetAttrs("ExtendLR,Brush#1598FB98");
            var PlotUp2 = FILLRGN(UB1, UB1, UB2).Set("PlotUp2").SetAttrs("ExtendLR,Brush#20FA8072");
            var PlotUp3 = FILLRGN(UB2, UB2, UB3).Set("PlotUp3").SetAttrs("ExtendLR,Brush#15EEE8AA");
            var PlotUp4 = FILLRGN(UB3, UB3, UB4).Set("PlotUp4").SetAttrs("ExtendLR,Brush#2587CEFA");
            // The lower fills reuse the upper zones' brushes in the same order, so matching
            // distances above and below the centre look alike.
            var PlotDn1 = FILLRGN(Cen, Cen, LB1).Set("PlotDn1").SetAttrs("ExtendLR,Brush#1598FB98");
            var PlotDn2 = FILLRGN(LB1, LB1, LB2).Set("PlotDn2").SetAttrs("ExtendLR,Brush#20FA8072");
            var PlotDn3 = FILLRGN(LB2, LB2, LB3).Set("PlotDn3").SetAttrs("ExtendLR,Brush#15EEE8AA");
            var PlotDn4 = FILLRGN(LB3, LB3, LB4).Set("PlotDn4").SetAttrs("ExtendLR,Brush#2587CEFA");

            // Packs 84 series in order: 50 coloured ribbon pieces, 18 ribbon fills, 8 band lines
            // and 8 band fills. B1..B10, C1..C10, Base, A, TR and Cen are computed but not
            // included.
            FormulaPackage ret =
                new FormulaPackage(
                      new[] {
                            C1P2 ,
C1M2 ,
C1P1 ,
C1M1 ,
C1Z ,
C2P2 ,
C2M2 ,
C2P1 ,
C2M1 ,
C2Z ,
C3P2 ,
C3M2 ,
C3P1 ,
C3M1 ,
C3Z ,
C4P2 ,
C4M2 ,
C4P1 ,
C4M1 ,
C4Z ,
C5P2 ,
C5M2 ,
C5P1 ,
C5M1 ,
C5Z ,
C6P2 ,
C6M2 ,
C6P1 ,
C6M1 ,
C6Z ,
C7P2 ,
C7M2 ,
C7P1 ,
C7M1 ,
C7Z ,
C8P2 ,
C8M2 ,
C8P1 ,
C8M1 ,
C8Z ,
C9P2 ,
C9M2 ,
C9P1 ,
C9M1 ,
C9Z ,
C10P2 ,
C10M2 ,
C10P1 ,
C10M1 ,
C10Z ,
FillRgnUp1 ,
FillRgnUp2 ,
FillRgnUp3 ,
FillRgnUp4 ,
FillRgnUp5 ,
FillRgnUp6 ,
FillRgnUp7 ,
FillRgnUp8 ,
FillRgnUp9 ,
FillRgnUp10 ,
FillRgnDn1 ,
FillRgnDn2 ,
FillRgnDn3 ,
FillRgnDn4 ,
FillRgnDn5 ,
FillRgnDn6 ,
FillRgnDn7 ,
FillRgnDn8 ,
UB4 ,
UB3 ,
UB2 ,
UB1 ,
LB1 ,
LB2 ,
LB3 ,
LB4 ,
PlotUp1 ,
PlotUp2 ,
PlotUp3 ,
PlotUp4 ,
PlotDn1 ,
PlotDn2 ,
PlotDn3 ,
PlotDn4 
                      }, "");

            return ret;
        }

        /// <summary>
        /// Display name returned for this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// Returns an empty description string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
