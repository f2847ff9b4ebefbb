using System;
using System.Collections.Generic;
using System.Drawing.Printing;

namespace Szamlazo.PrintEngine
{
    /// <summary>
    /// Egy telepített nyomtató adatai, a nyomtató-beállításokhoz és a margók alsó határához.
    /// </summary>
    public class Printer
    {
        public string Name { get; set; }
        public bool IsDefault;
        public bool SupportsA4;
        public bool Color;
        /// <summary>A nem nyomtatható szél vízszintesen és függőlegesen, centiméterben.</summary>
        public float HardMarginXCM;
        public float HardMarginYCM;
        /// <summary>Ugyanez hüvelykben.</summary>
        public float HardMarginXInch;
        public float HardMarginYInch;

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// A számítógépre telepített nyomtatók listája. A lista sosem null; DetectPrinters tölti fel.
    /// </summary>
    public static class Printers
    {
        public static List<Printer> List = new List<Printer>();

        /// <summary>
        /// Lekérdezi a telepített nyomtatókat. Hamisat ad, ha nincs nyomtató, vagy hiba történt a
        /// lekérdezés során; a már beolvasott nyomtatók ekkor is a listában maradnak.
        /// </summary>
        public static bool DetectPrinters()
        {
            List.Clear();
            try
            {
                string defaultName = new PrinterSettings().PrinterName;
                foreach (string name in PrinterSettings.InstalledPrinters)
                {
                    PrinterSettings ps = new PrinterSettings();
                    ps.PrinterName = name;
                    Printer p = new Printer();
                    p.Name = name;
                    p.IsDefault = name == defaultName;
                    if (ps.IsValid)
                    {
                        foreach (PaperSize size in ps.PaperSizes)
                        {
                            if (size.Kind == PaperKind.A4 || size.PaperName == "A4")
                            {
                                p.SupportsA4 = true;
                                break;
                            }
                        }
                        p.Color = ps.SupportsColor;
                        // A PageSettings a szélt századhüvelykben adja.
                        PageSettings page = ps.DefaultPageSettings;
                        p.HardMarginXInch = page.HardMarginX / 100f;
                        p.HardMarginYInch = page.HardMarginY / 100f;
                        p.HardMarginXCM = p.HardMarginXInch * 2.54f;
                        p.HardMarginYCM = p.HardMarginYInch * 2.54f;
                    }
                    List.Add(p);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return List.Count > 0;
        }
    }
}
