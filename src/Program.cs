/*
 * Writes printer page settings to standard output as JSON, without needing the printer to be the
 * default one. With exactly one argument equal to "default", it reads the default printer's
 * default page settings and prints a single object. Any other single argument prints nothing. With
 * zero or several arguments, it points a fresh PrintDocument's settings at each installed printer
 * by name and prints an array of objects with the same shape.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Text.Json;

namespace printinfo
{
    class Program
    {
        /*
        This program was created as a means to get values such as paper size and printer margins
        without the printer needing to be the default printer.
        */
        static void Main(string[] args)
        {
            if(args.Length == 1)
            {
                // The comparison is case-sensitive, so "Default" or "DEFAULT" produces no output.
                if(args[0].Equals("default"))
                {
                    // A new PrintDocument starts on the system default printer, so no printer name
                    // has to be set on this path.
                    PrintDocument pd = new PrintDocument();
                    PrinterSettings ps = pd.PrinterSettings;
                    PageSettings defSettings = ps.DefaultPageSettings;
                    // PrintableArea is copied into a nested object so the JSON carries plain x, y,
                    // width and height keys.
                    var printer = new {
                        printer = ps.PrinterName,
                        settings = new {
                            paperSize = defSettings.PaperSize,
                            printerRes = defSettings.PrinterResolution,
                            printArea = new
                            {
                                x = defSettings.PrintableArea.X,
                                y = defSettings.PrintableArea.Y,
                                width = defSettings.PrintableArea.Width,
                                height = defSettings.PrintableArea.Height
                            },
                            color = defSettings.Color,
                            marginX = defSettings.HardMarginX,
                            marginY = defSettings.HardMarginY,
                            paperSource = defSettings.PaperSource
                        },
                        isdefault = ps.IsDefaultPrinter 
                    };
                    Console.WriteLine(JsonSerializer.Serialize(printer));
                }
            }
            else
            {
                // Anonymous types cannot be named, so the list holds them as dynamic; the
                // serializer then writes each element by its runtime type.
                List<dynamic> items = new List<dynamic>();
                foreach (string printerName in PrinterSettings.InstalledPrinters)
                {
                    PrintDocument pd = new PrintDocument();
                    PrinterSettings ps = pd.PrinterSettings;

                    // Setting the name retargets these settings, so DefaultPageSettings must be
                    // read after this line to get this printer's values.
                    ps.PrinterName = printerName;

                    PageSettings defSettings = ps.DefaultPageSettings;
                    var printer = new {
                        printer = printerName,
                        settings = new {
                            paperSize = defSettings.PaperSize,
                            printerRes = defSettings.PrinterResolution,
                            printArea = new
                            {
                                x = defSettings.PrintableArea.X,
                                y = defSettings.PrintableArea.Y,
                                width = defSettings.PrintableArea.Width,
                                height = defSettings.PrintableArea.Height
                            },
                            color = defSettings.Color,
                            marginX = defSettings.HardMarginX,
                            marginY = defSettings.HardMarginY,
                            paperSource = defSettings.PaperSource
                        },
                        isdefault = ps.IsDefaultPrinter 
                    };
                    items.Add(printer);
                }
               
                // With no installed printers this prints an empty JSON array.
                Console.WriteLine(JsonSerializer.Serialize(items));
            }
        }
    }
}
