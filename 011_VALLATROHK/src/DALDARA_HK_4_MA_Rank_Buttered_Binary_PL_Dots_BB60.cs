/*
 * Computes a chart overlay from the provider's price data each time Run is called, and returns
 * band lines, filled zones and bar-colouring series in one package. Run first builds
 * one-bar-lagged 60-, 15- and 3-bar averages of the typical price, with bands that add and
 * subtract P or P2 times a standard deviation of the close. It then passes the open/close midpoint
 * through 22 two-pole Butterworth filters and ranks the order of four short and four long filters
 * in each of ten overlapping groups. Each group's short-filter score becomes a 0/1 flag. The
 * DALDARA field picks which flag, or which position of the close against the averages, decides
 * each bar's colour, and Run reads P, P2 and DALDARA afresh on every call.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;
namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class DALDARA_HK_4_MA_Rank_Buttered_Binary_PL_Dots_BB60 : FormulaBase
    {
        /// <summary>
        /// Registers the three user parameters. Nothing else is prepared here, so every series is
        /// built anew inside Run on each call.
        /// </summary>
        public DALDARA_HK_4_MA_Rank_Buttered_Binary_PL_Dots_BB60()
        {
            // Parameter values are given as strings and bind by name to the public fields P, P2
            // and DALDARA below, so the names must stay identical.
            this.AddParam("P", "1", "0.1", "4", "");
            // HH2 and LL2 lie outside HH and LL only while P2 is larger than P. For example, P = 1
            // and P2 = 2 put the outer band twice as far from MD as the inner one.
            this.AddParam("P2", "2", "0.2", "8", "");
            this.AddParam("DALDARA", "3", "0", "14", "");
        }

        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// P scales the inner bands and P2 the outer bands and the AZ zones. DALDARA selects the
        /// bar-colouring mode and is matched by exact equality to whole numbers 1 to 14.
        /// </summary>
        public double P;
        public double P2;
        public double DALDARA;

        /// <summary>
        /// The mode list shown to the user must track the DALDARA tests in Run: 1–2 averaged rank, 3–12
        /// single group, 13–14 dot and close position.
        /// </summary>
        public override string Description
        {
            get
            {
                return "DALDARA= 1 or 2 : Avg 4MA Rank\n" +
"DALDARA = 3 thru 12 : 4MA Rank\n" +
"DALDARA = 13 or 14 : PL Dot\n"
;
            }
        }

        /// <summary>
        /// Builds every series on each run from the price data. Outputs are the 60-bar and 15-bar
        /// bands, the short-average band and 22 bar-colouring series (AA1 to AA22). For any one DALDARA
        /// value at most one AA series is non-NaN on a given bar; all others stay NaN so their bars
        /// are not painted.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any price series such as this.H or this.CLOSE is read, because every
            // formula below is built from those series.
            this.DataProvider = DP;
            // MD averages the typical price (H + L + C) / 3 over 60 bars, and REF then shifts it
            // back one bar. The value on a bar therefore uses bars up to the one before it, and
            // the current bar's own prices never move it. Example: if the 60 typical prices ending
            // at the previous bar average 100, MD on the current bar is 100 whatever the current
            // bar does.
            FormulaData MD = REF(MA((((this.H + this.L) + this.C) / 3), 60), 1);
            MD.Name = "MD";
            MD.SetAttrs("width3,ColorGray");
            // Every bar where MD can be compared with its previous value lands in exactly one of
            // MD_up and MD_Dn, and the other holds NaN there. The two partial lines therefore draw
            // rising and falling stretches in different colours. An unchanged MD counts as rising
            // because the test is >=.
            FormulaData MD_up = IF((MD >= REF(MD, 1)), MD, double.NaN);
            MD_up.Name = "MD_up";
            MD_up.SetAttrs("Width3,ColorCyan,Partline");
            FormulaData MD_Dn = IF((MD < REF(MD, 1)), MD, double.NaN);
            MD_Dn.Name = "MD_Dn";
            MD_Dn.SetAttrs("Width3,ColorBlue,Partline");
            // The inner bands add and subtract P times STDP of the last 60 closes. Unlike MD, the
            // deviation is not lagged, and it is taken from closes rather than typical prices.
            // Example: MD = 100, STDP = 5 and P = 1 give HH = 105 and LL = 95.
            FormulaData HH = (MD + (P * STDP(this.CLOSE, 60)));
            HH.Name = "HH";
            HH.SetAttrs("width2,colorBlack");
            // LL is the mirror of HH about MD, so the inner band is always symmetric around the
            // average. A P of zero puts both lines on MD.
            FormulaData LL = (MD - (P * STDP(this.CLOSE, 60)));
            LL.Name = "LL";
            LL.SetAttrs("width2,colorBlack");
            // The outer bands use P2 with the same deviation: MD = 100, STDP = 5 and P2 = 2 give
            // HH2 = 110 and LL2 = 90. These outer bands, not HH and LL, bound the three filled
            // zones below.
            FormulaData HH2 = (MD + (P2 * STDP(this.CLOSE, 60)));
            HH2.Name = "HH2";
            HH2.SetAttrs("width2,colorBlack");
            FormulaData LL2 = (MD - (P2 * STDP(this.CLOSE, 60)));
            LL2.Name = "LL2";
            LL2.SetAttrs("width2,colorBlack");
            // Height is the full width of the outer band, 2 × P2 × STDP; with the numbers above it
            // is 110 − 90 = 20. A P2 of zero gives a Height of zero and collapses every zone line
            // onto MD.
            FormulaData Height = (HH2 - LL2);
            Height.Name = "Height";
            // AZ3 and AZ7 mark 30% and 70% of the way up from LL2 to HH2. With LL2 = 90 and Height
            // = 20 they sit at 96 and 104.
            FormulaData AZ3 = (LL2 + (Height * 0.3));
            AZ3.Name = "AZ3";
            AZ3.SetAttrs("Width2,ColorGreen");
            // AZ5 always lands on MD, because LL2 plus half of Height undoes the subtraction in
            // LL2. With the numbers above, 90 + 10 = 100.
            FormulaData AZ5 = (LL2 + (Height * 0.5));
            AZ5.Name = "AZ5";
            AZ5.SetAttrs("Width=,ColorBlue");
            FormulaData AZ7 = (LL2 + (Height * 0.7));
            AZ7.Name = "AZ7";
            AZ7.SetAttrs("Width2,ColorGreen");
            // The three fills split the outer band into a top zone from AZ7 to HH2, a middle zone
            // from AZ3 to AZ7 and a bottom zone from LL2 to AZ3, in the ratio 30 : 40 : 30 of
            // Height. With the numbers above they span 104 to 110, 96 to 104 and 90 to 96. Passing
            // 1 as the condition applies each fill on every bar, unlike the direction-dependent DD
            // fills further down.
            FormulaData FTAzPosition = FILLRGN(1, HH2, AZ7);
            FTAzPosition.SetAttrs("ExtendLR,Brush#307FFF00");
            FormulaData FTAzPositionTop_3AzPosition = FILLRGN(1, AZ3, AZ7);
            FTAzPositionTop_3AzPosition.SetAttrs("ExtendLR,Brush#20FFFF00");
            FormulaData FTAzPositionBottom_3AzPosition = FILLRGN(1, AZ3, LL2);
            FTAzPositionBottom_3AzPosition.SetAttrs("ExtendLR,Brush#20FF0000");
            // WD repeats the MD construction over 15 bars and is again lagged one bar. It reacts
            // faster to price than MD but still ignores the current bar.
            FormulaData WD = REF(MA((((this.H + this.L) + this.C) / 3), 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorGray");
            // WD is split the same way as MD. An unchanged WD counts as rising, and on each
            // comparable bar only one of WD_up and WD_Dn holds a value.
            FormulaData WD_up = IF((WD >= REF(WD, 1)), WD, double.NaN);
            WD_up.Name = "WD_up";
            WD_up.SetAttrs("Width3,ColorRed,Partline");
            FormulaData WD_Dn = IF((WD < REF(WD, 1)), WD, double.NaN);
            WD_Dn.Name = "WD_Dn";
            WD_Dn.SetAttrs("Width3,ColorDarkRed,Partline");
            // The 15-bar bands take their deviation from the last 15 closes. WHL and WLL use P,
            // and WHL2 and WLL2 use P2, matching the 60-bar bands. None of the colouring rules
            // below reads these four, so changing them alters only what is plotted.
            FormulaData WHL = (WD + (P * STDP(this.CLOSE, 15)));
            WHL.Name = "WHL";
            WHL.SetAttrs("Width2,ColorBlack,crossdot");
            FormulaData WLL = (WD - (P * STDP(this.CLOSE, 15)));
            WLL.Name = "WLL";
            WLL.SetAttrs("Width2,ColorBlack,crossdot");
            FormulaData WHL2 = (WD + (P2 * STDP(this.CLOSE, 15)));
            WHL2.Name = "WHL2";
            WHL2.SetAttrs("Width2,ColorBlack");
            FormulaData WLL2 = (WD - (P2 * STDP(this.CLOSE, 15)));
            WLL2.Name = "WLL2";
            WLL2.SetAttrs("Width2,ColorBlack");
            // Text is switched off for the 15-bar bands here. The remaining plotted series get the
            // same call after the colouring series are built.
            this.SETTEXTVISIBLE(WHL, false);
            this.SETTEXTVISIBLE(WLL, false);
            this.SETTEXTVISIBLE(WHL2, false);
            this.SETTEXTVISIBLE(WLL2, false);
            // DD is a 3-bar average of the typical price, lagged one bar like MD and WD. On a
            // given bar it averages the three bars before it.
            FormulaData DD = REF(MA((((this.H + this.L) + this.C) / 3), 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorLime");
            // DD1 is DD one more bar back: on a given bar it covers the typical prices two, three
            // and four bars earlier. DD and DD1 together bound the band used by the DD fills and
            // by the DALDARA 13 colouring.
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // PLmx and PLmn bound the gap between DD and its previous value and feed the DALDARA 13
            // colouring. They are taken before DD1 is reassigned below.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";
            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";
            FormulaData Mx3 = MAX(DD, MAX(DD1, WD));
            Mx3.Name = "Mx3";
            FormulaData Mn3 = MIN(DD, MIN(DD1,WD));
            Mn3.Name = "Mn3";
            // Each Con is +1 when the close is at or above its average and −1 when below, so a
            // close equal to the average counts as above. Example: a close of 101 with DD = 100,
            // WD = 102 and MD = 99 gives Con1 = 1, Con2 = −1 and Con3 = 1, so TC = 1.
            FormulaData Con1 = IF((this.CLOSE >= DD), 1, (-1));
            Con1.Name = "Con1";
            FormulaData Con2 = IF((this.CLOSE >= WD), 1, (-1));
            Con2.Name = "Con2";
            FormulaData Con3 = IF((this.CLOSE >= MD), 1, (-1));
            Con3.Name = "Con3";
            // Each Con is +1 or -1, so TC can only be -3, -1, 1 or 3, never 0. For DALDARA = 14 this
            // means TC < 0 and TC > 0 between them cover every bar where the three averages exist.
            FormulaData TC = ((Con1 + Con2) + Con3);
            TC.Name = "TC";
            IF((TC == 3) & (REF(TC, 1) < 0), 3, IF((TC == (-3)) & (REF(TC, 1) > 0), (-3), 0)).Name = "Sig3";
            IF((TC == 1) & (REF(TC, 1) < 0), 2, IF((TC == (-1)) & (REF(TC, 1) > 0), (-2), 0)).Name = "Sig2";
            IF((TC == 3) & (REF(TC, 1) == 1), 1, IF((TC == (-3)) & (REF(TC, 1) == (-1)), (-1), 0)).Name = "Sig1";
            // The two DD fills share the same edges and split on direction. The first applies
            // where DD is at or above DD1 and the second where it is below, so on each comparable
            // bar only one is drawn. They use the one-bar-back series, not the Butt4 copy that DD1
            // names later.
            FormulaData FTPriceDayGrayBand_Up = FILLRGN((DD >= DD1), DD, DD1);
            FTPriceDayGrayBand_Up.SetAttrs("Brush#FF7FFF00");
            FormulaData FTPriceDayGrayBand_Dn = FILLRGN((DD < DD1), DD, DD1);
            FTPriceDayGrayBand_Dn.SetAttrs("Brush#FF228822");
            // All 22 filters smooth the same input, the midpoint of open and close, and differ
            // only in the period argument. The period rises with the index: 3, 5, 8, 10, 12, 15,
            // 20, 25, 30, 35, 40, 45, 50, 60, 75, 100, 125, 150, 175, 200, 225 and 250. In every
            // group below, a lower Butt number therefore means a shorter period.
            FormulaData Butt1 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 3);
            Butt1.Name = "Butt1";
            FormulaData Butt2 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 5);
            Butt2.Name = "Butt2";
            FormulaData Butt3 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 8);
            Butt3.Name = "Butt3";
            FormulaData Butt4 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 10);
            Butt4.Name = "Butt4";
            FormulaData Butt5 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 12);
            Butt5.Name = "Butt5";
            FormulaData Butt6 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 15);
            Butt6.Name = "Butt6";
            FormulaData Butt7 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 20);
            Butt7.Name = "Butt7";
            FormulaData Butt8 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 25);
            Butt8.Name = "Butt8";
            FormulaData Butt9 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 30);
            Butt9.Name = "Butt9";
            FormulaData Butt10 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 35);
            Butt10.Name = "Butt10";
            FormulaData Butt11 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 40);
            Butt11.Name = "Butt11";
            FormulaData Butt12 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 45);
            Butt12.Name = "Butt12";
            FormulaData Butt13 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 50);
            Butt13.Name = "Butt13";
            FormulaData Butt14 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 60);
            Butt14.Name = "Butt14";
            FormulaData Butt15 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 75);
            Butt15.Name = "Butt15";
            FormulaData Butt16 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 100);
            Butt16.Name = "Butt16";
            FormulaData Butt17 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 125);
            Butt17.Name = "Butt17";
            FormulaData Butt18 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 150);
            Butt18.Name = "Butt18";
            FormulaData Butt19 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 175);
            Butt19.Name = "Butt19";
            FormulaData Butt20 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 200);
            Butt20.Name = "Butt20";
            FormulaData Butt21 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 225);
            Butt21.Name = "Butt21";
            FormulaData Butt22 = BUTTERWORTHFILTER_2POLE((this.OPEN + this.CLOSE) / 2, 250);
            Butt22.Name = "Butt22";
            // The first group pairs four short filters, D1 to D4 at periods 3, 5, 8 and 10, with
            // four long ones, W1 to W4 at periods 15, 25, 40 and 50. Within each set the index
            // rises with the period, and the ranking ladders below rely on that. A top score of 5
            // or 50 means each shorter filter sits above every longer one in its set.
            FormulaData D1 = Butt1.Clone();
            D1.Name = "D1";
            FormulaData W1 = Butt6.Clone();
            W1.Name = "W1";
            FormulaData D2 = Butt2.Clone();
            D2.Name = "D2";
            FormulaData W2 = Butt8.Clone();
            W2.Name = "W2";
            FormulaData D3 = Butt3.Clone();
            D3.Name = "D3";
            FormulaData W3 = Butt11.Clone();
            W3.Name = "W3";
            FormulaData D4 = Butt4.Clone();
            D4.Name = "D4";
            FormulaData W4 = Butt13.Clone();
            W4.Name = "W4";
            // Group B shifts the short set one filter longer, with BD1 to BD4 at 5, 8, 10 and 12,
            // and takes BW1 to BW4 at 25, 40, 50 and 60.
            FormulaData BD1 = Butt2.Clone();
            BD1.Name = "BD1";
            FormulaData BW1 = Butt8.Clone();
            BW1.Name = "BW1";
            FormulaData BD2 = Butt3.Clone();
            BD2.Name = "BD2";
            FormulaData BW2 = Butt11.Clone();
            BW2.Name = "BW2";
            FormulaData BD3 = Butt4.Clone();
            BD3.Name = "BD3";
            FormulaData BW3 = Butt13.Clone();
            BW3.Name = "BW3";
            FormulaData BD4 = Butt5.Clone();
            BD4.Name = "BD4";
            FormulaData BW4 = Butt14.Clone();
            BW4.Name = "BW4";
            // Group C has CD1 to CD4 at 8, 10, 12 and 15, and CW1 to CW4 at 40, 50, 60 and 75. The
            // long sets of the first three groups skip filters. From the next group on, both sets
            // move up exactly one filter per group.
            FormulaData CD1 = Butt3.Clone();
            CD1.Name = "CD1";
            FormulaData CW1 = Butt11.Clone();
            CW1.Name = "CW1";
            FormulaData CD2 = Butt4.Clone();
            CD2.Name = "CD2";
            FormulaData CW2 = Butt13.Clone();
            CW2.Name = "CW2";
            FormulaData CD3 = Butt5.Clone();
            CD3.Name = "CD3";
            FormulaData CW3 = Butt14.Clone();
            CW3.Name = "CW3";
            FormulaData CD4 = Butt6.Clone();
            CD4.Name = "CD4";
            FormulaData CW4 = Butt15.Clone();
            CW4.Name = "CW4";
            // From here on DD1 names a copy of Butt4 and no longer the one-bar-back DD series made
            // earlier. PLmx, PLmn, Mx3, Mn3 and the two grey band fills already hold the earlier
            // series and do not change. DDPrev keeps the earlier series for the SETTEXTVISIBLE
            // call and the DD1 entry in the returned package.
            FormulaData DDPrev = DD1;
            // The DD group takes DD1 to DD4 at periods 10, 12, 15 and 20, and DW1 to DW4 at 50,
            // 60, 75 and 100. DDCondition1 and DDCondition2 below read this DD1, so putting the
            // lagged average back under this name would change the group's score.
            DD1 = Butt4.Clone();
            DD1.Name = "DD1";
            FormulaData DW1 = Butt13.Clone();
            DW1.Name = "DW1";
            FormulaData DD2 = Butt5.Clone();
            DD2.Name = "DD2";
            FormulaData DW2 = Butt14.Clone();
            DW2.Name = "DW2";
            FormulaData DD3 = Butt6.Clone();
            DD3.Name = "DD3";
            FormulaData DW3 = Butt15.Clone();
            DW3.Name = "DW3";
            FormulaData DD4 = Butt7.Clone();
            DD4.Name = "DD4";
            FormulaData DW4 = Butt16.Clone();
            DW4.Name = "DW4";
            // Group E has ED1 to ED4 at 12, 15, 20 and 25, and EW1 to EW4 at 60, 75, 100 and 125.
            // It is the last group that DALDARA 3 to 7 select.
            FormulaData ED1 = Butt5.Clone();
            ED1.Name = "ED1";
            FormulaData EW1 = Butt14.Clone();
            EW1.Name = "EW1";
            FormulaData ED2 = Butt6.Clone();
            ED2.Name = "ED2";
            FormulaData EW2 = Butt15.Clone();
            EW2.Name = "EW2";
            FormulaData ED3 = Butt7.Clone();
            ED3.Name = "ED3";
            FormulaData EW3 = Butt16.Clone();
            EW3.Name = "EW3";
            FormulaData ED4 = Butt8.Clone();
            ED4.Name = "ED4";
            FormulaData EW4 = Butt17.Clone();
            EW4.Name = "EW4";
            // Group F has FD1 to FD4 at 15, 20, 25 and 30, and FW1 to FW4 at 75, 100, 125 and 150.
            // From this group on, DALDARA values 8 to 12 make the selection.
            FormulaData FD1 = Butt6.Clone();
            FD1.Name = "FD1";
            FormulaData FW1 = Butt15.Clone();
            FW1.Name = "FW1";
            FormulaData FD2 = Butt7.Clone();
            FD2.Name = "FD2";
            FormulaData FW2 = Butt16.Clone();
            FW2.Name = "FW2";
            FormulaData FD3 = Butt8.Clone();
            FD3.Name = "FD3";
            FormulaData FW3 = Butt17.Clone();
            FW3.Name = "FW3";
            FormulaData FD4 = Butt9.Clone();
            FD4.Name = "FD4";
            FormulaData FW4 = Butt18.Clone();
            FW4.Name = "FW4";
            // Group G has GD1 to GD4 at 20, 25, 30 and 35, and GW1 to GW4 at 100, 125, 150 and
            // 175.
            FormulaData GD1 = Butt7.Clone();
            GD1.Name = "GD1";
            FormulaData GW1 = Butt16.Clone();
            GW1.Name = "GW1";
            FormulaData GD2 = Butt8.Clone();
            GD2.Name = "GD2";
            FormulaData GW2 = Butt17.Clone();
            GW2.Name = "GW2";
            FormulaData GD3 = Butt9.Clone();
            GD3.Name = "GD3";
            FormulaData GW3 = Butt18.Clone();
            GW3.Name = "GW3";
            FormulaData GD4 = Butt10.Clone();
            GD4.Name = "GD4";
            FormulaData GW4 = Butt19.Clone();
            GW4.Name = "GW4";
            // Group H has HD1 to HD4 at 25, 30, 35 and 40, and HW1 to HW4 at 125, 150, 175 and
            // 200.
            FormulaData HD1 = Butt8.Clone();
            HD1.Name = "HD1";
            FormulaData HW1 = Butt17.Clone();
            HW1.Name = "HW1";
            FormulaData HD2 = Butt9.Clone();
            HD2.Name = "HD2";
            FormulaData HW2 = Butt18.Clone();
            HW2.Name = "HW2";
            FormulaData HD3 = Butt10.Clone();
            HD3.Name = "HD3";
            FormulaData HW3 = Butt19.Clone();
            HW3.Name = "HW3";
            FormulaData HD4 = Butt11.Clone();
            HD4.Name = "HD4";
            FormulaData HW4 = Butt20.Clone();
            HW4.Name = "HW4";
            FormulaData ID1 = Butt9.Clone();
            ID1.Name = "ID1";
            FormulaData IW1 = Butt18.Clone();
            IW1.Name = "IW1";
            FormulaData ID2 = Butt10.Clone();
            ID2.Name = "ID2";
            FormulaData IW2 = Butt19.Clone();
            IW2.Name = "IW2";
            FormulaData ID3 = Butt11.Clone();
            ID3.Name = "ID3";
            FormulaData IW3 = Butt20.Clone();
            IW3.Name = "IW3";
            FormulaData ID4 = Butt12.Clone();
            ID4.Name = "ID4";
            FormulaData IW4 = Butt21.Clone();
            IW4.Name = "IW4";
            // Group J is the last group and gets weight 10 in the weighted totals. JD1 to JD4 sit
            // at 35, 40, 45 and 50, and JW1 to JW4 at 175, 200, 225 and 250, which is the longest
            // filter.
            FormulaData JD1 = Butt10.Clone();
            JD1.Name = "JD1";
            FormulaData JW1 = Butt19.Clone();
            JW1.Name = "JW1";
            FormulaData JD2 = Butt11.Clone();
            JD2.Name = "JD2";
            FormulaData JW2 = Butt20.Clone();
            JW2.Name = "JW2";
            FormulaData JD3 = Butt12.Clone();
            JD3.Name = "JD3";
            FormulaData JW3 = Butt21.Clone();
            JW3.Name = "JW3";
            FormulaData JD4 = Butt13.Clone();
            JD4.Name = "JD4";
            FormulaData JW4 = Butt22.Clone();
            JW4.Name = "JW4";
            // DCondition1 scores how close the order of D1 to D4 is to D1 > D2 > D3 > D4, by
            // counting pairs out of that order. No pair out of order gives 5. One swapped
            // neighbour pair gives 4, which covers three orderings. Two pairs out of order give 3
            // for D2 > D1 > D4 > D3 and 2 for four other orderings. Three pairs give 1 only for D1
            // > D4 > D3 > D2 and D3 > D2 > D1 > D4. Every other ordering gives 0, and so does any
            // tie, because each clause needs a strict chain through all four series. Example: D2 >
            // D1 > D3 > D4 gives 4.
            FormulaData DCondition1 = IF((D1 > D2) & (D2 > D3) & (D3 > D4), 5, IF((D1 > D2) & (D2 > D4) & (D4 > D3) | (D1 > D3) & (D3 > D2) & (D2 > D4) | (D2 > D1) & (D1 > D3) & (D3 > D4), 4, IF((D2 > D1) & (D1 > D4) & (D4 > D3), 3, IF((D1 > D3) & (D3 > D4) & (D4 > D2) | (D1 > D4) & (D4 > D2) & (D2 > D3) | (D2 > D3) & (D3 > D1) & (D1 > D4) | (D3 > D1) & (D1 > D2) & (D2 > D4), 2, IF((D1 > D4) & (D4 > D3) & (D3 > D2) | (D3 > D2) & (D2 > D1) & (D1 > D4), 1, 0)))));
            DCondition1.Name = "DCondition1";
            // DCondition2 is the mirror image: each ordering scores minus the score of its
            // reversal, so D4 > D3 > D2 > D1 gives −5. No ordering gets a non-zero value from both
            // ladders, so DCondition1 + DCondition2 is one score from −5 to 5. Only D2 > D4 > D1 >
            // D3 and D3 > D1 > D4 > D2 score 0 in both.
            FormulaData DCondition2 = IF((D4 > D3) & (D3 > D2) & (D2 > D1), (-5), IF((D3 > D4) & (D4 > D2) & (D2 > D1) | (D4 > D2) & (D2 > D3) & (D3 > D1) | (D4 > D3) & (D3 > D1) & (D1 > D2), (-4), IF((D3 > D4) & (D4 > D1) & (D1 > D2), (-3), IF((D2 > D4) & (D4 > D3) & (D3 > D1) | (D3 > D2) & (D2 > D4) & (D4 > D1) | (D4 > D1) & (D1 > D3) & (D3 > D2) | (D4 > D2) & (D2 > D1) & (D1 > D3), (-2), IF((D2 > D3) & (D3 > D4) & (D4 > D1) | (D4 > D1) & (D1 > D2) & (D2 > D3), (-1), 0)))));
            DCondition2.Name = "DCondition2";
            // WCondition1 applies the same ladder to W1 to W4, with every score ten times larger,
            // from 50 down to 10. Example: W1 > W2 > W4 > W3 is one swap from the top order and
            // gives 40.
            FormulaData WCondition1 = IF((W1 > W2) & (W2 > W3) & (W3 > W4), 50, IF((W1 > W2) & (W2 > W4) & (W4 > W3) | (W1 > W3) & (W3 > W2) & (W2 > W4) | (W2 > W1) & (W1 > W3) & (W3 > W4), 40, IF((W2 > W1) & (W1 > W4) & (W4 > W3), 30, IF((W1 > W3) & (W3 > W4) & (W4 > W2) | (W1 > W4) & (W4 > W2) & (W2 > W3) | (W2 > W3) & (W3 > W1) & (W1 > W4) | (W3 > W1) & (W1 > W2) & (W2 > W4), 20, IF((W1 > W4) & (W4 > W3) & (W3 > W2) | (W3 > W2) & (W2 > W1) & (W1 > W4), 10, 0)))));
            WCondition1.Name = "WCondition1";
            // WCondition2 mirrors WCondition1 from −50 to −10. Their sum is one score from −50 to
            // 50 and is always a multiple of 10.
            FormulaData WCondition2 = IF((W4 > W3) & (W3 > W2) & (W2 > W1), (-50), IF((W3 > W4) & (W4 > W2) & (W2 > W1) | (W4 > W2) & (W2 > W3) & (W3 > W1) | (W4 > W3) & (W3 > W1) & (W1 > W2), (-40), IF((W3 > W4) & (W4 > W1) & (W1 > W2), (-30), IF((W2 > W4) & (W4 > W3) & (W3 > W1) | (W3 > W2) & (W2 > W4) & (W4 > W1) | (W4 > W1) & (W1 > W3) & (W3 > W2) | (W4 > W2) & (W2 > W1) & (W1 > W3), (-20), IF((W2 > W3) & (W3 > W4) & (W4 > W1) | (W4 > W1) & (W1 > W2) & (W2 > W3), (-10), 0)))));
            WCondition2.Name = "WCondition2";
            // Groups B to J repeat both ladders clause for clause on their own series, with the
            // same scores of 1 to 5 for short sets and 10 to 50 for long sets. The forty ladder
            // expressions must stay alike apart from names and scale, or the group scores no
            // longer add on equal terms in the totals below.
            FormulaData BDCondition1 = IF((BD1 > BD2) & (BD2 > BD3) & (BD3 > BD4), 5, IF((BD1 > BD2) & (BD2 > BD4) & (BD4 > BD3) | (BD1 > BD3) & (BD3 > BD2) & (BD2 > BD4) | (BD2 > BD1) & (BD1 > BD3) & (BD3 > BD4), 4, IF((BD2 > BD1) & (BD1 > BD4) & (BD4 > BD3), 3, IF((BD1 > BD3) & (BD3 > BD4) & (BD4 > BD2) | (BD1 > BD4) & (BD4 > BD2) & (BD2 > BD3) | (BD2 > BD3) & (BD3 > BD1) & (BD1 > BD4) | (BD3 > BD1) & (BD1 > BD2) & (BD2 > BD4), 2, IF((BD1 > BD4) & (BD4 > BD3) & (BD3 > BD2) | (BD3 > BD2) & (BD2 > BD1) & (BD1 > BD4), 1, 0)))));
            BDCondition1.Name = "BDCondition1";
            FormulaData BDCondition2 = IF((BD4 > BD3) & (BD3 > BD2) & (BD2 > BD1), (-5), IF((BD3 > BD4) & (BD4 > BD2) & (BD2 > BD1) | (BD4 > BD2) & (BD2 > BD3) & (BD3 > BD1) | (BD4 > BD3) & (BD3 > BD1) & (BD1 > BD2), (-4), IF((BD3 > BD4) & (BD4 > BD1) & (BD1 > BD2), (-3), IF((BD2 > BD4) & (BD4 > BD3) & (BD3 > BD1) | (BD3 > BD2) & (BD2 > BD4) & (BD4 > BD1) | (BD4 > BD1) & (BD1 > BD3) & (BD3 > BD2) | (BD4 > BD2) & (BD2 > BD1) & (BD1 > BD3), (-2), IF((BD2 > BD3) & (BD3 > BD4) & (BD4 > BD1) | (BD4 > BD1) & (BD1 > BD2) & (BD2 > BD3), (-1), 0)))));
            BDCondition2.Name = "BDCondition2";
            FormulaData BWCondition1 = IF((BW1 > BW2) & (BW2 > BW3) & (BW3 > BW4), 50, IF((BW1 > BW2) & (BW2 > BW4) & (BW4 > BW3) | (BW1 > BW3) & (BW3 > BW2) & (BW2 > BW4) | (BW2 > BW1) & (BW1 > BW3) & (BW3 > BW4), 40, IF((BW2 > BW1) & (BW1 > BW4) & (BW4 > BW3), 30, IF((BW1 > BW3) & (BW3 > BW4) & (BW4 > BW2) | (BW1 > BW4) & (BW4 > BW2) & (BW2 > BW3) | (BW2 > BW3) & (BW3 > BW1) & (BW1 > BW4) | (BW3 > BW1) & (BW1 > BW2) & (BW2 > BW4), 20, IF((BW1 > BW4) & (BW4 > BW3) & (BW3 > BW2) | (BW3 > BW2) & (BW2 > BW1) & (BW1 > BW4), 10, 0)))));
            BWCondition1.Name = "BWCondition1";
            FormulaData BWCondition2 = IF((BW4 > BW3) & (BW3 > BW2) & (BW2 > BW1), (-50), IF((BW3 > BW4) & (BW4 > BW2) & (BW2 > BW1) | (BW4 > BW2) & (BW2 > BW3) & (BW3 > BW1) | (BW4 > BW3) & (BW3 > BW1) & (BW1 > BW2), (-40), IF((BW3 > BW4) & (BW4 > BW1) & (BW1 > BW2), (-30), IF((BW2 > BW4) & (BW4 > BW3) & (BW3 > BW1) | (BW3 > BW2) & (BW2 > BW4) & (BW4 > BW1) | (BW4 > BW1) & (BW1 > BW3) & (BW3 > BW2) | (BW4 > BW2) & (BW2 > BW1) & (BW1 > BW3), (-20), IF((BW2 > BW3) & (BW3 > BW4) & (BW4 > BW1) | (BW4 > BW1) & (BW1 > BW2) & (BW2 > BW3), (-10), 0)))));
            BWCondition2.Name = "BWCondition2";
            FormulaData CDCondition1 = IF((CD1 > CD2) & (CD2 > CD3) & (CD3 > CD4), 5, IF((CD1 > CD2) & (CD2 > CD4) & (CD4 > CD3) | (CD1 > CD3) & (CD3 > CD2) & (CD2 > CD4) | (CD2 > CD1) & (CD1 > CD3) & (CD3 > CD4), 4, IF((CD2 > CD1) & (CD1 > CD4) & (CD4 > CD3), 3, IF((CD1 > CD3) & (CD3 > CD4) & (CD4 > CD2) | (CD1 > CD4) & (CD4 > CD2) & (CD2 > CD3) | (CD2 > CD3) & (CD3 > CD1) & (CD1 > CD4) | (CD3 > CD1) & (CD1 > CD2) & (CD2 > CD4), 2, IF((CD1 > CD4) & (CD4 > CD3) & (CD3 > CD2) | (CD3 > CD2) & (CD2 > CD1) & (CD1 > CD4), 1, 0)))));
            CDCondition1.Name = "CDCondition1";
            FormulaData CDCondition2 = IF((CD4 > CD3) & (CD3 > CD2) & (CD2 > CD1), (-5), IF((CD3 > CD4) & (CD4 > CD2) & (CD2 > CD1) | (CD4 > CD2) & (CD2 > CD3) & (CD3 > CD1) | (CD4 > CD3) & (CD3 > CD1) & (CD1 > CD2), (-4), IF((CD3 > CD4) & (CD4 > CD1) & (CD1 > CD2), (-3), IF((CD2 > CD4) & (CD4 > CD3) & (CD3 > CD1) | (CD3 > CD2) & (CD2 > CD4) & (CD4 > CD1) | (CD4 > CD1) & (CD1 > CD3) & (CD3 > CD2) | (CD4 > CD2) & (CD2 > CD1) & (CD1 > CD3), (-2), IF((CD2 > CD3) & (CD3 > CD4) & (CD4 > CD1) | (CD4 > CD1) & (CD1 > CD2) & (CD2 > CD3), (-1), 0)))));
            CDCondition2.Name = "CDCondition2";
            FormulaData CWCondition1 = IF((CW1 > CW2) & (CW2 > CW3) & (CW3 > CW4), 50, IF((CW1 > CW2) & (CW2 > CW4) & (CW4 > CW3) | (CW1 > CW3) & (CW3 > CW2) & (CW2 > CW4) | (CW2 > CW1) & (CW1 > CW3) & (CW3 > CW4), 40, IF((CW2 > CW1) & (CW1 > CW4) & (CW4 > CW3), 30, IF((CW1 > CW3) & (CW3 > CW4) & (CW4 > CW2) | (CW1 > CW4) & (CW4 > CW2) & (CW2 > CW3) | (CW2 > CW3) & (CW3 > CW1) & (CW1 > CW4) | (CW3 > CW1) & (CW1 > CW2) & (CW2 > CW4), 20, IF((CW1 > CW4) & (CW4 > CW3) & (CW3 > CW2) | (CW3 > CW2) & (CW2 > CW1) & (CW1 > CW4), 10, 0)))));
            CWCondition1.Name = "CWCondition1";
            FormulaData CWCondition2 = IF((CW4 > CW3) & (CW3 > CW2) & (CW2 > CW1), (-50), IF((CW3 > CW4) & (CW4 > CW2) & (CW2 > CW1) | (CW4 > CW2) & (CW2 > CW3) & (CW3 > CW1) | (CW4 > CW3) & (CW3 > CW1) & (CW1 > CW2), (-40), IF((CW3 > CW4) & (CW4 > CW1) & (CW1 > CW2), (-30), IF((CW2 > CW4) & (CW4 > CW3) & (CW3 > CW1) | (CW3 > CW2) & (CW2 > CW4) & (CW4 > CW1) | (CW4 > CW1) & (CW1 > CW3) & (CW3 > CW2) | (CW4 > CW2) & (CW2 > CW1) & (CW1 > CW3), (-20), IF((CW2 > CW3) & (CW3 > CW4) & (CW4 > CW1) | (CW4 > CW1) & (CW1 > CW2) & (CW2 > CW3), (-10), 0)))));
            CWCondition2.Name = "CWCondition2";
            FormulaData DDCondition1 = IF((DD1 > DD2) & (DD2 > DD3) & (DD3 > DD4), 5, IF((DD1 > DD2) & (DD2 > DD4) & (DD4 > DD3) | (DD1 > DD3) & (DD3 > DD2) & (DD2 > DD4) | (DD2 > DD1) & (DD1 > DD3) & (DD3 > DD4), 4, IF((DD2 > DD1) & (DD1 > DD4) & (DD4 > DD3), 3, IF((DD1 > DD3) & (DD3 > DD4) & (DD4 > DD2) | (DD1 > DD4) & (DD4 > DD2) & (DD2 > DD3) | (DD2 > DD3) & (DD3 > DD1) & (DD1 > DD4) | (DD3 > DD1) & (DD1 > DD2) & (DD2 > DD4), 2, IF((DD1 > DD4) & (DD4 > DD3) & (DD3 > DD2) | (DD3 > DD2) & (DD2 > DD1) & (DD1 > DD4), 1, 0)))));
            DDCondition1.Name = "DDCondition1";
            FormulaData DDCondition2 = IF((DD4 > DD3) & (DD3 > DD2) & (DD2 > DD1), (-5), IF((DD3 > DD4) & (DD4 > DD2) & (DD2 > DD1) | (DD4 > DD2) & (DD2 > DD3) & (DD3 > DD1) | (DD4 > DD3) & (DD3 > DD1) & (DD1 > DD2), (-4), IF((DD3 > DD4) & (DD4 > DD1) & (DD1 > DD2), (-3), IF((DD2 > DD4) & (DD4 > DD3) & (DD3 > DD1) | (DD3 > DD2) & (DD2 > DD4) & (DD4 > DD1) | (DD4 > DD1) & (DD1 > DD3) & (DD3 > DD2) | (DD4 > DD2) & (DD2 > DD1) & (DD1 > DD3), (-2), IF((DD2 > DD3) & (DD3 > DD4) & (DD4 > DD1) | (DD4 > DD1) & (DD1 > DD2) & (DD2 > DD3), (-1), 0)))));
            DDCondition2.Name = "DDCondition2";
            FormulaData DWCondition1 = IF((DW1 > DW2) & (DW2 > DW3) & (DW3 > DW4), 50, IF((DW1 > DW2) & (DW2 > DW4) & (DW4 > DW3) | (DW1 > DW3) & (DW3 > DW2) & (DW2 > DW4) | (DW2 > DW1) & (DW1 > DW3) & (DW3 > DW4), 40, IF((DW2 > DW1) & (DW1 > DW4) & (DW4 > DW3), 30, IF((DW1 > DW3) & (DW3 > DW4) & (DW4 > DW2) | (DW1 > DW4) & (DW4 > DW2) & (DW2 > DW3) | (DW2 > DW3) & (DW3 > DW1) & (DW1 > DW4) | (DW3 > DW1) & (DW1 > DW2) & (DW2 > DW4), 20, IF((DW1 > DW4) & (DW4 > DW3) & (DW3 > DW2) | (DW3 > DW2) & (DW2 > DW1) & (DW1 > DW4), 10, 0)))));
            DWCondition1.Name = "DWCondition1";
            FormulaData DWCondition2 = IF((DW4 > DW3) & (DW3 > DW2) & (DW2 > DW1), (-50), IF((DW3 > DW4) & (DW4 > DW2) & (DW2 > DW1) | (DW4 > DW2) & (DW2 > DW3) & (DW3 > DW1) | (DW4 > DW3) & (DW3 > DW1) & (DW1 > DW2), (-40), IF((DW3 > DW4) & (DW4 > DW1) & (DW1 > DW2), (-30), IF((DW2 > DW4) & (DW4 > DW3) & (DW3 > DW1) | (DW3 > DW2) & (DW2 > DW4) & (DW4 > DW1) | (DW4 > DW1) & (DW1 > DW3) & (DW3 > DW2) | (DW4 > DW2) & (DW2 > DW1) & (DW1 > DW3), (-20), IF((DW2 > DW3) & (DW3 > DW4) & (DW4 > DW1) | (DW4 > DW1) & (DW1 > DW2) & (DW2 > DW3), (-10), 0)))));
            DWCondition2.Name = "DWCondition2";
            FormulaData EDCondition1 = IF((ED1 > ED2) & (ED2 > ED3) & (ED3 > ED4), 5, IF((ED1 > ED2) & (ED2 > ED4) & (ED4 > ED3) | (ED1 > ED3) & (ED3 > ED2) & (ED2 > ED4) | (ED2 > ED1) & (ED1 > ED3) & (ED3 > ED4), 4, IF((ED2 > ED1) & (ED1 > ED4) & (ED4 > ED3), 3, IF((ED1 > ED3) & (ED3 > ED4) & (ED4 > ED2) | (ED1 > ED4) & (ED4 > ED2) & (ED2 > ED3) | (ED2 > ED3) & (ED3 > ED1) & (ED1 > ED4) | (ED3 > ED1) & (ED1 > ED2) & (ED2 > ED4), 2, IF((ED1 > ED4) & (ED4 > ED3) & (ED3 > ED2) | (ED3 > ED2) & (ED2 > ED1) & (ED1 > ED4), 1, 0)))));
            EDCondition1.Name = "EDCondition1";
            FormulaData EDCondition2 = IF((ED4 > ED3) & (ED3 > ED2) & (ED2 > ED1), (-5), IF((ED3 > ED4) & (ED4 > ED2) & (ED2 > ED1) | (ED4 > ED2) & (ED2 > ED3) & (ED3 > ED1) | (ED4 > ED3) & (ED3 > ED1) & (ED1 > ED2), (-4), IF((ED3 > ED4) & (ED4 > ED1) & (ED1 > ED2), (-3), IF((ED2 > ED4) & (ED4 > ED3) & (ED3 > ED1) | (ED3 > ED2) & (ED2 > ED4) & (ED4 > ED1) | (ED4 > ED1) & (ED1 > ED3) & (ED3 > ED2) | (ED4 > ED2) & (ED2 > ED1) & (ED1 > ED3), (-2), IF((ED2 > ED3) & (ED3 > ED4) & (ED4 > ED1) | (ED4 > ED1) & (ED1 > ED2) & (ED2 > ED3), (-1), 0)))));
            EDCondition2.Name = "EDCondition2";
            FormulaData EWCondition1 = IF((EW1 > EW2) & (EW2 > EW3) & (EW3 > EW4), 50, IF((EW1 > EW2) & (EW2 > EW4) & (EW4 > EW3) | (EW1 > EW3) & (EW3 > EW2) & (EW2 > EW4) | (EW2 > EW1) & (EW1 > EW3) & (EW3 > EW4), 40, IF((EW2 > EW1) & (EW1 > EW4) & (EW4 > EW3), 30, IF((EW1 > EW3) & (EW3 > EW4) & (EW4 > EW2) | (EW1 > EW4) & (EW4 > EW2) & (EW2 > EW3) | (EW2 > EW3) & (EW3 > EW1) & (EW1 > EW4) | (EW3 > EW1) & (EW1 > EW2) & (EW2 > EW4), 20, IF((EW1 > EW4) & (EW4 > EW3) & (EW3 > EW2) | (EW3 > EW2) & (EW2 > EW1) & (EW1 > EW4), 10, 0)))));
            EWCondition1.Name = "EWCondition1";
            FormulaData EWCondition2 = IF((EW4 > EW3) & (EW3 > EW2) & (EW2 > EW1), (-50), IF((EW3 > EW4) & (EW4 > EW2) & (EW2 > EW1) | (EW4 > EW2) & (EW2 > EW3) & (EW3 > EW1) | (EW4 > EW3) & (EW3 > EW1) & (EW1 > EW2), (-40), IF((EW3 > EW4) & (EW4 > EW1) & (EW1 > EW2), (-30), IF((EW2 > EW4) & (EW4 > EW3) & (EW3 > EW1) | (EW3 > EW2) & (EW2 > EW4) & (EW4 > EW1) | (EW4 > EW1) & (EW1 > EW3) & (EW3 > EW2) | (EW4 > EW2) & (EW2 > EW1) & (EW1 > EW3), (-20), IF((EW2 > EW3) & (EW3 > EW4) & (EW4 > EW1) | (EW4 > EW1) & (EW1 > EW2) & (EW2 > EW3), (-10), 0)))));
            EWCondition2.Name = "EWCondition2";
            FormulaData FDCondition1 = IF((FD1 > FD2) & (FD2 > FD3) & (FD3 > FD4), 5, IF((FD1 > FD2) & (FD2 > FD4) & (FD4 > FD3) | (FD1 > FD3) & (FD3 > FD2) & (FD2 > FD4) | (FD2 > FD1) & (FD1 > FD3) & (FD3 > FD4), 4, IF((FD2 > FD1) & (FD1 > FD4) & (FD4 > FD3), 3, IF((FD1 > FD3) & (FD3 > FD4) & (FD4 > FD2) | (FD1 > FD4) & (FD4 > FD2) & (FD2 > FD3) | (FD2 > FD3) & (FD3 > FD1) & (FD1 > FD4) | (FD3 > FD1) & (FD1 > FD2) & (FD2 > FD4), 2, IF((FD1 > FD4) & (FD4 > FD3) & (FD3 > FD2) | (FD3 > FD2) & (FD2 > FD1) & (FD1 > FD4), 1, 0)))));
            FDCondition1.Name = "FDCondition1";
            FormulaData FDCondition2 = IF((FD4 > FD3) & (FD3 > FD2) & (FD2 > FD1), (-5), IF((FD3 > FD4) & (FD4 > FD2) & (FD2 > FD1) | (FD4 > FD2) & (FD2 > FD3) & (FD3 > FD1) | (FD4 > FD3) & (FD3 > FD1) & (FD1 > FD2), (-4), IF((FD3 > FD4) & (FD4 > FD1) & (FD1 > FD2), (-3), IF((FD2 > FD4) & (FD4 > FD3) & (FD3 > FD1) | (FD3 > FD2) & (FD2 > FD4) & (FD4 > FD1) | (FD4 > FD1) & (FD1 > FD3) & (FD3 > FD2) | (FD4 > FD2) & (FD2 > FD1) & (FD1 > FD3), (-2), IF((FD2 > FD3) & (FD3 > FD4) & (FD4 > FD1) | (FD4 > FD1) & (FD1 > FD2) & (FD2 > FD3), (-1), 0)))));
            FDCondition2.Name = "FDCondition2";
            FormulaData FWCondition1 = IF((FW1 > FW2) & (FW2 > FW3) & (FW3 > FW4), 50, IF((FW1 > FW2) & (FW2 > FW4) & (FW4 > FW3) | (FW1 > FW3) & (FW3 > FW2) & (FW2 > FW4) | (FW2 > FW1) & (FW1 > FW3) & (FW3 > FW4), 40, IF((FW2 > FW1) & (FW1 > FW4) & (FW4 > FW3), 30, IF((FW1 > FW3) & (FW3 > FW4) & (FW4 > FW2) | (FW1 > FW4) & (FW4 > FW2) & (FW2 > FW3) | (FW2 > FW3) & (FW3 > FW1) & (FW1 > FW4) | (FW3 > FW1) & (FW1 > FW2) & (FW2 > FW4), 20, IF((FW1 > FW4) & (FW4 > FW3) & (FW3 > FW2) | (FW3 > FW2) & (FW2 > FW1) & (FW1 > FW4), 10, 0)))));
            FWCondition1.Name = "FWCondition1";
            FormulaData FWCondition2 = IF((FW4 > FW3) & (FW3 > FW2) & (FW2 > FW1), (-50), IF((FW3 > FW4) & (FW4 > FW2) & (FW2 > FW1) | (FW4 > FW2) & (FW2 > FW3) & (FW3 > FW1) | (FW4 > FW3) & (FW3 > FW1) & (FW1 > FW2), (-40), IF((FW3 > FW4) & (FW4 > FW1) & (FW1 > FW2), (-30), IF((FW2 > FW4) & (FW4 > FW3) & (FW3 > FW1) | (FW3 > FW2) & (FW2 > FW4) & (FW4 > FW1) | (FW4 > FW1) & (FW1 > FW3) & (FW3 > FW2) | (FW4 > FW2) & (FW2 > FW1) & (FW1 > FW3), (-20), IF((FW2 > FW3) & (FW3 > FW4) & (FW4 > FW1) | (FW4 > FW1) & (FW1 > FW2) & (FW2 > FW3), (-10), 0)))));
            FWCondition2.Name = "FWCondition2";
            FormulaData GDCondition1 = IF((GD1 > GD2) & (GD2 > GD3) & (GD3 > GD4), 5, IF((GD1 > GD2) & (GD2 > GD4) & (GD4 > GD3) | (GD1 > GD3) & (GD3 > GD2) & (GD2 > GD4) | (GD2 > GD1) & (GD1 > GD3) & (GD3 > GD4), 4, IF((GD2 > GD1) & (GD1 > GD4) & (GD4 > GD3), 3, IF((GD1 > GD3) & (GD3 > GD4) & (GD4 > GD2) | (GD1 > GD4) & (GD4 > GD2) & (GD2 > GD3) | (GD2 > GD3) & (GD3 > GD1) & (GD1 > GD4) | (GD3 > GD1) & (GD1 > GD2) & (GD2 > GD4), 2, IF((GD1 > GD4) & (GD4 > GD3) & (GD3 > GD2) | (GD3 > GD2) & (GD2 > GD1) & (GD1 > GD4), 1, 0)))));
            GDCondition1.Name = "GDCondition1";
            FormulaData GDCondition2 = IF((GD4 > GD3) & (GD3 > GD2) & (GD2 > GD1), (-5), IF((GD3 > GD4) & (GD4 > GD2) & (GD2 > GD1) | (GD4 > GD2) & (GD2 > GD3) & (GD3 > GD1) | (GD4 > GD3) & (GD3 > GD1) & (GD1 > GD2), (-4), IF((GD3 > GD4) & (GD4 > GD1) & (GD1 > GD2), (-3), IF((GD2 > GD4) & (GD4 > GD3) & (GD3 > GD1) | (GD3 > GD2) & (GD2 > GD4) & (GD4 > GD1) | (GD4 > GD1) & (GD1 > GD3) & (GD3 > GD2) | (GD4 > GD2) & (GD2 > GD1) & (GD1 > GD3), (-2), IF((GD2 > GD3) & (GD3 > GD4) & (GD4 > GD1) | (GD4 > GD1) & (GD1 > GD2) & (GD2 > GD3), (-1), 0)))));
            GDCondition2.Name = "GDCondition2";
            FormulaData GWCondition1 = IF((GW1 > GW2) & (GW2 > GW3) & (GW3 > GW4), 50, IF((GW1 > GW2) & (GW2 > GW4) & (GW4 > GW3) | (GW1 > GW3) & (GW3 > GW2) & (GW2 > GW4) | (GW2 > GW1) & (GW1 > GW3) & (GW3 > GW4), 40, IF((GW2 > GW1) & (GW1 > GW4) & (GW4 > GW3), 30, IF((GW1 > GW3) & (GW3 > GW4) & (GW4 > GW2) | (GW1 > GW4) & (GW4 > GW2) & (GW2 > GW3) | (GW2 > GW3) & (GW3 > GW1) & (GW1 > GW4) | (GW3 > GW1) & (GW1 > GW2) & (GW2 > GW4), 20, IF((GW1 > GW4) & (GW4 > GW3) & (GW3 > GW2) | (GW3 > GW2) & (GW2 > GW1) & (GW1 > GW4), 10, 0)))));
            GWCondition1.Name = "GWCondition1";
            FormulaData GWCondition2 = IF((GW4 > GW3) & (GW3 > GW2) & (GW2 > GW1), (-50), IF((GW3 > GW4) & (GW4 > GW2) & (GW2 > GW1) | (GW4 > GW2) & (GW2 > GW3) & (GW3 > GW1) | (GW4 > GW3) & (GW3 > GW1) & (GW1 > GW2), (-40), IF((GW3 > GW4) & (GW4 > GW1) & (GW1 > GW2), (-30), IF((GW2 > GW4) & (GW4 > GW3) & (GW3 > GW1) | (GW3 > GW2) & (GW2 > GW4) & (GW4 > GW1) | (GW4 > GW1) & (GW1 > GW3) & (GW3 > GW2) | (GW4 > GW2) & (GW2 > GW1) & (GW1 > GW3), (-20), IF((GW2 > GW3) & (GW3 > GW4) & (GW4 > GW1) | (GW4 > GW1) & (GW1 > GW2) & (GW2 > GW3), (-10), 0)))));
            GWCondition2.Name = "GWCondition2";
            FormulaData HDCondition1 = IF((HD1 > HD2) & (HD2 > HD3) & (HD3 > HD4), 5, IF((HD1 > HD2) & (HD2 > HD4) & (HD4 > HD3) | (HD1 > HD3) & (HD3 > HD2) & (HD2 > HD4) | (HD2 > HD1) & (HD1 > HD3) & (HD3 > HD4), 4, IF((HD2 > HD1) & (HD1 > HD4) & (HD4 > HD3), 3, IF((HD1 > HD3) & (HD3 > HD4) & (HD4 > HD2) | (HD1 > HD4) & (HD4 > HD2) & (HD2 > HD3) | (HD2 > HD3) & (HD3 > HD1) & (HD1 > HD4) | (HD3 > HD1) & (HD1 > HD2) & (HD2 > HD4), 2, IF((HD1 > HD4) & (HD4 > HD3) & (HD3 > HD2) | (HD3 > HD2) & (HD2 > HD1) & (HD1 > HD4), 1, 0)))));
            HDCondition1.Name = "HDCondition1";
            FormulaData HDCondition2 = IF((HD4 > HD3) & (HD3 > HD2) & (HD2 > HD1), (-5), IF((HD3 > HD4) & (HD4 > HD2) & (HD2 > HD1) | (HD4 > HD2) & (HD2 > HD3) & (HD3 > HD1) | (HD4 > HD3) & (HD3 > HD1) & (HD1 > HD2), (-4), IF((HD3 > HD4) & (HD4 > HD1) & (HD1 > HD2), (-3), IF((HD2 > HD4) & (HD4 > HD3) & (HD3 > HD1) | (HD3 > HD2) & (HD2 > HD4) & (HD4 > HD1) | (HD4 > HD1) & (HD1 > HD3) & (HD3 > HD2) | (HD4 > HD2) & (HD2 > HD1) & (HD1 > HD3), (-2), IF((HD2 > HD3) & (HD3 > HD4) & (HD4 > HD1) | (HD4 > HD1) & (HD1 > HD2) & (HD2 > HD3), (-1), 0)))));
            HDCondition2.Name = "HDCondition2";
            FormulaData HWCondition1 = IF((HW1 > HW2) & (HW2 > HW3) & (HW3 > HW4), 50, IF((HW1 > HW2) & (HW2 > HW4) & (HW4 > HW3) | (HW1 > HW3) & (HW3 > HW2) & (HW2 > HW4) | (HW2 > HW1) & (HW1 > HW3) & (HW3 > HW4), 40, IF((HW2 > HW1) & (HW1 > HW4) & (HW4 > HW3), 30, IF((HW1 > HW3) & (HW3 > HW4) & (HW4 > HW2) | (HW1 > HW4) & (HW4 > HW2) & (HW2 > HW3) | (HW2 > HW3) & (HW3 > HW1) & (HW1 > HW4) | (HW3 > HW1) & (HW1 > HW2) & (HW2 > HW4), 20, IF((HW1 > HW4) & (HW4 > HW3) & (HW3 > HW2) | (HW3 > HW2) & (HW2 > HW1) & (HW1 > HW4), 10, 0)))));
            HWCondition1.Name = "HWCondition1";
            FormulaData HWCondition2 = IF((HW4 > HW3) & (HW3 > HW2) & (HW2 > HW1), (-50), IF((HW3 > HW4) & (HW4 > HW2) & (HW2 > HW1) | (HW4 > HW2) & (HW2 > HW3) & (HW3 > HW1) | (HW4 > HW3) & (HW3 > HW1) & (HW1 > HW2), (-40), IF((HW3 > HW4) & (HW4 > HW1) & (HW1 > HW2), (-30), IF((HW2 > HW4) & (HW4 > HW3) & (HW3 > HW1) | (HW3 > HW2) & (HW2 > HW4) & (HW4 > HW1) | (HW4 > HW1) & (HW1 > HW3) & (HW3 > HW2) | (HW4 > HW2) & (HW2 > HW1) & (HW1 > HW3), (-20), IF((HW2 > HW3) & (HW3 > HW4) & (HW4 > HW1) | (HW4 > HW1) & (HW1 > HW2) & (HW2 > HW3), (-10), 0)))));
            HWCondition2.Name = "HWCondition2";
            FormulaData IDCondition1 = IF((ID1 > ID2) & (ID2 > ID3) & (ID3 > ID4), 5, IF((ID1 > ID2) & (ID2 > ID4) & (ID4 > ID3) | (ID1 > ID3) & (ID3 > ID2) & (ID2 > ID4) | (ID2 > ID1) & (ID1 > ID3) & (ID3 > ID4), 4, IF((ID2 > ID1) & (ID1 > ID4) & (ID4 > ID3), 3, IF((ID1 > ID3) & (ID3 > ID4) & (ID4 > ID2) | (ID1 > ID4) & (ID4 > ID2) & (ID2 > ID3) | (ID2 > ID3) & (ID3 > ID1) & (ID1 > ID4) | (ID3 > ID1) & (ID1 > ID2) & (ID2 > ID4), 2, IF((ID1 > ID4) & (ID4 > ID3) & (ID3 > ID2) | (ID3 > ID2) & (ID2 > ID1) & (ID1 > ID4), 1, 0)))));
            IDCondition1.Name = "IDCondition1";
            FormulaData IDCondition2 = IF((ID4 > ID3) & (ID3 > ID2) & (ID2 > ID1), (-5), IF((ID3 > ID4) & (ID4 > ID2) & (ID2 > ID1) | (ID4 > ID2) & (ID2 > ID3) & (ID3 > ID1) | (ID4 > ID3) & (ID3 > ID1) & (ID1 > ID2), (-4), IF((ID3 > ID4) & (ID4 > ID1) & (ID1 > ID2), (-3), IF((ID2 > ID4) & (ID4 > ID3) & (ID3 > ID1) | (ID3 > ID2) & (ID2 > ID4) & (ID4 > ID1) | (ID4 > ID1) & (ID1 > ID3) & (ID3 > ID2) | (ID4 > ID2) & (ID2 > ID1) & (ID1 > ID3), (-2), IF((ID2 > ID3) & (ID3 > ID4) & (ID4 > ID1) | (ID4 > ID1) & (ID1 > ID2) & (ID2 > ID3), (-1), 0)))));
            IDCondition2.Name = "IDCondition2";
            FormulaData IWCondition1 = IF((IW1 > IW2) & (IW2 > IW3) & (IW3 > IW4), 50, IF((IW1 > IW2) & (IW2 > IW4) & (IW4 > IW3) | (IW1 > IW3) & (IW3 > IW2) & (IW2 > IW4) | (IW2 > IW1) & (IW1 > IW3) & (IW3 > IW4), 40, IF((IW2 > IW1) & (IW1 > IW4) & (IW4 > IW3), 30, IF((IW1 > IW3) & (IW3 > IW4) & (IW4 > IW2) | (IW1 > IW4) & (IW4 > IW2) & (IW2 > IW3) | (IW2 > IW3) & (IW3 > IW1) & (IW1 > IW4) | (IW3 > IW1) & (IW1 > IW2) & (IW2 > IW4), 20, IF((IW1 > IW4) & (IW4 > IW3) & (IW3 > IW2) | (IW3 > IW2) & (IW2 > IW1) & (IW1 > IW4), 10, 0)))));
            IWCondition1.Name = "IWCondition1";
            FormulaData IWCondition2 = IF((IW4 > IW3) & (IW3 > IW2) & (IW2 > IW1), (-50), IF((IW3 > IW4) & (IW4 > IW2) & (IW2 > IW1) | (IW4 > IW2) & (IW2 > IW3) & (IW3 > IW1) | (IW4 > IW3) & (IW3 > IW1) & (IW1 > IW2), (-40), IF((IW3 > IW4) & (IW4 > IW1) & (IW1 > IW2), (-30), IF((IW2 > IW4) & (IW4 > IW3) & (IW3 > IW1) | (IW3 > IW2) & (IW2 > IW4) & (IW4 > IW1) | (IW4 > IW1) & (IW1 > IW3) & (IW3 > IW2) | (IW4 > IW2) & (IW2 > IW1) & (IW1 > IW3), (-20), IF((IW2 > IW3) & (IW3 > IW4) & (IW4 > IW1) | (IW4 > IW1) & (IW1 > IW2) & (IW2 > IW3), (-10), 0)))));
            IWCondition2.Name = "IWCondition2";
            FormulaData JDCondition1 = IF((JD1 > JD2) & (JD2 > JD3) & (JD3 > JD4), 5, IF((JD1 > JD2) & (JD2 > JD4) & (JD4 > JD3) | (JD1 > JD3) & (JD3 > JD2) & (JD2 > JD4) | (JD2 > JD1) & (JD1 > JD3) & (JD3 > JD4), 4, IF((JD2 > JD1) & (JD1 > JD4) & (JD4 > JD3), 3, IF((JD1 > JD3) & (JD3 > JD4) & (JD4 > JD2) | (JD1 > JD4) & (JD4 > JD2) & (JD2 > JD3) | (JD2 > JD3) & (JD3 > JD1) & (JD1 > JD4) | (JD3 > JD1) & (JD1 > JD2) & (JD2 > JD4), 2, IF((JD1 > JD4) & (JD4 > JD3) & (JD3 > JD2) | (JD3 > JD2) & (JD2 > JD1) & (JD1 > JD4), 1, 0)))));
            JDCondition1.Name = "JDCondition1";
            FormulaData JDCondition2 = IF((JD4 > JD3) & (JD3 > JD2) & (JD2 > JD1), (-5), IF((JD3 > JD4) & (JD4 > JD2) & (JD2 > JD1) | (JD4 > JD2) & (JD2 > JD3) & (JD3 > JD1) | (JD4 > JD3) & (JD3 > JD1) & (JD1 > JD2), (-4), IF((JD3 > JD4) & (JD4 > JD1) & (JD1 > JD2), (-3), IF((JD2 > JD4) & (JD4 > JD3) & (JD3 > JD1) | (JD3 > JD2) & (JD2 > JD4) & (JD4 > JD1) | (JD4 > JD1) & (JD1 > JD3) & (JD3 > JD2) | (JD4 > JD2) & (JD2 > JD1) & (JD1 > JD3), (-2), IF((JD2 > JD3) & (JD3 > JD4) & (JD4 > JD1) | (JD4 > JD1) & (JD1 > JD2) & (JD2 > JD3), (-1), 0)))));
            JDCondition2.Name = "JDCondition2";
            FormulaData JWCondition1 = IF((JW1 > JW2) & (JW2 > JW3) & (JW3 > JW4), 50, IF((JW1 > JW2) & (JW2 > JW4) & (JW4 > JW3) | (JW1 > JW3) & (JW3 > JW2) & (JW2 > JW4) | (JW2 > JW1) & (JW1 > JW3) & (JW3 > JW4), 40, IF((JW2 > JW1) & (JW1 > JW4) & (JW4 > JW3), 30, IF((JW1 > JW3) & (JW3 > JW4) & (JW4 > JW2) | (JW1 > JW4) & (JW4 > JW2) & (JW2 > JW3) | (JW2 > JW3) & (JW3 > JW1) & (JW1 > JW4) | (JW3 > JW1) & (JW1 > JW2) & (JW2 > JW4), 20, IF((JW1 > JW4) & (JW4 > JW3) & (JW3 > JW2) | (JW3 > JW2) & (JW2 > JW1) & (JW1 > JW4), 10, 0)))));
            JWCondition1.Name = "JWCondition1";
            FormulaData JWCondition2 = IF((JW4 > JW3) & (JW3 > JW2) & (JW2 > JW1), (-50), IF((JW3 > JW4) & (JW4 > JW2) & (JW2 > JW1) | (JW4 > JW2) & (JW2 > JW3) & (JW3 > JW1) | (JW4 > JW3) & (JW3 > JW1) & (JW1 > JW2), (-40), IF((JW3 > JW4) & (JW4 > JW1) & (JW1 > JW2), (-30), IF((JW2 > JW4) & (JW4 > JW3) & (JW3 > JW1) | (JW3 > JW2) & (JW2 > JW4) & (JW4 > JW1) | (JW4 > JW1) & (JW1 > JW3) & (JW3 > JW2) | (JW4 > JW2) & (JW2 > JW1) & (JW1 > JW3), (-20), IF((JW2 > JW3) & (JW3 > JW4) & (JW4 > JW1) | (JW4 > JW1) & (JW1 > JW2) & (JW2 > JW3), (-10), 0)))));
            JWCondition2.Name = "JWCondition2";
            // WT is a group's long-set score alone, and TT adds the short-set score, so TT − WT
            // always equals DCondition1 + DCondition2. Example: a W score of 40 with a D score of
            // −2 gives WT = 40 and TT = 38.
            FormulaData WT = (WCondition1 + WCondition2);
            WT.Name = "WT";
            FormulaData TT = (((WCondition1 + WCondition2) + DCondition1) + DCondition2);
            TT.Name = "TT";
            FormulaData BWT = (BWCondition1 + BWCondition2);
            BWT.Name = "BWT";
            FormulaData BTT = (((BWCondition1 + BWCondition2) + BDCondition1) + BDCondition2);
            BTT.Name = "BTT";
            FormulaData CWT = (CWCondition1 + CWCondition2);
            CWT.Name = "CWT";
            FormulaData CTT = (((CWCondition1 + CWCondition2) + CDCondition1) + CDCondition2);
            CTT.Name = "CTT";
            FormulaData DWT = (DWCondition1 + DWCondition2);
            DWT.Name = "DWT";
            FormulaData DTT = (((DWCondition1 + DWCondition2) + DDCondition1) + DDCondition2);
            DTT.Name = "DTT";
            FormulaData EWT = (EWCondition1 + EWCondition2);
            EWT.Name = "EWT";
            FormulaData ETT = (((EWCondition1 + EWCondition2) + EDCondition1) + EDCondition2);
            ETT.Name = "ETT";
            FormulaData FWT = (FWCondition1 + FWCondition2);
            FWT.Name = "FWT";
            FormulaData FTT = (((FWCondition1 + FWCondition2) + FDCondition1) + FDCondition2);
            FTT.Name = "FTT";
            FormulaData GWT = (GWCondition1 + GWCondition2);
            GWT.Name = "GWT";
            FormulaData GTT = (((GWCondition1 + GWCondition2) + GDCondition1) + GDCondition2);
            GTT.Name = "GTT";
            FormulaData HWT = (HWCondition1 + HWCondition2);
            HWT.Name = "HWT";
            FormulaData HTT = (((HWCondition1 + HWCondition2) + HDCondition1) + HDCondition2);
            HTT.Name = "HTT";
            FormulaData IWT = (IWCondition1 + IWCondition2);
            IWT.Name = "IWT";
            FormulaData ITT = (((IWCondition1 + IWCondition2) + IDCondition1) + IDCondition2);
            ITT.Name = "ITT";
            FormulaData JWT = (JWCondition1 + JWCondition2);
            JWT.Name = "JWT";
            FormulaData JTT = (((JWCondition1 + JWCondition2) + JDCondition1) + JDCondition2);
            JTT.Name = "JTT";
            // TTTotal and WTTotal average the ten TT and ten WT values with equal weight. Their
            // difference is the mean of the ten short-set scores, so the long-set scores cancel
            // out in A11. Example: short-set scores summing to 7 give TTTotal − WTTotal = 0.7.
            FormulaData TTTotal = (((((((((((TT + BTT) + CTT) + DTT) + ETT) + FTT) + GTT) + HTT) + ITT) + JTT) / 10));
            TTTotal.Name = "TTTotal";
            FormulaData WTTotal = (((((((((((WT + BWT) + CWT) + DWT) + EWT) + FWT) + GWT) + HWT) + IWT) + JWT) / 10));
            WTTotal.Name = "WTTotal";
            // The weighted totals give group D weight 1, group B weight 2 and so on up to group J
            // at weight 10, then divide by 55, the sum of those weights. Example: if only group J
            // has a short-set score of 5 and every other group scores 0, TTTotalW − WTTotalW = 50
            // / 55, about 0.91, and A12 is 1.
            FormulaData TTTotalW = (((((((((((TT + (2 * BTT)) + (3 * CTT)) + (4 * DTT)) + (5 * ETT)) + (6 * FTT)) + (7 * GTT)) + (8 * HTT)) + (9 * ITT)) + (10 * JTT)) / 55));
            TTTotalW.Name = "TTTotalW";
            FormulaData WTTotalW = (((((((((((WT + (2 * BWT)) + (3 * CWT)) + (4 * DWT)) + (5 * EWT)) + (6 * FWT)) + (7 * GWT)) + (8 * HWT)) + (9 * IWT)) + (10 * JWT)) / 55));
            WTTotalW.Name = "WTTotalW";
            // Each of A1 to A10 is 1 when its group's TT is at least its WT, which reduces to the
            // short-set score being zero or more; the long-set score has no effect. With the
            // example above, TT = 38 against WT = 40 gives A1 = 0, while a short-set score of 0
            // still gives 1. DALDARA 3 to 12 pick these flags in order.
            FormulaData A1 = IF((TT >= WT), 1, 0);
            A1.Name = "A1";
            FormulaData A2 = IF((BTT >= BWT), 1, 0);
            A2.Name = "A2";
            FormulaData A3 = IF((CTT >= CWT), 1, 0);
            A3.Name = "A3";
            FormulaData A4 = IF((DTT >= DWT), 1, 0);
            A4.Name = "A4";
            FormulaData A5 = IF((ETT >= EWT), 1, 0);
            A5.Name = "A5";
            FormulaData A6 = IF((FTT >= FWT), 1, 0);
            A6.Name = "A6";
            FormulaData A7 = IF((GTT >= GWT), 1, 0);
            A7.Name = "A7";
            FormulaData A8 = IF((HTT >= HWT), 1, 0);
            A8.Name = "A8";
            FormulaData A9 = IF((ITT >= IWT), 1, 0);
            A9.Name = "A9";
            FormulaData A10 = IF((JTT >= JWT), 1, 0);
            A10.Name = "A10";
            // A11 is 1 when the ten short-set scores sum to zero or more. For example, a score of
            // 5 in the first group and −3 in each of the other nine sums to −22 and gives 0.
            FormulaData A11 = IF((TTTotal >= WTTotal), 1, 0);
            A11.Name = "A11";
            // Sign test on the weighted average D score; this is the flag used by DALDARA = 1.
            FormulaData A12 = IF((TTTotalW >= WTTotalW), 1, 0);
            A12.Name = "A12";
            // Closeup and CloseDn compare each close with the previous one. They are complements
            // wherever both closes exist, and an unchanged close counts as up.
            FormulaData Closeup = (this.CLOSE >= REF(this.CLOSE, 1));
            Closeup.Name = "Closeup";
            FormulaData CloseDn = (this.CLOSE < REF(this.CLOSE, 1));
            CloseDn.Name = "CloseDn";
            // DALDARA 1 colours by A12 (weighted average) and DALDARA 2 by A11 (plain average). Only one
            // AA series among AA1 to AA4 holds a value on any bar: flag 0 gives dark red, flag 1
            // gives green. Within a colour, Closeup gives the white-bodied series and CloseDn the
            // filled one. Any DALDARA value other than 1 to 14, including a fractional one, matches no
            // equality test here or below, so no bar gets coloured.
            FormulaData AA1 = IF(((FormulaData)(this.DALDARA == 1) & (A12 == 0)) & Closeup, this.STOCK, IF(((FormulaData)(this.DALDARA == 2) & (A11 == 0)) & Closeup, this.STOCK, double.NaN));
            AA1.Name = "AA1";
            AA1.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA2 shares AA1's flag tests and differs only in requiring CloseDn. For DALDARA 1 or
            // 2, a flag-0 bar therefore goes to exactly one of AA1 and AA2.
            FormulaData AA2 = IF(((FormulaData)(this.DALDARA == 1) & (A12 == 0)) & CloseDn, this.STOCK, IF(((FormulaData)(this.DALDARA == 2) & (A11 == 0)) & CloseDn, this.STOCK, double.NaN));
            AA2.Name = "AA2";
            AA2.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA3 and AA4 take the flag-1 bars. A11 and A12 only ever hold 0 or 1, so DALDARA 1 or
            // 2 colours every bar where the flag and the close direction are known.
            FormulaData AA3 = IF(((FormulaData)(this.DALDARA == 1) & (A12 == 1)) & Closeup, this.STOCK, IF(((FormulaData)(this.DALDARA == 2) & (A11 == 1)) & Closeup, this.STOCK, double.NaN));
            AA3.Name = "AA3";
            AA3.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA4 = IF(((FormulaData)(this.DALDARA == 1) & (A12 == 1)) & CloseDn, this.STOCK, IF(((FormulaData)(this.DALDARA == 2) & (A11 == 1)) & CloseDn, this.STOCK, double.NaN));
            AA4.Name = "AA4";
            AA4.SetAttrs("width3,MONOSTOCK,BRUSHGreen,COLORGreen");
            // DALDARA 3 to 7 pick A1 to A5, one group each, and colour dark red for flag 0 and blue
            // for flag 1. The ladder must stay in step with AA6, AA7 and AA8, which repeat the
            // same DALDARA-to-flag mapping.
            FormulaData AA5 = IF(((FormulaData)(this.DALDARA == 3) & (A1 == 0)) & Closeup, this.STOCK, IF(((FormulaData)(this.DALDARA == 4) & (A2 == 0)) & Closeup, this.STOCK, IF(((FormulaData)(this.DALDARA == 5) & (A3 == 0)) & Closeup, this.STOCK, IF(((FormulaData)(this.DALDARA == 6) & (A4 == 0)) & Closeup, this.STOCK, IF(((FormulaData)(this.DALDARA == 7) & (A5 == 0)) & Closeup, this.STOCK, double.NaN)))));
            AA5.Name = "AA5";
            AA5.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA6 repeats AA5's DALDARA and flag pairs with CloseDn in place of Closeup. Example:
            // DALDARA = 5 with A3 = 0 on a down-close bar fails the first two branches, matches
            // the third, and paints the bar through AA6 only.
            FormulaData AA6 = IF(((FormulaData)(this.DALDARA == 3) & (A1 == 0)) & CloseDn, this.STOCK, IF(((FormulaData)(this.DALDARA == 4) & (A2 == 0)) & CloseDn, this.STOCK, IF(((FormulaData)(this.DALDARA == 5) & (A3 == 0)) & CloseDn, this.STOCK, IF(((FormulaData)(this.DALDARA == 6) & (A4 == 0)) & CloseDn, this.STOCK, IF(((FormulaData)(this.DALDARA == 7) & (A5 == 0)) & CloseDn, this.STOCK, double.NaN)))));
            AA6.Name = "AA6";
            AA6.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA7 and AA8 take the same five groups when their flag is 1, and colour them blue
            // rather than the green used for DALDARA 1 and 2.
            FormulaData AA7 = IF(((FormulaData)(this.DALDARA == 3) & (A1 == 1)) & Closeup, this.STOCK, IF(((FormulaData)(this.DALDARA == 4) & (A2 == 1)) & Closeup, this.STOCK, IF(((FormulaData)(this.DALDARA == 5) & (A3 == 1)) & Closeup, this.STOCK, IF(((FormulaData)(this.DALDARA == 6) & (A4 == 1)) & Closeup, this.STOCK, IF(((FormulaData)(this.DALDARA == 7) & (A5 == 1)) & Closeup, this.STOCK, double.NaN)))));
            AA7.Name = "AA7";
            AA7.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF(((FormulaData)(this.DALDARA == 3) & (A1 == 1)) & CloseDn, this.STOCK, IF(((FormulaData)(this.DALDARA == 4) & (A2 == 1)) & CloseDn, this.STOCK, IF(((FormulaData)(this.DALDARA == 5) & (A3 == 1)) & CloseDn, this.STOCK, IF(((FormulaData)(this.DALDARA == 6) & (A4 == 1)) & CloseDn, this.STOCK, IF(((FormulaData)(this.DALDARA == 7) & (A5 == 1)) & CloseDn, this.STOCK, double.NaN)))));
            AA8.Name = "AA8";
            AA8.SetAttrs("width3,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 8 to 12 pick A6 to A10. The mapping must match AA10, AA11 and AA12 line for
            // line.
            FormulaData AA9 = IF(((FormulaData)(this.DALDARA == 8) & (A6 == 0)) & Closeup, this.STOCK, IF(((FormulaData)(this.DALDARA == 9) & (A7 == 0)) & Closeup, this.STOCK, IF(((FormulaData)(this.DALDARA == 10) & (A8 == 0)) & Closeup, this.STOCK, IF(((FormulaData)(this.DALDARA == 11) & (A9 == 0)) & Closeup, this.STOCK, IF(((FormulaData)(this.DALDARA == 12) & (A10 == 0)) & Closeup, this.STOCK, double.NaN)))));
            AA9.Name = "AA9";
            AA9.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA10 mirrors AA9 for down closes. Example: DALDARA = 12 with A10 = 0 and a close
            // below the previous one paints through AA10, since AA9 needs Closeup.
            FormulaData AA10 = IF(((FormulaData)(this.DALDARA == 8) & (A6 == 0)) & CloseDn, this.STOCK, IF(((FormulaData)(this.DALDARA == 9) & (A7 == 0)) & CloseDn, this.STOCK, IF(((FormulaData)(this.DALDARA == 10) & (A8 == 0)) & CloseDn, this.STOCK, IF(((FormulaData)(this.DALDARA == 11) & (A9 == 0)) & CloseDn, this.STOCK, IF(((FormulaData)(this.DALDARA == 12) & (A10 == 0)) & CloseDn, this.STOCK, double.NaN)))));
            AA10.Name = "AA10";
            AA10.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // AA11 and AA12 hold the flag-1 bars of groups F to J, in the same blue as AA7 and
            // AA8.
            FormulaData AA11 = IF(((FormulaData)(this.DALDARA == 8) & (A6 == 1)) & Closeup, this.STOCK, IF(((FormulaData)(this.DALDARA == 9) & (A7 == 1)) & Closeup, this.STOCK, IF(((FormulaData)(this.DALDARA == 10) & (A8 == 1)) & Closeup, this.STOCK, IF(((FormulaData)(this.DALDARA == 11) & (A9 == 1)) & Closeup, this.STOCK, IF(((FormulaData)(this.DALDARA == 12) & (A10 == 1)) & Closeup, this.STOCK, double.NaN)))));
            AA11.Name = "AA11";
            AA11.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA12 = IF(((FormulaData)(this.DALDARA == 8) & (A6 == 1)) & CloseDn, this.STOCK, IF(((FormulaData)(this.DALDARA == 9) & (A7 == 1)) & CloseDn, this.STOCK, IF(((FormulaData)(this.DALDARA == 10) & (A8 == 1)) & CloseDn, this.STOCK, IF(((FormulaData)(this.DALDARA == 11) & (A9 == 1)) & CloseDn, this.STOCK, IF(((FormulaData)(this.DALDARA == 12) & (A10 == 1)) & CloseDn, this.STOCK, double.NaN)))));
            AA12.Name = "AA12";
            AA12.SetAttrs("width3,MONOSTOCK,BRUSHBlue,COLORBlue");
            // DALDARA 13 compares the close against the band between DD and its one-bar-back value.
            // Below PLmn is red, at or above PLmx is blue, and strictly between them is gold. When
            // PLmn equals PLmx, the between case is empty, so only red or blue applies.
            FormulaData AA13 = IF((((FormulaData)(this.DALDARA == 13) & (this.CLOSE < PLmn)) & Closeup), this.STOCK, double.NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            // AA14 is the down-close twin of AA13. Example: DD = 100 with a previous value of 98
            // gives PLmn = 98 and PLmx = 100. A close of 97.5 that is below the prior close paints
            // through AA14, a close of 99 is gold, and a close of 100 is blue.
            FormulaData AA14 = IF((((FormulaData)(this.DALDARA == 13) & (this.CLOSE < PLmn)) & CloseDn), this.STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // The blue test uses >= against PLmx, so a close exactly on the upper edge is blue
            // rather than gold.
            FormulaData AA15 = IF((((FormulaData)(this.DALDARA == 13) & (this.CLOSE >= PLmx)) & Closeup), this.STOCK, double.NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA16 = IF((((FormulaData)(this.DALDARA == 13) & (this.CLOSE >= PLmx)) & CloseDn), this.STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width3,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Gold needs the close strictly inside the band on both sides.
            FormulaData AA17 = IF((((FormulaData)(this.DALDARA == 13) & ((this.CLOSE > PLmn) & (this.CLOSE < PLmx))) & Closeup), this.STOCK, double.NaN);
            AA17.Name = "AA17";
            AA17.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA18 = IF((((FormulaData)(this.DALDARA == 13) & ((this.CLOSE > PLmn) & (this.CLOSE < PLmx))) & CloseDn), this.STOCK, double.NaN);
            AA18.Name = "AA18";
            AA18.SetAttrs("width3,MONOSTOCK,BRUSHGold,COLORGold");
            // DALDARA 14 colours by TC: dark red when at least two of the three closes sit below their
            // average, blue otherwise. Example: Con values 1, -1, -1 give TC = -1, so the bar is
            // red.
            FormulaData AA19 = IF(((FormulaData)(this.DALDARA == 14) & (TC < 0)) & Closeup, this.STOCK, double.NaN);
            AA19.Name = "AA19";
            AA19.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA20 = IF(((FormulaData)(this.DALDARA == 14) & (TC < 0)) & CloseDn, this.STOCK, double.NaN);
            AA20.Name = "AA20";
            AA20.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // The sign of TC, together with Closeup and CloseDn, sends each DALDARA 14 bar whose
            // values exist to exactly one of AA19 to AA22.
            FormulaData AA21 = IF(((FormulaData)(this.DALDARA == 14) & (TC > 0)) & Closeup, this.STOCK, double.NaN);
            AA21.Name = "AA21";
            AA21.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA22 = IF(((FormulaData)(this.DALDARA == 14) & (TC > 0)) & CloseDn, this.STOCK, double.NaN);
            AA22.Name = "AA22";
            AA22.SetAttrs("width3,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Text is switched off here for all 22 colouring series, the 60-bar bands, the zone
            // lines, the averages and their up and down splits. The 15-bar bands were switched off
            // earlier.
            this.SETTEXTVISIBLE(AA1, false);
            this.SETTEXTVISIBLE(AA2, false);
            this.SETTEXTVISIBLE(AA3, false);
            this.SETTEXTVISIBLE(AA4, false);
            this.SETTEXTVISIBLE(AA5, false);
            this.SETTEXTVISIBLE(AA6, false);
            this.SETTEXTVISIBLE(AA7, false);
            this.SETTEXTVISIBLE(AA8, false);
            this.SETTEXTVISIBLE(AA9, false);
            this.SETTEXTVISIBLE(AA10, false);
            this.SETTEXTVISIBLE(AA11, false);
            this.SETTEXTVISIBLE(AA12, false);
            this.SETTEXTVISIBLE(AA13, false);
            this.SETTEXTVISIBLE(AA14, false);
            this.SETTEXTVISIBLE(AA15, false);
            this.SETTEXTVISIBLE(AA16, false);
            this.SETTEXTVISIBLE(AA17, false);
            this.SETTEXTVISIBLE(AA18, false);
            this.SETTEXTVISIBLE(AA19, false);
            this.SETTEXTVISIBLE(AA20, false);
            this.SETTEXTVISIBLE(AA21, false);
            this.SETTEXTVISIBLE(AA22, false);
            this.SETTEXTVISIBLE(HH, false);
            this.SETTEXTVISIBLE(LL, false);
            this.SETTEXTVISIBLE(HH2, false);
            this.SETTEXTVISIBLE(LL2, false);
            this.SETTEXTVISIBLE(AZ3, false);
            this.SETTEXTVISIBLE(AZ5, false);
            this.SETTEXTVISIBLE(AZ7, false);
            this.SETTEXTVISIBLE(MD, false);
            this.SETTEXTVISIBLE(DD, false);
            this.SETTEXTVISIBLE(DDPrev, false);
            this.SETTEXTVISIBLE(WD, false);
            this.SETTEXTVISIBLE(WD_up, false);
            this.SETTEXTVISIBLE(WD_Dn, false);
            this.SETTEXTVISIBLE(MD_up, false);
            this.SETTEXTVISIBLE(MD_Dn, false);
            // The package holds 43 series: the 60-bar line with its split and four bands, the
            // three zone fills, the 15-bar line with its split and four bands, DD and its lagged
            // copy, the two DD fills, and AA1 to AA22. The filter, ranking, flag and Con series
            // are not entries of their own. They reach the chart only through the AA series they
            // decide.
            return new FormulaPackage(new FormulaData[] {
MD,
MD_up,
MD_Dn,
HH,
LL,
HH2,
LL2,
FTAzPosition,
FTAzPositionTop_3AzPosition,
FTAzPositionBottom_3AzPosition,
WD,
WD_up,
WD_Dn,
WHL,
WLL,
WHL2,
WLL2,
DD,
DDPrev,
FTPriceDayGrayBand_Up,
FTPriceDayGrayBand_Dn,
AA1,
AA2,
AA3,
AA4,
AA5,
AA6,
AA7,
AA8,
AA9,
AA10,
AA11,
AA12,
AA13,
AA14,
AA15,
AA16,
AA17,
AA18,
AA19,
AA20,
AA21,
AA22,
},"");
        }
    }
}
