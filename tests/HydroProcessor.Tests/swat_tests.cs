/*
 * Drives the SWAT screens on the sample model and compares the CSV files they write with values
 * worked from the sample's daily output.hru rows, each spread over 24 hourly rows in inches. The
 * two walks carry the shared click paths, from the start window or the setup form, and return the
 * output folder for the facts to read. Edits to output.hru, file.cio or a .sol file are made on
 * the sample folder before the forms or readers open it. The later facts call
 * load_inputs.load_dates and load_inputs.hru_input directly, without the forms, to check which
 * days and HRUs are read and how SWAT2009's column differs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using wmost;
using WMOST.SWAT;
using Xunit;

namespace HydroProcessor.Tests
{
    public class swat_tests
    {
        /// <summary>
        /// Dividing a daily depth in mm by 609.6 gives inches per hour: 12.4 mm of rain becomes
        /// 12.4 / 609.6 = 0.020341 in each of the day's 24 rows.
        /// </summary>
        const double mm_day = 25.4 * 24;   //mm per day -> inches per hour

        /// <summary>
        /// Reads the output text with the invariant culture, the decimal point the files are
        /// expected to keep on every machine.
        /// </summary>
        static double number(string text) { return double.Parse(text, CultureInfo.InvariantCulture); }

        //main window -> SWAT setup -> subbasin 1 -> HRUs 2 and 3 aggregated as URBAN -> 12/28/2000 to 1/3/2001 -> Submit,
        //on a machine of the given culture; the main window then shows again
        static string walk_one_subbasin(string database_output, string culture = null)
        {
            string input = ui.sample("swat");
            string output = ui.temp_folder();
            ui.run(() =>
            {
                // Set on the forms' thread inside the delegate, so dates and numbers typed and
                // parsed below follow the chosen culture.
                if (culture != null) System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
                main_form start = new main_form();
                start.Show();
                ui.click(start, "b_swat");
                swat_form setup = ui.form<swat_form>();
                setup.folder_path = input;
                setup.output_folder_path = output;
                // Both choices are made before b_subbasin, as the setup refuses to go on without
                // them.
                ui.control<ComboBox>(setup, "cb_version").SelectedItem = "SWAT2012";
                ui.control<ComboBox>(setup, "cb_database").SelectedItem = database_output;
                ui.click(setup, "b_subbasin");
                swat_select_subbasin subbasin = ui.form<swat_select_subbasin>();
                subbasin.in_select_subbasin.Text = "1";
                ui.click(subbasin, "b_next");
                swat_select_hru hrus = ui.form<swat_select_hru>();
                DataGridView grid = ui.control<DataGridView>(hrus, "hru_datagrid");
                // Column 5 takes the aggregate name: HRUs 2 and 3 share URBAN and become one
                // output column, numbered 4 after the subbasin's three HRUs, while HRU 1, left
                // unnamed, keeps its own number.
                grid.Rows[1].Cells[5].Value = "URBAN";
                grid.Rows[2].Cells[5].Value = "URBAN";
                ui.click(hrus, "hru_select_next");
                swat_select_date dates = ui.form<swat_select_date>();
                // 12/28/2000 to 1/3/2001 covers 7 days, both ends included, so 168 hourly rows.
                dates.start_date.Text = "12/28/2000";
                dates.end_date.Text = "1/3/2001";
                ui.click(dates, "s_submit_date");
                ui.click(ui.form<swat_model_run>(), "s_submit_overview");
                ui.form<main_form>();
            });
            return output;
        }

        [Fact]
        public void one_subbasin_writes_hydrology_characteristics_metadata_and_log()
        {
            string output = walk_one_subbasin("Hydrology");

            var hydrology = ui.csv(output, "Subbasin_1_Hydrology.csv");
            // Ru_1 is HRU 1 alone and Ru_4 the URBAN aggregate.
            Assert.Equal("Timestamp,Ru_1,Ru_4,Re_1,Re_4,PREC,TEMP,PET,MODEL_ID,SUB_ID", string.Join(",", hydrology[0]));
            // Seven days of 24 rows and the header make 169 lines.
            Assert.Equal(7 * 24 + 1, hydrology.Count);
            //12/28/2000: 12.4 mm of rain; AGRL runs off 12%, the two urban HRUs 45%, lateral flow 0.30 + 0.05 * HRU
            string[] first = hydrology[1];
            // HRU 1: (12.4 * 0.12 + 0.35) / 609.6 = 1.838 / 609.6 = 0.003015 after rounding to 6
            // places, the lateral flow 0.35 being 0.30 + 0.05 * 1.
            Assert.Equal(Math.Round((12.4 * 0.12 + 0.35) / mm_day, 6), number(first[1]), 6);
            // URBAN is the plain mean of HRUs 2 and 3: (5.98 / 609.6 + 6.03 / 609.6) / 2 =
            // 0.009851.
            Assert.Equal(Math.Round(((12.4 * 0.45 + 0.40) / mm_day + (12.4 * 0.45 + 0.45) / mm_day) / 2, 6), number(first[2]), 6);
            // 12.4 / 609.6 = 0.020341.
            Assert.Equal(Math.Round(12.4 / mm_day, 6), number(first[5]), 6);
            // -1 °C becomes -1 * 9 / 5 + 32 = 30.2 °F, not divided over the hours as the depths
            // are.
            Assert.Equal(-1 * 9 / 5.0 + 32, number(first[6]), 6);
            // PET of 1.2 mm a day gives 1.2 / 609.6 = 0.001969 in an hour.
            Assert.Equal(Math.Round(1.2 / mm_day, 6), number(first[7]), 6);
            // Row 24 is the last hour of 12/28/2000 and repeats row 1 apart from its timestamp: a
            // day's value is spread evenly, not given to one hour.
            Assert.Equal(first.Skip(1).ToArray(), hydrology[24].Skip(1).ToArray());

            var characteristics = ui.csv(output, "Subbasin_1_Characteristics.csv");
            // A header and two rows: one for HRU 1 and one for the aggregate.
            Assert.Equal(3, characteristics.Count);
            // An unaggregated HRU keeps its number within the subbasin and its full description as
            // its name.
            Assert.Equal(new[] { "1", "0.048", "0", "0.44", "1 AGRL HSG:B SLP:0-2" }, characteristics[1].Take(5).ToArray());
            // The aggregate row carries the typed name URBAN in place of a description.
            Assert.Equal(new[] { "4", "0.09", "0.305", "0.22", "URBAN" }, characteristics[2].Take(5).ToArray());
            Assert.True(File.Exists(Path.Combine(output, "Subbasin_1_Metadata.csv")));
            // Only the subbasin's log is counted, matched by its Subbasin_1_ prefix.
            Assert.Single(Directory.GetFiles(output, "Subbasin_1_*.log"));
            Assert.Contains("Processing is complete", ui.messages);

            //on a machine that writes decimal commas and days first, the files keep their columns and the dates read month first
            string comma = walk_one_subbasin("Hydrology", "de-DE");
            // The first row of the de-DE run matches the invariant run as text, timestamp aside,
            // so numbers are written with decimal points there too.
            Assert.Equal(first.Skip(1).ToArray(), ui.csv(comma, "Subbasin_1_Hydrology.csv")[1].Skip(1).ToArray());
            Assert.Equal(characteristics[2], ui.csv(comma, "Subbasin_1_Characteristics.csv")[2]);
        }
    
        /// <summary>
        /// Last message of a finished batch; walk_batch waits for a message starting with it unless
        /// another is given, and the failure case checks it never appears.
        /// </summary>
        const string complete = "Processing is complete, the application will close.";

        //SWAT setup -> batch -> both subbasins, EST, 12/28/2000 to 1/3/2001 -> Submit, until a message starting with
        //last_message. To cancel, output.hru is a pipe that holds the reading of subbasin 1 until Cancel has been clicked.
        //edit_input changes the sample first.
        static string walk_batch(bool cancel, string last_message = complete, Action<string> edit_input = null)
        {
            string input = ui.sample("swat");
            string output = ui.temp_folder();
            // edit_input runs before the pipe is made and before any form opens the sample, so the
            // forms read the edited files.
            if (edit_input != null) edit_input(input);
            // Only the cancelling walk holds output.hru; the other walks read it from the sample
            // folder as it is.
            pipe output_hru = cancel ? new pipe(Path.Combine(input, "output.hru")) : null;
            ui.run(() =>
            {
                swat_form setup = new swat_form();
                setup.Show();
                setup.folder_path = input;
                setup.output_folder_path = output;
                ui.control<ComboBox>(setup, "cb_version").SelectedItem = "SWAT2012";
                ui.control<ComboBox>(setup, "cb_database").SelectedItem = "Hydrology";
                ui.click(setup, "b_batch");
                swat_batch_subbasins batch = ui.form<swat_batch_subbasins>();
                // Index 1 is EST, whose offset 5 every hourly row must carry.
                ui.control<ComboBox>(batch, "timezone_combobox").SelectedIndex = 1;
                batch.start_date.Text = "12/28/2000";
                batch.end_date.Text = "1/3/2001";
                ui.click(batch, "hru_select_next");
                ui.click(ui.form<swat_batch_model_run>(), "s_submit_overview");
                if (cancel)
                {
                    // Cancel is clicked while subbasin 1 waits on output.hru, then the file is
                    // released; subbasin 1 finishes and subbasin 2 is never started.
                    ui.click(ui.form<swat_batch_processing>(), "btn_cancel");
                    output_hru.release(false);
                }
                ui.wait_for(() => ui.seen(m => m.StartsWith(last_message)));
            });
            return output;
        }

        [Fact]
        public void batch_writes_each_subbasin_with_its_utc_offset_and_cancel_stops_it()
        {
            string output = walk_batch(false);
            foreach (int subbasin in new[] { 1, 2 })
            {
                var hydrology = ui.csv(output, "Subbasin_" + subbasin + "_Hydrology.csv");
                // HRU numbers restart at 1 in each subbasin: subbasin 1 has three HRUs and
                // subbasin 2 two, none aggregated here.
                Assert.Equal("Timestamp,UTC_OFFSET,Ru_1,Ru_2" + (subbasin == 1 ? ",Ru_3,Re_1,Re_2,Re_3" : ",Re_1,Re_2") + ",PREC,TEMP,PET,MODEL_ID,SUB_ID", string.Join(",", hydrology[0]));
                // Every one of the 168 hourly rows carries the EST offset 5.
                Assert.Equal(7 * 24, hydrology.Skip(1).Count(row => row[1] == "5"));
                Assert.True(File.Exists(Path.Combine(output, "Subbasin_" + subbasin + "_Characteristics.csv")));
                Assert.True(File.Exists(Path.Combine(output, "Subbasin_" + subbasin + "_Metadata.csv")));
            }
            //only subbasin 1 has a negative recharge
            Assert.True(File.Exists(Path.Combine(output, "Subbasin_1_RechargeAdjustment.csv")));
            // Subbasin 2 has no negative recharge, so no adjustment file is written for it. The
            // check below reads its HRU 1, watershed HRU 4, whose lateral flow follows 0.30 + 0.05
            // * 4 = 0.50: (1.488 + 0.50) / 609.6 = 0.003261.
            Assert.False(File.Exists(Path.Combine(output, "Subbasin_2_RechargeAdjustment.csv")));
            //subbasin 2's forest HRU is its HRU 1 (HRU 4 of the watershed): 12% of 12.4 mm runs off on 12/28/2000
            Assert.Equal(Math.Round((12.4 * 0.12 + 0.50) / mm_day, 6), number(ui.csv(output, "Subbasin_2_Hydrology.csv")[1][2]), 6);

            string cancelled = walk_batch(true, "Processing was cancelled, the application will close.");
            // The subbasin being read when Cancel came is written in full; the next is not.
            Assert.True(File.Exists(Path.Combine(cancelled, "Subbasin_1_Hydrology.csv")));
            Assert.False(File.Exists(Path.Combine(cancelled, "Subbasin_2_Hydrology.csv")));

            //SWAT prints asterisks for the rain of subbasin 2's first HRU on 12/28/2000: the failure is reported, not the completion
            string failed = walk_batch(false, "Processing failed: ", input => File.WriteAllText(Path.Combine(input, "output.hru"),
                File.ReadAllText(Path.Combine(input, "output.hru")).Replace("FRSD    4 000020001    2    0  363.21000E+01    12.400", "FRSD    4 000020001    2    0  363.21000E+01**********")));
            // The asterisks leave the rain field unreadable: the batch reports a failure, keeps
            // subbasin 1's files and writes none for subbasin 2.
            Assert.DoesNotContain(complete, ui.messages);
            Assert.True(File.Exists(Path.Combine(failed, "Subbasin_1_Hydrology.csv")));
            Assert.False(File.Exists(Path.Combine(failed, "Subbasin_2_Hydrology.csv")));
        }
    
        [Fact]
        public void loadings_write_tn_tp_and_tss_in_lbs_per_acre_per_hour()
        {
            string output = walk_one_subbasin("Hydrology and Loadings");
            // Loads printed in kg/ha per day become lbs/acre per hour: 1 kg/ha is 0.892179
            // lbs/acre and a day has 24 hours, so each value is divided by 24 / 0.892179 =
            // 26.9002.
            const double kg_ha_day = 24 / 0.892179;
            // Rounds each load to 3 decimals before conversion, the precision the expected loads
            // are built with.
            Func<double, double> printed = v => Math.Round(v, 3);
            //12/28/2000, HRU 1: 1.488 mm of surface runoff and 2.88 mm of recharge carry these kg/ha (t/ha for sediment)
            double surq = 12.4 * 0.12, rchg = 12.4 * 0.2 + 0.4;
            // Surface runoff of HRU 1 is 12.4 * 0.12 = 1.488 mm and recharge 12.4 * 0.2 + 0.4 =
            // 2.88 mm.
            string[] tn = ui.csv(output, "Subbasin_1_Loadings_TN.csv")[1];
            // TN in runoff sums two rounded loads, 0.02976 to 0.030 and 0.0744 to 0.074: 0.104 /
            // 26.9002 = 0.003866.
            Assert.Equal(Math.Round((printed(0.02 * surq) + printed(0.05 * surq)) / kg_ha_day, 6), number(tn[1]), 6);
            // TN in recharge: 0.288 / 26.9002 = 0.010706.
            Assert.Equal(Math.Round(printed(0.1 * rchg) / kg_ha_day, 6), number(tn[3]), 6);
            string[] tp = ui.csv(output, "Subbasin_1_Loadings_TP.csv")[1];
            // TP in runoff sums three rounded loads, 0.006 + 0.004 + 0.001 = 0.011, giving
            // 0.000409.
            Assert.Equal(Math.Round((printed(0.004 * surq) + printed(0.003 * surq) + printed(0.001 * surq)) / kg_ha_day, 6), number(tp[1]), 6);
            // 0.00144 rounds to 0.001, giving 0.000037.
            Assert.Equal(Math.Round(printed(0.0005 * rchg) / kg_ha_day, 6), number(tp[3]), 6);
            string[] tss = ui.csv(output, "Subbasin_1_Loadings_TSS.csv")[1];
            // Sediment in t/ha is first made kg/ha: 0.01488 rounds to 0.015, times 1000 gives 15,
            // divided by 26.9002 about 0.5576.
            Assert.Equal(Math.Round(printed(0.01 * surq) * 1000 / kg_ha_day, 6), number(tss[1]), 6);
            // Recharge carries no sediment.
            Assert.Equal(0, number(tss[3]));
            // A loadings run writes the hydrology file too.
            Assert.True(File.Exists(Path.Combine(output, "Subbasin_1_Hydrology.csv")));
        }

        [Fact]
        public void negative_recharge_is_zero_in_hydrology_and_kept_in_the_recharge_adjustment()
        {
            string output = walk_one_subbasin("Hydrology");
            //12/30/2000 (rows 49-72): HRU 1 has 0.4 mm of recharge and 0.6 mm of revap
            Assert.Equal(0, number(ui.csv(output, "Subbasin_1_Hydrology.csv")[49][3]));
            // Row 49 above is the first hour of 12/30/2000: HRU 1's net recharge 0.4 - 0.6 = -0.2
            // mm is cut to 0 in the hydrology file, while the adjustment keeps it signed, -0.2 /
            // 609.6 = -0.000328.
            var adjustment = ui.csv(output, "Subbasin_1_RechargeAdjustment.csv");
            // The adjustment file has recharge columns only, with no runoff or weather.
            Assert.Equal("Timestamp,Re_1,Re_4,MODEL_ID,SUB_ID", string.Join(",", adjustment[0]));
            Assert.Equal(Math.Round(-0.2 / mm_day, 6), number(adjustment[49][1]), 6);
            // URBAN's adjusted recharge: 0.3 / 609.6 = 0.000492.
            Assert.Equal(Math.Round((0.4 - 0.1) / mm_day, 6), number(adjustment[49][2]), 6);
        }

        [Fact]
        public void hru_grid_lists_the_subbasin_hrus_with_soil_group_slope_and_urban_eia()
        {
            string input = ui.sample("swat");
            ui.run(() =>
            {
                // The form is opened directly, with its folder, subbasin count and version set as
                // the setup would set them.
                swat_select_subbasin subbasin = new swat_select_subbasin();
                subbasin.folder_path = input;
                subbasin.subbasins = 2;
                subbasin.version = "SWAT2012";
                subbasin.Show();
                // Subbasin 2 holds watershed HRUs 4 and 5.
                subbasin.in_select_subbasin.Text = "2";
                ui.click(subbasin, "b_next");
                swat_select_hru hrus = ui.form<swat_select_hru>();
                DataGridView grid = ui.control<DataGridView>(hrus, "hru_datagrid");
                //watershed HRUs 4 and 5 are HRUs 1 and 2 of subbasin 2
                Assert.Equal(new object[] { 2, 1, "FRSD HSG:A SLP:8-9999", 0.0, true }, new[] { 0, 1, 2, 4, 6 }.Select(c => grid.Rows[0].Cells[c].Value).ToArray());
                // Column 0 is the subbasin, 1 the HRU number within it, 2 land use with soil group
                // and slope, 4 the EIA and 6 the selection, each HRU starting selected. The Ksat
                // check after this row is a depth-weighted mean to 1000 mm: (50.8 * 300 + 25.4 *
                // 700) / 1000 = 15.24 + 17.78 = 33.02.
                Assert.Equal(new object[] { 2, 2, "URHD HSG:C SLP:0-2", 0.44, true }, new[] { 0, 1, 2, 4, 6 }.Select(c => grid.Rows[1].Cells[c].Value).ToArray());
                //Ksat 50.8 mm/hr over the top 300 mm and 25.4 below, to 1000 mm
                Assert.Equal(33.02, (double)grid.Rows[0].Cells[7].Value, 6);
                // None clears every box, then Inverse checks both; after row 1 is cleared by hand,
                // Inverse flips each box, leaving false and true.
                ui.click(hrus, "prcss_none");
                ui.click(hrus, "prcss_inverse");
                grid.Rows[1].Cells[6].Value = false;
                ui.click(hrus, "prcss_inverse");
                Assert.Equal(new object[] { false, true }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[6].Value).ToArray());
            });
        }

        [Fact]
        public void refusals_give_their_message_and_leave_the_screen_as_it_was()
        {
            string input = ui.sample("swat");
            ui.run(() =>
            {
                swat_form setup = new swat_form();
                setup.Show();
                // With no folders chosen the setup refuses before anything else.
                ui.click(setup, "b_subbasin");
                Assert.Equal("Please select an existing input folder and output folder.", ui.messages.Last());
                setup.folder_path = input;
                setup.output_folder_path = ui.temp_folder();
                // Folders alone are not enough: batch needs the version and database output too.
                ui.click(setup, "b_batch");
                Assert.Equal("Please select the SWAT version and the database output.", ui.messages.Last());
                ui.control<ComboBox>(setup, "cb_version").SelectedItem = "SWAT2012";
                ui.control<ComboBox>(setup, "cb_database").SelectedItem = "Hydrology";
                ui.click(setup, "b_subbasin");

                swat_select_subbasin subbasin = ui.form<swat_select_subbasin>();
                // 3 is past the sample's two subbasins.
                subbasin.in_select_subbasin.Text = "3";
                ui.click(subbasin, "b_next");
                Assert.Equal("Please enter the number of a subbasin of the model, from 1 to 2.", ui.messages.Last());
                Assert.Empty(Application.OpenForms.OfType<swat_select_hru>());
                subbasin.in_select_subbasin.Text = "1";
                ui.click(subbasin, "b_next");

                swat_select_hru hrus = ui.form<swat_select_hru>();
                // None leaves no HRU selected, which Next refuses.
                ui.click(hrus, "prcss_none");
                ui.click(hrus, "hru_select_next");
                Assert.Equal("You must select at least one HRU before continuing.", ui.messages.Last());
                Assert.Empty(Application.OpenForms.OfType<swat_select_date>());
                ui.click(hrus, "prcss_all");
                ui.click(hrus, "hru_select_next");

                swat_select_date dates = ui.form<swat_select_date>();
                // 12/26/2000 falls before the first printed day, 12/27/2000.
                dates.start_date.Text = "12/26/2000";
                dates.end_date.Text = "1/3/2001";
                ui.click(dates, "s_submit_date");
                Assert.Equal("Please enter a valid start and end date.", ui.messages.Last());
                Assert.Empty(Application.OpenForms.OfType<swat_model_run>());
                // Five refusals, five messages: each refusal adds one and no other message has
                // come.
                Assert.Equal(5, ui.messages.Count);

                //back to the HRUs after a .sol file of the subbasin went missing
                File.Delete(Path.Combine(input, "000010002.sol"));
                ui.click(dates, "b_back_date");
                ui.click(ui.form<swat_select_hru>(), "hru_select_next");
                Assert.Equal("One or more .sol files are missing for this subbasin, you must return to the subbasin selection screen and add these files to your selected input folder before you can proceed.", ui.messages.Last());
                // A date form hidden by Back does not count; no visible one opens after the
                // refusal.
                Assert.Empty(Application.OpenForms.OfType<swat_select_date>().Where(f => f.Visible));
            });
        }

        [Fact]
        public void printing_starts_after_the_skipped_years_of_file_cio()
        {
            string input = ui.sample("swat");
            // The sample prints 12/27/2000 to 1/4/2001.
            Assert.Equal(Tuple.Create(new DateTime(2000, 12, 27), new DateTime(2001, 1, 4)), load_inputs.load_dates(input));
            // Replace keeps the field's width and changes only the digit of NYSKIP.
            File.WriteAllText(Path.Combine(input, "file.cio"), File.ReadAllText(Path.Combine(input, "file.cio")).Replace("               0    | NYSKIP", "               1    | NYSKIP"));
            // One skipped year moves the first printed day to 1/1/2001; the end stays.
            Assert.Equal(Tuple.Create(new DateTime(2001, 1, 1), new DateTime(2001, 1, 4)), load_inputs.load_dates(input));
        }

        static Dictionary<int, load_inputs.hru_agg_method> hrus_of_subbasin_1()
        {
            // Each HRU of subbasin 1 is its own aggregate, with its number as id and name, so no
            // two HRUs share one.
            return new[] { 1, 2, 3 }.ToDictionary(h => h, h => new load_inputs.hru_agg_method { swat_hru_id = h, agg_hru_id = h, agg_hru = h.ToString() });
        }

        [Fact]
        public void output_hru_keeps_only_the_days_and_counts_years_from_the_first_printed_day()
        {
            string input = ui.sample("swat");
            // Arguments: input folder, HRUs to read, subbasin 1, start and end, the first printed
            // day, the HRU map and the version; the first printed day stays 12/27/2000 when the
            // start moves, as days are counted from it.
            var data = load_inputs.hru_input(input, new List<int> { 1, 3 }, 1, new DateTime(2000, 12, 27), new DateTime(2001, 1, 4), new DateTime(2000, 12, 27), hrus_of_subbasin_1(), "SWAT2012");
            //9 days, the annual and average rows left out, for HRUs 1 and 3 only
            Assert.Equal(18, data.Count);
            // 9 days times 2 HRUs gives the 18 records above; keys are (date, HRU), and HRU 2, not
            // asked for, is absent.
            Assert.Equal(new[] { 1, 3 }, data.Keys.Select(k => k.Item2).Distinct().OrderBy(h => h).ToArray());
            // The last day kept is the end date.
            Assert.Equal(new DateTime(2001, 1, 4), data.Keys.Max(k => k.Item1));
            //1/1/2001 is the sixth printed day: 25.1 mm of rain
            Assert.Equal(25.1 / mm_day, data[Tuple.Create(new DateTime(2001, 1, 1), 3)].PREC, 9);
            // 1/1/2001, the sixth day from 12/27/2000, has 25.1 mm: 25.1 / 609.6 = 0.041175. From
            // 12/29/2000 to 1/1/2001 are 4 days of HRU 1, so 4 records.
            Assert.Equal(4, load_inputs.hru_input(input, new List<int> { 1 }, 1, new DateTime(2000, 12, 29), new DateTime(2001, 1, 1), new DateTime(2000, 12, 27), hrus_of_subbasin_1(), "SWAT2012").Count);
        }

        [Fact]
        public void swat2009_reads_lateral_flow_from_latqmm()
        {
            string input = ui.sample("swat");
            var swat2012 = load_inputs.hru_input(input, new List<int> { 1 }, 1, new DateTime(2000, 12, 27), new DateTime(2001, 1, 4), new DateTime(2000, 12, 27), hrus_of_subbasin_1(), "SWAT2012");
            // Both headers are 10 characters, so the fixed-width columns after it keep their
            // positions.
            File.WriteAllText(Path.Combine(input, "output.hru"), File.ReadAllText(Path.Combine(input, "output.hru")).Replace(" LATQGENmm", "    LATQmm"));
            var swat2009 = load_inputs.hru_input(input, new List<int> { 1 }, 1, new DateTime(2000, 12, 27), new DateTime(2001, 1, 4), new DateTime(2000, 12, 27), hrus_of_subbasin_1(), "SWAT2009");
            // SWAT2009 reads LATQmm where SWAT2012 reads LATQGENmm; with the same numbers under
            // each, every runoff value matches.
            Assert.Equal(swat2012.Values.Select(d => d.ru), swat2009.Values.Select(d => d.ru));
            // 1.838 / 609.6 = 0.003015 on 12/28/2000.
            Assert.Equal((12.4 * 0.12 + 0.35) / mm_day, swat2009[Tuple.Create(new DateTime(2000, 12, 28), 1)].ru, 9);
        }
    
        [Fact]
        public void back_returns_to_the_setup_with_its_choices()
        {
            string input = ui.sample("swat");
            string output = ui.temp_folder();
            ui.run(() =>
            {
                // Opened directly, with the choices set as the setup form would pass them.
                swat_select_subbasin subbasin = new swat_select_subbasin();
                subbasin.folder_path = input;
                subbasin.output_folder_path = output;
                subbasin.version = "SWAT2009";
                subbasin.database_output = "Hydrology and Loadings";
                subbasin.Show();
                ui.click(subbasin, "b_back");
                swat_form setup = ui.form<swat_form>();
                // Lets the reopened setup handle its pending messages before its labels and boxes
                // are read.
                Application.DoEvents();
                Assert.Equal(input, setup.l_input_folder.Text);
                Assert.Equal(output, setup.l_output_folder.Text);
                Assert.Equal("SWAT2009", ui.control<ComboBox>(setup, "cb_version").SelectedItem);
                Assert.Equal("Hydrology and Loadings", ui.control<ComboBox>(setup, "cb_database").SelectedItem);
                ui.click(setup, "b_subbasin");
                // The reopened setup still holds the sample folder, so it counts 2 subbasins
                // again.
                Assert.Equal(2, ui.form<swat_select_subbasin>().subbasins);
            });
        }
    }
}
