/*
 * Prints the lines held by the inherited dictionary-lines collection to a named printer, one row
 * per font height, splitting them across pages as needed. Print resets the line cursor and starts
 * the job. The PrintDocument then raises PrintPage once per page, and the handler resumes from
 * CurrentLine, the only state carried from one page to the next.
 */
using System;
using System.Runtime.CompilerServices;

namespace xCore.Forms
{
    public class DictionaryPrint : xCore.solvodexDictionaryLines
    {
        /// <summary>
        /// Zero-based index of the next line to draw. It survives between PrintPage calls, so each
        /// page continues where the previous page stopped.
        /// </summary>
        int CurrentLine;
        string MyPrinterName;
        
        private System.Drawing.Printing.PrintDocument _MyPrintDocument;
        
        private System.Drawing.Font MyFont;
        
        /// <summary>
        /// The setter detaches the PrintPage handler from the old document before attaching it to
        /// the new one, so a replaced document no longer calls this handler.
        /// </summary>
        private System.Drawing.Printing.PrintDocument MyPrintDocument
        {
            get
            {
                return this._MyPrintDocument;
            }
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            set
            {
                if (this._MyPrintDocument != null)
                {
                    this._MyPrintDocument.PrintPage -= this.MyPrintDocument_PrintPage;
                }
                this._MyPrintDocument = value;;
                if (this._MyPrintDocument != null)
                {
                    this._MyPrintDocument.PrintPage += this.MyPrintDocument_PrintPage;
                }
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DictionaryPrint(string printerName, System.Drawing.Font font = null)
        {
            if (font == null)
            {
                font = new System.Drawing.Font("Verdana", 10, System.Drawing.FontStyle.Regular);;
            }
            
            this.MyPrintDocument = new System.Drawing.Printing.PrintDocument();
            this.MyPrintDocument.DocumentName = "";
            // With the origin at the margins, the point (0, Offset) used when drawing is measured
            // from the top-left corner of the margin area.
            this.MyPrintDocument.OriginAtMargins = true;
            this.MyPrinterName = printerName;
            // A clone is kept so the caller may dispose the font it passed without affecting
            // printing.
            this.MyFont = (System.Drawing.Font)font.Clone();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Print()
        {
            // Reset so that a later Print call starts again from the first line.
            CurrentLine = 0;
            this.MyPrintDocument.PrinterSettings.PrinterName = this.MyPrinterName;
            this.MyPrintDocument.PrinterSettings.Copies = (short)(1);
            MyPrintDocument.Print();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MyPrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            float Offset = 0;
            int FirstLine = CurrentLine;
            while (CurrentLine < this.Count)
            {
                Offset = this.MyFont.Height * (CurrentLine - FirstLine);
                // A line that would cross the bottom margin ends the page. Example: with font
                // height 16 and margin height 100, offsets 0 to 80 fit (80+16=96), but the sixth
                // line at 96 would reach 112, so the next page starts there. The CurrentLine >
                // FirstLine test puts at least one line on every page, so a font taller than the
                // margin still moves forward.
                if (Offset + this.MyFont.Height > e.MarginBounds.Height && CurrentLine > FirstLine)
                {
                    e.HasMorePages = true;
                    break;
                }
                // Lines are read with a one-based index, so CurrentLine 0 reads Value(1).
                e.Graphics.DrawString(Convert.ToString(this.Value(1 + CurrentLine)), this.MyFont, System.Drawing.Brushes.Black, new System.Drawing.PointF(0F, Offset));
                CurrentLine = CurrentLine + 1;
            }
        }
    }
}
