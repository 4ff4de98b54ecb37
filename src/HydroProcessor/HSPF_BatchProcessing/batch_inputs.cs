/*
 * Checks whether the per-HRU "ls_" input text files and subbasin folders exist on disk before
 * batch processing. Each file check tries a zero-padded three-digit HRU number first, then the
 * unpadded number, and returns true on the first match.
 */
using System.IO;
using System.Windows.Forms;

namespace HydroProcessor.HSPF_BatchProcessing
{
    public class batch_inputs
    {
        public static bool ls_file_exists(string foldername, int subbasin, int hru, int subdirectories)
        {
            string subfolder = foldername + "\\";

            // A value of 1 means files sit in per-subbasin folders; any other value takes the flat
            // layout.
            if (subdirectories == 1)
            {
                // For subbasin 7 and HRU 12 this checks "Subbasin_007\ls_012.txt", then
                // "Subbasin_007\ls_12.txt".
                string testfilename1 = subfolder + "Subbasin_" + subbasin.ToString("D3") + "\\ls_" + hru.ToString("D3") + ".txt";
                string testfilename2 = subfolder + "Subbasin_" + subbasin.ToString("D3") + "\\ls_" + hru.ToString() + ".txt";

                if (File.Exists(testfilename1))
                    return true;
                else if (File.Exists(testfilename2))
                    return true;

                return false;
            }
            else
            {
                // The subbasin is not used here; files are looked up directly under the given
                // folder.
                string testfilename1 = subfolder + "\\ls_" + hru.ToString("D3") + ".txt";
                string testfilename2 = subfolder + "\\ls_" + hru.ToString() + ".txt";

                if (File.Exists(testfilename1))
                    return true;
                else if (File.Exists(testfilename2))
                    return true;

                return false;
            }

        }

        public static bool sub_folder_exists(string foldername, int subbasin)
        {
            string subfolder = foldername + "\\";
            // Subbasin 7 gives "Subbasin_007".
            string subfolderarg = subfolder + "Subbasin_" + subbasin.ToString("D3");

            return Directory.Exists(subfolderarg);

        }
    }
}
