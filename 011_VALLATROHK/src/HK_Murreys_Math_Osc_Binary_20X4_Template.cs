/*
 * Scores where the close sits inside the high-low band of twenty lookback windows, from 4 to 80
 * bars in steps of 4, and turns those scores into combined and signal series for a chart formula.
 * Each window's close is normalised to -1 at the window's lowest low and +1 at its highest high.
 * That value is then binned into quarter steps, giving an integer score from -4 to 4. The twenty
 * scores feed a plain average and a weighted average that leans toward the longer windows, and
 * each average yields a zero-cross signal. Each score also gets a bar-to-bar direction signal. Run
 * builds every series in one pass from HIGH, LOW and CLOSE, each step reading only series declared
 * above it, and returns them all in one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK {
	/// <summary>
	/// Places the formula in the "HK" user category through the scripting attribute; nothing else
	/// in the class depends on this value.
	/// </summary>
	[UserCategory("HK")]
	public class HK_Murreys_Math_Osc_Binary_20X4_Template : FormulaBase {
		/// <summary>
		/// Nothing to initialise: the formula has no fields or parameters, and all of its input
		/// arrives through the provider passed to Run.
		/// </summary>
		public HK_Murreys_Math_Osc_Binary_20X4_Template() {
		}

		/// <summary>
		/// Builds the full output set in five stages: per-window band and midline, per-window
		/// normalised oscillator, per-window threshold flags, per-window integer score, then the
		/// averages and signals. Every window uses the same formulas, with only the bar count
		/// changing, so a change to one block usually has to be repeated for all twenty to keep the
		/// outputs comparable.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP) {
			// The provider is stored on the base class first, before any of the HIGH, LOW and
			// CLOSE series below are used.
			DataProvider = DP;

			// One eighth serves two roles below. Multiplied by a range, it gives an eighth of that
			// band. Multiplied by 2, 4, 6 and 8, it gives the bin edges 0.25, 0.5, 0.75 and 1.0
			// used on the normalised oscillators. Changing it moves both the midlines and every
			// bin edge at once.
			FormulaData mult = (FormulaData)0.125; mult.Name = "mult";//0/8=0 1/8=0.125
			// First window, 4 bars: highest HIGH and lowest LOW over the window give the band.
			// Example: highs topping at 110 and lows bottoming at 100 give rangea 10, multipliera
			// 1.25, and midlinea 100 + 1.25 * 4 = 105.
			FormulaData hia = HHV(HIGH, 4); hia.Name = "hia";
			FormulaData loa = LLV(LOW, 4); loa.Name = "loa";
			FormulaData rangea = hia - loa; rangea.Name = "rangea";
			FormulaData multipliera = rangea * mult; multipliera.Name = "multipliera";
			// Four eighths of the range is half the range, so each midline is the exact centre of
			// its band. The oscillators below measure distance from this centre.
			FormulaData midlinea = loa + multipliera * (FormulaData)4; midlinea.Name = "midlinea";
			// The same five steps repeat for each window, the suffix letter moving one step per 4
			// bars: b is 8 bars, c is 12, and so on up to t at 80. Any change to the band formula
			// must be made in every block.
			FormulaData hib = HHV(HIGH, 8); hib.Name = "hib";
			FormulaData lob = LLV(LOW, 8); lob.Name = "lob";
			FormulaData rangeb = hib - lob; rangeb.Name = "rangeb";
			FormulaData multiplierb = rangeb * mult; multiplierb.Name = "multiplierb";
			FormulaData midlineb = lob + multiplierb * (FormulaData)4; midlineb.Name = "midlineb";
			FormulaData hic = HHV(HIGH, 12); hic.Name = "hic";
			FormulaData loc = LLV(LOW, 12); loc.Name = "loc";
			FormulaData rangec = hic - loc; rangec.Name = "rangec";
			FormulaData multiplierc = rangec * mult; multiplierc.Name = "multiplierc";
			FormulaData midlinec = loc + multiplierc * (FormulaData)4; midlinec.Name = "midlinec";
			FormulaData hid = HHV(HIGH, 16); hid.Name = "hid";
			FormulaData lod = LLV(LOW, 16); lod.Name = "lod";
			FormulaData ranged = hid - lod; ranged.Name = "ranged";
			FormulaData multiplierd = ranged * mult; multiplierd.Name = "multiplierd";
			FormulaData midlined = lod + multiplierd * (FormulaData)4; midlined.Name = "midlined";
			FormulaData hie = HHV(HIGH, 20); hie.Name = "hie";
			FormulaData loe = LLV(LOW, 20); loe.Name = "loe";
			FormulaData rangee = hie - loe; rangee.Name = "rangee";
			FormulaData multipliere = rangee * mult; multipliere.Name = "multipliere";
			FormulaData midlinee = loe + multipliere * (FormulaData)4; midlinee.Name = "midlinee";
			FormulaData hif = HHV(HIGH, 24); hif.Name = "hif";
			FormulaData lof = LLV(LOW, 24); lof.Name = "lof";
			FormulaData rangef = hif - lof; rangef.Name = "rangef";
			FormulaData multiplierf = rangef * mult; multiplierf.Name = "multiplierf";
			FormulaData midlinef = lof + multiplierf * (FormulaData)4; midlinef.Name = "midlinef";
			FormulaData hig = HHV(HIGH, 28); hig.Name = "hig";
			FormulaData log = LLV(LOW, 28); log.Name = "log";
			FormulaData rangeg = hig - log; rangeg.Name = "rangeg";
			FormulaData multiplierg = rangeg * mult; multiplierg.Name = "multiplierg";
			FormulaData midlineg = log + multiplierg * (FormulaData)4; midlineg.Name = "midlineg";
			FormulaData hih = HHV(HIGH, 32); hih.Name = "hih";
			FormulaData loh = LLV(LOW, 32); loh.Name = "loh";
			FormulaData rangeh = hih - loh; rangeh.Name = "rangeh";
			FormulaData multiplierh = rangeh * mult; multiplierh.Name = "multiplierh";
			FormulaData midlineh = loh + multiplierh * (FormulaData)4; midlineh.Name = "midlineh";
			FormulaData hii = HHV(HIGH, 36); hii.Name = "hii";
			FormulaData loi = LLV(LOW, 36); loi.Name = "loi";
			FormulaData rangei = hii - loi; rangei.Name = "rangei";
			FormulaData multiplieri = rangei * mult; multiplieri.Name = "multiplieri";
			FormulaData midlinei = loi + multiplieri * (FormulaData)4; midlinei.Name = "midlinei";
			FormulaData hij = HHV(HIGH, 40); hij.Name = "hij";
			FormulaData loj = LLV(LOW, 40); loj.Name = "loj";
			FormulaData rangej = hij - loj; rangej.Name = "rangej";
			FormulaData multiplierj = rangej * mult; multiplierj.Name = "multiplierj";
			FormulaData midlinej = loj + multiplierj * (FormulaData)4; midlinej.Name = "midlinej";
			FormulaData hik = HHV(HIGH, 44); hik.Name = "hik";
			FormulaData lok = LLV(LOW, 44); lok.Name = "lok";
			FormulaData rangek = hik - lok; rangek.Name = "rangek";
			FormulaData multiplierk = rangek * mult; multiplierk.Name = "multiplierk";
			FormulaData midlinek = lok + multiplierk * (FormulaData)4; midlinek.Name = "midlinek";
			FormulaData hil = HHV(HIGH, 48); hil.Name = "hil";
			FormulaData lol = LLV(LOW, 48); lol.Name = "lol";
			FormulaData rangel = hil - lol; rangel.Name = "rangel";
			FormulaData multiplierl = rangel * mult; multiplierl.Name = "multiplierl";
			FormulaData midlinel = lol + multiplierl * (FormulaData)4; midlinel.Name = "midlinel";
			FormulaData him = HHV(HIGH, 52); him.Name = "him";
			FormulaData lom = LLV(LOW, 52); lom.Name = "lom";
			FormulaData rangem = him - lom; rangem.Name = "rangem";
			FormulaData multiplierm = rangem * mult; multiplierm.Name = "multiplierm";
			FormulaData midlinem = lom + multiplierm * (FormulaData)4; midlinem.Name = "midlinem";
			FormulaData hin = HHV(HIGH, 56); hin.Name = "hin";
			FormulaData lon = LLV(LOW, 56); lon.Name = "lon";
			FormulaData rangen = hin - lon; rangen.Name = "rangen";
			FormulaData multipliern = rangen * mult; multipliern.Name = "multipliern";
			FormulaData midlinen = lon + multipliern * (FormulaData)4; midlinen.Name = "midlinen";
			FormulaData hio = HHV(HIGH, 60); hio.Name = "hio";
			FormulaData loo = LLV(LOW, 60); loo.Name = "loo";
			FormulaData rangeo = hio - loo; rangeo.Name = "rangeo";
			FormulaData multipliero = rangeo * mult; multipliero.Name = "multipliero";
			FormulaData midlineo = loo + multipliero * (FormulaData)4; midlineo.Name = "midlineo";
			FormulaData hip = HHV(HIGH, 64); hip.Name = "hip";
			FormulaData lop = LLV(LOW, 64); lop.Name = "lop";
			FormulaData rangep = hip - lop; rangep.Name = "rangep";
			FormulaData multiplierp = rangep * mult; multiplierp.Name = "multiplierp";
			FormulaData midlinep = lop + multiplierp * (FormulaData)4; midlinep.Name = "midlinep";
			FormulaData hiq = HHV(HIGH, 68); hiq.Name = "hiq";
			FormulaData loq = LLV(LOW, 68); loq.Name = "loq";
			FormulaData rangeq = hiq - loq; rangeq.Name = "rangeq";
			FormulaData multiplierq = rangeq * mult; multiplierq.Name = "multiplierq";
			FormulaData midlineq = loq + multiplierq * (FormulaData)4; midlineq.Name = "midlineq";
			FormulaData hir = HHV(HIGH, 72); hir.Name = "hir";
			FormulaData lor = LLV(LOW, 72); lor.Name = "lor";
			FormulaData ranger = hir - lor; ranger.Name = "ranger";
			FormulaData multiplierr = ranger * mult; multiplierr.Name = "multiplierr";
			FormulaData midliner = lor + multiplierr * (FormulaData)4; midliner.Name = "midliner";
			FormulaData his = HHV(HIGH, 76); his.Name = "his";
			FormulaData los = LLV(LOW, 76); los.Name = "los";
			FormulaData ranges = his - los; ranges.Name = "ranges";
			FormulaData multipliers = ranges * mult; multipliers.Name = "multipliers";
			FormulaData midlines = los + multipliers * (FormulaData)4; midlines.Name = "midlines";
			// Last and longest window, 80 bars. It reaches furthest back, so it is the one that
			// needs the most history to look back over.
			FormulaData hit = HHV(HIGH, 80); hit.Name = "hit";
			FormulaData lot = LLV(LOW, 80); lot.Name = "lot";
			FormulaData ranget = hit - lot; ranget.Name = "ranget";
			FormulaData multipliert = ranget * mult; multipliert.Name = "multipliert";
			FormulaData midlinet = lot + multipliert * (FormulaData)4; midlinet.Name = "midlinet";
			// Distance of the close from the midline, divided by half the range, maps the band
			// onto -1 to +1. With the 4-bar example above, a close of 107 gives (107 - 105) / 5 =
			// 0.4, a close of 110 gives exactly 1, and a close of 100 gives exactly -1.
			FormulaData oscillatora = (CLOSE - midlinea) / (rangea / (FormulaData)2); oscillatora.Name = "oscillatora";
			FormulaData oscillatorb = (CLOSE - midlineb) / (rangeb / (FormulaData)2); oscillatorb.Name = "oscillatorb";
			FormulaData oscillatorc = (CLOSE - midlinec) / (rangec / (FormulaData)2); oscillatorc.Name = "oscillatorc";
			FormulaData oscillatord = (CLOSE - midlined) / (ranged / (FormulaData)2); oscillatord.Name = "oscillatord";
			FormulaData oscillatore = (CLOSE - midlinee) / (rangee / (FormulaData)2); oscillatore.Name = "oscillatore";
			FormulaData oscillatorf = (CLOSE - midlinef) / (rangef / (FormulaData)2); oscillatorf.Name = "oscillatorf";
			FormulaData oscillatorg = (CLOSE - midlineg) / (rangeg / (FormulaData)2); oscillatorg.Name = "oscillatorg";
			FormulaData oscillatorh = (CLOSE - midlineh) / (rangeh / (FormulaData)2); oscillatorh.Name = "oscillatorh";
			FormulaData oscillatori = (CLOSE - midlinei) / (rangei / (FormulaData)2); oscillatori.Name = "oscillatori";
			FormulaData oscillatorj = (CLOSE - midlinej) / (rangej / (FormulaData)2); oscillatorj.Name = "oscillatorj";
			FormulaData oscillatork = (CLOSE - midlinek) / (rangek / (FormulaData)2); oscillatork.Name = "oscillatork";
			FormulaData oscillatorl = (CLOSE - midlinel) / (rangel / (FormulaData)2); oscillatorl.Name = "oscillatorl";
			FormulaData oscillatorm = (CLOSE - midlinem) / (rangem / (FormulaData)2); oscillatorm.Name = "oscillatorm";
			FormulaData oscillatorn = (CLOSE - midlinen) / (rangen / (FormulaData)2); oscillatorn.Name = "oscillatorn";
			FormulaData oscillatoro = (CLOSE - midlineo) / (rangeo / (FormulaData)2); oscillatoro.Name = "oscillatoro";
			FormulaData oscillatorp = (CLOSE - midlinep) / (rangep / (FormulaData)2); oscillatorp.Name = "oscillatorp";
			FormulaData oscillatorq = (CLOSE - midlineq) / (rangeq / (FormulaData)2); oscillatorq.Name = "oscillatorq";
			FormulaData oscillatorr = (CLOSE - midliner) / (ranger / (FormulaData)2); oscillatorr.Name = "oscillatorr";
			FormulaData oscillators = (CLOSE - midlines) / (ranges / (FormulaData)2); oscillators.Name = "oscillators";
			// Same normalisation for the 80-bar window. Each oscillator pairs only with the
			// midline and range of its own suffix letter.
			FormulaData oscillatort = (CLOSE - midlinet) / (ranget / (FormulaData)2); oscillatort.Name = "oscillatort";
			// Positive-side flags for the 4-bar window. Each flag requires the oscillator above
			// zero and below 0.25, 0.5, 0.75 or 1.0. The flags overlap, so a value of 0.1 sets all
			// four. The nested IF in OS4 resolves this by testing the narrowest first. A value of
			// exactly 1, a close at the highest high, sets none of them.
			FormulaData aa = oscillatora > 0 & oscillatora < mult * (FormulaData)2; aa.Name = "aa";
			FormulaData ba = oscillatora > 0 & oscillatora < mult * (FormulaData)4; ba.Name = "ba";
			FormulaData ca = oscillatora > 0 & oscillatora < mult * (FormulaData)6; ca.Name = "ca";
			// Widest positive flag, below mult * 8 = 1.0. Together with the three narrower flags,
			// this gives four bins of width 0.25 on the positive side.
			FormulaData da = oscillatora > 0 & oscillatora < mult * (FormulaData)8; da.Name = "da";
			FormulaData ab = oscillatorb > 0 & oscillatorb < mult * (FormulaData)2; ab.Name = "ab";
			FormulaData bb = oscillatorb > 0 & oscillatorb < mult * (FormulaData)4; bb.Name = "bb";
			FormulaData cb = oscillatorb > 0 & oscillatorb < mult * (FormulaData)6; cb.Name = "cb";
			FormulaData db = oscillatorb > 0 & oscillatorb < mult * (FormulaData)8; db.Name = "db";
			FormulaData ac = oscillatorc > 0 & oscillatorc < mult * (FormulaData)2; ac.Name = "ac";
			FormulaData bc = oscillatorc > 0 & oscillatorc < mult * (FormulaData)4; bc.Name = "bc";
			FormulaData cc = oscillatorc > 0 & oscillatorc < mult * (FormulaData)6; cc.Name = "cc";
			FormulaData dc = oscillatorc > 0 & oscillatorc < mult * (FormulaData)8; dc.Name = "dc";
			FormulaData ad = oscillatord > 0 & oscillatord < mult * (FormulaData)2; ad.Name = "ad";
			FormulaData bd = oscillatord > 0 & oscillatord < mult * (FormulaData)4; bd.Name = "bd";
			FormulaData cd = oscillatord > 0 & oscillatord < mult * (FormulaData)6; cd.Name = "cd";
			FormulaData dd = oscillatord > 0 & oscillatord < mult * (FormulaData)8; dd.Name = "dd";
			FormulaData ae = oscillatore > 0 & oscillatore < mult * (FormulaData)2; ae.Name = "ae";
			FormulaData be = oscillatore > 0 & oscillatore < mult * (FormulaData)4; be.Name = "be";
			FormulaData ce = oscillatore > 0 & oscillatore < mult * (FormulaData)6; ce.Name = "ce";
			FormulaData de = oscillatore > 0 & oscillatore < mult * (FormulaData)8; de.Name = "de";
			FormulaData af = oscillatorf > 0 & oscillatorf < mult * (FormulaData)2; af.Name = "af";
			FormulaData bf = oscillatorf > 0 & oscillatorf < mult * (FormulaData)4; bf.Name = "bf";
			FormulaData cf = oscillatorf > 0 & oscillatorf < mult * (FormulaData)6; cf.Name = "cf";
			FormulaData df = oscillatorf > 0 & oscillatorf < mult * (FormulaData)8; df.Name = "df";
			FormulaData ag = oscillatorg > 0 & oscillatorg < mult * (FormulaData)2; ag.Name = "ag";
			FormulaData bg = oscillatorg > 0 & oscillatorg < mult * (FormulaData)4; bg.Name = "bg";
			FormulaData cg = oscillatorg > 0 & oscillatorg < mult * (FormulaData)6; cg.Name = "cg";
			FormulaData dg = oscillatorg > 0 & oscillatorg < mult * (FormulaData)8; dg.Name = "dg";
			FormulaData ah = oscillatorh > 0 & oscillatorh < mult * (FormulaData)2; ah.Name = "ah";
			FormulaData bh = oscillatorh > 0 & oscillatorh < mult * (FormulaData)4; bh.Name = "bh";
			FormulaData ch = oscillatorh > 0 & oscillatorh < mult * (FormulaData)6; ch.Name = "ch";
			FormulaData dh = oscillatorh > 0 & oscillatorh < mult * (FormulaData)8; dh.Name = "dh";
			FormulaData ai = oscillatori > 0 & oscillatori < mult * (FormulaData)2; ai.Name = "ai";
			FormulaData bi = oscillatori > 0 & oscillatori < mult * (FormulaData)4; bi.Name = "bi";
			FormulaData ci = oscillatori > 0 & oscillatori < mult * (FormulaData)6; ci.Name = "ci";
			FormulaData di = oscillatori > 0 & oscillatori < mult * (FormulaData)8; di.Name = "di";
			FormulaData aj = oscillatorj > 0 & oscillatorj < mult * (FormulaData)2; aj.Name = "aj";
			FormulaData bj = oscillatorj > 0 & oscillatorj < mult * (FormulaData)4; bj.Name = "bj";
			FormulaData cj = oscillatorj > 0 & oscillatorj < mult * (FormulaData)6; cj.Name = "cj";
			FormulaData dj = oscillatorj > 0 & oscillatorj < mult * (FormulaData)8; dj.Name = "dj";
			FormulaData ak = oscillatork > 0 & oscillatork < mult * (FormulaData)2; ak.Name = "ak";
			FormulaData bk = oscillatork > 0 & oscillatork < mult * (FormulaData)4; bk.Name = "bk";
			FormulaData ck = oscillatork > 0 & oscillatork < mult * (FormulaData)6; ck.Name = "ck";
			FormulaData dk = oscillatork > 0 & oscillatork < mult * (FormulaData)8; dk.Name = "dk";
			FormulaData al = oscillatorl > 0 & oscillatorl < mult * (FormulaData)2; al.Name = "al";
			FormulaData bl = oscillatorl > 0 & oscillatorl < mult * (FormulaData)4; bl.Name = "bl";
			FormulaData cl = oscillatorl > 0 & oscillatorl < mult * (FormulaData)6; cl.Name = "cl";
			FormulaData dl = oscillatorl > 0 & oscillatorl < mult * (FormulaData)8; dl.Name = "dl";
			FormulaData am = oscillatorm > 0 & oscillatorm < mult * (FormulaData)2; am.Name = "am";
			FormulaData bm = oscillatorm > 0 & oscillatorm < mult * (FormulaData)4; bm.Name = "bm";
			FormulaData cm = oscillatorm > 0 & oscillatorm < mult * (FormulaData)6; cm.Name = "cm";
			FormulaData dm = oscillatorm > 0 & oscillatorm < mult * (FormulaData)8; dm.Name = "dm";
			FormulaData an = oscillatorn > 0 & oscillatorn < mult * (FormulaData)2; an.Name = "an";
			FormulaData bn = oscillatorn > 0 & oscillatorn < mult * (FormulaData)4; bn.Name = "bn";
			FormulaData cn = oscillatorn > 0 & oscillatorn < mult * (FormulaData)6; cn.Name = "cn";
			FormulaData dn = oscillatorn > 0 & oscillatorn < mult * (FormulaData)8; dn.Name = "dn";
			FormulaData ao = oscillatoro > 0 & oscillatoro < mult * (FormulaData)2; ao.Name = "ao";
			FormulaData bo = oscillatoro > 0 & oscillatoro < mult * (FormulaData)4; bo.Name = "bo";
			FormulaData co = oscillatoro > 0 & oscillatoro < mult * (FormulaData)6; co.Name = "co";
			// Named ddo rather than the pattern's "do", which is a C# keyword; the OS60 chain
			// refers to it under this name.
			FormulaData ddo = oscillatoro > 0 & oscillatoro < mult * (FormulaData)8; ddo.Name = "ddo";
			FormulaData ap = oscillatorp > 0 & oscillatorp < mult * (FormulaData)2; ap.Name = "ap";
			FormulaData bp = oscillatorp > 0 & oscillatorp < mult * (FormulaData)4; bp.Name = "bp";
			FormulaData cp = oscillatorp > 0 & oscillatorp < mult * (FormulaData)6; cp.Name = "cp";
			// Named ddp; the OS64 chain refers to it under this name, so a rename must change both
			// places.
			FormulaData ddp = oscillatorp > 0 & oscillatorp < mult * (FormulaData)8; ddp.Name = "ddp";
			FormulaData aq = oscillatorq > 0 & oscillatorq < mult * (FormulaData)2; aq.Name = "aq";
			FormulaData bq = oscillatorq > 0 & oscillatorq < mult * (FormulaData)4; bq.Name = "bq";
			FormulaData cq = oscillatorq > 0 & oscillatorq < mult * (FormulaData)6; cq.Name = "cq";
			FormulaData dq = oscillatorq > 0 & oscillatorq < mult * (FormulaData)8; dq.Name = "dq";
			FormulaData ar = oscillatorr > 0 & oscillatorr < mult * (FormulaData)2; ar.Name = "ar";
			FormulaData br = oscillatorr > 0 & oscillatorr < mult * (FormulaData)4; br.Name = "br";
			FormulaData cr = oscillatorr > 0 & oscillatorr < mult * (FormulaData)6; cr.Name = "cr";
			FormulaData dr = oscillatorr > 0 & oscillatorr < mult * (FormulaData)8; dr.Name = "dr";
			// The @ prefix is needed because "as" is a C# keyword; the series' display name is
			// still "as".
			FormulaData @as = oscillators > 0 & oscillators < mult * (FormulaData)2; @as.Name = "as";
			FormulaData bs = oscillators > 0 & oscillators < mult * (FormulaData)4; bs.Name = "bs";
			FormulaData cs = oscillators > 0 & oscillators < mult * (FormulaData)6; cs.Name = "cs";
			FormulaData ds = oscillators > 0 & oscillators < mult * (FormulaData)8; ds.Name = "ds";
			// Positive flags for the 80-bar window, the last group of the positive side.
			FormulaData at = oscillatort > 0 & oscillatort < mult * (FormulaData)2; at.Name = "at";
			FormulaData bt = oscillatort > 0 & oscillatort < mult * (FormulaData)4; bt.Name = "bt";
			FormulaData ct = oscillatort > 0 & oscillatort < mult * (FormulaData)6; ct.Name = "ct";
			FormulaData dt = oscillatort > 0 & oscillatort < mult * (FormulaData)8; dt.Name = "dt";
			// Negative-side mirror for the 4-bar window. Each flag requires the oscillator below
			// zero and above -0.25, -0.5, -0.75 or -1.0. The negation binds to mult before the
			// multiply, giving those negative edges. A value of exactly -1, a close at the lowest
			// low, sets none of them.
			FormulaData za = oscillatora < 0 & oscillatora > -mult * (FormulaData)2; za.Name = "za";
			FormulaData ya = oscillatora < 0 & oscillatora > -mult * (FormulaData)4; ya.Name = "ya";
			FormulaData xa = oscillatora < 0 & oscillatora > -mult * (FormulaData)6; xa.Name = "xa";
			// Widest negative flag. Example: a close of 101 in the 4-bar band gives (101 - 105) /
			// 5 = -0.8. It fails za, ya and xa and passes only wa, so OS4 becomes -4.
			FormulaData wa = oscillatora < 0 & oscillatora > -mult * (FormulaData)8; wa.Name = "wa";
			FormulaData zb = oscillatorb < 0 & oscillatorb > -mult * (FormulaData)2; zb.Name = "zb";
			FormulaData yb = oscillatorb < 0 & oscillatorb > -mult * (FormulaData)4; yb.Name = "yb";
			FormulaData xb = oscillatorb < 0 & oscillatorb > -mult * (FormulaData)6; xb.Name = "xb";
			FormulaData wb = oscillatorb < 0 & oscillatorb > -mult * (FormulaData)8; wb.Name = "wb";
			FormulaData zc = oscillatorc < 0 & oscillatorc > -mult * (FormulaData)2; zc.Name = "zc";
			FormulaData yc = oscillatorc < 0 & oscillatorc > -mult * (FormulaData)4; yc.Name = "yc";
			FormulaData xc = oscillatorc < 0 & oscillatorc > -mult * (FormulaData)6; xc.Name = "xc";
			FormulaData wc = oscillatorc < 0 & oscillatorc > -mult * (FormulaData)8; wc.Name = "wc";
			FormulaData zd = oscillatord < 0 & oscillatord > -mult * (FormulaData)2; zd.Name = "zd";
			FormulaData yd = oscillatord < 0 & oscillatord > -mult * (FormulaData)4; yd.Name = "yd";
			FormulaData xd = oscillatord < 0 & oscillatord > -mult * (FormulaData)6; xd.Name = "xd";
			FormulaData wd = oscillatord < 0 & oscillatord > -mult * (FormulaData)8; wd.Name = "wd";
			FormulaData ze = oscillatore < 0 & oscillatore > -mult * (FormulaData)2; ze.Name = "ze";
			FormulaData ye = oscillatore < 0 & oscillatore > -mult * (FormulaData)4; ye.Name = "ye";
			FormulaData xe = oscillatore < 0 & oscillatore > -mult * (FormulaData)6; xe.Name = "xe";
			FormulaData we = oscillatore < 0 & oscillatore > -mult * (FormulaData)8; we.Name = "we";
			FormulaData zf = oscillatorf < 0 & oscillatorf > -mult * (FormulaData)2; zf.Name = "zf";
			FormulaData yf = oscillatorf < 0 & oscillatorf > -mult * (FormulaData)4; yf.Name = "yf";
			FormulaData xf = oscillatorf < 0 & oscillatorf > -mult * (FormulaData)6; xf.Name = "xf";
			FormulaData wf = oscillatorf < 0 & oscillatorf > -mult * (FormulaData)8; wf.Name = "wf";
			FormulaData zg = oscillatorg < 0 & oscillatorg > -mult * (FormulaData)2; zg.Name = "zg";
			FormulaData yg = oscillatorg < 0 & oscillatorg > -mult * (FormulaData)4; yg.Name = "yg";
			FormulaData xg = oscillatorg < 0 & oscillatorg > -mult * (FormulaData)6; xg.Name = "xg";
			FormulaData wg = oscillatorg < 0 & oscillatorg > -mult * (FormulaData)8; wg.Name = "wg";
			FormulaData zh = oscillatorh < 0 & oscillatorh > -mult * (FormulaData)2; zh.Name = "zh";
			FormulaData yh = oscillatorh < 0 & oscillatorh > -mult * (FormulaData)4; yh.Name = "yh";
			FormulaData xh = oscillatorh < 0 & oscillatorh > -mult * (FormulaData)6; xh.Name = "xh";
			FormulaData wh = oscillatorh < 0 & oscillatorh > -mult * (FormulaData)8; wh.Name = "wh";
			FormulaData zi = oscillatori < 0 & oscillatori > -mult * (FormulaData)2; zi.Name = "zi";
			FormulaData yi = oscillatori < 0 & oscillatori > -mult * (FormulaData)4; yi.Name = "yi";
			FormulaData xi = oscillatori < 0 & oscillatori > -mult * (FormulaData)6; xi.Name = "xi";
			FormulaData wi = oscillatori < 0 & oscillatori > -mult * (FormulaData)8; wi.Name = "wi";
			FormulaData zj = oscillatorj < 0 & oscillatorj > -mult * (FormulaData)2; zj.Name = "zj";
			FormulaData yj = oscillatorj < 0 & oscillatorj > -mult * (FormulaData)4; yj.Name = "yj";
			FormulaData xj = oscillatorj < 0 & oscillatorj > -mult * (FormulaData)6; xj.Name = "xj";
			FormulaData wj = oscillatorj < 0 & oscillatorj > -mult * (FormulaData)8; wj.Name = "wj";
			FormulaData zk = oscillatork < 0 & oscillatork > -mult * (FormulaData)2; zk.Name = "zk";
			FormulaData yk = oscillatork < 0 & oscillatork > -mult * (FormulaData)4; yk.Name = "yk";
			FormulaData xk = oscillatork < 0 & oscillatork > -mult * (FormulaData)6; xk.Name = "xk";
			FormulaData wk = oscillatork < 0 & oscillatork > -mult * (FormulaData)8; wk.Name = "wk";
			FormulaData zl = oscillatorl < 0 & oscillatorl > -mult * (FormulaData)2; zl.Name = "zl";
			FormulaData yl = oscillatorl < 0 & oscillatorl > -mult * (FormulaData)4; yl.Name = "yl";
			FormulaData xl = oscillatorl < 0 & oscillatorl > -mult * (FormulaData)6; xl.Name = "xl";
			FormulaData wl = oscillatorl < 0 & oscillatorl > -mult * (FormulaData)8; wl.Name = "wl";
			FormulaData zm = oscillatorm < 0 & oscillatorm > -mult * (FormulaData)2; zm.Name = "zm";
			FormulaData ym = oscillatorm < 0 & oscillatorm > -mult * (FormulaData)4; ym.Name = "ym";
			FormulaData xm = oscillatorm < 0 & oscillatorm > -mult * (FormulaData)6; xm.Name = "xm";
			FormulaData wm = oscillatorm < 0 & oscillatorm > -mult * (FormulaData)8; wm.Name = "wm";
			FormulaData zn = oscillatorn < 0 & oscillatorn > -mult * (FormulaData)2; zn.Name = "zn";
			FormulaData yn = oscillatorn < 0 & oscillatorn > -mult * (FormulaData)4; yn.Name = "yn";
			FormulaData xn = oscillatorn < 0 & oscillatorn > -mult * (FormulaData)6; xn.Name = "xn";
			FormulaData wn = oscillatorn < 0 & oscillatorn > -mult * (FormulaData)8; wn.Name = "wn";
			FormulaData zo = oscillatoro < 0 & oscillatoro > -mult * (FormulaData)2; zo.Name = "zo";
			FormulaData yo = oscillatoro < 0 & oscillatoro > -mult * (FormulaData)4; yo.Name = "yo";
			FormulaData xo = oscillatoro < 0 & oscillatoro > -mult * (FormulaData)6; xo.Name = "xo";
			FormulaData wo = oscillatoro < 0 & oscillatoro > -mult * (FormulaData)8; wo.Name = "wo";
			FormulaData zp = oscillatorp < 0 & oscillatorp > -mult * (FormulaData)2; zp.Name = "zp";
			FormulaData yp = oscillatorp < 0 & oscillatorp > -mult * (FormulaData)4; yp.Name = "yp";
			FormulaData xp = oscillatorp < 0 & oscillatorp > -mult * (FormulaData)6; xp.Name = "xp";
			FormulaData wp = oscillatorp < 0 & oscillatorp > -mult * (FormulaData)8; wp.Name = "wp";
			FormulaData zq = oscillatorq < 0 & oscillatorq > -mult * (FormulaData)2; zq.Name = "zq";
			FormulaData yq = oscillatorq < 0 & oscillatorq > -mult * (FormulaData)4; yq.Name = "yq";
			FormulaData xq = oscillatorq < 0 & oscillatorq > -mult * (FormulaData)6; xq.Name = "xq";
			FormulaData wq = oscillatorq < 0 & oscillatorq > -mult * (FormulaData)8; wq.Name = "wq";
			FormulaData zr = oscillatorr < 0 & oscillatorr > -mult * (FormulaData)2; zr.Name = "zr";
			FormulaData yr = oscillatorr < 0 & oscillatorr > -mult * (FormulaData)4; yr.Name = "yr";
			FormulaData xr = oscillatorr < 0 & oscillatorr > -mult * (FormulaData)6; xr.Name = "xr";
			FormulaData wr = oscillatorr < 0 & oscillatorr > -mult * (FormulaData)8; wr.Name = "wr";
			FormulaData zs = oscillators < 0 & oscillators > -mult * (FormulaData)2; zs.Name = "zs";
			FormulaData ys = oscillators < 0 & oscillators > -mult * (FormulaData)4; ys.Name = "ys";
			FormulaData xs = oscillators < 0 & oscillators > -mult * (FormulaData)6; xs.Name = "xs";
			FormulaData ws = oscillators < 0 & oscillators > -mult * (FormulaData)8; ws.Name = "ws";
			// Negative flags for the 80-bar window, the last group before the scores are formed.
			FormulaData zt = oscillatort < 0 & oscillatort > -mult * (FormulaData)2; zt.Name = "zt";
			FormulaData yt = oscillatort < 0 & oscillatort > -mult * (FormulaData)4; yt.Name = "yt";
			FormulaData xt = oscillatort < 0 & oscillatort > -mult * (FormulaData)6; xt.Name = "xt";
			FormulaData wt = oscillatort < 0 & oscillatort > -mult * (FormulaData)8; wt.Name = "wt";
			// The first true test wins, so the order of the chain is what turns overlapping flags
			// into disjoint bins. The result is 1 for 0 to 0.25, 2 for 0.25 to 0.5, 3 for 0.5 to
			// 0.75, and 4 for 0.75 to 1, with -1 to -4 mirrored on the negative side. The result
			// is 0 when the oscillator is exactly 0 or reaches ±1 or beyond. The bin edges
			// themselves fall to the next bin out: 0.25 gives 2 and -0.5 gives -3.
			FormulaData OS4 = IF(aa, 1, IF(ba, 2, IF(ca, 3, IF(da, 4, IF(za, -1, IF(ya, -2, IF(xa, -3, IF(wa, -4, 0))))))));OS4.Name = "OS4";
			// Same binning for the 8-bar window. Each OS series is named after its window length
			// in bars, not after its suffix letter.
			FormulaData OS8 = IF(ab, 1, IF(bb, 2, IF(cb, 3, IF(db, 4, IF(zb, -1, IF(yb, -2, IF(xb, -3, IF(wb, -4, 0))))))));OS8.Name = "OS8";
			FormulaData OS12 = IF(ac, 1, IF(bc, 2, IF(cc, 3, IF(dc, 4, IF(zc, -1, IF(yc, -2, IF(xc, -3, IF(wc, -4, 0))))))));OS12.Name = "OS12";
			FormulaData OS16 = IF(ad, 1, IF(bd, 2, IF(cd, 3, IF(dd, 4, IF(zd, -1, IF(yd, -2, IF(xd, -3, IF(wd, -4, 0))))))));OS16.Name = "OS16";
			FormulaData OS20 = IF(ae, 1, IF(be, 2, IF(ce, 3, IF(de, 4, IF(ze, -1, IF(ye, -2, IF(xe, -3, IF(we, -4, 0))))))));OS20.Name = "OS20";
			FormulaData OS24 = IF(af, 1, IF(bf, 2, IF(cf, 3, IF(df, 4, IF(zf, -1, IF(yf, -2, IF(xf, -3, IF(wf, -4, 0))))))));OS24.Name = "OS24";
			FormulaData OS28 = IF(ag, 1, IF(bg, 2, IF(cg, 3, IF(dg, 4, IF(zg, -1, IF(yg, -2, IF(xg, -3, IF(wg, -4, 0))))))));OS28.Name = "OS28";
			FormulaData OS32 = IF(ah, 1, IF(bh, 2, IF(ch, 3, IF(dh, 4, IF(zh, -1, IF(yh, -2, IF(xh, -3, IF(wh, -4, 0))))))));OS32.Name = "OS32";
			FormulaData OS36 = IF(ai, 1, IF(bi, 2, IF(ci, 3, IF(di, 4, IF(zi, -1, IF(yi, -2, IF(xi, -3, IF(wi, -4, 0))))))));OS36.Name = "OS36";
			FormulaData OS40 = IF(aj, 1, IF(bj, 2, IF(cj, 3, IF(dj, 4, IF(zj, -1, IF(yj, -2, IF(xj, -3, IF(wj, -4, 0))))))));OS40.Name = "OS40";
			FormulaData OS44 = IF(ak, 1, IF(bk, 2, IF(ck, 3, IF(dk, 4, IF(zk, -1, IF(yk, -2, IF(xk, -3, IF(wk, -4, 0))))))));OS44.Name = "OS44";
			FormulaData OS48 = IF(al, 1, IF(bl, 2, IF(cl, 3, IF(dl, 4, IF(zl, -1, IF(yl, -2, IF(xl, -3, IF(wl, -4, 0))))))));OS48.Name = "OS48";
			FormulaData OS52 = IF(am, 1, IF(bm, 2, IF(cm, 3, IF(dm, 4, IF(zm, -1, IF(ym, -2, IF(xm, -3, IF(wm, -4, 0))))))));OS52.Name = "OS52";
			FormulaData OS56 = IF(an, 1, IF(bn, 2, IF(cn, 3, IF(dn, 4, IF(zn, -1, IF(yn, -2, IF(xn, -3, IF(wn, -4, 0))))))));OS56.Name = "OS56";
			// OS60 uses ddo for its widest positive bin, matching the renamed flag above.
			FormulaData OS60 = IF(ao, 1, IF(bo, 2, IF(co, 3, IF(ddo, 4, IF(zo, -1, IF(yo, -2, IF(xo, -3, IF(wo, -4, 0))))))));OS60.Name = "OS60";
			// OS64 uses ddp for its widest positive bin.
			FormulaData OS64 = IF(ap, 1, IF(bp, 2, IF(cp, 3, IF(ddp, 4, IF(zp, -1, IF(yp, -2, IF(xp, -3, IF(wp, -4, 0))))))));OS64.Name = "OS64";
			FormulaData OS68 = IF(aq, 1, IF(bq, 2, IF(cq, 3, IF(dq, 4, IF(zq, -1, IF(yq, -2, IF(xq, -3, IF(wq, -4, 0))))))));OS68.Name = "OS68";
			FormulaData OS72 = IF(ar, 1, IF(br, 2, IF(cr, 3, IF(dr, 4, IF(zr, -1, IF(yr, -2, IF(xr, -3, IF(wr, -4, 0))))))));OS72.Name = "OS72";
			FormulaData OS76 = IF(@as, 1, IF(bs, 2, IF(cs, 3, IF(ds, 4, IF(zs, -1, IF(ys, -2, IF(xs, -3, IF(ws, -4, 0))))))));OS76.Name = "OS76";
			// Score for the longest window, 80 bars. It is also the most heavily weighted term in
			// WTotalOS.
			FormulaData OS80 = IF(at, 1, IF(bt, 2, IF(ct, 3, IF(dt, 4, IF(zt, -1, IF(yt, -2, IF(xt, -3, IF(wt, -4, 0))))))));OS80.Name = "OS80";
			// Plain mean of the twenty scores, so it stays within -4 to 4. Example: ten windows
			// scoring 2 and ten scoring 0 give 20 / 20 = 1. It carries a blue attribute string,
			// while WTotalOS carries a red one.
			FormulaData TotalOS = (OS4 + OS8 + OS12 + OS16 + OS20 + OS24 + OS28 + OS32 + OS36 + OS40 + OS44 + OS48 + OS52 + OS56 + OS60 + OS64 + OS68 + OS72 + OS76 + OS80) / (FormulaData)20; TotalOS.Name = "TotalOS"; TotalOS.SetAttrs("width2,ColorBlue");
			// Weights 1 through 20 follow window length. The divisor 210 is their sum, 20 * 21 /
			// 2, so the result also stays within -4 to 4. Example: only OS80 at 4 gives 80 / 210 ≈
			// 0.38 here but only 0.2 in TotalOS. Adding or removing a window means changing both
			// the weights and this divisor.
			FormulaData WTotalOS = (OS4 + (FormulaData)2 * OS8 + (FormulaData)3 * OS12 + (FormulaData)4 * OS16 + (FormulaData)5 * OS20 + (FormulaData)6 * OS24 + (FormulaData)7 * OS28 + (FormulaData)8 * OS32 + (FormulaData)9 * OS36 + (FormulaData)10 * OS40 + (FormulaData)11 * OS44 + (FormulaData)12 * OS48 + (FormulaData)13 * OS52 + (FormulaData)14 * OS56 + (FormulaData)15 * OS60 + (FormulaData)16 * OS64 + (FormulaData)17 * OS68 + (FormulaData)18 * OS72 + (FormulaData)19 * OS76 + (FormulaData)20 * OS80) / (FormulaData)210; WTotalOS.Name = "WTotalOS"; WTotalOS.SetAttrs("width2,Colorred");
			// +1 on a bar where TotalOS crosses above zero, -1 on a bar where it crosses below,
			// and 0 on every other bar. The result is an event marker, not a running state.
			FormulaData TOSsig = IF(CROSSABOVE(TotalOS, 0), 1, IF(CROSSBELOW(TotalOS, 0), -1, 0)); TOSsig.Name = "TOSsig";
			// Same zero-cross marker, taken from the weighted average instead of the plain one.
			FormulaData WTOSsig = IF(CROSSABOVE(WTotalOS, 0), 1, IF(CROSSBELOW(WTotalOS, 0), -1, 0)); WTOSsig.Name = "WTOSsig";
			// Compares OS4 with its own value one bar earlier: +1 if the score rose, -1 if it
			// fell, 0 if unchanged. A move from 2 to -1 counts the same as a move from 2 to 1.
			FormulaData OS4sig = IF(OS4 > REF(OS4, 1), 1, IF(OS4 < REF(OS4, 1), -1, 0));OS4sig.Name = "OS4sig";
			FormulaData OS8sig = IF(OS8 > REF(OS8, 1), 1, IF(OS8 < REF(OS8, 1), -1, 0));OS8sig.Name = "OS8sig";
			FormulaData OS12sig = IF(OS12 > REF(OS12, 1), 1, IF(OS12 < REF(OS12, 1), -1, 0));OS12sig.Name = "OS12sig";
			FormulaData OS16sig = IF(OS16 > REF(OS16, 1), 1, IF(OS16 < REF(OS16, 1), -1, 0));OS16sig.Name = "OS16sig";
			FormulaData OS20sig = IF(OS20 > REF(OS20, 1), 1, IF(OS20 < REF(OS20, 1), -1, 0));OS20sig.Name = "OS20sig";
			FormulaData OS24sig = IF(OS24 > REF(OS24, 1), 1, IF(OS24 < REF(OS24, 1), -1, 0));OS24sig.Name = "OS24sig";
			FormulaData OS28sig = IF(OS28 > REF(OS28, 1), 1, IF(OS28 < REF(OS28, 1), -1, 0));OS28sig.Name = "OS28sig";
			FormulaData OS32sig = IF(OS32 > REF(OS32, 1), 1, IF(OS32 < REF(OS32, 1), -1, 0));OS32sig.Name = "OS32sig";
			FormulaData OS36sig = IF(OS36 > REF(OS36, 1), 1, IF(OS36 < REF(OS36, 1), -1, 0));OS36sig.Name = "OS36sig";
			FormulaData OS40sig = IF(OS40 > REF(OS40, 1), 1, IF(OS40 < REF(OS40, 1), -1, 0));OS40sig.Name = "OS40sig";
			FormulaData OS44sig = IF(OS44 > REF(OS44, 1), 1, IF(OS44 < REF(OS44, 1), -1, 0));OS44sig.Name = "OS44sig";
			FormulaData OS48sig = IF(OS48 > REF(OS48, 1), 1, IF(OS48 < REF(OS48, 1), -1, 0));OS48sig.Name = "OS48sig";
			FormulaData OS52sig = IF(OS52 > REF(OS52, 1), 1, IF(OS52 < REF(OS52, 1), -1, 0));OS52sig.Name = "OS52sig";
			FormulaData OS56sig = IF(OS56 > REF(OS56, 1), 1, IF(OS56 < REF(OS56, 1), -1, 0));OS56sig.Name = "OS56sig";
			FormulaData OS60sig = IF(OS60 > REF(OS60, 1), 1, IF(OS60 < REF(OS60, 1), -1, 0));OS60sig.Name = "OS60sig";
			FormulaData OS64sig = IF(OS64 > REF(OS64, 1), 1, IF(OS64 < REF(OS64, 1), -1, 0));OS64sig.Name = "OS64sig";
			FormulaData OS68sig = IF(OS68 > REF(OS68, 1), 1, IF(OS68 < REF(OS68, 1), -1, 0));OS68sig.Name = "OS68sig";
			FormulaData OS72sig = IF(OS72 > REF(OS72, 1), 1, IF(OS72 < REF(OS72, 1), -1, 0));OS72sig.Name = "OS72sig";
			FormulaData OS76sig = IF(OS76 > REF(OS76, 1), 1, IF(OS76 < REF(OS76, 1), -1, 0));OS76sig.Name = "OS76sig";
			// Direction signal for the longest window. It is the last of the twenty per-window
			// change signals.
			FormulaData OS80sig = IF(OS80 > REF(OS80, 1), 1, IF(OS80 < REF(OS80, 1), -1, 0));OS80sig.Name = "OS80sig";

			// Returns 44 series in a fixed order: the twenty scores from shortest to longest
			// window, TotalOS, WTotalOS, their two cross signals, then the twenty change signals
			// in the same window order. Inserting or reordering entries shifts the position of
			// every series after it in this array.
			return new FormulaPackage(new FormulaData[] { OS4, OS8, OS12, OS16, OS20, OS24, OS28, OS32, OS36, OS40, OS44, OS48, OS52, OS56, OS60, OS64, OS68, OS72, OS76, OS80, TotalOS, WTotalOS, TOSsig, WTOSsig, OS4sig, OS8sig, OS12sig, OS16sig, OS20sig, OS24sig, OS28sig, OS32sig, OS36sig, OS40sig, OS44sig, OS48sig, OS52sig, OS56sig, OS60sig, OS64sig, OS68sig, OS72sig, OS76sig, OS80sig }, "");
		}

		/// <summary>
		/// Display name reported to the host; it is a fixed literal.
		/// </summary>
		public override string LongName {
			get {
				return "Template";
			}
		}

		/// <summary>
		/// Returns an empty description; nothing in the class reads it.
		/// </summary>
		public override string Description {
			get {
				return "";
			}
		}
	}
}
