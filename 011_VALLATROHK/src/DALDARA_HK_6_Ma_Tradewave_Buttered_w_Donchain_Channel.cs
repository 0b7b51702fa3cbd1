/*
 * Builds a price-chart overlay from the bar data. It draws a channel from the highest and lowest
 * prior highs and lows over PER bars, places five ratio levels inside the inner band, and shades
 * eight bands between them. It then smooths each bar's open-close midpoint with six two-pole
 * Butterworth filters, paired as periods 5/12, 8/9 and 34/50. Each filter line is split into
 * rising and falling pieces, and the gap within each pair is shaded by which line is on top.
 * DALDARA then picks one pair and recolours every bar by where its close sits against that pair
 * and whether it closed up or down. Only the series listed in the returned package reach the
 * chart; the rest are intermediate values.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_6_Ma_Tradewave_Buttered_w_Donchain_Channel : FormulaBase
    {
        /// <summary>
        /// Lookback length for the four HHV/LLV channel bounds below.
        /// </summary>
        public double PER=0;
        /// <summary>
        /// Only the values 1, 2 and 3 can pass any AA test below. With 0, all eighteen AA series
        /// stay NaN.
        /// </summary>
        public double DALDARA=0;
        public DALDARA_HK_6_Ma_Tradewave_Buttered_w_Donchain_Channel()
        {
            // The arguments follow the same order as the DALDARA line below: default, minimum,
            // maximum. So per defaults to 64 within a range of 32 to 200.
            AddParam("per", "64", "32", "200", "", FormulaParamType.INTEGER);
            // DALDARA runs from 0 to 3 with a default of 1. See the bar colouring below for what each
            // value selects.
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.INTEGER);
        }

        /// <summary>
        /// Each call rebuilds every series from DP. Apart from DP, it reads only the PER and
        /// DALDARA fields.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            // Assigned before any price series below is referenced, so HIGH, LOW, OPEN, CLOSE and
            // STOCK refer to the bars of the DP passed in.
            DataProvider = DP;

            // donchain标线
                var hh = HHV(REF(HIGH,1),PER);
                // Each of the four bounds reads REF(...,1), so the window holds the PER bars
                // before the current one, and an extreme on the current bar only moves the channel
                // from the next bar on. hh and ll are the outer edges. hl (highest low) and lh
                // (lowest high) form the inner band that the A levels divide.
                hh.Name="hh";
                hh.SetAttrs("Width3,ColorBlack");
                var hl = HHV(REF(LOW,1),PER);
                hl.Name="hl";
                hl.SetAttrs("Width2,ColorBlack");
                var lh = LLV(REF(HIGH,1),PER);
                lh.Name="lh";
                lh.SetAttrs("Width2,ColorBlack");
                var ll = LLV(REF(LOW,1),PER);
                ll.Name="ll";
                ll.SetAttrs("Width3,ColorBlack");
                // Height is not forced to be positive. When the highest low lies below the lowest
                // high it is negative, and the A levels then run downward from lh toward hl
                // instead of upward.
                var Height = hl-lh;
                Height.Name="Height";

                // 价格线
                var A1 = lh + (Height * 0.236);
                // Each A level sits a fixed fraction of Height above lh. With lh = 100 and hl =
                // 120, Height is 20 and A1 to A5 come out at 104.72, 107.64, 110, 112.36 and
                // 115.72. A3 is the midpoint and gets the wider line.
                A1.Name="A1";
                A1.SetAttrs("Width1,ColorBlack");
                var A2 = lh + (Height * 0.382);
                A2.Name="A2";
                A2.SetAttrs("Width1,ColorBlack");
                var A3 = lh + (Height * 0.500);
                A3.Name="A3";
                A3.SetAttrs("Width3,ColorBlue");
                var A4 = lh + (Height * 0.618);
                A4.Name="A4";
                A4.SetAttrs("Width1,ColorBlack");
                var A5 = lh + (Height * 0.786);
                A5.Name="A5";
                A5.SetAttrs("Width1,ColorBlack");

                //两色块
                var a1 = FILLRGN(1, hh, hl);
                // A first argument of 1 fills every bar. The eight regions stack edge to edge from
                // hh down to ll, and the brushes mirror around A3: a1/a8, a2/a7, a3/a6 and a4/a5
                // share a brush.
                a1.SetAttrs("Brush#10FF0000");
                var a2 = FILLRGN(1, hl, A5);
                a2.SetAttrs("Brush#20FFD700");
                var a3 = FILLRGN(1, A5, A4);
                a3.SetAttrs("Brush#2098FB98");
                var a4 = FILLRGN(1, A4, A3);
                a4.SetAttrs("Brush#2000FFFF");
                var a5 = FILLRGN(1, A3, A2);
                a5.SetAttrs("Brush#2000FFFF");
                var a6 = FILLRGN(1, A2, A1);
                a6.SetAttrs("Brush#2098FB98");
                var a7 = FILLRGN(1, A1, lh);
                a7.SetAttrs("Brush#20FFD700");
                var a8 = FILLRGN(1, lh, ll);
                a8.SetAttrs("Brush#10FF0000");
                
            // 隐藏文字
                SETTEXTVISIBLE(hh, false);
                // Every plotted line and bar series in this method gets this same false call; only
                // the FILLRGN regions skip it.
                SETTEXTVISIBLE(ll, false);
                SETTEXTVISIBLE(hl, false);
                SETTEXTVISIBLE(lh, false);
                SETTEXTVISIBLE(A1, false);
                SETTEXTVISIBLE(A2, false);
                SETTEXTVISIBLE(A3, false);
                SETTEXTVISIBLE(A4, false);
                SETTEXTVISIBLE(A5, false); 

            // 绘制双短线均价
                // EM1-6
                var EM1 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,5);
                // All six filters take the same input, the midpoint of each bar's open and close,
                // and differ only in period. Below, EM1/EM2, EM3/EM4 and EM5/EM6 are treated as
                // pairs.
                EM1.Name="EM1";
                EM1.SetAttrs("width2,ColorGreen");

                var EM2 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,12);
                EM2.Name="EM2";
                EM2.SetAttrs("Width2,ColorRed");

                var EM3 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,8);
                EM3.Name="EM3";
                EM3.SetAttrs("Width2,ColorDarkGreen");

                var EM4 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,9);
                EM4.Name="EM4";
                EM4.SetAttrs("Width2,ColorDarkRed");

                var EM5 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,34);
                EM5.Name="EM5";
                EM5.SetAttrs("Width2,ColorBlue");

                var EM6 = BUTTERWORTHFILTER_2POLE((OPEN+CLOSE)/2,50);
                EM6.Name="EM6";
                EM6.SetAttrs("Width3,ColorBlack");

                // 计算每天互相关系的线是在上 1/在下 0
                var MX1 = MAX(EM1,EM2);
                // On each bar, MXn and MNn are the upper and lower line of a pair, so MNn never
                // exceeds MXn. The bar colouring tests CLOSE against these two, so it doesn't
                // matter which filter of the pair is on top.
                MX1.Name="Mx1";
                var MN1 = MIN(EM1,EM2);
                MN1.Name="Mn1";
                var MX2 = MAX(EM3,EM4);
                MX2.Name="Mx2";
                var MN2 = MIN(EM3,EM4);
                MN2.Name="Mn2";
                var MX3 = MAX(EM5,EM6);
                MX3.Name="Mx3";
                var MN3 = MIN(EM5,EM6);
                MN3.Name="Mn3";

                var EM1R = IF(REF(EM1,1)<=EM1,1,0);  
                // R uses <= and F uses >, so a flat bar counts as rising. On any bar where the
                // comparison can be made, exactly one of EMnR and EMnF is 1.
                EM1R.Name="EM1R";
                var EM2R = IF(REF(EM2,1)<=EM2,1,0);
                EM2R.Name="EM2R";
                var EM3R = IF(REF(EM3,1)<=EM3,1,0);
                EM3R.Name="EM3R";
                var EM4R = IF(REF(EM4,1)<=EM4,1,0);
                EM4R.Name="EM4R";
                var EM5R = IF(REF(EM5,1)<=EM5,1,0);
                EM5R.Name="EM5R";
                var EM6R = IF(REF(EM6,1)<=EM6,1,0);
                EM6R.Name="EM6R";

                var EM1F = IF(REF(EM1,1)>EM1,1,0);
                EM1F.Name="EM1F";
                var EM2F = IF(REF(EM2,1)>EM2,1,0);
                EM2F.Name="EM2F";
                var EM3F = IF(REF(EM3,1)>EM3,1,0);
                EM3F.Name="EM3F";
                var EM4F = IF(REF(EM4,1)>EM4,1,0);
                EM4F.Name="EM4F";
                var EM5F = IF(REF(EM5,1)>EM5,1,0);
                EM5F.Name="EM5F";
                var EM6F = IF(REF(EM6,1)>EM6,1,0);
                EM6F.Name="EM6F";

                // 选择线，并且添加属性
                var EM1U = IF(EM1R==1,EM1,double.NaN);
                // A NaN value leaves a gap in the line. So EMnU draws only the bars where EMn rose
                // or held and EMnD only the bars where it fell, and between them they redraw EMn
                // in two colours.
                EM1U.Name="EM1U";
                EM1U.SetAttrs("ColorGreen,Partline,Width2");
                var EM1D = IF(EM1F==1,EM1,double.NaN);
                EM1D.Name="EM1D";
                EM1D.SetAttrs("ColorRed,Partline,Width2");

                var EM2U = IF(EM2R==1,EM2,double.NaN);
                EM2U.Name="EM2U";
                EM2U.SetAttrs("ColorGreen,Partline,Width2");
                var EM2D = IF(EM2F==1,EM2,double.NaN);
                EM2D.Name="EM2D";
                EM2D.SetAttrs("ColorRed,Partline,Width2");

                var EM3U = IF(EM3R==1,EM3,double.NaN);
                EM3U.Name="EM3U";
                EM3U.SetAttrs("ColorDarkGreen,Partline,Width2");
                var EM3D = IF(EM3F==1,EM3,double.NaN);
                EM3D.Name="EM3D";
                EM3D.SetAttrs("ColorDarkRed,Partline,Width2");

                var EM4U = IF(EM4R==1,EM4,double.NaN);
                EM4U.Name="EM4U";
                EM4U.SetAttrs("ColorDarkGreen,Partline,Width2");
                var EM4D = IF(EM4F==1,EM4,double.NaN);
                EM4D.Name="EM4D";
                EM4D.SetAttrs("ColorDarkRed,Partline,Width2");

                var EM5U = IF(EM5R==1,EM5,double.NaN);
                EM5U.Name="EM5U";
                EM5U.SetAttrs("ColorBlue,Partline,Width2");
                var EM5D = IF(EM5F==1,EM5,double.NaN);
                EM5D.Name="EM5D";
                EM5D.SetAttrs("ColorDarkOrange,Partline,Width2");

                var EM6U = IF(EM6R==1,EM6,double.NaN);
                EM6U.Name="EM6U";
                EM6U.SetAttrs("ColorBlue,Partline,Width2");
                var EM6D = IF(EM6F==1,EM6,double.NaN);
                EM6D.Name="EM6D";
                EM6D.SetAttrs("ColorDarkOrange,Partline,Width2");

                // 设置背景色
                var EMN1 = FILLRGN(EM1>EM2, EM1,EM2);
                // The two fills of each pair use opposite strict tests. On a bar where the two
                // filters are exactly equal, neither region is filled.
                EMN1.SetAttrs(",Brush#30008000");
                var EMM1 = FILLRGN(EM2>EM1, EM2,EM1);
                EMM1.SetAttrs(",Brush#30FF0000");
                var EMN2 = FILLRGN(EM3>EM4, EM3,EM4);
                EMN2.SetAttrs(",Brush#70008000");
                var EMM2 = FILLRGN(EM4>EM3, EM4,EM3);
                EMM2.SetAttrs(",Brush#70FF0000");
                var EMN3 = FILLRGN(EM5>EM6, EM5,EM6);
                EMN3.SetAttrs(",Brush#300000FF");
                var EMM3 = FILLRGN(EM6>EM5, EM6,EM5);
                EMM3.SetAttrs(",Brush#30FF8C00");

                // 隐藏文字
                SETTEXTVISIBLE(EM1, false);
                SETTEXTVISIBLE(EM2, false);
                SETTEXTVISIBLE(EM3, false);
                SETTEXTVISIBLE(EM4, false);
                SETTEXTVISIBLE(EM5, false);
                SETTEXTVISIBLE(EM6, false);
                SETTEXTVISIBLE(EM1U, false); 
                SETTEXTVISIBLE(EM2U, false); 
                SETTEXTVISIBLE(EM3U, false); 
                SETTEXTVISIBLE(EM4U, false); 
                SETTEXTVISIBLE(EM5U, false); 
                SETTEXTVISIBLE(EM6U, false); 
                SETTEXTVISIBLE(EM1D, false); 
                SETTEXTVISIBLE(EM2D, false); 
                SETTEXTVISIBLE(EM3D, false); 
                SETTEXTVISIBLE(EM4D, false); 
                SETTEXTVISIBLE(EM5D, false); 
                SETTEXTVISIBLE(EM6D, false);

            // Declare a new variable named Closeup
                var Closeup=CLOSE >= REF(CLOSE,1);
                // Closeup and CloseDn split on the previous close with >= and <, so an unchanged
                // close counts as up and each comparable bar falls into exactly one of them.
                Closeup.Name = "Closeup";
                // Declare a new variable named CloseDn
                var CloseDn = CLOSE < REF(CLOSE,1);
                CloseDn.Name = "CloseDn";

                // Declare a new variable named AA1
                var AA1 = IF(DALDARA==1 & CLOSE < MN1 & Closeup, STOCK, double.NaN);
                // For each DALDARA value, six series cover three zones against that pair's MNn and
                // MXn: below MNn, at or above MXn, and in between. Because MNn <= MXn and
                // Closeup/CloseDn are complementary, exactly one of the six keeps STOCK on a bar
                // where all values exist, and the rest are NaN. Example with DALDARA 1: EM1 = 10.2
                // and EM2 = 10.5 give MN1 = 10.2 and MX1 = 10.5. A close of 10.3 after 10.1 is in
                // between and up, so only AA5 is drawn.
                AA1.Name = "AA1";
                // A white brush marks an up-close bar and a filled brush marks a down-close bar.
                // The outline colour gives the zone: DarkRed below, Gold between, Blue above. The
                // same scheme repeats for DALDARA 2 and 3.
                AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

                // Declare a new variable named AA2
                var AA2 = IF(DALDARA==1 & CLOSE < MN1 & CloseDn, STOCK, double.NaN);
                AA2.Name = "AA2";
                AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

                // Declare a new variable named AA3
                var AA3 = IF(DALDARA==1 & CLOSE >= MX1 & Closeup, STOCK, double.NaN);
                AA3.Name = "AA3";
                AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

                // Declare a new variable named AA4
                var AA4 = IF(DALDARA==1 & CLOSE >= MX1 & CloseDn, STOCK, double.NaN);
                AA4.Name = "AA4";
                AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

                // Declare a new variable named AA5
                var AA5 = IF(DALDARA==1 & CLOSE < MX1 & CLOSE >=MN1 & Closeup, STOCK, double.NaN);
                AA5.Name = "AA5";
                AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

                // Declare a new variable named AA6
                var AA6 = IF(DALDARA==1 & CLOSE < MX1 & CLOSE >=MN1 & CloseDn, STOCK, double.NaN);
                AA6.Name = "AA6";
                AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

                // Declare a new variable named AA7
                var AA7 = IF(DALDARA==2 & CLOSE < MN2 & Closeup, STOCK, double.NaN);
                // Same six-way split as AA1 to AA6, but against MN2 and MX2 from the 8/9 filter
                // pair.
                AA7.Name = "AA7";
                AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

                // Declare a new variable named AA8
                var AA8 = IF(DALDARA==2 & CLOSE < MN2 & CloseDn, STOCK, double.NaN);
                AA8.Name = "AA8";
                AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

                // Declare a new variable named AA9
                var AA9 = IF(DALDARA==2 & CLOSE >= MX2 & Closeup, STOCK, double.NaN);
                AA9.Name = "AA9";
                AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

                // Declare a new variable named AA10
                var AA10 = IF(DALDARA==2 & CLOSE >= MX2 & CloseDn, STOCK, double.NaN);
                AA10.Name = "AA10";
                AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

                // Declare a new variable named AA11
                var AA11 = IF(DALDARA==2 & CLOSE < MX2 & CLOSE >=MN2 & Closeup, STOCK, double.NaN);
                AA11.Name = "AA11";
                AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

                // Declare a new variable named AA12
                var AA12 = IF(DALDARA==2 & CLOSE < MX2 & CLOSE >=MN2 & CloseDn, STOCK, double.NaN);
                AA12.Name = "AA12";
                AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

                // Declare a new variable named AA13
                var AA13 = IF(DALDARA==3 & CLOSE < MN3 & Closeup, STOCK, double.NaN);
                // Same six-way split again, against MN3 and MX3 from the 34/50 filter pair.
                AA13.Name = "AA13";
                AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

                // Declare a new variable named AA14
                var AA14 = IF(DALDARA==3 & CLOSE < MN3 & CloseDn, STOCK, double.NaN);
                AA14.Name = "AA14";
                AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

                // Declare a new variable named AA15
                var AA15 = IF(DALDARA==3 & CLOSE >= MX3 & Closeup, STOCK, double.NaN);
                AA15.Name = "AA15";
                AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

                // Declare a new variable named AA16
                var AA16 = IF(DALDARA==3 & CLOSE >= MX3 & CloseDn, STOCK, double.NaN);
                AA16.Name = "AA16";
                AA16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

                // Declare a new variable named AA17
                var AA17 = IF(DALDARA==3 & CLOSE < MX3 & CLOSE >=MN3 & Closeup, STOCK, double.NaN);
                AA17.Name = "AA17";
                AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

                // Declare a new variable named AA18
                var AA18 = IF(DALDARA==3 & CLOSE < MX3 & CLOSE >=MN3 & CloseDn, STOCK, double.NaN);
                AA18.Name = "AA18";
                AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

                // 隐藏文字
                SETTEXTVISIBLE(AA1, false);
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

            // Only the series named in this array are returned. Height, the MX/MN values, the R/F
            // flags and Closeup/CloseDn feed the calculations but are never drawn, and any new
            // series must be added here to appear.
            return new FormulaPackage(new FormulaData[] { hh,hl,lh,ll,A1,A2,A3,A4,A5,a1,a2,a3,a4,a5,a6,a7,a8,EM1,EM2,EM3,EM4,EM5,EM6,EM1U,EM1D,EM2U,EM2D,EM3U,EM3D,EM4U,EM4D,EM5U,EM5D,EM6U,EM6D,EMN1,EMM1,EMN2,EMM2,EMN3,EMM3,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18 }, "");
        }

        public override string LongName { get => "Plot on Price"; }
        public override string Description => "";
    }
}
