/*
 * Runs one processing pass for a chosen set of HRUs and writes the resulting CSV inputs for one
 * subbasin while showing a small progress form. The caller sets the public fields and shows the
 * form. The Shown handler then writes the log and loads daily records keyed by (day, unit id). It
 * clamps negative recharge to zero, keeping a separate cloned set for an adjustment file,
 * aggregates the records and calls the writer methods. database_output selects hydrology or
 * loadings mode. Each time-series writer puts one column per unit id and repeats each day's values
 * on 24 hourly rows, and the characteristics writer averages per-HRU parameters across days.
 */
using HydroProcessor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Globalization;
using wmost;
using static wmost.load_inputs;
using wmost.swat;
using System.Threading;
using System.ComponentModel;

namespace WMOST.SWAT
{
    //Custom class for processing the HRU data and summarizing daily values of both the components of the hydrology
    //and the final aggregated landscape values needed to create the final hydrology and characteristics csv files
    public class swat_processing : System.Windows.Forms.Form
    {
        /// <summary>
        /// key-value data for processing, 
        /// key=HRU id
        /// value=hru_agg_method contains landscape/climate data
        /// </summary>
        public Dictionary<int, hru_agg_method> hrus_process;
        /// <summary>
        /// folder path to read HRU input data from
        /// </summary>
        public string folderpath;
        /// <summary>
        /// filepath to save SWAT model inputs WMOST's model builder produces
        /// </summary>
        public string output_folder_path;
        /// <summary>
        /// SWAT model subbasins 
        /// </summary>
        public int subbasin;
        /// <summary>
        /// model warm-up period start date
        /// </summary>
        public DateTime modelstart;
        /// <summary>
        /// model warm-up period end date
        /// </summary>
        public DateTime modelend;
        /// <summary>
        /// stakeholder selected model start date
        /// </summary>
        public DateTime start_date;
        /// <summary>
        /// stakeholder selected model end  date
        /// </summary>
        public DateTime end_date;
        /// <summary>
        /// latitude of SWAT model is represented at outlet in subbasin 
        /// </summary>
        public double latitude;
        /// <summary>
        /// user selected input to define lumped HRUs in projection
        /// </summary>
        public int agghru;
        /// <summary>
        /// logging message to accompany processing output
        /// used in final step of write_log
        /// </summary>
        public string log_output;
        /// <summary>
        /// count of negative recharge values 
        /// </summary>
        public int negative_recharges_present;
        public IProgress<int> prcss_update;
        /// <summary>
        /// Holds the daily records keyed by (day, unit id). The Shown handler replaces it with the
        /// loader's result and may later set negative recharge to zero in place, so every aggregate
        /// built from it sees only the clamped values.
        /// </summary>
        Dictionary<Tuple<DateTime, int>, hru_data> model_hru_file = new Dictionary<Tuple<DateTime, int>, hru_data>();
        /// <summary>
        /// Filled only when recharge_test finds a negative value. Each entry is a clone added
        /// before the clamp, and this set is aggregated separately for the recharge adjustment
        /// file.
        /// </summary>
        Dictionary<Tuple<DateTime, int>, hru_data> negative_correction_model_hru_file = new Dictionary<Tuple<DateTime, int>, hru_data>();
        /// <summary>
        /// Passed unchanged to whichever loader the Shown handler calls.
        /// </summary>
        public string version;
        /// <summary>
        /// The mode switch. Exactly "Hydrology" takes the hydrology path. Any other value,
        /// including null, loads and aggregates loadings and also writes the TN, TP and TSS files.
        /// </summary>
        public string database_output;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lbl_processor;
        /// <summary>
        /// Public so the writer methods can step it. Its Step of 5 is set in InitializeComponent.
        /// </summary>
        public System.Windows.Forms.ProgressBar progress_bar;

        /// <summary>
        /// Builds only the controls. Every field the Shown handler reads must be set before the
        /// form is shown, because processing starts on the first Shown event.
        /// </summary>
        public swat_processing()
        {
            InitializeComponent();
        }

        /// <summary>
        /// method to process and write output files: preprocessing, update log, 
        /// read in HRU data, calculate daily mean and aggregate HRUs, and write
        /// output files.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void swat_processing_Shown(object sender, EventArgs e)
        {
            // Shows and repaints the form before the long synchronous work below. That work runs
            // on the UI thread, so the form is only redrawn through the explicit Refresh calls.
            this.Visible = true;
            this.Refresh();

            //Preprocessing
            progress_bar.PerformStep();
            progress_bar.PerformStep();
            progress_bar.PerformStep();
            this.Refresh();

            //Write log
            write_log(output_folder_path, subbasin, log_output);

            //Store HRUs to be processed
            List<int> hrus_agg = new List<int>(hrus_process.Keys);

            //Read in HRU outputs
            if (database_output == "Hydrology")
            {
                model_hru_file = load_inputs.hru_input(folderpath, hrus_agg, subbasin, start_date, end_date, modelstart, hrus_process, version);
            }
            else
            {
                model_hru_file = load_inputs.hru_loadings_input(folderpath, hrus_agg, subbasin, start_date, end_date, modelstart, hrus_process, version);
            }
            
            progress_bar.PerformStep();
            progress_bar.PerformStep();
            progress_bar.PerformStep();

        
            //Test for negative recharges and if present copy to a separate dictionary
            negative_recharges_present = recharge_test(model_hru_file);
            // recharge_test returns 1 when any daily record has a negative re. Only then are the
            // copy and the clamp done.
            if (negative_recharges_present == 1)
            {
                // Clones every entry into the second dictionary before the clamp below. The clamp
                // writes only through model_hru_file's values.
                foreach (KeyValuePair<Tuple<DateTime, int>, hru_data> pair in model_hru_file)
                {
                    hru_data new_hru = hru_data_clone(pair.Value); ;
                    negative_correction_model_hru_file.Add(pair.Key, new_hru);
                }

                // Sets each negative re to 0.0 in place. Example: a record with re of -0.2 leaves
                // here with re of 0.0, so the aggregates and files built from model_hru_file never
                // hold negative recharge.
                foreach (KeyValuePair<Tuple<DateTime, int>, hru_data> pair in model_hru_file)
                {
                    if (pair.Value.re < 0.0)
                    {
                        pair.Value.re = 0.0;
                    }
                }
            }

            progress_bar.PerformStep();
            progress_bar.PerformStep();
            progress_bar.PerformStep();

            //Aggregate HRU data
            Dictionary<Tuple<DateTime, int>, hru_data> aggs_out = new Dictionary<Tuple<DateTime, int>, hru_data>();
            // Hydrology mode uses aggregate_selected_hrus. Other modes use the loaded-HRU
            // aggregator, and only that path writes the three loading files from the same
            // aggregate.
            if (database_output == "Hydrology")
            {
                aggs_out = swat_model.aggregate_selected_hrus(model_hru_file, agghru);
            }
            else
            {
                aggs_out = swat_model.aggregate_selected_loaded_hrus(model_hru_file, agghru);

                write_hru_loading_tn(aggs_out, output_folder_path, subbasin);
                write_hru_loading_tp(aggs_out, output_folder_path, subbasin);
                write_hru_loading_tss(aggs_out, output_folder_path, subbasin);
            }
            
            progress_bar.PerformStep();
            progress_bar.PerformStep();
            progress_bar.PerformStep();
            progress_bar.PerformStep();

            //Write Hydrology Outputs
            write_hru_outputs(aggs_out, this.output_folder_path, subbasin, 0);

            progress_bar.PerformStep();
            progress_bar.PerformStep();
            progress_bar.PerformStep();

            //In case of negative values to be corrected, repeat the aggregation with the copied dictionary
            if (negative_recharges_present == 1)
            {
                Dictionary<Tuple<DateTime, int>, hru_data> aggs_out_adjusted = wmost.swat.swat_model.aggregate_selected_hrus(negative_correction_model_hru_file, agghru);
                write_hru_correction(aggs_out_adjusted, this.output_folder_path, subbasin, 1);
            }

            progress_bar.PerformStep();
            progress_bar.PerformStep();
            progress_bar.PerformStep();

            //Write outputs Characteristic and Metadata
            write_characteristics(aggs_out, output_folder_path, subbasin, this.start_date, this.end_date);
            if (database_output == "Hydrology")
            {
                export.write_metadata(subbasin, output_folder_path, false, false);
            }
            else
            {
                export.write_metadata(subbasin, output_folder_path, false, true);
            }

            progress_bar.PerformStep();
            progress_bar.PerformStep();
            progress_bar.PerformStep();
            progress_bar.PerformStep();
            
            //Finish
            Thread.Sleep(100);
            MessageBox.Show("Processing is complete");
            Hide();
        }

       /// <summary>
        /// write_hru_outputs method writes the aggregated HRU data to disk as hourly values
        /// The data is ultimately aggregated by hru_id and reaggregated by a user-defined stakeholder input aggregated_method 
        /// </summary>
        /// <param name="output_folder"></param>
        /// <param name="subbasin_id"></param>
        /// <param name="adjust"></param>
        public void write_hru_outputs(Dictionary<Tuple<DateTime, int>, hru_data> aggs_out, string output_folder, int subbasin_id, int adjust)
        {
            // adjust of 1 gives the recharge adjustment name, and any other value gives the
            // hydrology name. The Shown handler calls this method with 0.
            string filename;
            if (adjust == 1)
            {
                filename = "Subbasin_" + subbasin_id.ToString() + "_RechargeAdjustment.csv";
            }
            else
            {
                filename = "Subbasin_" + subbasin_id.ToString() + "_Hydrology.csv";
            }

            // Replaces any slash, backslash or colon with a hyphen, so the name built from the
            // subbasin number stays a single file name.
            filename = filename.Replace("/", "-");
            filename = filename.Replace("\\", "-");
            filename = filename.Replace(":", "-");

            
            // The single-argument StreamWriter overwrites an existing file of the same name. The
            // using block closes the file even if a write throws.
            using (StreamWriter HRU_Input = new StreamWriter(output_folder + "\\" + filename))
            {
                string header = "Timestamp,";
                Dictionary<int, int> lru_index = new Dictionary<int, int>();
                int ind = 0;

                // The distinct unit ids from each key's second item, sorted ascending, set the
                // header column order. Example: ids 3 and 1 give
                // Timestamp,Ru_1,Ru_3,Re_1,Re_3,PREC,TEMP,PET,MODEL_ID,SUB_ID.
                var lrus = aggs_out.GroupBy(pair => new { num = pair.Key.Item2 })
                   .OrderBy(g => g.Key.num)
                   .Select(g => new { g.Key.num }).ToList();

                foreach (var lr in lrus)
                {
                    int lr_id = lr.num;
                    lru_index.Add(ind, lr_id);
                    header = header + "Ru_" + lr_id + ",";
                    ind = ind + 1;
                }

                foreach (var lr in lrus)
                {
                    int lr_id = lr.num;
                    header = header + "Re_" + lr_id + ",";
                }

                header = header + "PREC,TEMP,PET,MODEL_ID,SUB_ID";
                HRU_Input.WriteLine(header);
                HRU_Input.Flush();

                // Days and ids are gathered in dictionary enumeration order and then made
                // distinct. Rows therefore follow that order, not a sorted one.
                List<DateTime> dates = new List<DateTime>();
                List<int> lrus_in = new List<int>();
                string output_string = "";
                foreach (KeyValuePair<Tuple<DateTime, int>, hru_data> pair in aggs_out)
                {
                    dates.Add(pair.Key.Item1);
                    lrus_in.Add(pair.Key.Item2);
                }

                dates = dates.Distinct().ToList();
                lrus_in = lrus_in.Distinct().ToList();


                // For each day, every visited id adds its runoff to lru_order and its recharge to
                // output_string. When the largest id is reached, the recharge string and that id's
                // PREC, TMP_AV and PET are appended. A row is therefore runoff per id, then
                // recharge per id, then the climate values.
                foreach (DateTime step in dates)
                {
                    Tuple<DateTime, List<int>> key2 = new Tuple<DateTime, List<int>>(step, lrus_in);
                    // The largest id is the one whose record also supplies the day's climate
                    // values.
                    int max = lrus_in.Max();
                    string lru_order = "";
                    foreach (int lr_num in lrus_in)
                    {
                        if (lr_num < max)
                        {
                            Tuple<DateTime, int> key3 = new Tuple<DateTime, int>(step, lr_num);
                            hru_data pair_out = new hru_data();
                            // TryGetValue replaces pair_out with the stored record, or with the
                            // type's default value when that (day, id) pair is absent.
                            aggs_out.TryGetValue(key3, out pair_out);
                            // Numbers use the invariant culture, so the fraction is always
                            // separated by a point and never by a comma that would clash with the
                            // CSV delimiter.
                            lru_order = lru_order + "," + Convert.ToString(pair_out.ru, CultureInfo.InvariantCulture);
                            output_string = output_string + "," + Convert.ToString(pair_out.re, CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            Tuple<DateTime, int> key3 = new Tuple<DateTime, int>(step, lr_num);
                            hru_data pair_out = new hru_data();
                            aggs_out.TryGetValue(key3, out pair_out);
                            lru_order = lru_order + "," + Convert.ToString(pair_out.ru, CultureInfo.InvariantCulture);
                            output_string = output_string + "," + Convert.ToString(pair_out.re, CultureInfo.InvariantCulture);
                            string tempprecpet = ", " + Convert.ToString(pair_out.PREC, CultureInfo.InvariantCulture) + "," + Convert.ToString(pair_out.TMP_AV, CultureInfo.InvariantCulture) + "," + Convert.ToString(pair_out.PET, CultureInfo.InvariantCulture);
                            lru_order = lru_order + output_string + tempprecpet;
                        }
                    }

                    // Writes the daily values unchanged on 24 rows, stamped from the day's own
                    // time through 23 hours later. The timestamp text comes from Convert.ToString,
                    // which uses the current culture, unlike the numbers.
                    for (int j = 0; j < 24; j++)
                    {
                        DateTime substep = step.AddHours(j);
                        HRU_Input.WriteLine(Convert.ToString(substep) + lru_order);
                        HRU_Input.Flush();
                    }

                    // Both strings are cleared so that the next day's row starts empty.
                    output_string = "";
                    lru_order = "";
                }
                // One progress step per file, taken after every row has been written.
                progress_bar.PerformStep();
            }
        }

          
/// <summary>
/// This method writes the daily-hourly values of the recharge corrections depending upon the aggregation procedure
/// This is done in a separate file because SWAT cannot simulate negative recharge values and this set is used in a gwflow
/// simulation to distribute the negative values throughout the watershed.
/// </summary>
/// <param name="aggs_out"></param>
/// <param name="output_folder"></param>
/// <param name="subbasin_id"></param>
/// <param name="adjust"></param>
        public void write_hru_correction(Dictionary<Tuple<DateTime, int>, hru_data> aggs_out, string output_folder, int subbasin_id, int adjust)
        {
            // Uses the same naming rule as write_hru_outputs. The Shown handler calls this method
            // with adjust 1, which gives the _RechargeAdjustment.csv name.
            string filename;
            if (adjust == 1)
            {
                filename = "Subbasin_" + subbasin_id.ToString() + "_RechargeAdjustment.csv";
            }
            else
            {
                filename = "Subbasin_" + subbasin_id.ToString() + "_Hydrology.csv";
            }

            filename = filename.Replace("/", "-");
            filename = filename.Replace("\\", "-");
            filename = filename.Replace(":", "-");
            

            using (StreamWriter HRU_Input = new StreamWriter(output_folder + "\\" + filename))
            {
                string header = "Timestamp,";
                Dictionary<int, int> lru_index = new Dictionary<int, int>();
                int ind = 0;

                // Only sorted Re_ columns appear in the header, followed by MODEL_ID and SUB_ID.
                // There are no runoff or climate columns.
                var lrus = aggs_out.GroupBy(pair => new { num = pair.Key.Item2 }).OrderBy(g => g.Key.num).Select(g => new { g.Key.num }).ToList();
                foreach (var lr in lrus)
                {
                    int lr_id = lr.num;
                    header = header + "Re_" + lr_id + ",";
                }

                header = header + "MODEL_ID,SUB_ID";
                HRU_Input.WriteLine(header);
                HRU_Input.Flush();

                List<DateTime> dates = new List<DateTime>();
                List<int> lrus_in = new List<int>();
                string output_string = "";
                foreach (KeyValuePair<Tuple<DateTime, int>, hru_data> pair in aggs_out)
                {
                    dates.Add(pair.Key.Item1);
                    lrus_in.Add(pair.Key.Item2);
                }
                dates = dates.Distinct().ToList();
                lrus_in = lrus_in.Distinct().ToList();

                foreach (DateTime step in dates)
                {
                    Tuple<DateTime, List<int>> key2 = new Tuple<DateTime, List<int>>(step, lrus_in);
                    int max = lrus_in.Max();
                    string lru_order = "";
                    // Only recharge values are collected. When the largest id is reached,
                    // lru_order is set to the whole recharge string, so each row is the timestamp
                    // followed by one re value per visited id.
                    foreach (int lr_num in lrus_in)
                    {
                        if (lr_num < max)
                        {
                            Tuple<DateTime, int> key3 = new Tuple<DateTime, int>(step, lr_num);
                            hru_data pair_out = new hru_data();
                            aggs_out.TryGetValue(key3, out pair_out);
                            lru_order = lru_order + ",";
                            output_string = output_string + "," + Convert.ToString(pair_out.re, CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            Tuple<DateTime, int> key3 = new Tuple<DateTime, int>(step, lr_num);
                            hru_data pair_out = new hru_data();
                            aggs_out.TryGetValue(key3, out pair_out);
                            output_string = output_string + "," + Convert.ToString(pair_out.re, CultureInfo.InvariantCulture);
                            lru_order = output_string;
                        }
                    }
                    // Like the hydrology file, each day's recharge row is repeated for hours 0
                    // through 23.
                    for (int j = 0; j < 24; j++)
                    {
                        DateTime substep = step.AddHours(j);
                        string comb = string.Concat(substep.ToString(), lru_order);
                        HRU_Input.WriteLine(Convert.ToString(substep) + lru_order);
                        HRU_Input.Flush();
                    }

                    output_string = "";
                    lru_order = "";
                }
                // One progress step for this file, taken after all rows are written.
                progress_bar.PerformStep();
            }
        }

        /// <summary>
        /// this method aggregates and writes the characteristic output file
        /// </summary>
        /// <param name="agg_hrus"></param>
        /// <param name="outputfolder"></param>
        /// <param name="subbasin_id"></param>
        /// <param name="model_start"></param>
        /// <param name="model_end"></param>
        public void write_characteristics(Dictionary<Tuple<DateTime, int>, hru_data> agg_hrus, string outputfolder, int subbasin_id, DateTime model_start, DateTime model_end)
        {
            // Builds the whole file in memory and writes it once. File.WriteAllText replaces any
            // existing file.
            StringBuilder output_distribute = new StringBuilder();
            string char_acia_filename = "Subbasin_" + subbasin_id.ToString() + "_Characteristics.csv";
            char_acia_filename = char_acia_filename.Replace("/", "-");
            char_acia_filename = char_acia_filename.Replace("\\", "-");
            char_acia_filename = char_acia_filename.Replace(":", "-");
            string Charac_Output = outputfolder + "\\" + char_acia_filename;

            string header = "HRU_ID,KGW,EIA,INFILT,HRU_NAME,ACRES,START_DATE,END_DATE,LAT_MODEL,MODEL_ID,SUB_ID,HUC_ID,LATITUDE,LONGITUDE";
            string model_id = subbasin_id.ToString();
            // The dates come from the start_date and end_date fields in MM/dd/yyyy form, and the
            // latitude comes from the latitude field. All of them use the invariant culture.
            string model_start_s = start_date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            string model_end_s = end_date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            string latitude_s = latitude.ToString(CultureInfo.InvariantCulture);
            output_distribute.AppendLine(header);

            // Groups every daily record by HRU id and aggregated name, orders the groups by id,
            // and averages kgw, EIA and infilt over all days in a group. Example: kgw of 0.2 on
            // one day and 0.4 on another is written as 0.3. One id under two names gives two rows.
            var hrus = agg_hrus.GroupBy(pair => new { num = pair.Value.hru_id, agg_hru_name = pair.Value.agg_hru })
                .OrderBy(g => g.Key.num).Select(g => new { g.Key.num, g.Key.agg_hru_name, kgw = g.Average(k => k.Value.kgw),
                    EIA = g.Average(a => a.Value.EIA), infilt = g.Average(b => b.Value.infilt) }).ToList();

            foreach (var hr in hrus)
            {
                string name = hr.agg_hru_name;
                // The empty field after the name fills ACRES. The five trailing commas leave
                // MODEL_ID, SUB_ID, HUC_ID, LATITUDE and LONGITUDE empty, which matches the 14
                // header columns.
                output_distribute.AppendLine(hr.num + "," + hr.kgw.ToString(CultureInfo.InvariantCulture) + "," + hr.EIA.ToString(CultureInfo.InvariantCulture) + "," + hr.infilt.ToString(CultureInfo.InvariantCulture) + "," + name + "," + "," +
                    model_start_s + "," + model_end_s + "," + latitude_s + ",,,,,");
            }

            File.WriteAllText(Charac_Output, output_distribute.ToString());
        }

        /// <summary>
        /// This method harvest information written to the log found in the main Form and write that data to disk.  Currently,
        /// this will default to write the log to the directory where HRU data is expected to be written.  To change this
        /// behavior, open the file containg the string "write_log" and change method arguments.
        /// </summary>
        /// <param name="outputfolder"></param>
        /// <param name="subbasin_id"></param>
        /// <param name="log"></param>
        public void write_log(string outputfolder, int subbasin_id, string log)
        {
            // The file name carries the current time to the second, so each run writes a new log
            // unless two runs start within the same second.
            string log_filename = "Subbasin_" + subbasin_id.ToString() + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".log";
            string log_output = outputfolder + "\\" + log_filename;
            StringBuilder output_distribute = new StringBuilder();
            // AppendLine plus two NewLines leaves two blank lines between the run-time line and
            // the supplied log text.
            output_distribute.AppendLine("Date and time of model run: " + DateTime.Now.ToString() + Environment.NewLine + Environment.NewLine);
            output_distribute.Append(log);
            File.WriteAllText(log_output, output_distribute.ToString());
        }
        
        /// <summary>
        /// write hru total nitrogen loadings for model
        /// </summary>
        /// <param name="aggs_out"></param>
        /// <param name="output_folder"></param>
        /// <param name="subbasin_id"></param>
        public void write_hru_loading_tn(Dictionary<Tuple<DateTime, int>, hru_data> aggs_out, string output_folder, int subbasin_id)
        {
            // Writes total nitrogen in the same per-id layout as write_hru_outputs, reading ru_tn
            // and re_tn. There are no climate or ID columns and no progress step.
            string filename;
            filename = "Subbasin_" + subbasin_id.ToString() + "_Loadings_TN.csv";

            filename = filename.Replace("/", "-");
            filename = filename.Replace("\\", "-");
            filename = filename.Replace(":", "-");


            using (StreamWriter HRU_Input = new StreamWriter(output_folder + "\\" + filename))
            {
                string header = "Timestamp,";
                Dictionary<int, int> lru_index = new Dictionary<int, int>();
                int ind = 0;

                // The distinct ids, sorted ascending, give the Ru_TN_ columns followed by the
                // Re_TN_ columns.
                var lrus = aggs_out.GroupBy(pair => new { num = pair.Key.Item2 })
                   .OrderBy(g => g.Key.num)
                   .Select(g => new { g.Key.num }).ToList();

                foreach (var lr in lrus)
                {
                    int lr_id = lr.num;
                    lru_index.Add(ind, lr_id);
                    header = header + "Ru_TN_" + lr_id + ",";
                    ind = ind + 1;
                }

                foreach (var lr in lrus)
                {
                    int lr_id = lr.num;
                    header = header + "Re_TN_" + lr_id + ",";
                }

                HRU_Input.WriteLine(header);
                HRU_Input.Flush();

                List<DateTime> dates = new List<DateTime>();
                List<int> lrus_in = new List<int>();
                string output_string = "";
                foreach (KeyValuePair<Tuple<DateTime, int>, hru_data> pair in aggs_out)
                {
                    dates.Add(pair.Key.Item1);
                    lrus_in.Add(pair.Key.Item2);
                }
                dates = dates.Distinct().ToList();
                lrus_in = lrus_in.Distinct().ToList();

                // Runoff values build lru_order and recharge values build output_string. At the
                // largest id the two are joined, giving runoff columns and then recharge columns.
                foreach (DateTime step in dates)
                {
                    Tuple<DateTime, List<int>> key2 = new Tuple<DateTime, List<int>>(step, lrus_in);
                    int max = lrus_in.Max();
                    string lru_order = "";
                    foreach (int lr_num in lrus_in)
                    {
                        if (lr_num < max)
                        {
                            Tuple<DateTime, int> key3 = new Tuple<DateTime, int>(step, lr_num);
                            hru_data pair_out = new hru_data();
                            aggs_out.TryGetValue(key3, out pair_out);
                            lru_order = lru_order + "," + Convert.ToString(pair_out.ru_tn, CultureInfo.InvariantCulture);
                            output_string = output_string + "," + Convert.ToString(pair_out.re_tn, CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            Tuple<DateTime, int> key3 = new Tuple<DateTime, int>(step, lr_num);
                            hru_data pair_out = new hru_data();
                            aggs_out.TryGetValue(key3, out pair_out);
                            lru_order = lru_order + "," + Convert.ToString(pair_out.ru_tn, CultureInfo.InvariantCulture);
                            output_string = output_string + "," + Convert.ToString(pair_out.re_tn, CultureInfo.InvariantCulture);

                            lru_order = lru_order + output_string;
                        }
                    }

                    // Each day's loading row is repeated on 24 hourly rows with current-culture
                    // timestamps.
                    for (int j = 0; j < 24; j++)
                    {
                        DateTime substep = step.AddHours(j);
                        HRU_Input.WriteLine(Convert.ToString(substep) + lru_order);
                        HRU_Input.Flush();
                    }

                    output_string = "";
                    lru_order = "";
                }
            }
        }

        /// <summary>
        /// write hru total phosphorus loadings for model
        /// </summary>
        /// <param name="aggs_out"></param>
        /// <param name="output_folder"></param>
        /// <param name="subbasin_id"></param>
        public void write_hru_loading_tp(Dictionary<Tuple<DateTime, int>, hru_data> aggs_out, string output_folder, int subbasin_id)
        {
            // Same layout and row rule as the nitrogen writer, reading ru_tp and re_tp for total
            // phosphorus.
            string filename;
            filename = "Subbasin_" + subbasin_id.ToString() + "_Loadings_TP.csv";

            filename = filename.Replace("/", "-");
            filename = filename.Replace("\\", "-");
            filename = filename.Replace(":", "-");


            using (StreamWriter HRU_Input = new StreamWriter(output_folder + "\\" + filename))
            {
                string header = "Timestamp,";
                Dictionary<int, int> lru_index = new Dictionary<int, int>();
                int ind = 0;

                var lrus = aggs_out.GroupBy(pair => new { num = pair.Key.Item2 })
                   .OrderBy(g => g.Key.num)
                   .Select(g => new { g.Key.num }).ToList();

                foreach (var lr in lrus)
                {
                    int lr_id = lr.num;
                    lru_index.Add(ind, lr_id);
                    header = header + "Ru_TP_" + lr_id + ",";
                    ind = ind + 1;
                }

                foreach (var lr in lrus)
                {
                    int lr_id = lr.num;
                    header = header + "Re_TP_" + lr_id + ",";
                }

                HRU_Input.WriteLine(header);
                HRU_Input.Flush();

                List<DateTime> dates = new List<DateTime>();
                List<int> lrus_in = new List<int>();
                string output_string = "";
                foreach (KeyValuePair<Tuple<DateTime, int>, hru_data> pair in aggs_out)
                {
                    dates.Add(pair.Key.Item1);
                    lrus_in.Add(pair.Key.Item2);
                }
                dates = dates.Distinct().ToList();
                lrus_in = lrus_in.Distinct().ToList();


                foreach (DateTime step in dates)
                {
                    Tuple<DateTime, List<int>> key2 = new Tuple<DateTime, List<int>>(step, lrus_in);
                    int max = lrus_in.Max();
                    string lru_order = "";
                    // At the largest id the collected re_tp string is appended after the ru_tp
                    // values.
                    foreach (int lr_num in lrus_in)
                    {
                        if (lr_num < max)
                        {
                            Tuple<DateTime, int> key3 = new Tuple<DateTime, int>(step, lr_num);
                            hru_data pair_out = new hru_data();
                            aggs_out.TryGetValue(key3, out pair_out);
                            lru_order = lru_order + "," + Convert.ToString(pair_out.ru_tp, CultureInfo.InvariantCulture);
                            output_string = output_string + "," + Convert.ToString(pair_out.re_tp, CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            Tuple<DateTime, int> key3 = new Tuple<DateTime, int>(step, lr_num);
                            hru_data pair_out = new hru_data();
                            aggs_out.TryGetValue(key3, out pair_out);
                            lru_order = lru_order + "," + Convert.ToString(pair_out.ru_tp, CultureInfo.InvariantCulture);
                            output_string = output_string + "," + Convert.ToString(pair_out.re_tp, CultureInfo.InvariantCulture);

                            lru_order = lru_order + output_string;
                        }
                    }

                    // Each day's phosphorus row is repeated for hours 0 through 23.
                    for (int j = 0; j < 24; j++)
                    {
                        DateTime substep = step.AddHours(j);
                        HRU_Input.WriteLine(Convert.ToString(substep) + lru_order);
                        HRU_Input.Flush();
                    }
                    output_string = "";
                    lru_order = "";
                }
            }
        }

        /// <summary>
        /// write hru total suspended sediment loadings for model
        /// </summary>
        /// <param name="aggs_out"></param>
        /// <param name="output_folder"></param>
        /// <param name="subbasin_id"></param>
        public void write_hru_loading_tss(Dictionary<Tuple<DateTime, int>, hru_data> aggs_out, string output_folder, int subbasin_id)
        {
            string filename;
           
            // Same layout and row rule as the nitrogen writer, reading ru_tss and re_tss for
            // suspended sediment.
            filename = "Subbasin_" + subbasin_id.ToString() + "_Loadings_TSS.csv";

            filename = filename.Replace("/", "-");
            filename = filename.Replace("\\", "-");
            filename = filename.Replace(":", "-");

            using (StreamWriter HRU_Input = new StreamWriter(output_folder + "\\" + filename))
            {
                string header = "Timestamp,";
                Dictionary<int, int> lru_index = new Dictionary<int, int>();
                int ind = 0;

                var lrus = aggs_out.GroupBy(pair => new { num = pair.Key.Item2 })
                   .OrderBy(g => g.Key.num)
                   .Select(g => new { g.Key.num }).ToList();

                foreach (var lr in lrus)
                {
                    int lr_id = lr.num;
                    lru_index.Add(ind, lr_id);
                    header = header + "Ru_TSS_" + lr_id + ",";
                    ind = ind + 1;
                }

                foreach (var lr in lrus)
                {
                    int lr_id = lr.num;
                    header = header + "Re_TSS_" + lr_id + ",";
                }

                HRU_Input.WriteLine(header);
                HRU_Input.Flush();

                List<DateTime> dates = new List<DateTime>();
                List<int> lrus_in = new List<int>();
                string output_string = "";
                foreach (KeyValuePair<Tuple<DateTime, int>, hru_data> pair in aggs_out)
                {
                    dates.Add(pair.Key.Item1);
                    lrus_in.Add(pair.Key.Item2);
                }
                dates = dates.Distinct().ToList();
                lrus_in = lrus_in.Distinct().ToList();


                foreach (DateTime step in dates)
                {
                    Tuple<DateTime, List<int>> key2 = new Tuple<DateTime, List<int>>(step, lrus_in);
                    int max = lrus_in.Max();
                    string lru_order = "";
                    // At the largest id the collected re_tss string is appended after the ru_tss
                    // values.
                    foreach (int lr_num in lrus_in)
                    {
                        if (lr_num < max)
                        {
                            Tuple<DateTime, int> key3 = new Tuple<DateTime, int>(step, lr_num);
                            hru_data pair_out = new hru_data();
                            aggs_out.TryGetValue(key3, out pair_out);
                            lru_order = lru_order + "," + Convert.ToString(pair_out.ru_tss, CultureInfo.InvariantCulture);
                            output_string = output_string + "," + Convert.ToString(pair_out.re_tss, CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            Tuple<DateTime, int> key3 = new Tuple<DateTime, int>(step, lr_num);
                            hru_data pair_out = new hru_data();
                            aggs_out.TryGetValue(key3, out pair_out);

                            lru_order = lru_order + "," + Convert.ToString(pair_out.ru_tss, CultureInfo.InvariantCulture);
                            output_string = output_string + "," + Convert.ToString(pair_out.re_tss, CultureInfo.InvariantCulture);

                            lru_order = lru_order + output_string;
                        }
                    }

                    // Each day's sediment row is repeated for hours 0 through 23.
                    for (int j = 0; j < 24; j++)
                    {
                        DateTime substep = step.AddHours(j);
                        HRU_Input.WriteLine(Convert.ToString(substep) + lru_order);
                        HRU_Input.Flush();
                    }

                    output_string = "";
                    lru_order = "";
                }
            }
        }
        
        /// <summary>
        /// Simple method to check for negative recharge values that is generally specific to the decagon and ecoflow HRUs
        /// These values possess negative recharge values that are either:
        ///     Corrected if run in a GWFlowModel as negative recharges in a dual-porosity model are valid and used to drain the flow model.
        ///     Not Corrected in SWAT.  If a negative recharge load is passed, SWAT just sets recharge to 0.
        /// </summary>
        /// <param name="model_input"></param>
        /// <returns></returns>
        public static int recharge_test(Dictionary<Tuple<DateTime, int>, hru_data> model_input)
        {
            List<hru_data> output = new List<hru_data>();
            // Returns 1 at the first negative re and stops scanning. It returns 0 when no value is
            // negative or the dictionary is empty, and an re of exactly 0.0 does not count as
            // negative.
            int value = 0;
            foreach (KeyValuePair<Tuple<DateTime, int>, hru_data> pair in model_input)
            {
                if (pair.Value.re < 0.0)
                {
                    
                    value = 1;
                    break;
                }
            }
            return value;
        }



        /// <summary>
        /// Disposes the components container only when called from Dispose and the container
        /// exists, then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a fixed-size form whose minimum and maximum sizes are equal, centred, topmost and
        /// showing a wait cursor, with a continuous progress bar stepping by 5. It hooks the Shown
        /// event to the processing handler, so processing begins when the form is first shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.progress_bar = new System.Windows.Forms.ProgressBar();
            this.lbl_processor = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progress_bar
            // 
            this.progress_bar.Location = new System.Drawing.Point(11, 40);
            this.progress_bar.Name = "progress_bar";
            this.progress_bar.Size = new System.Drawing.Size(335, 26);
            this.progress_bar.Step = 5;
            this.progress_bar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progress_bar.TabIndex = 0;
            // 
            // lbl_processor
            // 
            this.lbl_processor.AutoSize = true;
            this.lbl_processor.Location = new System.Drawing.Point(12, 9);
            this.lbl_processor.Name = "lbl_processor";
            this.lbl_processor.Size = new System.Drawing.Size(216, 13);
            this.lbl_processor.TabIndex = 1;
            this.lbl_processor.Text = "Processing selected HRUs for SWAT Model";
            // 
            // swat_processing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(359, 82);
            this.Controls.Add(this.lbl_processor);
            this.Controls.Add(this.progress_bar);
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.MaximumSize = new System.Drawing.Size(375, 120);
            this.MinimumSize = new System.Drawing.Size(375, 120);
            this.Name = "swat_processing";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Processing SWAT data";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.swat_processing_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
