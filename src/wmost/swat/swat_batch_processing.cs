/*
 * Runs a SWAT batch export on a background thread for each subbasin in batch_out and writes a set
 * of CSV files per subbasin into output_folder_path. The caller fills the public fields before
 * showing the form. The Shown handler then writes a run log and starts the BackgroundWorker. For
 * each subbasin, DoWork loads daily HRU data through load_inputs, clamps negative recharge to zero
 * while keeping an uncorrected copy, aggregates through swat_model and calls the write_* methods.
 * The worker reports progress to a bar once per subbasin. Cancel takes effect between subbasins,
 * and completion, failure or cancellation ends with a message box and Application.Exit.
 */
using System;
using System.Globalization;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using wmost;
using wmost.swat;
using static wmost.load_inputs;
using System.ComponentModel;
using System.Threading;
using HydroProcessor;


namespace WMOST.SWAT
{
    /// <summary>
    /// The public fields are the worker's inputs and are read from the worker thread. They must be
    /// set before the form is shown, because the Shown handler starts processing at once and
    /// nothing here validates them.
    /// </summary>
    public class swat_batch_processing : Form
    {
        /// <summary>
        /// Holds the HRU id to aggregation method map of the subbasin being processed. DoWork
        /// reassigns it from batch_out on each pass and hands it to the loaders.
        /// </summary>
        public Dictionary<int, hru_agg_method> hrus_process;
        public  string folderpath;
        public  string output_folder_path;
        public  int subbasin;
        public  DateTime modelstart;
        public DateTime modelend;
        public DateTime start_date;
        public DateTime end_date;
        public double latitude;
        public int agghru;
        public string log_output;
        public IProgress<int> prcss_update;
        /// <summary>
        /// Maps each subbasin id to its HRU-to-method map. Its entry count sets both the loop
        /// length in DoWork and the progress bar Maximum, and its enumeration order sets the
        /// processing order.
        /// </summary>
        public Dictionary<int, Dictionary<int, hru_agg_method>> batch_out = new Dictionary<int, Dictionary<int, hru_agg_method>>();
        /// <summary>
        /// DoWork overwrites this for each subbasin. After the run it holds the recharge_test
        /// result (1 or 0) of the last subbasin processed, not of the whole batch.
        /// </summary>
        public int negative_recharges_present;
        public string timezone_name;
        public string version;
        /// <summary>
        /// DoWork compares this with the literal "Hydrology". Any other value, null included, takes
        /// the loadings path.
        /// </summary>
        public string database_output;

        private IContainer components;
        private Label lbl_processor;
        public ProgressBar progress_bar;
        private Button btn_cancel;

        /// <summary>
        /// DoWork runs on a pool thread. ProgressChanged and RunWorkerCompleted are raised through
        /// the worker so that the label and progress bar can be updated from them.
        /// </summary>
        private BackgroundWorker myWorker = new BackgroundWorker();

        /// <summary>
        /// The handlers and both flags are set here, before Shown can call RunWorkerAsync. Without
        /// WorkerReportsProgress, ReportProgress throws InvalidOperationException, and without
        /// WorkerSupportsCancellation, CancelAsync throws.
        /// </summary>
        public swat_batch_processing()
        {
            InitializeComponent();

            myWorker.DoWork += new DoWorkEventHandler(myWorker_DoWork);
            myWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(myWorker_RunWorkerCompleted);
            myWorker.ProgressChanged += new ProgressChangedEventHandler(myWorker_ProgressChanged);
            myWorker.WorkerReportsProgress = true;
            myWorker.WorkerSupportsCancellation = true;


        }
        /// <summary>
        /// Each subbasin goes through the same sequence: latitude, input load, recharge test,
        /// optional clamp, aggregation, file writes and metadata. IOException is handled inside.
        /// Any other exception leaves DoWork and reaches RunWorkerCompleted as e.Error.
        /// </summary>
        protected void myWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            int num_subs = batch_out.Keys.Count;
            int counter = 1;

            try
            {
                foreach(KeyValuePair<int, Dictionary<int, hru_agg_method>> pair in batch_out)
                {
                    // Reports the 1-based index of the subbasin about to start, not a percentage.
                    // With 3 subbasins the bar shows 1, 2, then 3 while each one runs.
                    myWorker.ReportProgress(counter);

                    // subbasin and latitude are instance fields shared with the writers.
                    // write_characteristics reads latitude from the field, so it must be set here
                    // before that call.
                    subbasin = pair.Key;
                    latitude = load_inputs.load_latitude(folderpath, subbasin);
                    hrus_process = pair.Value;
                    List<int> hrus = new List<int>(hrus_process.Keys);
                    Dictionary<Tuple<DateTime, int>, hru_data> model_input = new Dictionary<Tuple<DateTime, int>, hru_data>();
                    string output_case = this.database_output;
                    // "Hydrology" loads through hru_input and any other value through
                    // hru_loadings_input. Both receive the same arguments.
                    if(output_case == "Hydrology")
                    {
                        model_input = load_inputs.hru_input(folderpath, hrus, subbasin, start_date, end_date, modelstart, hrus_process, version);
                    }
                    else
                    {
                        model_input = load_inputs.hru_loadings_input(folderpath, hrus, subbasin, start_date, end_date, modelstart, hrus_process, version);
                    }
                    
                    Dictionary<Tuple<DateTime, int>, hru_data> uncorrected_hrus = new Dictionary<Tuple<DateTime, int>, hru_data>();
                    // recharge_test gives 1 when any loaded record has re below zero and 0
                    // otherwise. The result drives the clone, clamp and adjustment steps below.
                    Int32 negative_recharge_present = swat_batch_processing.recharge_test(model_input);
                    negative_recharges_present = negative_recharge_present;
                    if(negative_recharge_present == 1)
                    {
                        //Copy uncorrected hrus
                        foreach (KeyValuePair<Tuple<DateTime, int>, hru_data> pair_hru in model_input)
                        {
                            // The copies are taken before the clamp because the clamp writes into
                            // the same hru_data objects the dictionary holds. Without the copies,
                            // the adjustment file would contain already-clamped values.
                            hru_data clone = load_inputs.hru_data_clone(pair_hru.Value);
                            uncorrected_hrus.Add(pair_hru.Key, clone);
                        }

                        //Correct 
                        foreach(KeyValuePair<Tuple<DateTime, int>, hru_data> hru in model_input)
                        {
                            // Only negatives change: re = -0.4 becomes 0, while 0.3 stays 0.3.
                            // Setting a property on a value is allowed during enumeration because
                            // the dictionary itself is not modified.
                            if(hru.Value.re < 0)
                            {
                                hru.Value.re = 0;
                            }
                        }
                    }

                    Dictionary<Tuple<DateTime, int>, hru_data> aggs_out = new Dictionary<Tuple<DateTime, int>, hru_data>();
                    // Aggregate 
                    if(output_case == "Hydrology")
                    {
                        // The writers below treat Item1 of each aggregated key as the date and
                        // Item2 as the column id. aggs_out must follow that key shape.
                        aggs_out = swat_model.aggregate_selected_hrus(model_input, agghru);
                    }
                    else
                    {
                        // The loadings path writes the TN, TP and TSS files here. The
                        // Subbasin_<id>_Hydrology.csv file below is written on both paths.
                        aggs_out = swat_model.aggregate_selected_loaded_hrus(model_input, agghru);
                        write_hru_loading_tn(aggs_out, output_folder_path, subbasin);
                        write_hru_loading_tp(aggs_out, output_folder_path, subbasin);
                        write_hru_loading_tss(aggs_out, output_folder_path, subbasin);
                    }
                   


                    // Write outputs
                    write_hru_outputs(aggs_out, output_folder_path, subbasin, 0);
                    // The clamped inputs are no longer needed once aggregated. Clearing them
                    // releases the per-record data before the next subbasin loads.
                    model_input.Clear();
                    // Adjust if needed
                    if(negative_recharge_present == 1)
                    {
                        // The uncorrected copies go through the hydrology aggregator on both
                        // paths. Passing 1 names the file Subbasin_<id>_RechargeAdjustment.csv, so
                        // it sits next to the Hydrology file.
                        Dictionary<Tuple<DateTime, int>, hru_data> aggs_old = swat_model.aggregate_selected_hrus(uncorrected_hrus, agghru);
                        write_hru_correction(aggs_old, output_folder_path, subbasin, 1);
                    }
                    uncorrected_hrus.Clear();

                    // Write characteristics
                    write_characteristics(aggs_out, output_folder_path, subbasin, start_date, end_date);

                    // Write metadata
                    if(output_case == "Hydrology")
                    {
                        // The metadata calls differ only in their fourth argument: false for
                        // hydrology and true for loadings.
                        export.write_metadata(subbasin, output_folder_path, true, false);
                    }
                    else
                    {
                        export.write_metadata(subbasin, output_folder_path, true, true);
                    }
                    
                    aggs_out.Clear();

                    counter++;

                    // Cancellation is checked only after a subbasin's files are complete, so
                    // pressing Cancel lets the current subbasin finish. Setting e.Cancel makes
                    // RunWorkerCompleted see Cancelled.
                    if (myWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }
                }

                // After a full run, counter is num_subs + 1. For 3 subbasins that is 4, which
                // ProgressChanged clamps to 3 so the bar ends full. After a cancel during subbasin
                // k, counter is k + 1.
                myWorker.ReportProgress(counter);
            }
            catch (IOException)
            {
                // An IOException from loading or writing is handled here with two messages and
                // Application.Exit. It is not passed on as e.Error.
                MessageBox.Show("Disk space is full or destination file is open, please clear disk space or export outputs to another location.");
                MessageBox.Show("The application will now close.");
                Application.Exit();
            }

        }
        /// <summary>
        /// Runs on the UI thread after DoWork returns. An error takes precedence over cancellation
        /// when the message is chosen.
        /// </summary>
        protected void myWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Thread.Sleep(100); //just for display purpose only.
            string message = "Processing is complete, the application will close.";
            if (e.Error != null) message = "Processing failed: " + e.Error.Message + "\nThe application will close.";
            else if (e.Cancelled) message = "Processing was cancelled, the application will close.";
            // The box offers only OK. Once it is acknowledged, the form is hidden and the
            // application exits.
            if(MessageBox.Show(message, "HydroProcessor", MessageBoxButtons.OK) == DialogResult.OK)
            {
                this.Hide();
                Application.Exit();
            }
            

        }
        /// <summary>
        /// Maximum is reset from batch_out on each report, and the value is clamped because a Value
        /// above Maximum throws ArgumentOutOfRangeException. With 3 subbasins, a report of 4 shows
        /// a full bar and "Batch processing subbasin 3 of 3 for SWAT Model".
        /// </summary>
        protected void myWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int current_subbasin;
            int num_subs = batch_out.Keys.Count;
            progress_bar.Maximum = num_subs;
            if(e.ProgressPercentage >= num_subs)
            {
                progress_bar.Value = progress_bar.Maximum;
                current_subbasin = num_subs;
            }
            else
            {
                progress_bar.Value = e.ProgressPercentage;
                current_subbasin = e.ProgressPercentage;
            }
            lbl_processor.Text = "Batch processing subbasin " + current_subbasin.ToString() + " of " 
                + num_subs + " for SWAT Model";
        }

        /// <summary>
        /// InitializeComponent attaches this to the label's Click event, and it has no body.
        /// </summary>
        private void lbl_processor_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// InitializeComponent attaches this to the progress bar's Click event, and it has no body.
        /// </summary>
        private void progress_bar_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Showing the form starts the batch. Visible and Refresh paint the form before the log
        /// write and the worker start. write_log receives the subbasin count in its subbasin_id
        /// parameter, so 5 subbasins give
        /// "Subbasin_batch_output5_subbasins_&lt;yyyyMMddHHmmss&gt;.log".
        /// </summary>
        private void swat_batch_processing_Shown(object sender, EventArgs e)
        {
            this.Visible = true;
            this.Refresh();
            int num_subs = batch_out.Keys.Count;
            write_log(output_folder_path, num_subs, log_output);
            myWorker.RunWorkerAsync();
          

        }

        /// <summary>
        /// Writes the hydrology CSV. The header lists every Ru_ column, then every Re_ column, then
        /// the weather columns. Each date becomes 24 hourly rows with identical values. adjust == 1
        /// selects the RechargeAdjustment name instead of Hydrology.
        /// </summary>
        public void write_hru_outputs(Dictionary<Tuple<DateTime, int>, hru_data> aggs_out, string output_folder, int subbasin_id, int adjust)
        {
            string output_file_wsheds;

            // Take account of timezone
            int timezone_shift = utc_timezeone.offset(timezone_name);

            // File name
            if(adjust == 1)
            {
                output_file_wsheds = "Subbasin_" + subbasin_id.ToString() + "_RechargeAdjustment.csv";
            }
            else
            {
                output_file_wsheds = "Subbasin_" + subbasin_id.ToString() + "_Hydrology.csv";
            }
            // These replacements turn any '/', '\' or ':' into '-'. The name then cannot point
            // into another folder and cannot contain a colon.
            output_file_wsheds = output_file_wsheds.Replace(@"/", @"-");
            output_file_wsheds = output_file_wsheds.Replace(@"\", @"-");
            output_file_wsheds = output_file_wsheds.Replace(@":", @"-");
            // This StreamWriter overwrites an existing file of the same name. A file held open
            // elsewhere raises the IOException that DoWork catches.
            using (StreamWriter file = new StreamWriter(output_folder + "\\" + output_file_wsheds))
            {


                // Header and preprocessing
                string header = "Timestamp,UTC_OFFSET,";
                Dictionary<int, int> key_num = new Dictionary<int, int>();
                int counter = 0;
                // Collects the distinct Item2 ids in ascending order. Ids 3 and 1 give
                // "Timestamp,UTC_OFFSET,Ru_1,Ru_3,Re_1,Re_3,PREC,TEMP,PET,MODEL_ID,SUB_ID".
                var hs = aggs_out.GroupBy(pair => new { num = pair.Key.Item2 })
                                    .OrderBy(g => g.Key.num)
                                    .Select(g => new { g.Key.num })
                                    .ToList();
                foreach (var h in hs)
                {
                    int hru_id = h.num;
                    key_num.Add(counter, hru_id);
                    header += "Ru_" + hru_id + ",";
                    counter += 1;
                }

                foreach (var h in hs)
                {
                    int hru_id = h.num;
                    header += "Re_" + hru_id + ",";
                }
                header += "PREC,TEMP,PET,MODEL_ID,SUB_ID";
                file.WriteLine(header);
                file.Flush();

                // Write rest of outputs
                var ts_set = new List<DateTime>();
                var hru_set = new List<int>();

                // Distinct keeps the order in which dates and ids first appear while aggs_out is
                // enumerated. No sort is applied to the row data.
                foreach (KeyValuePair<Tuple<DateTime, int>, hru_data> pair in aggs_out)
                {
                    ts_set.Add(pair.Key.Item1);
                    hru_set.Add(pair.Key.Item2);
                }
                ts_set = ts_set.Distinct().ToList();
                hru_set = hru_set.Distinct().ToList();
                String recharge_string = "";
                foreach (DateTime ts in ts_set)
                {
                    var timestamp_and_hrulist_pair = new Tuple<DateTime, List<int>>(ts, hru_set);
                    // The id equal to the largest id closes the row: it appends the accumulated
                    // recharge values plus that record's PREC, TMP_AV and PET. For ids 1 and 2 the
                    // row part is ",r1,r2,e1,e2,P,T,E".
                    int hru_max = hru_set.Max();
                    string ru_string = "";
                    foreach (int hru in hru_set)
                    {
                        
                            
                        if(hru < hru_max)
                        {
                            Tuple<DateTime, int> ts_hru_pair = new Tuple<DateTime, int>(ts, hru);
                            hru_data data = new hru_data();
                            aggs_out.TryGetValue(ts_hru_pair, out data);
                            ru_string += "," + data.ru.ToString(CultureInfo.InvariantCulture);
                            recharge_string = recharge_string + "," + data.re.ToString(CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            Tuple<DateTime, int> ts_hru_pair = new Tuple<DateTime, int>(ts, hru);
                            hru_data data = new hru_data();
                            aggs_out.TryGetValue(ts_hru_pair, out data);
                            ru_string += "," + data.ru.ToString(CultureInfo.InvariantCulture);
                            recharge_string = recharge_string + "," + data.re.ToString(CultureInfo.InvariantCulture);
                            String weather_snip = "," + data.PREC.ToString(CultureInfo.InvariantCulture) + "," + data.TMP_AV.ToString(CultureInfo.InvariantCulture) 
                                + "," + data.PET.ToString(CultureInfo.InvariantCulture);
                            ru_string += recharge_string + weather_snip;
                        }
                    }
                    // Each date is written as 24 rows at hours 0 to 23 with the same values. A
                    // date at midnight yields rows from 00:00 to 23:00. The timestamp uses the
                    // current culture's format, while all numbers use invariant culture so the
                    // decimal point cannot clash with the commas.
                    for (int i = 0; i < 24; i++)
                    {
                        DateTime tplus = ts.AddHours(i);
                        file.WriteLine(tplus.ToString() + "," + timezone_shift.ToString() + ru_string);
                        file.Flush();
                    }
                    // recharge_string is declared outside the date loop, so it must be reset here.
                    // Otherwise one date's recharge values would carry into the next date's row.
                    recharge_string = "";
                    ru_string = "";
                }

            }
        }

        /// <summary>
        /// Writes a recharge-only CSV whose header lists the Re_ columns, then MODEL_ID and SUB_ID.
        /// DoWork calls it with adjust 1 for the uncorrected data.
        /// </summary>
        public void write_hru_correction(Dictionary<Tuple<DateTime, int>, hru_data> aggs_out, string output_folder, int subbasin_id, int adjust)
        {
            string output_file_wsheds;

            // Take account of timezone
            int timezone_shift = utc_timezeone.offset(timezone_name);
            if (adjust == 1)
            {
                output_file_wsheds = "Subbasin_" + subbasin_id.ToString() + "_RechargeAdjustment.csv";
            }
            else
            {
                output_file_wsheds = "Subbasin_" + subbasin_id.ToString() + "_Hydrology.csv";
            }
            output_file_wsheds = output_file_wsheds.Replace(@"/", @"-");
            output_file_wsheds = output_file_wsheds.Replace(@"\", @"-");
            output_file_wsheds = output_file_wsheds.Replace(@":", @"-");
            using (StreamWriter file = new StreamWriter(output_folder + "\\" + output_file_wsheds))
            {


                // Header and preprocessing
                string header = "Timestamp,UTC_OFFSET,";
                Dictionary<int, int> key_num = new Dictionary<int, int>();

                var hs = aggs_out.GroupBy(pair => new { num = pair.Key.Item2 })
                                .OrderBy(g => g.Key.num)
                                .Select(g => new { g.Key.num })
                                .ToList();
                foreach (var h in hs)
                {
                    int hru_id = h.num;
                    header += "Re_" + hru_id + ",";
                }
                header += "MODEL_ID,SUB_ID";
                file.WriteLine(header);
                file.Flush();

                // Write rest of outputs
                var ts_set = new List<DateTime>();
                var hru_set = new List<int>();

                foreach (KeyValuePair<Tuple<DateTime, int>, hru_data> pair in aggs_out)
                {
                    ts_set.Add(pair.Key.Item1);
                    hru_set.Add(pair.Key.Item2);
                }
                ts_set = ts_set.Distinct().ToList();
                hru_set = hru_set.Distinct().ToList();
                String recharge_string = "";
                foreach (DateTime ts in ts_set)
                {
                    var timestamp_and_hrulist_pair = new Tuple<DateTime, List<int>>(ts, hru_set);
                    // Rows are built in the same way as in write_hru_outputs, but only recharge
                    // values are kept.
                    int hru_max = hru_set.Max();
                    string ru_string = "";
                    foreach (int hru in hru_set)
                    {


                        if (hru < hru_max)
                        {
                            Tuple<DateTime, int> ts_hru_pair = new Tuple<DateTime, int>(ts, hru);
                            hru_data data = new hru_data();
                            aggs_out.TryGetValue(ts_hru_pair, out data);
                            
                            ru_string += "," ;
                            recharge_string = recharge_string + "," + data.re.ToString(CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            Tuple<DateTime, int> ts_hru_pair = new Tuple<DateTime, int>(ts, hru);
                            hru_data data = new hru_data();
                            aggs_out.TryGetValue(ts_hru_pair, out data);
                            
                            recharge_string = recharge_string + "," + data.re.ToString(CultureInfo.InvariantCulture);
                            // This assignment replaces whatever commas ru_string had collected, so
                            // each row reads "timestamp,offset,e1,e2,...".
                            ru_string = recharge_string;
                        }
                    }
                    for (int i = 0; i < 24; i++)
                    {
                        DateTime tplus = ts.AddHours(i);
                        file.WriteLine(tplus.ToString() + "," + timezone_shift.ToString() + ru_string);
                        file.Flush();
                    }
                    recharge_string = "";
                    ru_string = "";
                }

            }
        }

        /// <summary>
        /// Writes one characteristics row per HRU group, overwriting any existing file through
        /// File.WriteAllText. The dates written come from the start_date and end_date fields
        /// formatted MM/dd/yyyy, and the latitude comes from the field set in DoWork.
        /// </summary>
        public void write_characteristics(Dictionary<Tuple<DateTime, int>, hru_data> agg_hrus, string outputfolder, int subbasin_id, DateTime model_start, DateTime model_end)
        {
            StringBuilder sb = new StringBuilder();

            string fname = "Subbasin_" + subbasin_id.ToString() + "_Characteristics.csv";
            fname = fname.Replace(@"/", @"-");
            fname = fname.Replace(@"\", @"-");
            fname = fname.Replace(@":", @"-");
            string output_file_path = outputfolder + "\\" + fname;

            string header = "HRU_ID,KGW,EIA,INFILT,HRU_NAME,ACRES,START_DATE,END_DATE,LAT_MODEL,MODEL_ID,SUB_ID,HUC_ID,LATITUDE,LONGITUDE";
            string subbasin = subbasin_id.ToString();
            string model_start_date = start_date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            string model_end_date = end_date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            string model_latitude = latitude.ToString(CultureInfo.InvariantCulture);
            sb.AppendLine(header);
            // Groups on the record's own hru_id and agg_hru values, not on the dictionary key.
            // kgw, EIA and infilt are averaged over all dates, so kgw values of 0.2 and 0.4 on two
            // days give 0.3. One hru_id paired with two agg_hru names yields two rows.
            var hss = agg_hrus.GroupBy(pair => new { num = pair.Value.hru_id, agg_hru_name = pair.Value.agg_hru })
                            .OrderBy(g => g.Key.num)
                            .Select(g => new { g.Key.num, g.Key.agg_hru_name, kgw = g.Average(k => k.Value.kgw),
                                EIA = g.Average(a => a.Value.EIA), infilt = g.Average(b => b.Value.infilt) })
                            .ToList();
            foreach (var hs in hss)
            {
                // The row fills 14 columns to match the header. ACRES, MODEL_ID, SUB_ID, HUC_ID,
                // LATITUDE and LONGITUDE are left empty, and the agg_hru name is written as given.
                string hru_name = hs.agg_hru_name;

                //Append data to output file
                sb.AppendLine(hs.num + "," + hs.kgw.ToString(CultureInfo.InvariantCulture) + "," + hs.EIA.ToString(CultureInfo.InvariantCulture) + "," + hs.infilt.ToString(CultureInfo.InvariantCulture) + "," + hru_name + "," + ","
                        + model_start_date + "," + model_end_date + "," + model_latitude + "," + "," + "," + "," + "," + "");
            }
            File.WriteAllText(output_file_path, sb.ToString());
        }

        /// <summary>
        /// The file name carries a second-resolution timestamp, so a later run gets a new log
        /// unless it starts within the same second. An IOException here ends the application before
        /// the worker starts.
        /// </summary>
        public void write_log(string outputfolder, int subbasin_id, string log)
        {
            try
            {
                string timestamp = DateTime.Now.ToString(@"yyyyMMddHHmmss");
                string fname = "Subbasin_batch_output" + subbasin_id.ToString() + "_subbasins_" + timestamp + ".log";
                string output_file_path = outputfolder + "\\" + fname;

                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Date and time of model run: " + DateTime.Now.ToString() + Environment.NewLine + Environment.NewLine);
                sb.Append(log);
                File.WriteAllText(output_file_path, sb.ToString());
            }
            catch (IOException)
            {
                MessageBox.Show("Disk space is full, please clear disk space or export outputs to another location.");
                MessageBox.Show("The application will now close.");
                Application.Exit();
            }
        }

        /// <summary>
        /// Writes the TN loading file in the same layout as write_hru_outputs, but from ru_tn and
        /// re_tn and with no weather or id columns. The header therefore ends with a trailing
        /// comma.
        /// </summary>
        public void write_hru_loading_tn(Dictionary<Tuple<DateTime, int>, hru_data> aggs_out, string output_folder, int subbasin_id)
        {
            string output_file_wsheds;

            // Take account of timezone
            int timezone_shift = utc_timezeone.offset(timezone_name);

            output_file_wsheds = "Subbasin_" + subbasin_id.ToString() + "_Loadings_TN.csv";
            output_file_wsheds = output_file_wsheds.Replace(@"/", @"-");
            output_file_wsheds = output_file_wsheds.Replace(@"\", @"-");
            output_file_wsheds = output_file_wsheds.Replace(@":", @"-");
            using (StreamWriter file = new StreamWriter(output_folder + "\\" + output_file_wsheds))
            {


                // Header and preprocessing
                string header = "Timestamp,UTC_OFFSET,";
                Dictionary<int, int> key_num = new Dictionary<int, int>();
                int counter = 0;

                var hs = aggs_out.GroupBy(pair => new { num = pair.Key.Item2 })
                                    .OrderBy(g => g.Key.num)
                                    .Select(g => new { g.Key.num })
                                    .ToList();

                foreach (var h in hs)
                {
                    int hru_id = h.num;
                    key_num.Add(counter, hru_id);
                    header += "Ru_TN_" + hru_id + ",";
                    counter += 1;
                }

                foreach (var h in hs)
                {
                    int hru_id = h.num;
                    header += "Re_TN_" + hru_id + ",";
                }
                file.WriteLine(header);
                file.Flush();

                // Write rest of outputs
                var ts_set = new List<DateTime>();
                var hru_set = new List<int>();

                foreach (KeyValuePair<Tuple<DateTime, int>, hru_data> pair in aggs_out)
                {
                    ts_set.Add(pair.Key.Item1);
                    hru_set.Add(pair.Key.Item2);
                }
                ts_set = ts_set.Distinct().ToList();
                hru_set = hru_set.Distinct().ToList();
                String recharge_string = "";
                foreach (DateTime ts in ts_set)
                {
                    var timestamp_and_hrulist_pair = new Tuple<DateTime, List<int>>(ts, hru_set);
                    int hru_max = hru_set.Max();
                    string ru_string = "";
                    foreach (int hru in hru_set)
                    {


                        if (hru < hru_max)
                        {
                            Tuple<DateTime, int> ts_hru_pair = new Tuple<DateTime, int>(ts, hru);
                            hru_data data = new hru_data();
                            aggs_out.TryGetValue(ts_hru_pair, out data);
                            ru_string = ru_string + "," + data.ru_tn.ToString(CultureInfo.InvariantCulture);
                            recharge_string = recharge_string + "," + data.re_tn.ToString(CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            Tuple<DateTime, int> ts_hru_pair = new Tuple<DateTime, int>(ts, hru);
                            hru_data data = new hru_data();
                            aggs_out.TryGetValue(ts_hru_pair, out data);
                            ru_string = ru_string + "," + data.ru_tn.ToString(CultureInfo.InvariantCulture);
                            recharge_string = recharge_string + "," + data.re_tn.ToString(CultureInfo.InvariantCulture);
                            // At the largest id, the recharge values are appended after the runoff
                            // values. For ids 1 and 2 this gives ",n1,n2,m1,m2", repeated for 24
                            // hourly rows.
                            ru_string += recharge_string;
                        }
                    }
                    for (int i = 0; i < 24; i++)
                    {
                        DateTime tplus = ts.AddHours(i);
                        file.WriteLine(tplus.ToString() + "," + timezone_shift.ToString() + ru_string);
                        file.Flush();
                    }
                    recharge_string = "";
                    ru_string = "";
                }

            }
        }

        /// <summary>
        /// Writes the TP loading file in the same layout as the TN file, using ru_tp and re_tp.
        /// </summary>
        public void write_hru_loading_tp(Dictionary<Tuple<DateTime, int>, hru_data> aggs_out, string output_folder, int subbasin_id)
        {
            string output_file_wsheds;

            // Take account of timezone
            int timezone_shift = utc_timezeone.offset(timezone_name);

            output_file_wsheds = "Subbasin_" + subbasin_id.ToString() + "_Loadings_TP.csv";
            output_file_wsheds = output_file_wsheds.Replace(@"/", @"-");
            output_file_wsheds = output_file_wsheds.Replace(@"\", @"-");
            output_file_wsheds = output_file_wsheds.Replace(@":", @"-");
            using (StreamWriter file = new StreamWriter(output_folder + "\\" + output_file_wsheds))
            {


                // Header and preprocessing
                string header = "Timestamp,UTC_OFFSET,";
                Dictionary<int, int> key_num = new Dictionary<int, int>();
                int counter = 0;

                var hs = aggs_out.GroupBy(pair => new { num = pair.Key.Item2 })
                                    .OrderBy(g => g.Key.num)
                                    .Select(g => new { g.Key.num })
                                    .ToList();

                foreach (var h in hs)
                {
                    int hru_id = h.num;
                    key_num.Add(counter, hru_id);
                    header += "Ru_TP_" + hru_id + ",";
                    counter += 1;
                }

                foreach (var h in hs)
                {
                    int hru_id = h.num;
                    header += "Re_TP_" + hru_id + ",";
                }
                file.WriteLine(header);
                file.Flush();

                // Write rest of outputs
                var ts_set = new List<DateTime>();
                var hru_set = new List<int>();

                foreach (KeyValuePair<Tuple<DateTime, int>, hru_data> pair in aggs_out)
                {
                    ts_set.Add(pair.Key.Item1);
                    hru_set.Add(pair.Key.Item2);
                }
                ts_set = ts_set.Distinct().ToList();
                hru_set = hru_set.Distinct().ToList();
                String recharge_string = "";
                foreach (DateTime ts in ts_set)
                {
                    var timestamp_and_hrulist_pair = new Tuple<DateTime, List<int>>(ts, hru_set);
                    int hru_max = hru_set.Max();
                    string ru_string = "";
                    foreach (int hru in hru_set)
                    {


                        if (hru < hru_max)
                        {
                            Tuple<DateTime, int> ts_hru_pair = new Tuple<DateTime, int>(ts, hru);
                            hru_data data = new hru_data();
                            aggs_out.TryGetValue(ts_hru_pair, out data);
                            ru_string = ru_string + "," + data.ru_tp.ToString(CultureInfo.InvariantCulture);
                            recharge_string = recharge_string + "," + data.re_tp.ToString(CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            Tuple<DateTime, int> ts_hru_pair = new Tuple<DateTime, int>(ts, hru);
                            hru_data data = new hru_data();
                            aggs_out.TryGetValue(ts_hru_pair, out data);
                            ru_string = ru_string + "," + data.ru_tp.ToString(CultureInfo.InvariantCulture);
                            recharge_string = recharge_string + "," + data.re_tp.ToString(CultureInfo.InvariantCulture);
                            ru_string += recharge_string;
                        }
                    }
                    for (int i = 0; i < 24; i++)
                    {
                        DateTime tplus = ts.AddHours(i);
                        file.WriteLine(tplus.ToString() + "," + timezone_shift.ToString() + ru_string);
                        file.Flush();
                    }
                    recharge_string = "";
                    ru_string = "";
                }

            }
        }

        /// <summary>
        /// Writes the TSS loading file in the same layout as the TN file, using ru_tss and re_tss.
        /// </summary>
        public void write_hru_loading_tss(Dictionary<Tuple<DateTime, int>, hru_data> aggs_out, string output_folder, int subbasin_id)
        {
            string output_file_wsheds;

            // Take account of timezone
            int timezone_shift = utc_timezeone.offset(timezone_name);

            output_file_wsheds = "Subbasin_" + subbasin_id.ToString() + "_Loadings_TSS.csv";
            output_file_wsheds = output_file_wsheds.Replace(@"/", @"-");
            output_file_wsheds = output_file_wsheds.Replace(@"\", @"-");
            output_file_wsheds = output_file_wsheds.Replace(@":", @"-");
            using (StreamWriter file = new StreamWriter(output_folder + "\\" + output_file_wsheds))
            {


                // Header and preprocessing
                string header = "Timestamp,UTC_OFFSET,";
                Dictionary<int, int> key_num = new Dictionary<int, int>();
                int counter = 0;

                var hs = aggs_out.GroupBy(pair => new { num = pair.Key.Item2 })
                                    .OrderBy(g => g.Key.num)
                                    .Select(g => new { g.Key.num })
                                    .ToList();

                foreach (var h in hs)
                {
                    int hru_id = h.num;
                    key_num.Add(counter, hru_id);
                    header += "Ru_TSS_" + hru_id + ",";
                    counter += 1;
                }

                foreach (var h in hs)
                {
                    int hru_id = h.num;
                    header += "Re_TSS_" + hru_id + ",";
                }
                file.WriteLine(header);
                file.Flush();

                // Write rest of outputs
                var ts_set = new List<DateTime>();
                var hru_set = new List<int>();

                foreach (KeyValuePair<Tuple<DateTime, int>, hru_data> pair in aggs_out)
                {
                    ts_set.Add(pair.Key.Item1);
                    hru_set.Add(pair.Key.Item2);
                }
                ts_set = ts_set.Distinct().ToList();
                hru_set = hru_set.Distinct().ToList();
                String recharge_string = "";
                foreach (DateTime ts in ts_set)
                {
                    var timestamp_and_hrulist_pair = new Tuple<DateTime, List<int>>(ts, hru_set);
                    int hru_max = hru_set.Max();
                    string ru_string = "";
                    foreach (int hru in hru_set)
                    {


                        if (hru < hru_max)
                        {
                            Tuple<DateTime, int> ts_hru_pair = new Tuple<DateTime, int>(ts, hru);
                            hru_data data = new hru_data();
                            aggs_out.TryGetValue(ts_hru_pair, out data);
                            ru_string = ru_string + "," + data.ru_tss.ToString(CultureInfo.InvariantCulture);
                            recharge_string = recharge_string + "," + data.re_tss.ToString(CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            Tuple<DateTime, int> ts_hru_pair = new Tuple<DateTime, int>(ts, hru);
                            hru_data data = new hru_data();
                            aggs_out.TryGetValue(ts_hru_pair, out data);
                            ru_string = ru_string + "," + data.ru_tss.ToString(CultureInfo.InvariantCulture);
                            recharge_string = recharge_string + "," + data.re_tss.ToString(CultureInfo.InvariantCulture);
                            ru_string += recharge_string;
                        }
                    }
                    for (int i = 0; i < 24; i++)
                    {
                        DateTime tplus = ts.AddHours(i);
                        file.WriteLine(tplus.ToString() + "," + timezone_shift.ToString() + ru_string);
                        file.Flush();
                    }
                    recharge_string = "";
                    ru_string = "";
                }

            }
        }
        /// <summary>
        /// Returns 1 at the first record with re below zero and stops scanning. An empty
        /// dictionary, or one with no negative recharge, returns 0.
        /// </summary>
        public static Int32 recharge_test(Dictionary<Tuple<DateTime, int>, hru_data> model_input)
        {
            List<hru_data> rech_modification = new List<hru_data>();
            Int32 count = 0;
            foreach (KeyValuePair<Tuple<DateTime, int>, hru_data> pair in model_input)
            {
                if(pair.Value.re < 0)
                {
                    count = 1;
                    break;
                }
            }
            return count;
        }

        /// <summary>
        /// CancelAsync only sets CancellationPending, which DoWork checks after the current
        /// subbasin. Disabling the form blocks further clicks while that subbasin finishes.
        /// </summary>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            myWorker.CancelAsync();
            this.Enabled = false;
        }

        /// <summary>
        /// Disposes the designer container when it exists, then lets the Form base class release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the label, progress bar and Cancel button. It fixes the window at 375 by 150 by
        /// setting equal minimum and maximum sizes, and hooks the Shown event that starts the
        /// batch.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_processor = new System.Windows.Forms.Label();
            this.progress_bar = new System.Windows.Forms.ProgressBar();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_processor
            // 
            this.lbl_processor.AutoSize = true;
            this.lbl_processor.Location = new System.Drawing.Point(12, 9);
            this.lbl_processor.Name = "lbl_processor";
            this.lbl_processor.Size = new System.Drawing.Size(264, 13);
            this.lbl_processor.TabIndex = 3;
            this.lbl_processor.Text = "Batch processing selected subbasins for SWAT Model";
            this.lbl_processor.Click += new System.EventHandler(this.lbl_processor_Click);
            // 
            // progress_bar
            // 
            this.progress_bar.Location = new System.Drawing.Point(11, 40);
            this.progress_bar.Name = "progress_bar";
            this.progress_bar.Size = new System.Drawing.Size(335, 26);
            this.progress_bar.Step = 5;
            this.progress_bar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progress_bar.TabIndex = 2;
            this.progress_bar.Click += new System.EventHandler(this.progress_bar_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new System.Drawing.Point(208, 77);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(139, 23);
            this.btn_cancel.TabIndex = 4;
            this.btn_cancel.Text = "Cancel Batch Processing";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // swat_batch_processing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(359, 112);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.lbl_processor);
            this.Controls.Add(this.progress_bar);
            this.MaximumSize = new System.Drawing.Size(375, 150);
            this.MinimumSize = new System.Drawing.Size(375, 150);
            this.Name = "swat_batch_processing";
            this.Text = "Batch Processor - SWAT";
            this.Shown += new System.EventHandler(this.swat_batch_processing_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
