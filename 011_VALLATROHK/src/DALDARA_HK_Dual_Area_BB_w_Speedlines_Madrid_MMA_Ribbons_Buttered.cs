/*
 * Draws two Bollinger-style bands, two smoothed speed lines and, optionally, coloured price bars
 * on one chart. Run builds every series in one pass. First come the bands and their shaded fills,
 * then the speed lines and their fills against MID1. Next come twenty smoothed "ribbon" lines, B1
 * to B20, from which per-line states C1 to C20, an up-count Total and its turn signal BSL are
 * derived. Last, DALDARA selects which family of painted-bar series (AA1 to AA22) can show
 * anything. Only the band, fill, speed-line and painted-bar series are returned; the ribbon, state
 * and count series serve as intermediates.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// An indicator in the "HK" category. The constructor registers the settings and Run turns the
    /// data provider's price series into the plotted series, using the public fields below as its
    /// inputs.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_Dual_Area_BB_w_Speedlines_Madrid_MMA_Ribbons_Buttered: FormulaBase
    {
        /// <summary>
        /// Run reads these fields as the indicator's settings; each corresponds to a parameter of
        /// the same name registered in the constructor. BB1 and BB2 are the averaging lengths of
        /// the short and long band, P the band width multiplier.
        /// </summary>
        public double BB1;
        public double BB2;
        public double P;
        /// <summary>
        /// N1 and N2 are the smoothing lengths of the two speed lines, and DISPLACE is the number
        /// of bars both are shifted by through REF.
        /// </summary>
        public double N1;
        public double N2;
        public double DISPLACE;
        /// <summary>
        /// BL is the length of the first ribbon line, INC the step added per further line and LB
        /// the REF shift applied to all twenty ribbon lines.
        /// </summary>
        public double BL;
        public double INC;
        public double LB;
        /// <summary>
        /// Read as a whole-number mode selector; every painted-bar series tests it for equality
        /// with one exact value from 1 to 23.
        /// </summary>
        public double DALDARA;


        /// <summary>
        /// Registers each setting. After the name, the strings are the default and then the lower
        /// and upper bound, matching the 0 to 23 range documented for DALDARA.
        /// </summary>
        public DALDARA_HK_Dual_Area_BB_w_Speedlines_Madrid_MMA_Ribbons_Buttered() 
        {
            // Default lengths 20 and 60 make band 1 the shorter, faster band; F3 and F4 shade
            // where it pokes outside band 2.
            AddParam("BB1", "20", "0", "100", "", FormulaParamType.Normal); 
            AddParam("BB2", "60", "0", "100", "", FormulaParamType.Normal); 
            // P multiplies the standard deviation for both bands, so with P=2 each band edge sits
            // two deviations from its mean.
            AddParam("P", "2", "1", "3", "", FormulaParamType.Normal);
            // The minimums of 3 and 5 keep both speed-line filters above a very short length. N1
            // and N2 are independent, so either line may be the slower one.
            AddParam("N1", "3", "3", "100", "", FormulaParamType.Normal);
            AddParam("N2", "5", "5", "100", "", FormulaParamType.Normal);
            // Displace 0 leaves the speed lines unshifted; the default 2 moves them by two bars
            // through REF.
            AddParam("Displace", "2", "0", "5", "", FormulaParamType.Normal);
            // With the defaults BL=3 and Inc=3, ribbon line k has length 3+(k-1)*3, so B1 uses 3,
            // B2 6 and B20 3+19*3 = 60.
            AddParam("BL", "3", "2", "100", "", FormulaParamType.Normal);
            AddParam("Inc", "3", "2", "100", "", FormulaParamType.Normal);
            // LB defaults to 0, which leaves the ribbon lines unshifted.
            AddParam("LB", "0", "0", "100", "", FormulaParamType.Normal);
            // DALDARA picks the bar colouring. 0 paints nothing, 1 follows the ribbon turn signal, 2
            // to 21 follow ribbon line C1 to C20, 22 follows the speed lines and 23 follows MID1.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Normal);
        }

        /// <summary>
        /// Builds and returns the whole chart in one call. Each FormulaData is a full series, so
        /// the arithmetic, comparisons and IFs below act bar by bar rather than on single numbers.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
             // Must come first: CLOSE, HIGH, LOW, OPEN and STOCK used below are read through this
             // provider.
             DataProvider = DP;

            // Band 1 centre: a BB1-bar average of the close. It is also the reference line for G3,
            // G4 and mode 23.
            FormulaData MID1 =MA(CLOSE,BB1);
            MID1.Name = "MID1";
            MID1.SetAttrs("width3,ColorGreen");
            // STDP over the same BB1 bars sets the width. For example MID1=100, STDP=1.5 and P=2
            // give UPPER1=103 and LOWER1=97.
            FormulaData UPPER1=MID1+P*STDP(CLOSE,BB1);
             UPPER1.Name="UPPER1";
            UPPER1.SetAttrs("Width2,ColorBlack");
            FormulaData LOWER1=MID1-P*STDP(CLOSE,BB1);
            LOWER1.Name="LOWER1";
            LOWER1.SetAttrs("Width2,ColorBlack");
            // The constant condition 1 holds on every bar, so the whole of band 1 is shaded,
            // unlike F3 and F4 which shade only under a condition.
            FormulaData F1 = FILLRGN(1,LOWER1,UPPER1);
            F1.SetAttrs("Brush#50C0C0C0");
            // Band 2 repeats band 1 with the BB2 length and the same P, giving a second,
            // wider-period envelope.
            FormulaData MID2=MA(CLOSE,BB2);
            MID2.Name="MID2";
            MID2.SetAttrs("Width2,ColorRed");
            FormulaData UPPER2=MID2+P*STDP(CLOSE,BB2);
            UPPER2.Name= "UPPER2";
            UPPER2.SetAttrs("width2,ColorBlue");
            FormulaData LOWER2=MID2-P*STDP(CLOSE,BB2);
            LOWER2.Name="LOWER2";
            LOWER2.SetAttrs("width2,ColorBlue");
            // Band 2 gets its own, separate brush, so the overlapping band fills can be told
            // apart.
            FormulaData F2 = FILLRGN(1,LOWER2,UPPER2);
            F2.SetAttrs("Brush#10D3D3D3");
            // Shades between the two upper edges only on bars where UPPER1 is above UPPER2. For
            // example UPPER1=105 and UPPER2=103 shade that 2-point gap; UPPER1=102 shades nothing.
            FormulaData F3 = FILLRGN((UPPER1>UPPER2), UPPER1,UPPER2);
            F3.SetAttrs("Brush#95A9A9A9"); 
            // Mirror of F3 for the lower edges: shades only where LOWER1 has dropped below LOWER2.
            FormulaData F4 = FILLRGN((LOWER1<LOWER2), LOWER1,LOWER2);
            F4.SetAttrs("Brush#95A9A9A9"); 
            // Hides the value text of the six band lines; the lines themselves still draw.
            SETTEXTVISIBLE(MID1,false);
            SETTEXTVISIBLE(MID2,false);
            SETTEXTVISIBLE(UPPER1,false);
            SETTEXTVISIBLE(UPPER2,false);
            SETTEXTVISIBLE(LOWER1,false);
            SETTEXTVISIBLE(LOWER2,false);

            FormulaData SL1=REF(BUTTERWORTHFILTER_2POLE((HIGH+LOW+CLOSE)/3,N1),DISPLACE);
            SL1.Name= "SL1";
            SL1.SetAttrs("width3,ColorCyan");
            FormulaData SL2=REF(BUTTERWORTHFILTER_2POLE((HIGH+LOW+CLOSE)/3,N2),DISPLACE);
            SL2.Name="SL2";
            SL2.SetAttrs("width3,ColorMagenta");
            // G1 and G2 use opposite conditions over the same pair of lines with different
            // brushes, so the gap between the speed lines is shaded on every bar except those
            // where SL1 equals SL2. Which brush shows depends on which line is on top.
            FormulaData G1=FILLRGN((SL1>SL2),SL1,SL2);
            G1.SetAttrs("Brush#FF0000FF"); 
            FormulaData G2=FILLRGN((SL2>SL1),SL1,SL2);
            G2.SetAttrs("Brush#FFFF0000"); 
            // H1 and H2 are the upper and lower of the two speed lines on each bar. For example
            // SL1=50 and SL2=48 give H1=50 and H2=48. They drive G3, G4 and mode 22.
            FormulaData H1 = MAX(SL1,SL2);
            H1.Name="SLMx";
            FormulaData H2 = MIN(SL1,SL2);
            H2.Name="SLMn";
            SETTEXTVISIBLE(SL1,false);
            SETTEXTVISIBLE(SL2,false);
            // Shades from MID1 up to the lower speed line only when both speed lines are above
            // MID1, since H2 is the lower of the two.
            FormulaData G3=FILLRGN((H2>MID1),H2,MID1);
            G3.SetAttrs("Brush#2000FF00"); 
            // Counterpart of G3: shades from MID1 down to the upper speed line only when both
            // speed lines are below MID1.
            FormulaData G4=FILLRGN((H1<MID1),MID1,H1);
            G4.SetAttrs("Brush#20FF0000"); 

            // First ribbon line: the same Butterworth filter over the bar midpoint (open+close)/2
            // with length BL, shifted LB bars. B1 is the fastest line and B20 the slowest.
            FormulaData B1=REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL),LB);
            B1.Name= "B1";
            // Lines B2 to B20 differ only in length: line k uses BL+(k-1)*INC. Changing BL or INC
            // therefore moves all twenty lengths together.
            FormulaData B2= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+1*INC),LB);
            B2.Name= "B2";
            FormulaData B3= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+2*INC),LB);
            B3.Name="B3";
            FormulaData B4= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+3*INC),LB);
            B4.Name= "B4";
            FormulaData B5= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+4*INC),LB);
            B5.Name="B5";
            FormulaData B6= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+5*INC),LB);
            B6.Name="B6";
            FormulaData B7= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+6*INC),LB);
            B7.Name="B7";
            FormulaData B8= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+7*INC),LB);
            B8.Name="B8";
            FormulaData B9= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+8*INC),LB);
            B9.Name="B9";
            FormulaData B10= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+9*INC),LB);
            B10.Name="B10";
            FormulaData B11= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+10*INC),LB);
            B11.Name="B11";
            FormulaData B12= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+11*INC),LB);
            B12.Name="B12";
            FormulaData B13= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+12*INC),LB);
            B13.Name="B13";
            FormulaData B14= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+13*INC),LB);
            B14.Name="B14";
            FormulaData B15= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+14*INC),LB);
            B15.Name="B15";
            FormulaData B16= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+15*INC),LB);
            B16.Name="B16";
            FormulaData B17= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+16*INC),LB);
            B17.Name="B17";
            FormulaData B18= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+17*INC),LB);
            B18.Name="B18";
            FormulaData B19= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+18*INC),LB);
            B19.Name="B19";
            FormulaData B20= REF(BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,BL+19*INC),LB);
           
            // B20, at BL+19*INC, is the slowest ribbon line. The C states compare B1 against it to
            // decide the position part of each state.
            B20.Name="B20";

            // A1 is 1 when B1 is at or above its previous-bar value REF(B1,1), else 0. A1 to A20
            // feed only Total.
            FormulaData A1= IF(B1>=REF(B1,1),1,0);
            A1.Name="A1";
            FormulaData C1= IF(B1>=REF(B1,1) & B1>=B20, 2, IF(B1>=REF(B1,1) & B1<B20, 1, IF(B1<REF(B1,1) & B1>=B20, -1, IF(B1<REF(B1,1) & B1<B20, -2, 0))));
            C1.Name="C1";
            FormulaData A2= IF(B2>=REF(B2,1),1,0);
            A2.Name="A2";
            // From C2 on, only the direction test uses that line's own previous value. The
            // position test stays B1 against B20 in every C, so each state's sign of 2 versus 1
            // agrees across all twenty C series.
            FormulaData C2= IF(B2>=REF(B2,1) & B1>=B20, 2, IF(B2>=REF(B2,1) & B1<B20, 1, IF(B2<REF(B2,1) & B1>=B20, -1, IF(B2<REF(B2,1) & B1<B20, -2, 0))));
            C2.Name="C2";
            FormulaData A3= IF(B3>=REF(B3,1),1,0);
            A3.Name="A3";
            FormulaData C3= IF(B3>=REF(B3,1) & B1>=B20, 2, IF(B3>=REF(B3,1) & B1<B20, 1, IF(B3<REF(B3,1) & B1>=B20, -1, IF(B3<REF(B3,1) & B1<B20, -2, 0))));
            C3.Name="C3";
            FormulaData A4= IF(B4>=REF(B4,1),1,0);
            A4.Name="A4";
            FormulaData C4= IF(B4>=REF(B4,1) & B1>=B20, 2, IF(B4>=REF(B4,1) & B1<B20, 1, IF(B4<REF(B4,1) & B1>=B20, -1, IF(B4<REF(B4,1) & B1<B20, -2, 0))));
            C4.Name="C4";
            FormulaData A5= IF(B5>=REF(B5,1),1,0);
            A5.Name="A5";
            FormulaData C5= IF(B5>=REF(B5,1) & B1>=B20, 2, IF(B5>=REF(B5,1) & B1<B20, 1, IF(B5<REF(B5,1) & B1>=B20, -1, IF(B5<REF(B5,1) & B1<B20, -2, 0))));
            C5.Name="C5";
            FormulaData A6= IF(B6>=REF(B6,1),1,0);
            A6.Name="A6";
            FormulaData C6= IF(B6>=REF(B6,1) & B1>=B20, 2, IF(B6>=REF(B6,1) & B1<B20, 1, IF(B6<REF(B6,1) & B1>=B20, -1, IF(B6<REF(B6,1) & B1<B20, -2, 0))));
            C6.Name="C6";
            FormulaData A7= IF(B7>=REF(B7,1),1,0);
            A7.Name="A7";
            FormulaData C7= IF(B7>=REF(B7,1) & B1>=B20, 2, IF(B7>=REF(B7,1) & B1<B20, 1, IF(B7<REF(B7,1) & B1>=B20, -1, IF(B7<REF(B7,1) & B1<B20, -2, 0))));
            C7.Name="C7";
            FormulaData A8= IF(B8>=REF(B8,1),1,0);
            A8.Name="A8";
            FormulaData C8= IF(B8>=REF(B8,1) & B1>=B20, 2, IF(B8>=REF(B8,1) & B1<B20, 1, IF(B8<REF(B8,1) & B1>=B20, -1, IF(B8<REF(B8,1) & B1<B20, -2, 0))));
            C8.Name="C8";
            FormulaData A9= IF(B9>=REF(B9,1),1,0);
            A9.Name="A9";
            FormulaData C9= IF(B9>=REF(B9,1) & B1>=B20, 2, IF(B9>=REF(B9,1) & B1<B20, 1, IF(B9<REF(B9,1) & B1>=B20, -1, IF(B9<REF(B9,1) & B1<B20, -2, 0))));
            C9.Name="C9";
            FormulaData A10= IF(B10>=REF(B10,1),1,0);
            A10.Name="A10";
            FormulaData C10= IF(B10>=REF(B10,1) & B1>=B20, 2, IF(B10>=REF(B10,1) & B1<B20, 1, IF(B10<REF(B10,1) & B1>=B20, -1, IF(B10<REF(B10,1) & B1<B20, -2, 0))));
            C10.Name="C10";
            FormulaData A11= IF(B11>=REF(B11,1),1,0);
            A11.Name="A11";
            FormulaData C11= IF(B11>=REF(B11,1) & B1>=B20, 2, IF(B11>=REF(B11,1) & B1<B20, 1, IF(B11<REF(B11,1) & B1>=B20, -1, IF(B11<REF(B11,1) & B1<B20, -2, 0))));
            C11.Name="C11";
            FormulaData A12= IF(B12>=REF(B12,1),1,0);
            A12.Name="A12";
            FormulaData C12= IF(B12>=REF(B12,1) & B1>=B20, 2, IF(B12>=REF(B12,1) & B1<B20, 1, IF(B12<REF(B12,1) & B1>=B20, -1, IF(B12<REF(B12,1) & B1<B20, -2, 0))));
            C12.Name="C12";
            FormulaData A13= IF(B13>=REF(B13,1),1,0);
            A13.Name="A13";
            FormulaData C13= IF(B13>=REF(B13,1) & B1>=B20, 2, IF(B13>=REF(B13,1) & B1<B20, 1, IF(B13<REF(B13,1) & B1>=B20, -1, IF(B13<REF(B13,1) & B1<B20, -2, 0))));
            C13.Name="C13";
            FormulaData A14= IF(B14>=REF(B14,1),1,0);
            A14.Name="A14";
            FormulaData C14= IF(B14>=REF(B14,1) & B1>=B20, 2, IF(B14>=REF(B14,1) & B1<B20, 1, IF(B14<REF(B14,1) & B1>=B20, -1, IF(B14<REF(B14,1) & B1<B20, -2, 0))));
            C14.Name="C14";
            FormulaData A15= IF(B15>=REF(B15,1),1,0);
            A15.Name="A15";
            FormulaData C15= IF(B15>=REF(B15,1) & B1>=B20, 2, IF(B15>=REF(B15,1) & B1<B20, 1, IF(B15<REF(B15,1) & B1>=B20, -1, IF(B15<REF(B15,1) & B1<B20, -2, 0))));
            C15.Name="C15";
            FormulaData A16= IF(B16>=REF(B16,1),1,0);
            A16.Name="A16";
            FormulaData C16= IF(B16>=REF(B16,1) & B1>=B20, 2, IF(B16>=REF(B16,1) & B1<B20, 1, IF(B16<REF(B16,1) & B1>=B20, -1, IF(B16<REF(B16,1) & B1<B20, -2, 0))));
            C16.Name="C16";
            FormulaData A17= IF(B17>=REF(B17,1),1,0);
            A17.Name="A17";
            FormulaData C17= IF(B17>=REF(B17,1) & B1>=B20, 2, IF(B17>=REF(B17,1) & B1<B20, 1, IF(B17<REF(B17,1) & B1>=B20, -1, IF(B17<REF(B17,1) & B1<B20, -2, 0))));
            C17.Name="C17";
            FormulaData A18= IF(B18>=REF(B18,1),1,0);
            A18.Name="A18";
            FormulaData C18= IF(B18>=REF(B18,1) & B1>=B20, 2, IF(B18>=REF(B18,1) & B1<B20, 1, IF(B18<REF(B18,1) & B1>=B20, -1, IF(B18<REF(B18,1) & B1<B20, -2, 0))));
            C18.Name="C18";
            FormulaData A19= IF(B19>=REF(B19,1),1,0);
            A19.Name="A19";
            FormulaData C19= IF(B19>=REF(B19,1) & B1>=B20, 2, IF(B19>=REF(B19,1) & B1<B20, 1, IF(B19<REF(B19,1) & B1>=B20, -1, IF(B19<REF(B19,1) & B1<B20, -2, 0))));
            C19.Name="C19";
            FormulaData A20= IF(B20>=REF(B20,1),1,0);
            A20.Name="A20";
            FormulaData C20= IF(B20>=REF(B20,1) & B1>=B20, 2, IF(B20>=REF(B20,1) & B1<B20, 1, IF(B20<REF(B20,1) & B1>=B20, -1, IF(B20<REF(B20,1) & B1<B20, -2, 0))));
            C20.Name="C20";
            // Counts how many of the twenty ribbon lines are rising or flat on this bar, so Total
            // lies between 0 and 20.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name="Total";
            Total.SetAttrs("Width3,ColorBlack"); 
            // A 5-bar average of Total.
            FormulaData TotalMA = MA(Total,5);
            TotalMA.Name="TotalA";
            TotalMA.SetAttrs("Width3,ColorRed"); 
            // Turn signal of the count: 1 if Total rose from the previous bar, -1 if it fell, 0 if
            // unchanged. For example 12 then 14 gives 1, and 14 then 14 gives 0. Mode 1 watches
            // for BSL changing value.
            FormulaData BSL = IF((Total>REF(Total,1)),1,(IF((Total<REF(Total,1)),-1,0)));
            BSL.Name="BSL";
            // The two close flags split every bar. A close equal to the previous close counts as
            // Closeup, so every bar with a previous close falls in exactly one of the pair.
            FormulaData Closeup = (CLOSE>=REF(CLOSE,1));
            Closeup.Name="Closeup";
            FormulaData CloseDn = (CLOSE<REF(CLOSE,1));
            CloseDn.Name="CloseDn";

            // Mode 1. The first condition given is BSL newly turning to -1 and the reset is BSL
            // newly turning to 1; AA3 and AA4 pass the same two conditions the other way round.
            // The DALDARA test is cast to a series so it can be joined with & to the per-bar
            // conditions.
            FormulaData AA1 = IF((FormulaData)(DALDARA == 1) & BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1) & Closeup,STOCK);
            // Every painted series is named so its value is identifiable, though its text is
            // hidden further down.
            AA1.Name="AA1";
            // In each AA pair, the up-close series uses a white brush with a coloured outline and
            // the down-close series uses the colour for both. Each bar therefore shows either an
            // outlined or a filled shape in one family colour.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA2 = IF((FormulaData)(DALDARA == 1) & BARSSINCEWITHRESET(BSL == -1 & REF(BSL, 1) != -1, BSL == 1 & REF(BSL, 1) != 1) & CloseDn,STOCK);
            AA2.Name="AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA3 = IF((FormulaData)(DALDARA == 1) & BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1) & Closeup,STOCK);
            AA3.Name="AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
            FormulaData AA4 = IF((FormulaData)(DALDARA == 1) & BARSSINCEWITHRESET(BSL == 1 & REF(BSL, 1) != 1, BSL == -1 & REF(BSL, 1) != -1) & CloseDn,STOCK);
            AA4.Name="AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
            // Modes 2 to 21. Each nested branch tests one DALDARA value and reads C(DALDARA-1), so DALDARA=2
            // uses C1 and DALDARA=21 uses C20. Only the branch for the chosen DALDARA can hold, and the
            // final NaN leaves the bar unpainted. AA5 to AA12 repeat this chain with the C target
            // -2, 2, -1 and 1 for up and down closes. Adding a ribbon line means extending all
            // eight chains in step.
            FormulaData AA5 = IF((FormulaData)(DALDARA == 2) & C1==-2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 3) & C2==-2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 4) & C3==-2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 5) & C4==-2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 6) & C5==-2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 7) & C6==-2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 8) & C7==-2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 9) & C8==-2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 10) & C9==-2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 11) & C10==-2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 12) & C11==-2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 13) & C12==-2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 14) & C13==-2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 15) & C14==-2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 16) & C15==-2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 17) & C16==-2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 18) & C17==-2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 19) & C18==-2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 20) & C19==-2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 21) & C20==-2 & Closeup, STOCK,double.NaN))))))))))))))))))));
            // AA5/AA6 (C=-2, falling and below B20) and AA9/AA10 (C=-1) share colour names with
            // AA1/AA2. AA7/AA8 (C=2) and AA11/AA12 (C=1) use lime and dark green.
            AA5.Name="AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF((FormulaData)(DALDARA == 2) & C1==-2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 3) & C2==-2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 4) & C3==-2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 5) & C4==-2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 6) & C5==-2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 7) & C6==-2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 8) & C7==-2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 9) & C8==-2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 10) & C9==-2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 11) & C10==-2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 12) & C11==-2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 13) & C12==-2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 14) & C13==-2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 15) & C14==-2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 16) & C15==-2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 17) & C16==-2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 18) & C17==-2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 19) & C18==-2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 20) & C19==-2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 21) & C20==-2 & CloseDn, STOCK,double.NaN))))))))))))))))))));
            AA6.Name="AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA7 = IF((FormulaData)(DALDARA == 2) & C1==2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 3) & C2==2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 4) & C3==2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 5) & C4==2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 6) & C5==2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 7) & C6==2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 8) & C7==2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 9) & C8==2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 10) & C9==2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 11) & C10==2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 12) & C11==2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 13) & C12==2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 14) & C13==2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 15) & C14==2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 16) & C15==2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 17) & C16==2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 18) & C17==2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 19) & C18==2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 20) & C19==2 & Closeup, STOCK,IF((FormulaData)(DALDARA == 21) & C20==2 & Closeup, STOCK,double.NaN))))))))))))))))))));
            AA7.Name="AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");
            FormulaData AA8 = IF((FormulaData)(DALDARA == 2) & C1==2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 3) & C2==2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 4) & C3==2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 5) & C4==2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 6) & C5==2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 7) & C6==2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 8) & C7==2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 9) & C8==2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 10) & C9==2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 11) & C10==2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 12) & C11==2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 13) & C12==2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 14) & C13==2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 15) & C14==2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 16) & C15==2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 17) & C16==2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 18) & C17==2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 19) & C18==2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 20) & C19==2 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 21) & C20==2 & CloseDn, STOCK,double.NaN))))))))))))))))))));
            AA8.Name="AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");
            FormulaData AA9 = IF((FormulaData)(DALDARA == 2) & C1==-1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 3) & C2==-1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 4) & C3==-1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 5) & C4==-1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 6) & C5==-1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 7) & C6==-1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 8) & C7==-1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 9) & C8==-1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 10) & C9==-1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 11) & C10==-1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 12) & C11==-1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 13) & C12==-1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 14) & C13==-1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 15) & C14==-1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 16) & C15==-1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 17) & C16==-1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 18) & C17==-1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 19) & C18==-1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 20) & C19==-1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 21) & C20==-1 & Closeup, STOCK,double.NaN))))))))))))))))))));
            AA9.Name="AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA10 = IF((FormulaData)(DALDARA == 2) & C1==-1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 3) & C2==-1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 4) & C3==-1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 5) & C4==-1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 6) & C5==-1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 7) & C6==-1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 8) & C7==-1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 9) & C8==-1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 10) & C9==-1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 11) & C10==-1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 12) & C11==-1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 13) & C12==-1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 14) & C13==-1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 15) & C14==-1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 16) & C15==-1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 17) & C16==-1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 18) & C17==-1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 19) & C18==-1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 20) & C19==-1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 21) & C20==-1 & CloseDn, STOCK,double.NaN))))))))))))))))))));
            AA10.Name="AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA11 = IF((FormulaData)(DALDARA == 2) & C1==1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 3) & C2==1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 4) & C3==1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 5) & C4==1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 6) & C5==1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 7) & C6==1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 8) & C7==1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 9) & C8==1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 10) & C9==1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 11) & C10==1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 12) & C11==1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 13) & C12==1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 14) & C13==1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 15) & C14==1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 16) & C15==1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 17) & C16==1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 18) & C17==1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 19) & C18==1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 20) & C19==1 & Closeup, STOCK,IF((FormulaData)(DALDARA == 21) & C20==1 & Closeup, STOCK,double.NaN))))))))))))))))))));
            AA11.Name="AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
            FormulaData AA12 = IF((FormulaData)(DALDARA == 2) & C1==1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 3) & C2==1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 4) & C3==1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 5) & C4==1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 6) & C5==1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 7) & C6==1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 8) & C7==1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 9) & C8==1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 10) & C9==1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 11) & C10==1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 12) & C11==1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 13) & C12==1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 14) & C13==1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 15) & C14==1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 16) & C15==1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 17) & C16==1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 18) & C17==1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 19) & C18==1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 20) & C19==1 & CloseDn, STOCK,IF((FormulaData)(DALDARA == 21) & C20==1 & CloseDn, STOCK,double.NaN))))))))))))))))))));
            AA12.Name="AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");

            // Mode 22 compares close with the speed-line envelope: red below H2, blue at or above
            // H1, gold between (or on H2). A close exactly on H2, below H1, is gold.
            FormulaData AA13 = IF((FormulaData)(DALDARA == 22) & CLOSE < H2 & Closeup, STOCK);
            AA13.Name="AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA14 = IF((FormulaData)(DALDARA == 22) & CLOSE < H2 & CloseDn, STOCK);
            AA14.Name="AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA15 = IF((FormulaData)(DALDARA == 22) & CLOSE >= H1 & Closeup, STOCK);
            AA15.Name="AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA16 = IF((FormulaData)(DALDARA == 22) & CLOSE >= H1 & CloseDn, STOCK);
            AA16.Name="AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
            // CLOSE<H1 together with CLOSE>=H2 is the band between the speed lines. These two
            // series exclude AA13 to AA16, so at most one mode-22 colour applies per bar.
            FormulaData AA17 = IF((FormulaData)(DALDARA == 22) & CLOSE < H1 & CLOSE >= H2 & Closeup, STOCK);
            AA17.Name="AA17";
            AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA18 = IF((FormulaData)(DALDARA == 22) & CLOSE < H1 & CLOSE >= H2 & CloseDn, STOCK);
            AA18.Name="AA18";
            AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 23 splits on MID1 alone. For example MID1=100 paints a close of 99 with the
            // AA19/AA20 colour and a close of exactly 100 with the AA21/AA22 colour.
            FormulaData AA19 = IF((FormulaData)(DALDARA == 23) & CLOSE < MID1 & Closeup, STOCK);
            AA19.Name="AA19";
            AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA20 = IF((FormulaData)(DALDARA == 23) & CLOSE < MID1 & CloseDn, STOCK);
            AA20.Name="AA20";
            AA20.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            FormulaData AA21 = IF((FormulaData)(DALDARA == 23) & CLOSE >= MID1 & Closeup, STOCK);
            AA21.Name="AA21";
            AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA22 = IF((FormulaData)(DALDARA == 23) & CLOSE >= MID1 & CloseDn, STOCK);
            AA22.Name="AA22";
            AA22.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

            // Hides the value text of all twenty-two painted-bar series; with any DALDARA value,
            // at most one mode's series carry prices, but all are hidden regardless.
            SETTEXTVISIBLE(AA1,false);
            SETTEXTVISIBLE(AA2,false);
            SETTEXTVISIBLE(AA3,false);
            SETTEXTVISIBLE(AA4,false);
            SETTEXTVISIBLE(AA5,false);
            SETTEXTVISIBLE(AA6,false);
            SETTEXTVISIBLE(AA7,false);
            SETTEXTVISIBLE(AA8,false);
            SETTEXTVISIBLE(AA9,false);
            SETTEXTVISIBLE(AA10,false);
            SETTEXTVISIBLE(AA11,false);
            SETTEXTVISIBLE(AA12,false);
            SETTEXTVISIBLE(AA13,false);
            SETTEXTVISIBLE(AA14,false);
            SETTEXTVISIBLE(AA15,false);
            SETTEXTVISIBLE(AA16,false);
            SETTEXTVISIBLE(AA17,false);
            SETTEXTVISIBLE(AA18,false);
            SETTEXTVISIBLE(AA19,false);
            SETTEXTVISIBLE(AA20,false);
            SETTEXTVISIBLE(AA21,false);
            SETTEXTVISIBLE(AA22,false);
            // Only the series in this array reach the chart. The ribbon lines, A and C states,
            // Total, BSL and the close flags feed the painted bars but are not returned
            // themselves.
            return new FormulaPackage(new FormulaData[]{MID1,UPPER1,LOWER1,F1,MID2,UPPER2,LOWER2,F2,F3,F4,SL1,SL2,G1,G2,G3,G4,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18,AA19,AA20,AA21,AA22}, "");
        }
        /// <summary>
        /// Full display name reported for the indicator.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands"; //指标全名
            }
        }

        /// <summary>
        /// Detailed description text; it is empty here.
        /// </summary>
        public override string Description
        {
            get
            {
                return ""; //指标详细描述
            }
        }

       
    }
}
