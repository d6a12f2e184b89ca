// Stand-in for the scanner device (a WIA document feeder) that Scan.ADFScan reads. The feeder is a
// folder of page images named by the environment variable BRATELIN_SCANNER_FEEDER; taking the
// pages empties it, as a real feeder does.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace ScannerDevice
{
    public static class Feeder
    {
        public const string Setting = "BRATELIN_SCANNER_FEEDER";

        /// <summary>Every page in the feeder, in file-name order; none when the setting is unset or
        /// the folder is missing or empty.</summary>
        public static List<Image> TakePages()
        {
            List<Image> pages = new List<Image>();
            string dir = Environment.GetEnvironmentVariable(Setting);
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir)) return pages;
            string[] files = Directory.GetFiles(dir);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string f in files)
            {
                string ext = Path.GetExtension(f).ToLowerInvariant();
                if (ext != ".bmp" && ext != ".png" && ext != ".jpg" && ext != ".jpeg" && ext != ".tif" && ext != ".tiff" && ext != ".gif") continue;
                using (Image img = Image.FromStream(new MemoryStream(File.ReadAllBytes(f))))
                    pages.Add(new Bitmap(img));
                File.Delete(f);
            }
            return pages;
        }
    }
}
