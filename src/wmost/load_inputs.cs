/*
 * Static readers for a SWAT TxtInOut folder. The HRU table in input.std lists the subbasins and
 * HRUs. file.cio gives the printed period, .sub the latitude, .sol the soils and .gw ALPHA_BF.
 * Daily output.hru rows become hourly values in US units, keyed by date and HRU. HRU numbers in
 * input.std and output.hru count across the whole watershed. Subtracting load_hruid_lut's offset
 * turns them into the numbers used within a subbasin in file names.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace wmost
{
    //Reads the SWAT2012 TxtInOut folder: file.cio, input.std, the .sub, .sol and .gw files and the daily output.hru
    public class load_inputs
    {
        /// <summary>
        /// Per-HRU aggregation settings. read_output_hru copies EIA and the aggregate name and id,
        /// and converts infilt from mm to inches.
        /// </summary>
        public class hru_agg_method
        {
            public int swat_hru_id;
            public string hruname;
            public string lnd_use_type;
            public double EIA;
            public string agg_hru;
            public double infilt;
            public int agg_hru_id;
        }

        /// <summary>
        /// One HRU on one day, with flows in inches per hour and loadings in lbs/acre per hour.
        /// </summary>
        public class hru_data
        {
            public int subbasin, hru_id, agg_hru_key;
            public DateTime current_date;
            public string agg_hru;
            public double kgw, EIA, infilt, PET, PREC, TMP_AV, ru, re;
            public double GWSOLP, GW_Q, ORGN, NSURQ, RCHG_N, ORGP, SEDP, SOLP, SYLD;
            public double ru_tn, re_tn, ru_tp, re_tp, ru_tss, re_tss;
        }

        public class hruhydro
        {
            public string hydgrp;
        }

        public class hrusol
        {
            public string luse;
            public string slopemin;
            public string slopemax;
            public List<string> depthstring = new List<string>();
            public List<string> ksatstring = new List<string>();
        }

        //value of a "value | NAME : description" line, as in file.cio, .sub and .gw
        private static string swat_value(string filename, string name)
        {
            foreach (string line in File.ReadLines(filename))
            {
                int bar = line.IndexOf('|');
                // Matches the first word after the bar, ending at a space or colon. "  1990    |
                // IYR : Beginning year" yields "1990". The first matching line wins, and a bar at
                // position 0 is ignored.
                if (bar > 0 && line.Substring(bar + 1).Trim().Split(' ', ':')[0] == name)
                    return line.Substring(0, bar).Trim();
            }
            // A missing name throws.
            throw new InvalidDataException(name + " is missing from " + filename);
        }

        //SSSSSHHHH: 5-digit subbasin, 4-digit HRU within the subbasin
        private static string swat_file(string folder, int subbasin, int hru, string extension)
        {
            // Subbasin 3, HRU 12 and ".sol" give 000030012.sol.
            return folder + "\\" + subbasin.ToString("D5") + hru.ToString("D4") + extension;
        }

        //(subbasin, HRU number in the whole watershed) rows of "HRU Input Summary Table 1" in input.std
        private static List<int[]> std_hrus(string filename)
        {
            List<int[]> rows = new List<int[]>();
            bool table = false;
            foreach (string line in File.ReadLines(filename))
            {
                // Lines before the title are ignored, and non-numeric lines before the first row
                // are skipped. After rows start, the first line without two leading integers ends
                // the table.
                if (line.Contains("HRU Input Summary Table 1:")) { table = true; continue; }
                if (!table) continue;
                string[] f = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                int sub, hru;
                if (f.Length > 1 && int.TryParse(f[0], out sub) && int.TryParse(f[1], out hru))
                    rows.Add(new[] { sub, hru });
                else if (rows.Count > 0)
                    break;
            }
            return rows;
        }

        public static int count_subbasins(string filename)
        {
            return std_hrus(filename).Select(r => r[0]).Distinct().Count();
        }

        public static Dictionary<int, bool> load_subbasins(string folder)
        {
            return std_hrus(folder + "\\input.std").Select(r => r[0]).Distinct().OrderBy(s => s).ToDictionary(s => s, s => true);
        }

        public static bool hru_exists(string folder, int subbasin)
        {
            // A subbasin counts as present when its HRU 1 file exists.
            return File.Exists(swat_file(folder, subbasin, 1, ".hru"));
        }

        public static int load_hruid_lut(string folder, int subbasin)
        {
            // Example: if subbasin HRUs are 15 to 20 in the watershed, the offset is 14, so HRU 15
            // becomes 1. An absent subbasin makes Min throw on an empty sequence.
            return std_hrus(folder + "\\input.std").Where(r => r[0] == subbasin).Min(r => r[1]) - 1;
        }

        public static Dictionary<int, hruhydro> load_hydrogroups(string folder, int subbasin)
        {
            int offset = load_hruid_lut(folder, subbasin);
            Dictionary<int, hruhydro> groups = new Dictionary<int, hruhydro>();
            foreach (int[] r in std_hrus(folder + "\\input.std").Where(r => r[0] == subbasin))
            {
                // Takes the text after the colon. The result is keyed by the watershed HRU number,
                // while the file name uses the local number.
                string line = File.ReadLines(swat_file(folder, subbasin, r[1] - offset, ".sol")).First(l => l.Contains("Soil Hydrologic Group:"));
                groups.Add(r[1], new hruhydro { hydgrp = line.Substring(line.IndexOf(':') + 1).Trim() });
            }
            return groups;
        }

        public static Dictionary<int, hrusol> sol_input(string folder, int hru, int subbasin, string version)
        {
            string[] lines = File.ReadAllLines(swat_file(folder, subbasin, hru, ".sol"));
            // The first line carries Luse and the slope range. "Slope: 0-8" gives a minimum of "0"
            // and a maximum of "8". If the pattern is absent, both are empty strings.
            Match slope = Regex.Match(lines[0], @"Slope:\s*([\d.]+)-([\d.]+)");
            hrusol sol = new hrusol();
            sol.luse = Regex.Match(lines[0], @"Luse:\s*(\S+)").Groups[1].Value;
            sol.slopemin = slope.Groups[1].Value;
            sol.slopemax = slope.Groups[2].Value;
            foreach (string line in lines)
            {
                // Values after the first colon. Every line starting with Depth or Ksat. is
                // appended, so repeated lines add to one list.
                string[] values = line.Substring(line.IndexOf(':') + 1).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (line.Trim().StartsWith("Depth")) sol.depthstring.AddRange(values);
                if (line.Trim().StartsWith("Ksat.")) sol.ksatstring.AddRange(values);
            }
            return new Dictionary<int, hrusol> { { hru, sol } };
        }

        //first and last day that SWAT prints: printing starts after the NYSKIP years
        public static Tuple<DateTime, DateTime> load_dates(string folder)
        {
            string cio = folder + "\\file.cio";
            int nbyr = int.Parse(swat_value(cio, "NBYR"));
            int iyr = int.Parse(swat_value(cio, "IYR"));
            int idaf = int.Parse(swat_value(cio, "IDAF"));
            int idal = int.Parse(swat_value(cio, "IDAL"));
            int nyskip = int.Parse(swat_value(cio, "NYSKIP"));
            // Example: with IYR 1990 and NYSKIP 2, printing starts on 1/1/1992. With NYSKIP 0 and
            // IDAF 32, it starts on 2/1/1990. The end is day IDAL of the last year, so NBYR 10 and
            // IDAL 365 give 12/31/1999.
            DateTime first = nyskip > 0 ? new DateTime(iyr + nyskip, 1, 1) : new DateTime(iyr, 1, 1).AddDays(idaf - 1);
            return new Tuple<DateTime, DateTime>(first, new DateTime(iyr + nbyr - 1, 1, 1).AddDays(idal - 1));
        }

        //the batch overview asks before a subbasin is chosen: no .sub file, no latitude
        public static double load_latitude(string folder, int subbasin)
        {
            // The subbasin file uses HRU number 0, for example 000030000.sub.
            string sub = swat_file(folder, subbasin, 0, ".sub");
            return File.Exists(sub) ? double.Parse(swat_value(sub, "SUB_LAT"), CultureInfo.InvariantCulture) : 0;
        }

        public static Dictionary<Tuple<DateTime, int>, hru_data> hru_input(string folder, List<int> hrus, int subbasin, DateTime start_date, DateTime end_date, DateTime modelstart, Dictionary<int, hru_agg_method> hrus_process, string version)
        {
            return read_output_hru(folder, hrus, subbasin, start_date, end_date, modelstart, hrus_process, version, false);
        }

        public static Dictionary<Tuple<DateTime, int>, hru_data> hru_loadings_input(string folder, List<int> hrus, int subbasin, DateTime start_date, DateTime end_date, DateTime modelstart, Dictionary<int, hru_agg_method> hrus_process, string version)
        {
            return read_output_hru(folder, hrus, subbasin, start_date, end_date, modelstart, hrus_process, version, true);
        }

        //Daily output.hru: fixed-width columns whose headers end where their values end. MON holds the day of the year;
        //rows whose MON is not a day (annual summaries) are skipped. SWAT's daily mm, deg C, kg/ha and t/ha become
        //hourly inches, deg F and lbs/acre.
        private static Dictionary<Tuple<DateTime, int>, hru_data> read_output_hru(string folder, List<int> hrus, int subbasin, DateTime start_date, DateTime end_date, DateTime modelstart, Dictionary<int, hru_agg_method> hrus_process, string version, bool loadings)
        {
            // Dividing mm per day by 25.4 × 24 = 609.6 gives inches per hour. For example, 12.192
            // mm/day becomes 0.02 in/hr.
            const double mm_day = 25.4 * 24;
            // One kg/ha equals 0.892179 lb/acre, so dividing by 24/0.892179 converts a daily kg/ha
            // into hourly lbs/acre.
            const double kg_ha_day = 24 / 0.892179;
            int offset = load_hruid_lut(folder, subbasin);
            // kgw is ALPHA_BF from each listed HRU's .gw file, looked up by local HRU number.
            Dictionary<int, double> kgw = hrus.ToDictionary(hru => hru, hru => double.Parse(swat_value(swat_file(folder, subbasin, hru, ".gw"), "ALPHA_BF"), CultureInfo.InvariantCulture));
            Dictionary<Tuple<DateTime, int>, hru_data> data = new Dictionary<Tuple<DateTime, int>, hru_data>();
            string header = null;
            Dictionary<string, int[]> columns = new Dictionary<string, int[]>();
            int year = modelstart.Year;
            int last_day = 0;
            foreach (string line in File.ReadLines(folder + "\\output.hru"))
            {
                if (header == null)
                {
                    // Everything up to the header line that starts with LULC is skipped.
                    if (line.StartsWith("LULC")) header = line;
                    continue;
                }
                Func<string, string> field = name =>
                {
                    int[] c;
                    if (!columns.TryGetValue(name, out c))
                    {
                        int start = header.IndexOf(name);
                        int end = start + name.Length;
                        while (start > 0 && header[start - 1] == ' ') start--;
                        columns.Add(name, c = new[] { start, end - start });
                    }
                    // A line shorter than the column gives "". MON then fails to parse and the row
                    // is skipped, but value() on "" throws.
                    return line.Length < c[0] + c[1] ? "" : line.Substring(c[0], c[1]);
                };
                Func<string, double> value = name => double.Parse(field(name), CultureInfo.InvariantCulture);
                int day;
                if (!int.TryParse(field("MON"), out day) || day < 1 || day > 366) continue;
                // The year is counted from the model start. A day lower than the previous one
                // starts a new year, so 365 followed by 1 moves to the next year. Rows for several
                // HRUs on the same day do not advance the year.
                if (day < last_day) year++;
                last_day = day;
                DateTime date = new DateTime(year, 1, 1).AddDays(day - 1);
                int hru = int.Parse(field("HRU")) - offset;
                // The date range includes the end date. The HRU must belong to this subbasin and
                // be one of the requested HRUs.
                if (date < start_date || date > end_date || int.Parse(field("SUB")) != subbasin || !hrus.Contains(hru)) continue;

                // hrus_process needs an entry for each requested HRU.
                hru_agg_method agg = hrus_process[hru];
                hru_data d = new hru_data();
                d.subbasin = subbasin;
                d.hru_id = hru;
                d.agg_hru_key = agg.agg_hru_id;
                d.current_date = date;
                d.agg_hru = agg.agg_hru;
                d.kgw = kgw[hru];
                d.EIA = agg.EIA;
                d.infilt = agg.infilt / 25.4;
                d.PREC = value("PRECIPmm") / mm_day;
                d.PET = value("PETmm") / mm_day;
                // 20 °C becomes 68 °F.
                d.TMP_AV = value("TMP_AVdgC") * 9 / 5 + 32;
                d.ru = (value("SURQ_GENmm") + value(version == "SWAT2009" ? "LATQmm" : "LATQGENmm")) / mm_day;
                // Groundwater recharge minus revap, which is negative when revap is larger.
                d.re = (value("GW_RCHGmm") - value("REVAPmm")) / mm_day;
                if (loadings)
                {
                    d.GW_Q = value("GW_Qmm") / mm_day;
                    d.ORGN = value("ORGNkg/ha") / kg_ha_day;
                    d.NSURQ = value("NSURQkg/ha") / kg_ha_day;
                    d.RCHG_N = value("NO3Lkg/ha") / kg_ha_day;
                    d.ORGP = value("ORGPkg/ha") / kg_ha_day;
                    d.SEDP = value("SEDPkg/ha") / kg_ha_day;
                    d.SOLP = value("SOLPkg/ha") / kg_ha_day;
                    d.GWSOLP = value("P_GWkg/ha") / kg_ha_day;
                    // Multiplying t/ha by 1000 gives kg/ha, which then gets the same conversion as
                    // the other loadings.
                    d.SYLD = value("SYLDt/ha") * 1000 / kg_ha_day;
                    // TN runoff is organic N plus surface nitrate, and TN recharge is the NO3L
                    // column. TP runoff is organic, sediment and soluble P, and TP recharge is
                    // groundwater P.
                    d.ru_tn = d.ORGN + d.NSURQ;
                    d.re_tn = d.RCHG_N;
                    d.ru_tp = d.ORGP + d.SEDP + d.SOLP;
                    d.re_tp = d.GWSOLP;
                    d.ru_tss = d.SYLD;
                }
                // A second row for the same date and HRU throws.
                data.Add(new Tuple<DateTime, int>(date, hru), d);
            }
            return data;
        }

        public static hru_data hru_data_clone(hru_data hru)
        {
            hru_data copy = new hru_data();
            // Copies every public field by reflection. All fields of hru_data are value types or
            // strings, so the copy shares nothing that can change.
            foreach (var f in typeof(hru_data).GetFields()) f.SetValue(copy, f.GetValue(hru));
            return copy;
        }
    }
}
