/*
 * Builds a chart package from bar data in a single Run call, with no state kept between calls. The
 * four public fields carry the parameters the constructor registers, and Run reads them as plain
 * doubles. Run first derives price lines from the provider: the band from typical price and CLOSE,
 * and the filtered lines from the open-close midpoint. It then builds fill regions between
 * neighbouring lines, and finally per-bar series that redraw STOCK only where their condition
 * holds. Every line, fill and bar series is returned together in one FormulaPackage, while the
 * helper conditions stay local.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// Chart indicator: a lagged typical-price band with one and two deviation lines, fast and slow
    /// sets of filtered price lines with fills between neighbours, and bars coloured against one
    /// fast line picked by DALDARA.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_GMMA_BB60 : FormulaBase
    {
        /// <summary>
        /// Window length in bars for both the band's moving average and the CLOSE deviation.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier on the deviation for the inner pair of band lines, HL and LL.
        /// </summary>
        public double P1;
        /// <summary>
        /// Multiplier on the deviation for the outer pair of band lines, HL2 and LL2. It is used as
        /// given, so a value below P1 puts the "outer" pair inside the inner one.
        /// </summary>
        public double P2;
        /// <summary>
        /// Selects which fast line, A1 to A6, the bar colouring compares CLOSE against. Run
        /// compares it with exact equality to 1 through 6.
        /// </summary>
        public double DALDARA;

        public DALDARA_HK_GMMA_BB60()
        {
            // Each registered name matches the public field of the same name. The values are
            // passed as strings, while Run uses the fields as doubles.
            AddParam("BBN", "60", "0", "100", "", 0);
            AddParam("P1", "1", ".8", "3", "", 0);
            AddParam("P2", "2", "1.8", "4", "", 0);
            AddParam("DALDARA", "1", "0", "6", "", 0);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before anything else in Run. Every price series used below (H, L, C, OPEN,
            // CLOSE, STOCK) is read only after this assignment.
            DataProvider = DP;

            // Typical price (H+L+C)/3 is averaged over BBN bars and then shifted back one bar by
            // REF, so the centre on bar t is the average for bars t-BBN through t-1. For example,
            // with BBN 60 the current bar's own prices do not move MID.
            FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1); MID.Name = "MID"; MID.SetAttrs("Width3,ColorBlue");
            // Each band line offsets MID by a multiple of the deviation of CLOSE over BBN bars.
            // That deviation is not shifted, so it includes the current bar. Example: MID 100,
            // deviation 2, P1 1 and P2 2 give HL 102, LL 98, HL2 104 and LL2 96.
            FormulaData HL  = MID + P1 * STDP(CLOSE, BBN);      HL.Name  = "HL";  HL.SetAttrs("Width2,ColorBlack");
            FormulaData LL  = MID - P1 * STDP(CLOSE, BBN);      LL.Name  = "LL";  LL.SetAttrs("Width2,ColorBlack");
            FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);      HL2.Name = "HL2"; HL2.SetAttrs("Width2,ColorBlack");
            FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);      LL2.Name = "LL2"; LL2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(MID, false); SETTEXTVISIBLE(HL, false); 
            SETTEXTVISIBLE(LL,  false); SETTEXTVISIBLE(HL2, false); SETTEXTVISIBLE(LL2, false); 

            // A condition of 1 draws each fill on every bar. P1UP and P1DN shade the outer strips
            // (HL to HL2 and LL2 to LL), and P2UP and P2DN shade the inner halves either side of
            // MID. The outer strips use the #40 prefix and the inner ones #10.
            FormulaData P1UP = FILLRGN(1, HL2, HL); P1UP.SetAttrs("ExtendLR,Brush#407FFF00");
            FormulaData P1DN = FILLRGN(1, LL,  LL2); P1DN.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData P2UP = FILLRGN(1, MID, HL); P2UP.SetAttrs("ExtendLR,Brush#107FFF00");
            FormulaData P2DN = FILLRGN(1, LL,  MID); P2DN.SetAttrs("ExtendLR,Brush#10FF0000");

            // The fast group filters the open-close midpoint with periods 3, 5, 8, 10, 12 and 15.
            // Lower-numbered lines use shorter periods, which the neighbour fills and the DALDARA
            // selection below rely on.
            FormulaData A1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 3); A1.Name = "A1"; A1.SetAttrs("width2,ColorBlue");
            FormulaData A2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 5); A2.Name = "A2"; A2.SetAttrs("width2,ColorBlue");
            FormulaData A3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8); A3.Name = "A3"; A3.SetAttrs("width2,ColorBlue");
            FormulaData A4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 10); A4.Name = "A4"; A4.SetAttrs("width2,ColorBlue");
            FormulaData A5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12); A5.Name = "A5"; A5.SetAttrs("width2,ColorBlue");
            FormulaData A6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 15); A6.Name = "A6"; A6.SetAttrs("width2,ColorBlue");

            // The slow group filters the same midpoint with periods 30 through 60. It uses the
            // same ordering by period as the fast group, but is drawn in red rather than blue.
            FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 30); B1.Name = "B1"; B1.SetAttrs("width2,ColorRed");
            FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 35); B2.Name = "B2"; B2.SetAttrs("width2,ColorRed");
            FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40); B3.Name = "B3"; B3.SetAttrs("width2,ColorRed");
            FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 45); B4.Name = "B4"; B4.SetAttrs("width2,ColorRed");
            FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 50); B5.Name = "B5"; B5.SetAttrs("width2,ColorRed");
            FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60); B6.Name = "B6"; B6.SetAttrs("width2,ColorRed");

            // For each neighbouring pair, two fills with opposite conditions share the same two
            // lines. On any bar at most one of them is drawn, and neither is drawn where the pair
            // is exactly equal. This gives one colour while the shorter-period line is above and
            // the other while it is below.
            FormulaData L1 = FILLRGN((A1>A2),A1, A2); L1.SetAttrs("Brush#3000FFFF");
            FormulaData L2 = FILLRGN((A1<A2),A1, A2); L2.SetAttrs("Brush#30FF00FF");
            FormulaData L3 = FILLRGN((A2>A3),A2, A3); L3.SetAttrs("Brush#3000FFFF");
            FormulaData L4 = FILLRGN((A2<A3),A2, A3); L4.SetAttrs("Brush#30FF00FF");
            FormulaData L5 = FILLRGN((A3>A4),A3, A4); L5.SetAttrs("Brush#3000FFFF");
            FormulaData L6 = FILLRGN((A3<A4),A3, A4); L6.SetAttrs("Brush#30FF00FF");
            FormulaData L7 = FILLRGN((A4>A5),A4, A5); L7.SetAttrs("Brush#3000FFFF");
            FormulaData L8 = FILLRGN((A4<A5),A4, A5); L8.SetAttrs("Brush#30FF00FF");
            FormulaData L9 = FILLRGN((A5>A6),A5, A6); L9.SetAttrs("Brush#3000FFFF");
            FormulaData L10 = FILLRGN((A5<A6),A5, A6); L10.SetAttrs("Brush#30FF00FF");

            // The same paired scheme is applied to the slow lines with their own two brushes. Each
            // slow line is compared only with its immediate neighbour, never across the whole
            // group.
            FormulaData S1 = FILLRGN((B1>B2),B1, B2); S1.SetAttrs("Brush#300000FF");
            FormulaData S2 = FILLRGN((B1<B2),B1, B2); S2.SetAttrs("Brush#30FF0000");
            FormulaData S3 = FILLRGN((B2>B3),B2, B3); S3.SetAttrs("Brush#300000FF");
            FormulaData S4 = FILLRGN((B2<B3),B2, B3); S4.SetAttrs("Brush#30FF0000");
            FormulaData S5 = FILLRGN((B3>B4),B3, B4); S5.SetAttrs("Brush#300000FF");
            FormulaData S6 = FILLRGN((B3<B4),B3, B4); S6.SetAttrs("Brush#30FF0000");
            FormulaData S7 = FILLRGN((B4>B5),B4, B5); S7.SetAttrs("Brush#300000FF");
            FormulaData S8 = FILLRGN((B4<B5),B4, B5); S8.SetAttrs("Brush#30FF0000");
            FormulaData S9 = FILLRGN((B5>B6),B5, B6); S9.SetAttrs("Brush#300000FF");
            FormulaData S10 = FILLRGN((B5<B6),B5, B6); S10.SetAttrs("Brush#30FF0000");

            SETTEXTVISIBLE(A1, false); SETTEXTVISIBLE(A2, false); SETTEXTVISIBLE(A3, false);
            SETTEXTVISIBLE(A4, false); SETTEXTVISIBLE(A5, false); SETTEXTVISIBLE(A6, false);
            SETTEXTVISIBLE(B1, false); SETTEXTVISIBLE(B2, false); SETTEXTVISIBLE(B3, false); 
            SETTEXTVISIBLE(B4, false); SETTEXTVISIBLE(B5, false); SETTEXTVISIBLE(B6, false); 

            // Each Sys series is 1 when CLOSE is at or above its fast line and -1 when it is
            // below. The inner fallback of 0 is reached only on a bar where neither comparison
            // holds. For ordinary numbers one of the two is always true.
            FormulaData Sys1 = IF(CLOSE >= A1, 1, IF(CLOSE < A1, -1, 0)); Sys1.Name = "Sys1";
            FormulaData Sys2 = IF(CLOSE >= A2, 1, IF(CLOSE < A2, -1, 0)); Sys2.Name = "Sys2";
            FormulaData Sys3 = IF(CLOSE >= A3, 1, IF(CLOSE < A3, -1, 0)); Sys3.Name = "Sys3";
            FormulaData Sys4 = IF(CLOSE >= A4, 1, IF(CLOSE < A4, -1, 0)); Sys4.Name = "Sys4";
            FormulaData Sys5 = IF(CLOSE >= A5, 1, IF(CLOSE < A5, -1, 0)); Sys5.Name = "Sys5";
            FormulaData Sys6 = IF(CLOSE >= A6, 1, IF(CLOSE < A6, -1, 0)); Sys6.Name = "Sys6";

            // These flags are 1 when a slow line is at or above its longer-period neighbour, and 0
            // otherwise. They have no third state, unlike the Sys series above.
            FormulaData Sys1b = IF(B1 >= B2, 1, 0); Sys1b.Name = "Sys1b";
            FormulaData Sys2b = IF(B2 >= B3, 1, 0); Sys2b.Name = "Sys2b";
            FormulaData Sys3b = IF(B3 >= B4, 1, 0); Sys3b.Name = "Sys3b";
            FormulaData Sys4b = IF(B4 >= B5, 1, 0); Sys4b.Name = "Sys4b";
            FormulaData Sys5b = IF(B5 >= B6, 1, 0); Sys5b.Name = "Sys5b";

            // The two series split bars by the previous close: an equal close counts as up. For a
            // bar with a prior value, exactly one of the pair holds.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1); Closeup.Name = "Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1); CloseDn.Name = "CloseDn";

            // Each block of six draws only when DALDARA equals its number. At most one block shows,
            // and any DALDARA outside 1..6, including 0 or a fractional value, leaves every bar
            // uncoloured. Within a block the outline colour gives the side of the chosen line:
            // black below, green at or above, gold for 0. A white brush marks an up close, and a
            // brush matching the outline marks a down close. NaN leaves the bar undrawn by that
            // series.
            FormulaData AA1 = IF(DALDARA == 1 & Sys1 == -1 & Closeup, STOCK, double.NaN); AA1.Name = "AA1"; AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlack");
            // Each series repeats the DALDARA test, so all thirty-six are evaluated on every run
            // whatever DALDARA holds.
            FormulaData AA2 = IF(DALDARA == 1 & Sys1 == -1 & CloseDn, STOCK, double.NaN); AA2.Name = "AA2"; AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlack,COLORBlack");
            FormulaData AA3 = IF(DALDARA == 1 & Sys1 == 1 & Closeup, STOCK, double.NaN); AA3.Name = "AA3"; AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA4 = IF(DALDARA == 1 & Sys1 == 1 & CloseDn, STOCK, double.NaN); AA4.Name = "AA4"; AA4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            FormulaData AA5 = IF(DALDARA == 1 & Sys1 == 0 & Closeup, STOCK, double.NaN); AA5.Name = "AA5"; AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA6 = IF(DALDARA == 1 & Sys1 == 0 & CloseDn, STOCK, double.NaN); AA6.Name = "AA6"; AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Blocks two to six copy block one exactly, changing only the DALDARA value and the
            // Sys series they test. Any change to a colour or condition must be repeated in all
            // six blocks to keep them consistent.
            FormulaData AA7 = IF(DALDARA == 2 & Sys2 == -1 & Closeup, STOCK, double.NaN); AA7.Name = "AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlack");
            FormulaData AA8 = IF(DALDARA == 2 & Sys2 == -1 & CloseDn, STOCK, double.NaN); AA8.Name = "AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlack,COLORBlack");
            FormulaData AA9 = IF(DALDARA == 2 & Sys2 == 1 & Closeup, STOCK, double.NaN); AA9.Name = "AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA10 = IF(DALDARA == 2 & Sys2 == 1 & CloseDn, STOCK, double.NaN); AA10.Name = "AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            FormulaData AA11 = IF(DALDARA == 2 & Sys2 == 0 & Closeup, STOCK, double.NaN); AA11.Name = "AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA12 = IF(DALDARA == 2 & Sys2 == 0 & CloseDn, STOCK, double.NaN); AA12.Name = "AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Example with DALDARA 3: if A3 is 100, CLOSE is 101 and the previous close is 102,
            // then Sys3 is 1 and CloseDn holds. Only AA16 carries STOCK on that bar, drawn with a
            // green brush and outline.
            FormulaData AA13 = IF(DALDARA == 3 & Sys3 == -1 & Closeup, STOCK, double.NaN); AA13.Name = "AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlack");
            FormulaData AA14 = IF(DALDARA == 3 & Sys3 == -1 & CloseDn, STOCK, double.NaN); AA14.Name = "AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlack,COLORBlack");
            FormulaData AA15 = IF(DALDARA == 3 & Sys3 == 1 & Closeup, STOCK, double.NaN); AA15.Name = "AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA16 = IF(DALDARA == 3 & Sys3 == 1 & CloseDn, STOCK, double.NaN); AA16.Name = "AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            FormulaData AA17 = IF(DALDARA == 3 & Sys3 == 0 & Closeup, STOCK, double.NaN); AA17.Name = "AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA18 = IF(DALDARA == 3 & Sys3 == 0 & CloseDn, STOCK, double.NaN); AA18.Name = "AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            FormulaData AA19 = IF(DALDARA == 4 & Sys4 == -1 & Closeup, STOCK, double.NaN); AA19.Name = "AA19"; AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlack");
            FormulaData AA20 = IF(DALDARA == 4 & Sys4 == -1 & CloseDn, STOCK, double.NaN); AA20.Name = "AA20"; AA20.SetAttrs("width2,MONOSTOCK,BRUSHBlack,COLORBlack");
            FormulaData AA21 = IF(DALDARA == 4 & Sys4 == 1 & Closeup, STOCK, double.NaN); AA21.Name = "AA21"; AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA22 = IF(DALDARA == 4 & Sys4 == 1 & CloseDn, STOCK, double.NaN); AA22.Name = "AA22"; AA22.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            FormulaData AA23 = IF(DALDARA == 4 & Sys4 == 0 & Closeup, STOCK, double.NaN); AA23.Name = "AA23"; AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA24 = IF(DALDARA == 4 & Sys4 == 0 & CloseDn, STOCK, double.NaN); AA24.Name = "AA24"; AA24.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            FormulaData AA25 = IF(DALDARA == 5 & Sys5 == -1 & Closeup, STOCK, double.NaN); AA25.Name = "AA25"; AA25.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlack");
            FormulaData AA26 = IF(DALDARA == 5 & Sys5 == -1 & CloseDn, STOCK, double.NaN); AA26.Name = "AA26"; AA26.SetAttrs("width2,MONOSTOCK,BRUSHBlack,COLORBlack");
            FormulaData AA27 = IF(DALDARA == 5 & Sys5 == 1 & Closeup, STOCK, double.NaN); AA27.Name = "AA27"; AA27.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA28 = IF(DALDARA == 5 & Sys5 == 1 & CloseDn, STOCK, double.NaN); AA28.Name = "AA28"; AA28.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            FormulaData AA29 = IF(DALDARA == 5 & Sys5 == 0 & Closeup, STOCK, double.NaN); AA29.Name = "AA29"; AA29.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA30 = IF(DALDARA == 5 & Sys5 == 0 & CloseDn, STOCK, double.NaN); AA30.Name = "AA30"; AA30.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            FormulaData AA31 = IF(DALDARA == 6 & Sys6 == -1 & Closeup, STOCK, double.NaN); AA31.Name = "AA31"; AA31.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlack");
            FormulaData AA32 = IF(DALDARA == 6 & Sys6 == -1 & CloseDn, STOCK, double.NaN); AA32.Name = "AA32"; AA32.SetAttrs("width2,MONOSTOCK,BRUSHBlack,COLORBlack");
            FormulaData AA33 = IF(DALDARA == 6 & Sys6 == 1 & Closeup, STOCK, double.NaN); AA33.Name = "AA33"; AA33.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA34 = IF(DALDARA == 6 & Sys6 == 1 & CloseDn, STOCK, double.NaN); AA34.Name = "AA34"; AA34.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            FormulaData AA35 = IF(DALDARA == 6 & Sys6 == 0 & Closeup, STOCK, double.NaN); AA35.Name = "AA35"; AA35.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA36 = IF(DALDARA == 6 & Sys6 == 0 & CloseDn, STOCK, double.NaN); AA36.Name = "AA36"; AA36.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // The bar series are hidden from value text in the same way as the lines and band
            // above.
            SETTEXTVISIBLE(AA1, false); SETTEXTVISIBLE(AA2, false); SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA4, false); SETTEXTVISIBLE(AA5, false); SETTEXTVISIBLE(AA6, false);
            SETTEXTVISIBLE(AA7, false); SETTEXTVISIBLE(AA8, false); SETTEXTVISIBLE(AA9, false);
            SETTEXTVISIBLE(AA10, false); SETTEXTVISIBLE(AA11, false); SETTEXTVISIBLE(AA12, false);
            SETTEXTVISIBLE(AA13, false); SETTEXTVISIBLE(AA14, false); SETTEXTVISIBLE(AA15, false);
            SETTEXTVISIBLE(AA16, false); SETTEXTVISIBLE(AA17, false); SETTEXTVISIBLE(AA18, false);
            SETTEXTVISIBLE(AA19, false); SETTEXTVISIBLE(AA20, false); SETTEXTVISIBLE(AA21, false);
            SETTEXTVISIBLE(AA22, false); SETTEXTVISIBLE(AA23, false); SETTEXTVISIBLE(AA24, false);
            SETTEXTVISIBLE(AA25, false); SETTEXTVISIBLE(AA26, false); SETTEXTVISIBLE(AA27, false);
            SETTEXTVISIBLE(AA28, false); SETTEXTVISIBLE(AA29, false); SETTEXTVISIBLE(AA30, false);
            SETTEXTVISIBLE(AA31, false); SETTEXTVISIBLE(AA32, false); SETTEXTVISIBLE(AA33, false);
            SETTEXTVISIBLE(AA34, false); SETTEXTVISIBLE(AA35, false); SETTEXTVISIBLE(AA36, false);

            // The package holds 77 series: five band lines, four band fills, twelve filtered
            // lines, twenty neighbour fills and thirty-six bar series. Sys1 through Sys6, Closeup
            // and CloseDn only feed the bar conditions, and none of the Sys or Close series is
            // included here.
            return new FormulaPackage(new FormulaData[] { MID, HL, LL, HL2, LL2, P1UP, P1DN, P2UP, P2DN, A1, A2, A3, A4, A5, A6, B1, B2, B3, B4, B5, B6, L1, L2, L3, L4, L5, L6, L7, L8, L9, L10, S1, S2, S3, S4, S5, S6, S7, S8, S9, S10, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20, AA21, AA22, AA23, AA24, AA25, AA26, AA27, AA28, AA29, AA30, AA31, AA32, AA33, AA34, AA35, AA36 }, "");
        }

        /// <summary>
        /// Returns a fixed string for the indicator's long name.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        public override string Description
        {
            // Returns a verbatim string literal unchanged.
            get
            {
                return
@"";
            }
        }
    }
}
