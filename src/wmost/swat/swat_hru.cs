using System;
using System.Globalization;
using System.IO;

namespace wmost.swat
{
    public class swat_hru
    {
        //Effective impervious area of a land use: its FCIMP in urban.dat, 0 where the land use is not urban.
        //urban.dat lines: number, name, description, FIMP, FCIMP (then a line of wash-off values)
        public static double eia_calc(string folderpath, string luse)
        {
            foreach (string line in File.ReadLines(folderpath + "\\urban.dat"))
            {
                string[] f = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length > 3 && f[1] == luse)
                    return double.Parse(f[f.Length - 1], CultureInfo.InvariantCulture);
            }
            return 0;
        }
    }
}
