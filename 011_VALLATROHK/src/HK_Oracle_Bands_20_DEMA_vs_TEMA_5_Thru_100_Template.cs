using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    /// <summary>
    /// The category attribute is where the engine files this formula under "LANDERA".
    /// </summary>
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_20_DEMA_vs_TEMA_5_Thru_100_Template:FormulaBase
    { 
        public HK_Oracle_Bands_20_DEMA_vs_TEMA_5_Thru_100_Template()
        {
        }
        /// <summary>
        /// The engine runs this once per data set. Every step is a whole-series operation, so the
        /// order of the statements only matters where one series uses another.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider has to be set before any EMA, IF or REF call, since the series below
            // are built from it.
            DataProvider = DP;
            // The source is the bar midpoint between open and close, not high and low. Each length
            // has three steps, each an EMA over the same period, with every step fed from the one
            // before it. The smoothing lengths go from 5 to 100 in steps of 5, giving twenty sets
            // labeled a to t. A given letter always pairs the same length in the MA names, its A
            // flag, its signal and its reference series.
            var MA1a = EMA((OPEN + CLOSE)/2,5);
            MA1a.Name = "MA1a";
            // MA2 is an EMA of MA1 and so lags the source more than MA1 does.
            var MA2a = EMA(MA1a,5); //since we don't have built in DEMA available
            MA2a.Name = "MA2a";
            MA2a.SetAttrs("Width2,ColorBlue");
            // MA3 smooths MA2 once more and lags further still, so MA2 above MA3 marks rising
            // prices at this length.
            var MA3a = EMA(MA2a, 5); ///since we don't have built in TEMA available
            MA3a.Name = "MA3a";
            MA3a.SetAttrs("Width2,ColorRed");
            var MA1b = EMA((OPEN + CLOSE)/2,10);
            MA1b.Name = "MA1b";
            var MA2b = EMA(MA1b,10); //since we don't have built in DEMA available
            MA2b.Name = "MA2b";
            MA2b.SetAttrs("Width2,ColorBlue");
            var MA3b = EMA(MA2b, 10); ///since we don't have built in TEMA available
            MA3b.Name = "MA3b";
            MA3b.SetAttrs("Width2,ColorRed");
            var MA1c = EMA((OPEN + CLOSE)/2,15);
            MA1c.Name = "MA1c";
            var MA2c = EMA(MA1c,15); //since we don't have built in DEMA available
            MA2c.Name = "MA2c";
            MA2c.SetAttrs("Width2,ColorBlue");
            var MA3c = EMA(MA2c, 15); ///since we don't have built in TEMA available
            MA3c.Name = "MA3c";
            MA3c.SetAttrs("Width2,ColorRed");
            var MA1d = EMA((OPEN + CLOSE)/2,20);
            MA1d.Name = "MA1d";
            var MA2d = EMA(MA1d,20); //since we don't have built in DEMA available
            MA2d.Name = "MA2d";
            MA2d.SetAttrs("Width2,ColorBlue");
            var MA3d = EMA(MA2d, 20); ///since we don't have built in TEMA available
            MA3d.Name = "MA3d";
            MA3d.SetAttrs("Width2,ColorRed");
            var MA1e = EMA((OPEN + CLOSE)/2,25);
            MA1e.Name = "MA1e";
            var MA2e = EMA(MA1e,25); //since we don't have built in DEMA available
            MA2e.Name = "MA2e";
            MA2e.SetAttrs("Width2,ColorBlue");
            var MA3e = EMA(MA2e, 25); ///since we don't have built in TEMA available
            MA3e.Name = "MA3e";
            MA3e.SetAttrs("Width2,ColorRed");
            var MA1f = EMA((OPEN + CLOSE)/2,30);
            MA1f.Name = "MA1f";
            var MA2f = EMA(MA1f,30); //since we don't have built in DEMA available
            MA2f.Name = "MA2f";
            MA2f.SetAttrs("Width2,ColorBlue");
            var MA3f = EMA(MA2f, 30); ///since we don't have built in TEMA available
            MA3f.Name = "MA3f";
            MA3f.SetAttrs("Width2,ColorRed");
            var MA1g = EMA((OPEN + CLOSE)/2,35);
            MA1g.Name = "MA1g";
            var MA2g = EMA(MA1g,35); //since we don't have built in DEMA available
            MA2g.Name = "MA2g";
            MA2g.SetAttrs("Width2,ColorBlue");
            var MA3g = EMA(MA2g, 35); ///since we don't have built in TEMA available
            MA3g.Name = "MA3g";
            MA3g.SetAttrs("Width2,ColorRed");
            var MA1h = EMA((OPEN + CLOSE)/2,40);
            MA1h.Name = "MA1h";
            var MA2h = EMA(MA1h,40); //since we don't have built in DEMA available
            MA2h.Name = "MA2h";
            MA2h.SetAttrs("Width2,ColorBlue");
            var MA3h = EMA(MA2h, 40); ///since we don't have built in TEMA available
            MA3h.Name = "MA3h";
            MA3h.SetAttrs("Width2,ColorRed");
            var MA1i = EMA((OPEN + CLOSE)/2,45);
            MA1i.Name = "MA1i";
            var MA2i = EMA(MA1i,45); //since we don't have built in DEMA available
            MA2i.Name = "MA2i";
            MA2i.SetAttrs("Width2,ColorBlue");
            var MA3i = EMA(MA2i, 45); ///since we don't have built in TEMA available
            MA3i.Name = "MA3i";
            MA3i.SetAttrs("Width2,ColorRed");
            var MA1j = EMA((OPEN + CLOSE)/2,50);
            MA1j.Name = "MA1j";
            var MA2j = EMA(MA1j,50); //since we don't have built in DEMA available
            MA2j.Name = "MA2j";
            MA2j.SetAttrs("Width2,ColorBlue");
            var MA3j = EMA(MA2j, 50); ///since we don't have built in TEMA available
            MA3j.Name = "MA3j";
            MA3j.SetAttrs("Width2,ColorRed");
            var MA1k = EMA((OPEN + CLOSE)/2,55);
            MA1k.Name = "MA1k";
            var MA2k = EMA(MA1k,55); //since we don't have built in DEMA available
            MA2k.Name = "MA2k";
            MA2k.SetAttrs("Width2,ColorBlue");
            var MA3k = EMA(MA2k, 55); ///since we don't have built in TEMA available
            MA3k.Name = "MA3k";
            MA3k.SetAttrs("Width2,ColorRed");
            var MA1l = EMA((OPEN + CLOSE)/2,60);
            MA1l.Name = "MA1l";
            var MA2l = EMA(MA1l,60); //since we don't have built in DEMA available
            MA2l.Name = "MA2l";
            MA2l.SetAttrs("Width2,ColorBlue");
            var MA3l = EMA(MA2l, 60); ///since we don't have built in TEMA available
            MA3l.Name = "MA3l";
            MA3l.SetAttrs("Width2,ColorRed");
            var MA1m = EMA((OPEN + CLOSE)/2,65);
            MA1m.Name = "MA1m";
            var MA2m = EMA(MA1m,65); //since we don't have built in DEMA available
            MA2m.Name = "MA2m";
            MA2m.SetAttrs("Width2,ColorBlue");
            var MA3m = EMA(MA2m, 65); ///since we don't have built in TEMA available
            MA3m.Name = "MA3m";
            MA3m.SetAttrs("Width2,ColorRed");
            var MA1n = EMA((OPEN + CLOSE)/2,70);
            MA1n.Name = "MA1n";
            var MA2n = EMA(MA1n,70); //since we don't have built in DEMA available
            MA2n.Name = "MA2n";
            MA2n.SetAttrs("Width2,ColorBlue");
            var MA3n = EMA(MA2n, 70); ///since we don't have built in TEMA available
            MA3n.Name = "MA3n";
            MA3n.SetAttrs("Width2,ColorRed");
            var MA1o = EMA((OPEN + CLOSE)/2,75);
            MA1o.Name = "MA1o";
            var MA2o = EMA(MA1o,75); //since we don't have built in DEMA available
            MA2o.Name = "MA2o";
            MA2o.SetAttrs("Width2,ColorBlue");
            var MA3o = EMA(MA2o, 75); ///since we don't have built in TEMA available
            MA3o.Name = "MA3o";
            MA3o.SetAttrs("Width2,ColorRed");
            var MA1p = EMA((OPEN + CLOSE)/2,80);
            MA1p.Name = "MA1p";
            var MA2p = EMA(MA1p,80); //since we don't have built in DEMA available
            MA2p.Name = "MA2p";
            MA2p.SetAttrs("Width2,ColorBlue");
            var MA3p = EMA(MA2p, 80); ///since we don't have built in TEMA available
            MA3p.Name = "MA3p";
            MA3p.SetAttrs("Width2,ColorRed");
            var MA1q = EMA((OPEN + CLOSE)/2,85);
            MA1q.Name = "MA1q";
            var MA2q = EMA(MA1q,85); //since we don't have built in DEMA available
            MA2q.Name = "MA2q";
            MA2q.SetAttrs("Width2,ColorBlue");
            var MA3q = EMA(MA2q, 85); ///since we don't have built in TEMA available
            MA3q.Name = "MA3q";
            MA3q.SetAttrs("Width2,ColorRed");
            var MA1r = EMA((OPEN + CLOSE)/2,90);
            MA1r.Name = "MA1r";
            var MA2r = EMA(MA1r,90); //since we don't have built in DEMA available
            MA2r.Name = "MA2r";
            MA2r.SetAttrs("Width2,ColorBlue");
            var MA3r = EMA(MA2r, 90); ///since we don't have built in TEMA available
            MA3r.Name = "MA3r";
            MA3r.SetAttrs("Width2,ColorRed");
            var MA1s = EMA((OPEN + CLOSE)/2,95);
            MA1s.Name = "MA1s";
            var MA2s = EMA(MA1s,95); //since we don't have built in DEMA available
            MA2s.Name = "MA2s";
            MA2s.SetAttrs("Width2,ColorBlue");
            var MA3s = EMA(MA2s, 95); ///since we don't have built in TEMA available
            MA3s.Name = "MA3s";
            MA3s.SetAttrs("Width2,ColorRed");
            var MA1t = EMA((OPEN + CLOSE)/2,100);
            MA1t.Name = "MA1t";
            var MA2t = EMA(MA1t,100); //since we don't have built in DEMA available
            MA2t.Name = "MA2t";
            MA2t.SetAttrs("Width2,ColorBlue");
            var MA3t = EMA(MA2t, 100); ///since we don't have built in TEMA available
            MA3t.Name = "MA3t";
            MA3t.SetAttrs("Width2,ColorRed");
            // Each A flag is 1 when the double-smoothed line sits strictly above the
            // triple-smoothed line at the same length, and 0 otherwise. A ratio of exactly 1
            // counts as 0, so a tie is never bullish. The comparison divides rather than
            // subtracts, so it depends on the triple-smoothed value having the same sign as the
            // double-smoothed one, which holds for positive prices.
            var A1 = IF(MA2a/MA3a > 1,1,0);
            A1.Name = "A1";
            var A2 = IF(MA2b/MA3b > 1,1,0);
            A2.Name = "A2";
            var A3 = IF(MA2c/MA3c > 1,1,0);
            A3.Name = "A3";
            var A4 = IF(MA2d/MA3d > 1,1,0);
            A4.Name = "A4";
            var A5 = IF(MA2e/MA3e > 1,1,0);
            A5.Name = "A5";
            var A6 = IF(MA2f/MA3f > 1,1,0);
            A6.Name = "A6";
            var A7 = IF(MA2g/MA3g > 1,1,0);
            A7.Name = "A7";
            var A8 = IF(MA2h/MA3h > 1,1,0);
            A8.Name = "A8";
            var A9 = IF(MA2i/MA3i > 1,1,0);
            A9.Name = "A9";
            var A10 = IF(MA2j/MA3j > 1,1,0);
            A10.Name = "A10";
            var A11 = IF(MA2k/MA3k > 1,1,0);
            A11.Name = "A11";
            var A12 = IF(MA2l/MA3l > 1,1,0);
            A12.Name = "A12";
            var A13 = IF(MA2m/MA3m > 1,1,0);
            A13.Name = "A13";
            var A14 = IF(MA2n/MA3n > 1,1,0);
            A14.Name = "A14";
            var A15 = IF(MA2o/MA3o > 1,1,0);
            A15.Name = "A15";
            var A16 = IF(MA2p/MA3p > 1,1,0);
            A16.Name = "A16";
            var A17 = IF(MA2q/MA3q > 1,1,0);
            A17.Name = "A17";
            var A18 = IF(MA2r/MA3r > 1,1,0);
            A18.Name = "A18";
            var A19 = IF(MA2s/MA3s > 1,1,0);
            A19.Name = "A19";
            var A20 = IF(MA2t/MA3t > 1,1,0);
            A20.Name = "A20";
            // Total counts the bullish lengths on each bar, so it always lies between 0 and 20.
            // For example, if the ten shortest lengths are bullish and the rest are not, Total is
            // 10. Adding or removing a length changes this upper bound, and any fixed levels read
            // against it.
            var Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total"; 
            Total.SetAttrs("Width3,ColorBlack"); 
            // TotalA is a 5-bar simple average of Total, so it can take fractional values. For
            // example, Totals of 10, 12, 14, 16 and 18 give 14.
            var TotalA = MA(Total,5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");
            // The flip signal is +1 on the bar where a length turns bullish (A is 1 now and was 0
            // one bar back), -1 where it turns bearish (0 now, 1 before), and 0 otherwise,
            // including every bar where the state holds. On the first bar there is no prior value
            // for REF to return, so that bar's flag depends on what the engine supplies there.
            var A1Sig = IF((A1 == 1) & (REF(A1,1) == 0), 1, IF((A1 == 0) & (REF(A1,1) == 1), -1, 0));
            A1Sig.Name = "A1Sig";
            var A2Sig = IF((A2 == 1) & (REF(A2,1) == 0), 1, IF((A2 == 0) & (REF(A2,1) == 1), -1, 0));
            A2Sig.Name = "A2Sig";
            var A3Sig = IF((A3 == 1) & (REF(A3,1) == 0), 1, IF((A3 == 0) & (REF(A3,1) == 1), -1, 0));
            A3Sig.Name = "A3Sig";
            var A4Sig = IF((A4 == 1) & (REF(A4,1) == 0), 1, IF((A4 == 0) & (REF(A4,1) == 1), -1, 0));
            A4Sig.Name = "A4Sig";
            var A5Sig = IF((A5 == 1) & (REF(A5,1) == 0), 1, IF((A5 == 0) & (REF(A5,1) == 1), -1, 0));
            A5Sig.Name = "A5Sig";
            var A6Sig = IF((A6 == 1) & (REF(A6,1) == 0), 1, IF((A6 == 0) & (REF(A6,1) == 1), -1, 0));
            A6Sig.Name = "A6Sig";
            var A7Sig = IF((A7 == 1) & (REF(A7,1) == 0), 1, IF((A7 == 0) & (REF(A7,1) == 1), -1, 0));
            A7Sig.Name = "A7Sig";
            var A8Sig = IF((A8 == 1) & (REF(A8,1) == 0), 1, IF((A8 == 0) & (REF(A8,1) == 1), -1, 0));
            A8Sig.Name = "A8Sig";
            var A9Sig = IF((A9 == 1) & (REF(A9,1) == 0), 1, IF((A9 == 0) & (REF(A9,1) == 1), -1, 0));
            A9Sig.Name = "A9Sig";
            var A10Sig = IF((A10 == 1) & (REF(A10,1) == 0), 1, IF((A10 == 0) & (REF(A10,1) == 1), -1, 0));
            A10Sig.Name = "A10Sig";
            var A11Sig = IF((A11 == 1) & (REF(A11,1) == 0), 1, IF((A11 == 0) & (REF(A11,1) == 1), -1, 0));
            A11Sig.Name = "A11Sig";
            var A12Sig = IF((A12 == 1) & (REF(A12,1) == 0), 1, IF((A12 == 0) & (REF(A12,1) == 1), -1, 0));
            A12Sig.Name = "A12Sig";
            var A13Sig = IF((A13 == 1) & (REF(A13,1) == 0), 1, IF((A13 == 0) & (REF(A13,1) == 1), -1, 0));
            A13Sig.Name = "A13Sig";
            var A14Sig = IF((A14 == 1) & (REF(A14,1) == 0), 1, IF((A14 == 0) & (REF(A14,1) == 1), -1, 0));
            A14Sig.Name = "A14Sig";
            var A15Sig = IF((A15 == 1) & (REF(A15,1) == 0), 1, IF((A15 == 0) & (REF(A15,1) == 1), -1, 0));
            A15Sig.Name = "A15Sig";
            var A16Sig = IF((A16 == 1) & (REF(A16,1) == 0), 1, IF((A16 == 0) & (REF(A16,1) == 1), -1, 0));
            A16Sig.Name = "A16Sig";
            var A17Sig = IF((A17 == 1) & (REF(A17,1) == 0), 1, IF((A17 == 0) & (REF(A17,1) == 1), -1, 0));
            A17Sig.Name = "A17Sig";
            var A18Sig = IF((A18 == 1) & (REF(A18,1) == 0), 1, IF((A18 == 0) & (REF(A18,1) == 1), -1, 0));
            A18Sig.Name = "A18Sig";
            var A19Sig = IF((A19 == 1) & (REF(A19,1) == 0), 1, IF((A19 == 0) & (REF(A19,1) == 1), -1, 0));
            A19Sig.Name = "A19Sig"; 
            var A20Sig = IF((A20 == 1) & (REF(A20,1) == 0), 1, IF((A20 == 0) & (REF(A20,1) == 1), -1, 0));
            A20Sig.Name = "A20Sig"; 
            // The R1 and R2 series expose each flag one and two bars back, so a reader of the
            // package can see the last three states of every length without recomputing them. Each
            // pair must stay next to its length in the returned array, because the output order is
            // what lets the twenty lengths be told apart.
            var R1A1 = REF(A1,1);
            R1A1.Name = "R1A1";
            var R2A1 = REF(A1,2);
            R2A1.Name = "R2A1";
            var R1A2 = REF(A2,1);
            R1A2.Name = "R1A2";
            var R2A2 = REF(A2,2);
            R2A2.Name = "R2A2";
            var R1A3 = REF(A3,1);
            R1A3.Name = "R1A3";
            var R2A3 = REF(A3,2);
            R2A3.Name = "R2A3";
            var R1A4 = REF(A4,1);
            R1A4.Name = "R1A4";
            var R2A4 = REF(A4,2);
            R2A4.Name = "R2A4";
            var R1A5 = REF(A5,1);
            R1A5.Name = "R1A5";
            var R2A5 = REF(A5,2);
            R2A5.Name = "R2A5";
            var R1A6 = REF(A6,1);
            R1A6.Name = "R1A6";
            var R2A6 = REF(A6,2);
            R2A6.Name = "R2A6";
            var R1A7 = REF(A7,1);
            R1A7.Name = "R1A7";
            var R2A7 = REF(A7,2);
            R2A7.Name = "R2A7";
            var R1A8 = REF(A8,1);
            R1A8.Name = "R1A8";
            var R2A8 = REF(A8,2);
            R2A8.Name = "R2A8";
            var R1A9 = REF(A9,1);
            R1A9.Name = "R1A9";
            var R2A9 = REF(A9,2);
            R2A9.Name = "R2A9";
            var R1A10 = REF(A10,1);
            R1A10.Name = "R1A10";
            var R2A10 = REF(A10,2);
            R2A10.Name = "R2A10";
            var R1A11 = REF(A11,1);
            R1A11.Name = "R1A11";
            var R2A11 = REF(A11,2);
            R2A11.Name = "R2A11";
            var R1A12 = REF(A12,1);
            R1A12.Name = "R1A12";
            var R2A12 = REF(A12,2);
            R2A12.Name = "R2A12";
            var R1A13 = REF(A13,1);
            R1A13.Name = "R1A13";
            var R2A13 = REF(A13,2);
            R2A13.Name = "R2A13";
            var R1A14 = REF(A14,1);
            R1A14.Name = "R1A14";
            var R2A14 = REF(A14,2);
            R2A14.Name = "R2A14";
            var R1A15 = REF(A15,1);
            R1A15.Name = "R1A15";
            var R2A15 = REF(A15,2);
            R2A15.Name = "R2A15";
            var R1A16 = REF(A16,1);
            R1A16.Name = "R1A16";
            var R2A16 = REF(A16,2);
            R2A16.Name = "R2A16";
            var R1A17 = REF(A17,1);
            R1A17.Name = "R1A17";
            var R2A17 = REF(A17,2);
            R2A17.Name = "R2A17";
            var R1A18 = REF(A18,1);
            R1A18.Name = "R1A18";
            var R2A18 = REF(A18,2);
            R2A18.Name = "R2A18";
            var R1A19 = REF(A19,1);
            R1A19.Name = "R1A19";
            var R2A19 = REF(A19,2);
            R2A19.Name = "R2A19";
            var R1A20 = REF(A20,1);
            R1A20.Name = "R1A20";
            var R2A20 = REF(A20,2);
            R2A20.Name = "R2A20";
            // The array order sets the output order: Total, TotalA, the twenty flip signals from
            // length 5 to 100, then the R1 and R2 pair for each length. The smoothed lines and raw
            // A flags are named and styled but are not returned, so they never appear as outputs.
            // Anything that reads these outputs by position breaks if the order changes.
            return new FormulaPackage(new FormulaData[]{Total,TotalA,A1Sig,A2Sig,A3Sig,A4Sig,A5Sig,A6Sig,A7Sig,A8Sig,A9Sig,A10Sig,A11Sig,A12Sig,A13Sig,A14Sig,A15Sig,A16Sig,A17Sig,A18Sig,A19Sig,A20Sig,R1A1,R2A1,R1A2,R2A2,R1A3,R2A3,R1A4,R2A4,R1A5,R2A5,R1A6,R2A6,R1A7,R2A7,R1A8,R2A8,R1A9,R2A9,R1A10,R2A10,R1A11,R2A11,R1A12,R2A12,R1A13,R2A13,R1A14,R2A14,R1A15,R2A15,R1A16,R2A16,R1A17,R2A17,R1A18,R2A18,R1A19,R2A19,R1A20,R2A20}, "");
        }
        /// <summary>
        /// LongName is the label shown for this formula, and Description is left empty.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Template";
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
