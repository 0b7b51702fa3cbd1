/*
 * Draws a ribbon of twenty smoothed price lines, colours each line by its own direction and by the
 * order of the shortest-period and longest-period lines, shades the gaps between neighbouring
 * lines, and adds a band around the longest-period line. Run reads the parameters BL, INC, LB and
 * P and builds twenty B series from the OPEN and CLOSE midpoint, with filter periods stepping up
 * by INC. It then derives a state code per line, splits each code into five plottable series, and
 * builds up and down fills for each adjacent pair. The band is centred on B20 and its width is P
 * times STDP of CLOSE over B20's period. Each block reads series assigned by earlier blocks, so
 * the order of blocks inside Run has to be kept.
 */
using System;
using System.Linq;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using FormulaData = JalveVel.Edge.Scripting.FormulaData;


namespace VALLATRO.HK
{
    //Generated from FML
    //Category Path::\HK//Madrid Moving Avg Ribbons Buttered w MMA Bollinger Bands
    [UserCategory("HK")]
    public class HK_Madrid_Moving_Avg_Ribbons_Buttered_w_MMA_Bollinger_Bands : FormulaBase
    {
        //References:
        //Param::{BL}
        public Double BL;
        //Param::{Inc}
        public Double INC;
        //Param::{LB}
        public Double LB;
        //Param::{P}
        public Double P;
        
        /// <summary>
        /// Registers the four user parameters through AddParam, each as a SinglePeriod type; Run
        /// reads the public fields BL, INC, LB and P. Each call passes three numeric strings after
        /// the name: "3", "2", "100" for BL and INC, "0", "0", "100" for LB and "2", "1", "100" for
        /// P. The worked examples below use BL = 3, INC = 3, LB = 0 and P = 2, the first string of
        /// each call. BL and INC together fix all twenty filter periods and the band's STDP period,
        /// so changing either shifts every ribbon line and the band at once.
        /// </summary>
        public HK_Madrid_Moving_Avg_Ribbons_Buttered_w_MMA_Bollinger_Bands()
        {
            // BL
            AddParam("BL", "3", "2", "100", "", FormulaParamType.SinglePeriod);
            // Inc
            AddParam("Inc", "3", "2", "100", "", FormulaParamType.SinglePeriod);
            // LB
            AddParam("LB", "0", "0", "100", "", FormulaParamType.SinglePeriod);
            // P
            AddParam("P", "2", "1", "100", "", FormulaParamType.SinglePeriod);
        }
        
        /// <summary>
        /// Twenty filtered lines in rising period order: Bk uses period BL + (k - 1) * INC, so with
        /// BL = 3 and INC = 3 the periods run 3, 6, 9 and so on up to 60. All of them are assigned
        /// at the start of Run, before any state code or fill reads them.
        /// </summary>
        private FormulaData l_B1;
        /// <summary>
        /// B2 to B19 are the steps between the two ends of the ribbon; each depends only on price
        /// and the parameters, never on another B line.
        /// </summary>
        private FormulaData l_B2;
        private FormulaData l_B3;
        private FormulaData l_B4;
        private FormulaData l_B5;
        private FormulaData l_B6;
        private FormulaData l_B7;
        private FormulaData l_B8;
        private FormulaData l_B9;
        private FormulaData l_B10;
        private FormulaData l_B11;
        private FormulaData l_B12;
        private FormulaData l_B13;
        private FormulaData l_B14;
        private FormulaData l_B15;
        private FormulaData l_B16;
        private FormulaData l_B17;
        private FormulaData l_B18;
        private FormulaData l_B19;
        /// <summary>
        /// B20 has the longest period; every state code uses it as the slow side of its order test,
        /// and the band is centred on it.
        /// </summary>
        private FormulaData l_B20;
        /// <summary>
        /// For each line k, Ck holds a state code of 2, 1, -1, -2 or 0, and CkP2, CkM2, CkP1, CkM1
        /// and CkZ each keep Bk only on bars where Ck equals 2, -2, 1, -1 or 0 respectively, and
        /// NaN on every other bar.
        /// </summary>
        private FormulaData l_C1;
        /// <summary>
        /// P2 and M2 carry the codes where the line's direction agrees with the B1-versus-B20 order
        /// (rising with B1 at or above B20, or falling with B1 below B20); P1 and M1 carry the
        /// codes where the two disagree.
        /// </summary>
        private FormulaData l_C1P2;
        private FormulaData l_C1M2;
        private FormulaData l_C1P1;
        private FormulaData l_C1M1;
        /// <summary>
        /// The Z series holds code 0, which the IF cascade gives only when none of its four
        /// condition pairs holds.
        /// </summary>
        private FormulaData l_C1Z;
        private FormulaData l_C2;
        private FormulaData l_C2P2;
        private FormulaData l_C2M2;
        private FormulaData l_C2P1;
        private FormulaData l_C2M1;
        private FormulaData l_C2Z;
        private FormulaData l_C3;
        private FormulaData l_C3P2;
        private FormulaData l_C3M2;
        private FormulaData l_C3P1;
        private FormulaData l_C3M1;
        private FormulaData l_C3Z;
        private FormulaData l_C4;
        private FormulaData l_C4P2;
        private FormulaData l_C4M2;
        private FormulaData l_C4P1;
        private FormulaData l_C4M1;
        private FormulaData l_C4Z;
        private FormulaData l_C5;
        private FormulaData l_C5P2;
        private FormulaData l_C5M2;
        private FormulaData l_C5P1;
        private FormulaData l_C5M1;
        private FormulaData l_C5Z;
        private FormulaData l_C6;
        private FormulaData l_C6P2;
        private FormulaData l_C6M2;
        private FormulaData l_C6P1;
        private FormulaData l_C6M1;
        private FormulaData l_C6Z;
        private FormulaData l_C7;
        private FormulaData l_C7P2;
        private FormulaData l_C7M2;
        private FormulaData l_C7P1;
        private FormulaData l_C7M1;
        private FormulaData l_C7Z;
        private FormulaData l_C8;
        private FormulaData l_C8P2;
        private FormulaData l_C8M2;
        private FormulaData l_C8P1;
        private FormulaData l_C8M1;
        private FormulaData l_C8Z;
        private FormulaData l_C9;
        private FormulaData l_C9P2;
        private FormulaData l_C9M2;
        private FormulaData l_C9P1;
        private FormulaData l_C9M1;
        private FormulaData l_C9Z;
        private FormulaData l_C10;
        private FormulaData l_C10P2;
        private FormulaData l_C10M2;
        private FormulaData l_C10P1;
        private FormulaData l_C10M1;
        private FormulaData l_C10Z;
        private FormulaData l_C11;
        private FormulaData l_C11P2;
        private FormulaData l_C11M2;
        private FormulaData l_C11P1;
        private FormulaData l_C11M1;
        private FormulaData l_C11Z;
        private FormulaData l_C12;
        private FormulaData l_C12P2;
        private FormulaData l_C12M2;
        private FormulaData l_C12P1;
        private FormulaData l_C12M1;
        private FormulaData l_C12Z;
        private FormulaData l_C13;
        private FormulaData l_C13P2;
        private FormulaData l_C13M2;
        private FormulaData l_C13P1;
        private FormulaData l_C13M1;
        private FormulaData l_C13Z;
        private FormulaData l_C14;
        private FormulaData l_C14P2;
        private FormulaData l_C14M2;
        private FormulaData l_C14P1;
        private FormulaData l_C14M1;
        private FormulaData l_C14Z;
        private FormulaData l_C15;
        private FormulaData l_C15P2;
        private FormulaData l_C15M2;
        private FormulaData l_C15P1;
        private FormulaData l_C15M1;
        private FormulaData l_C15Z;
        private FormulaData l_C16;
        private FormulaData l_C16P2;
        private FormulaData l_C16M2;
        private FormulaData l_C16P1;
        private FormulaData l_C16M1;
        private FormulaData l_C16Z;
        private FormulaData l_C17;
        private FormulaData l_C17P2;
        private FormulaData l_C17M2;
        private FormulaData l_C17P1;
        private FormulaData l_C17M1;
        private FormulaData l_C17Z;
        private FormulaData l_C18;
        private FormulaData l_C18P2;
        private FormulaData l_C18M2;
        private FormulaData l_C18P1;
        private FormulaData l_C18M1;
        private FormulaData l_C18Z;
        private FormulaData l_C19;
        private FormulaData l_C19P2;
        private FormulaData l_C19M2;
        private FormulaData l_C19P1;
        private FormulaData l_C19M1;
        private FormulaData l_C19Z;
        private FormulaData l_C20;
        private FormulaData l_C20P2;
        private FormulaData l_C20M2;
        private FormulaData l_C20P1;
        private FormulaData l_C20M1;
        private FormulaData l_C20Z;
        /// <summary>
        /// FillUpk and FillDownk shade the gap between Bk and Bk+1 for k from 1 to 19, one pair for
        /// each adjacent couple of ribbon lines.
        /// </summary>
        private FormulaData l_FillUp1;
        private FormulaData l_FillDown1;
        private FormulaData l_FillUp2;
        private FormulaData l_FillDown2;
        private FormulaData l_FillUp3;
        private FormulaData l_FillDown3;
        private FormulaData l_FillUp4;
        private FormulaData l_FillDown4;
        private FormulaData l_FillUp5;
        private FormulaData l_FillDown5;
        private FormulaData l_FillUp6;
        private FormulaData l_FillDown6;
        private FormulaData l_FillUp7;
        private FormulaData l_FillDown7;
        private FormulaData l_FillUp8;
        private FormulaData l_FillDown8;
        private FormulaData l_FillUp9;
        private FormulaData l_FillDown9;
        private FormulaData l_FillUp10;
        private FormulaData l_FillDown10;
        private FormulaData l_FillUp11;
        private FormulaData l_FillDown11;
        private FormulaData l_FillUp12;
        private FormulaData l_FillDown12;
        private FormulaData l_FillUp13;
        private FormulaData l_FillDown13;
        private FormulaData l_FillUp14;
        private FormulaData l_FillDown14;
        private FormulaData l_FillUp15;
        private FormulaData l_FillDown15;
        private FormulaData l_FillUp16;
        private FormulaData l_FillDown16;
        private FormulaData l_FillUp17;
        private FormulaData l_FillDown17;
        private FormulaData l_FillUp18;
        private FormulaData l_FillDown18;
        private FormulaData l_FillUp19;
        private FormulaData l_FillDown19;
        /// <summary>
        /// MId is the band centre, taken from B20 through Clone, so it carries B20's period and LB
        /// offset.
        /// </summary>
        private FormulaData l_MId;
        /// <summary>
        /// HH and LL are the upper and lower band edges, at MId plus and minus P times STDP of
        /// CLOSE.
        /// </summary>
        private FormulaData l_HH;
        private FormulaData l_LL;
        /// <summary>
        /// Height is HH minus LL, which works out to 2 * P * STDP; A3, A5 and A7 sit at 30, 50 and
        /// 70 percent of it above LL.
        /// </summary>
        private FormulaData l_Height;
        private FormulaData l_A3;
        private FormulaData l_A5;
        private FormulaData l_A7;
        /// <summary>
        /// Three fills split the band into upper, middle and lower zones at the A7 and A3 lines.
        /// </summary>
        private FormulaData l_FillRgn1;
        private FormulaData l_FillRgn2;
        private FormulaData l_FillRgn3;
        
        /// <summary>
        /// Builds every series in a fixed order on each call: the twenty B lines, then for each
        /// line its state code and five split series, then nineteen pairs of fills, then the band
        /// and its three zone fills, and finally one FormulaPackage holding the drawable results.
        /// Every l_ field is assigned in this method before any later line reads it, and the state
        /// codes and fills read the B lines, so B assignments must stay first.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Set before any series is built, so that every expression below runs with the
            // provider passed in for this call already in place.
            DataProvider = DP;
            
            // B1
            l_B1 = REF(BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), BL), LB);
            // B1 passes the bar midpoint (OPEN + CLOSE) / 2 through BUTTERWORTHFILTER_2POLE with
            // period BL, then through REF with offset LB. For a bar with OPEN 10 and CLOSE 12 the
            // filter input is 11. Every later B line feeds the same midpoint and the same LB
            // offset, so only the period differs between ribbon lines.
            l_B1.Name = "B1";
            
            // B2
            l_B2 = REF(BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (BL + (1 * INC))), LB);
            // B2 uses period BL + 1 * INC; with BL = 3 and INC = 3 that is 6. Each following line
            // raises the multiplier of INC by one.
            l_B2.Name = "B2";
            
            // B3
            l_B3 = REF(BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (BL + (2 * INC))), LB);
            // B3 uses BL + 2 * INC, 9 in the worked example; with BL = 10 and INC = 5 it would be
            // 20.
            l_B3.Name = "B3";
            
            // B4
            l_B4 = REF(BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (BL + (3 * INC))), LB);
            // B4 uses BL + 3 * INC, 12 in the worked example.
            l_B4.Name = "B4";
            
            // B5
            l_B5 = REF(BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (BL + (4 * INC))), LB);
            // B5 uses BL + 4 * INC, 15 in the worked example; the step between adjacent periods
            // stays INC all the way up the ribbon.
            l_B5.Name = "B5";
            
            // B6
            l_B6 = REF(BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (BL + (5 * INC))), LB);
            // B6 uses BL + 5 * INC, 18 in the worked example.
            l_B6.Name = "B6";
            
            // B7
            l_B7 = REF(BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (BL + (6 * INC))), LB);
            // B7 uses BL + 6 * INC, 21 in the worked example; with BL = 10 and INC = 5 it would be
            // 40.
            l_B7.Name = "B7";
            
            // B8
            l_B8 = REF(BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (BL + (7 * INC))), LB);
            // B8 uses BL + 7 * INC, 24 in the worked example.
            l_B8.Name = "B8";
            
            // B9
            l_B9 = REF(BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (BL + (8 * INC))), LB);
            // B9 uses BL + 8 * INC, 27 in the worked example.
            l_B9.Name = "B9";
            
            // B10
            l_B10 = REF(BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (BL + (9 * INC))), LB);
            // B10 uses BL + 9 * INC, 30 in the worked example; its split series are later drawn
            // with Width2, setting it apart from its Width1 neighbours.
            l_B10.Name = "B10";
            
            // B11
            l_B11 = REF(BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (BL + (10 * INC))), LB);
            // B11 uses BL + 10 * INC, 33 in the worked example.
            l_B11.Name = "B11";
            
            // B12
            l_B12 = REF(BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (BL + (11 * INC))), LB);
            // B12 uses BL + 11 * INC, 36 in the worked example.
            l_B12.Name = "B12";
            
            // B13
            l_B13 = REF(BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (BL + (12 * INC))), LB);
            // B13 uses BL + 12 * INC, 39 in the worked example.
            l_B13.Name = "B13";
            
            // B14
            l_B14 = REF(BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (BL + (13 * INC))), LB);
            // B14 uses BL + 13 * INC, 42 in the worked example.
            l_B14.Name = "B14";
            
            // B15
            l_B15 = REF(BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (BL + (14 * INC))), LB);
            // B15 uses BL + 14 * INC, 45 in the worked example; with BL = 10 and INC = 5 it would
            // be 80.
            l_B15.Name = "B15";
            
            // B16
            l_B16 = REF(BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (BL + (15 * INC))), LB);
            // B16 uses BL + 15 * INC, 48 in the worked example.
            l_B16.Name = "B16";
            
            // B17
            l_B17 = REF(BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (BL + (16 * INC))), LB);
            // B17 uses BL + 16 * INC, 51 in the worked example.
            l_B17.Name = "B17";
            
            // B18
            l_B18 = REF(BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (BL + (17 * INC))), LB);
            // B18 uses BL + 17 * INC, 54 in the worked example.
            l_B18.Name = "B18";
            
            // B19
            l_B19 = REF(BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (BL + (18 * INC))), LB);
            // B19 uses BL + 18 * INC, 57 in the worked example.
            l_B19.Name = "B19";
            
            // B20
            l_B20 = REF(BUTTERWORTHFILTER_2POLE(((OPEN + CLOSE) / 2), (BL + (19 * INC))), LB);
            // B20 uses BL + 19 * INC, 60 in the worked example and 105 with BL = 10 and INC = 5.
            // The same expression BL + (19 * INC) is repeated for the STDP period of the band, so
            // the two must be changed together.
            l_B20.Name = "B20";
            
            // C1
            l_C1 = IF((l_B1 >= REF(l_B1, 1.0) & l_B1 >= l_B20), 2, IF((l_B1 >= REF(l_B1, 1.0) & l_B1 < l_B20), 1, IF((l_B1 < REF(l_B1, 1.0) & l_B1 >= l_B20), -1, IF((l_B1 < REF(l_B1, 1.0) & l_B1 < l_B20), -2, 0))));
            // C1 combines two tests: whether B1 is at or above REF(B1, 1.0), and whether B1 is at
            // or above B20. Both true gives 2, the first alone gives 1, the second alone gives -1,
            // neither gives -2. Example: B1 = 101, REF(B1, 1.0) = 100 and B20 = 102 pass only the
            // first test, giving 1. Because each >= test is paired with its < opposite, ordinary
            // numbers always match one of the four branches, and the final 0 is left for bars
            // where none matches.
            l_C1.Name = "C1";
            
            // C1P2
            l_C1P2 = IF((l_C1 == 2), l_B1, double.NaN);
            // C1P2 keeps B1 only on bars with code 2 and NaN elsewhere. Since C1 has one code per
            // bar, at most one of the five C1 split series has a value on any bar, and together
            // they draw B1 piece by piece in the colour of its current code.
            l_C1P2.Name = "C1P2";
            // Width3 makes B1 one of the two thick edges of the ribbon; C20's split series get
            // Width3 as well, C10's get Width2 and all others get Width1.
            l_C1P2.SetAttrs("ColorGreen,PartLine,Width3");
            
            // C1M2
            l_C1M2 = IF((l_C1 == -2), l_B1, double.NaN);
            // Red marks code -2: B1 below its REF value while B1 is also below B20.
            l_C1M2.Name = "C1M2";
            l_C1M2.SetAttrs("ColorRed,PartLine,Width3");
            
            // C1P1
            l_C1P1 = IF((l_C1 == 1), l_B1, double.NaN);
            // Dark green marks code 1: B1 at or above its REF value while still below B20.
            l_C1P1.Name = "C1P1";
            l_C1P1.SetAttrs("ColorDarkGreen,PartLine,Width3");
            
            // C1M1
            l_C1M1 = IF((l_C1 == -1), l_B1, double.NaN);
            // Dark red marks code -1: B1 below its REF value while B1 is at or above B20.
            l_C1M1.Name = "C1M1";
            l_C1M1.SetAttrs("ColorDarkRed,PartLine,Width3");
            
            // C1Z
            l_C1Z = IF((l_C1 == 0), l_B1, double.NaN);
            // Gray marks code 0, the last branch of the cascade.
            l_C1Z.Name = "C1Z";
            l_C1Z.SetAttrs("ColorGray,Partline,Width3");
            
            // SETTEXTVISIBLE is called with false on all five C1 split series; every later Ck
            // block makes the same five calls for its own split series, and the band lines get
            // them at the end of Run.
            SETTEXTVISIBLE(l_C1Z, false);
            SETTEXTVISIBLE(l_C1P2, false);
            SETTEXTVISIBLE(l_C1P1, false);
            SETTEXTVISIBLE(l_C1M1, false);
            SETTEXTVISIBLE(l_C1M2, false);
            
            // C2
            l_C2 = IF((l_B2 >= REF(l_B2, 1.0) & l_B1 >= l_B20), 2, IF((l_B2 >= REF(l_B2, 1.0) & l_B1 < l_B20), 1, IF((l_B2 < REF(l_B2, 1.0) & l_B1 >= l_B20), -1, IF((l_B2 < REF(l_B2, 1.0) & l_B1 < l_B20), -2, 0))));
            // C2 tests B2's own direction but takes its order test from B1 against B20, not B2
            // against B20. Every Ck shares that order test, so on a given bar lines differ only by
            // direction: if B1 >= B20, each line reads 2 when at or above its REF value and -1
            // otherwise.
            l_C2.Name = "C2";
            
            // C2P2
            l_C2P2 = IF((l_C2 == 2), l_B2, double.NaN);
            l_C2P2.Name = "C2P2";
            // Lines B2 to B9 and B11 to B19 use Width1, so only B1, B10 and B20 stand out by
            // thickness.
            l_C2P2.SetAttrs("ColorGreen,PartLine,Width1");
            
            // C2M2
            l_C2M2 = IF((l_C2 == -2), l_B2, double.NaN);
            l_C2M2.Name = "C2M2";
            l_C2M2.SetAttrs("ColorRed,PartLine,Width1");
            
            // C2P1
            l_C2P1 = IF((l_C2 == 1), l_B2, double.NaN);
            l_C2P1.Name = "C2P1";
            l_C2P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            
            // C2M1
            l_C2M1 = IF((l_C2 == -1), l_B2, double.NaN);
            l_C2M1.Name = "C2M1";
            l_C2M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            
            // C2Z
            l_C2Z = IF((l_C2 == 0), l_B2, double.NaN);
            l_C2Z.Name = "C2Z";
            l_C2Z.SetAttrs("ColorGray,Partline,Width1");
            
            SETTEXTVISIBLE(l_C2Z, false);
            SETTEXTVISIBLE(l_C2P2, false);
            SETTEXTVISIBLE(l_C2P1, false);
            SETTEXTVISIBLE(l_C2M1, false);
            SETTEXTVISIBLE(l_C2M2, false);
            
            // C3
            l_C3 = IF((l_B3 >= REF(l_B3, 1.0) & l_B1 >= l_B20), 2, IF((l_B3 >= REF(l_B3, 1.0) & l_B1 < l_B20), 1, IF((l_B3 < REF(l_B3, 1.0) & l_B1 >= l_B20), -1, IF((l_B3 < REF(l_B3, 1.0) & l_B1 < l_B20), -2, 0))));
            // Example: B3 = 50.2 with REF(B3, 1.0) = 50.5, and B1 = 49 below B20 = 51, gives -2,
            // so only C3M2 carries B3 on that bar.
            l_C3.Name = "C3";
            
            // C3P2
            l_C3P2 = IF((l_C3 == 2), l_B3, double.NaN);
            l_C3P2.Name = "C3P2";
            // As for every line, the P2 split draws in plain green, the same colour string across
            // all twenty lines; only the width changes from line to line.
            l_C3P2.SetAttrs("ColorGreen,PartLine,Width1");
            
            // C3M2
            l_C3M2 = IF((l_C3 == -2), l_B3, double.NaN);
            l_C3M2.Name = "C3M2";
            l_C3M2.SetAttrs("ColorRed,PartLine,Width1");
            
            // C3P1
            l_C3P1 = IF((l_C3 == 1), l_B3, double.NaN);
            l_C3P1.Name = "C3P1";
            l_C3P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            
            // C3M1
            l_C3M1 = IF((l_C3 == -1), l_B3, double.NaN);
            l_C3M1.Name = "C3M1";
            l_C3M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            
            // C3Z
            l_C3Z = IF((l_C3 == 0), l_B3, double.NaN);
            l_C3Z.Name = "C3Z";
            l_C3Z.SetAttrs("ColorGray,Partline,Width1");
            
            SETTEXTVISIBLE(l_C3Z, false);
            SETTEXTVISIBLE(l_C3P2, false);
            SETTEXTVISIBLE(l_C3P1, false);
            SETTEXTVISIBLE(l_C3M1, false);
            SETTEXTVISIBLE(l_C3M2, false);
            
            // C4
            l_C4 = IF((l_B4 >= REF(l_B4, 1.0) & l_B1 >= l_B20), 2, IF((l_B4 >= REF(l_B4, 1.0) & l_B1 < l_B20), 1, IF((l_B4 < REF(l_B4, 1.0) & l_B1 >= l_B20), -1, IF((l_B4 < REF(l_B4, 1.0) & l_B1 < l_B20), -2, 0))));
            // A B4 exactly equal to its REF value passes the >= test and counts as rising, so a
            // flat line takes code 2 or 1, never -1 or -2.
            l_C4.Name = "C4";
            
            // C4P2
            l_C4P2 = IF((l_C4 == 2), l_B4, double.NaN);
            l_C4P2.Name = "C4P2";
            l_C4P2.SetAttrs("ColorGreen,PartLine,Width1");
            
            // C4M2
            l_C4M2 = IF((l_C4 == -2), l_B4, double.NaN);
            l_C4M2.Name = "C4M2";
            l_C4M2.SetAttrs("ColorRed,PartLine,Width1");
            
            // C4P1
            l_C4P1 = IF((l_C4 == 1), l_B4, double.NaN);
            l_C4P1.Name = "C4P1";
            l_C4P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            
            // C4M1
            l_C4M1 = IF((l_C4 == -1), l_B4, double.NaN);
            l_C4M1.Name = "C4M1";
            l_C4M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            
            // C4Z
            l_C4Z = IF((l_C4 == 0), l_B4, double.NaN);
            l_C4Z.Name = "C4Z";
            l_C4Z.SetAttrs("ColorGray,Partline,Width1");
            
            SETTEXTVISIBLE(l_C4Z, false);
            SETTEXTVISIBLE(l_C4P2, false);
            SETTEXTVISIBLE(l_C4P1, false);
            SETTEXTVISIBLE(l_C4M1, false);
            SETTEXTVISIBLE(l_C4M2, false);
            
            // C5
            l_C5 = IF((l_B5 >= REF(l_B5, 1.0) & l_B1 >= l_B20), 2, IF((l_B5 >= REF(l_B5, 1.0) & l_B1 < l_B20), 1, IF((l_B5 < REF(l_B5, 1.0) & l_B1 >= l_B20), -1, IF((l_B5 < REF(l_B5, 1.0) & l_B1 < l_B20), -2, 0))));
            // C5 reads B5, REF(B5, 1.0), B1 and B20, so like every state code it needs B20
            // assigned first, even though B20 is the last B line built.
            l_C5.Name = "C5";
            
            // C5P2
            l_C5P2 = IF((l_C5 == 2), l_B5, double.NaN);
            l_C5P2.Name = "C5P2";
            l_C5P2.SetAttrs("ColorGreen,PartLine,Width1");
            
            // C5M2
            l_C5M2 = IF((l_C5 == -2), l_B5, double.NaN);
            l_C5M2.Name = "C5M2";
            l_C5M2.SetAttrs("ColorRed,PartLine,Width1");
            
            // C5P1
            l_C5P1 = IF((l_C5 == 1), l_B5, double.NaN);
            l_C5P1.Name = "C5P1";
            l_C5P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            
            // C5M1
            l_C5M1 = IF((l_C5 == -1), l_B5, double.NaN);
            l_C5M1.Name = "C5M1";
            l_C5M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            
            // C5Z
            l_C5Z = IF((l_C5 == 0), l_B5, double.NaN);
            l_C5Z.Name = "C5Z";
            l_C5Z.SetAttrs("ColorGray,Partline,Width1");
            
            SETTEXTVISIBLE(l_C5Z, false);
            SETTEXTVISIBLE(l_C5P2, false);
            SETTEXTVISIBLE(l_C5P1, false);
            SETTEXTVISIBLE(l_C5M1, false);
            SETTEXTVISIBLE(l_C5M2, false);
            
            // C6
            l_C6 = IF((l_B6 >= REF(l_B6, 1.0) & l_B1 >= l_B20), 2, IF((l_B6 >= REF(l_B6, 1.0) & l_B1 < l_B20), 1, IF((l_B6 < REF(l_B6, 1.0) & l_B1 >= l_B20), -1, IF((l_B6 < REF(l_B6, 1.0) & l_B1 < l_B20), -2, 0))));
            // A tie between B1 and B20 passes the >= order test, so a rising B6 on such a bar gets
            // 2 rather than 1.
            l_C6.Name = "C6";
            
            // C6P2
            l_C6P2 = IF((l_C6 == 2), l_B6, double.NaN);
            l_C6P2.Name = "C6P2";
            l_C6P2.SetAttrs("ColorGreen,PartLine,Width1");
            
            // C6M2
            l_C6M2 = IF((l_C6 == -2), l_B6, double.NaN);
            l_C6M2.Name = "C6M2";
            l_C6M2.SetAttrs("ColorRed,PartLine,Width1");
            
            // C6P1
            l_C6P1 = IF((l_C6 == 1), l_B6, double.NaN);
            l_C6P1.Name = "C6P1";
            l_C6P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            
            // C6M1
            l_C6M1 = IF((l_C6 == -1), l_B6, double.NaN);
            l_C6M1.Name = "C6M1";
            l_C6M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            
            // C6Z
            l_C6Z = IF((l_C6 == 0), l_B6, double.NaN);
            l_C6Z.Name = "C6Z";
            l_C6Z.SetAttrs("ColorGray,Partline,Width1");
            
            SETTEXTVISIBLE(l_C6Z, false);
            SETTEXTVISIBLE(l_C6P2, false);
            SETTEXTVISIBLE(l_C6P1, false);
            SETTEXTVISIBLE(l_C6M1, false);
            SETTEXTVISIBLE(l_C6M2, false);
            
            // C7
            l_C7 = IF((l_B7 >= REF(l_B7, 1.0) & l_B1 >= l_B20), 2, IF((l_B7 >= REF(l_B7, 1.0) & l_B1 < l_B20), 1, IF((l_B7 < REF(l_B7, 1.0) & l_B1 >= l_B20), -1, IF((l_B7 < REF(l_B7, 1.0) & l_B1 < l_B20), -2, 0))));
            // When B1 crosses B20 the order test flips for every line at once; a rising B7 moves
            // from 1 to 2 on the bar where B1 reaches B20, and a falling one moves from -2 to -1.
            l_C7.Name = "C7";
            
            // C7P2
            l_C7P2 = IF((l_C7 == 2), l_B7, double.NaN);
            l_C7P2.Name = "C7P2";
            // The split series of each line are listed in the returned array in the order P2, M2,
            // P1, M1, Z, the same order they are built in here.
            l_C7P2.SetAttrs("ColorGreen,PartLine,Width1");
            
            // C7M2
            l_C7M2 = IF((l_C7 == -2), l_B7, double.NaN);
            l_C7M2.Name = "C7M2";
            l_C7M2.SetAttrs("ColorRed,PartLine,Width1");
            
            // C7P1
            l_C7P1 = IF((l_C7 == 1), l_B7, double.NaN);
            l_C7P1.Name = "C7P1";
            l_C7P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            
            // C7M1
            l_C7M1 = IF((l_C7 == -1), l_B7, double.NaN);
            l_C7M1.Name = "C7M1";
            l_C7M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            
            // C7Z
            l_C7Z = IF((l_C7 == 0), l_B7, double.NaN);
            l_C7Z.Name = "C7Z";
            l_C7Z.SetAttrs("ColorGray,Partline,Width1");
            
            SETTEXTVISIBLE(l_C7Z, false);
            SETTEXTVISIBLE(l_C7P2, false);
            SETTEXTVISIBLE(l_C7P1, false);
            SETTEXTVISIBLE(l_C7M1, false);
            SETTEXTVISIBLE(l_C7M2, false);
            
            // C8
            l_C8 = IF((l_B8 >= REF(l_B8, 1.0) & l_B1 >= l_B20), 2, IF((l_B8 >= REF(l_B8, 1.0) & l_B1 < l_B20), 1, IF((l_B8 < REF(l_B8, 1.0) & l_B1 >= l_B20), -1, IF((l_B8 < REF(l_B8, 1.0) & l_B1 < l_B20), -2, 0))));
            // Codes 2 and -2 draw in plain green and red, codes 1 and -1 in the dark variants, so
            // dark colours mark lines whose direction disagrees with the B1-versus-B20 order.
            l_C8.Name = "C8";
            
            // C8P2
            l_C8P2 = IF((l_C8 == 2), l_B8, double.NaN);
            l_C8P2.Name = "C8P2";
            l_C8P2.SetAttrs("ColorGreen,PartLine,Width1");
            
            // C8M2
            l_C8M2 = IF((l_C8 == -2), l_B8, double.NaN);
            l_C8M2.Name = "C8M2";
            l_C8M2.SetAttrs("ColorRed,PartLine,Width1");
            
            // C8P1
            l_C8P1 = IF((l_C8 == 1), l_B8, double.NaN);
            l_C8P1.Name = "C8P1";
            l_C8P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            
            // C8M1
            l_C8M1 = IF((l_C8 == -1), l_B8, double.NaN);
            l_C8M1.Name = "C8M1";
            l_C8M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            
            // C8Z
            l_C8Z = IF((l_C8 == 0), l_B8, double.NaN);
            l_C8Z.Name = "C8Z";
            l_C8Z.SetAttrs("ColorGray,Partline,Width1");
            
            SETTEXTVISIBLE(l_C8Z, false);
            SETTEXTVISIBLE(l_C8P2, false);
            SETTEXTVISIBLE(l_C8P1, false);
            SETTEXTVISIBLE(l_C8M1, false);
            SETTEXTVISIBLE(l_C8M2, false);
            
            // C9
            l_C9 = IF((l_B9 >= REF(l_B9, 1.0) & l_B1 >= l_B20), 2, IF((l_B9 >= REF(l_B9, 1.0) & l_B1 < l_B20), 1, IF((l_B9 < REF(l_B9, 1.0) & l_B1 >= l_B20), -1, IF((l_B9 < REF(l_B9, 1.0) & l_B1 < l_B20), -2, 0))));
            // Example: B9 falls from 70.4 to 70.1 while B1 = 72 and B20 = 69; the falling test and
            // B1 >= B20 give -1, so B9 on that bar is drawn only by C9M1.
            l_C9.Name = "C9";
            
            // C9P2
            l_C9P2 = IF((l_C9 == 2), l_B9, double.NaN);
            l_C9P2.Name = "C9P2";
            l_C9P2.SetAttrs("ColorGreen,PartLine,Width1");
            
            // C9M2
            l_C9M2 = IF((l_C9 == -2), l_B9, double.NaN);
            l_C9M2.Name = "C9M2";
            l_C9M2.SetAttrs("ColorRed,PartLine,Width1");
            
            // C9P1
            l_C9P1 = IF((l_C9 == 1), l_B9, double.NaN);
            l_C9P1.Name = "C9P1";
            l_C9P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            
            // C9M1
            l_C9M1 = IF((l_C9 == -1), l_B9, double.NaN);
            l_C9M1.Name = "C9M1";
            l_C9M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            
            // C9Z
            l_C9Z = IF((l_C9 == 0), l_B9, double.NaN);
            l_C9Z.Name = "C9Z";
            l_C9Z.SetAttrs("ColorGray,Partline,Width1");
            
            SETTEXTVISIBLE(l_C9Z, false);
            SETTEXTVISIBLE(l_C9P2, false);
            SETTEXTVISIBLE(l_C9P1, false);
            SETTEXTVISIBLE(l_C9M1, false);
            SETTEXTVISIBLE(l_C9M2, false);
            
            // C10
            l_C10 = IF((l_B10 >= REF(l_B10, 1.0) & l_B1 >= l_B20), 2, IF((l_B10 >= REF(l_B10, 1.0) & l_B1 < l_B20), 1, IF((l_B10 < REF(l_B10, 1.0) & l_B1 >= l_B20), -1, IF((l_B10 < REF(l_B10, 1.0) & l_B1 < l_B20), -2, 0))));
            // C10 follows the same cascade as the other lines; only the widths of its split series
            // differ.
            l_C10.Name = "C10";
            
            // C10P2
            l_C10P2 = IF((l_C10 == 2), l_B10, double.NaN);
            l_C10P2.Name = "C10P2";
            // Width2 applies to all five C10 split series, drawing the middle line of the ribbon
            // between the thin lines and the two Width3 edges.
            l_C10P2.SetAttrs("ColorGreen,PartLine,Width2");
            
            // C10M2
            l_C10M2 = IF((l_C10 == -2), l_B10, double.NaN);
            l_C10M2.Name = "C10M2";
            l_C10M2.SetAttrs("ColorRed,PartLine,Width2");
            
            // C10P1
            l_C10P1 = IF((l_C10 == 1), l_B10, double.NaN);
            l_C10P1.Name = "C10P1";
            l_C10P1.SetAttrs("ColorDarkGreen,PartLine,Width2");
            
            // C10M1
            l_C10M1 = IF((l_C10 == -1), l_B10, double.NaN);
            l_C10M1.Name = "C10M1";
            l_C10M1.SetAttrs("ColorDarkRed,PartLine,Width2");
            
            // C10Z
            l_C10Z = IF((l_C10 == 0), l_B10, double.NaN);
            l_C10Z.Name = "C10Z";
            l_C10Z.SetAttrs("ColorGray,Partline,Width2");
            
            SETTEXTVISIBLE(l_C10Z, false);
            SETTEXTVISIBLE(l_C10P2, false);
            SETTEXTVISIBLE(l_C10P1, false);
            SETTEXTVISIBLE(l_C10M1, false);
            SETTEXTVISIBLE(l_C10M2, false);
            
            // C11
            l_C11 = IF((l_B11 >= REF(l_B11, 1.0) & l_B1 >= l_B20), 2, IF((l_B11 >= REF(l_B11, 1.0) & l_B1 < l_B20), 1, IF((l_B11 < REF(l_B11, 1.0) & l_B1 >= l_B20), -1, IF((l_B11 < REF(l_B11, 1.0) & l_B1 < l_B20), -2, 0))));
            // C11 begins the upper half of the ribbon, back at Width1; its direction test reads
            // B11 and its REF value only.
            l_C11.Name = "C11";
            
            // C11P2
            l_C11P2 = IF((l_C11 == 2), l_B11, double.NaN);
            l_C11P2.Name = "C11P2";
            l_C11P2.SetAttrs("ColorGreen,PartLine,Width1");
            
            // C11M2
            l_C11M2 = IF((l_C11 == -2), l_B11, double.NaN);
            l_C11M2.Name = "C11M2";
            l_C11M2.SetAttrs("ColorRed,PartLine,Width1");
            
            // C11P1
            l_C11P1 = IF((l_C11 == 1), l_B11, double.NaN);
            l_C11P1.Name = "C11P1";
            l_C11P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            
            // C11M1
            l_C11M1 = IF((l_C11 == -1), l_B11, double.NaN);
            l_C11M1.Name = "C11M1";
            l_C11M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            
            // C11Z
            l_C11Z = IF((l_C11 == 0), l_B11, double.NaN);
            l_C11Z.Name = "C11Z";
            l_C11Z.SetAttrs("ColorGray,Partline,Width1");
            
            SETTEXTVISIBLE(l_C11Z, false);
            SETTEXTVISIBLE(l_C11P2, false);
            SETTEXTVISIBLE(l_C11P1, false);
            SETTEXTVISIBLE(l_C11M1, false);
            SETTEXTVISIBLE(l_C11M2, false);
            
            // C12
            l_C12 = IF((l_B12 >= REF(l_B12, 1.0) & l_B1 >= l_B20), 2, IF((l_B12 >= REF(l_B12, 1.0) & l_B1 < l_B20), 1, IF((l_B12 < REF(l_B12, 1.0) & l_B1 >= l_B20), -1, IF((l_B12 < REF(l_B12, 1.0) & l_B1 < l_B20), -2, 0))));
            // Example: B12 = 80.0 with REF(B12, 1.0) = 80.0 and B1 = 79 below B20 = 81 gives 1,
            // since an unchanged value counts as rising.
            l_C12.Name = "C12";
            
            // C12P2
            l_C12P2 = IF((l_C12 == 2), l_B12, double.NaN);
            l_C12P2.Name = "C12P2";
            l_C12P2.SetAttrs("ColorGreen,PartLine,Width1");
            
            // C12M2
            l_C12M2 = IF((l_C12 == -2), l_B12, double.NaN);
            l_C12M2.Name = "C12M2";
            l_C12M2.SetAttrs("ColorRed,PartLine,Width1");
            
            // C12P1
            l_C12P1 = IF((l_C12 == 1), l_B12, double.NaN);
            l_C12P1.Name = "C12P1";
            l_C12P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            
            // C12M1
            l_C12M1 = IF((l_C12 == -1), l_B12, double.NaN);
            l_C12M1.Name = "C12M1";
            l_C12M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            
            // C12Z
            l_C12Z = IF((l_C12 == 0), l_B12, double.NaN);
            l_C12Z.Name = "C12Z";
            l_C12Z.SetAttrs("ColorGray,Partline,Width1");
            
            SETTEXTVISIBLE(l_C12Z, false);
            SETTEXTVISIBLE(l_C12P2, false);
            SETTEXTVISIBLE(l_C12P1, false);
            SETTEXTVISIBLE(l_C12M1, false);
            SETTEXTVISIBLE(l_C12M2, false);
            
            // C13
            l_C13 = IF((l_B13 >= REF(l_B13, 1.0) & l_B1 >= l_B20), 2, IF((l_B13 >= REF(l_B13, 1.0) & l_B1 < l_B20), 1, IF((l_B13 < REF(l_B13, 1.0) & l_B1 >= l_B20), -1, IF((l_B13 < REF(l_B13, 1.0) & l_B1 < l_B20), -2, 0))));
            // C13 reaches -2 only when B13 is below its REF value and B1 is below B20 on the same
            // bar.
            l_C13.Name = "C13";
            
            // C13P2
            l_C13P2 = IF((l_C13 == 2), l_B13, double.NaN);
            l_C13P2.Name = "C13P2";
            l_C13P2.SetAttrs("ColorGreen,PartLine,Width1");
            
            // C13M2
            l_C13M2 = IF((l_C13 == -2), l_B13, double.NaN);
            l_C13M2.Name = "C13M2";
            l_C13M2.SetAttrs("ColorRed,PartLine,Width1");
            
            // C13P1
            l_C13P1 = IF((l_C13 == 1), l_B13, double.NaN);
            l_C13P1.Name = "C13P1";
            l_C13P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            
            // C13M1
            l_C13M1 = IF((l_C13 == -1), l_B13, double.NaN);
            l_C13M1.Name = "C13M1";
            l_C13M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            
            // C13Z
            l_C13Z = IF((l_C13 == 0), l_B13, double.NaN);
            l_C13Z.Name = "C13Z";
            l_C13Z.SetAttrs("ColorGray,Partline,Width1");
            
            SETTEXTVISIBLE(l_C13Z, false);
            SETTEXTVISIBLE(l_C13P2, false);
            SETTEXTVISIBLE(l_C13P1, false);
            SETTEXTVISIBLE(l_C13M1, false);
            SETTEXTVISIBLE(l_C13M2, false);
            
            // C14
            l_C14 = IF((l_B14 >= REF(l_B14, 1.0) & l_B1 >= l_B20), 2, IF((l_B14 >= REF(l_B14, 1.0) & l_B1 < l_B20), 1, IF((l_B14 < REF(l_B14, 1.0) & l_B1 >= l_B20), -1, IF((l_B14 < REF(l_B14, 1.0) & l_B1 < l_B20), -2, 0))));
            // As with every line, the Ck series itself is not drawn; it only decides which of the
            // five splits below carries B14.
            l_C14.Name = "C14";
            
            // C14P2
            l_C14P2 = IF((l_C14 == 2), l_B14, double.NaN);
            l_C14P2.Name = "C14P2";
            l_C14P2.SetAttrs("ColorGreen,PartLine,Width1");
            
            // C14M2
            l_C14M2 = IF((l_C14 == -2), l_B14, double.NaN);
            l_C14M2.Name = "C14M2";
            l_C14M2.SetAttrs("ColorRed,PartLine,Width1");
            
            // C14P1
            l_C14P1 = IF((l_C14 == 1), l_B14, double.NaN);
            l_C14P1.Name = "C14P1";
            l_C14P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            
            // C14M1
            l_C14M1 = IF((l_C14 == -1), l_B14, double.NaN);
            l_C14M1.Name = "C14M1";
            l_C14M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            
            // C14Z
            l_C14Z = IF((l_C14 == 0), l_B14, double.NaN);
            l_C14Z.Name = "C14Z";
            l_C14Z.SetAttrs("ColorGray,Partline,Width1");
            
            SETTEXTVISIBLE(l_C14Z, false);
            SETTEXTVISIBLE(l_C14P2, false);
            SETTEXTVISIBLE(l_C14P1, false);
            SETTEXTVISIBLE(l_C14M1, false);
            SETTEXTVISIBLE(l_C14M2, false);
            
            // C15
            l_C15 = IF((l_B15 >= REF(l_B15, 1.0) & l_B1 >= l_B20), 2, IF((l_B15 >= REF(l_B15, 1.0) & l_B1 < l_B20), 1, IF((l_B15 < REF(l_B15, 1.0) & l_B1 >= l_B20), -1, IF((l_B15 < REF(l_B15, 1.0) & l_B1 < l_B20), -2, 0))));
            // Example: B15 rising with B1 = 90 and B20 = 88 gives 2, drawing B15 through C15P2 in
            // plain green.
            l_C15.Name = "C15";
            
            // C15P2
            l_C15P2 = IF((l_C15 == 2), l_B15, double.NaN);
            l_C15P2.Name = "C15P2";
            l_C15P2.SetAttrs("ColorGreen,PartLine,Width1");
            
            // C15M2
            l_C15M2 = IF((l_C15 == -2), l_B15, double.NaN);
            l_C15M2.Name = "C15M2";
            l_C15M2.SetAttrs("ColorRed,PartLine,Width1");
            
            // C15P1
            l_C15P1 = IF((l_C15 == 1), l_B15, double.NaN);
            l_C15P1.Name = "C15P1";
            l_C15P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            
            // C15M1
            l_C15M1 = IF((l_C15 == -1), l_B15, double.NaN);
            l_C15M1.Name = "C15M1";
            l_C15M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            
            // C15Z
            l_C15Z = IF((l_C15 == 0), l_B15, double.NaN);
            l_C15Z.Name = "C15Z";
            l_C15Z.SetAttrs("ColorGray,Partline,Width1");
            
            SETTEXTVISIBLE(l_C15Z, false);
            SETTEXTVISIBLE(l_C15P2, false);
            SETTEXTVISIBLE(l_C15P1, false);
            SETTEXTVISIBLE(l_C15M1, false);
            SETTEXTVISIBLE(l_C15M2, false);
            
            // C16
            l_C16 = IF((l_B16 >= REF(l_B16, 1.0) & l_B1 >= l_B20), 2, IF((l_B16 >= REF(l_B16, 1.0) & l_B1 < l_B20), 1, IF((l_B16 < REF(l_B16, 1.0) & l_B1 >= l_B20), -1, IF((l_B16 < REF(l_B16, 1.0) & l_B1 < l_B20), -2, 0))));
            // C16's codes change only when B16's own direction or the shared B1-versus-B20 order
            // changes.
            l_C16.Name = "C16";
            
            // C16P2
            l_C16P2 = IF((l_C16 == 2), l_B16, double.NaN);
            l_C16P2.Name = "C16P2";
            l_C16P2.SetAttrs("ColorGreen,PartLine,Width1");
            
            // C16M2
            l_C16M2 = IF((l_C16 == -2), l_B16, double.NaN);
            l_C16M2.Name = "C16M2";
            l_C16M2.SetAttrs("ColorRed,PartLine,Width1");
            
            // C16P1
            l_C16P1 = IF((l_C16 == 1), l_B16, double.NaN);
            l_C16P1.Name = "C16P1";
            l_C16P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            
            // C16M1
            l_C16M1 = IF((l_C16 == -1), l_B16, double.NaN);
            l_C16M1.Name = "C16M1";
            l_C16M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            
            // C16Z
            l_C16Z = IF((l_C16 == 0), l_B16, double.NaN);
            l_C16Z.Name = "C16Z";
            l_C16Z.SetAttrs("ColorGray,Partline,Width1");
            
            SETTEXTVISIBLE(l_C16Z, false);
            SETTEXTVISIBLE(l_C16P2, false);
            SETTEXTVISIBLE(l_C16P1, false);
            SETTEXTVISIBLE(l_C16M1, false);
            SETTEXTVISIBLE(l_C16M2, false);
            
            // C17
            l_C17 = IF((l_B17 >= REF(l_B17, 1.0) & l_B1 >= l_B20), 2, IF((l_B17 >= REF(l_B17, 1.0) & l_B1 < l_B20), 1, IF((l_B17 < REF(l_B17, 1.0) & l_B1 >= l_B20), -1, IF((l_B17 < REF(l_B17, 1.0) & l_B1 < l_B20), -2, 0))));
            // Example: B17 falling with B1 = 60 and B20 = 62 gives -2, since both tests fail.
            l_C17.Name = "C17";
            
            // C17P2
            l_C17P2 = IF((l_C17 == 2), l_B17, double.NaN);
            l_C17P2.Name = "C17P2";
            l_C17P2.SetAttrs("ColorGreen,PartLine,Width1");
            
            // C17M2
            l_C17M2 = IF((l_C17 == -2), l_B17, double.NaN);
            l_C17M2.Name = "C17M2";
            l_C17M2.SetAttrs("ColorRed,PartLine,Width1");
            
            // C17P1
            l_C17P1 = IF((l_C17 == 1), l_B17, double.NaN);
            l_C17P1.Name = "C17P1";
            l_C17P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            
            // C17M1
            l_C17M1 = IF((l_C17 == -1), l_B17, double.NaN);
            l_C17M1.Name = "C17M1";
            l_C17M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            
            // C17Z
            l_C17Z = IF((l_C17 == 0), l_B17, double.NaN);
            l_C17Z.Name = "C17Z";
            l_C17Z.SetAttrs("ColorGray,Partline,Width1");
            
            SETTEXTVISIBLE(l_C17Z, false);
            SETTEXTVISIBLE(l_C17P2, false);
            SETTEXTVISIBLE(l_C17P1, false);
            SETTEXTVISIBLE(l_C17M1, false);
            SETTEXTVISIBLE(l_C17M2, false);
            
            // C18
            l_C18 = IF((l_B18 >= REF(l_B18, 1.0) & l_B1 >= l_B20), 2, IF((l_B18 >= REF(l_B18, 1.0) & l_B1 < l_B20), 1, IF((l_B18 < REF(l_B18, 1.0) & l_B1 >= l_B20), -1, IF((l_B18 < REF(l_B18, 1.0) & l_B1 < l_B20), -2, 0))));
            // C18 uses the same cascade; its split series below keep Width1 like the other middle
            // lines.
            l_C18.Name = "C18";
            
            // C18P2
            l_C18P2 = IF((l_C18 == 2), l_B18, double.NaN);
            l_C18P2.Name = "C18P2";
            l_C18P2.SetAttrs("ColorGreen,PartLine,Width1");
            
            // C18M2
            l_C18M2 = IF((l_C18 == -2), l_B18, double.NaN);
            l_C18M2.Name = "C18M2";
            l_C18M2.SetAttrs("ColorRed,PartLine,Width1");
            
            // C18P1
            l_C18P1 = IF((l_C18 == 1), l_B18, double.NaN);
            l_C18P1.Name = "C18P1";
            l_C18P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            
            // C18M1
            l_C18M1 = IF((l_C18 == -1), l_B18, double.NaN);
            l_C18M1.Name = "C18M1";
            l_C18M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            
            // C18Z
            l_C18Z = IF((l_C18 == 0), l_B18, double.NaN);
            l_C18Z.Name = "C18Z";
            l_C18Z.SetAttrs("ColorGray,Partline,Width1");
            
            SETTEXTVISIBLE(l_C18Z, false);
            SETTEXTVISIBLE(l_C18P2, false);
            SETTEXTVISIBLE(l_C18P1, false);
            SETTEXTVISIBLE(l_C18M1, false);
            SETTEXTVISIBLE(l_C18M2, false);
            
            // C19
            l_C19 = IF((l_B19 >= REF(l_B19, 1.0) & l_B1 >= l_B20), 2, IF((l_B19 >= REF(l_B19, 1.0) & l_B1 < l_B20), 1, IF((l_B19 < REF(l_B19, 1.0) & l_B1 >= l_B20), -1, IF((l_B19 < REF(l_B19, 1.0) & l_B1 < l_B20), -2, 0))));
            // Example: B19 at or above its REF value with B1 below B20 gives 1, drawn by C19P1 in
            // dark green.
            l_C19.Name = "C19";
            
            // C19P2
            l_C19P2 = IF((l_C19 == 2), l_B19, double.NaN);
            l_C19P2.Name = "C19P2";
            l_C19P2.SetAttrs("ColorGreen,PartLine,Width1");
            
            // C19M2
            l_C19M2 = IF((l_C19 == -2), l_B19, double.NaN);
            l_C19M2.Name = "C19M2";
            l_C19M2.SetAttrs("ColorRed,PartLine,Width1");
            
            // C19P1
            l_C19P1 = IF((l_C19 == 1), l_B19, double.NaN);
            l_C19P1.Name = "C19P1";
            l_C19P1.SetAttrs("ColorDarkGreen,PartLine,Width1");
            
            // C19M1
            l_C19M1 = IF((l_C19 == -1), l_B19, double.NaN);
            l_C19M1.Name = "C19M1";
            l_C19M1.SetAttrs("ColorDarkRed,PartLine,Width1");
            
            // C19Z
            l_C19Z = IF((l_C19 == 0), l_B19, double.NaN);
            l_C19Z.Name = "C19Z";
            l_C19Z.SetAttrs("ColorGray,Partline,Width1");
            
            SETTEXTVISIBLE(l_C19Z, false);
            SETTEXTVISIBLE(l_C19P2, false);
            SETTEXTVISIBLE(l_C19P1, false);
            SETTEXTVISIBLE(l_C19M1, false);
            SETTEXTVISIBLE(l_C19M2, false);
            
            // C20
            l_C20 = IF((l_B20 >= REF(l_B20, 1.0) & l_B1 >= l_B20), 2, IF((l_B20 >= REF(l_B20, 1.0) & l_B1 < l_B20), 1, IF((l_B20 < REF(l_B20, 1.0) & l_B1 >= l_B20), -1, IF((l_B20 < REF(l_B20, 1.0) & l_B1 < l_B20), -2, 0))));
            // C20 tests B20's own direction, while its order test is the shared B1-against-B20
            // comparison, so here the line being coloured is also the slow side of that test.
            l_C20.Name = "C20";
            
            // C20P2
            l_C20P2 = IF((l_C20 == 2), l_B20, double.NaN);
            l_C20P2.Name = "C20P2";
            // Width3 on the C20 splits matches C1, giving thick lines at both ends of the ribbon.
            l_C20P2.SetAttrs("ColorGreen,PartLine,Width3");
            
            // C20M2
            l_C20M2 = IF((l_C20 == -2), l_B20, double.NaN);
            l_C20M2.Name = "C20M2";
            l_C20M2.SetAttrs("ColorRed,PartLine,Width3");
            
            // C20P1
            l_C20P1 = IF((l_C20 == 1), l_B20, double.NaN);
            l_C20P1.Name = "C20P1";
            l_C20P1.SetAttrs("ColorDarkGreen,PartLine,Width3");
            
            // C20M1
            l_C20M1 = IF((l_C20 == -1), l_B20, double.NaN);
            l_C20M1.Name = "C20M1";
            l_C20M1.SetAttrs("ColorDarkRed,PartLine,Width3");
            
            // C20Z
            l_C20Z = IF((l_C20 == 0), l_B20, double.NaN);
            l_C20Z.Name = "C20Z";
            l_C20Z.SetAttrs("ColorGray,Partline,Width3");
            
            // The last five SETTEXTVISIBLE calls of the ribbon; after this block all hundred split
            // series have had it called with false.
            SETTEXTVISIBLE(l_C20Z, false);
            SETTEXTVISIBLE(l_C20P2, false);
            SETTEXTVISIBLE(l_C20P1, false);
            SETTEXTVISIBLE(l_C20M1, false);
            SETTEXTVISIBLE(l_C20M2, false);
            
            // FillRgn(B1 >= B2, B1, B2)
            l_FillUp1 = FILLRGN((l_B1 >= l_B2), l_B1, l_B2);
            // FillUp1 shades between B1 and B2 where B1 >= B2, and FillDown1 where B1 < B2. The
            // two conditions are opposites, so on a bar with ordinary values only one of the pair
            // applies, and the brush string set on it decides the shade.
            l_FillUp1.SetAttrs("Brush#307FFF00");
            // FillRgn(B1 < B2, B1, B2)
            l_FillDown1 = FILLRGN((l_B1 < l_B2), l_B1, l_B2);
            // The FillDown brush string is the same for every pair down to pair 19, as is the
            // FillUp brush string, so the shade shows only which line of a pair is higher.
            l_FillDown1.SetAttrs("Brush#20FF0000");
            
            // FillRgn(B2 >= B3, B2, B3)
            l_FillUp2 = FILLRGN((l_B2 >= l_B3), l_B2, l_B3);
            // Example: B2 = 100.4 and B3 = 100.1 meet B2 >= B3, so FillUp2 shades the 0.3 gap on
            // that bar while FillDown2 does not.
            l_FillUp2.SetAttrs("Brush#307FFF00");
            // FillRgn(B2 < B3, B2, B3)
            l_FillDown2 = FILLRGN((l_B2 < l_B3), l_B2, l_B3);
            // When B2 moves below B3 the shading of this gap passes from FillUp2 to FillDown2.
            l_FillDown2.SetAttrs("Brush#20FF0000");
            
            // FillRgn(B3 >= B4, B3, B4)
            l_FillUp3 = FILLRGN((l_B3 >= l_B4), l_B3, l_B4);
            // Each pair compares only the two neighbouring lines, so it can differ from the state
            // codes, which rely on B1 against B20.
            l_FillUp3.SetAttrs("Brush#307FFF00");
            // FillRgn(B3 < B4, B3, B4)
            l_FillDown3 = FILLRGN((l_B3 < l_B4), l_B3, l_B4);
            l_FillDown3.SetAttrs("Brush#20FF0000");
            
            // FillRgn(B4 >= B5, B4, B5)
            l_FillUp4 = FILLRGN((l_B4 >= l_B5), l_B4, l_B5);
            // FillUp4 covers B4 at or above B5; a tie falls on the up side because of >=.
            l_FillUp4.SetAttrs("Brush#307FFF00");
            // FillRgn(B4 < B5, B4, B5)
            l_FillDown4 = FILLRGN((l_B4 < l_B5), l_B4, l_B5);
            l_FillDown4.SetAttrs("Brush#20FF0000");
            
            // FillRgn(B5 >= B6, B5, B6)
            l_FillUp5 = FILLRGN((l_B5 >= l_B6), l_B5, l_B6);
            // Pair 5 shades between the 15- and 18-period lines in the worked example.
            l_FillUp5.SetAttrs("Brush#307FFF00");
            // FillRgn(B5 < B6, B5, B6)
            l_FillDown5 = FILLRGN((l_B5 < l_B6), l_B5, l_B6);
            l_FillDown5.SetAttrs("Brush#20FF0000");
            
            // FillRgn(B6 >= B7, B6, B7)
            l_FillUp6 = FILLRGN((l_B6 >= l_B7), l_B6, l_B7);
            // Pair 6 lies between B6 and B7.
            l_FillUp6.SetAttrs("Brush#307FFF00");
            // FillRgn(B6 < B7, B6, B7)
            l_FillDown6 = FILLRGN((l_B6 < l_B7), l_B6, l_B7);
            l_FillDown6.SetAttrs("Brush#20FF0000");
            
            // FillRgn(B7 >= B8, B7, B8)
            l_FillUp7 = FILLRGN((l_B7 >= l_B8), l_B7, l_B8);
            // Pair 7 lies between B7 and B8.
            l_FillUp7.SetAttrs("Brush#307FFF00");
            // FillRgn(B7 < B8, B7, B8)
            l_FillDown7 = FILLRGN((l_B7 < l_B8), l_B7, l_B8);
            l_FillDown7.SetAttrs("Brush#20FF0000");
            
            // FillRgn(B8 >= B9, B8, B9)
            l_FillUp8 = FILLRGN((l_B8 >= l_B9), l_B8, l_B9);
            // Pair 8 lies between B8 and B9.
            l_FillUp8.SetAttrs("Brush#307FFF00");
            // FillRgn(B8 < B9, B8, B9)
            l_FillDown8 = FILLRGN((l_B8 < l_B9), l_B8, l_B9);
            l_FillDown8.SetAttrs("Brush#20FF0000");
            
            // FillRgn(B9 >= B10, B9, B10)
            l_FillUp9 = FILLRGN((l_B9 >= l_B10), l_B9, l_B10);
            // Pair 9 ends on B10, the Width2 middle line.
            l_FillUp9.SetAttrs("Brush#307FFF00");
            // FillRgn(B9 < B10, B9, B10)
            l_FillDown9 = FILLRGN((l_B9 < l_B10), l_B9, l_B10);
            l_FillDown9.SetAttrs("Brush#20FF0000");
            
            // FillRgn(B10 >= B11, B10, B11)
            l_FillUp10 = FILLRGN((l_B10 >= l_B11), l_B10, l_B11);
            // Pair 10 starts on B10 and shades toward B11.
            l_FillUp10.SetAttrs("Brush#307FFF00");
            // FillRgn(B10 < B11, B10, B11)
            l_FillDown10 = FILLRGN((l_B10 < l_B11), l_B10, l_B11);
            l_FillDown10.SetAttrs("Brush#20FF0000");
            
            // FillRgn(B11 >= B12, B11, B12)
            l_FillUp11 = FILLRGN((l_B11 >= l_B12), l_B11, l_B12);
            // Pair 11 lies between B11 and B12.
            l_FillUp11.SetAttrs("Brush#307FFF00");
            // FillRgn(B11 < B12, B11, B12)
            l_FillDown11 = FILLRGN((l_B11 < l_B12), l_B11, l_B12);
            l_FillDown11.SetAttrs("Brush#20FF0000");
            
            // FillRgn(B12 >= B13, B12, B13)
            l_FillUp12 = FILLRGN((l_B12 >= l_B13), l_B12, l_B13);
            // Pair 12 lies between B12 and B13.
            l_FillUp12.SetAttrs("Brush#307FFF00");
            // FillRgn(B12 < B13, B12, B13)
            l_FillDown12 = FILLRGN((l_B12 < l_B13), l_B12, l_B13);
            l_FillDown12.SetAttrs("Brush#20FF0000");
            
            // FillRgn(B13 >= B14, B13, B14)
            l_FillUp13 = FILLRGN((l_B13 >= l_B14), l_B13, l_B14);
            // Pair 13 lies between B13 and B14.
            l_FillUp13.SetAttrs("Brush#307FFF00");
            // FillRgn(B13 < B14, B13, B14)
            l_FillDown13 = FILLRGN((l_B13 < l_B14), l_B13, l_B14);
            l_FillDown13.SetAttrs("Brush#20FF0000");
            
            // FillRgn(B14 >= B15, B14, B15)
            l_FillUp14 = FILLRGN((l_B14 >= l_B15), l_B14, l_B15);
            // Pair 14 lies between B14 and B15.
            l_FillUp14.SetAttrs("Brush#307FFF00");
            // FillRgn(B14 < B15, B14, B15)
            l_FillDown14 = FILLRGN((l_B14 < l_B15), l_B14, l_B15);
            l_FillDown14.SetAttrs("Brush#20FF0000");
            
            // FillRgn(B15 >= B16, B15, B16)
            l_FillUp15 = FILLRGN((l_B15 >= l_B16), l_B15, l_B16);
            // Pair 15 shades between the 45- and 48-period lines in the worked example.
            l_FillUp15.SetAttrs("Brush#307FFF00");
            // FillRgn(B15 < B16, B15, B16)
            l_FillDown15 = FILLRGN((l_B15 < l_B16), l_B15, l_B16);
            l_FillDown15.SetAttrs("Brush#20FF0000");
            
            // FillRgn(B16 >= B17, B16, B17)
            l_FillUp16 = FILLRGN((l_B16 >= l_B17), l_B16, l_B17);
            // Pair 16 lies between B16 and B17.
            l_FillUp16.SetAttrs("Brush#307FFF00");
            // FillRgn(B16 < B17, B16, B17)
            l_FillDown16 = FILLRGN((l_B16 < l_B17), l_B16, l_B17);
            l_FillDown16.SetAttrs("Brush#20FF0000");
            
            // FillRgn(B17 >= B18, B17, B18)
            l_FillUp17 = FILLRGN((l_B17 >= l_B18), l_B17, l_B18);
            // Pair 17 lies between B17 and B18.
            l_FillUp17.SetAttrs("Brush#307FFF00");
            // FillRgn(B17 < B18, B17, B18)
            l_FillDown17 = FILLRGN((l_B17 < l_B18), l_B17, l_B18);
            l_FillDown17.SetAttrs("Brush#20FF0000");
            
            // FillRgn(B18 >= B19, B18, B19)
            l_FillUp18 = FILLRGN((l_B18 >= l_B19), l_B18, l_B19);
            // Pair 18 lies between B18 and B19.
            l_FillUp18.SetAttrs("Brush#307FFF00");
            // FillRgn(B18 < B19, B18, B19)
            l_FillDown18 = FILLRGN((l_B18 < l_B19), l_B18, l_B19);
            l_FillDown18.SetAttrs("Brush#20FF0000");
            
            // FillRgn(B19 >= B20, B19, B20)
            l_FillUp19 = FILLRGN((l_B19 >= l_B20), l_B19, l_B20);
            // Pair 19 is the last, between B19 and B20; B20 has no neighbour beyond it, so
            // nineteen pairs cover the twenty lines.
            l_FillUp19.SetAttrs("Brush#307FFF00");
            // FillRgn(B19 < B20, B19, B20)
            l_FillDown19 = FILLRGN((l_B19 < l_B20), l_B19, l_B20);
            // Completes the thirty-eight ribbon fills, which are listed in the returned array in
            // the same up-then-down order.
            l_FillDown19.SetAttrs("Brush#20FF0000");
            
            // MId
            l_MId = l_B20.Clone();
            // MId is named MID and is not returned itself; it appears on the chart only through
            // HH, LL and the lines built from them.
            l_MId.Name = "MID";
            
            // HH
            l_HH = l_MId + (P * STDP(CLOSE, (BL + (19 * INC))));
            // HH = MId + P * STDP(CLOSE, BL + 19 * INC), whose period equals B20's, 60 in the
            // worked example. Example: MId = 100, P = 2 and STDP = 1.5 give HH = 103. STDP reads
            // CLOSE alone and has no LB offset, while MId carries B20's LB offset.
            l_HH.Name = "HH";
            // HH and LL share the same width and colour attributes, drawing the band edges alike.
            l_HH.SetAttrs("width2,colorBlack");
            
            // LL
            l_LL = l_MId - (P * STDP(CLOSE, (BL + (19 * INC))));
            // LL mirrors HH below MId; with the same numbers LL = 97.
            l_LL.Name = "LL";
            l_LL.SetAttrs("width2,colorBlack");
            
            // Height
            l_Height = l_HH - l_LL;
            // Height = 103 - 97 = 6 in the example, equal to 2 * P * STDP; it only places A3, A5
            // and A7.
            l_Height.Name = "Height";
            
            // A3
            l_A3 = l_LL + (l_Height * 0.3);
            l_A3.Name = "A3";
            // A3 = 97 + 6 * 0.3 = 98.8, which is 0.4 * P * STDP below MId.
            l_A3.SetAttrs("Width2,ColorGreen");
            
            // A5
            l_A5 = l_LL + (l_Height * 0.5);
            l_A5.Name = "A5";
            // A5 = 97 + 6 * 0.5 = 100, equal to MId for any P and STDP, since LL plus half of
            // Height is the centre.
            l_A5.SetAttrs("Width3,ColorGreen");
            
            // A7
            l_A7 = l_LL + (l_Height * 0.7);
            l_A7.Name = "A7";
            // A7 = 97 + 6 * 0.7 = 101.2, mirroring A3 about MId.
            l_A7.SetAttrs("Width2,ColorGreen");
            
            // FillRgn(1, HH, A7)
            l_FillRgn1 = FILLRGN(1, l_HH, l_A7);
            // FillRgn1 covers HH down to A7, 30 percent of Height, and passes a constant 1 as its
            // condition instead of a comparison; its attribute string also carries ExtendLR, which
            // the ribbon fills lack.
            l_FillRgn1.SetAttrs("ExtendLR,Brush#4090EE90");
            
            // FillRgn(1, A7, A3)
            l_FillRgn2 = FILLRGN(1, l_A7, l_A3);
            // The middle zone from A7 to A3 spans 40 percent of Height, 2.4 in the example.
            l_FillRgn2.SetAttrs("ExtendLR,Brush#20FFFF00");
            
            // FillRgn(1, A3, LL)
            l_FillRgn3 = FILLRGN(1, l_A3, l_LL);
            // The lower zone from A3 to LL mirrors the upper one, each 30 percent of Height, 1.8
            // in the example.
            l_FillRgn3.SetAttrs("ExtendLR,Brush#40F08080");
            
            // SETTEXTVISIBLE with false for the band lines, in the same way as for the ribbon
            // split series.
            SETTEXTVISIBLE(l_HH, false);
            SETTEXTVISIBLE(l_LL, false);
            SETTEXTVISIBLE(l_A3, false);
            SETTEXTVISIBLE(l_A5, false);
            SETTEXTVISIBLE(l_A7, false);
            
            // The array holds the five split series of C1 through C20, then FillUp and FillDown
            // for pairs 1 to 19, then HH, LL and the three zone fills, 143 entries in all. The B
            // lines and C state codes are not listed; they reach the chart only through the split
            // series and fills built from them.
            return new FormulaPackage(new FormulaData[] {l_C1P2,l_C1M2,l_C1P1,l_C1M1,l_C1Z,
                l_C2P2,l_C2M2,l_C2P1,l_C2M1,l_C2Z,
                l_C3P2,l_C3M2,l_C3P1,l_C3M1,l_C3Z,
                l_C4P2,l_C4M2,l_C4P1,l_C4M1,l_C4Z,
                l_C5P2,l_C5M2,l_C5P1,l_C5M1,l_C5Z,
                l_C6P2,l_C6M2,l_C6P1,l_C6M1,l_C6Z,
                l_C7P2,l_C7M2,l_C7P1,l_C7M1,l_C7Z,
                l_C8P2,l_C8M2,l_C8P1,l_C8M1,l_C8Z,
                l_C9P2,l_C9M2,l_C9P1,l_C9M1,l_C9Z,
                l_C10P2,l_C10M2,l_C10P1,l_C10M1,l_C10Z,
                l_C11P2,l_C11M2,l_C11P1,l_C11M1,l_C11Z,
                l_C12P2,l_C12M2,l_C12P1,l_C12M1,l_C12Z,
                l_C13P2,l_C13M2,l_C13P1,l_C13M1,l_C13Z,
                l_C14P2,l_C14M2,l_C14P1,l_C14M1,l_C14Z,
                l_C15P2,l_C15M2,l_C15P1,l_C15M1,l_C15Z,
                l_C16P2,l_C16M2,l_C16P1,l_C16M1,l_C16Z,
                l_C17P2,l_C17M2,l_C17P1,l_C17M1,l_C17Z,
                l_C18P2,l_C18M2,l_C18P1,l_C18M1,l_C18Z,
                l_C19P2,l_C19M2,l_C19P1,l_C19M1,l_C19Z,
                l_C20P2,l_C20M2,l_C20P1,l_C20M1,l_C20Z,
                l_FillUp1,l_FillDown1,l_FillUp2,l_FillDown2,l_FillUp3,l_FillDown3,
                l_FillUp4,l_FillDown4,l_FillUp5,l_FillDown5,l_FillUp6,l_FillDown6,
                l_FillUp7,l_FillDown7,l_FillUp8,l_FillDown8,l_FillUp9,l_FillDown9,
                l_FillUp10,l_FillDown10,l_FillUp11,l_FillDown11,l_FillUp12,l_FillDown12,
                l_FillUp13,l_FillDown13,l_FillUp14,l_FillDown14,l_FillUp15,l_FillDown15,
                l_FillUp16,l_FillDown16,l_FillUp17,l_FillDown17,l_FillUp18,l_FillDown18,
                l_FillUp19,l_FillDown19,
                l_HH,l_LL,l_FillRgn1,l_FillRgn2,l_FillRgn3}, "");
        }
        
        /// <summary>
        /// LongName returns a fixed display name for the indicator.
        /// </summary>
        public override string LongName
        {
            get { return "Ma's Plot on Price"; }
        }
        
        /// <summary>
        /// Description returns a constant string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
        
    }
}
