using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// The format GUIDs and the scanner and status constants are private and not read in this class.
/// </summary>
class Scan
{
    // File format guids
    const string wiaFormatBMP = "{B96B3CAB-0728-11D3-9D7B-0000F81EF32E}";
    const string wiaFormatPNG = "{B96B3CAF-0728-11D3-9D7B-0000F81EF32E}";
    const string wiaFormatGIF = "{B96B3CB0-0728-11D3-9D7B-0000F81EF32E}";
    const string wiaFormatJPEG = "{B96B3CAE-0728-11D3-9D7B-0000F81EF32E}";
    const string wiaFormatTIFF = "{B96B3CB1-0728-11D3-9D7B-0000F81EF32E}";
    // Scanner Type
    const uint FEEDER = 1;
    const uint FLATBED = 2;
    // Device status
    const uint FEED_READY = 1;

    // Resfactor
    public Image ResizeBitmap(Image img, int percentage)
    {
        // Get the image current width
        int sourceWidth = img.Width;

        // Get the image current height
        int sourceHeight = img.Height;

        // Calculate width and height with new desired size
        int destWidth = sourceWidth * percentage / 100;
        // Integer division truncates. For example, 1700 x 2200 at 50% gives 850 x 1100, and 333 at
        // 50% gives 166. A percentage small enough to make either side 0, or a negative one, makes
        // the Bitmap constructor throw.
        int destHeight = sourceHeight * percentage / 100;

        // Create a new image ( bitmap ) which will hold the resized image
        Bitmap bmPhoto = new Bitmap(destWidth, destHeight);

        // From this bitmap, we create the graphic surface
        Graphics grPhoto = Graphics.FromImage(bmPhoto);

        // Set interpolation mode
        grPhoto.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

        // Draw the source image into the new image bitmap and set size
        grPhoto.DrawImage(img, 0, 0, destWidth, destHeight);

        // Clear the resources for resizing the image
        grPhoto.Dispose();

        // Send back the resized image
        return bmPhoto;
    }

    /// <summary>
    /// Both img and bmp come back pointing at the same new bitmap, so disposing one disposes the
    /// image the other still refers to. The incoming image is replaced, not disposed.
    /// </summary>
    public void ResizeBitmap(ref Image img, ref Bitmap bmp, int percentage)
    {
        // Get the image current width
        int sourceWidth = img.Width;

        // Get the image current height
        int sourceHeight = img.Height;

        // Calculate width and height with new desired size
        int destWidth = sourceWidth * percentage / 100;
        // Multiplying before dividing keeps precision, but width times percentage must stay within
        // int range.
        int destHeight = sourceHeight * percentage / 100;

        // Create a new image ( bitmap ) which will hold the resized image
        bmp = new Bitmap(destWidth, destHeight);

        // From this bitmap, we create the graphic surface
        Graphics grPhoto = Graphics.FromImage(bmp);

        // Set interpolation mode
        grPhoto.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

        // Draw the source image into the new image bitmap and set size
        grPhoto.DrawImage(img, 0, 0, destWidth, destHeight);

        // Clear the resources for resizing the image
        grPhoto.Dispose();

        // Send back the resized image
        img = bmp;
    }

    /// <summary>
    /// Takes every page from the scanner's document feeder and writes each into folder as a .bmp
    /// at half size, like the manual path (RM_FormProc.CopyImg). Returns false when no page could
    /// be had. The device is the stand-in ScannerDevice.Feeder (stubs/Scanner).
    /// </summary>
    public bool ADFScan(string folder, int device, bool useFeeder)
    {
        int count = 0;
        string stamp = DateTime.Now.ToString("hhmmssff");
        foreach (Image page in ScannerDevice.Feeder.TakePages())
        {
            Image img = page;
            Bitmap bmp = null;
            ResizeBitmap(ref img, ref bmp, 50);
            count++;
            using (System.IO.FileStream fs = new System.IO.FileStream(folder + "\\scan_" + stamp + "_" + count.ToString("000") + ".bmp", System.IO.FileMode.Create))
            {
                bmp.Save(fs, System.Drawing.Imaging.ImageFormat.Bmp);
            }
            bmp.Dispose();
            page.Dispose();
        }
        return count > 0;
    }

    // com object to receive preview
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("ae6287b0-0084-11d2-973b-00a0c9068f2e")]
    public interface IWiaDataCallback
    {
        /// <summary>
        /// Parameter order and types follow the COM interface declaration identified by the Guid;
        /// reordering or retyping them changes the vtable layout that callers expect.
        /// </summary>
        void BandedDataCallback(
            [In]int lMessage,
            [In]int lStatus,
            [In]int lPercentComplete,
            [In]int lOffset,
            [In]int lLength,
            [In]int lReserved,
            [In]int lResLength,
            [In]ref byte pbBuffer);
    }
}
