/*
 * Draws a price overlay that combines volatility bands, a fast and a slow ribbon of smoothed
 * lines, and optional candle recolouring. Run builds everything in one pass: a lagged,
 * twice-averaged typical price gives the band centre, and a 60-bar average of 10-bar ATR sets the
 * band spacing. Twelve Butterworth-smoothed open/close midpoints form the two ribbon groups, and
 * the DALDARA parameter picks which fast line decides each candle's colour. Each series is named
 * and styled, line labels are hidden, and the drawn series are returned together in one
 * FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;



namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class DALDARA_HK_GMMA_ATR_Bands : FormulaBase
    {
      /// <summary>
      /// Parameter fields read by Run: BBN is the period of the typical-price average behind MID,
      /// and DALDARA selects the candle-colouring group.
      /// </summary>
      public double  BBN, P1, P2, DALDARA ;


        /// <summary>
        /// Registers the user parameters; the three numeric strings after each name match the
        /// default and the limits implied by the DALDARA note below, for example 1 with a range of
        /// 0 to 6.
        /// </summary>
        public DALDARA_HK_GMMA_ATR_Bands():base()
        {
            // BBN only feeds the length of the typical-price average in Run, so a larger value
            // gives a slower band centre.
            AddParam("BBN", "60", "0", "100", "", FormulaParamType.Normal);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Normal);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Normal);
            // DALDARA selects which short ribbon line, from A1 to A6, the candle colouring is based
            // on; 0 turns the colouring off.
            AddParam("DALDARA", "1", "0", "6", "", FormulaParamType.Normal);


        }



        /// <summary>
        /// Builds all series from the provider in a fixed order: bands and fills, ribbon lines and
        /// fills, comparison flags, then candle overlays. Later steps read the earlier series, so
        /// the order matters.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series is built, because the price arrays and indicator calls
            // below are evaluated after this assignment.
            DataProvider = DP;

            // REF(..., 1) shifts the BBN-bar average of (H+L+C)/3 back one bar, so MID on a bar
            // only reflects prices up to the bar before. MID feeds Base but is not in the returned
            // array.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // Base is a second, 60-bar average on top of MID, so the band centre is smoothed twice
            // and lags further.
            FormulaData Base = MA(MID, 60); Base.Name = "Base";
            FormulaData A = 1 * ATR(10); A.Name = "A";
            // TR averages the 10-bar ATR over 60 bars, so band width changes slowly; every band
            // offset below is a multiple of it.
            FormulaData TR = MA(A, 60); TR.Name = "TR";
            // Bands sit symmetrically around Base at 1.618, 2.618, 4.25 and 6.85 times TR. With
            // Base 100 and TR 2: UB1 103.236, UB2 105.236, UB3 108.5, UB4 113.7, and LB1 96.764
            // down to LB4 86.3.
            FormulaData UB4 = Base + 6.85 * TR; UB4.Name = "UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4, false);
            FormulaData UB3 = Base + 4.25 * TR; UB3.Name = "UB3"; UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3, false);
            FormulaData UB2 = Base + 2.618 * TR; UB2.Name = "UB2"; UB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(UB2, false);
            FormulaData UB1 = Base + 1.618 * TR; UB1.Name = "UB1"; UB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB1, false);
            // Cen is a copy of Base, so it can carry its own name and style as the centre line
            // while Base stays an intermediate.
            FormulaData Cen = Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue"); SETTEXTVISIBLE(Cen, false);
            FormulaData LB1 = Base - 1.618 * TR; LB1.Name = "LB1"; LB1.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB1, false);
            FormulaData LB2 = Base - 2.618 * TR; LB2.Name = "LB2"; LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2, false);
            FormulaData LB3 = Base - 4.25 * TR; LB3.Name = "LB3"; LB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(LB3, false);
            FormulaData LB4 = Base - 6.85 * TR; LB4.Name = "LB4"; LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4, false);
            // The eight fills use condition 1, so they are drawn on every bar. Each covers the gap
            // between two neighbouring bands, and together they tile the whole span from UB4 down
            // to LB4, with Cen as the shared edge of the two inner fills.
            FormulaData Region54 = FILLRGN(1, UB4, UB3); Region54.SetAttrs("ExtendLR,Brush#407FFF00");
            FormulaData Region45 = FILLRGN(1, LB3, LB4); Region45.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData Region43 = FILLRGN(1, UB3, UB2); Region43.SetAttrs("ExtendLR,Brush#107FFF00");
            FormulaData Region34 = FILLRGN(1, LB2, LB3); Region34.SetAttrs("ExtendLR,Brush#10FF0000");
            FormulaData Region32 = FILLRGN(1, UB2, UB1); Region32.SetAttrs("ExtendLR,Brush#407FFF00");
            FormulaData Region23 = FILLRGN(1, LB1, LB2); Region23.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData Region21 = FILLRGN(1, UB1, Cen); Region21.SetAttrs("ExtendLR,Brush#107FFF00");
            FormulaData Region12 = FILLRGN(1, Cen, LB1); Region12.SetAttrs("ExtendLR,Brush#10FF0000");


            //ALL-GMMA


            // define all MA

            FormulaData A1 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 3); A1.Name = "A1"; A1.SetAttrs("width2,ColorBlue");
            // The fast group A1 to A6 smooths the open/close midpoint with periods 3, 5, 8, 10, 12
            // and 15. A1 uses the same input with period 3.
            FormulaData A2 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 5); A2.Name = "A2"; A2.SetAttrs("width2,ColorBlue");
            FormulaData A3 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 8); A3.Name = "A3"; A3.SetAttrs("width2,ColorBlue");
            FormulaData A4 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 10); A4.Name = "A4"; A4.SetAttrs("width2,ColorBlue");
            FormulaData A5 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 12); A5.Name = "A5"; A5.SetAttrs("width2,ColorBlue");
            FormulaData A6 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 15); A6.Name = "A6"; A6.SetAttrs("width2,ColorBlue");
            // The slow group B1 to B6 uses the same midpoint input with periods 30, 35, 40, 45, 50
            // and 60.
            FormulaData B1 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 30); B1.Name = "B1"; B1.SetAttrs("width2,ColorRed");
            FormulaData B2 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 35); B2.Name = "B2"; B2.SetAttrs("width2,ColorRed");
            FormulaData B3 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 40); B3.Name = "B3"; B3.SetAttrs("width2,ColorRed");
            FormulaData B4 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 45); B4.Name = "B4"; B4.SetAttrs("width2,ColorRed");
            FormulaData B5 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 50); B5.Name = "B5"; B5.SetAttrs("width2,ColorRed");
            FormulaData B6 = BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), 60); B6.Name = "B6"; B6.SetAttrs("width2,ColorRed");


            // define all filling region
            FormulaData R1 = FILLRGN((A1 > A2), A1, A2); R1.SetAttrs("Brush#3000FFFF");
            // Each neighbouring pair of ribbon lines gets two fills with opposite conditions: one
            // where the faster line is above, one where it is below. Where the two lines are
            // exactly equal, neither fill is drawn for that bar.
            FormulaData R1b = FILLRGN((A1 < A2), A1, A2); R1b.SetAttrs("Brush#30FF00FF");
            FormulaData R2 = FILLRGN((A2 > A3), A2, A3); R2.SetAttrs("Brush#3000FFFF");
            FormulaData R2b = FILLRGN((A2 < A3), A2, A3); R2b.SetAttrs("Brush#30FF00FF");
            FormulaData R3 = FILLRGN((A3 > A4), A3, A4); R3.SetAttrs("Brush#3000FFFF");
            FormulaData R3b = FILLRGN((A3 < A4), A3, A4); R3b.SetAttrs("Brush#30FF00FF");
            FormulaData R4 = FILLRGN((A4 > A5), A4, A5); R4.SetAttrs("Brush#3000FFFF");
            FormulaData R4b = FILLRGN((A4 < A5), A4, A5); R4b.SetAttrs("Brush#30FF00FF");
            FormulaData R5 = FILLRGN((A5 > A6), A5, A6); R5.SetAttrs("Brush#3000FFFF");
            FormulaData R5b = FILLRGN((A5 < A6), A5, A6); R5b.SetAttrs("Brush#30FF00FF");
            // The slow pairs use the same two-fill pattern, with their own pair of brushes, so the
            // slow ribbon is shaded separately from the fast one.
            FormulaData R11 = FILLRGN((B1 > B2), B1, B2); R11.SetAttrs("Brush#300000FF");
            FormulaData R11b = FILLRGN((B1 < B2), B1, B2); R11b.SetAttrs("Brush#30FF0000");
            FormulaData R21 = FILLRGN((B2 > B3), B2, B3); R21.SetAttrs("Brush#300000FF");
            FormulaData R21b = FILLRGN((B2 < B3), B2, B3); R21b.SetAttrs("Brush#30FF0000");
            FormulaData R31 = FILLRGN((B3 > B4), B3, B4); R31.SetAttrs("Brush#300000FF");
            FormulaData R31b = FILLRGN((B3 < B4), B3, B4); R31b.SetAttrs("Brush#30FF0000");
            FormulaData R41 = FILLRGN((B4 > B5), B4, B5); R41.SetAttrs("Brush#300000FF");
            FormulaData R41b = FILLRGN((B4 < B5), B4, B5); R41b.SetAttrs("Brush#30FF0000");
            FormulaData R51 = FILLRGN((B5 > B6), B5, B6); R51.SetAttrs("Brush#300000FF");
            FormulaData R51b = FILLRGN((B5 < B6), B5, B6); R51b.SetAttrs("Brush#30FF0000");



            //  fade out the text of  MA lines
            SETTEXTVISIBLE(A1, false);
            SETTEXTVISIBLE(A2, false);
            SETTEXTVISIBLE(A3, false);
            SETTEXTVISIBLE(A4, false);
            SETTEXTVISIBLE(A5, false);
            SETTEXTVISIBLE(A6, false);
            SETTEXTVISIBLE(B1, false);
            SETTEXTVISIBLE(B2, false);
            SETTEXTVISIBLE(B3, false);
            SETTEXTVISIBLE(B4, false);
            SETTEXTVISIBLE(B5, false);
            SETTEXTVISIBLE(B6, false);





            // Sys1 to Sys6 give 1 when the close is at or above the matching fast line and -1 when
            // it is below. The value 0 results only when neither comparison holds on that bar. For
            // example, a close of 50.2 against an A3 of 49.8 makes Sys3 equal to 1.
            FormulaData Sys1 = IF((CLOSE >= A1), 1, IF((CLOSE < A1), -1, 0)); Sys1.Name = "Sys1";
            FormulaData Sys2 = IF((CLOSE >= A2), 1, IF((CLOSE < A2), -1, 0)); Sys2.Name = "Sys2";
            FormulaData Sys3 = IF((CLOSE >= A3), 1, IF((CLOSE < A3), -1, 0)); Sys3.Name = "Sys3";
            FormulaData Sys4 = IF((CLOSE >= A4), 1, IF((CLOSE < A4), -1, 0)); Sys4.Name = "Sys4";
            FormulaData Sys5 = IF((CLOSE >= A5), 1, IF((CLOSE < A5), -1, 0)); Sys5.Name = "Sys5";
            FormulaData Sys6 = IF((CLOSE >= A6), 1, IF((CLOSE < A6), -1, 0)); Sys6.Name = "Sys6";
            // Sys1b to Sys5b are 1 when a slow line is at or above the next slower one and 0
            // otherwise. Unlike the fast flags, they have no -1 case.
            FormulaData Sys1b = IF((B1 >= B2), 1, 0); Sys1b.Name = "Sys1b";
            FormulaData Sys2b = IF((B2 >= B3), 1, 0); Sys2b.Name = "Sys2b";
            FormulaData Sys3b = IF((B3 >= B4), 1, 0); Sys3b.Name = "Sys3b";
            FormulaData Sys4b = IF((B4 >= B5), 1, 0); Sys4b.Name = "Sys4b";
            FormulaData Sys5b = IF((B5 >= B6), 1, 0); Sys5b.Name = "Sys5b";

            // Closeup compares each close with the previous bar's close, so a flat close counts as
            // up.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";




            // Only one of the six candle groups can be non-NaN on a bar, because each group
            // requires its own DALDARA value; an DALDARA of 0 or any non-integer leaves every AA series
            // NaN, so candles are not recoloured at all. Within a group the two Closeup/CloseDn
            // halves never overlap, since one uses >= and the other <.
            FormulaData AA1 = IF((DALDARA == 1) & (Sys1 == -1) & (Closeup), STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlack");
            // In every group, closes below the chosen line draw black, closes at or above it draw
            // green, and the 0 case draws gold. Up-closes get a white body and down-closes a body
            // filled in the outline colour; AA2, for example, is a black-filled candle for a
            // down-close below A1.
            FormulaData AA2 = IF((DALDARA == 1) & (Sys1 == -1) & (CloseDn), STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlack,COLORBlack");
            FormulaData AA3 = IF((DALDARA == 1) & (Sys1 == 1) & (Closeup), STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            // AA3 and AA4 cover Sys1 equal to 1: a close at or above A1 draws a green outline,
            // hollow on an up-close and solid on a down-close.
            FormulaData AA4 = IF((DALDARA == 1) & (Sys1 == 1) & (CloseDn), STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            FormulaData AA5 = IF((DALDARA == 1) & (Sys1 == 0) & (Closeup), STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            // AA5 and AA6 only show on bars where Sys1 is 0, and use gold for both body styles.
            FormulaData AA6 = IF((DALDARA == 1) & (Sys1 == 0) & (CloseDn), STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // The group for DALDARA 2 repeats the six-way split using Sys2, so the colour follows
            // the close against A2 instead of A1.
            FormulaData AA7 = IF((DALDARA == 2) & (Sys2 == -1) & (Closeup), STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlack");
            FormulaData AA8 = IF((DALDARA == 2) & (Sys2 == -1) & (CloseDn), STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlack,COLORBlack");
            FormulaData AA9 = IF((DALDARA == 2) & (Sys2 == 1) & (Closeup), STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA10 = IF((DALDARA == 2) & (Sys2 == 1) & (CloseDn), STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            FormulaData AA11 = IF((DALDARA == 2) & (Sys2 == 0) & (Closeup), STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA12 = IF((DALDARA == 2) & (Sys2 == 0) & (CloseDn), STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Tracing DALDARA 3: a close of 50.2 with A3 at 49.8 and a previous close of 50.5
            // gives Sys3 equal to 1 and CloseDn true. Only AA16 holds STOCK on that bar, so the
            // candle is drawn solid green.
            FormulaData AA13 = IF((DALDARA == 3) & (Sys3 == -1) & (Closeup), STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlack");
            FormulaData AA14 = IF((DALDARA == 3) & (Sys3 == -1) & (CloseDn), STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlack,COLORBlack");
            FormulaData AA15 = IF((DALDARA == 3) & (Sys3 == 1) & (Closeup), STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA16 = IF((DALDARA == 3) & (Sys3 == 1) & (CloseDn), STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            FormulaData AA17 = IF((DALDARA == 3) & (Sys3 == 0) & (Closeup), STOCK, double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA18 = IF((DALDARA == 3) & (Sys3 == 0) & (CloseDn), STOCK, double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // The group for DALDARA 4 applies the same rules to Sys4, the close against A4.
            FormulaData AA19 = IF((DALDARA == 4) & (Sys4 == -1) & (Closeup), STOCK, double.NaN); AA19.Name = "AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlack");
            FormulaData AA20 = IF((DALDARA == 4) & (Sys4 == -1) & (CloseDn), STOCK, double.NaN); AA20.Name = "AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHBlack,COLORBlack");
            FormulaData AA21 = IF((DALDARA == 4) & (Sys4 == 1) & (Closeup), STOCK, double.NaN); AA21.Name = "AA21"; AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA22 = IF((DALDARA == 4) & (Sys4 == 1) & (CloseDn), STOCK, double.NaN); AA22.Name = "AA22"; AA22.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            FormulaData AA23 = IF((DALDARA == 4) & (Sys4 == 0) & (Closeup), STOCK, double.NaN); AA23.Name = "AA23"; AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA24 = IF((DALDARA == 4) & (Sys4 == 0) & (CloseDn), STOCK, double.NaN); AA24.Name = "AA24"; AA24.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // The group for DALDARA 5 applies the same rules to Sys5, the close against A5.
            FormulaData AA25 = IF((DALDARA == 5) & (Sys5 == -1) & (Closeup), STOCK, double.NaN); AA25.Name = "AA25"; AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlack");
            FormulaData AA26 = IF((DALDARA == 5) & (Sys5 == -1) & (CloseDn), STOCK, double.NaN); AA26.Name = "AA26"; AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlack,COLORBlack");
            FormulaData AA27 = IF((DALDARA == 5) & (Sys5 == 1) & (Closeup), STOCK, double.NaN); AA27.Name = "AA27"; AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA28 = IF((DALDARA == 5) & (Sys5 == 1) & (CloseDn), STOCK, double.NaN); AA28.Name = "AA28"; AA28.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            FormulaData AA29 = IF((DALDARA == 5) & (Sys5 == 0) & (Closeup), STOCK, double.NaN); AA29.Name = "AA29"; AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA30 = IF((DALDARA == 5) & (Sys5 == 0) & (CloseDn), STOCK, double.NaN); AA30.Name = "AA30"; AA30.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // The last group, for DALDARA 6, uses A6, the slowest fast line. It is the highest
            // value the DALDARA range allows.
            FormulaData AA31 = IF((DALDARA == 6) & (Sys6 == -1) & (Closeup), STOCK, double.NaN); AA31.Name = "AA31"; AA31.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlack");
            FormulaData AA32 = IF((DALDARA == 6) & (Sys6 == -1) & (CloseDn), STOCK, double.NaN); AA32.Name = "AA32"; AA32.SetAttrs("width2,MONOSTOCK,BRUSHBlack,COLORBlack");
            FormulaData AA33 = IF((DALDARA == 6) & (Sys6 == 1) & (Closeup), STOCK, double.NaN); AA33.Name = "AA33"; AA33.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA34 = IF((DALDARA == 6) & (Sys6 == 1) & (CloseDn), STOCK, double.NaN); AA34.Name = "AA34"; AA34.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            FormulaData AA35 = IF((DALDARA == 6) & (Sys6 == 0) & (Closeup), STOCK, double.NaN); AA35.Name = "AA35"; AA35.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA36 = IF((DALDARA == 6) & (Sys6 == 0) & (CloseDn), STOCK, double.NaN); AA36.Name = "AA36"; AA36.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");



            //fade out the text of candles
            SETTEXTVISIBLE(AA1, false);
            // The candle overlays repeat price data, so their labels are hidden to keep the value
            // text from being crowded with duplicates.
            SETTEXTVISIBLE(AA2, false);
            SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false);

            SETTEXTVISIBLE(AA7, false);
            SETTEXTVISIBLE(AA8, false);
            SETTEXTVISIBLE(AA9, false);
            SETTEXTVISIBLE(AA10, false);
            SETTEXTVISIBLE(AA11, false);
            SETTEXTVISIBLE(AA12, false);

            SETTEXTVISIBLE(AA13, false);
            SETTEXTVISIBLE(AA14, false);
            SETTEXTVISIBLE(AA15, false);
            SETTEXTVISIBLE(AA16, false);
            SETTEXTVISIBLE(AA17, false);
            SETTEXTVISIBLE(AA18, false);

            SETTEXTVISIBLE(AA19, false);
            SETTEXTVISIBLE(AA20, false);
            SETTEXTVISIBLE(AA21, false);
            SETTEXTVISIBLE(AA22, false);
            SETTEXTVISIBLE(AA23, false);
            SETTEXTVISIBLE(AA24, false);

            SETTEXTVISIBLE(AA25, false);
            SETTEXTVISIBLE(AA26, false);
            SETTEXTVISIBLE(AA27, false);
            SETTEXTVISIBLE(AA28, false);
            SETTEXTVISIBLE(AA29, false);
            SETTEXTVISIBLE(AA30, false);

            SETTEXTVISIBLE(AA31, false);
            SETTEXTVISIBLE(AA32, false);
            SETTEXTVISIBLE(AA33, false);
            SETTEXTVISIBLE(AA34, false);
            SETTEXTVISIBLE(AA35, false);
            SETTEXTVISIBLE(AA36, false);



            // Only the series in this array are output. MID, Base, A, TR and the flag series are
            // used for calculation only. Fills are listed next to the lines they sit between, and
            // the 36 candle overlays come last.
            return new FormulaPackage(new FormulaData[] 
{UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Region54,Region45,Region43,Region34,Region32,Region23,Region21,Region12,
A1,A2,A3,A4,A5,A6,B1,B2,B3,B4,B5,B6,R1,R1b,R2,R2b,R3,R3b,R4,R4b,R5,R5b,R11,R11b,R21,R21b,R31,R31b,R41,R41b,R51,R51b,
AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18,
AA19,AA20,AA21,AA22,AA23,AA24,AA25,AA26,AA27,AA28,AA29,AA30,AA31,AA32,AA33,AA34,AA35,AA36}, "");

        }
        /// <summary>
        /// The short display name shown for the formula.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        /// <summary>
        /// Returns an empty description.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }



}
