/*
 * Writes the per-subbasin CSV files from a model whose calc_hru has already run. Every output is
 * written from the constructor. The shared write helper puts one header line, then one row per
 * hour in time order, with aggregate columns in ascending id order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace WMOSTapp
{
    //Writes the WMOST files of the subbasin that calc_hru computed, in the columns of the SWAT writers:
    //Hydrology, RechargeAdjustment (only when a recharge is negative), Characteristics and, with loadings,
    //Loadings_TN, _TP and _TSS. Batch 1 adds the UTC_OFFSET column.
    public class process
    {
        public process(hspf_model mymodel, int batch)
        {
            // Files are named Subbasin_<id>_<name> in the .uci output folder.
            string prefix = mymodel.uci.outputfolder + "\\Subbasin_" + mymodel.subbasin_id.ToString() + "_";
            // For batch 1, the offset follows every timestamp and UTC_OFFSET follows Timestamp in
            // every header.
            string utc_offset = batch == 1 ? "," + mymodel.utc_time_offset.ToString() : "";
            string header = "Timestamp," + (batch == 1 ? "UTC_OFFSET," : "");
            // Ids are sorted so that every file lists aggregates in the same order. Ids 3 and 1
            // give columns _1 then _3.
            List<int> ids = mymodel.dict_agg_hrus.Keys.OrderBy(id => id).ToList();
            // Produces "Ru_1,Ru_3,", ending in a comma so that the next column name can be
            // appended directly.
            Func<string, string> columns = name => string.Join("", ids.Select(id => name + id + ","));
            Action<string, string, Func<time_series_calc, IEnumerable<double>>> write = (name, head, values) =>
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(head);
                // Rows are sorted by time so that the output order does not rely on the order of
                // the dictionary.
                foreach (time_series_calc ts in mymodel.dict_ts.Values.OrderBy(ts => ts.date_time))
                    sb.AppendLine(ts.date_time.ToString() + utc_offset + string.Concat(values(ts).Select(v => "," + Math.Round(v, 6).ToString(CultureInfo.InvariantCulture))));
                File.WriteAllText(prefix + name, sb.ToString());
            };

            // Holds runoff per aggregate, then recharge with negatives counted as zero, then PREC,
            // TEMP and PET.
            write("Hydrology.csv", header + columns("Ru_") + columns("Re_") + "PREC,TEMP,PET,MODEL_ID,SUB_ID",
                ts => ids.Select(id => ts.agg_surbs[id]).Concat(ids.Select(id => ts.agg_agwbs[id])).Concat(new[] { ts.prec.Value, ts.temp.Value, ts.pet.Value }));

            // Written only if some HRU has a negative recharge in some hour. Its values are plain
            // per-aggregate means of the signed recharge.
            if (mymodel.dict_ts.Values.Any(ts => ts.agwbs.Values.Any(re => re < 0)))
                write("RechargeAdjustment.csv", header + columns("Re_") + "MODEL_ID,SUB_ID",
                    ts => ids.Select(id => mymodel.model_hrus.Where(h => h.hru_agg_id == id).Average(h => ts.agwbs[h.hru_id.Value])));

            StringBuilder characteristics = new StringBuilder();
            characteristics.AppendLine("HRU_ID,KGW,EIA,INFILT,HRU_NAME,ACRES,START_DATE,END_DATE,LAT_MODEL,MODEL_ID,SUB_ID,HUC_ID,LATITUDE,LONGITUDE");
            foreach (int id in ids)
            {
                agg_hru a = mymodel.dict_agg_hrus[id];
                // ACRES and the last five columns are left empty. Every row carries the same
                // period and latitude.
                characteristics.AppendLine(id + "," + Math.Round(a.kgw.Value, 6).ToString(CultureInfo.InvariantCulture) + "," + Math.Round(a.eia.Value, 6).ToString(CultureInfo.InvariantCulture) + "," + Math.Round(a.infilt_inphr.Value, 6).ToString(CultureInfo.InvariantCulture) + "," + a.hru_name + ",," +
                    mymodel.dt_user_start.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "," + mymodel.dt_user_end.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "," + mymodel.latitude.ToString(CultureInfo.InvariantCulture) + ",,,,,");
            }
            File.WriteAllText(prefix + "Characteristics.csv", characteristics.ToString());

            // Uses the same test as the loadings switch in calc_hru, so the aggregate loading
            // dictionaries are filled whenever these files are written.
            if (mymodel.database_output != "Hydrology")
            {
                write("Loadings_TN.csv", header + columns("Ru_TN_") + columns("Re_TN_"), ts => ids.Select(id => ts.agg_RU_TN[id]).Concat(ids.Select(id => ts.agg_RE_TN[id])));
                write("Loadings_TP.csv", header + columns("Ru_TP_") + columns("Re_TP_"), ts => ids.Select(id => ts.agg_RU_TP[id]).Concat(ids.Select(id => ts.agg_RE_TP[id])));
                write("Loadings_TSS.csv", header + columns("Ru_TSS_") + columns("Re_TSS_"), ts => ids.Select(id => ts.agg_RU_TSS[id]).Concat(ids.Select(id => ts.agg_RE_TSS[id])));
            }
        }
    }
}
