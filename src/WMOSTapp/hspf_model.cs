/*
 * Reads an HSPF .uci into lookup tables and combines hourly land-segment files into runoff,
 * recharge and loading series. Each series is made per HRU and per aggregate. uci_file parses the
 * whole .uci once, in its constructor. hspf_model holds that parse along with the HRUs, subbasin
 * and period that the forms set. calc_hru runs after all of these are set and fills agg_hrus,
 * dict_agg_hrus, dict_met and dict_ts from files read by read_ls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace WMOSTapp
{
    //An HRU of the subbasin: its pervious (PLS) and impervious (ILS) land segments and its effective impervious
    //area. The grids address the properties by position, in this order.
    public class hru
    {
        public int? hru_agg_id { get; set; }
        public int? hru_id { get; set; }
        public int? pls_id { get; set; }
        public int? ils_id { get; set; }
        public string hru_name { get; set; }
        public string agg_hru_name { get; set; }
        public double? eia { get; set; }
        public int? agg_id { get; set; }

        /// <summary>
        /// Changes the given HRU in place and returns it. The PLS id also becomes the HRU id, and
        /// EIA is set to zero. ils_id and the aggregate fields are left as they were.
        /// </summary>
        public static hru add_water_hru(hru h, int pls_id)
        {
            h.pls_id = pls_id;
            h.hru_id = pls_id;
            h.hru_name = "WATER";
            h.eia = 0;
            return h;
        }
    }

    //What the .uci says: the model period (GLOBAL), the PERLND and IMPLND names (GEN-INFO), INFILT and AGWRC
    //(PERLND PWAT-PARM2) and the land segments of each subbasin (SCHEMATIC). "***" starts a comment.
    public class uci_file
    {
        public string foldername;
        public string outputfolder;
        public string filename;
        public string s_start;
        public string s_end;
        public Dictionary<string, List<string>> pls_dict = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> ils_dict = new Dictionary<string, List<string>>();
        public Dictionary<int, string> dict_hru_name = new Dictionary<int, string>();
        public Dictionary<int, string> dict_ils_name = new Dictionary<int, string>();
        public Dictionary<int, double> dict_infilt = new Dictionary<int, double>();
        public Dictionary<int, double> dict_kgw = new Dictionary<int, double>();

        public uci_file(string foldername, string filename)
        {
            this.foldername = foldername;
            this.filename = filename;
            WMOST.Utilities utilities = new WMOST.Utilities();
            string block = "";
            string table = "";
            // block and table track nesting. Outside a block, the first non-empty line names the
            // block, and "END <name>" closes it.
            foreach (string text in File.ReadLines(foldername + "\\" + filename))
            {
                // Text from *** onward is cut before splitting. A line that is only a comment then
                // has no fields and is skipped.
                string line = text.Contains("***") ? text.Substring(0, text.IndexOf("***")) : text;
                string trimmed = line.Trim();
                string[] f = trimmed.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // Without this skip, RUN would be taken as a block name.
                if (f.Length == 0 || trimmed == "RUN" || trimmed == "END RUN") continue;
                // The table is checked before the block so that "END GEN-INFO" closes only the
                // table. With no table open, the test is against "END ". A trimmed line has no
                // trailing space, so it never matches.
                if (trimmed == "END " + table) table = "";
                else if (trimmed == "END " + block) block = "";
                else if (block == "") block = trimmed;
                else if (block == "GLOBAL" && f[0] == "START")
                {
                    // The end date is taken after the first "END" on the START line.
                    s_start = utilities.getDate(WMOST.Utilities.getBetween(trimmed, "START", "END")).ToString();
                    s_end = utilities.getDate(trimmed.Substring(trimmed.IndexOf("END") + 3)).ToString();
                }
                else if (block == "SCHEMATIC" && f.Length > 4 && f[3] == "RCHRES" && (f[0] == "PERLND" || f[0] == "IMPLND"))
                {
                    // Each PERLND or IMPLND id (field 1) is listed under its target RCHRES id
                    // (field 4). An id already listed for that reach is not added again.
                    Dictionary<string, List<string>> segments = f[0] == "PERLND" ? pls_dict : ils_dict;
                    if (!segments.ContainsKey(f[4])) segments.Add(f[4], new List<string>());
                    if (!segments[f[4]].Contains(f[1])) segments[f[4]].Add(f[1]);
                }
                else if (block == "PERLND" || block == "IMPLND")
                {
                    int first, last;
                    // Padding to 30 characters keeps the fixed-column Substring calls below from
                    // running past the end of short lines.
                    line = line.PadRight(30);
                    // Inside PERLND or IMPLND, a line read while no table is open names the table.
                    // This also applies to the line right after an END of a table.
                    if (table == "") { table = trimmed; continue; }
                    // A row starts with a 5-character id range. "  101  105" covers ids 101 to
                    // 105, and a blank second field means only the first id. A row with no number
                    // in the first five characters is skipped.
                    if (!int.TryParse(line.Substring(0, 5), out first)) continue;
                    if (!int.TryParse(line.Substring(5, 5), out last)) last = first;
                    for (int id = first; id <= last; id++)
                    {
                        if (table == "GEN-INFO")
                            (block == "PERLND" ? dict_hru_name : dict_ils_name)[id] = line.Substring(10, 20).Trim();
                        if (table == "PWAT-PARM2")
                        {
                            string[] values = line.Substring(10).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            // Fields after the id range: index 2 is INFILT and index 6 is AGWRC.
                            // kgw is stored as 1 - AGWRC, so an AGWRC of 0.98 gives 0.02. A later
                            // row for the same id overwrites the earlier values.
                            dict_infilt[id] = double.Parse(values[2], CultureInfo.InvariantCulture);
                            dict_kgw[id] = 1 - double.Parse(values[6], CultureInfo.InvariantCulture);
                        }
                    }
                }
            }
        }
    }

    //The HSPF model of one subbasin: the .uci, the HRUs the user set up, the chosen period, and what calc_hru makes
    //of the land-segment files.
    public class hspf_model
    {
        public uci_file uci;
        public List<hru> model_hrus = new List<hru>();
        public List<agg_hru> agg_hrus = new List<agg_hru>();                                   //each HRU, under its aggregate id
        public Dictionary<int, agg_hru> dict_agg_hrus = new Dictionary<int, agg_hru>();        //averaged per aggregate id
        public Dictionary<DateTime, met> dict_met = new Dictionary<DateTime, met>();
        public Dictionary<DateTime, time_series_calc> dict_ts = new Dictionary<DateTime, time_series_calc>();
        public int subbasin_id;
        public string database_output;
        public DateTime start_date;
        public DateTime end_date;
        public DateTime dt_user_start;
        public DateTime dt_user_end;
        public float latitude;
        public int utc_time_offset;

        //Per HRU and hour, with its EIA e: runoff = (1 - e)(SURO + IFWI) of its PLS + e SURO of its ILS, recharge =
        //(1 - e)(AGWI - AGWET); loadings the same way. HRUs sharing an aggregate id are averaged, recharges below 0
        //counting as 0 (process writes them in the recharge adjustment). PREC, TEMP and PET come from the segment
        //file of the lowest PLS.
        public void calc_hru()
        {
            // Any database_output other than "Hydrology" turns on the loading calculations here
            // and the loading files in process.
            bool loadings = database_output != "Hydrology";
            Dictionary<int, Dictionary<DateTime, ls_time_series>> segments = new Dictionary<int, Dictionary<DateTime, ls_time_series>>();
            // Caches read_ls by land-segment id. Each segment file is read once per calc_hru call,
            // even when several HRUs share a PLS or ILS.
            Func<int, Dictionary<DateTime, ls_time_series>> segment = id =>
            {
                if (!segments.ContainsKey(id)) segments.Add(id, read_ls(uci.foldername, id));
                return segments[id];
            };

            foreach (hru h in model_hrus)
            {
                double kgw, infilt;
                // A PLS missing from PWAT-PARM2 leaves kgw and infilt at 0.
                uci.dict_kgw.TryGetValue(h.pls_id.Value, out kgw);
                uci.dict_infilt.TryGetValue(h.pls_id.Value, out infilt);
                // Runs once per model. A second call would append to agg_hrus again and throw on
                // the duplicate keys added to dict_agg_hrus, dict_met and dict_ts.
                agg_hrus.Add(new agg_hru(h.hru_agg_id, kgw, h.eia ?? 0, infilt, h.hru_name) { agg_hru_name = h.agg_hru_name });
            }
            // Every HRU needs an aggregate id, or .Value throws. Averages are unweighted: two HRUs
            // with EIA 0.2 and 0.4 give 0.3. The name comes from the first HRU's aggregate name,
            // or from its HRU name if that is missing.
            foreach (var g in agg_hrus.GroupBy(a => a.agg_hru_id.Value))
            {
                agg_hru first = g.First();
                dict_agg_hrus.Add(g.Key, new agg_hru(g.Key, g.Average(a => a.kgw), g.Average(a => a.eia), g.Average(a => a.infilt_inphr), first.agg_hru_name ?? first.hru_name) { agg_hru_name = first.agg_hru_name });
            }

            // end is midnight after the last chosen day, and the filter uses <. So every hour of
            // that day is kept, for example 23:00 on 12/31/2000 when the end is 12/31/2000.
            DateTime end = dt_user_end.Date.AddDays(1);
            foreach (ls_time_series r in segment(model_hrus.Min(h => h.pls_id.Value)).Values.Where(r => r.date_time >= dt_user_start && r.date_time < end))
                dict_met.Add(r.date_time, new met(r.date_time, r.prec, r.temp, r.pet));

            foreach (met m in dict_met.Values)
            {
                time_series_calc ts = new time_series_calc(m.date_time);
                ts.prec = m.prec;
                ts.temp = m.temp;
                ts.pet = m.pet;
                foreach (hru h in model_hrus)
                {
                    // Every HRU's segment files must hold each hour taken from the lowest PLS. A
                    // missing hour throws KeyNotFoundException.
                    ls_time_series p = segment(h.pls_id.Value)[m.date_time];
                    ls_time_series i = h.ils_id == null ? new ls_time_series() : segment(h.ils_id.Value)[m.date_time];
                    double e = h.eia ?? 0;
                    int id = h.hru_id.Value;
                    // Example: e = 0.25, PLS SURO 0.1, IFWI 0.02 and ILS SURO 0.4 give 0.75 × 0.12
                    // + 0.25 × 0.4 = 0.19.
                    ts.surbs[id] = (1 - e) * (p.suro + p.ifwi) + e * i.suro;
                    // This value is negative whenever AGWET is greater than AGWI. It is kept as it
                    // is per HRU.
                    ts.agwbs[id] = (1 - e) * (p.agwi - p.agwet);
                    if (loadings)
                    {
                        ts.RU_TN[id] = (1 - e) * (p.SOQUAL_TN + p.IOQUAL_TN) + e * i.SOQUAL_TN;
                        ts.RE_TN[id] = (1 - e) * p.AOQUAL_TN;
                        ts.RU_TP[id] = (1 - e) * (p.SOQUAL_TP + p.IOQUAL_TP) + e * i.SOQUAL_TP;
                        ts.RE_TP[id] = (1 - e) * p.AOQUAL_TP;
                        ts.RU_TSS[id] = ((1 - e) * p.SOSED + e * i.SOSLD) * 2000;   //tons/acre -> lbs/acre
                        // TSS recharge is always zero.
                        ts.RE_TSS[id] = 0;
                    }
                }
                // The per-HRU dictionaries are keyed by hru_id, so two HRUs with the same id
                // overwrite each other before averaging.
                foreach (var g in model_hrus.GroupBy(h => h.hru_agg_id.Value))
                {
                    Func<Dictionary<int, double>, double> mean = values => g.Average(h => values[h.hru_id.Value]);
                    ts.agg_surbs[g.Key] = mean(ts.surbs);
                    // Negatives count as zero here: -0.02 and 0.04 average to 0.02.
                    // RechargeAdjustment in process keeps the plain mean, 0.01.
                    ts.agg_agwbs[g.Key] = g.Average(h => Math.Max(0, ts.agwbs[h.hru_id.Value]));
                    if (loadings)
                    {
                        ts.agg_RU_TN[g.Key] = mean(ts.RU_TN);
                        ts.agg_RE_TN[g.Key] = mean(ts.RE_TN);
                        ts.agg_RU_TP[g.Key] = mean(ts.RU_TP);
                        ts.agg_RE_TP[g.Key] = mean(ts.RE_TP);
                        ts.agg_RU_TSS[g.Key] = mean(ts.RU_TSS);
                        ts.agg_RE_TSS[g.Key] = mean(ts.RE_TSS);
                    }
                }
                dict_ts.Add(m.date_time, ts);
            }
        }

        //ls_NNN.txt (or ls_N.txt): a header row naming the columns, then one comma-separated row an hour. A
        //PERLND file has IFWI, AGWI and AGWET, an IMPLND file does not: a column that is not there reads as 0.
        private static Dictionary<DateTime, ls_time_series> read_ls(string folder, int id)
        {
            // Looks for ls_007.txt first, then ls_7.txt.
            string filename = folder + "\\ls_" + id.ToString("D3") + ".txt";
            if (!File.Exists(filename)) filename = folder + "\\ls_" + id.ToString() + ".txt";
            string[] lines = File.ReadAllLines(filename);
            // Column names are trimmed so that "SURO" matches a header cell such as " SURO ".
            List<string> header = lines[0].Split(',').Select(c => c.Trim()).ToList();
            WMOST.Utilities utilities = new WMOST.Utilities();
            Dictionary<DateTime, ls_time_series> rows = new Dictionary<DateTime, ls_time_series>();
            foreach (string line in lines.Skip(1).Where(l => l.Trim() != ""))
            {
                string[] f = line.Split(',');
                // A missing column gives 0. A column that is present but not a number throws.
                Func<string, double> value = name => header.Contains(name) ? double.Parse(f[header.IndexOf(name)], CultureInfo.InvariantCulture) : 0;
                ls_time_series r = new ls_time_series();
                // The DATE column is required. Without it, IndexOf returns -1 and the indexing
                // throws.
                r.s_date_time = f[header.IndexOf("DATE")].Trim();
                r.date_time = utilities.getDate(r.s_date_time);
                r.suro = value("SURO");
                r.ifwi = value("IFWI");
                r.agwi = value("AGWI");
                r.agwet = value("AGWET");
                r.prec = value("PREC");
                r.temp = value("AIRTMP");
                r.pet = value("PET");
                r.SOQUAL_TN = value("SOQUAL_TN");
                r.SOQUAL_TP = value("SOQUAL_TP");
                r.IOQUAL_TN = value("IOQUAL_TN");
                r.IOQUAL_TP = value("IOQUAL_TP");
                r.AOQUAL_TN = value("AOQUAL_TN");
                r.AOQUAL_TP = value("AOQUAL_TP");
                r.SOSED = value("SOSED");
                r.SOSLD = value("SOSLD");
                // Two rows with the same timestamp throw.
                rows.Add(r.date_time, r);
            }
            return rows;
        }
    }
}
