/*
 * Draws two pairs of Butterworth-filtered high and low bands, a faster A pair from N1 and a slower
 * B pair from N2, and colours bars by how the close relates to them. Each pair gets a trend state
 * from close breakouts, carried forward by HoldLast. That state decides which band is the up line
 * and which is the down line, and the fills between those lines change colour with it. DALDARA
 * then picks one of four colouring rules, and each rule splits bars further by whether the close
 * rose or fell. Run assigns DataProvider before it reads any price series.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [global::JalveVel.Edge.UserCategory("HK")]
    public class DALDARA_HK_Blue_Magik_SSL_Bands_Dual : FormulaBase
    {
        public double N1;
        public double N2;
        public double DALDARA;
        public DALDARA_HK_Blue_Magik_SSL_Bands_Dual()
        {
            // N1 drives H1 and L1 and N2 drives H2 and L2; with 8 against 24, the A pair follows
            // price more closely than the B pair.
            this.AddParam("N1", "8", "0", "200", "", FormulaParamType.Double);
            this.AddParam("N2", "24", "0", "200", "", FormulaParamType.Double);
            // DALDARA picks the bar colouring: 1 and 2 test the close against the fast or slow bands,
            // 3 and 4 test the fast or slow trend state; any other value, 0 included, colours no
            // bars.
            this.AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            //(1) set DataProsivder
            this.DataProvider = DP;
            //(2) compute
            FormulaData H1 = this.BUTTERWORTHFILTER_2POLE(this.HIGH, this.N1); H1.Name = "H1";
            FormulaData L1 = this.BUTTERWORTHFILTER_2POLE(this.LOW, this.N1); L1.Name = "L1";
            FormulaData H2 = this.BUTTERWORTHFILTER_2POLE(this.HIGH, this.N2); H2.Name = "H2";
            FormulaData L2 = this.BUTTERWORTHFILTER_2POLE(this.LOW, this.N2); L2.Name = "L2";

            // Trend state is 1 when the close is above the high band, -1 below the low band, and
            // keeps the last breakout between them.
            FormulaData HlvA = HoldLast(FormulaBase.IF(this.CLOSE > H1, 1, FormulaBase.IF(this.CLOSE < L1, -1, 0))); HlvA.Name = "HlvA";
            FormulaData HlvB = HoldLast(FormulaBase.IF(this.CLOSE > H2, 1, FormulaBase.IF(this.CLOSE < L2, -1, 0))); HlvB.Name = "HlvB";

            // A held state of -1 puts the high band on the down line and the low band on the up
            // line; otherwise it is the reverse. So while H1 is above L1, sslUpA sits above
            // sslDownA in an up state and below it in a down state, and the fills and modes 3 and
            // 4 rely on that.
            FormulaData sslDownA = FormulaBase.IF(HlvA < 0, H1, L1); sslDownA.Name = "sslDownA"; sslDownA.SetAttrs("width2,ColorMagenta");
            FormulaData sslUpA = FormulaBase.IF(HlvA < 0, L1, H1); sslUpA.Name = "sslUpA"; sslUpA.SetAttrs("width2,ColorCyan");
            // The two lines only swap places, so MxA and MnA are simply the greater and lesser of
            // H1 and L1 in any trend state. For example, H1 = 105 and L1 = 100 give MxA = 105 and
            // MnA = 100 whichever way the state points.
            FormulaData MxA = FormulaBase.MAX(sslUpA, sslDownA); MxA.Name = "MxA";
            FormulaData MnA = FormulaBase.MIN(sslUpA, sslDownA); MnA.Name = "MnA";

            // Same construction for the slower B pair, driven by HlvB.
            FormulaData sslDownB = FormulaBase.IF(HlvB < 0, H2, L2); sslDownB.Name = "sslDownB"; sslDownB.SetAttrs("width2,ColorRed");
            FormulaData sslUpB = FormulaBase.IF(HlvB < 0, L2, H2); sslUpB.Name = "sslUpB"; sslUpB.SetAttrs("width2,ColorBlue");
            FormulaData MxB = FormulaBase.MAX(sslUpB, sslDownB); MxB.Name = "MxB";
            FormulaData MnB = FormulaBase.MIN(sslUpB, sslDownB); MnB.Name = "MnB";

            base.SETTEXTVISIBLE(sslDownA, false);
            base.SETTEXTVISIBLE(sslUpA, false);
            base.SETTEXTVISIBLE(sslDownB, false);
            base.SETTEXTVISIBLE(sslUpB, false);

            // The two fills of a pair test opposite conditions, so at most one colour shades a
            // pair's lines on a bar, and neither fills where the lines are equal.
            FormulaData FILL1 = this.FILLRGN((sslUpA > sslDownA), sslDownA, sslUpA); FILL1.SetAttrs("Brush#3500FFFF");
            FormulaData FILL2 = this.FILLRGN((sslUpA < sslDownA), sslUpA, sslDownA); FILL2.SetAttrs("Brush#35FF00FF");
            FormulaData FILL3 = this.FILLRGN((sslUpB > sslDownB), sslDownB, sslUpB); FILL3.SetAttrs("Brush#350000FF");
            FormulaData FILL4 = this.FILLRGN((sslUpB < sslDownB), sslUpB, sslDownB); FILL4.SetAttrs("Brush#35FF0000");

            // A close equal to the previous close counts as up, so each bar whose two closes
            // compare is exactly one of CLOSEUP or CLOSEDN.
            FormulaData CLOSEUP = this.CLOSE >= FormulaBase.REF(this.CLOSE, 1);
            CLOSEUP.Name = "Closeup";
            FormulaData CLOSEDN = this.CLOSE < FormulaBase.REF(this.CLOSE, 1);
            CLOSEDN.Name = "CloseDn";

            // Mode 1 colours by the close against the A bands: above MxA in blue, below MnA in
            // dark red, strictly between them in gold. Up bars take a white brush and down bars a
            // brush in the rule's colour. Each series is STOCK where its test holds and NaN
            // elsewhere. A close exactly on MxA or MnA passes none of the tests, so that bar gets
            // no colour.
            FormulaData FILL14 = FormulaBase.IF(DALDARA == 1 & base.CLOSE > MxA & CLOSEUP, STOCK, double.NaN); FILL14.Name = "AA1"; FILL14.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData FILL15 = FormulaBase.IF(DALDARA == 1 & base.CLOSE > MxA & CLOSEDN, STOCK, double.NaN); FILL15.Name = "AA2"; FILL15.SetAttrs("width3,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData FILL16 = FormulaBase.IF(DALDARA == 1 & base.CLOSE < MnA & CLOSEUP, STOCK, double.NaN); FILL16.Name = "AA3"; FILL16.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData FILL17 = FormulaBase.IF(DALDARA == 1 & base.CLOSE < MnA & CLOSEDN, STOCK, double.NaN); FILL17.Name = "AA4"; FILL17.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData FILL18 = FormulaBase.IF(DALDARA == 1 & base.CLOSE > MnA & base.CLOSE < MxA & CLOSEUP, STOCK, double.NaN); FILL18.Name = "AA5"; FILL18.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData FILL19 = FormulaBase.IF(DALDARA == 1 & base.CLOSE > MnA & base.CLOSE < MxA & CLOSEDN, STOCK, double.NaN); FILL19.Name = "AA6"; FILL19.SetAttrs("width3,MONOSTOCK,BRUSHDarkGold,COLORDarkGold");

            // Mode 2 applies the mode 1 tests to the slower MxB and MnB.
            FormulaData FILL22 = FormulaBase.IF(DALDARA == 2 & base.CLOSE > MxB & CLOSEUP, STOCK, double.NaN); FILL22.Name = "AA7"; FILL22.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData FILL23 = FormulaBase.IF(DALDARA == 2 & base.CLOSE > MxB & CLOSEDN, STOCK, double.NaN); FILL23.Name = "AA8"; FILL23.SetAttrs("width3,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData FILL24 = FormulaBase.IF(DALDARA == 2 & base.CLOSE < MnB & CLOSEUP, STOCK, double.NaN); FILL24.Name = "AA9"; FILL24.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData FILL25 = FormulaBase.IF(DALDARA == 2 & base.CLOSE < MnB & CLOSEDN, STOCK, double.NaN); FILL25.Name = "AA10"; FILL25.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            FormulaData FILL26 = FormulaBase.IF(DALDARA == 2 & base.CLOSE > MnB & base.CLOSE < MxB & CLOSEUP, STOCK, double.NaN); FILL26.Name = "AA11"; FILL26.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData FILL27 = FormulaBase.IF(DALDARA == 2 & base.CLOSE > MnB & base.CLOSE < MxB & CLOSEDN, STOCK, double.NaN); FILL27.Name = "AA12"; FILL27.SetAttrs("width3,MONOSTOCK,BRUSHDarkGold,COLORDarkGold");


            // Mode 3 ignores where the close sits and colours by the A trend alone: blue while
            // sslUpA is above sslDownA, dark red while it is below, and nothing where the lines
            // are equal. It has no gold case.
            FormulaData FILL30 = FormulaBase.IF(DALDARA == 3 & sslUpA > sslDownA & CLOSEUP, STOCK, double.NaN); FILL30.Name = "AA13"; FILL30.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData FILL31 = FormulaBase.IF(DALDARA == 3 & sslUpA > sslDownA & CLOSEDN, STOCK, double.NaN); FILL31.Name = "AA14"; FILL31.SetAttrs("width3,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData FILL32 = FormulaBase.IF(DALDARA == 3 & sslUpA < sslDownA & CLOSEUP, STOCK, double.NaN); FILL32.Name = "AA15"; FILL32.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData FILL33 = FormulaBase.IF(DALDARA == 3 & sslUpA < sslDownA & CLOSEDN, STOCK, double.NaN); FILL33.Name = "AA16"; FILL33.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // Mode 4 applies the same trend colouring to the B lines.
            FormulaData FILL34 = FormulaBase.IF(DALDARA == 4 & sslUpB > sslDownB & CLOSEUP, STOCK, double.NaN); FILL34.Name = "AA17"; FILL34.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData FILL35 = FormulaBase.IF(DALDARA == 4 & sslUpB > sslDownB & CLOSEDN, STOCK, double.NaN); FILL35.Name = "AA18"; FILL35.SetAttrs("width3,MONOSTOCK,BRUSHBlue,COLORBlue");

            FormulaData FILL36 = FormulaBase.IF(DALDARA == 4 & sslUpB < sslDownB & CLOSEUP, STOCK, double.NaN); FILL36.Name = "AA19"; FILL36.SetAttrs("width3,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData FILL37 = FormulaBase.IF(DALDARA == 4 & sslUpB < sslDownB & CLOSEDN, STOCK, double.NaN); FILL37.Name = "AA20"; FILL37.SetAttrs("width3,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");



            base.SETTEXTVISIBLE(FILL14, false);
            base.SETTEXTVISIBLE(FILL15, false);
            base.SETTEXTVISIBLE(FILL16, false);
            base.SETTEXTVISIBLE(FILL17, false);
            base.SETTEXTVISIBLE(FILL18, false);
            base.SETTEXTVISIBLE(FILL19, false);

            base.SETTEXTVISIBLE(FILL22, false);
            base.SETTEXTVISIBLE(FILL23, false);
            base.SETTEXTVISIBLE(FILL24, false);
            base.SETTEXTVISIBLE(FILL25, false);
            base.SETTEXTVISIBLE(FILL26, false);
            base.SETTEXTVISIBLE(FILL27, false);
            base.SETTEXTVISIBLE(FILL30, false);
            base.SETTEXTVISIBLE(FILL31, false);
            base.SETTEXTVISIBLE(FILL32, false);
            base.SETTEXTVISIBLE(FILL33, false);
            base.SETTEXTVISIBLE(FILL34, false);
            base.SETTEXTVISIBLE(FILL35, false);
            base.SETTEXTVISIBLE(FILL36, false);
            base.SETTEXTVISIBLE(FILL37, false);
            //(3) return
            return new FormulaPackage(new FormulaData[]{
                sslDownA, sslUpA, sslDownB, sslUpB, FILL1, FILL2, FILL3, FILL4,
                FILL14, FILL15, FILL16, FILL17, FILL18, FILL19, FILL22, FILL23, FILL24, FILL25, FILL26, FILL27, FILL30, FILL31, FILL32, FILL33, FILL34, FILL35, FILL36, FILL37

            }, "");
        }

        // Carries the last nonzero state forward over the bars where the state is 0.
        private FormulaData HoldLast(FormulaData state)
        {
            // k doubles from 1 to 2^30 and ends when the shift turns it negative, which gives 31
            // passes. Once the earlier passes are done, each bar holds the nearest nonzero value
            // within its last k bars, so a zero bar that copies the bar k back extends that reach
            // to 2k bars. Example: 1,0,0,0,-1,0 becomes 1,1,0,0,-1,-1 after k = 1 and
            // 1,1,1,1,-1,-1 after k = 2.
            for (int k = 1; k > 0; k <<= 1)
                state = FormulaBase.IF(state > 0, state, FormulaBase.IF(state < 0, state, FormulaBase.REF(state, k)));
            return state;
        }

        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
