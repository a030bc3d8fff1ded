// Stand-in for Microsoft.Office.Interop.Excel (Excel is a host program, not served): only what
// frmAnasayfa calls. Opening reads the real file's sheets through MiniExcel; PrintOutEx stands in
// for the printer and writes one line per printed sheet to standard output.
using System;
using System.Collections.Generic;
using MiniExcelLibs;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public bool Visible;
        public Workbooks Workbooks;
        public Workbook ActiveWorkbook;

        public Application()
        {
            Workbooks = new Workbooks(this);
        }

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        private Application uygulama;

        public Workbooks(Application uygulama)
        {
            this.uygulama = uygulama;
        }

        public Workbook Open(string dosya)
        {
            return uygulama.ActiveWorkbook = new Workbook(dosya);
        }
    }

    public class Workbook
    {
        public Sheets Sheets = new Sheets();

        public Workbook(string dosya)
        {
            foreach (string sayfa in MiniExcel.GetSheetNames(dosya))
                Sheets.Add(new Worksheet { Dosya = dosya, Name = sayfa });
        }

        public Worksheet ActiveSheet
        {
            get { return Sheets[0]; }
        }

        public void Save()
        {
        }

        public void Close(bool kaydet = true)
        {
        }
    }

    public class Sheets : List<Worksheet>
    {
    }

    public class Worksheet
    {
        public string Dosya, Name;

        public void PrintOutEx(object a, object b, object c, object d, object e, object f, object g, object h, object i)
        {
            Console.WriteLine("Yazdırıldı: " + Dosya + " - " + Name);
        }
    }
}
