/*
 * Draws a price overlay with three layers. The first is five simple moving averages of the close,
 * with shaded bands between each pair of neighbouring averages. The second is a channel built from
 * the previous PER bars' highs and lows, with levels at 30%, 50% and 70% of its height and filled
 * zones between them. The third is candles recoloured by one of four modes chosen by DALDARA. Run
 * builds every series from the provider it is given and returns them in one package, where array
 * order sets the draw order.
 */
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
    /// <summary>
    /// Chart formula grouped under the "HK" category.
    /// </summary>
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class DALDARA_HK_5_MA_Basic_Donchain_Channel_30_70 : FormulaBase
    {
        /// <summary>
        /// Colouring mode read by the IF tests in Run. Only the whole values 1 to 4 match a mode.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Look-back length handed to HHV and LLV when the channel is built.
        /// </summary>
        public double PER;
        
        /// <summary>
        /// Registers both parameters with their defaults and bounds. Run depends on them through
        /// the DALDARA and PER fields.
        /// </summary>
        public DALDARA_HK_5_MA_Basic_Donchain_Channel_30_70()
        {

            // DALDARA ranges from 0 to 4 with a default of 1; per ranges from 0 to 100 with a default
            // of 60 and is the channel look-back.
            AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.Numeric);
            AddParam("per", "60", "0", "100", "", FormulaParamType.Numeric);
        }


        /// <summary>
        /// Builds all series against DP. Nothing is cached between calls, so each run recomputes
        /// every series from the data.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
			// Set before any series is built, so CLOSE, HIGH, LOW and STOCK below all come from
			// this provider.
			DataProvider = DP;
            // Lengths rise 10, 20, 50, 100, 200, so each fill below shades the gap between one
            // average and the next longer one.
            FormulaData m1 = MA(CLOSE, 10);
            m1.Name = "M1";
            m1.SetAttrs("Width2,ColorGreen");

            FormulaData m2 = MA(CLOSE, 20);
            m2.Name = "M2";
            m2.SetAttrs("Width2,ColorRed");

            FormulaData m3 = MA(CLOSE, 50);
            m3.Name = "M3";
            m3.SetAttrs("Width2,ColorBlue");

            FormulaData m4 = MA(CLOSE, 100);
            m4.Name = "M4";
            m4.SetAttrs("Width2,ColorOrange");

            FormulaData m5 = MA(CLOSE, 200);  //随自己需要可增减
            m5.Name = "M5";
            m5.SetAttrs("Width2,ColorBlack");
            
            // Per-bar larger and smaller of m1 and m2, used only by mode 3. Neither is added to
            // the returned package.
            FormulaData Mx = MAX(m1, m2);
            Mx.Name = "Mx";

            FormulaData Mn = MIN(m1, m2);
            Mn.Name = "Mn";

            SETTEXTVISIBLE(m1, false);  //关闭均线颜色显示
            SETTEXTVISIBLE(m2, false);
            SETTEXTVISIBLE(m3, false);
            SETTEXTVISIBLE(m4, false);
            SETTEXTVISIBLE(m5, false);
            // Each pair gets two fills, one for each ordering of its averages. The leading brush
            // byte is 20 when the shorter average is above and 50 when it is below. On bars where
            // the two are equal, neither fill draws.
            FormulaData RegionM1x = FILLRGN(m1 > m2, m1, m2);
            RegionM1x.SetAttrs("Brush#20008000");

            FormulaData RegionM1n = FILLRGN(m1 < m2, m1, m2);
            RegionM1n.SetAttrs("Brush#50008000");

            FormulaData RegionM2x = FILLRGN(m2 > m3, m2, m3);
            RegionM2x.SetAttrs("Brush#20FF0000");

            FormulaData RegionM2n = FILLRGN(m2 < m3, m2, m3);
            RegionM2n.SetAttrs("Brush#50FF0000");

            FormulaData RegionM3x = FILLRGN(m3 > m4, m3, m4);
            RegionM3x.SetAttrs("Brush#200000FF");

            FormulaData RegionM3n = FILLRGN(m3 < m4, m3, m4);
            RegionM3n.SetAttrs("Brush#500000FF");

            FormulaData RegionM4x = FILLRGN(m4 > m5, m4, m5);
            RegionM4x.SetAttrs("Brush#20FF8000");

            FormulaData RegionM4n = FILLRGN(m4 < m5, m4, m5);
            RegionM4n.SetAttrs("Brush#50FF8000");

            //--------------------------------------------------

            FormulaData hh = HHV(REF(HIGH, 1), PER);
            // REF(...,1) shifts the data back one bar, so the current bar never widens its own
            // channel. hh and ll are the outer edges; hl (highest low) and lh (lowest high) mark
            // the inner edges.
            hh.Name = "hh";
            hh.SetAttrs("Width2,ColorBlack");
            FormulaData hl = HHV(REF(LOW, 1), PER);
            hl.Name = "hl";
            hl.SetAttrs("Width2,ColorBlack");
            FormulaData lh = LLV(REF(HIGH, 1), PER);
            lh.Name = "lh";
            lh.SetAttrs("Width2,ColorBlack");

            FormulaData ll = LLV(REF(LOW, 1), PER);
            ll.Name = "ll";
            ll.SetAttrs("Width2,ColorBlack");

            // Example: hh=110 and ll=100 give Height 10, which puts DCA1 at 103, DCA2 at 105 and
            // DCA3 at 107.
            FormulaData Height = hh - ll;
            Height.Name = "Height";

            FormulaData DCA1 = ll + Height * 0.3;
            DCA1.Name = "DCA1";
            DCA1.SetAttrs("Width2,ColorRed");

            FormulaData DCA2 = ll + Height * 0.5;
            DCA2.Name = "DCA2";
            DCA2.SetAttrs("Width2,ColorBlue");

            FormulaData DCA3 = ll + Height * 0.7;
            DCA3.Name = "DCA3";
            DCA3.SetAttrs("Width2,ColorGreen");

            // A constant condition of 1 fills on every bar. Together with the next four calls,
            // this stacks five zones from hh down to ll: hh–hl, hl–DCA3, DCA3–DCA1, DCA1–lh and
            // lh–ll. DCA1 and DCA3 are not returned as lines and appear only as zone edges.
            FormulaData DCA1x = FILLRGN(1, hl, DCA3);
            DCA1x.SetAttrs("ExtendLR,Brush#20008000");

            FormulaData DCA2x = FILLRGN(1, DCA3, DCA1);
            DCA2x.SetAttrs("ExtendLR,Brush#30FFFF00");

            FormulaData DCA3x = FILLRGN(1, DCA1, lh);
            DCA3x.SetAttrs("ExtendLR,Brush#20FF0000");

            FormulaData DCA4x = FILLRGN(1, hh, hl);
            DCA4x.SetAttrs("ExtendLR,Brush#40FF0000");

            FormulaData DCA5x = FILLRGN(1, lh, ll);
            DCA5x.SetAttrs("ExtendLR,Brush#4098FB98");

            // Hides the value labels of the channel lines. The filled zones stay visible.
            SETTEXTVISIBLE(hh, false);
            SETTEXTVISIBLE(ll, false);
            SETTEXTVISIBLE(hl, false);
            SETTEXTVISIBLE(lh, false);
            SETTEXTVISIBLE(DCA1, false);
            SETTEXTVISIBLE(DCA2, false);
            SETTEXTVISIBLE(DCA3, false);
            //--------------------------------------------------

            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            // An unchanged close counts as up. With CloseDn as its strict opposite, each mode's
            // conditions split the bars with no overlap.
            Closeup.Name = "Closeup";

            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";

            // DALDARA picks the colouring mode. Each series is NaN on every bar unless its mode
            // matches, so only one group of bars is drawn. An DALDARA of 0 colours nothing.
            FormulaData A1 = IF(DALDARA == 1 & CLOSE >= m1 & Closeup ,STOCK, double.NaN);
            // Mode 1 sets colour by the close against m1: blue at or above, dark red below. Up
            // bars get a white brush, down bars a brush filled with the line colour.
            A1.Name = "AA1";
            A1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData A2 = IF(DALDARA == 1 & CLOSE >= m1 & CloseDn, STOCK ,double.NaN);
            A2.Name = "AA2";
            A2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData A3 = IF(DALDARA == 1 & CLOSE < m1 & Closeup, STOCK, double.NaN);
            A3.Name = "AA3";
            A3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData A4 = IF(DALDARA == 1 & CLOSE < m1 & CloseDn, STOCK, double.NaN);
            A4.Name = "AA4";
            A4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");


            // Mode 2 repeats mode 1's scheme against m2.
            FormulaData B1 = IF(DALDARA == 2 & CLOSE >= m2 & Closeup, STOCK, double.NaN);
            B1.Name = "AA5";
            B1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData B2 = IF(DALDARA == 2 & CLOSE >= m2 & CloseDn, STOCK, double.NaN);
            B2.Name = "AA6";
            B2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData B3 = IF(DALDARA == 2 & CLOSE < m2 & Closeup, STOCK, double.NaN);
            B3.Name = "AA7";
            B3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData B4 = IF(DALDARA == 2 & CLOSE < m2 & CloseDn, STOCK, double.NaN);
            B4.Name = "AA8";
            B4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");


            // Mode 3 uses blue above both short averages, dark red below both, and gold between
            // them. Example: m1=10 and m2=12 give Mx=12 and Mn=10, so a close of 12 is blue, 11 is
            // gold and 9.9 is dark red.
            FormulaData C1 = IF( DALDARA == 3 & CLOSE >= Mx & Closeup, STOCK, double.NaN);
            C1.Name = "AA9";
            C1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData C2 = IF(DALDARA == 3 & CLOSE >= Mx & CloseDn, STOCK, double.NaN);
            C2.Name = "AA10";
            C2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData C3 = IF(DALDARA == 3 & CLOSE < Mn & Closeup, STOCK, double.NaN);
            C3.Name = "AA11";
            C3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData C4 = IF(DALDARA == 3 & CLOSE < Mn & CloseDn, STOCK, double.NaN);
            C4.Name = "AA12";
            C4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData C5 = IF(DALDARA == 3 & CLOSE < Mx & CLOSE >= Mn & Closeup, STOCK, double.NaN);
            C5.Name = "AA13";
            C5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData C6 = IF(DALDARA == 3 & CLOSE < Mx & CLOSE >= Mn & CloseDn, STOCK, double.NaN);
            C6.Name = "AA14";
            C6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


            // Mode 4 ignores where the close sits and colours by whether m1 is at or above m2
            // (blue) or below it (dark red).
            FormulaData D1 = IF(DALDARA == 4 & m1 >= m2 & Closeup, STOCK, double.NaN);
            D1.Name = "AA15";
            D1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData D2 = IF(DALDARA == 4 & m1 >= m2 & CloseDn, STOCK, double.NaN);
            D2.Name = "AA16";
            D2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData D3 = IF(DALDARA == 4 & m1 < m2 & Closeup, STOCK, double.NaN);
            D3.Name = "AA17";
            D3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            FormulaData D4 = IF(DALDARA == 4 & m1 < m2 & CloseDn, STOCK, double.NaN);
            D4.Name = "AA18";
            D4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");


            // Hides the labels of all eighteen coloured-candle series.
            SETTEXTVISIBLE(A1, false);
            SETTEXTVISIBLE(A2, false);
            SETTEXTVISIBLE(A3, false);
            SETTEXTVISIBLE(A4, false);

            SETTEXTVISIBLE(B1, false);
            SETTEXTVISIBLE(B2, false);
            SETTEXTVISIBLE(B3, false);
            SETTEXTVISIBLE(B4, false);

            SETTEXTVISIBLE(C1, false);
            SETTEXTVISIBLE(C2, false);
            SETTEXTVISIBLE(C3, false);
            SETTEXTVISIBLE(C4, false);
            SETTEXTVISIBLE(C5, false);
            SETTEXTVISIBLE(C6, false);

            SETTEXTVISIBLE(D1, false);
            SETTEXTVISIBLE(D2, false);
            SETTEXTVISIBLE(D3, false);
            SETTEXTVISIBLE(D4, false);
            //--------------------------------------------------

            return new FormulaPackage(
                new FormulaData[] {m1,m2,m3,m4,m5,
                RegionM1x,RegionM1n,RegionM2x,RegionM2n,RegionM3x,RegionM3n,RegionM4x,RegionM4n,

                hh,hl,lh,ll,DCA2,DCA1x,DCA2x,DCA3x,DCA4x,DCA5x,
                A1,A2,A3,A4,B1,B2,B3,B4,C1,C2,C3,C4,C5,C6,D1,D2,D3,D4
                }, "");
        }

        /// <summary>
        /// Display name shown for this formula; the description is left empty.
        /// </summary>
        public override string LongName => "Bands";
        public override string Description => "";

    }
}
