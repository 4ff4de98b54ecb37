/*
 * Holds the settings for one model run (input and output folders, subbasin, model and summary
 * dates, target aggregate HRU and a progress reporter) and offers static helpers that use none of
 * them. Two of the helpers collapse daily per-HRU records into one averaged record per date and
 * aggregate key. The first carries only hydrology values; the second also carries nutrient and
 * sediment loads. The third turns a soil profile's cumulative layer depths and per-layer ksat
 * values into a single depth-weighted ksat.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace wmost.swat
{
    public class swat_model
    {

        public Dictionary<int, load_inputs.hru_agg_method> hrus_process;
        public string folderpath;
        public string output_folder_path;
        public int subbasin;
        public DateTime modelstart;//start date of model
        public DateTime modelend;//end date of model
        public DateTime start_date;//start date for watershed summary cal
        public DateTime end_date;//end date for watershed summary cal
        public int agghru;//Model HRU number to aggregate to
        /// <summary>
        /// Starts as null; a caller assigns a reporter to receive integer progress updates.
        /// </summary>
        public IProgress<int> prcss_update = null;


        public class kd//structure class writing depth/ksat entries in .sol
        {
            /// <summary>
            /// Holds the cumulative depth paired with the layer's ksat value.
            /// </summary>
            public double depth;
            public double ksat;
        }

        /// <summary>
        /// Groups records by date, agg_hru_key, subbasin and agg_hru, then averages each hydrology
        /// field within a group. For example, three records on one date sharing key 5 with kgw 0.1,
        /// 0.2 and 0.6 become one record with kgw 0.3. The group's agg_hru_key becomes hru_id.
        /// </summary>
        public static Dictionary<Tuple<DateTime, int>, load_inputs.hru_data> aggregate_selected_hrus(Dictionary<Tuple<DateTime, int>, load_inputs.hru_data> aggs, int basin_max)
        {
            List<string> aggregated = new List<string>();
            // Tuples compare by Item1 first, so Min yields the earliest date. An empty dictionary
            // makes Min return null, and reading Item1 then throws NullReferenceException.
            DateTime start_date = aggs.Keys.Min().Item1;//get first date
            DateTime end_date = aggs.Keys.Max().Item1;//get last date
            Dictionary<Tuple<DateTime, int>, load_inputs.hru_data> aggregated_data = new Dictionary<Tuple<DateTime, int>, load_inputs.hru_data>();
            //loop by aggregated hru and average the values


            var agg_hrus = aggs.GroupBy(pair => new { date = pair.Key.Item1, key = pair.Value.agg_hru_key, sbid = pair.Value.subbasin, agg_hru = pair.Value.agg_hru })
                .OrderBy(g => g.Key.date)
                .ThenBy(g => g.Key.key)
                .Select(g => new { date = g.Key.date, num = g.Key.key, sbid = g.Key.sbid, agg_hru = g.Key.agg_hru, kgw = g.Average(k => k.Value.kgw), 
                    EIA = g.Average(a => a.Value.EIA), infilt = g.Average(b => b.Value.infilt), PET = g.Average(c => c.Value.PET), 
                    PREC = g.Average(c => c.Value.PREC), RE = g.Average(d => d.Value.re), RU = g.Average(e => e.Value.ru), 
                    TMP_AV = g.Average(f => f.Value.TMP_AV) }).ToList();

            foreach (var obj in agg_hrus)
            {
                load_inputs.hru_data hru = new load_inputs.hru_data();
                hru.subbasin = obj.sbid;
                hru.hru_id = obj.num;
                hru.current_date = obj.date;
                hru.agg_hru = obj.agg_hru;
                // Math.Round with no mode argument rounds midpoints to even, and six decimals is
                // applied to every averaged field alike.
                hru.kgw = Math.Round(obj.kgw , 6);
                hru.EIA = Math.Round(obj.EIA, 6);
                hru.infilt = Math.Round(obj.infilt, 6);
                hru.PET = Math.Round(obj.PET, 6);
                hru.PREC = Math.Round(obj.PREC, 6);
                hru.re = Math.Round(obj.RE, 6);
                hru.ru = Math.Round(obj.RU, 6);
                hru.TMP_AV = Math.Round(obj.TMP_AV, 6);
                // The key holds only date and agg_hru_key. If two groups share these but differ in
                // subbasin or agg_hru, Add throws ArgumentException.
                Tuple<DateTime, int> key = new Tuple<DateTime, int>(obj.date, obj.num);
                aggregated_data.Add(key, hru);
            }
            return aggregated_data;
        }

        /// <summary>
        /// Does the same grouping and averaging as aggregate_selected_hrus. It also averages
        /// groundwater, nitrogen, phosphorus and sediment values and the ru/re loads of tn, tp and
        /// tss. Any hru_data field not named in the Select is not carried into the new records.
        /// </summary>
        public static Dictionary<Tuple<DateTime, int>, load_inputs.hru_data> aggregate_selected_loaded_hrus(Dictionary<Tuple<DateTime, int>, load_inputs.hru_data> aggs, int basin_max)
        {
            List<string> aggregated = new List<string>();
            // As in the hydrology-only method, an empty input makes Min return null and this line
            // throws.
            DateTime start_date = aggs.Keys.Min().Item1;//get first date
            DateTime end_date = aggs.Keys.Max().Item1;//get last date
            Dictionary<Tuple<DateTime, int>, load_inputs.hru_data> aggregated_data = new Dictionary<Tuple<DateTime, int>, load_inputs.hru_data>();
            //loop by aggregated hru and average the values


            var agg_hrus = aggs.GroupBy(pair => new { date = pair.Key.Item1, key = pair.Value.agg_hru_key, sbid = pair.Value.subbasin, agg_hru = pair.Value.agg_hru })
                .OrderBy(g => g.Key.date)
                .ThenBy(g => g.Key.key)
                .Select(g => new {
                    date = g.Key.date,
                    num = g.Key.key,
                    sbid = g.Key.sbid,
                    agg_hru = g.Key.agg_hru,
                    kgw = g.Average(k => k.Value.kgw),
                    EIA = g.Average(a => a.Value.EIA),
                    infilt = g.Average(b => b.Value.infilt),
                    PET = g.Average(c => c.Value.PET),
                    PREC = g.Average(c => c.Value.PREC),
                    RE = g.Average(d => d.Value.re),
                    RU = g.Average(e => e.Value.ru),
                    TMP_AV = g.Average(f => f.Value.TMP_AV),
                    GWSOLP = g.Average(i => i.Value.GWSOLP),
                    GW_Q = g.Average(j => j.Value.GW_Q),
                    ORGN = g.Average(k => k.Value.ORGN),
                    NSURQ = g.Average(l => l.Value.NSURQ),
                    RCHG_N = g.Average(m => m.Value.RCHG_N),
                    ORGP = g.Average(n => n.Value.ORGP),
                    SEDP = g.Average(o => o.Value.SEDP),
                    SOLP = g.Average(p => p.Value.SOLP),
                    SYLD = g.Average(q => q.Value.SYLD),
                    ru_tn = g.Average(r => r.Value.ru_tn),
                    re_tn = g.Average(s => s.Value.re_tn),
                    ru_tp = g.Average(t => t.Value.ru_tp),
                    re_tp = g.Average(u => u.Value.re_tp),
                    ru_tss = g.Average(v => v.Value.ru_tss),
                    re_tss = g.Average(w => w.Value.re_tss)
                }).ToList();

            // Copying happens in the grouped order, so records are added chronologically and by
            // key. A repeated (date, key) pair throws here just as in the other method.
            foreach (var obj in agg_hrus)
            {
                load_inputs.hru_data hru = new load_inputs.hru_data();
                hru.subbasin = obj.sbid;
                hru.hru_id = obj.num;
                hru.current_date = obj.date;
                hru.agg_hru = obj.agg_hru;
                hru.kgw = Math.Round(obj.kgw, 6);
                hru.EIA = Math.Round(obj.EIA, 6);
                hru.infilt = Math.Round(obj.infilt, 6);
                hru.PET = Math.Round(obj.PET, 6);
                hru.PREC = Math.Round(obj.PREC, 6);
                hru.re = Math.Round(obj.RE, 6);
                hru.ru = Math.Round(obj.RU, 6);
                hru.TMP_AV = Math.Round(obj.TMP_AV, 6);
                hru.GWSOLP = Math.Round(obj.GWSOLP, 6);
                hru.GW_Q = Math.Round(obj.GW_Q, 6);
                hru.ORGN = Math.Round(obj.ORGN, 6);
                hru.NSURQ = Math.Round(obj.NSURQ, 6);
                hru.RCHG_N = Math.Round(obj.RCHG_N, 6);
                hru.ORGP = Math.Round(obj.ORGP, 6);
                hru.SEDP = Math.Round(obj.SEDP, 6);
                hru.SOLP = Math.Round(obj.SOLP, 6);
                hru.SYLD = Math.Round(obj.SYLD, 6);
                hru.ru_tn = Math.Round(obj.ru_tn, 6);
                hru.re_tn = Math.Round(obj.re_tn, 6);
                hru.ru_tp = Math.Round(obj.ru_tp, 6);
                hru.re_tp = Math.Round(obj.re_tp, 6);
                hru.ru_tss = Math.Round(obj.ru_tss, 6);
                hru.re_tss = Math.Round(obj.re_tss, 6);
                Tuple<DateTime, int> key = new Tuple<DateTime, int>(obj.date, obj.num);
                aggregated_data.Add(key, hru);
            }
            return aggregated_data;
        }

        /// <summary>
        /// depthstring holds cumulative layer bottom depths and ksatstring the matching ksat
        /// values, aligned by index. A shorter ksatstring throws ArgumentOutOfRangeException. Each
        /// layer's ksat is weighted by its thickness and the sum is divided by the total depth. For
        /// example, depths "100","300" with ksat "10","20" give 10*100 + 20*200 = 5000, and
        /// 5000/300 ≈ 16.67.
        /// </summary>
        public static double sol_kd_calc(List<string> depthstring, List<string> ksatstring)
        {
            int depth_length = depthstring.Count();
            double original_depth = 0;
            double temp_depth = 0;
            double weighted_ksat = 0;
            double total_depth = 0;

            for (int i = 0; i < depth_length; i++)
            {
                if (i == 0)
                {
                    // The invariant culture expects '.' as the decimal point on any locale. A
                    // malformed string throws FormatException.
                    original_depth = double.Parse(depthstring[i], CultureInfo.InvariantCulture);
                    weighted_ksat = double.Parse(ksatstring[i], CultureInfo.InvariantCulture) * original_depth;
                    total_depth = original_depth;
                }
                else
                {
                    temp_depth = double.Parse(depthstring[i], CultureInfo.InvariantCulture);
                    double ks_temp = double.Parse(ksatstring[i], CultureInfo.InvariantCulture);
                    // original_depth here briefly holds the layer thickness, the current bottom
                    // minus the previous bottom.
                    original_depth = temp_depth - original_depth;
                    weighted_ksat += (ks_temp * original_depth);
                    total_depth += original_depth;
                    // Resets original_depth to this layer's cumulative bottom so the next pass can
                    // subtract it.
                    original_depth = double.Parse(depthstring[i], CultureInfo.InvariantCulture);
                }
            }
            // total_depth ends equal to the last cumulative depth. Empty lists leave 0/0, which
            // returns NaN.
            return (weighted_ksat / total_depth);
        }

    }
}
