/*
 * Builds a .xls workbook with NPOI from a description of sheets, columns and DataTables and
 * returns it in a memory stream. Each sheet gets its title rows first, then one row for each
 * DataTable row. Columns are read from the DataTable by name, in the order the column list gives,
 * so the table may hold extra columns that are never written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;

namespace CYMETIX.Core.Tools
{
    /// <summary>
    /// Excel 导出（.xls）：每个工作表先写 titleRowCount 行标题，再按列名写 DataTable 的数据
    /// </summary>
    public static class NPOIHelper
    {
        public static MemoryStream ExportExcel(NPOIExcel excel)
        {
            var book = new HSSFWorkbook();
            foreach (var sheet in excel.NPOISheets)
            {
                var s = book.CreateSheet(sheet.sheetName);
                for (int r = 0; r < sheet.titleRowCount; r++)
                {
                    var row = s.CreateRow(r);
                    for (int c = 0; c < sheet.columns.Count; c++)
                        row.CreateCell(c).SetCellValue(r < sheet.columns[c].colTitles.Count ? sheet.columns[c].colTitles[r] : "");
                }
                for (int r = 0; r < sheet.dtData.Rows.Count; r++)
                {
                    // Data rows start after the titles, so with titleRowCount 2 the first
                    // DataTable row goes to sheet row index 2.
                    var row = s.CreateRow(sheet.titleRowCount + r);
                    for (int c = 0; c < sheet.columns.Count; c++)
                        row.CreateCell(c).SetCellValue(Convert.ToString(sheet.dtData.Rows[r][sheet.columns[c].colName]));
                }
            }
            var ms = new MemoryStream();
            // The true argument keeps ms open after writing, so the caller can still read it.
            book.Write(ms, true);
            return ms;
        }
    }

    public class NPOIExcel
    {
        public List<NPOISheet> NPOISheets { get; set; }
    }

    public class NPOISheet
    {
        public List<NPOIColumn> columns { get; set; }
        public string sheetName { get; set; }
        public DataTable dtData { get; set; }
        public int titleRowCount { get; set; }
    }

    public class NPOIColumn
    {
        /// <summary>DataTable 的列名</summary>
        public string colName { get; set; }
        /// <summary>各标题行的文字</summary>
        public List<string> colTitles { get; set; }
    }
}
