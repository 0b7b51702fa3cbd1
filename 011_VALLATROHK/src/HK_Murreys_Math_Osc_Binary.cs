/*
 * For each bar, measures where the close sits inside sixteen high–low windows of 4 to 128 bars and
 * draws the results as horizontal strips on a fixed scale. Each window's midpoint and half-range
 * turn the close into an oscillator that reads -1 at the window low, 0 at the midpoint and +1 at
 * the window high. Eight nested threshold flags per oscillator switch colour fills on and off
 * between band levels spaced 2 apart from 34 down to -2. The longest window is at the top, and two
 * extra single-fill strips sit above the 64-bar and 32-bar strips. Run stores the provider first,
 * builds every series in one pass and returns only the strip outlines and fills.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the study in the HK user category. The class declares no fields of its own, so each
    /// Run call rebuilds every series from the provider it is given and keeps nothing between
    /// calls.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Murreys_Math_Osc_Binary : FormulaBase
    {
        /// <summary>
        /// Does nothing. All setup happens in Run, so creating an instance needs no provider and
        /// computes nothing.
        /// </summary>
        public HK_Murreys_Math_Osc_Binary()
        {
        }

        /// <summary>
        /// Turns the provider's bars into 166 plot series: 36 outline lines and 130 conditional
        /// fills. The work has four stages, each feeding the next: window highs, lows and
        /// midpoints; one scaled oscillator per window; eight band flags per oscillator; and the
        /// strip geometry with its fills. Only the last stage goes into the returned package,
        /// listed from the top strip to the bottom. The earlier series exist only as inputs to it.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Keep this assignment first. Every HIGH, LOW and CLOSE read and every HHV and LLV
            // call below comes after it, so each series in this call is built after the given
            // provider is in place.
            DataProvider = DP;

            // One eighth, used in two ways. Times a range and then times 4, it gives half that
            // range, which places the midlines. Times 2, 4, 6 and 8, it gives the flag cut-offs
            // 0.25, 0.5, 0.75 and 1.0 on the oscillator scale. Changing this one value moves the
            // midlines and every flag threshold together.
            FormulaData mult = 0.125;
            mult.Name = "mult";
            // Window a covers 4 bars. Its highest high and lowest low bound the range that the
            // close is measured against. Worked example: hia 110 and loa 90 give rangea 20,
            // multipliera 2.5 and midlinea 90 + 2.5 * 4 = 100.
            FormulaData hia = HHV(HIGH, 4);
            hia.Name = "hia";
            FormulaData loa = LLV(LOW, 4);
            loa.Name = "loa";
            // Not negative as long as the highest high is at or above the lowest low. It is zero
            // only over a flat window, and that zero becomes the divisor in oscillatora.
            FormulaData rangea = hia - loa;
            rangea.Name = "rangea";
            // An eighth of the range. It is only used here multiplied by 4, so the step itself
            // never reaches the output.
            FormulaData multipliera = rangea * mult;
            multipliera.Name = "multipliera";
            // Loa plus four eighths of the range, which equals (hia + loa) / 2, the window's
            // midpoint.
            FormulaData midlinea = loa + multipliera * 4;
            midlinea.Name = "midlinea";
            // Window b covers 8 bars and repeats the same four steps. Every later block keeps this
            // shape and changes only the length passed to HHV and LLV. Window b's results feed the
            // second strip from the bottom, band17 to band18 (2 down to 0).
            FormulaData hib = HHV(HIGH, 8);
            hib.Name = "hib";
            FormulaData lob = LLV(LOW, 8);
            lob.Name = "lob";
            FormulaData rangeb = hib - lob;
            rangeb.Name = "rangeb";
            FormulaData multiplierb = rangeb * mult;
            multiplierb.Name = "multiplierb";
            FormulaData midlineb = lob + multiplierb * 4;
            midlineb.Name = "midlineb";
            // Window c covers 12 bars. The lengths so far grow by 4 each time. This window feeds
            // the strip from band16 to band17 (4 down to 2).
            FormulaData hic = HHV(HIGH, 12);
            hic.Name = "hic";
            FormulaData loc = LLV(LOW, 12);
            loc.Name = "loc";
            FormulaData rangec = hic - loc;
            rangec.Name = "rangec";
            FormulaData multiplierc = rangec * mult;
            multiplierc.Name = "multiplierc";
            FormulaData midlinec = loc + multiplierc * 4;
            midlinec.Name = "midlinec";
            // Window d covers 16 bars and feeds the strip from band15 to band16 (6 down to 4).
            FormulaData hid = HHV(HIGH, 16);
            hid.Name = "hid";
            FormulaData lod = LLV(LOW, 16);
            lod.Name = "lod";
            FormulaData ranged = hid - lod;
            ranged.Name = "ranged";
            FormulaData multiplierd = ranged * mult;
            multiplierd.Name = "multiplierd";
            FormulaData midlined = lod + multiplierd * 4;
            midlined.Name = "midlined";
            // Window e covers 20 bars and feeds the strip from band14 to band15 (8 down to 6).
            FormulaData hie = HHV(HIGH, 20);
            hie.Name = "hie";
            FormulaData loe = LLV(LOW, 20);
            loe.Name = "loe";
            FormulaData rangee = hie - loe;
            rangee.Name = "rangee";
            FormulaData multipliere = rangee * mult;
            multipliere.Name = "multipliere";
            FormulaData midlinee = loe + multipliere * 4;
            midlinee.Name = "midlinee";
            // Window f covers 24 bars and feeds the strip from band13 to band14 (10 down to 8).
            FormulaData hif = HHV(HIGH, 24);
            hif.Name = "hif";
            FormulaData lof = LLV(LOW, 24);
            lof.Name = "lof";
            FormulaData rangef = hif - lof;
            rangef.Name = "rangef";
            FormulaData multiplierf = rangef * mult;
            multiplierf.Name = "multiplierf";
            FormulaData midlinef = lof + multiplierf * 4;
            midlinef.Name = "midlinef";
            // Window g covers 28 bars and feeds the strip from band12 to band13 (12 down to 10).
            // Log is just a variable name here: the window's lowest low.
            FormulaData hig = HHV(HIGH, 28);
            hig.Name = "hig";
            FormulaData log = LLV(LOW, 28);
            log.Name = "log";
            FormulaData rangeg = hig - log;
            rangeg.Name = "rangeg";
            FormulaData multiplierg = rangeg * mult;
            multiplierg.Name = "multiplierg";
            FormulaData midlineg = log + multiplierg * 4;
            midlineg.Name = "midlineg";
            // Window h covers 32 bars. It is the last length in steps of 4 and the only window
            // besides l that feeds two strips. Its eight-fill strip runs from band11 to band12 (14
            // down to 12), and its single-fill strip runs from band10 to band11 (16 down to 14).
            FormulaData hih = HHV(HIGH, 32);
            hih.Name = "hih";
            FormulaData loh = LLV(LOW, 32);
            loh.Name = "loh";
            FormulaData rangeh = hih - loh;
            rangeh.Name = "rangeh";
            FormulaData multiplierh = rangeh * mult;
            multiplierh.Name = "multiplierh";
            FormulaData midlineh = loh + multiplierh * 4;
            midlineh.Name = "midlineh";
            // Window i covers 40 bars. From here the lengths grow by 8 (40, 48, 56, 64). This
            // window feeds the strip from band9 to band10 (18 down to 16).
            FormulaData hii = HHV(HIGH, 40);
            hii.Name = "hii";
            FormulaData loi = LLV(LOW, 40);
            loi.Name = "loi";
            FormulaData rangei = hii - loi;
            rangei.Name = "rangei";
            FormulaData multiplieri = rangei * mult;
            multiplieri.Name = "multiplieri";
            FormulaData midlinei = loi + multiplieri * 4;
            midlinei.Name = "midlinei";
            // Window j covers 48 bars and feeds the strip from band8 to band9 (20 down to 18).
            FormulaData hij = HHV(HIGH, 48);
            hij.Name = "hij";
            FormulaData loj = LLV(LOW, 48);
            loj.Name = "loj";
            FormulaData rangej = hij - loj;
            rangej.Name = "rangej";
            FormulaData multiplierj = rangej * mult;
            multiplierj.Name = "multiplierj";
            FormulaData midlinej = loj + multiplierj * 4;
            midlinej.Name = "midlinej";
            // Window k covers 56 bars and feeds the strip from band7 to band8 (22 down to 20).
            FormulaData hik = HHV(HIGH, 56);
            hik.Name = "hik";
            FormulaData lok = LLV(LOW, 56);
            lok.Name = "lok";
            FormulaData rangek = hik - lok;
            rangek.Name = "rangek";
            FormulaData multiplierk = rangek * mult;
            multiplierk.Name = "multiplierk";
            FormulaData midlinek = lok + multiplierk * 4;
            midlinek.Name = "midlinek";
            // Window l covers 64 bars and, like window h, feeds two strips. Its eight-fill strip
            // runs from band6 to band7 (24 down to 22), and its single-fill strip runs from band5
            // to band6 (26 down to 24).
            FormulaData hil = HHV(HIGH, 64);
            hil.Name = "hil";
            FormulaData lol = LLV(LOW, 64);
            lol.Name = "lol";
            FormulaData rangel = hil - lol;
            rangel.Name = "rangel";
            FormulaData multiplierl = rangel * mult;
            multiplierl.Name = "multiplierl";
            FormulaData midlinel = lol + multiplierl * 4;
            midlinel.Name = "midlinel";
            // Window m covers 80 bars. From here the lengths grow by 16 (80, 96, 112, 128). This
            // window feeds the strip from band4 to band5 (28 down to 26).
            FormulaData him = HHV(HIGH, 80);
            him.Name = "him";
            FormulaData lom = LLV(LOW, 80);
            lom.Name = "lom";
            FormulaData rangem = him - lom;
            rangem.Name = "rangem";
            FormulaData multiplierm = rangem * mult;
            multiplierm.Name = "multiplierm";
            FormulaData midlinem = lom + multiplierm * 4;
            midlinem.Name = "midlinem";
            // Window n covers 96 bars and feeds the strip from band3 to band4 (30 down to 28).
            FormulaData hin = HHV(HIGH, 96);
            hin.Name = "hin";
            FormulaData lon = LLV(LOW, 96);
            lon.Name = "lon";
            FormulaData rangen = hin - lon;
            rangen.Name = "rangen";
            FormulaData multipliern = rangen * mult;
            multipliern.Name = "multipliern";
            FormulaData midlinen = lon + multipliern * 4;
            midlinen.Name = "midlinen";
            // Window o covers 112 bars and feeds the strip from band2 to band3 (32 down to 30).
            FormulaData hio = HHV(HIGH, 112);
            hio.Name = "hio";
            FormulaData loo = LLV(LOW, 112);
            loo.Name = "loo";
            FormulaData rangeo = hio - loo;
            rangeo.Name = "rangeo";
            FormulaData multipliero = rangeo * mult;
            multipliero.Name = "multipliero";
            FormulaData midlineo = loo + multipliero * 4;
            midlineo.Name = "midlineo";
            // Window p covers 128 bars, the longest, and feeds the top strip from band1 to band2
            // (34 down to 32).
            FormulaData hip = HHV(HIGH, 128);
            hip.Name = "hip";
            FormulaData lop = LLV(LOW, 128);
            lop.Name = "lop";
            FormulaData rangep = hip - lop;
            rangep.Name = "rangep";
            FormulaData multiplierp = rangep * mult;
            multiplierp.Name = "multiplierp";
            FormulaData midlinep = lop + multiplierp * 4;
            midlinep.Name = "midlinep";
            // Gives the close's distance from midlinea in units of half the range. With the
            // example window (midline 100, half-range 10), a close of 105 gives 0.5, 100 gives 0,
            // 90 gives -1 and 110 gives +1. A flat window makes rangea / 2 zero.
            FormulaData oscillatora = (CLOSE - midlinea) / (rangea / 2);
            oscillatora.Name = "oscillatora";
            // The same formula for windows b through p. Each oscillator uses only its own window's
            // midline and range plus the shared CLOSE series. Adding a window means adding a block
            // above and a line here, and the flags and strips below do not change.
            FormulaData oscillatorb = (CLOSE - midlineb) / (rangeb / 2);
            oscillatorb.Name = "oscillatorb";
            FormulaData oscillatorc = (CLOSE - midlinec) / (rangec / 2);
            oscillatorc.Name = "oscillatorc";
            FormulaData oscillatord = (CLOSE - midlined) / (ranged / 2);
            oscillatord.Name = "oscillatord";
            FormulaData oscillatore = (CLOSE - midlinee) / (rangee / 2);
            oscillatore.Name = "oscillatore";
            FormulaData oscillatorf = (CLOSE - midlinef) / (rangef / 2);
            oscillatorf.Name = "oscillatorf";
            FormulaData oscillatorg = (CLOSE - midlineg) / (rangeg / 2);
            oscillatorg.Name = "oscillatorg";
            FormulaData oscillatorh = (CLOSE - midlineh) / (rangeh / 2);
            oscillatorh.Name = "oscillatorh";
            FormulaData oscillatori = (CLOSE - midlinei) / (rangei / 2);
            oscillatori.Name = "oscillatori";
            FormulaData oscillatorj = (CLOSE - midlinej) / (rangej / 2);
            oscillatorj.Name = "oscillatorj";
            FormulaData oscillatork = (CLOSE - midlinek) / (rangek / 2);
            oscillatork.Name = "oscillatork";
            FormulaData oscillatorl = (CLOSE - midlinel) / (rangel / 2);
            oscillatorl.Name = "oscillatorl";
            FormulaData oscillatorm = (CLOSE - midlinem) / (rangem / 2);
            oscillatorm.Name = "oscillatorm";
            FormulaData oscillatorn = (CLOSE - midlinen) / (rangen / 2);
            oscillatorn.Name = "oscillatorn";
            FormulaData oscillatoro = (CLOSE - midlineo) / (rangeo / 2);
            oscillatoro.Name = "oscillatoro";
            FormulaData oscillatorp = (CLOSE - midlinep) / (rangep / 2);
            oscillatorp.Name = "oscillatorp";
            // First of four above-zero flags for window a. Each is true only when oscillatora is
            // above zero and below 0.25, 0.5, 0.75 or 1.0. The intervals nest rather than split
            // the range: 0.1 sets aa, ba, ca and da; 0.5 sets only ca and da, because 0.5 is not
            // below 0.5; 0.9 sets only da. A value of exactly 0, or of 1 or more, sets none of
            // them.
            FormulaData aa = oscillatora > 0 & oscillatora < mult * 2;
            aa.Name = "aa";
            FormulaData ba = oscillatora > 0 & oscillatora < mult * 4;
            ba.Name = "ba";
            FormulaData ca = oscillatora > 0 & oscillatora < mult * 6;
            ca.Name = "ca";
            // Da is the widest above-zero flag and covers the other three. Any bar where aa, ba or
            // ca holds also has da set.
            FormulaData da = oscillatora > 0 & oscillatora < mult * 8;
            da.Name = "da";
            // Window b's above-zero flags. Each later group of four uses the same cut-offs, with
            // a, b, c and d followed by the window letter. The groups for windows o and p end in
            // ddo and ddp instead.
            FormulaData ab = oscillatorb > 0 & oscillatorb < mult * 2;
            ab.Name = "ab";
            FormulaData bb = oscillatorb > 0 & oscillatorb < mult * 4;
            bb.Name = "bb";
            FormulaData cb = oscillatorb > 0 & oscillatorb < mult * 6;
            cb.Name = "cb";
            FormulaData db = oscillatorb > 0 & oscillatorb < mult * 8;
            db.Name = "db";
            FormulaData ac = oscillatorc > 0 & oscillatorc < mult * 2;
            ac.Name = "ac";
            FormulaData bc = oscillatorc > 0 & oscillatorc < mult * 4;
            bc.Name = "bc";
            FormulaData cc = oscillatorc > 0 & oscillatorc < mult * 6;
            cc.Name = "cc";
            FormulaData dc = oscillatorc > 0 & oscillatorc < mult * 8;
            dc.Name = "dc";
            // Window d's above-zero flags use the name dd for the widest one. It is a local flag
            // like the others, not a second d.
            FormulaData ad = oscillatord > 0 & oscillatord < mult * 2;
            ad.Name = "ad";
            FormulaData bd = oscillatord > 0 & oscillatord < mult * 4;
            bd.Name = "bd";
            FormulaData cd = oscillatord > 0 & oscillatord < mult * 6;
            cd.Name = "cd";
            FormulaData dd = oscillatord > 0 & oscillatord < mult * 8;
            dd.Name = "dd";
            FormulaData ae = oscillatore > 0 & oscillatore < mult * 2;
            ae.Name = "ae";
            FormulaData be = oscillatore > 0 & oscillatore < mult * 4;
            be.Name = "be";
            FormulaData ce = oscillatore > 0 & oscillatore < mult * 6;
            ce.Name = "ce";
            FormulaData de = oscillatore > 0 & oscillatore < mult * 8;
            de.Name = "de";
            FormulaData af = oscillatorf > 0 & oscillatorf < mult * 2;
            af.Name = "af";
            FormulaData bf = oscillatorf > 0 & oscillatorf < mult * 4;
            bf.Name = "bf";
            FormulaData cf = oscillatorf > 0 & oscillatorf < mult * 6;
            cf.Name = "cf";
            FormulaData df = oscillatorf > 0 & oscillatorf < mult * 8;
            df.Name = "df";
            // Window g's above-zero flags, the same four cut-offs applied to oscillatorg.
            FormulaData ag = oscillatorg > 0 & oscillatorg < mult * 2;
            ag.Name = "ag";
            FormulaData bg = oscillatorg > 0 & oscillatorg < mult * 4;
            bg.Name = "bg";
            FormulaData cg = oscillatorg > 0 & oscillatorg < mult * 6;
            cg.Name = "cg";
            FormulaData dg = oscillatorg > 0 & oscillatorg < mult * 8;
            dg.Name = "dg";
            FormulaData ah = oscillatorh > 0 & oscillatorh < mult * 2;
            ah.Name = "ah";
            FormulaData bh = oscillatorh > 0 & oscillatorh < mult * 4;
            bh.Name = "bh";
            FormulaData ch = oscillatorh > 0 & oscillatorh < mult * 6;
            ch.Name = "ch";
            FormulaData dh = oscillatorh > 0 & oscillatorh < mult * 8;
            dh.Name = "dh";
            FormulaData ai = oscillatori > 0 & oscillatori < mult * 2;
            ai.Name = "ai";
            FormulaData bi = oscillatori > 0 & oscillatori < mult * 4;
            bi.Name = "bi";
            FormulaData ci = oscillatori > 0 & oscillatori < mult * 6;
            ci.Name = "ci";
            FormulaData di = oscillatori > 0 & oscillatori < mult * 8;
            di.Name = "di";
            FormulaData aj = oscillatorj > 0 & oscillatorj < mult * 2;
            aj.Name = "aj";
            FormulaData bj = oscillatorj > 0 & oscillatorj < mult * 4;
            bj.Name = "bj";
            FormulaData cj = oscillatorj > 0 & oscillatorj < mult * 6;
            cj.Name = "cj";
            FormulaData dj = oscillatorj > 0 & oscillatorj < mult * 8;
            dj.Name = "dj";
            FormulaData ak = oscillatork > 0 & oscillatork < mult * 2;
            ak.Name = "ak";
            FormulaData bk = oscillatork > 0 & oscillatork < mult * 4;
            bk.Name = "bk";
            FormulaData ck = oscillatork > 0 & oscillatork < mult * 6;
            ck.Name = "ck";
            FormulaData dk = oscillatork > 0 & oscillatork < mult * 8;
            dk.Name = "dk";
            // Window l's above-zero flags. The 64-bar window's flags feed two strips, so these
            // four are used both in the single combined fill and in the four above-zero fills
            // below it.
            FormulaData al = oscillatorl > 0 & oscillatorl < mult * 2;
            al.Name = "al";
            FormulaData bl = oscillatorl > 0 & oscillatorl < mult * 4;
            bl.Name = "bl";
            FormulaData cl = oscillatorl > 0 & oscillatorl < mult * 6;
            cl.Name = "cl";
            FormulaData dl = oscillatorl > 0 & oscillatorl < mult * 8;
            dl.Name = "dl";
            FormulaData am = oscillatorm > 0 & oscillatorm < mult * 2;
            am.Name = "am";
            FormulaData bm = oscillatorm > 0 & oscillatorm < mult * 4;
            bm.Name = "bm";
            FormulaData cm = oscillatorm > 0 & oscillatorm < mult * 6;
            cm.Name = "cm";
            FormulaData dm = oscillatorm > 0 & oscillatorm < mult * 8;
            dm.Name = "dm";
            FormulaData an = oscillatorn > 0 & oscillatorn < mult * 2;
            an.Name = "an";
            FormulaData bn = oscillatorn > 0 & oscillatorn < mult * 4;
            bn.Name = "bn";
            FormulaData cn = oscillatorn > 0 & oscillatorn < mult * 6;
            cn.Name = "cn";
            FormulaData dn = oscillatorn > 0 & oscillatorn < mult * 8;
            dn.Name = "dn";
            FormulaData ao = oscillatoro > 0 & oscillatoro < mult * 2;
            ao.Name = "ao";
            FormulaData bo = oscillatoro > 0 & oscillatoro < mult * 4;
            bo.Name = "bo";
            FormulaData co = oscillatoro > 0 & oscillatoro < mult * 6;
            co.Name = "co";
            // Ddo holds when 0 < oscillatoro < 1, the same rule as every fourth above-zero flag.
            FormulaData ddo = oscillatoro > 0 & oscillatoro < mult * 8;
            ddo.Name = "ddo";
            FormulaData ap = oscillatorp > 0 & oscillatorp < mult * 2;
            ap.Name = "ap";
            FormulaData bp = oscillatorp > 0 & oscillatorp < mult * 4;
            bp.Name = "bp";
            FormulaData cp = oscillatorp > 0 & oscillatorp < mult * 6;
            cp.Name = "cp";
            // Ddp holds when 0 < oscillatorp < 1. It covers ap, bp and cp, so it is true whenever
            // any of them is.
            FormulaData ddp = oscillatorp > 0 & oscillatorp < mult * 8;
            ddp.Name = "ddp";
            // Mirror flags below zero: za, ya, xa and wa hold when oscillatora is negative and
            // above -0.25, -0.5, -0.75 or -1.0. They nest the same way, so -0.6 sets xa and wa
            // only. In -mult * 2, the unary minus applies before the multiplication, giving -0.25.
            FormulaData za = oscillatora < 0 & oscillatora > -mult * 2;
            za.Name = "za";
            FormulaData ya = oscillatora < 0 & oscillatora > -mult * 4;
            ya.Name = "ya";
            FormulaData xa = oscillatora < 0 & oscillatora > -mult * 6;
            xa.Name = "xa";
            // Wa holds when -1 < oscillatora < 0 and covers the other three below-zero flags. Da
            // or wa is therefore true exactly when oscillatora is non-zero and strictly inside -1
            // to 1.
            FormulaData wa = oscillatora < 0 & oscillatora > -mult * 8;
            wa.Name = "wa";
            // Window b's below-zero flags. Each later group of four uses z, y, x and w followed by
            // the window letter.
            FormulaData zb = oscillatorb < 0 & oscillatorb > -mult * 2;
            zb.Name = "zb";
            FormulaData yb = oscillatorb < 0 & oscillatorb > -mult * 4;
            yb.Name = "yb";
            FormulaData xb = oscillatorb < 0 & oscillatorb > -mult * 6;
            xb.Name = "xb";
            FormulaData wb = oscillatorb < 0 & oscillatorb > -mult * 8;
            wb.Name = "wb";
            FormulaData zc = oscillatorc < 0 & oscillatorc > -mult * 2;
            zc.Name = "zc";
            FormulaData yc = oscillatorc < 0 & oscillatorc > -mult * 4;
            yc.Name = "yc";
            FormulaData xc = oscillatorc < 0 & oscillatorc > -mult * 6;
            xc.Name = "xc";
            FormulaData wc = oscillatorc < 0 & oscillatorc > -mult * 8;
            wc.Name = "wc";
            FormulaData zd = oscillatord < 0 & oscillatord > -mult * 2;
            zd.Name = "zd";
            FormulaData yd = oscillatord < 0 & oscillatord > -mult * 4;
            yd.Name = "yd";
            FormulaData xd = oscillatord < 0 & oscillatord > -mult * 6;
            xd.Name = "xd";
            FormulaData wd = oscillatord < 0 & oscillatord > -mult * 8;
            wd.Name = "wd";
            FormulaData ze = oscillatore < 0 & oscillatore > -mult * 2;
            ze.Name = "ze";
            FormulaData ye = oscillatore < 0 & oscillatore > -mult * 4;
            ye.Name = "ye";
            FormulaData xe = oscillatore < 0 & oscillatore > -mult * 6;
            xe.Name = "xe";
            FormulaData we = oscillatore < 0 & oscillatore > -mult * 8;
            we.Name = "we";
            FormulaData zf = oscillatorf < 0 & oscillatorf > -mult * 2;
            zf.Name = "zf";
            FormulaData yf = oscillatorf < 0 & oscillatorf > -mult * 4;
            yf.Name = "yf";
            FormulaData xf = oscillatorf < 0 & oscillatorf > -mult * 6;
            xf.Name = "xf";
            FormulaData wf = oscillatorf < 0 & oscillatorf > -mult * 8;
            wf.Name = "wf";
            FormulaData zg = oscillatorg < 0 & oscillatorg > -mult * 2;
            zg.Name = "zg";
            FormulaData yg = oscillatorg < 0 & oscillatorg > -mult * 4;
            yg.Name = "yg";
            FormulaData xg = oscillatorg < 0 & oscillatorg > -mult * 6;
            xg.Name = "xg";
            FormulaData wg = oscillatorg < 0 & oscillatorg > -mult * 8;
            wg.Name = "wg";
            FormulaData zh = oscillatorh < 0 & oscillatorh > -mult * 2;
            zh.Name = "zh";
            FormulaData yh = oscillatorh < 0 & oscillatorh > -mult * 4;
            yh.Name = "yh";
            FormulaData xh = oscillatorh < 0 & oscillatorh > -mult * 6;
            xh.Name = "xh";
            FormulaData wh = oscillatorh < 0 & oscillatorh > -mult * 8;
            wh.Name = "wh";
            FormulaData zi = oscillatori < 0 & oscillatori > -mult * 2;
            zi.Name = "zi";
            FormulaData yi = oscillatori < 0 & oscillatori > -mult * 4;
            yi.Name = "yi";
            FormulaData xi = oscillatori < 0 & oscillatori > -mult * 6;
            xi.Name = "xi";
            FormulaData wi = oscillatori < 0 & oscillatori > -mult * 8;
            wi.Name = "wi";
            FormulaData zj = oscillatorj < 0 & oscillatorj > -mult * 2;
            zj.Name = "zj";
            FormulaData yj = oscillatorj < 0 & oscillatorj > -mult * 4;
            yj.Name = "yj";
            FormulaData xj = oscillatorj < 0 & oscillatorj > -mult * 6;
            xj.Name = "xj";
            FormulaData wj = oscillatorj < 0 & oscillatorj > -mult * 8;
            wj.Name = "wj";
            FormulaData zk = oscillatork < 0 & oscillatork > -mult * 2;
            zk.Name = "zk";
            FormulaData yk = oscillatork < 0 & oscillatork > -mult * 4;
            yk.Name = "yk";
            FormulaData xk = oscillatork < 0 & oscillatork > -mult * 6;
            xk.Name = "xk";
            FormulaData wk = oscillatork < 0 & oscillatork > -mult * 8;
            wk.Name = "wk";
            // Window l's below-zero flags, used by both of the 64-bar window's strips.
            FormulaData zl = oscillatorl < 0 & oscillatorl > -mult * 2;
            zl.Name = "zl";
            FormulaData yl = oscillatorl < 0 & oscillatorl > -mult * 4;
            yl.Name = "yl";
            FormulaData xl = oscillatorl < 0 & oscillatorl > -mult * 6;
            xl.Name = "xl";
            FormulaData wl = oscillatorl < 0 & oscillatorl > -mult * 8;
            wl.Name = "wl";
            FormulaData zm = oscillatorm < 0 & oscillatorm > -mult * 2;
            zm.Name = "zm";
            FormulaData ym = oscillatorm < 0 & oscillatorm > -mult * 4;
            ym.Name = "ym";
            FormulaData xm = oscillatorm < 0 & oscillatorm > -mult * 6;
            xm.Name = "xm";
            FormulaData wm = oscillatorm < 0 & oscillatorm > -mult * 8;
            wm.Name = "wm";
            FormulaData zn = oscillatorn < 0 & oscillatorn > -mult * 2;
            zn.Name = "zn";
            FormulaData yn = oscillatorn < 0 & oscillatorn > -mult * 4;
            yn.Name = "yn";
            FormulaData xn = oscillatorn < 0 & oscillatorn > -mult * 6;
            xn.Name = "xn";
            FormulaData wn = oscillatorn < 0 & oscillatorn > -mult * 8;
            wn.Name = "wn";
            FormulaData zo = oscillatoro < 0 & oscillatoro > -mult * 2;
            zo.Name = "zo";
            FormulaData yo = oscillatoro < 0 & oscillatoro > -mult * 4;
            yo.Name = "yo";
            FormulaData xo = oscillatoro < 0 & oscillatoro > -mult * 6;
            xo.Name = "xo";
            FormulaData wo = oscillatoro < 0 & oscillatoro > -mult * 8;
            wo.Name = "wo";
            // The last below-zero group, for the 128-bar window that feeds the top strip.
            FormulaData zp = oscillatorp < 0 & oscillatorp > -mult * 2;
            zp.Name = "zp";
            FormulaData yp = oscillatorp < 0 & oscillatorp > -mult * 4;
            yp.Name = "yp";
            FormulaData xp = oscillatorp < 0 & oscillatorp > -mult * 6;
            xp.Name = "xp";
            FormulaData wp = oscillatorp < 0 & oscillatorp > -mult * 8;
            wp.Name = "wp";
            // Strip layout: the scale runs from hv at 36 down to lv at 0 and is cut into wide = 18
            // slots. Changing any of the three resizes every strip.
            FormulaData wide = 18;
            wide.Name = "wide";
            FormulaData lv = 0;
            lv.Name = "lv";
            FormulaData hv = 36;
            hv.Name = "hv";
            // (36 - 0) / 18 = 2, the height of each strip.
            FormulaData BandWidth = (hv - lv) / wide;
            BandWidth.Name = "BandWidth";
            // Each band sits one BandWidth below the previous one, so band n = 36 - 2n: band1 is
            // 34, band2 is 32, and so on down to band18 at 0. Each consecutive pair bounds one
            // strip.
            FormulaData band1 = hv - BandWidth;
            band1.Name = "band1";
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            FormulaData band12 = band11 - BandWidth;
            band12.Name = "band12";
            FormulaData band13 = band12 - BandWidth;
            band13.Name = "band13";
            FormulaData band14 = band13 - BandWidth;
            band14.Name = "band14";
            FormulaData band15 = band14 - BandWidth;
            band15.Name = "band15";
            FormulaData band16 = band15 - BandWidth;
            band16.Name = "band16";
            FormulaData band17 = band16 - BandWidth;
            band17.Name = "band17";
            FormulaData band18 = band17 - BandWidth;
            band18.Name = "band18";
            // Band19 goes one step past lv to -2, so the bottom strip (band18 to band19) lies
            // below zero. Eighteen strips need nineteen edges.
            FormulaData band19 = band18 - BandWidth;
            band19.Name = "band19";
            // Top strip, for the 128-bar window. The eight-flag test is equivalent to ddp | wp,
            // that is 0 < |oscillatorp| < 1. Both branches pick band1 and band2, only swapped, so
            // the two outlines always bound 34 to 32. The test only decides which of the two
            // series holds the upper level.
            FormulaData track1_AR18 = IF(ap | bp | cp | ddp | zp | yp | xp | wp, band1, band2);
            track1_AR18.Name = "track1_AR18";
            // Line settings for this outline. Every outline in the study uses the same settings
            // string.
            track1_AR18.SetAttrs("width2,ColorBlack");
            // The mirror of track1_AR18: on every bar it takes whichever of band1 and band2
            // track1_AR18 did not.
            FormulaData track2_AR18 = IF(ap | bp | cp | ddp | zp | yp | xp | wp, band2, band1);
            track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs("width2,ColorBlack");
            // One fill per flag between this strip's two outlines, drawn on bars where that flag
            // holds. Because the flags nest, a close just above the window midpoint fires all four
            // above-zero fills together, while one near the window high fires only the last. The
            // four brushes differ only in their first two hex digits (10, 40, 65, 95), so the
            // number of brushes laid on the strip grows as the oscillator nears zero.
            FormulaData bin_ar07 = FILLRGN(ap, track1_AR18, track2_AR18);
            bin_ar07.SetAttrs("ExtendLR,Brush#10008000");
            FormulaData bin_ar08 = FILLRGN(bp, track1_AR18, track2_AR18);
            bin_ar08.SetAttrs("ExtendLR,Brush#40008000");
            FormulaData bin_ar09 = FILLRGN(cp, track1_AR18, track2_AR18);
            bin_ar09.SetAttrs("ExtendLR,Brush#65008000");
            FormulaData bin_ar10 = FILLRGN(ddp, track1_AR18, track2_AR18);
            bin_ar10.SetAttrs("ExtendLR,Brush#95008000");
            // Below-zero fills use a second shared colour with the same four leading-digit steps.
            // The sign of the oscillator picks the colour, and its closeness to zero picks how
            // many fills stack on the strip.
            FormulaData bin_ar11 = FILLRGN(zp, track1_AR18, track2_AR18);
            bin_ar11.SetAttrs("ExtendLR,Brush#10FF0000");
            FormulaData bin_ar12 = FILLRGN(yp, track1_AR18, track2_AR18);
            bin_ar12.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData bin_ar13 = FILLRGN(xp, track1_AR18, track2_AR18);
            bin_ar13.SetAttrs("ExtendLR,Brush#65FF0000");
            FormulaData bin_ar14 = FILLRGN(wp, track1_AR18, track2_AR18);
            bin_ar14.SetAttrs("ExtendLR,Brush#95FF0000");
            // Strip for the 112-bar window, band2 to band3 (32 down to 30). It has the same
            // outline swap and the same eight fills as the strip above.
            FormulaData track1_AR17 = IF(ao | bo | co | ddo | zo | yo | xo | wo, band2, band3);
            track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR17 = IF(ao | bo | co | ddo | zo | yo | xo | wo, band3, band2);
            track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs("width2,ColorBlack");
            FormulaData bin_ar15 = FILLRGN(ao, track1_AR17, track2_AR17);
            bin_ar15.SetAttrs("ExtendLR,Brush#10008000");
            FormulaData bin_ar16 = FILLRGN(bo, track1_AR17, track2_AR17);
            bin_ar16.SetAttrs("ExtendLR,Brush#40008000");
            FormulaData bin_ar17 = FILLRGN(co, track1_AR17, track2_AR17);
            bin_ar17.SetAttrs("ExtendLR,Brush#65008000");
            FormulaData bin_ar18 = FILLRGN(ddo, track1_AR17, track2_AR17);
            bin_ar18.SetAttrs("ExtendLR,Brush#95008000");
            FormulaData bin_ar19 = FILLRGN(zo, track1_AR17, track2_AR17);
            bin_ar19.SetAttrs("ExtendLR,Brush#10FF0000");
            FormulaData bin_ar20 = FILLRGN(yo, track1_AR17, track2_AR17);
            bin_ar20.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData bin_ar21 = FILLRGN(xo, track1_AR17, track2_AR17);
            bin_ar21.SetAttrs("ExtendLR,Brush#65FF0000");
            FormulaData bin_ar22 = FILLRGN(wo, track1_AR17, track2_AR17);
            bin_ar22.SetAttrs("ExtendLR,Brush#95FF0000");
            // Strip for the 96-bar window, band3 to band4 (30 down to 28).
            FormulaData track1_AR16 = IF(an | bn | cn | dn | zn | yn | xn | wn, band3, band4);
            track1_AR16.Name = "track1_AR16";
            track1_AR16.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR16 = IF(an | bn | cn | dn | zn | yn | xn | wn, band4, band3);
            track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs("width2,ColorBlack");
            FormulaData bin_ar23 = FILLRGN(an, track1_AR16, track2_AR16);
            bin_ar23.SetAttrs("ExtendLR,Brush#10008000");
            FormulaData bin_ar24 = FILLRGN(bn, track1_AR16, track2_AR16);
            bin_ar24.SetAttrs("ExtendLR,Brush#40008000");
            FormulaData bin_ar25 = FILLRGN(cn, track1_AR16, track2_AR16);
            bin_ar25.SetAttrs("ExtendLR,Brush#65008000");
            FormulaData bin_ar26 = FILLRGN(dn, track1_AR16, track2_AR16);
            bin_ar26.SetAttrs("ExtendLR,Brush#95008000");
            FormulaData bin_ar27 = FILLRGN(zn, track1_AR16, track2_AR16);
            bin_ar27.SetAttrs("ExtendLR,Brush#10FF0000");
            FormulaData bin_ar28 = FILLRGN(yn, track1_AR16, track2_AR16);
            bin_ar28.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData bin_ar29 = FILLRGN(xn, track1_AR16, track2_AR16);
            bin_ar29.SetAttrs("ExtendLR,Brush#65FF0000");
            FormulaData bin_ar30 = FILLRGN(wn, track1_AR16, track2_AR16);
            bin_ar30.SetAttrs("ExtendLR,Brush#95FF0000");
            // Strip for the 80-bar window, band4 to band5 (28 down to 26).
            FormulaData track1_AR15 = IF(am | bm | cm | dm | zm | ym | xm | wm, band4, band5);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(am | bm | cm | dm | zm | ym | xm | wm, band5, band4);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData bin_ar31 = FILLRGN(am, track1_AR15, track2_AR15);
            bin_ar31.SetAttrs("ExtendLR,Brush#10008000");
            FormulaData bin_ar32 = FILLRGN(bm, track1_AR15, track2_AR15);
            bin_ar32.SetAttrs("ExtendLR,Brush#40008000");
            FormulaData bin_ar33 = FILLRGN(cm, track1_AR15, track2_AR15);
            bin_ar33.SetAttrs("ExtendLR,Brush#65008000");
            FormulaData bin_ar34 = FILLRGN(dm, track1_AR15, track2_AR15);
            bin_ar34.SetAttrs("ExtendLR,Brush#95008000");
            FormulaData bin_ar35 = FILLRGN(zm, track1_AR15, track2_AR15);
            bin_ar35.SetAttrs("ExtendLR,Brush#10FF0000");
            FormulaData bin_ar36 = FILLRGN(ym, track1_AR15, track2_AR15);
            bin_ar36.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData bin_ar37 = FILLRGN(xm, track1_AR15, track2_AR15);
            bin_ar37.SetAttrs("ExtendLR,Brush#65FF0000");
            FormulaData bin_ar38 = FILLRGN(wm, track1_AR15, track2_AR15);
            bin_ar38.SetAttrs("ExtendLR,Brush#95FF0000");
            // Band5 to band6 (26 down to 24) also reads the 64-bar window. It swaps its outlines
            // on the usual eight-flag test, but its fill is a single series rather than eight.
            FormulaData track1_AR14 = IF(al | bl | cl | dl | zl | yl | xl | wl, band5, band6);
            track1_AR14.Name = "track1_AR14";
            track1_AR14.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR14 = IF(al | bl | cl | dl | zl | yl | xl | wl, band6, band5);
            track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs("width2,ColorBlack");
            // Fills with one brush whenever any window l flag holds, that is 0 < |oscillatorl| <
            // 1. It gives no depth steps and no sign colour, only whether the close is strictly
            // inside the window and off its midpoint.
            FormulaData bin_ar39 = FILLRGN(al | bl | cl | dl | zl | yl | xl | wl, track1_AR14, track2_AR14);
            bin_ar39.SetAttrs("ExtendLR,Brush#FF000000");
            // Eight-fill strip for the 64-bar window, band6 to band7 (24 down to 22). Here the
            // outline swap depends on al alone (0 < oscillatorl < 0.25) rather than on the
            // eight-flag test. Both branches still choose band6 and band7, so the fill area is the
            // same; only which series is on top changes.
            FormulaData track1_AR13 = IF(al, band6, band7);
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR13 = IF(al, band7, band6);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs("width2,ColorBlack");
            // The eight fills below use the same flags and brushes as every other eight-fill
            // strip, between the band6 and band7 outlines.
            FormulaData bin_ar40 = FILLRGN(al, track1_AR13, track2_AR13);
            bin_ar40.SetAttrs("ExtendLR,Brush#10008000");
            FormulaData bin_ar41 = FILLRGN(bl, track1_AR13, track2_AR13);
            bin_ar41.SetAttrs("ExtendLR,Brush#40008000");
            FormulaData bin_ar42 = FILLRGN(cl, track1_AR13, track2_AR13);
            bin_ar42.SetAttrs("ExtendLR,Brush#65008000");
            FormulaData bin_ar43 = FILLRGN(dl, track1_AR13, track2_AR13);
            bin_ar43.SetAttrs("ExtendLR,Brush#95008000");
            FormulaData bin_ar44 = FILLRGN(zl, track1_AR13, track2_AR13);
            bin_ar44.SetAttrs("ExtendLR,Brush#10FF0000");
            FormulaData bin_ar45 = FILLRGN(yl, track1_AR13, track2_AR13);
            bin_ar45.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData bin_ar46 = FILLRGN(xl, track1_AR13, track2_AR13);
            bin_ar46.SetAttrs("ExtendLR,Brush#65FF0000");
            FormulaData bin_ar47 = FILLRGN(wl, track1_AR13, track2_AR13);
            bin_ar47.SetAttrs("ExtendLR,Brush#95FF0000");
            // Strip for the 56-bar window, band7 to band8 (22 down to 20).
            FormulaData track1_AR12 = IF(ak | bk | ck | dk | zk | yk | xk | wk, band7, band8);
            track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR12 = IF(ak | bk | ck | dk | zk | yk | xk | wk, band8, band7);
            track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs("width2,ColorBlack");
            FormulaData bin_ar48 = FILLRGN(ak, track1_AR12, track2_AR12);
            bin_ar48.SetAttrs("ExtendLR,Brush#10008000");
            FormulaData bin_ar49 = FILLRGN(bk, track1_AR12, track2_AR12);
            bin_ar49.SetAttrs("ExtendLR,Brush#40008000");
            FormulaData bin_ar50 = FILLRGN(ck, track1_AR12, track2_AR12);
            bin_ar50.SetAttrs("ExtendLR,Brush#65008000");
            FormulaData bin_ar51 = FILLRGN(dk, track1_AR12, track2_AR12);
            bin_ar51.SetAttrs("ExtendLR,Brush#95008000");
            FormulaData bin_ar52 = FILLRGN(zk, track1_AR12, track2_AR12);
            bin_ar52.SetAttrs("ExtendLR,Brush#10FF0000");
            FormulaData bin_ar53 = FILLRGN(yk, track1_AR12, track2_AR12);
            bin_ar53.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData bin_ar54 = FILLRGN(xk, track1_AR12, track2_AR12);
            bin_ar54.SetAttrs("ExtendLR,Brush#65FF0000");
            FormulaData bin_ar55 = FILLRGN(wk, track1_AR12, track2_AR12);
            bin_ar55.SetAttrs("ExtendLR,Brush#95FF0000");
            // Strip for the 48-bar window, band8 to band9 (20 down to 18).
            FormulaData track1_AR11 = IF(aj | bj | cj | dj | zj | yj | xj | wj, band8, band9);
            track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR11 = IF(aj | bj | cj | dj | zj | yj | xj | wj, band9, band8);
            track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs("width2,ColorBlack");
            FormulaData bin_ar56 = FILLRGN(aj, track1_AR11, track2_AR11);
            bin_ar56.SetAttrs("ExtendLR,Brush#10008000");
            FormulaData bin_ar57 = FILLRGN(bj, track1_AR11, track2_AR11);
            bin_ar57.SetAttrs("ExtendLR,Brush#40008000");
            FormulaData bin_ar58 = FILLRGN(cj, track1_AR11, track2_AR11);
            bin_ar58.SetAttrs("ExtendLR,Brush#65008000");
            FormulaData bin_ar59 = FILLRGN(dj, track1_AR11, track2_AR11);
            bin_ar59.SetAttrs("ExtendLR,Brush#95008000");
            FormulaData bin_ar60 = FILLRGN(zj, track1_AR11, track2_AR11);
            bin_ar60.SetAttrs("ExtendLR,Brush#10FF0000");
            FormulaData bin_ar61 = FILLRGN(yj, track1_AR11, track2_AR11);
            bin_ar61.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData bin_ar62 = FILLRGN(xj, track1_AR11, track2_AR11);
            bin_ar62.SetAttrs("ExtendLR,Brush#65FF0000");
            FormulaData bin_ar63 = FILLRGN(wj, track1_AR11, track2_AR11);
            bin_ar63.SetAttrs("ExtendLR,Brush#95FF0000");
            // Strip for the 40-bar window, band9 to band10 (18 down to 16).
            FormulaData track1_AR10 = IF(ai | bi | ci | di | zi | yi | xi | wi, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(ai | bi | ci | di | zi | yi | xi | wi, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData bin_ar64 = FILLRGN(ai, track1_AR10, track2_AR10);
            bin_ar64.SetAttrs("ExtendLR,Brush#10008000");
            FormulaData bin_ar65 = FILLRGN(bi, track1_AR10, track2_AR10);
            bin_ar65.SetAttrs("ExtendLR,Brush#40008000");
            FormulaData bin_ar66 = FILLRGN(ci, track1_AR10, track2_AR10);
            bin_ar66.SetAttrs("ExtendLR,Brush#65008000");
            FormulaData bin_ar67 = FILLRGN(di, track1_AR10, track2_AR10);
            bin_ar67.SetAttrs("ExtendLR,Brush#95008000");
            FormulaData bin_ar68 = FILLRGN(zi, track1_AR10, track2_AR10);
            bin_ar68.SetAttrs("ExtendLR,Brush#10FF0000");
            FormulaData bin_ar69 = FILLRGN(yi, track1_AR10, track2_AR10);
            bin_ar69.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData bin_ar70 = FILLRGN(xi, track1_AR10, track2_AR10);
            bin_ar70.SetAttrs("ExtendLR,Brush#65FF0000");
            FormulaData bin_ar71 = FILLRGN(wi, track1_AR10, track2_AR10);
            bin_ar71.SetAttrs("ExtendLR,Brush#95FF0000");
            // Band10 to band11 (16 down to 14) reads the 32-bar window. It follows the same scheme
            // as the band5 to band6 strip: the usual eight-flag swap and a single combined fill.
            FormulaData track1_AR9 = IF(ah | bh | ch | dh | zh | yh | xh | wh, band10, band11);
            track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR9 = IF(ah | bh | ch | dh | zh | yh | xh | wh, band11, band10);
            track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs("width2,ColorBlack");
            // Fills with the same single brush as bin_ar39 whenever 0 < |oscillatorh| < 1.
            FormulaData bin_ar72 = FILLRGN(ah | bh | ch | dh | zh | yh | xh | wh, track1_AR9, track2_AR9);
            bin_ar72.SetAttrs("ExtendLR,Brush#FF000000");
            // Eight-fill strip for the 32-bar window, band11 to band12 (14 down to 12). Unlike the
            // band6 to band7 strip, it uses the full eight-flag test for its swap.
            FormulaData track1_AR8 = IF(ah | bh | ch | dh | zh | yh | xh | wh, band11, band12);
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR8 = IF(ah | bh | ch | dh | zh | yh | xh | wh, band12, band11);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs("width2,ColorBlack");
            FormulaData bin_ar73 = FILLRGN(ah, track1_AR8, track2_AR8);
            bin_ar73.SetAttrs("ExtendLR,Brush#10008000");
            FormulaData bin_ar74 = FILLRGN(bh, track1_AR8, track2_AR8);
            bin_ar74.SetAttrs("ExtendLR,Brush#40008000");
            FormulaData bin_ar75 = FILLRGN(ch, track1_AR8, track2_AR8);
            bin_ar75.SetAttrs("ExtendLR,Brush#65008000");
            FormulaData bin_ar76 = FILLRGN(dh, track1_AR8, track2_AR8);
            bin_ar76.SetAttrs("ExtendLR,Brush#95008000");
            FormulaData bin_ar77 = FILLRGN(zh, track1_AR8, track2_AR8);
            bin_ar77.SetAttrs("ExtendLR,Brush#10FF0000");
            FormulaData bin_ar78 = FILLRGN(yh, track1_AR8, track2_AR8);
            bin_ar78.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData bin_ar79 = FILLRGN(xh, track1_AR8, track2_AR8);
            bin_ar79.SetAttrs("ExtendLR,Brush#65FF0000");
            FormulaData bin_ar80 = FILLRGN(wh, track1_AR8, track2_AR8);
            bin_ar80.SetAttrs("ExtendLR,Brush#95FF0000");
            // Strip for the 28-bar window, band12 to band13 (12 down to 10).
            FormulaData track1_AR7 = IF(ag | bg | cg | dg | zg | yg | xg | wg, band12, band13);
            track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR7 = IF(ag | bg | cg | dg | zg | yg | xg | wg, band13, band12);
            track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs("width2,ColorBlack");
            FormulaData bin_ar81 = FILLRGN(ag, track1_AR7, track2_AR7);
            bin_ar81.SetAttrs("ExtendLR,Brush#10008000");
            FormulaData bin_ar82 = FILLRGN(bg, track1_AR7, track2_AR7);
            bin_ar82.SetAttrs("ExtendLR,Brush#40008000");
            FormulaData bin_ar83 = FILLRGN(cg, track1_AR7, track2_AR7);
            bin_ar83.SetAttrs("ExtendLR,Brush#65008000");
            FormulaData bin_ar84 = FILLRGN(dg, track1_AR7, track2_AR7);
            bin_ar84.SetAttrs("ExtendLR,Brush#95008000");
            FormulaData bin_ar85 = FILLRGN(zg, track1_AR7, track2_AR7);
            bin_ar85.SetAttrs("ExtendLR,Brush#10FF0000");
            FormulaData bin_ar86 = FILLRGN(yg, track1_AR7, track2_AR7);
            bin_ar86.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData bin_ar87 = FILLRGN(xg, track1_AR7, track2_AR7);
            bin_ar87.SetAttrs("ExtendLR,Brush#65FF0000");
            FormulaData bin_ar88 = FILLRGN(wg, track1_AR7, track2_AR7);
            bin_ar88.SetAttrs("ExtendLR,Brush#95FF0000");
            // Strip for the 24-bar window, band13 to band14 (10 down to 8).
            FormulaData track1_AR6 = IF(af | bf | cf | df | zf | yf | xf | wf, band13, band14);
            track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR6 = IF(af | bf | cf | df | zf | yf | xf | wf, band14, band13);
            track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs("width2,ColorBlack");
            FormulaData bin_ar89 = FILLRGN(af, track1_AR6, track2_AR6);
            bin_ar89.SetAttrs("ExtendLR,Brush#10008000");
            FormulaData bin_ar90 = FILLRGN(bf, track1_AR6, track2_AR6);
            bin_ar90.SetAttrs("ExtendLR,Brush#40008000");
            FormulaData bin_ar91 = FILLRGN(cf, track1_AR6, track2_AR6);
            bin_ar91.SetAttrs("ExtendLR,Brush#65008000");
            FormulaData bin_ar92 = FILLRGN(df, track1_AR6, track2_AR6);
            bin_ar92.SetAttrs("ExtendLR,Brush#95008000");
            FormulaData bin_ar93 = FILLRGN(zf, track1_AR6, track2_AR6);
            bin_ar93.SetAttrs("ExtendLR,Brush#10FF0000");
            FormulaData bin_ar94 = FILLRGN(yf, track1_AR6, track2_AR6);
            bin_ar94.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData bin_ar95 = FILLRGN(xf, track1_AR6, track2_AR6);
            bin_ar95.SetAttrs("ExtendLR,Brush#65FF0000");
            FormulaData bin_ar96 = FILLRGN(wf, track1_AR6, track2_AR6);
            bin_ar96.SetAttrs("ExtendLR,Brush#95FF0000");
            // Strip for the 20-bar window, band14 to band15 (8 down to 6).
            FormulaData track1_AR5 = IF(ae | be | ce | de | ze | ye | xe | we, band14, band15);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(ae | be | ce | de | ze | ye | xe | we, band15, band14);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData bin_ar97 = FILLRGN(ae, track1_AR5, track2_AR5);
            bin_ar97.SetAttrs("ExtendLR,Brush#10008000");
            FormulaData bin_ar98 = FILLRGN(be, track1_AR5, track2_AR5);
            bin_ar98.SetAttrs("ExtendLR,Brush#40008000");
            FormulaData bin_ar99 = FILLRGN(ce, track1_AR5, track2_AR5);
            bin_ar99.SetAttrs("ExtendLR,Brush#65008000");
            FormulaData bin_ar100 = FILLRGN(de, track1_AR5, track2_AR5);
            bin_ar100.SetAttrs("ExtendLR,Brush#95008000");
            FormulaData bin_ar101 = FILLRGN(ze, track1_AR5, track2_AR5);
            bin_ar101.SetAttrs("ExtendLR,Brush#10FF0000");
            FormulaData bin_ar102 = FILLRGN(ye, track1_AR5, track2_AR5);
            bin_ar102.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData bin_ar103 = FILLRGN(xe, track1_AR5, track2_AR5);
            bin_ar103.SetAttrs("ExtendLR,Brush#65FF0000");
            FormulaData bin_ar104 = FILLRGN(we, track1_AR5, track2_AR5);
            bin_ar104.SetAttrs("ExtendLR,Brush#95FF0000");
            // Strip for the 16-bar window, band15 to band16 (6 down to 4).
            FormulaData track1_AR4 = IF(ad | bd | cd | dd | zd | yd | xd | wd, band15, band16);
            track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR4 = IF(ad | bd | cd | dd | zd | yd | xd | wd, band16, band15);
            track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs("width2,ColorBlack");
            FormulaData bin_ar105 = FILLRGN(ad, track1_AR4, track2_AR4);
            bin_ar105.SetAttrs("ExtendLR,Brush#10008000");
            FormulaData bin_ar106 = FILLRGN(bd, track1_AR4, track2_AR4);
            bin_ar106.SetAttrs("ExtendLR,Brush#40008000");
            FormulaData bin_ar107 = FILLRGN(cd, track1_AR4, track2_AR4);
            bin_ar107.SetAttrs("ExtendLR,Brush#65008000");
            FormulaData bin_ar108 = FILLRGN(dd, track1_AR4, track2_AR4);
            bin_ar108.SetAttrs("ExtendLR,Brush#95008000");
            FormulaData bin_ar109 = FILLRGN(zd, track1_AR4, track2_AR4);
            bin_ar109.SetAttrs("ExtendLR,Brush#10FF0000");
            FormulaData bin_ar110 = FILLRGN(yd, track1_AR4, track2_AR4);
            bin_ar110.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData bin_ar111 = FILLRGN(xd, track1_AR4, track2_AR4);
            bin_ar111.SetAttrs("ExtendLR,Brush#65FF0000");
            FormulaData bin_ar112 = FILLRGN(wd, track1_AR4, track2_AR4);
            bin_ar112.SetAttrs("ExtendLR,Brush#95FF0000");
            // Strip for the 12-bar window, band16 to band17 (4 down to 2).
            FormulaData track1_AR3 = IF(ac | bc | cc | dc | zc | yc | xc | wc, band16, band17);
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR3 = IF(ac | bc | cc | dc | zc | yc | xc | wc, band17, band16);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs("width2,ColorBlack");
            FormulaData bin_ar113 = FILLRGN(ac, track1_AR3, track2_AR3);
            bin_ar113.SetAttrs("ExtendLR,Brush#10008000");
            FormulaData bin_ar114 = FILLRGN(bc, track1_AR3, track2_AR3);
            bin_ar114.SetAttrs("ExtendLR,Brush#40008000");
            FormulaData bin_ar115 = FILLRGN(cc, track1_AR3, track2_AR3);
            bin_ar115.SetAttrs("ExtendLR,Brush#65008000");
            FormulaData bin_ar116 = FILLRGN(dc, track1_AR3, track2_AR3);
            bin_ar116.SetAttrs("ExtendLR,Brush#95008000");
            FormulaData bin_ar117 = FILLRGN(zc, track1_AR3, track2_AR3);
            bin_ar117.SetAttrs("ExtendLR,Brush#10FF0000");
            FormulaData bin_ar118 = FILLRGN(yc, track1_AR3, track2_AR3);
            bin_ar118.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData bin_ar119 = FILLRGN(xc, track1_AR3, track2_AR3);
            bin_ar119.SetAttrs("ExtendLR,Brush#65FF0000");
            FormulaData bin_ar120 = FILLRGN(wc, track1_AR3, track2_AR3);
            bin_ar120.SetAttrs("ExtendLR,Brush#95FF0000");
            // Strip for the 8-bar window, band17 to band18 (2 down to 0).
            FormulaData track1_AR2 = IF(ab | bb | cb | db | zb | yb | xb | wb, band17, band18);
            track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR2 = IF(ab | bb | cb | db | zb | yb | xb | wb, band18, band17);
            track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs("width2,ColorBlack");
            FormulaData bin_ar121 = FILLRGN(ab, track1_AR2, track2_AR2);
            bin_ar121.SetAttrs("ExtendLR,Brush#10008000");
            FormulaData bin_ar122 = FILLRGN(bb, track1_AR2, track2_AR2);
            bin_ar122.SetAttrs("ExtendLR,Brush#40008000");
            FormulaData bin_ar123 = FILLRGN(cb, track1_AR2, track2_AR2);
            bin_ar123.SetAttrs("ExtendLR,Brush#65008000");
            FormulaData bin_ar124 = FILLRGN(db, track1_AR2, track2_AR2);
            bin_ar124.SetAttrs("ExtendLR,Brush#95008000");
            FormulaData bin_ar125 = FILLRGN(zb, track1_AR2, track2_AR2);
            bin_ar125.SetAttrs("ExtendLR,Brush#10FF0000");
            FormulaData bin_ar126 = FILLRGN(yb, track1_AR2, track2_AR2);
            bin_ar126.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData bin_ar127 = FILLRGN(xb, track1_AR2, track2_AR2);
            bin_ar127.SetAttrs("ExtendLR,Brush#65FF0000");
            FormulaData bin_ar128 = FILLRGN(wb, track1_AR2, track2_AR2);
            bin_ar128.SetAttrs("ExtendLR,Brush#95FF0000");
            // Bottom strip, for the 4-bar window, band18 to band19 (0 down to -2). The shortest
            // window reacts first to a move in the close, so this strip changes most often from
            // bar to bar.
            FormulaData track1_AR1 = IF(aa | ba | ca | da | za | ya | xa | wa, band18, band19);
            track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR1 = IF(aa | ba | ca | da | za | ya | xa | wa, band19, band18);
            track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs("width2,ColorBlack");
            FormulaData bin_ar129 = FILLRGN(aa, track1_AR1, track2_AR1);
            bin_ar129.SetAttrs("ExtendLR,Brush#10008000");
            FormulaData bin_ar130 = FILLRGN(ba, track1_AR1, track2_AR1);
            bin_ar130.SetAttrs("ExtendLR,Brush#40008000");
            FormulaData bin_ar131 = FILLRGN(ca, track1_AR1, track2_AR1);
            bin_ar131.SetAttrs("ExtendLR,Brush#65008000");
            FormulaData bin_ar132 = FILLRGN(da, track1_AR1, track2_AR1);
            bin_ar132.SetAttrs("ExtendLR,Brush#95008000");
            FormulaData bin_ar133 = FILLRGN(za, track1_AR1, track2_AR1);
            bin_ar133.SetAttrs("ExtendLR,Brush#10FF0000");
            FormulaData bin_ar134 = FILLRGN(ya, track1_AR1, track2_AR1);
            bin_ar134.SetAttrs("ExtendLR,Brush#40FF0000");
            FormulaData bin_ar135 = FILLRGN(xa, track1_AR1, track2_AR1);
            bin_ar135.SetAttrs("ExtendLR,Brush#65FF0000");
            FormulaData bin_ar136 = FILLRGN(wa, track1_AR1, track2_AR1);
            bin_ar136.SetAttrs("ExtendLR,Brush#95FF0000");
            // Turns text off for all 36 outline series, one pair per strip. The fill series are
            // not passed to SETTEXTVISIBLE.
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
            SETTEXTVISIBLE(track1_AR17, false);
            SETTEXTVISIBLE(track2_AR17, false);
            SETTEXTVISIBLE(track1_AR18, false);
            SETTEXTVISIBLE(track2_AR18, false);

            // Lists the series strip by strip from the top down: each strip's two outlines, then
            // its fills. That makes 36 outlines and 130 fills, 166 series in all. Windows,
            // oscillators, flags and bands are left out, so only the strip geometry is returned.
            // The second argument is an empty string.
            return new FormulaPackage(new[] { track1_AR18, track2_AR18, bin_ar07, bin_ar08, bin_ar09, bin_ar10, bin_ar11, bin_ar12, bin_ar13, bin_ar14, track1_AR17, track2_AR17, bin_ar15, bin_ar16, bin_ar17, bin_ar18, bin_ar19, bin_ar20, bin_ar21, bin_ar22, track1_AR16, track2_AR16, bin_ar23, bin_ar24, bin_ar25, bin_ar26, bin_ar27, bin_ar28, bin_ar29, bin_ar30, track1_AR15, track2_AR15, bin_ar31, bin_ar32, bin_ar33, bin_ar34, bin_ar35, bin_ar36, bin_ar37, bin_ar38, track1_AR14, track2_AR14, bin_ar39, track1_AR13, track2_AR13, bin_ar40, bin_ar41, bin_ar42, bin_ar43, bin_ar44, bin_ar45, bin_ar46, bin_ar47, track1_AR12, track2_AR12, bin_ar48, bin_ar49, bin_ar50, bin_ar51, bin_ar52, bin_ar53, bin_ar54, bin_ar55, track1_AR11, track2_AR11, bin_ar56, bin_ar57, bin_ar58, bin_ar59, bin_ar60, bin_ar61, bin_ar62, bin_ar63, track1_AR10, track2_AR10, bin_ar64, bin_ar65, bin_ar66, bin_ar67, bin_ar68, bin_ar69, bin_ar70, bin_ar71, track1_AR9, track2_AR9, bin_ar72, track1_AR8, track2_AR8, bin_ar73, bin_ar74, bin_ar75, bin_ar76, bin_ar77, bin_ar78, bin_ar79, bin_ar80, track1_AR7, track2_AR7, bin_ar81, bin_ar82, bin_ar83, bin_ar84, bin_ar85, bin_ar86, bin_ar87, bin_ar88, track1_AR6, track2_AR6, bin_ar89, bin_ar90, bin_ar91, bin_ar92, bin_ar93, bin_ar94, bin_ar95, bin_ar96, track1_AR5, track2_AR5, bin_ar97, bin_ar98, bin_ar99, bin_ar100, bin_ar101, bin_ar102, bin_ar103, bin_ar104, track1_AR4, track2_AR4, bin_ar105, bin_ar106, bin_ar107, bin_ar108, bin_ar109, bin_ar110, bin_ar111, bin_ar112, track1_AR3, track2_AR3, bin_ar113, bin_ar114, bin_ar115, bin_ar116, bin_ar117, bin_ar118, bin_ar119, bin_ar120, track1_AR2, track2_AR2, bin_ar121, bin_ar122, bin_ar123, bin_ar124, bin_ar125, bin_ar126, bin_ar127, bin_ar128, track1_AR1, track2_AR1, bin_ar129, bin_ar130, bin_ar131, bin_ar132, bin_ar133, bin_ar134, bin_ar135, bin_ar136 }, "");
        }

        /// <summary>
        /// The display name. It is fixed text and does not depend on any Run call.
        /// </summary>
        public override string LongName
        {
            get
            {
                // Always returns the same literal.
                return "Binary";
            }
        }

        /// <summary>
        /// The description is always an empty string.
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
