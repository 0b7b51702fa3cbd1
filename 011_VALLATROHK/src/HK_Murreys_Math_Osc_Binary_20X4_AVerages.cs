/*
 * Builds a chart oscillator from twenty price channels whose lookbacks run from 4 to 80 bars in
 * steps of 4. For each channel, Run takes the highest HIGH and the lowest LOW. It measures CLOSE
 * against the channel's centre in units of half the channel's width. It then sorts that value into
 * quarter-wide bands scored -4 to 4, with 0 for values that fall in no band. The twenty scores are
 * combined twice: once as a plain mean and once as a mean weighted 1 to 20 toward the longer
 * channels. Run returns those two lines with four shaded regions that compare the lines with each
 * other and with zero; the only state kept on the object is the DataProvider assigned at the start
 * of Run.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// Places the formula under the HK category. The class overrides Run, LongName and Description
    /// of FormulaBase and declares no fields of its own.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Murreys_Math_Osc_Binary_20X4_Averages : FormulaBase
    {
        /// <summary>
        /// Does nothing. Every series is built inside Run, so a new instance has no data until Run
        /// assigns DataProvider.
        /// </summary>
        public HK_Murreys_Math_Osc_Binary_20X4_Averages()
        {
        }

        /// <summary>
        /// Builds every series in one run of declarations, and each declaration uses only series
        /// declared above it. A line can be moved only if it still follows its inputs. The twenty
        /// channel blocks, twenty oscillators, 160 band tests and twenty scores are all
        /// intermediate; only the two averages and the four fills are returned.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned first, ahead of every inherited series member used below (HHV, LLV, HIGH,
            // LOW, CLOSE, IF, MAX, MIN, FILLRGN), all of which are called on this same instance.
            this.DataProvider = DP;
            // One eighth, the constant that every level is built from. mult * 4 is half a channel,
            // and in the band tests mult * 2, 4, 6 and 8 give the band edges 0.25, 0.5, 0.75 and 1
            // on the oscillator scale.
            FormulaData mult = 0.125;
            // Each intermediate series gets a Name matching its variable, except the 60-bar and
            // 76-bar tests noted below; the four fill series are given no Name.
            mult.Name = "mult";
            // First of twenty blocks with the same shape. Only the lookback and the suffix letter
            // change, from 4 bars here to 80 in the last block. Each block takes the highest HIGH
            // and the lowest LOW over its lookback, bar by bar.
            FormulaData hia = HHV(HIGH, 4);
            hia.Name = "hia";
            FormulaData loa = LLV(LOW, 4);
            loa.Name = "loa";
            // Width of the 4-bar channel. The oscillator below divides by half of it, so a flat
            // window of zero width leaves the quotient to whatever FormulaData division does with
            // a zero divisor.
            FormulaData rangea = hia - loa;
            rangea.Name = "rangea";
            // One eighth of the channel width. It is used only, times 4, to place the midline.
            FormulaData multipliera = rangea * mult;
            multipliera.Name = "multipliera";
            // loa plus 4/8 of the range, which is the channel centre (hia + loa) / 2. Example: hia
            // 110 and loa 100 give rangea 10, multipliera 1.25 and midlinea 105.
            FormulaData midlinea = loa + multipliera * 4;
            midlinea.Name = "midlinea";
            // The same block for an 8-bar window. The remaining blocks repeat it with lookbacks
            // 12, 16, up to 80, using suffix letters c through t.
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
            FormulaData hii = HHV(HIGH, 36);
            hii.Name = "hii";
            FormulaData loi = LLV(LOW, 36);
            loi.Name = "loi";
            FormulaData rangei = hii - loi;
            rangei.Name = "rangei";
            FormulaData multiplieri = rangei * mult;
            multiplieri.Name = "multiplieri";
            FormulaData midlinei = loi + multiplieri * 4;
            midlinei.Name = "midlinei";
            // The 40-bar channel, tenth of the twenty. Its score later carries weight 10 in
            // WTotalOS.
            FormulaData hij = HHV(HIGH, 40);
            hij.Name = "hij";
            FormulaData loj = LLV(LOW, 40);
            loj.Name = "loj";
            FormulaData rangej = hij - loj;
            rangej.Name = "rangej";
            FormulaData multiplierj = rangej * mult;
            multiplierj.Name = "multiplierj";
            FormulaData midlinej = loj + multiplierj * 4;
            midlinej.Name = "midlinej";
            FormulaData hik = HHV(HIGH, 44);
            hik.Name = "hik";
            FormulaData lok = LLV(LOW, 44);
            lok.Name = "lok";
            FormulaData rangek = hik - lok;
            rangek.Name = "rangek";
            FormulaData multiplierk = rangek * mult;
            multiplierk.Name = "multiplierk";
            FormulaData midlinek = lok + multiplierk * 4;
            midlinek.Name = "midlinek";
            FormulaData hil = HHV(HIGH, 48);
            hil.Name = "hil";
            FormulaData lol = LLV(LOW, 48);
            lol.Name = "lol";
            FormulaData rangel = hil - lol;
            rangel.Name = "rangel";
            FormulaData multiplierl = rangel * mult;
            multiplierl.Name = "multiplierl";
            FormulaData midlinel = lol + multiplierl * 4;
            midlinel.Name = "midlinel";
            FormulaData him = HHV(HIGH, 52);
            him.Name = "him";
            FormulaData lom = LLV(LOW, 52);
            lom.Name = "lom";
            FormulaData rangem = him - lom;
            rangem.Name = "rangem";
            FormulaData multiplierm = rangem * mult;
            multiplierm.Name = "multiplierm";
            FormulaData midlinem = lom + multiplierm * 4;
            midlinem.Name = "midlinem";
            FormulaData hin = HHV(HIGH, 56);
            hin.Name = "hin";
            FormulaData lon = LLV(LOW, 56);
            lon.Name = "lon";
            FormulaData rangen = hin - lon;
            rangen.Name = "rangen";
            FormulaData multipliern = rangen * mult;
            multipliern.Name = "multipliern";
            FormulaData midlinen = lon + multipliern * 4;
            midlinen.Name = "midlinen";
            FormulaData hio = HHV(HIGH, 60);
            hio.Name = "hio";
            FormulaData loo = LLV(LOW, 60);
            loo.Name = "loo";
            FormulaData rangeo = hio - loo;
            rangeo.Name = "rangeo";
            FormulaData multipliero = rangeo * mult;
            multipliero.Name = "multipliero";
            FormulaData midlineo = loo + multipliero * 4;
            midlineo.Name = "midlineo";
            FormulaData hip = HHV(HIGH, 64);
            hip.Name = "hip";
            FormulaData lop = LLV(LOW, 64);
            lop.Name = "lop";
            FormulaData rangep = hip - lop;
            rangep.Name = "rangep";
            FormulaData multiplierp = rangep * mult;
            multiplierp.Name = "multiplierp";
            FormulaData midlinep = lop + multiplierp * 4;
            midlinep.Name = "midlinep";
            FormulaData hiq = HHV(HIGH, 68);
            hiq.Name = "hiq";
            FormulaData loq = LLV(LOW, 68);
            loq.Name = "loq";
            FormulaData rangeq = hiq - loq;
            rangeq.Name = "rangeq";
            FormulaData multiplierq = rangeq * mult;
            multiplierq.Name = "multiplierq";
            FormulaData midlineq = loq + multiplierq * 4;
            midlineq.Name = "midlineq";
            FormulaData hir = HHV(HIGH, 72);
            hir.Name = "hir";
            FormulaData lor = LLV(LOW, 72);
            lor.Name = "lor";
            FormulaData ranger = hir - lor;
            ranger.Name = "ranger";
            FormulaData multiplierr = ranger * mult;
            multiplierr.Name = "multiplierr";
            FormulaData midliner = lor + multiplierr * 4;
            midliner.Name = "midliner";
            FormulaData his = HHV(HIGH, 76);
            his.Name = "his";
            FormulaData los = LLV(LOW, 76);
            los.Name = "los";
            FormulaData ranges = his - los;
            ranges.Name = "ranges";
            FormulaData multipliers = ranges * mult;
            multipliers.Name = "multipliers";
            FormulaData midlines = los + multipliers * 4;
            midlines.Name = "midlines";
            // The last and longest channel, 80 bars. Its score carries the largest weight, 20, in
            // WTotalOS.
            FormulaData hit = HHV(HIGH, 80);
            hit.Name = "hit";
            FormulaData lot = LLV(LOW, 80);
            lot.Name = "lot";
            FormulaData ranget = hit - lot;
            ranget.Name = "ranget";
            FormulaData multipliert = ranget * mult;
            multipliert.Name = "multipliert";
            FormulaData midlinet = lot + multipliert * 4;
            midlinet.Name = "midlinet";
            // Distance of CLOSE from the midline, in units of half the channel width. When CLOSE
            // lies between the channel's low and high, the result runs from -1 at the low to 1 at
            // the high. Example: close 108 with midline 105 and range 10 gives 3 / 5 = 0.6.
            FormulaData oscillatora = (CLOSE - midlinea) / (rangea / 2);
            oscillatora.Name = "oscillatora";
            // The same scaling for the 8-bar channel, then for each longer one in turn. All twenty
            // share CLOSE, so they differ only in the channel that each window spans.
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
            FormulaData oscillatorq = (CLOSE - midlineq) / (rangeq / 2);
            oscillatorq.Name = "oscillatorq";
            FormulaData oscillatorr = (CLOSE - midliner) / (ranger / 2);
            oscillatorr.Name = "oscillatorr";
            FormulaData oscillators = (CLOSE - midlines) / (ranges / 2);
            oscillators.Name = "oscillators";
            FormulaData oscillatort = (CLOSE - midlinet) / (ranget / 2);
            oscillatort.Name = "oscillatort";
            // Band tests for oscillatora: four positive ones here and four negative ones below.
            // The tests overlap, because each one requires only a value above 0 and below its own
            // edge, so ba is also true wherever aa is. They become separate bands only through the
            // order in which the IF chain for OS4 reads them.
            FormulaData aa = oscillatora > 0 & oscillatora < mult * 2;
            aa.Name = "aa";
            // True for 0 < oscillatora < 0.5, a span that includes the 0 to 0.25 span of aa.
            FormulaData ba = oscillatora > 0 & oscillatora < mult * 4;
            ba.Name = "ba";
            // Upper edge 0.75 (mult * 6), again starting from 0.
            FormulaData ca = oscillatora > 0 & oscillatora < mult * 6;
            ca.Name = "ca";
            // Upper edge 1 (mult * 8), and the test is strict. An oscillator of exactly 1, with
            // CLOSE at the channel's high, fails this test and every other test.
            FormulaData da = oscillatora > 0 & oscillatora < mult * 8;
            da.Name = "da";
            // The same four positive tests repeat for each channel, suffix b through t, always
            // against the edges 0.25, 0.5, 0.75 and 1.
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
            // The variable dop holds the series named "ddo"; the bare name do is a C# keyword and
            // cannot name a variable. OS60 reads this test through dop.
            FormulaData dop = oscillatoro > 0 & oscillatoro < mult * 8;
            dop.Name = "ddo";
            FormulaData ap = oscillatorp > 0 & oscillatorp < mult * 2;
            ap.Name = "ap";
            FormulaData bp = oscillatorp > 0 & oscillatorp < mult * 4;
            bp.Name = "bp";
            FormulaData cp = oscillatorp > 0 & oscillatorp < mult * 6;
            cp.Name = "cp";
            // The fourth positive test of the 64-bar channel is held in ddp under the same series
            // name, and OS64 reads it from there.
            FormulaData ddp = oscillatorp > 0 & oscillatorp < mult * 8;
            ddp.Name = "ddp";
            FormulaData aq = oscillatorq > 0 & oscillatorq < mult * 2;
            aq.Name = "aq";
            FormulaData bq = oscillatorq > 0 & oscillatorq < mult * 4;
            bq.Name = "bq";
            FormulaData cq = oscillatorq > 0 & oscillatorq < mult * 6;
            cq.Name = "cq";
            FormulaData dq = oscillatorq > 0 & oscillatorq < mult * 8;
            dq.Name = "dq";
            FormulaData ar = oscillatorr > 0 & oscillatorr < mult * 2;
            ar.Name = "ar";
            FormulaData br = oscillatorr > 0 & oscillatorr < mult * 4;
            br.Name = "br";
            FormulaData cr = oscillatorr > 0 & oscillatorr < mult * 6;
            cr.Name = "cr";
            FormulaData dr = oscillatorr > 0 & oscillatorr < mult * 8;
            dr.Name = "dr";
            // Variables asp, bsp, csp and dsp hold the 76-bar tests under the series names "as",
            // "bs", "cs" and "ds"; as is a C# keyword.
            FormulaData asp = oscillators > 0 & oscillators < mult * 2;
            asp.Name = "as";
            FormulaData bsp = oscillators > 0 & oscillators < mult * 4;
            bsp.Name = "bs";
            FormulaData csp = oscillators > 0 & oscillators < mult * 6;
            csp.Name = "cs";
            FormulaData dsp = oscillators > 0 & oscillators < mult * 8;
            dsp.Name = "ds";
            FormulaData at = oscillatort > 0 & oscillatort < mult * 2;
            at.Name = "at";
            FormulaData bt = oscillatort > 0 & oscillatort < mult * 4;
            bt.Name = "bt";
            FormulaData ct = oscillatort > 0 & oscillatort < mult * 6;
            ct.Name = "ct";
            FormulaData dt = oscillatort > 0 & oscillatort < mult * 8;
            dt.Name = "dt";
            // Mirror of the positive tests: the value must be below 0 and above the negated edge.
            // So za covers -0.25 < oscillatora < 0, and each wider test again contains the
            // narrower ones.
            FormulaData za = oscillatora < 0 & oscillatora > -mult * 2;
            za.Name = "za";
            // True for -0.5 < oscillatora < 0, which includes the whole span of za.
            FormulaData ya = oscillatora < 0 & oscillatora > -mult * 4;
            ya.Name = "ya";
            FormulaData xa = oscillatora < 0 & oscillatora > -mult * 6;
            xa.Name = "xa";
            // Lower edge -1, and the test is strict. An oscillator of exactly -1, with CLOSE at
            // the channel's low, matches no negative test, and an oscillator of exactly 0 matches
            // no test of either sign.
            FormulaData wa = oscillatora < 0 & oscillatora > -mult * 8;
            wa.Name = "wa";
            // The negative tests repeat for channels b through t with the same four edges.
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
            FormulaData zp = oscillatorp < 0 & oscillatorp > -mult * 2;
            zp.Name = "zp";
            FormulaData yp = oscillatorp < 0 & oscillatorp > -mult * 4;
            yp.Name = "yp";
            FormulaData xp = oscillatorp < 0 & oscillatorp > -mult * 6;
            xp.Name = "xp";
            FormulaData wp = oscillatorp < 0 & oscillatorp > -mult * 8;
            wp.Name = "wp";
            FormulaData zq = oscillatorq < 0 & oscillatorq > -mult * 2;
            zq.Name = "zq";
            FormulaData yq = oscillatorq < 0 & oscillatorq > -mult * 4;
            yq.Name = "yq";
            FormulaData xq = oscillatorq < 0 & oscillatorq > -mult * 6;
            xq.Name = "xq";
            FormulaData wq = oscillatorq < 0 & oscillatorq > -mult * 8;
            wq.Name = "wq";
            FormulaData zr = oscillatorr < 0 & oscillatorr > -mult * 2;
            zr.Name = "zr";
            FormulaData yr = oscillatorr < 0 & oscillatorr > -mult * 4;
            yr.Name = "yr";
            FormulaData xr = oscillatorr < 0 & oscillatorr > -mult * 6;
            xr.Name = "xr";
            FormulaData wr = oscillatorr < 0 & oscillatorr > -mult * 8;
            wr.Name = "wr";
            // For the 76-bar channel the negative tests keep plain variable names matching their
            // series names.
            FormulaData zs = oscillators < 0 & oscillators > -mult * 2;
            zs.Name = "zs";
            FormulaData ys = oscillators < 0 & oscillators > -mult * 4;
            ys.Name = "ys";
            FormulaData xs = oscillators < 0 & oscillators > -mult * 6;
            xs.Name = "xs";
            FormulaData ws = oscillators < 0 & oscillators > -mult * 8;
            ws.Name = "ws";
            FormulaData zt = oscillatort < 0 & oscillatort > -mult * 2;
            zt.Name = "zt";
            FormulaData yt = oscillatort < 0 & oscillatort > -mult * 4;
            yt.Name = "yt";
            FormulaData xt = oscillatort < 0 & oscillatort > -mult * 6;
            xt.Name = "xt";
            FormulaData wt = oscillatort < 0 & oscillatort > -mult * 8;
            wt.Name = "wt";
            // Scores the 4-bar channel from -4 to 4. It tries the positive tests from the
            // narrowest band outward, then the negative ones. The first true test wins, which
            // turns the overlapping tests into separate quarter bands. Example: 0.6 fails aa and
            // ba and passes ca, scoring 3; -0.3 fails every positive test and za, then passes ya,
            // scoring -2. A value that passes no test, such as 0, 1 or -1, scores 0.
            FormulaData OS4 = IF(aa, 1, IF(ba, 2, IF(ca, 3, IF(da, 4, IF(za, -1, IF(ya, -2, IF(xa, -3, IF(wa, -4, 0))))))));
            OS4.Name = "OS4";
            // The same chain for each longer channel. A positive test and a negative test can
            // never both be true, so only the order within each sign decides the score.
            FormulaData OS8 = IF(ab, 1, IF(bb, 2, IF(cb, 3, IF(db, 4, IF(zb, -1, IF(yb, -2, IF(xb, -3, IF(wb, -4, 0))))))));
            OS8.Name = "OS8";
            FormulaData OS12 = IF(ac, 1, IF(bc, 2, IF(cc, 3, IF(dc, 4, IF(zc, -1, IF(yc, -2, IF(xc, -3, IF(wc, -4, 0))))))));
            OS12.Name = "OS12";
            FormulaData OS16 = IF(ad, 1, IF(bd, 2, IF(cd, 3, IF(dd, 4, IF(zd, -1, IF(yd, -2, IF(xd, -3, IF(wd, -4, 0))))))));
            OS16.Name = "OS16";
            FormulaData OS20 = IF(ae, 1, IF(be, 2, IF(ce, 3, IF(de, 4, IF(ze, -1, IF(ye, -2, IF(xe, -3, IF(we, -4, 0))))))));
            OS20.Name = "OS20";
            FormulaData OS24 = IF(af, 1, IF(bf, 2, IF(cf, 3, IF(df, 4, IF(zf, -1, IF(yf, -2, IF(xf, -3, IF(wf, -4, 0))))))));
            OS24.Name = "OS24";
            FormulaData OS28 = IF(ag, 1, IF(bg, 2, IF(cg, 3, IF(dg, 4, IF(zg, -1, IF(yg, -2, IF(xg, -3, IF(wg, -4, 0))))))));
            OS28.Name = "OS28";
            FormulaData OS32 = IF(ah, 1, IF(bh, 2, IF(ch, 3, IF(dh, 4, IF(zh, -1, IF(yh, -2, IF(xh, -3, IF(wh, -4, 0))))))));
            OS32.Name = "OS32";
            FormulaData OS36 = IF(ai, 1, IF(bi, 2, IF(ci, 3, IF(di, 4, IF(zi, -1, IF(yi, -2, IF(xi, -3, IF(wi, -4, 0))))))));
            OS36.Name = "OS36";
            FormulaData OS40 = IF(aj, 1, IF(bj, 2, IF(cj, 3, IF(dj, 4, IF(zj, -1, IF(yj, -2, IF(xj, -3, IF(wj, -4, 0))))))));
            OS40.Name = "OS40";
            FormulaData OS44 = IF(ak, 1, IF(bk, 2, IF(ck, 3, IF(dk, 4, IF(zk, -1, IF(yk, -2, IF(xk, -3, IF(wk, -4, 0))))))));
            OS44.Name = "OS44";
            FormulaData OS48 = IF(al, 1, IF(bl, 2, IF(cl, 3, IF(dl, 4, IF(zl, -1, IF(yl, -2, IF(xl, -3, IF(wl, -4, 0))))))));
            OS48.Name = "OS48";
            FormulaData OS52 = IF(am, 1, IF(bm, 2, IF(cm, 3, IF(dm, 4, IF(zm, -1, IF(ym, -2, IF(xm, -3, IF(wm, -4, 0))))))));
            OS52.Name = "OS52";
            FormulaData OS56 = IF(an, 1, IF(bn, 2, IF(cn, 3, IF(dn, 4, IF(zn, -1, IF(yn, -2, IF(xn, -3, IF(wn, -4, 0))))))));
            OS56.Name = "OS56";
            // The fourth positive test of the 60-bar channel enters the chain as dop.
            FormulaData OS60 = IF(ao, 1, IF(bo, 2, IF(co, 3, IF(dop, 4, IF(zo, -1, IF(yo, -2, IF(xo, -3, IF(wo, -4, 0))))))));
            OS60.Name = "OS60";
            FormulaData OS64 = IF(ap, 1, IF(bp, 2, IF(cp, 3, IF(ddp, 4, IF(zp, -1, IF(yp, -2, IF(xp, -3, IF(wp, -4, 0))))))));
            OS64.Name = "OS64";
            FormulaData OS68 = IF(aq, 1, IF(bq, 2, IF(cq, 3, IF(dq, 4, IF(zq, -1, IF(yq, -2, IF(xq, -3, IF(wq, -4, 0))))))));
            OS68.Name = "OS68";
            FormulaData OS72 = IF(ar, 1, IF(br, 2, IF(cr, 3, IF(dr, 4, IF(zr, -1, IF(yr, -2, IF(xr, -3, IF(wr, -4, 0))))))));
            OS72.Name = "OS72";
            // The 76-bar chain reads the tests held in asp, bsp, csp and dsp.
            FormulaData OS76 = IF(asp, 1, IF(bsp, 2, IF(csp, 3, IF(dsp, 4, IF(zs, -1, IF(ys, -2, IF(xs, -3, IF(ws, -4, 0))))))));
            OS76.Name = "OS76";
            // Score of the 80-bar channel, the last of the twenty summed below.
            FormulaData OS80 = IF(at, 1, IF(bt, 2, IF(ct, 3, IF(dt, 4, IF(zt, -1, IF(yt, -2, IF(xt, -3, IF(wt, -4, 0))))))));
            OS80.Name = "OS80";
            // Plain mean of the twenty scores. It stays within -4 to 4, and any one channel moves
            // it by at most 8 / 20 = 0.4. Example: all scores 2 give 2; a single score of 4 with
            // the rest at 0 gives 0.2. Adding or removing a channel means changing this divisor.
            FormulaData TotalOS = (OS4 + OS8 + OS12 + OS16 + OS20 + OS24 + OS28 + OS32 + OS36 + OS40 + OS44 + OS48 + OS52 + OS56 + OS60 + OS64 + OS68 + OS72 + OS76 + OS80) / 20;
            TotalOS.Name = "TotalOS";
            // Drawing attributes for the plain mean are passed as one comma-separated string.
            TotalOS.SetAttrs("width2,ColorBlue");
            // Weighted mean giving weight k to the k-th channel, from 1 for 4 bars up to 20 for 80
            // bars. The divisor 210 is 1 + 2 + ... + 20, so equal scores give back that same score
            // and the range stays -4 to 4. Example: OS4 = 4 alone gives 4 / 210 ≈ 0.019 and OS80 =
            // 4 alone gives 80 / 210 ≈ 0.381, while TotalOS gives 0.2 in both cases. Adding a
            // channel means changing both the weights and the divisor.
            FormulaData WTotalOS = (OS4 + 2 * OS8 + 3 * OS12 + 4 * OS16 + 5 * OS20 + 6 * OS24 + 7 * OS28 + 8 * OS32 + 9 * OS36 + 10 * OS40 + 11 * OS44 + 12 * OS48 + 13 * OS52 + 14 * OS56 + 15 * OS60 + 16 * OS64 + 17 * OS68 + 18 * OS72 + 19 * OS76 + 20 * OS80) / 210;
            WTotalOS.Name = "WTotalOS";
            // Drawing attributes for the weighted line, in the same comma-separated form as the
            // plain mean's.
            WTotalOS.SetAttrs("width2,Colorred");
            // Higher and lower of the two averages on each bar. They are not returned and serve
            // only the zero-side fills below.
            FormulaData mx = MAX(TotalOS, WTotalOS);
            mx.Name = "mx";
            FormulaData mn = MIN(TotalOS, WTotalOS);
            mn.Name = "mn";
            // Shades between the two averages where the plain mean is at or above the weighted
            // one. The next fill uses the complementary condition, so wherever the comparison has
            // a result, one of the two brushes applies.
            FormulaData fillrgn_blue = FILLRGN(TotalOS >= WTotalOS, TotalOS, WTotalOS);
            fillrgn_blue.SetAttrs("Brush#900000FF");
            // Shades between the two averages with the second brush where the plain mean is below
            // the weighted one.
            FormulaData fillrgn_red = FILLRGN(TotalOS < WTotalOS, TotalOS, WTotalOS);
            fillrgn_red.SetAttrs("Brush#90FF0000");
            // Shades from the lower average down to zero only where both averages are above zero,
            // that is, where mn > 0.
            FormulaData fillrgn_blue2 = FILLRGN(mn > 0, mn, 0);
            fillrgn_blue2.SetAttrs("Brush#300000FF");
            // Shades from the higher average up to zero only where both averages are below zero.
            // On bars where the two lines lie on opposite sides of zero, neither of these two
            // fills is drawn.
            FormulaData fillrgn_red3 = FILLRGN(mx < 0, mx, 0);
            fillrgn_red3.SetAttrs("Brush#30FF0000");

            // Returns the two lines first and the four fills after them. mx, mn and all
            // per-channel series stay out of the package, and the second argument is an empty
            // string.
            return new FormulaPackage(new FormulaData[] { TotalOS, WTotalOS, fillrgn_blue, fillrgn_red, fillrgn_blue2, fillrgn_red3 }, "");
        }

        /// <summary>
        /// Returns the fixed display name "Osc".
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Osc";
            }
        }

        /// <summary>
        /// Returns an empty description.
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
