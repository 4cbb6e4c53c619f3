/*
 * Replaces the viewer's print command: it opens a print dialog on the default local queue, preset
 * to landscape, and if confirmed, writes the shown FixedDocument to the chosen queue
 * asynchronously through an XPS writer.
 */
using System.Windows.Controls;
using System.Windows.Documents;
using System.Printing;

namespace MonthValDistro.Custom_Controls {
    public class MyDocumentViewer : DocumentViewer {
        protected override void OnPrintCommand() {
            var dlg = new PrintDialog {
                PrintQueue         = LocalPrintServer.GetDefaultPrintQueue()
            };
            dlg.PrintTicket = dlg.PrintQueue.DefaultPrintTicket;
            var oldDoc = this.Document as FixedDocument;

            // Set before the dialog opens, so landscape is the starting choice but the user can
            // still change it.
            dlg.PrintTicket.PageOrientation = PageOrientation.Landscape;
            var result = dlg.ShowDialog();

            if (result == true) {
                // Puts the chosen settings on the document as well as on the write call.
                oldDoc.PrintTicket = dlg.PrintTicket;
                PrintQueue.CreateXpsDocumentWriter(dlg.PrintQueue).WriteAsync(oldDoc, dlg.PrintTicket);
            }
        }
    }
}
