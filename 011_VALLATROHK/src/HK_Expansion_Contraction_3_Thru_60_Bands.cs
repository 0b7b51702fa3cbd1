/*
 * Draws a stack of seventeen horizontal strips, one per bar, each filled according to whether a
 * price oscillator rose or fell. The price is the midpoint of open and close. Exponential averages
 * of it are taken at periods 3, 6, … 63, and each difference of neighbouring averages becomes a D
 * series. Five neighbouring D series are summed into each of sixteen overlapping XP oscillators.
 * Each XP is compared with its own two-bar average to give a 0/1 flag, the flags are counted into
 * Total, and Run returns boundary lines and paired fills that place every flag, plus the rise or
 * fall of Total, on fixed vertical levels.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Registers the indicator under the "LANDERA" category. Run builds every series as a
    /// whole-history FormulaData expression rather than looping bar by bar.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Expansion_Contraction_3_Thru_60_Bands
        : FormulaBase
    {
        /// <summary>
        /// Parameterless constructor that sets no state. Every series is built inside Run from the
        /// provider passed to it.
        /// </summary>
        public HK_Expansion_Contraction_3_Thru_60_Bands() { }

        /// <summary>
        /// Builds every series as a whole-history expression, then returns only the strip lines and
        /// fills. The package holds 68 series: seventeen groups of four, each made of two track
        /// lines, a buy fill and a sell fill. The groups run from the A16 strip at the top down to
        /// the Total strip at the bottom. All intermediate series are local to this call, so
        /// nothing carries over between runs.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Stored before anything else, so the O and C read on the next line are only touched
            // after the provider for this call is in place.
            DataProvider = DP;
            #region SMA
            // Midpoint of each bar's open and close. For example, O = 10 and C = 12 gives D0 = 11.
            // Every later series is derived from this one price line.
            FormulaData D0 = (O + C) / 2; D0.Name = "D0";
            // Start of a ladder of EMA differences whose periods step by three. Each Dk is EMA(D0,
            // 3k) minus EMA(D0, 3k+3), so D1 uses 3 and 6 and D10 uses 30 and 33. Neighbouring D
            // series share one EMA period, and the XP sums below depend on that sharing.
            FormulaData D1 = EMA(D0, 3) - EMA(D0, 6); D1.Name = "D1";
            FormulaData D2 = EMA(D0, 6) - EMA(D0, 9); D2.Name = "D2";
            FormulaData D3 = EMA(D0, 9) - EMA(D0, 12); D3.Name = "D3";
            FormulaData D4 = EMA(D0, 12) - EMA(D0, 15); D4.Name = "D4";
            FormulaData D5 = EMA(D0, 15) - EMA(D0, 18); D5.Name = "D5";
            FormulaData D6 = EMA(D0, 18) - EMA(D0, 21); D6.Name = "D6";
            FormulaData D7 = EMA(D0, 21) - EMA(D0, 24); D7.Name = "D7";
            FormulaData D8 = EMA(D0, 24) - EMA(D0, 27); D8.Name = "D8";
            FormulaData D9 = EMA(D0, 27) - EMA(D0, 30); D9.Name = "D9";
            FormulaData D10 = EMA(D0, 30) - EMA(D0, 33); D10.Name = "D10";
            D1 = EMA(D0, 3) - EMA(D0, 6); D1.Name = "D1";
            D2 = EMA(D0, 6) - EMA(D0, 9); D2.Name = "D2";
            D3 = EMA(D0, 9) - EMA(D0, 12); D3.Name = "D3";
            D4 = EMA(D0, 12) - EMA(D0, 15); D4.Name = "D4";
            D5 = EMA(D0, 15) - EMA(D0, 18); D5.Name = "D5";
            D6 = EMA(D0, 18) - EMA(D0, 21); D6.Name = "D6";
            D7 = EMA(D0, 21) - EMA(D0, 24); D7.Name = "D7";
            D8 = EMA(D0, 24) - EMA(D0, 27); D8.Name = "D8";
            D9 = EMA(D0, 27) - EMA(D0, 30); D9.Name = "D9";
            D10 = EMA(D0, 30) - EMA(D0, 33); D10.Name = "D10";
            // The ladder continues from D11 (periods 33 and 36) to D20 (periods 60 and 63). D20 is
            // the last D series, and the longest EMA here is 63 bars.
            FormulaData D11 = EMA(D0, 33) - EMA(D0, 36); D11.Name = "D11";
            FormulaData D12 = EMA(D0, 36) - EMA(D0, 39); D12.Name = "D12";
            FormulaData D13 = EMA(D0, 39) - EMA(D0, 42); D13.Name = "D13";
            FormulaData D14 = EMA(D0, 42) - EMA(D0, 45); D14.Name = "D14";
            FormulaData D15 = EMA(D0, 45) - EMA(D0, 48); D15.Name = "D15";
            FormulaData D16 = EMA(D0, 48) - EMA(D0, 51); D16.Name = "D16";
            FormulaData D17 = EMA(D0, 51) - EMA(D0, 54); D17.Name = "D17";
            FormulaData D18 = EMA(D0, 54) - EMA(D0, 57); D18.Name = "D18";
            FormulaData D19 = EMA(D0, 57) - EMA(D0, 60); D19.Name = "D19";
            FormulaData D20 = EMA(D0, 60) - EMA(D0, 63); D20.Name = "D20";
            // Summing five neighbouring D series telescopes, because each shared EMA cancels.
            // D1+…+D5 equals EMA(D0,3) − EMA(D0,18). In general the j-th XP (j = 1 for XPa through
            // 16 for XPp) equals EMA(D0,3j) − EMA(D0,3j+15). It is positive when the shorter
            // average sits above the longer one.
            FormulaData XPa = D1 + D2 + D3 + D4 + D5; XPa.Name = "XPa"; XPa.SetAttrs("ColorStick");
            // Shifted one rung down the ladder: D2 to D6 telescope to EMA(D0,6) − EMA(D0,21). Each
            // following XP moves both periods up by three more.
            FormulaData XPb = D2 + D3 + D4 + D5 + D6; XPb.Name = "XPb"; XPb.SetAttrs("ColorStick");
            FormulaData XPc = D3 + D4 + D5 + D6 + D7; XPc.Name = "XPc"; XPc.SetAttrs("ColorStick");
            FormulaData XPd = D4 + D5 + D6 + D7 + D8; XPd.Name = "XPd"; XPd.SetAttrs("ColorStick");
            FormulaData XPe = D5 + D6 + D7 + D8 + D9; XPe.Name = "XPe"; XPe.SetAttrs("ColorStick");
            // XPf sums D6 to D10 and so equals EMA(D0,18) − EMA(D0,33). This is the last XP built
            // only from D series defined on the first pass.
            FormulaData XPf = D6 + D7 + D8 + D9 + D10; XPf.Name = "XPf"; XPf.SetAttrs("ColorStick");
            // From here on the sums reach into D11 and beyond. XPg covers EMA(D0,21) − EMA(D0,36).
            FormulaData XPg = D7 + D8 + D9 + D10 + D11; XPg.Name = "XPg"; XPg.SetAttrs("ColorStick");
            FormulaData XPh = D8 + D9 + D10 + D11 + D12; XPh.Name = "XPh"; XPh.SetAttrs("ColorStick");
            FormulaData XPi = D9 + D10 + D11 + D12 + D13; XPi.Name = "XPi"; XPi.SetAttrs("ColorStick");
            FormulaData XPj = D10 + D11 + D12 + D13 + D14; XPj.Name = "XPj"; XPj.SetAttrs("ColorStick");
            FormulaData XPk = D11 + D12 + D13 + D14 + D15; XPk.Name = "XPk"; XPk.SetAttrs("ColorStick");
            FormulaData XPl = D12 + D13 + D14 + D15 + D16; XPl.Name = "XPl"; XPl.SetAttrs("ColorStick");
            FormulaData XPm = D13 + D14 + D15 + D16 + D17; XPm.Name = "XPm"; XPm.SetAttrs("ColorStick");
            FormulaData XPn = D14 + D15 + D16 + D17 + D18; XPn.Name = "XPn"; XPn.SetAttrs("ColorStick");
            FormulaData XPo = D15 + D16 + D17 + D18 + D19; XPo.Name = "XPo"; XPo.SetAttrs("ColorStick");
            // The slowest oscillator: D16 to D20 telescope to EMA(D0,48) − EMA(D0,63). Changing
            // the EMA step or adding D series changes which XP letters exist. The A flags, tracks
            // and returned array would then all need matching edits.
            FormulaData XPp = D16 + D17 + D18 + D19 + D20; XPp.Name = "XPp"; XPp.SetAttrs("ColorStick");
            FormulaData UZa = MA(XPa, 18) + 1.3185 * STD(XPa, 18); UZa.Name = "UZa"; UZa.SetAttrs("Width2,ColorBlack");
            FormulaData LZa = MA(XPa, 18) - 1.3185 * STD(XPa, 18); LZa.Name = "LZa"; LZa.SetAttrs("Width2,ColorBlack");
            FormulaData UZb = MA(XPb, 21) + 1.3185 * STD(XPb, 21); UZb.Name = "UZb"; UZb.SetAttrs("Width2,ColorBlack");
            FormulaData LZb = MA(XPb, 21) - 1.3185 * STD(XPb, 21); LZb.Name = "LZb"; LZb.SetAttrs("Width2,ColorBlack");
            FormulaData UZc = MA(XPc, 24) + 1.3185 * STD(XPc, 24); UZc.Name = "UZc"; UZc.SetAttrs("Width2,ColorBlack");
            FormulaData LZc = MA(XPc, 24) - 1.3185 * STD(XPc, 24); LZc.Name = "LZc"; LZc.SetAttrs("Width2,ColorBlack");
            FormulaData UZd = MA(XPd, 27) + 1.3185 * STD(XPd, 27); UZd.Name = "UZd"; UZd.SetAttrs("Width2,ColorBlack");
            FormulaData LZd = MA(XPd, 27) - 1.3185 * STD(XPd, 27); LZd.Name = "LZd"; LZd.SetAttrs("Width2,ColorBlack");
            FormulaData UZe = MA(XPe, 30) + 1.3185 * STD(XPe, 30); UZe.Name = "UZe"; UZe.SetAttrs("Width2,ColorBlack");
            FormulaData LZe = MA(XPe, 30) - 1.3185 * STD(XPe, 30); LZe.Name = "LZe"; LZe.SetAttrs("Width2,ColorBlack");
            FormulaData UZf = MA(XPf, 33) + 1.3185 * STD(XPf, 33); UZf.Name = "UZf"; UZf.SetAttrs("Width2,ColorBlack");
            FormulaData LZf = MA(XPf, 33) - 1.3185 * STD(XPf, 33); LZf.Name = "LZf"; LZf.SetAttrs("Width2,ColorBlack");
            FormulaData UZg = MA(XPg, 36) + 1.3185 * STD(XPg, 36); UZg.Name = "UZg"; UZg.SetAttrs("Width2,ColorBlack");
            FormulaData LZg = MA(XPg, 36) - 1.3185 * STD(XPg, 36); LZg.Name = "LZg"; LZg.SetAttrs("Width2,ColorBlack");
            FormulaData UZh = MA(XPh, 39) + 1.3185 * STD(XPh, 39); UZh.Name = "UZh"; UZh.SetAttrs("Width2,ColorBlack");
            FormulaData LZh = MA(XPh, 39) - 1.3185 * STD(XPh, 39); LZh.Name = "LZh"; LZh.SetAttrs("Width2,ColorBlack");
            FormulaData UZi = MA(XPi, 42) + 1.3185 * STD(XPi, 42); UZi.Name = "UZi"; UZi.SetAttrs("Width2,ColorBlack");
            FormulaData LZi = MA(XPi, 42) - 1.3185 * STD(XPi, 42); LZi.Name = "LZi"; LZi.SetAttrs("Width2,ColorBlack");
            FormulaData UZj = MA(XPj, 45) + 1.3185 * STD(XPj, 45); UZj.Name = "UZj"; UZj.SetAttrs("Width2,ColorBlack");
            FormulaData LZj = MA(XPj, 45) - 1.3185 * STD(XPj, 45); LZj.Name = "LZj"; LZj.SetAttrs("Width2,ColorBlack");
            FormulaData UZk = MA(XPk, 48) + 1.3185 * STD(XPk, 48); UZk.Name = "UZk"; UZk.SetAttrs("Width2,ColorBlack");
            FormulaData LZk = MA(XPk, 48) - 1.3185 * STD(XPk, 48); LZk.Name = "LZk"; LZk.SetAttrs("Width2,ColorBlack");
            FormulaData UZl = MA(XPl, 51) + 1.3185 * STD(XPl, 51); UZl.Name = "UZl"; UZl.SetAttrs("Width2,ColorBlack");
            FormulaData LZl = MA(XPl, 51) - 1.3185 * STD(XPl, 51); LZl.Name = "LZl"; LZl.SetAttrs("Width2,ColorBlack");
            FormulaData UZm = MA(XPm, 54) + 1.3185 * STD(XPm, 54); UZm.Name = "UZm"; UZm.SetAttrs("Width2,ColorBlack");
            FormulaData LZm = MA(XPm, 54) - 1.3185 * STD(XPm, 54); LZm.Name = "LZm"; LZm.SetAttrs("Width2,ColorBlack");
            FormulaData UZn = MA(XPn, 57) + 1.3185 * STD(XPn, 57); UZn.Name = "UZn"; UZn.SetAttrs("Width2,ColorBlack");
            FormulaData LZn = MA(XPn, 57) - 1.3185 * STD(XPn, 57); LZn.Name = "LZn"; LZn.SetAttrs("Width2,ColorBlack");
            FormulaData UZo = MA(XPo, 60) + 1.3185 * STD(XPo, 60); UZo.Name = "UZo"; UZo.SetAttrs("Width2,ColorBlack");
            FormulaData LZo = MA(XPo, 60) - 1.3185 * STD(XPo, 60); LZo.Name = "LZo"; LZo.SetAttrs("Width2,ColorBlack");
            FormulaData UZp = MA(XPp, 63) + 1.3185 * STD(XPp, 63); UZp.Name = "UZp"; UZp.SetAttrs("Width2,ColorBlack");
            FormulaData LZp = MA(XPp, 63) - 1.3185 * STD(XPp, 63); LZp.Name = "LZp"; LZp.SetAttrs("Width2,ColorBlack");
            FormulaData Con1a = XPa >= 0; Con1a.Name = "Con1a";
            FormulaData Con2a = XPa < 0; Con2a.Name = "Con2a";
            FormulaData Con3a = XPa > REF(XPa, 1); Con3a.Name = "Con3a";
            FormulaData Con4a = XPa < REF(XPa, 1); Con4a.Name = "Con4a";
            FormulaData BullRisea = IF(Con1a & Con3a, 2, 0); BullRisea.Name = "BullRisea"; BullRisea.SetAttrs("ColorLime");
            FormulaData BullFalla = IF(Con1a & Con4a, 1, 0); BullFalla.Name = "BullFalla"; BullFalla.SetAttrs("ColorGreen");
            FormulaData BearFalla = IF(Con2a & Con4a, -2, 0); BearFalla.Name = "BearFalla"; BearFalla.SetAttrs("ColorRed");
            FormulaData BearRisea = IF(Con2a & Con3a, -1, 0); BearRisea.Name = "BearRisea"; BearRisea.SetAttrs("ColorDarkRed");
            FormulaData Con1b = XPb >= 0; Con1b.Name = "Con1b";
            FormulaData Con2b = XPb < 0; Con2b.Name = "Con2b";
            FormulaData Con3b = XPb > REF(XPb, 1); Con3b.Name = "Con3b";
            FormulaData Con4b = XPb < REF(XPb, 1); Con4b.Name = "Con4b";
            FormulaData BullRiseb = IF(Con1b & Con3b, 2, 0); BullRiseb.Name = "BullRiseb"; BullRiseb.SetAttrs("ColorLime");
            FormulaData BullFallb = IF(Con1b & Con4b, 1, 0); BullFallb.Name = "BullFallb"; BullFallb.SetAttrs("ColorGreen");
            FormulaData BearFallb = IF(Con2b & Con4b, -2, 0); BearFallb.Name = "BearFallb"; BearFallb.SetAttrs("ColorRed");
            FormulaData BearRiseb = IF(Con2b & Con3b, -1, 0); BearRiseb.Name = "BearRiseb"; BearRiseb.SetAttrs("ColorDarkRed");
            FormulaData Con1c = XPc >= 0; Con1c.Name = "Con1c";
            FormulaData Con2c = XPc < 0; Con2c.Name = "Con2c";
            FormulaData Con3c = XPc > REF(XPc, 1); Con3c.Name = "Con3c";
            FormulaData Con4c = XPc < REF(XPc, 1); Con4c.Name = "Con4c";
            FormulaData BullRisec = IF(Con1c & Con3c, 2, 0); BullRisec.Name = "BullRisec"; BullRisec.SetAttrs("ColorLime");
            FormulaData BullFallc = IF(Con1c & Con4c, 1, 0); BullFallc.Name = "BullFallc"; BullFallc.SetAttrs("ColorGreen");
            FormulaData BearFallc = IF(Con2c & Con4c, -2, 0); BearFallc.Name = "BearFallc"; BearFallc.SetAttrs("ColorRed");
            FormulaData BearRisec = IF(Con2c & Con3c, -1, 0); BearRisec.Name = "BearRisec"; BearRisec.SetAttrs("ColorDarkRed");
            FormulaData Con1d = XPd >= 0; Con1d.Name = "Con1d";
            FormulaData Con2d = XPd < 0; Con2d.Name = "Con2d";
            FormulaData Con3d = XPd > REF(XPd, 1); Con3d.Name = "Con3d";
            FormulaData Con4d = XPd < REF(XPd, 1); Con4d.Name = "Con4d";
            FormulaData BullRised = IF(Con1d & Con3d, 2, 0); BullRised.Name = "BullRised"; BullRised.SetAttrs("ColorLime");
            FormulaData BullFalld = IF(Con1d & Con4d, 1, 0); BullFalld.Name = "BullFalld"; BullFalld.SetAttrs("ColorGreen");
            FormulaData BearFalld = IF(Con2d & Con4d, -2, 0); BearFalld.Name = "BearFalld"; BearFalld.SetAttrs("ColorRed");
            FormulaData BearRised = IF(Con2d & Con3d, -1, 0); BearRised.Name = "BearRised"; BearRised.SetAttrs("ColorDarkRed");
            FormulaData Con1e = XPe >= 0; Con1e.Name = "Con1e";
            FormulaData Con2e = XPe < 0; Con2e.Name = "Con2e";
            FormulaData Con3e = XPe > REF(XPe, 1); Con3e.Name = "Con3e";
            FormulaData Con4e = XPe < REF(XPe, 1); Con4e.Name = "Con4e";
            FormulaData BullRisee = IF(Con1e & Con3e, 2, 0); BullRisee.Name = "BullRisee"; BullRisee.SetAttrs("ColorLime");
            FormulaData BullFalle = IF(Con1e & Con4e, 1, 0); BullFalle.Name = "BullFalle"; BullFalle.SetAttrs("ColorGreen");
            FormulaData BearFalle = IF(Con2e & Con4e, -2, 0); BearFalle.Name = "BearFalle"; BearFalle.SetAttrs("ColorRed");
            FormulaData BearRisee = IF(Con2e & Con3e, -1, 0); BearRisee.Name = "BearRisee"; BearRisee.SetAttrs("ColorDarkRed");
            FormulaData Con1f = XPf >= 0; Con1f.Name = "Con1f";
            FormulaData Con2f = XPf < 0; Con2f.Name = "Con2f";
            FormulaData Con3f = XPf > REF(XPf, 1); Con3f.Name = "Con3f";
            FormulaData Con4f = XPf < REF(XPf, 1); Con4f.Name = "Con4f";
            FormulaData BullRisef = IF(Con1f & Con3f, 2, 0); BullRisef.Name = "BullRisef"; BullRisef.SetAttrs("ColorLime");
            FormulaData BullFallf = IF(Con1f & Con4f, 1, 0); BullFallf.Name = "BullFallf"; BullFallf.SetAttrs("ColorGreen");
            FormulaData BearFallf = IF(Con2f & Con4f, -2, 0); BearFallf.Name = "BearFallf"; BearFallf.SetAttrs("ColorRed");
            FormulaData BearRisef = IF(Con2f & Con3f, -1, 0); BearRisef.Name = "BearRisef"; BearRisef.SetAttrs("ColorDarkRed");
            FormulaData Con1g = XPg >= 0; Con1g.Name = "Con1g";
            FormulaData Con2g = XPg < 0; Con2g.Name = "Con2g";
            FormulaData Con3g = XPg > REF(XPg, 1); Con3g.Name = "Con3g";
            FormulaData Con4g = XPg < REF(XPg, 1); Con4g.Name = "Con4g";
            FormulaData BullRiseg = IF(Con1g & Con3g, 2, 0); BullRiseg.Name = "BullRiseg"; BullRiseg.SetAttrs("ColorLime");
            FormulaData BullFallg = IF(Con1g & Con4g, 1, 0); BullFallg.Name = "BullFallg"; BullFallg.SetAttrs("ColorGreen");
            FormulaData BearFallg = IF(Con2g & Con4g, -2, 0); BearFallg.Name = "BearFallg"; BearFallg.SetAttrs("ColorRed");
            FormulaData BearRiseg = IF(Con2g & Con3g, -1, 0); BearRiseg.Name = "BearRiseg"; BearRiseg.SetAttrs("ColorDarkRed");
            FormulaData Con1h = XPh >= 0; Con1h.Name = "Con1h";
            FormulaData Con2h = XPh < 0; Con2h.Name = "Con2h";
            FormulaData Con3h = XPh > REF(XPh, 1); Con3h.Name = "Con3h";
            FormulaData Con4h = XPh < REF(XPh, 1); Con4h.Name = "Con4h";
            FormulaData BullRiseh = IF(Con1h & Con3h, 2, 0); BullRiseh.Name = "BullRiseh"; BullRiseh.SetAttrs("ColorLime");
            FormulaData BullFallh = IF(Con1h & Con4h, 1, 0); BullFallh.Name = "BullFallh"; BullFallh.SetAttrs("ColorGreen");
            FormulaData BearFallh = IF(Con2h & Con4h, -2, 0); BearFallh.Name = "BearFallh"; BearFallh.SetAttrs("ColorRed");
            FormulaData BearRiseh = IF(Con2h & Con3h, -1, 0); BearRiseh.Name = "BearRiseh"; BearRiseh.SetAttrs("ColorDarkRed");
            FormulaData Con1i = XPi >= 0; Con1i.Name = "Con1i";
            FormulaData Con2i = XPi < 0; Con2i.Name = "Con2i";
            FormulaData Con3i = XPi > REF(XPi, 1); Con3i.Name = "Con3i";
            FormulaData Con4i = XPi < REF(XPi, 1); Con4i.Name = "Con4i";
            FormulaData BullRisei = IF(Con1i & Con3i, 2, 0); BullRisei.Name = "BullRisei"; BullRisei.SetAttrs("ColorLime");
            FormulaData BullFalli = IF(Con1i & Con4i, 1, 0); BullFalli.Name = "BullFalli"; BullFalli.SetAttrs("ColorGreen");
            FormulaData BearFalli = IF(Con2i & Con4i, -2, 0); BearFalli.Name = "BearFalli"; BearFalli.SetAttrs("ColorRed");
            FormulaData BearRisei = IF(Con2i & Con3i, -1, 0); BearRisei.Name = "BearRisei"; BearRisei.SetAttrs("ColorDarkRed");
            FormulaData Con1j = XPj >= 0; Con1j.Name = "Con1j";
            FormulaData Con2j = XPj < 0; Con2j.Name = "Con2j";
            FormulaData Con3j = XPj > REF(XPj, 1); Con3j.Name = "Con3j";
            FormulaData Con4j = XPj < REF(XPj, 1); Con4j.Name = "Con4j";
            FormulaData BullRisej = IF(Con1j & Con3j, 2, 0); BullRisej.Name = "BullRisej"; BullRisej.SetAttrs("ColorLime");
            FormulaData BullFallj = IF(Con1j & Con4j, 1, 0); BullFallj.Name = "BullFallj"; BullFallj.SetAttrs("ColorGreen");
            FormulaData BearFallj = IF(Con2j & Con4j, -2, 0); BearFallj.Name = "BearFallj"; BearFallj.SetAttrs("ColorRed");
            FormulaData BearRisej = IF(Con2j & Con3j, -1, 0); BearRisej.Name = "BearRisej"; BearRisej.SetAttrs("ColorDarkRed");
            FormulaData Con1k = XPk >= 0; Con1k.Name = "Con1k";
            FormulaData Con2k = XPk < 0; Con2k.Name = "Con2k";
            FormulaData Con3k = XPk > REF(XPk, 1); Con3k.Name = "Con3k";
            FormulaData Con4k = XPk < REF(XPk, 1); Con4k.Name = "Con4k";
            FormulaData BullRisek = IF(Con1k & Con3k, 2, 0); BullRisek.Name = "BullRisek"; BullRisek.SetAttrs("ColorLime");
            FormulaData BullFallk = IF(Con1k & Con4k, 1, 0); BullFallk.Name = "BullFallk"; BullFallk.SetAttrs("ColorGreen");
            FormulaData BearFallk = IF(Con2k & Con4k, -2, 0); BearFallk.Name = "BearFallk"; BearFallk.SetAttrs("ColorRed");
            FormulaData BearRisek = IF(Con2k & Con3k, -1, 0); BearRisek.Name = "BearRisek"; BearRisek.SetAttrs("ColorDarkRed");
            FormulaData Con1l = XPl >= 0; Con1l.Name = "Con1l";
            FormulaData Con2l = XPl < 0; Con2l.Name = "Con2l";
            FormulaData Con3l = XPl > REF(XPl, 1); Con3l.Name = "Con3l";
            FormulaData Con4l = XPl < REF(XPl, 1); Con4l.Name = "Con4l";
            FormulaData BullRisel = IF(Con1l & Con3l, 2, 0); BullRisel.Name = "BullRisel"; BullRisel.SetAttrs("ColorLime");
            FormulaData BullFalll = IF(Con1l & Con4l, 1, 0); BullFalll.Name = "BullFalll"; BullFalll.SetAttrs("ColorGreen");
            FormulaData BearFalll = IF(Con2l & Con4l, -2, 0); BearFalll.Name = "BearFalll"; BearFalll.SetAttrs("ColorRed");
            FormulaData BearRisel = IF(Con2l & Con3l, -1, 0); BearRisel.Name = "BearRisel"; BearRisel.SetAttrs("ColorDarkRed");
            FormulaData Con1m = XPm >= 0; Con1m.Name = "Con1m";
            FormulaData Con2m = XPm < 0; Con2m.Name = "Con2m";
            FormulaData Con3m = XPm > REF(XPm, 1); Con3m.Name = "Con3m";
            FormulaData Con4m = XPm < REF(XPm, 1); Con4m.Name = "Con4m";
            FormulaData BullRisem = IF(Con1m & Con3m, 2, 0); BullRisem.Name = "BullRisem"; BullRisem.SetAttrs("ColorLime");
            FormulaData BullFallm = IF(Con1m & Con4m, 1, 0); BullFallm.Name = "BullFallm"; BullFallm.SetAttrs("ColorGreen");
            FormulaData BearFallm = IF(Con2m & Con4m, -2, 0); BearFallm.Name = "BearFallm"; BearFallm.SetAttrs("ColorRed");
            FormulaData BearRisem = IF(Con2m & Con3m, -1, 0); BearRisem.Name = "BearRisem"; BearRisem.SetAttrs("ColorDarkRed");
            FormulaData Con1n = XPn >= 0; Con1n.Name = "Con1n";
            FormulaData Con2n = XPn < 0; Con2n.Name = "Con2n";
            FormulaData Con3n = XPn > REF(XPn, 1); Con3n.Name = "Con3n";
            FormulaData Con4n = XPn < REF(XPn, 1); Con4n.Name = "Con4n";
            FormulaData BullRisen = IF(Con1n & Con3n, 2, 0); BullRisen.Name = "BullRisen"; BullRisen.SetAttrs("ColorLime");
            FormulaData BullFalln = IF(Con1n & Con4n, 1, 0); BullFalln.Name = "BullFalln"; BullFalln.SetAttrs("ColorGreen");
            FormulaData BearFalln = IF(Con2n & Con4n, -2, 0); BearFalln.Name = "BearFalln"; BearFalln.SetAttrs("ColorRed");
            FormulaData BearRisen = IF(Con2n & Con3n, -1, 0); BearRisen.Name = "BearRisen"; BearRisen.SetAttrs("ColorDarkRed");
            FormulaData Con1o = XPo >= 0; Con1o.Name = "Con1o";
            FormulaData Con2o = XPo < 0; Con2o.Name = "Con2o";
            FormulaData Con3o = XPo > REF(XPo, 1); Con3o.Name = "Con3o";
            FormulaData Con4o = XPo < REF(XPo, 1); Con4o.Name = "Con4o";
            FormulaData BullRiseo = IF(Con1o & Con3o, 2, 0); BullRiseo.Name = "BullRiseo"; BullRiseo.SetAttrs("ColorLime");
            FormulaData BullFallo = IF(Con1o & Con4o, 1, 0); BullFallo.Name = "BullFallo"; BullFallo.SetAttrs("ColorGreen");
            FormulaData BearFallo = IF(Con2o & Con4o, -2, 0); BearFallo.Name = "BearFallo"; BearFallo.SetAttrs("ColorRed");
            FormulaData BearRiseo = IF(Con2o & Con3o, -1, 0); BearRiseo.Name = "BearRiseo"; BearRiseo.SetAttrs("ColorDarkRed");
            FormulaData Con1p = XPp >= 0; Con1p.Name = "Con1p";
            FormulaData Con2p = XPp < 0; Con2p.Name = "Con2p";
            FormulaData Con3p = XPp > REF(XPp, 1); Con3p.Name = "Con3p";
            FormulaData Con4p = XPp < REF(XPp, 1); Con4p.Name = "Con4p";
            FormulaData BullRisep = IF(Con1p & Con3p, 2, 0); BullRisep.Name = "BullRisep"; BullRisep.SetAttrs("ColorLime");
            FormulaData BullFallp = IF(Con1p & Con4p, 1, 0); BullFallp.Name = "BullFallp"; BullFallp.SetAttrs("ColorGreen");
            FormulaData BearFallp = IF(Con2p & Con4p, -2, 0); BearFallp.Name = "BearFallp"; BearFallp.SetAttrs("ColorRed");
            FormulaData BearRisep = IF(Con2p & Con3p, -1, 0); BearRisep.Name = "BearRisep"; BearRisep.SetAttrs("ColorDarkRed");
            // Two-bar simple moving average of each XP, the reference that its flag is measured
            // against. Each XP gets exactly one such signal line, with the same letter suffix.
            FormulaData Signala = MA(XPa, 2); Signala.Name = "Signala"; Signala.SetAttrs("width2,ColorBlue");
            FormulaData Signalb = MA(XPb, 2); Signalb.Name = "Signalb"; Signalb.SetAttrs("width2,ColorBlue");
            FormulaData Signalc = MA(XPc, 2); Signalc.Name = "Signalc"; Signalc.SetAttrs("width2,ColorBlue");
            FormulaData Signald = MA(XPd, 2); Signald.Name = "Signald"; Signald.SetAttrs("width2,ColorBlue");
            FormulaData Signale = MA(XPe, 2); Signale.Name = "Signale"; Signale.SetAttrs("width2,ColorBlue");
            FormulaData Signalf = MA(XPf, 2); Signalf.Name = "Signalf"; Signalf.SetAttrs("width2,ColorBlue");
            FormulaData Signalg = MA(XPg, 2); Signalg.Name = "Signalg"; Signalg.SetAttrs("width2,ColorBlue");
            FormulaData Signalh = MA(XPh, 2); Signalh.Name = "Signalh"; Signalh.SetAttrs("width2,ColorBlue");
            FormulaData Signali = MA(XPi, 2); Signali.Name = "Signali"; Signali.SetAttrs("width2,ColorBlue");
            FormulaData Signalj = MA(XPj, 2); Signalj.Name = "Signalj"; Signalj.SetAttrs("width2,ColorBlue");
            FormulaData Signalk = MA(XPk, 2); Signalk.Name = "Signalk"; Signalk.SetAttrs("width2,ColorBlue");
            FormulaData Signall = MA(XPl, 2); Signall.Name = "Signall"; Signall.SetAttrs("width2,ColorBlue");
            FormulaData Signalm = MA(XPm, 2); Signalm.Name = "Signalm"; Signalm.SetAttrs("width2,ColorBlue");
            FormulaData Signaln = MA(XPn, 2); Signaln.Name = "Signaln"; Signaln.SetAttrs("width2,ColorBlue");
            FormulaData Signalo = MA(XPo, 2); Signalo.Name = "Signalo"; Signalo.SetAttrs("width2,ColorBlue");
            FormulaData Signalp = MA(XPp, 2); Signalp.Name = "Signalp"; Signalp.SetAttrs("width2,ColorBlue");
            // A flag is 1 when XP is at or above its two-bar average. Since MA(XP,2) = (XP +
            // previous XP) / 2, the test XP ≥ MA reduces to XP ≥ previous XP. For example, 5 then
            // 7 gives MA 6 and a flag of 1. 7 then 7 gives MA 7, and the flag is still 1 because a
            // tie counts as not falling. 7 then 5 gives MA 6 and a flag of 0.
            FormulaData A1 = IF((XPa >= Signala), 1, 0); A1.Name = "A1";
            // A2 to A16 apply the same test to XPb through XPp in order. An An flag therefore
            // always belongs to the n-th XP: A1 is the fastest oscillator and A16 the slowest.
            FormulaData A2 = IF((XPb >= Signalb), 1, 0); A2.Name = "A2";
            FormulaData A3 = IF((XPc >= Signalc), 1, 0); A3.Name = "A3";
            FormulaData A4 = IF((XPd >= Signald), 1, 0); A4.Name = "A4";
            FormulaData A5 = IF((XPe >= Signale), 1, 0); A5.Name = "A5";
            FormulaData A6 = IF((XPf >= Signalf), 1, 0); A6.Name = "A6";
            FormulaData A7 = IF((XPg >= Signalg), 1, 0); A7.Name = "A7";
            FormulaData A8 = IF((XPh >= Signalh), 1, 0); A8.Name = "A8";
            FormulaData A9 = IF((XPi >= Signali), 1, 0); A9.Name = "A9";
            FormulaData A10 = IF((XPj >= Signalj), 1, 0); A10.Name = "A10";
            FormulaData A11 = IF((XPk >= Signalk), 1, 0); A11.Name = "A11";
            FormulaData A12 = IF((XPl >= Signall), 1, 0); A12.Name = "A12";
            FormulaData A13 = IF((XPm >= Signalm), 1, 0); A13.Name = "A13";
            FormulaData A14 = IF((XPn >= Signaln), 1, 0); A14.Name = "A14";
            FormulaData A15 = IF((XPo >= Signalo), 1, 0); A15.Name = "A15";
            // A16 tracks the slowest oscillator, EMA(D0,48) − EMA(D0,63). In the Tracker section
            // it is drawn in the topmost strip.
            FormulaData A16 = IF((XPp >= Signalp), 1, 0); A16.Name = "A16";
            // Count of flags that are 1 on each bar, ranging from 0 (every XP fell) to 16 (none
            // fell). For example, ten rising or flat oscillators give Total = 10. Only its
            // bar-to-bar change is used in the bottom strip.
            FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16; Total.Name = "Total"; Total.SetAttrs("Width3,ColorBlack");
            FormulaData TotalA = MA(Total, 5); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");
            #endregion SMA
            #region Tracker
            // Number of strips the vertical range is divided into. It equals the sixteen A strips
            // plus the one Total strip. Changing the number of strips without changing this value
            // misaligns the band spacing against lowest and highest.
            FormulaData width = 17; width.Name = "width";
            // Bottom and top of the vertical scale the strips are laid out on. They are constants,
            // so the strips sit at the same heights on every bar whatever the price.
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 34; highest.Name = "highest";
            // Height of one strip: (34 − 0) / 17 = 2. Using width 18 instead would give about
            // 1.889 and leave every level off the even numbers used below.
            FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";
            // Band levels count down from highest one BandWidth at a time, so bandN = 34 − 2N.
            // band1 = 32, band2 = 30, and so on. The level highest itself is never drawn, so the
            // top strip spans 30 to 32.
            FormulaData band1 = highest - BandWidth; band1.Name = "band1";
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2";
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3";
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4";
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5";
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6";
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7";
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8";
            // band9 = 16, the boundary between the A9 strip (16 to 18) and the A8 strip (14 to
            // 16). It is also where the returned fills switch from one brush pair to the other.
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9";
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10";
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11";
            FormulaData band12 = band11 - BandWidth; band12.Name = "band12";
            FormulaData band13 = band12 - BandWidth; band13.Name = "band13";
            FormulaData band14 = band13 - BandWidth; band14.Name = "band14";
            FormulaData band15 = band14 - BandWidth; band15.Name = "band15";
            FormulaData band16 = band15 - BandWidth; band16.Name = "band16";
            // band17 = 34 − 34 = 0, which lands exactly on lowest.
            FormulaData band17 = band16 - BandWidth; band17.Name = "band17";
            // band18 = −2, one step below lowest. It gives the Total strip its lower edge, so the
            // stack actually spans −2 to 32.
            FormulaData band18 = band17 - BandWidth; band18.Name = "band18";
            // Both tracks for a strip always take the two levels band1 and band2. The flag only
            // decides which of them is track1: when A16 is 1, track1 is the upper level (32) and
            // track2 the lower (30), and when A16 is 0 they swap. Either way the strip covers the
            // same 30 to 32 area.
            FormulaData track1_AR16 = IF(A16 == 1, band1, band2); track1_AR16.Name = "track1_AR16"; track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF(A16 == 1, band2, band1); track2_AR16.Name = "track2_AR16"; track2_AR16.SetAttrs("width2,ColorBlack");
            // FILLRGN is given complementary conditions for the same pair of tracks, A16 == 1 and
            // A16 == 0. Because A16 is only ever 0 or 1, each bar satisfies exactly one of the
            // two, so one fill or the other applies to the strip on every bar, each with its own
            // brush.
            FormulaData Bar16Buy = FILLRGN(A16 == 1, track1_AR16, track2_AR16); Bar16Buy.SetAttrs("Brush#FF0000FF");
            FormulaData Bar16Sell = FILLRGN(A16 == 0, track1_AR16, track2_AR16); Bar16Sell.SetAttrs("Brush#FFFF0000");
            // The A15 strip sits one step lower, between band2 (30) and band3 (28). Each following
            // group moves down one band, so An uses band(17−n) and band(18−n).
            FormulaData track1_AR15 = IF(A15 == 1, band2, band3); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band3, band2); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData Bar15Buy = FILLRGN(A15 == 1, track1_AR15, track2_AR15); Bar15Buy.SetAttrs("Brush#FF0000FF");
            FormulaData Bar15Sell = FILLRGN(A15 == 0, track1_AR15, track2_AR15); Bar15Sell.SetAttrs("Brush#FFFF0000");
            // A14 strip, between band3 (28) and band4 (26). The tracks and fills follow the same
            // swap-and-split pattern as the A16 group.
            FormulaData track1_AR14 = IF(A14 == 1, band3, band4); track1_AR14.Name = "track1_AR14"; track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF(A14 == 1, band4, band3); track2_AR14.Name = "track2_AR14"; track2_AR14.SetAttrs("width2,ColorBlack");
            FormulaData Bar14Buy = FILLRGN(A14 == 1, track1_AR14, track2_AR14); Bar14Buy.SetAttrs("Brush#FF0000FF");
            FormulaData Bar14Sell = FILLRGN(A14 == 0, track1_AR14, track2_AR14); Bar14Sell.SetAttrs("Brush#FFFF0000");
            FormulaData track1_AR13 = IF(A13 == 1, band4, band5); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = IF(A13 == 1, band5, band4); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("width2,ColorBlack");
            FormulaData Bar13Buy = FILLRGN(A13 == 1, track1_AR13, track2_AR13); Bar13Buy.SetAttrs("Brush#FF0000FF");
            FormulaData Bar13Sell = FILLRGN(A13 == 0, track1_AR13, track2_AR13); Bar13Sell.SetAttrs("Brush#FFFF0000");
            // A12 strip, between band5 (24) and band6 (22).
            FormulaData track1_AR12 = IF(A12 == 1, band5, band6); track1_AR12.Name = "track1_AR12"; track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = IF(A12 == 1, band6, band5); track2_AR12.Name = "track2_AR12"; track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData Bar12Buy = FILLRGN(A12 == 1, track1_AR12, track2_AR12); Bar12Buy.SetAttrs("Brush#FF0000FF");
            FormulaData Bar12Sell = FILLRGN(A12 == 0, track1_AR12, track2_AR12); Bar12Sell.SetAttrs("Brush#FFFF0000");
            FormulaData track1_AR11 = IF(A11 == 1, band6, band7); track1_AR11.Name = "track1_AR11"; track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = IF(A11 == 1, band7, band6); track2_AR11.Name = "track2_AR11"; track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData Bar11Buy = FILLRGN(A11 == 1, track1_AR11, track2_AR11); Bar11Buy.SetAttrs("Brush#FF0000FF");
            FormulaData Bar11Sell = FILLRGN(A11 == 0, track1_AR11, track2_AR11); Bar11Sell.SetAttrs("Brush#FFFF0000");
            // A10 strip, between band7 (20) and band8 (18).
            FormulaData track1_AR10 = IF(A10 == 1, band7, band8); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band8, band7); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData Bar10Buy = FILLRGN(A10 == 1, track1_AR10, track2_AR10); Bar10Buy.SetAttrs("Brush#FF0000FF");
            FormulaData Bar10Sell = FILLRGN(A10 == 0, track1_AR10, track2_AR10); Bar10Sell.SetAttrs("Brush#FFFF0000");
            // A9 strip, between band8 (18) and band9 (16). This is the lowest of the eight strips
            // that use the first brush pair.
            FormulaData track1_AR9 = IF(A9 == 1, band8, band9); track1_AR9.Name = "track1_AR9"; track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = IF(A9 == 1, band9, band8); track2_AR9.Name = "track2_AR9"; track2_AR9.SetAttrs("width2,ColorBlack");
            FormulaData Bar9Buy = FILLRGN(A9 == 1, track1_AR9, track2_AR9); Bar9Buy.SetAttrs("Brush#FF0000FF");
            FormulaData Bar9Sell = FILLRGN(A9 == 0, track1_AR9, track2_AR9); Bar9Sell.SetAttrs("Brush#FFFF0000");
            // A8 strip, between band9 (16) and band10 (14). From this group down to A1, the buy
            // and sell fills use a second pair of brushes. This visually separates the eight
            // faster oscillators from the eight slower ones above.
            FormulaData track1_AR8 = IF(A8 == 1, band9, band10); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(A8 == 1, band10, band9); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("width2,ColorBlack");
            // The brush strings differ from the A9 to A16 groups, while the condition and tracks
            // keep the same form.
            FormulaData Bar8Buy = FILLRGN(A8 == 1, track1_AR8, track2_AR8); Bar8Buy.SetAttrs("Brush#FF00FFFF");
            FormulaData Bar8Sell = FILLRGN(A8 == 0, track1_AR8, track2_AR8); Bar8Sell.SetAttrs("Brush#FFFF00FF");
            FormulaData track1_AR7 = IF(A7 == 1, band10, band11); track1_AR7.Name = "track1_AR7"; track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = IF(A7 == 1, band11, band10); track2_AR7.Name = "track2_AR7"; track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData Bar7Buy = FILLRGN(A7 == 1, track1_AR7, track2_AR7); Bar7Buy.SetAttrs("Brush#FF00FFFF");
            FormulaData Bar7Sell = FILLRGN(A7 == 0, track1_AR7, track2_AR7); Bar7Sell.SetAttrs("Brush#FFFF00FF");
            // A6 strip, between band11 (12) and band12 (10).
            FormulaData track1_AR6 = IF(A6 == 1, band11, band12); track1_AR6.Name = "track1_AR6"; track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = IF(A6 == 1, band12, band11); track2_AR6.Name = "track2_AR6"; track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData Bar6Buy = FILLRGN(A6 == 1, track1_AR6, track2_AR6); Bar6Buy.SetAttrs("Brush#FF00FFFF");
            FormulaData Bar6Sell = FILLRGN(A6 == 0, track1_AR6, track2_AR6); Bar6Sell.SetAttrs("Brush#FFFF00FF");
            FormulaData track1_AR5 = IF(A5 == 1, band12, band13); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band13, band12); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData Bar5Buy = FILLRGN(A5 == 1, track1_AR5, track2_AR5); Bar5Buy.SetAttrs("Brush#FF00FFFF");
            FormulaData Bar5Sell = FILLRGN(A5 == 0, track1_AR5, track2_AR5); Bar5Sell.SetAttrs("Brush#FFFF00FF");
            // A4 strip, between band13 (8) and band14 (6).
            FormulaData track1_AR4 = IF(A4 == 1, band13, band14); track1_AR4.Name = "track1_AR4"; track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = IF(A4 == 1, band14, band13); track2_AR4.Name = "track2_AR4"; track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData Bar4Buy = FILLRGN(A4 == 1, track1_AR4, track2_AR4); Bar4Buy.SetAttrs("Brush#FF00FFFF");
            FormulaData Bar4Sell = FILLRGN(A4 == 0, track1_AR4, track2_AR4); Bar4Sell.SetAttrs("Brush#FFFF00FF");
            FormulaData track1_AR3 = IF(A3 == 1, band14, band15); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(A3 == 1, band15, band14); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData Bar3Buy = FILLRGN(A3 == 1, track1_AR3, track2_AR3); Bar3Buy.SetAttrs("Brush#FF00FFFF");
            FormulaData Bar3Sell = FILLRGN(A3 == 0, track1_AR3, track2_AR3); Bar3Sell.SetAttrs("Brush#FFFF00FF");
            // A2 strip, between band15 (4) and band16 (2).
            FormulaData track1_AR2 = IF(A2 == 1, band15, band16); track1_AR2.Name = "track1_AR2"; track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = IF(A2 == 1, band16, band15); track2_AR2.Name = "track2_AR2"; track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData Bar2Buy = FILLRGN(A2 == 1, track1_AR2, track2_AR2); Bar2Buy.SetAttrs("Brush#FF00FFFF");
            FormulaData Bar2Sell = FILLRGN(A2 == 0, track1_AR2, track2_AR2); Bar2Sell.SetAttrs("Brush#FFFF00FF");
            // A1, the fastest oscillator EMA(D0,3) − EMA(D0,18), gets the strip between band16 (2)
            // and band17 (0), directly above the Total strip.
            FormulaData track1_AR1 = IF(A1 == 1, band16, band17); track1_AR1.Name = "track1_AR1"; track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = IF(A1 == 1, band17, band16); track2_AR1.Name = "track2_AR1"; track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData Bar1Buy = FILLRGN(A1 == 1, track1_AR1, track2_AR1); Bar1Buy.SetAttrs("Brush#FF00FFFF");
            FormulaData Bar1Sell = FILLRGN(A1 == 0, track1_AR1, track2_AR1); Bar1Sell.SetAttrs("Brush#FFFF00FF");
            // The bottom strip, between band17 (0) and band18 (−2), is driven by whether Total did
            // not drop from the previous bar. An unchanged count counts as a rise, the same tie
            // rule the A flags use. For example, Total going 9 to 9 or 9 to 11 selects the
            // upper-first order, and 9 to 8 selects the swapped order.
            FormulaData track1_AR0 = IF((Total >= REF(Total, 1)), band17, band18); track1_AR0.Name = "track1_AR0"; track1_AR0.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR0 = IF((Total >= REF(Total, 1)), band18, band17); track2_AR0.Name = "track2_AR0"; track2_AR0.SetAttrs("width2,ColorBlack");
            // The buy condition matches the one used for the tracks, and the sell condition is its
            // exact opposite, so each bar gets one of the two fills. This strip has its own brush
            // pair, distinct from both A strip pairs.
            FormulaData Bar0Buy = FILLRGN((Total >= REF(Total, 1)), track1_AR0, track2_AR0); Bar0Buy.SetAttrs("Brush#FF00FF00");
            FormulaData Bar0Sell = FILLRGN((Total < REF(Total, 1)), track1_AR0, track2_AR0); Bar0Sell.SetAttrs("Brush#FF800000");
            // Each of the 34 track lines is passed to SETTEXTVISIBLE with false. The fill series
            // are not passed here.
            SETTEXTVISIBLE(track1_AR1, false);
            SETTEXTVISIBLE(track2_AR1, false);
            SETTEXTVISIBLE(track1_AR2, false);
            SETTEXTVISIBLE(track2_AR2, false);
            SETTEXTVISIBLE(track1_AR3, false);
            SETTEXTVISIBLE(track2_AR3, false);
            SETTEXTVISIBLE(track1_AR4, false);
            SETTEXTVISIBLE(track2_AR4, false);
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR6, false);
            SETTEXTVISIBLE(track2_AR6, false);
            SETTEXTVISIBLE(track1_AR7, false);
            SETTEXTVISIBLE(track2_AR7, false);
            SETTEXTVISIBLE(track1_AR8, false);
            SETTEXTVISIBLE(track2_AR8, false);
            SETTEXTVISIBLE(track1_AR9, false);
            SETTEXTVISIBLE(track2_AR9, false);
            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR11, false);
            SETTEXTVISIBLE(track2_AR11, false);
            SETTEXTVISIBLE(track1_AR12, false);
            SETTEXTVISIBLE(track2_AR12, false);
            SETTEXTVISIBLE(track1_AR13, false);
            SETTEXTVISIBLE(track2_AR13, false);
            SETTEXTVISIBLE(track1_AR14, false);
            SETTEXTVISIBLE(track2_AR14, false);
            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR16, false);
            SETTEXTVISIBLE(track2_AR16, false);
            // The Total strip's tracks are handled last, after the sixteen A strips.
            SETTEXTVISIBLE(track1_AR0, false);
            SETTEXTVISIBLE(track2_AR0, false);
            #endregion Tracker
            // The array lists the strips from top (A16) to bottom (Total), each as track1, track2,
            // buy fill, sell fill. Only series in this array are handed back. Anything computed in
            // Run but left out is not part of the package, so a new strip has to be added here as
            // well as given its own band pair.
            return new FormulaPackage(new FormulaData[] { track1_AR16, track2_AR16, Bar16Buy, Bar16Sell, track1_AR15, track2_AR15, Bar15Buy, Bar15Sell, track1_AR14, track2_AR14, Bar14Buy, Bar14Sell, track1_AR13, track2_AR13, Bar13Buy, Bar13Sell, track1_AR12, track2_AR12, Bar12Buy, Bar12Sell, track1_AR11, track2_AR11, Bar11Buy, Bar11Sell, track1_AR10, track2_AR10, Bar10Buy, Bar10Sell, track1_AR9, track2_AR9, Bar9Buy, Bar9Sell, track1_AR8, track2_AR8, Bar8Buy, Bar8Sell, track1_AR7, track2_AR7, Bar7Buy, Bar7Sell, track1_AR6, track2_AR6, Bar6Buy, Bar6Sell, track1_AR5, track2_AR5, Bar5Buy, Bar5Sell, track1_AR4, track2_AR4, Bar4Buy, Bar4Sell, track1_AR3, track2_AR3, Bar3Buy, Bar3Sell, track1_AR2, track2_AR2, Bar2Buy, Bar2Sell, track1_AR1, track2_AR1, Bar1Buy, Bar1Sell, track1_AR0, track2_AR0, Bar0Buy, Bar0Sell }, "");
        }

        /// <summary>
        /// Name reported for this formula, a fixed string.
        /// </summary>
        public override string LongName { get { return "Bands"; } }
        /// <summary>
        /// Description is an empty string.
        /// </summary>
        public override string Description { get { return ""; } }
    }
}
