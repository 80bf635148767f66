using System;
using System.Drawing;
using System.Drawing.Imaging;
using PrintUtilNET;

// Lays out a small sample receipt on a Bitmap and saves it as a PNG; prints the y where it ended and
// the default printer's name, and, given an open time, opens the cash drawer with it.
// Usage: mono Receipt.exe receipt.png [openTime]
class Program
{
    static void Main(string[] args)
    {
        // one pixel a millimetre: libgdiplus draws text in pixels and images in millimetres
        var receipt = new Bitmap(320, 210);
        receipt.SetResolution(25.4f, 25.4f);
        var logo = new Bitmap(60, 24);
        logo.SetResolution(25.4f, 25.4f);
        using (var g = Graphics.FromImage(logo))
            g.Clear(Color.DarkSlateBlue);

        var font = new Font("DejaVu Sans", 10);
        float y;
        using (var g = Graphics.FromImage(receipt))
        {
            g.Clear(Color.White);
            y = PritUtilNET.PrintImage(g, 130, 190, 10, 34, logo);
            PritUtilNET.PrintInCenter(g, font, "SAMPLE COFFEE SHOP", 10, 310, y + 5);
            y = PritUtilNET.NextLine(g, font, y + 5, 1.5f);
            PritUtilNET.PrintLeftRight(g, font, "Receipt 0042", "15/12/2026 09:30", 10, 310, y);
            y = PritUtilNET.PrintLineAcrossPage(g, font, 10, 310, PritUtilNET.NextLine(g, font, y));
            PritUtilNET.PrintIn3Column(g, font, "Flat white", "2", "9.00", 10, 310, y);
            y = PritUtilNET.NextLine(g, font, y, 1.2f);
            PritUtilNET.PrintIn3Column(g, font, "Blueberry muffin, warmed", "1", "3.50", 10, 310, y);
            y = PritUtilNET.PrintDotLineAcrossPage(g, font, 10, 310, PritUtilNET.NextLine(g, font, y, 1.2f));
            y = PritUtilNET.PrintLeftRightAcrossPage(g, font, "Total", "12.50", 10, 310, y);
            y = PritUtilNET.PrintAcrossPage(g, font, "Thank you for your visit. Keep this receipt to exchange goods within 30 days.", 10, 310, PritUtilNET.NextLine(g, font, y));
        }
        receipt.Save(args[0], ImageFormat.Png);
        Console.WriteLine(y);

        Console.WriteLine("Default printer: " + PritUtilNET.GetDefaultPrinter());
        if (args.Length > 1)
            PritUtilNET.OpenPrinterPortDrawer(int.Parse(args[1]));
    }
}
