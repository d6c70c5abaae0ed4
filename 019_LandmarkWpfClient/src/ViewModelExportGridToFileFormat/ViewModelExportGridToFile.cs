/*
 * Exports a Telerik grid to a temporary file as XLSX, HTML or pipe-delimited CSV, then opens the
 * result. Each export first gets fresh temp-file names from GetOutFileName, usually hides visible
 * columns narrower than 30 while writing, and afterwards shows again only the columns it hid. The
 * CSV path also strips line breaks from search results and from the exported text, and writes a
 * side file of column headers and widths. It then either hands both files to FENRIZA_CsvToGrid.exe
 * or converts the pipes to commas and opens that copy. The two static fields carry the export name
 * and a counter across calls.
 */
using System;
using System.Collections.Generic;
using System.IO;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Printing;

using Telerik.Windows.Controls;
using GridViewColumn = Telerik.Windows.Controls.GridViewColumn;
using Telerik.Windows.Controls.GridView;
using Landmark.Domain.MainModule.Entities;
using System.Linq;
using System.Diagnostics;

namespace ViewModelExportGridToFileFormat {
    public class ViewModelExportGridToFile {

        /// <summary>
        /// Name part of every output file; GetOutFileName trims it and removes its spaces.
        /// </summary>
        public static string _LastSearchTypeForExportName;
        /// <summary>
        /// Shared by all exports and only ever incremented, so file numbers keep rising for the
        /// life of the process rather than restarting per export.
        /// </summary>
        public static int _LastSearchTypeCounter = 0;

        public static void ExportToExcel(GridViewDataControl gv) {
            GridViewDocumentExportOptions tGridViewDocumentExportOptions = new GridViewDocumentExportOptions();
            tGridViewDocumentExportOptions.ShowColumnFooters = true;
            tGridViewDocumentExportOptions.ShowColumnHeaders = true;
            tGridViewDocumentExportOptions.ShowGroupFooters = true;

            string tDataFile, tColCtFile;   //Get unique file name
            GetOutFileName("xlsx", out tDataFile, out tColCtFile);

            List<GridViewColumn> tColumnsHidden = HideColumns(gv);

            // Narrow columns are hidden before this write and restored only after it, so they are
            // left out of the file.
            using (FileStream stream = File.Create(tDataFile)) { gv.ExportToXlsx(stream, tGridViewDocumentExportOptions); }

            RestoreHiddenColumns(tColumnsHidden);

            // An empty program name makes Showfile start the file path itself instead of passing
            // it to a named program.
            Showfile("", tDataFile);
        }

        public static void ExportToHTML(GridViewDataControl gv) {
            GridViewExportOptions tGridViewExportOptions = new GridViewExportOptions();
            tGridViewExportOptions.Format = Telerik.Windows.Controls.ExportFormat.Html;
            tGridViewExportOptions.ShowColumnHeaders = true;
            tGridViewExportOptions.ShowColumnFooters = true;
            tGridViewExportOptions.ShowGroupFooters = true;

            string tDataFile, tColCtFile;   //Get unique file name
            GetOutFileName("html", out tDataFile, out tColCtFile);

            List<GridViewColumn> tColumnsHidden = HideColumns(gv);

            using (FileStream stream = File.Create(tDataFile)) { gv.Export(stream, tGridViewExportOptions); }

            RestoreHiddenColumns(tColumnsHidden);
            Showfile("", tDataFile);
        }

        /// <summary>
        /// callExcel picks the target: true opens a comma-delimited copy, false keeps narrow
        /// columns out and sends the pipe file to FENRIZA_CsvToGrid.exe.
        /// </summary>
        public static void ExportToCSV(GridViewDataControl gv, bool callExcel) {
            GridViewCsvExportOptions tGridViewCsvExportOptions = new GridViewCsvExportOptions();
            tGridViewCsvExportOptions.Format = Telerik.Windows.Controls.ExportFormat.Csv;
            tGridViewCsvExportOptions.ShowColumnFooters = false;
            tGridViewCsvExportOptions.ShowColumnHeaders = true;
            tGridViewCsvExportOptions.ShowGroupFooters = false;
            // Pipe fields plus an unusual row marker let real row ends be told apart from line
            // breaks that sit inside cell values.
            tGridViewCsvExportOptions.ColumnDelimiter = "|";
            tGridViewCsvExportOptions.RowDelimiter = "!!!NEWROW^^^";
            // Cleans the bound items before export; the text pass below catches breaks in rows
            // this does not reach.
            RemoveLineBreaks(gv);

            string fileName, colCountFile;   //Get unique file name
            GetOutFileName("csv", out fileName, out colCountFile);

            //  Any columns I completeley collapse them so they do not export data.
            //  this allows us to import the pipe delimited .csv file to the grid without shifting data to ther columns
            List<GridViewColumn> tColumnsHidden = new List<GridViewColumn>();
            if (!callExcel) tColumnsHidden = HideColumns(gv);

            // Written after hiding, so the widths file lists the same columns as the exported
            // data.
            File.WriteAllText(colCountFile, GetColumnsWidths(gv, tGridViewCsvExportOptions));

            using (FileStream stream = File.Create(fileName)) { gv.Export(stream, tGridViewCsvExportOptions); }

            string ss = File.ReadAllText(fileName);
            // Every line break is dropped, including those inside cells; only the marker then
            // becomes a row end. For example "a|b!!!NEWROW^^^c\r\n|d" becomes "a|b", newline,
            // "c|d".
            ss = ss.Replace("\r\n", string.Empty).Replace("\n", string.Empty).Replace("\r", string.Empty);
            ss = ss.Replace("!!!NEWROW^^^", Environment.NewLine);
            File.WriteAllText(fileName, ss);

            RestoreHiddenColumns(tColumnsHidden);

            if (!callExcel) {
                String tFenrizaDataEntryExe
                    = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FENRIZA_CsvToGrid.exe");
                string inFile = fileName;
                string tCountyName = Landmark.Wpf.Client.Main.Instance().GetSettingValue.GetPreference("CountyName");
                // Spaces become underscores and double quotes are removed, so the title stays one
                // quoted argument; a county of "Polk" gives "Polk_-_Landmark_Search_Summary".
                string lmTitle = String.Format("{0} - Landmark Search Summary", tCountyName).Replace(" ", "_").Replace("\"", string.Empty);
                // Three quoted arguments in fixed order: window title, data file, column-width
                // file.
                Process.Start(tFenrizaDataEntryExe, "\"" + lmTitle + "\" \"" + fileName + "\" \"" + colCountFile + "\"");
            } else {
                string convertedFile = CopyAndConvertPipeDelimitedFileToCommaDelimited(fileName);

                System.Diagnostics.Process.Start(convertedFile);
            }
        }

        private static void Showfile(string useProgram, string pathAndFileName) {
            // A missing file is silently ignored.
            if (File.Exists(pathAndFileName)) {
                if (useProgram != "") {
                    Process.Start(useProgram, pathAndFileName);
                } else {
                    ProcessStartInfo tShowFileInfo = new ProcessStartInfo(pathAndFileName);
                    Process tShowFile = new Process();
                    tShowFile.StartInfo = tShowFileInfo;
                    if (!tShowFile.Start()) {
                    }
                }
            }
        }

        private static void RestoreHiddenColumns(List<GridViewColumn> columnsHidden) {
            // Only columns that HideColumns itself hid are shown again; columns hidden beforehand
            // stay hidden.
            foreach (GridViewColumn tCol in columnsHidden) { tCol.IsVisible = true; }
        }

        private static List<GridViewColumn> HideColumns(GridViewDataControl gv) {
            List<GridViewColumn> tColumnsHidden = new List<GridViewColumn>();

            foreach (GridViewColumn tCol in gv.Columns) {
                // The IsVisible check keeps already-hidden columns out of the list, so restoring
                // cannot reveal them.
                if (tCol.ActualWidth < 30 && tCol.IsVisible) {
                    tColumnsHidden.Add(tCol);
                    tCol.IsVisible = false;
                }
            }

            return tColumnsHidden;
        }

        private static string GetColumnsWidths(GridViewDataControl gv, GridViewCsvExportOptions tGridViewCsvExportOptions) {
            var columnsWidths = new System.Text.StringBuilder();
            List<GridViewColumn> tColumnsHidden = new List<GridViewColumn>();

            foreach (GridViewColumn tCol in gv.Columns) {
                if (tCol.IsVisible) {
                    if (columnsWidths.Length > 0) { columnsWidths.Append(","); }

                    // Each visible column gives "Header|Width", joined by commas: columns "Name"
                    // at 120 and "Book" at 45.5 give "Name|120,Book|45.5".
                    columnsWidths.Append(tCol.Header?.ToString() + tGridViewCsvExportOptions.ColumnDelimiter + tCol.ActualWidth.ToString());

                }
            }

            return columnsWidths.ToString();
        }

        private static void GetOutFileName(string fileType, out string rtnDataFile, out string rtnColumCountFile) {
            string tNormalizedExportName = _LastSearchTypeForExportName.NullSafeTrim();
            rtnColumCountFile = rtnDataFile = string.Empty;

            string tLastRtnDataFile = string.Empty;
            // Repeats with the next counter until both stale files at a candidate name can be
            // deleted, for example when an earlier export is still open in another program.
            do {
                _LastSearchTypeCounter++;

                // With a name of "Grantor Search" and a counter rising to 4 this gives
                // "LM_GrantorSearch_4.xlsx" and "LM_GrantorSearch_4_ColumnWidths.csv".
                rtnDataFile = string.Format("LM_{0}_{1}.{2}", tNormalizedExportName, _LastSearchTypeCounter, fileType).Replace(" ", string.Empty);
                rtnColumCountFile = string.Format("LM_{0}_{1}_ColumnWidths.csv", tNormalizedExportName, _LastSearchTypeCounter, fileType).Replace(" ", string.Empty);

                // Spaces are removed from the name parts; the temp path is kept as it is.
                rtnDataFile = Path.Combine(Path.GetTempPath(), rtnDataFile);
                rtnColumCountFile = Path.Combine(Path.GetTempPath(), rtnColumCountFile);

                try {
                    if (File.Exists(rtnDataFile)) { File.Delete(rtnDataFile); }
                    if (File.Exists(rtnColumCountFile)) { File.Delete(rtnColumCountFile); }
                } catch {
                    // Clearing the names is what keeps the loop going to the next counter.
                    rtnColumCountFile = rtnDataFile = string.Empty;
                }
            } while (rtnDataFile == string.Empty);
        }

        private static void RemoveLineBreaks(GridViewDataControl gv) {
            var v = gv.ChildrenOfType<GridViewRow>();
            foreach (var gg in v) {
                if (gg is GridViewNewRow) { continue; }
                foreach (GridViewCellBase c in gg.Cells) {
                }
            }

            int tColCount = 0;
            for (int i = 0; i < gv.Items.Count; i++) {
                // A row with no generated container returns null and is skipped, so only rows that
                // have containers are cleaned here.
                DependencyObject container = gv.ItemContainerGenerator.ContainerFromIndex(i);
                if (container == null) { continue; }

                tColCount++;
                if (((RadRowItem)container).Item is SearchResult) {
                    SearchResult sr = ((SearchResult)((RadRowItem)container).Item);

                    // Each field goes through ReplaceLineBreaksWithComma and is written back onto
                    // the bound SearchResult, so the grid's own data changes, not just the export.
                    sr.Comment = sr.Comment.ReplaceLineBreaksWithComma();
                    sr.DirectName = sr.DirectName.ReplaceLineBreaksWithComma();
                    sr.DocumentTypeDesc = sr.DocumentTypeDesc.ReplaceLineBreaksWithComma();
                    sr.FullName = sr.FullName.ReplaceLineBreaksWithComma();
                    sr.Legal = sr.Legal.ReplaceLineBreaksWithComma();
                    sr.Location = sr.Location.ReplaceLineBreaksWithComma();
                    sr.Lot = sr.Lot.ReplaceLineBreaksWithComma();
                    sr.LandLot = sr.LandLot.ReplaceLineBreaksWithComma();
                    sr.District = sr.District.ReplaceLineBreaksWithComma();
                    sr.PropertySection = sr.PropertySection.ReplaceLineBreaksWithComma();
                    sr.Book = sr.Book.ReplaceLineBreaksWithComma();
                    sr.BookFormatted = sr.BookFormatted.ReplaceLineBreaksWithComma();
                    sr.Page = sr.Page.ReplaceLineBreaksWithComma();
                    sr.PageFormatted = sr.PageFormatted.ReplaceLineBreaksWithComma();
                    sr.ReverseName = sr.ReverseName.ReplaceLineBreaksWithComma();
                    sr.SearchName = sr.SearchName.ReplaceLineBreaksWithComma();
                    sr.Section = sr.Section.ReplaceLineBreaksWithComma();
                    sr.Subdivision = sr.Subdivision.ReplaceLineBreaksWithComma();
                    sr.Township = sr.Township.ReplaceLineBreaksWithComma();
                    sr.Unit = sr.Unit.ReplaceLineBreaksWithComma();
                    sr.FullName = sr.FullName.ReplaceLineBreaksWithComma();
                    sr.CaseNumber = sr.CaseNumber.ReplaceLineBreaksWithComma();
                    sr.ParcelID = sr.ParcelID.ReplaceLineBreaksWithComma();
                    sr.CaseNumber = sr.CaseNumber.ReplaceLineBreaksWithComma();
                    sr.CaseNumber = sr.CaseNumber.ReplaceLineBreaksWithComma();
                    sr.Block = sr.Block.ReplaceLineBreaksWithComma();
                    sr.City = sr.City.ReplaceLineBreaksWithComma();
                    sr.Range = sr.Range.ReplaceLineBreaksWithComma();
                    sr.Building = sr.Building.ReplaceLineBreaksWithComma();
                }
            }
        }

        public static string NormalizedFile(string csvFile) {

            int columns = 0;
            string[] specs = null;
            // Only the first line is used, to learn the field count.
            string[] lines = System.IO.File.ReadAllLines(csvFile);


            foreach (string l1 in lines) {
                specs = l1.Split('|');
                // Field separators per record equal pipes in the first line: "A|B|C" splits into 3
                // parts, so columns is 2.
                if (columns == 0) { columns = specs.Count() - 1; }
                break;
            }

            string targetLine = "";
            int segmentCount = 0;
            string doneString = "";

            // Records are rebuilt from one flat character stream, so the file's own line breaks no
            // longer decide where records end.
            char[] content = System.IO.File.ReadAllText(csvFile).RemoveLineBreaks().ToCharArray();
            for (int pos = 0; pos < content.Length; pos++) {
                char c = content[pos];
                targetLine += c.ToString();

                //Count the number of pipes in a sequence
                if (c == '|') { segmentCount++; }

                // After the last separator of a record, reading goes on until two double quotes
                // have passed, which takes in the quoted final field, for example "z" in
                // "x"|"y"|"z".
                if (segmentCount == columns) {
                    segmentCount = 0;
                    int quotes = 0;
                    while (quotes < 2) {
                        pos++;
                        c = content[pos];
                        targetLine += c.ToString();
                        if (c == '"') { quotes++; }
                    }
                    // Each rebuilt record gets a trailing pipe and a newline.
                    targetLine += @"|";
                    targetLine += System.Environment.NewLine;
                    //Process line
                    doneString += targetLine;
                    targetLine = "";
                }
            }

            string fileNoExt = System.IO.Path.GetFileNameWithoutExtension(csvFile);
            // Appends NM to the file name, for example LM_X_1.csv becomes LM_X_1NM.csv; the
            // Replace acts on every copy of that name found in the full path.
            string doneFile = csvFile.Replace(fileNoExt, fileNoExt + "NM");

            if (File.Exists(doneFile)) {
                File.Delete(doneFile);
            }
            System.IO.File.WriteAllText(doneFile, doneString);

            return doneFile;
        }

        public static string CopyAndConvertPipeDelimitedFileToCommaDelimited(string inFilePathAndName) {
            // C:\Temp\LM_X_1.csv maps to C:\Temp\LM_X_1_CD.csv.
            string outFilePathAndName = string.Format("{0}_CD.csv", inFilePathAndName.Substring(0, inFilePathAndName.LastIndexOf(".")));
            DeleteFileWithCatch(outFilePathAndName);
            int tCt = 0;
            // If a file at the name cannot be deleted, _CD_1.csv, _CD_2.csv and so on are tried
            // until a name is free.
            while (File.Exists(outFilePathAndName)) {
                outFilePathAndName = string.Format("{0}_CD_{1}.csv", inFilePathAndName.Substring(0, inFilePathAndName.LastIndexOf(".")), tCt += 1);
                DeleteFileWithCatch(outFilePathAndName);
            }

            string originalPipeDelimitedContent = string.Empty;
            // A missing input gives an empty output file, not an error.
            if (File.Exists(inFilePathAndName)) { originalPipeDelimitedContent = File.ReadAllText(inFilePathAndName); }

            // Replace the pipe with the comma, except between quotes.

            bool isInQuote = false;
            var updatedFileContent = new System.Text.StringBuilder();
            foreach (char t in originalPipeDelimitedContent) {

                // Each double quote flips the state, so a doubled quote inside a value flips twice
                // and leaves it unchanged.
                if (t == '"') { isInQuote = !isInQuote; }

                // Pipes inside quotes are kept: "a|b"|c becomes "a|b",c.
                if (!isInQuote && t == '|') {
                    updatedFileContent.Append(",");
                } else {
                    updatedFileContent.Append(t);
                }
            }

            File.WriteAllText(outFilePathAndName, updatedFileContent.ToString());

            return outFilePathAndName;
        }

        public static bool DeleteFileWithCatch(string fileName) {
            // Returns false only when the delete throws; a file that is already absent counts as
            // success.
            bool tRtn = true;

            try {
                if (File.Exists(fileName)) { File.Delete(fileName); }
            } catch {
                tRtn = false;
            }

            return tRtn;
        }
    }
}
