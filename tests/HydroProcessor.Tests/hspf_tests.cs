/*
 * Drives the HSPF screens of the application from start to finish on the sample model and compares
 * the CSV files they write with values worked by hand from the sample's land segment outputs.
 * walk_one_subbasin and walk_batch carry the shared click paths and return the output folder that
 * the facts then read. schematic and the edit_input argument change the sample folder before any
 * form reads it, so they must run first. Each walk puts a pipe on one segment file and releases it
 * at a chosen step, which lets the batch walk click Cancel while subbasin 1 is still being read.
 * The last fact reads the .uci file with uci_file alone.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HydroProcessor.HSPF_BatchProcessing;
using WMOST;
using WMOSTapp;
using Xunit;

namespace HydroProcessor.Tests
{
    public class hspf_tests
    {
        /// <summary>
        /// Parses with the invariant culture, as the output files are expected to hold decimal
        /// points even after a walk under de-DE; the de-DE checks compare text, so a decimal comma
        /// would fail there rather than be misread here.
        /// </summary>
        static double number(string text) { return double.Parse(text, CultureInfo.InvariantCulture); }

        //adds lines to the SCHEMATIC of the model.uci in folder
        static void schematic(string folder, params string[] lines)
        {
            // The file is rewritten in place, so every walk that reads this sample folder
            // afterwards sees the added connections.
            string uci = Path.Combine(folder, "model.uci");
            // Each line goes just before END SCHEMATIC and so becomes one more connection of that
            // block; Replace changes every occurrence of the marker, and the trailing newline
            // keeps END SCHEMATIC on a line of its own.
            File.WriteAllText(uci, File.ReadAllText(uci).Replace("END SCHEMATIC", string.Join("\n", lines) + "\nEND SCHEMATIC"));
        }

        //types a value into a cell of the HRU table, as the user does
        static void type(DataGridView grid, int row, int column, object value)
        {
            // The cell is made current before its value is set, the order a click and then typing
            // give.
            grid.CurrentCell = grid.Rows[row].Cells[column];
            grid.Rows[row].Cells[column].Value = value;
        }

        //main window -> HSPF setup -> subbasin 1 at 41.5 -> its FOREST, WATER and DEVELOPED rows; DEVELOPED gets the
        //impervious segment at EIA 0.3, and FOREST and DEVELOPED the aggregate name URBAN -> 1/1/2000 to 1/2/2000 -> Process,
        //on a machine of the given culture
        static string walk_one_subbasin(string database_output, string culture = null)
        {
            string input = ui.sample("hspf");
            string output = ui.temp_folder();
            pipe ls_101 = new pipe(Path.Combine(input, "ls_101.txt"));
            ui.run(() =>
            {
                // The culture is set inside the delegate, on the thread that runs these forms, so
                // everything below that formats or parses numbers and dates follows it,
                // 41.5.ToString() included.
                if (culture != null) System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
                wmost.main_form start = new wmost.main_form();
                start.Show();
                ui.click(start, "b_hspf");
                hspf_form setup = ui.form<hspf_form>();
                setup.folder_path = input;
                setup.output_folder_path = output;
                ui.control<ComboBox>(setup, "cb_database").SelectedItem = database_output;
                ui.click(setup, "b_subbasin");
                hspf_select_latlong subbasin = ui.form<hspf_select_latlong>();
                ui.control<ComboBox>(subbasin, "cb_subbasin").SelectedItem = "1";
                // Under de-DE the latitude goes in as "41,5", the text a user there types, and the
                // Characteristics file must still hold 41.5.
                ui.control<TextBox>(subbasin, "latitude").Text = 41.5.ToString();
                ui.click(subbasin, "b_next");
                hspf_indicate_hrulist hrus = ui.form<hspf_indicate_hrulist>();
                DataGridView grid = ui.control<DataGridView>(hrus, "dataGridView1");
                // Column 2 holds the PLS number and column 4 the segment name; the grid's empty
                // new row is left out, so exactly the three segments draining to subbasin 1 are
                // listed, in this order.
                Assert.Equal(new[] { "101 FOREST", "103 WATER", "105 DEVELOPED" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[2].Value + " " + r.Cells[4].Value));
                // Row 2 is DEVELOPED: column 3 takes its impervious segment 111, column 6 its EIA
                // and column 5 the aggregate name; giving FOREST in row 0 the same name merges the
                // two, while WATER, with no name, stays an HRU of its own.
                type(grid, 2, 3, 111);
                type(grid, 2, 6, 0.3);
                type(grid, 2, 5, "URBAN");
                type(grid, 0, 5, "URBAN");
                ui.click(hrus, "b_LS");
                // The segment list shows the typed ILS 111 after the three PLS rows, so the
                // impervious segment is known to the model before Next.
                DataGridView segments = ui.control<DataGridView>(ui.form<ls_list>(), "ls_datagrid");
                Assert.Equal(new[] { "101 FOREST", "103 WATER", "105 DEVELOPED", "111 IMPERVIOUS" }, segments.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + " " + r.Cells[2].Value));
                ui.click(hrus, "b_next");
                hspf_enter_time_period period = ui.form<hspf_enter_time_period>();
                // The dates are typed month first on every culture; the Characteristics file then
                // writes them as 01/01/2000 and 01/02/2000.
                period.start_date.Text = "1/1/2000";
                period.end_date.Text = "1/2/2000";
                ui.click(period, "b_next");
                // The FOREST segment file stays held through every screen and is released only
                // here, just before Process.
                ls_101.release(true);
                ui.click(ui.form<hspf_user_selections>(), "b_Process");
            });
            return output;
        }

        [Fact]
        public void one_subbasin_writes_hydrology_characteristics_metadata_and_log()
        {
            string output = walk_one_subbasin("Hydrology");
            var hydrology = ui.csv(output, "Subbasin_1_Hydrology.csv");
            //WATER keeps its PLS number; FOREST and DEVELOPED are averaged as aggregate 109
            Assert.Equal("Timestamp,Ru_103,Ru_109,Re_103,Re_109,PREC,TEMP,PET,MODEL_ID,SUB_ID", string.Join(",", hydrology[0]));
            // Row n is hour n after midnight of 1/1/2000 (row 1 at 01:00, row 6 at 06:00), so the
            // 47 rows after the header end at 1/2/2000 23:00.
            Assert.Equal(47 + 1, hydrology.Count);
            //1/1/2000 06:00: 0.1 in of rain. FOREST runs off and interflows 0.01 in and recharges 0.031 - 0.002 in;
            //DEVELOPED runs off 0.04 in and IMPERVIOUS 0.09 in, at EIA 0.3: 0.7 * 0.04 + 0.3 * 0.09
            string[] row = hydrology[6];
            // The timestamp text must equal DateTime.ToString under the culture of the thread
            // making the check, so it is compared apart from the numbers.
            Assert.Equal(new DateTime(2000, 1, 1, 6, 0, 0).ToString(), row[0]);
            // The aggregate is a plain mean of its two HRUs, not weighted by area: Ru_109 = (0.01
            // + 0.055) / 2 = 0.0325, with 0.055 = 0.028 + 0.027; Re_109 = (0.029 + 0.0147) / 2 =
            // 0.02185, the impervious share adding no recharge; WATER gives runoff 0.1 and
            // recharge 0, then PREC 0.1, TEMP 33 and PET 0.
            Assert.Equal(new[] { 0.1, (0.01 + 0.055) / 2, 0, (0.029 + 0.7 * 0.021) / 2, 0.1, 33, 0 }, row.Skip(1).Select(number).ToArray());

            var characteristics = ui.csv(output, "Subbasin_1_Characteristics.csv");
            // WATER's row carries its own PLS number and name, with zeros in the third and fourth
            // columns.
            Assert.Equal(new[] { "103", "0.01", "0", "0", "WATER" }, characteristics[1].Take(5).ToArray());
            // The aggregate's third column is 0.15, DEVELOPED's EIA 0.3 averaged with FOREST's 0;
            // after the name come an empty column, the period as typed and the subbasin's
            // latitude.
            Assert.Equal(new[] { "109", "0.035", "0.15", "0.125", "URBAN", "", "01/01/2000", "01/02/2000", "41.5" }, characteristics[2].Take(9).ToArray());
            Assert.True(File.Exists(Path.Combine(output, "Subbasin_1_Metadata.csv")));
            // One log is written for the run, and with Hydrology alone no loadings file is.
            Assert.Single(Directory.GetFiles(output, "*.log"));
            Assert.False(File.Exists(Path.Combine(output, "Subbasin_1_Loadings_TN.csv")));

            //on a machine that writes decimal commas and days first, the files keep their columns and the dates read month first
            string comma = walk_one_subbasin("Hydrology", "de-DE");
            // The timestamp column is left out, and every other value must match the first walk's
            // text exactly.
            Assert.Equal(row.Skip(1).ToArray(), ui.csv(comma, "Subbasin_1_Hydrology.csv")[6].Skip(1).ToArray());
            // The whole aggregate row matches, dates and latitude included, so 41,5 typed under
            // de-DE and the month-first dates are read as on an invariant machine.
            Assert.Equal(characteristics[2], ui.csv(comma, "Subbasin_1_Characteristics.csv")[2]);
        }

        [Fact]
        public void loadings_write_tn_tp_and_tss_split_by_eia()
        {
            // Hydrology and Loadings adds one file each for TN, TP and TSS beside the hydrology
            // file.
            string output = walk_one_subbasin("Hydrology and Loadings");
            //1/1/2000 06:00, URBAN: FOREST carries 0.0035 lb of TN off, DEVELOPED 0.017 and IMPERVIOUS 0.036 at EIA 0.3
            string[] tn = ui.csv(output, "Subbasin_1_Loadings_TN.csv")[6];
            // TN in URBAN runoff: (0.0035 + 0.0119 + 0.0108) / 2 = 0.0131, the impervious share
            // carrying load only in runoff.
            Assert.Equal((0.0035 + 0.7 * 0.017 + 0.3 * 0.036) / 2, number(tn[2]), 9);
            // TN in recharge has no impervious term: (0.0031 + 0.00147) / 2 = 0.002285.
            Assert.Equal((0.0031 + 0.7 * 0.0021) / 2, number(tn[4]), 9);
            // TP follows the same split: (0.00075 + 0.00245 + 0.00216) / 2 = 0.00268. The TSS
            // check after it multiplies only the DEVELOPED and IMPERVIOUS sediment by 2000:
            // (0.000021 + 0.000054) * 2000 = 0.15, plus FOREST's 0.01, halved gives 0.08.
            Assert.Equal((0.00075 + 0.7 * 0.0035 + 0.3 * 0.0072) / 2, number(ui.csv(output, "Subbasin_1_Loadings_TP.csv")[6][2]), 9);
            //sediment in tons/acre becomes lbs/acre
            Assert.Equal((0.01 + (0.7 * 0.00003 + 0.3 * 0.00018) * 2000) / 2, number(ui.csv(output, "Subbasin_1_Loadings_TSS.csv")[6][2]), 9);
            // The TSS header has no weather, MODEL_ID or SUB_ID columns and ends in a comma, which
            // splits into an empty last field.
            Assert.Equal("Timestamp,Ru_TSS_103,Ru_TSS_109,Re_TSS_103,Re_TSS_109,", string.Join(",", ui.csv(output, "Subbasin_1_Loadings_TSS.csv")[0]));
        }

        [Fact]
        public void negative_recharge_is_zero_in_hydrology_and_kept_in_the_recharge_adjustment()
        {
            // FOREST's net -0.001 is cut to 0 before averaging, so Re_109 in row 1 is 0.0007 / 2 =
            // 0.00035.
            string output = walk_one_subbasin("Hydrology");
            //1/1/2000 01:00: FOREST takes 0.001 in into groundwater and loses 0.002, DEVELOPED recharges 0.7 * 0.001
            Assert.Equal(0.0007 / 2, number(ui.csv(output, "Subbasin_1_Hydrology.csv")[1][4]), 9);
            var adjustment = ui.csv(output, "Subbasin_1_RechargeAdjustment.csv");
            // The adjustment file has recharge columns only, with no runoff or weather.
            Assert.Equal("Timestamp,Re_103,Re_109,MODEL_ID,SUB_ID", string.Join(",", adjustment[0]));
            // It keeps the signed value: (-0.001 + 0.0007) / 2 = -0.00015.
            Assert.Equal((-0.001 + 0.0007) / 2, number(adjustment[1][2]), 9);
        }

        /// <summary>
        /// Last message of a finished batch; walk_batch waits for a message starting with it unless
        /// another is given, and the failure case checks it never appears.
        /// </summary>
        const string complete = "Processing is complete, the application will close.";

        //HSPF setup -> batch -> every subbasin, EST, 1/1/2000 to 1/2/2000, latitude 41.5 -> developed HRUs LOW (0.2)
        //and HIGH (0.6), the default row deleted -> Submit (and Cancel while subbasin 1 waits on its ls_111.txt, which
        //no other subbasin reads), until a message starting with last_message; edit_input changes the sample first
        static string walk_batch(bool cancel, string last_message = complete, Action<string> edit_input = null)
        {
            string input = ui.sample("hspf");
            string output = ui.temp_folder();
            // edit_input changes the sample before the pipe exists and before any form reads it.
            if (edit_input != null) edit_input(input);
            pipe ls_111 = new pipe(Path.Combine(input, "ls_111.txt"));
            ui.run(() =>
            {
                // The setup form is built directly here, not reached from the start window.
                hspf_form setup = new hspf_form(new hspf_model());
                setup.Show();
                setup.folder_path = input;
                setup.output_folder_path = output;
                ui.control<ComboBox>(setup, "cb_database").SelectedItem = "Hydrology";
                ui.click(setup, "b_batch");
                hspf_batch_subbasins batch = ui.form<hspf_batch_subbasins>();
                // Index 1 is EST, whose offset 5 every hourly row must then carry.
                ui.control<ComboBox>(batch, "timezone_combobox").SelectedIndex = 1;
                batch.start_date.Text = "1/1/2000";
                batch.end_date.Text = "1/2/2000";
                batch.latitude.Text = "41.5";
                ui.click(batch, "hru_select_next");
                hspf_developed_hru developed = ui.form<hspf_developed_hru>();
                DataGridView grid = ui.control<DataGridView>(developed, "hru_datagrid");
                // LOW and HIGH, with EIA 0.2 and 0.6, are appended under the grid's default first
                // row.
                grid.Rows.Add("LOW", "0.2");
                grid.Rows.Add("HIGH", "0.6");
                // The right-click and menu handlers are private, so they are found by name through
                // reflection; a renamed handler makes GetMethod return null and the call throw.
                Action<string, object[]> handler = (name, args) => typeof(hspf_developed_hru).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(developed, args);
                // A right-click on column 0, row 0, followed by the menu's Click, removes the
                // default row, as the assertion after shows.
                handler("hru_datagrid_CellMouseUp_1", new object[] { grid, new DataGridViewCellMouseEventArgs(0, 0, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0)) });
                handler("contextMenuStrip1_Click_1", new object[] { null, EventArgs.Empty });
                Assert.Equal(new object[] { "LOW", "HIGH" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value));
                ui.click(developed, "hru_select_next");
                ui.click(ui.form<hspf_batch_model_run>(), "s_submit_overview");
                ui.patience_gone();
                if (cancel)
                {
                    //subbasin 1 is being read: Cancel, which takes effect before the next subbasin (while the box was up, the
                    //screen took no clicks)
                    ui.wait_for(() => ls_111.opened);
                    ui.click(ui.form<hspf_batch_processing>(), "btn_cancel");
                }
                // Released whether or not Cancel came: the batch cannot read subbasin 1 without
                // the file, and after Cancel subbasin 1 still finishes.
                ls_111.release(true);
                ui.wait_for(() => ui.seen(m => m.StartsWith(last_message)));
            });
            return output;
        }

        [Fact]
        public void batch_writes_each_subbasin_with_its_utc_offset_and_cancel_stops_it()
        {
            string output = walk_batch(false);
            //subbasin 1: FOREST 101 and WATER 103 below its DEVELOPED 105, which makes HIGH (110) and LOW (111)
            var hydrology = ui.csv(output, "Subbasin_1_Hydrology.csv");
            // Subbasin 1's developed segment 105 gives HIGH as 110 and LOW as 111 after FOREST 101
            // and WATER 103; 105 itself gets no column.
            Assert.Equal("Timestamp,UTC_OFFSET,Ru_101,Ru_103,Ru_110,Ru_111,Re_101,Re_103,Re_110,Re_111,PREC,TEMP,PET,MODEL_ID,SUB_ID", string.Join(",", hydrology[0]));
            // Each of the 47 hourly rows carries the offset 5.
            Assert.Equal(47, hydrology.Skip(1).Count(r => r[1] == "5"));
            // Columns 4 and 5 are Ru_110 and Ru_111 at 06:00: HIGH 0.4 * 0.04 + 0.6 * 0.09 = 0.07,
            // LOW 0.8 * 0.04 + 0.2 * 0.09 = 0.05.
            Assert.Equal(new[] { 0.4 * 0.04 + 0.6 * 0.09, 0.8 * 0.04 + 0.2 * 0.09 }, hydrology[6].Skip(4).Take(2).Select(number).ToArray());
            // In subbasin 2 HIGH is 111 and LOW 112, so an HRU number is not tied to one name
            // across subbasins.
            Assert.Equal("Timestamp,UTC_OFFSET,Ru_102,Ru_104,Ru_111,Ru_112,Re_102,Re_104,Re_111,Re_112,PREC,TEMP,PET,MODEL_ID,SUB_ID", string.Join(",", ui.csv(output, "Subbasin_2_Hydrology.csv")[0]));
            // Row 3 is HRU 111 of subbasin 2, HIGH with its EIA 0.6.
            Assert.Equal(new[] { "111", "0.05", "0.6", "0.05", "HIGH" }, ui.csv(output, "Subbasin_2_Characteristics.csv")[3].Take(5).ToArray());
            Assert.True(File.Exists(Path.Combine(output, "Subbasin_2_Metadata.csv")));
            // Only subbasin 1 has a negative recharge in this period.
            Assert.True(File.Exists(Path.Combine(output, "Subbasin_1_RechargeAdjustment.csv")));
            Assert.False(File.Exists(Path.Combine(output, "Subbasin_2_RechargeAdjustment.csv")));

            string cancelled = walk_batch(true, "Processing was cancelled, the application will close.");
            // Subbasin 1 finishes after Cancel; subbasin 2 is never started.
            Assert.True(File.Exists(Path.Combine(cancelled, "Subbasin_1_Hydrology.csv")));
            Assert.False(File.Exists(Path.Combine(cancelled, "Subbasin_2_Hydrology.csv")));

            //ls_104.txt of subbasin 2 ends at 1/2/2000 05:00: the failure is reported, not the completion
            string failed = walk_batch(false, "Processing failed: ", input => File.WriteAllLines(Path.Combine(input, "ls_104.txt"), File.ReadAllLines(Path.Combine(input, "ls_104.txt")).Take(30)));
            // The cut file makes subbasin 2 fail: no completion message, subbasin 1's files kept
            // and none written for subbasin 2.
            Assert.DoesNotContain(complete, ui.messages);
            Assert.True(File.Exists(Path.Combine(failed, "Subbasin_1_Hydrology.csv")));
            Assert.False(File.Exists(Path.Combine(failed, "Subbasin_2_Hydrology.csv")));

            //subbasins without an impervious segment: 3 has DEVELOPED 105, whose developed HRUs then have no ILS, and 4 has
            //no developed segment, so all its segments are HRUs of their own
            string pervious = walk_batch(false, complete, input => schematic(input, "PERLND 101 1.0 RCHRES 3 1", "PERLND 105 1.0 RCHRES 3 1", "PERLND 102 1.0 RCHRES 4 1", "PERLND 103 1.0 RCHRES 4 1"));
            // The added lines give subbasin 3 PERLND 101 and 105 and subbasin 4 PERLND 102 and
            // 103.
            hydrology = ui.csv(pervious, "Subbasin_3_Hydrology.csv");
            // Without an impervious segment, HIGH is 109 and LOW 110 in subbasin 3.
            Assert.Equal("Timestamp,UTC_OFFSET,Ru_101,Ru_109,Ru_110,Re_101,Re_109,Re_110,PREC,TEMP,PET,MODEL_ID,SUB_ID", string.Join(",", hydrology[0]));
            // Only the pervious part is left: HIGH 0.4 * 0.04 = 0.016 and LOW 0.8 * 0.04 = 0.032.
            Assert.Equal(new[] { 0.4 * 0.04, 0.8 * 0.04 }, hydrology[6].Skip(3).Take(2).Select(number).ToArray());
            // Subbasin 4 has no developed segment, so LOW and HIGH give no column and its two
            // segments keep their numbers.
            Assert.Equal("Timestamp,UTC_OFFSET,Ru_102,Ru_103,Re_102,Re_103,PREC,TEMP,PET,MODEL_ID,SUB_ID", string.Join(",", ui.csv(pervious, "Subbasin_4_Hydrology.csv")[0]));
        }

        [Fact]
        public void refusals_give_their_message_and_leave_the_screen_as_it_was()
        {
            string input = ui.sample("hspf");
            //subbasin 1 also drains a second FOREST segment, 102
            schematic(input, "PERLND 102                       10.0     RCHRES   1      1");
            ui.run(() =>
            {
                hspf_form setup = new hspf_form(new hspf_model());
                setup.Show();
                // An empty temporary folder as input holds no .uci file, so b_subbasin refuses.
                setup.folder_path = ui.temp_folder();
                setup.output_folder_path = ui.temp_folder();
                ui.control<ComboBox>(setup, "cb_database").SelectedItem = "Hydrology";
                ui.click(setup, "b_subbasin");
                Assert.Equal("The input folder must hold the model's .uci file.", ui.messages.Last());
                setup.folder_path = input;
                ui.click(setup, "b_subbasin");

                hspf_select_latlong subbasin = ui.form<hspf_select_latlong>();
                ui.control<ComboBox>(subbasin, "cb_subbasin").SelectedItem = "1";
                // A latitude of 0 is refused and the HRU screen stays closed.
                ui.control<TextBox>(subbasin, "latitude").Text = "0";
                ui.click(subbasin, "b_next");
                Assert.Equal("Please enter a valid latitude, in decimal degrees, for the center of the subbasin.", ui.messages.Last());
                Assert.Empty(Application.OpenForms.OfType<hspf_indicate_hrulist>());
                ui.control<TextBox>(subbasin, "latitude").Text = "41.5";
                // An hru with ILS 111 and the out-of-range EIA 1.5 is added to the model before
                // Next, so the EIA check later refuses.
                subbasin.mymodel.model_hrus.Add(new hru { ils_id = 111, eia = 1.5 });
                ui.click(subbasin, "b_next");

                hspf_indicate_hrulist hrus = ui.form<hspf_indicate_hrulist>();
                DataGridView grid = ui.control<DataGridView>(hrus, "dataGridView1");
                // 104 drains to subbasin 2, not 1, so it is refused and the model's first hru
                // keeps a null PLS.
                type(grid, 0, 2, 104);
                Assert.Equal("The PLS ID you entered is not valid for the selected subbasin.", ui.messages.Last());
                Assert.Null(hrus.mymodel.model_hrus[0].pls_id);
                // 105 drains to subbasin 1 and is taken.
                type(grid, 0, 2, 105);
                ui.click(hrus, "b_next");
                // An EIA outside 0 to 1 stops Next, so no time period form opens.
                Assert.Equal("Please check the EIA values that you entered.\nValid EIA values are between 0 and 1.", ui.messages.Last());
                Assert.Empty(Application.OpenForms.OfType<hspf_enter_time_period>());
                // Row 0's EIA of 0.5 clears the refusal.
                type(grid, 0, 6, 0.5);
                ui.click(hrus, "b_next");

                //the table had no WATER row: Next adds the subbasin's WATER segment
                Assert.Contains(hrus.mymodel.model_hrus, h => h.hru_name == "WATER" && h.pls_id == 103);

                hspf_enter_time_period period = ui.form<hspf_enter_time_period>();
                // 12/31/1999 falls before the model's start of 1/1/2000.
                period.start_date.Text = "12/31/1999";
                period.end_date.Text = "1/2/2000";
                ui.click(period, "b_next");
                Assert.Equal("Please enter a valid start and end date.", ui.messages.Last());
                Assert.Empty(Application.OpenForms.OfType<hspf_user_selections>());
            });
        }

        [Fact]
        public void batch_refuses_a_latitude_of_0_and_a_segment_without_a_name()
        {
            string input = ui.sample("hspf");
            //subbasin 1 drains a second DEVELOPED segment, 106, and subbasin 2 a segment that GEN-INFO does not name
            schematic(input, "PERLND 106 1.0 RCHRES 1 1", "PERLND 107 1.0 RCHRES 2 1");
            ui.run(() =>
            {
                hspf_form setup = new hspf_form(new hspf_model());
                setup.Show();
                setup.folder_path = input;
                setup.output_folder_path = ui.temp_folder();
                ui.control<ComboBox>(setup, "cb_database").SelectedItem = "Hydrology";
                ui.click(setup, "b_batch");
                hspf_batch_subbasins batch = ui.form<hspf_batch_subbasins>();
                // The label reports the model period read from the .uci file, 1/1/2000 to
                // 1/3/2000.
                Assert.Equal("First, select the subbasins for batch processing. Next, enter the time period for batch processing. The available dates are 1/1/2000 to 1/3/2000. Finally, specify the latitude for the center of the watershed. This latitude will be applied to all subbasins during batch processing.", batch.sub_select_lbl.Text);
                ui.control<ComboBox>(batch, "timezone_combobox").SelectedIndex = 1;
                batch.start_date.Text = "1/1/2000";
                batch.end_date.Text = "1/2/2000";
                batch.latitude.Text = "0";
                ui.click(batch, "hru_select_next");
                // Single shows the latitude refusal came first, before any check of the HRUs.
                Assert.Equal("Please enter a valid latitude. For batch processing, use the latitude in decimal degrees for the center of the watershed.", ui.messages.Single());
                Assert.Empty(Application.OpenForms.OfType<hspf_developed_hru>());
                batch.latitude.Text = "41.5";
                ui.click(batch, "hru_select_next");
                // Subbasin 2's 107 has no name in GEN-INFO and stops Next for the whole batch.
                Assert.Equal("An unnamed HRU was encountered: HRU number 107 in subbasin number 2. Please add this HRU to the .uci file prior to processing this subbasin.", ui.messages.Last());
                Assert.Empty(Application.OpenForms.OfType<hspf_developed_hru>());
                //without subbasin 2 Next goes on, and the developed HRUs of subbasin 1 are made of its first DEVELOPED segment
                ui.control<DataGridView>(batch, "sub_datagrid").Rows[1].Cells[1].Value = false;
                ui.click(batch, "hru_select_next");
                // Item2 is the developed PLS of subbasin 1: 105, the first of 105 and 106.
                Assert.Equal("105", ui.form<hspf_developed_hru>().pls_ils_lut["1"].Item2);
            });
        }

        [Fact]
        public void uci_reader_takes_hour_24_as_the_next_day_and_expands_the_ranges_of_its_tables()
        {
            uci_file uci = new uci_file(ui.sample("hspf"), "model.uci");
            // An end at hour 24 reads as 00:00 of the next day, 1/3/2000.
            Assert.Equal(new DateTime(2000, 1, 1), DateTime.Parse(uci.s_start));
            Assert.Equal(new DateTime(2000, 1, 3), DateTime.Parse(uci.s_end));
            //GEN-INFO "101  102FOREST", "105  106DEVELOPED", "111  112IMPERVIOUS"; PWAT-PARM2 "105  106"
            Assert.Equal(new[] { "FOREST", "FOREST", "WATER", "AGRICULTURE", "DEVELOPED", "DEVELOPED" }, Enumerable.Range(101, 6).Select(id => uci.dict_hru_name[id]));
            // The ILS range 111 to 112 is expanded too, so 112 has its name.
            Assert.Equal("IMPERVIOUS", uci.dict_ils_name[112]);
            // PWAT-PARM2's range gives 106 the values written for 105.
            Assert.Equal(0.05, uci.dict_kgw[106], 9);
            Assert.Equal(0.05, uci.dict_infilt[106], 9);
            //SCHEMATIC: the segments draining to each RCHRES
            Assert.Equal(new[] { "102", "104", "106" }, uci.pls_dict["2"]);
            Assert.Equal(new[] { "111" }, uci.ils_dict["1"]);
        }
    }
}
