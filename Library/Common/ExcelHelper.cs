using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text;
using System.Web;

namespace Library.Common
{
    /// <summary>
    /// Writes rows as an Excel 2003 XML workbook (.xls) under the header row of a template (a text
    /// file of tab-separated column titles) and sends the file to the browser as a download.
    /// </summary>
    public static class ExcelHelper
    {
        /// <summary>
        /// The table's columns fill the template's columns in order. With a group column, the rows
        /// (ordered by it) get a subtotal row of the sum columns after each group. Returns the file's path.
        /// </summary>
        public static string Write(DataTable table, string templateFolder, string template, string saveFolder, string groupColumn, params string[] sumColumns)
        {
            string[] header = File.ReadAllText(Path.Combine(templateFolder, template + ".txt"), Encoding.UTF8).Trim().Split('\t');
            StringBuilder xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<?mso-application progid=\"Excel.Sheet\"?>\n"
                + "<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">\n"
                + "<Worksheet ss:Name=\"" + SecurityElement.Escape(template) + "\"><Table>\n");
            Row(xml, header);
            decimal[] sums = new decimal[table.Columns.Count];
            for (int r = 0; r < table.Rows.Count; r++)
            {
                DataRow row = table.Rows[r];
                object[] cells = new object[table.Columns.Count];
                for (int c = 0; c < cells.Length; c++)
                {
                    cells[c] = row[c] is DateTime ? ((DateTime)row[c]).ToString("yyyy-MM-dd") : row[c];
                    if (Array.IndexOf(sumColumns, table.Columns[c].ColumnName) >= 0)
                        sums[c] += Convert.ToDecimal(row[c]);
                }
                Row(xml, cells);
                if (groupColumn != null && (r == table.Rows.Count - 1 || !Equals(table.Rows[r + 1][groupColumn], row[groupColumn])))
                {
                    object[] subtotal = new object[cells.Length];
                    subtotal[0] = row[groupColumn] + " 小计";
                    for (int c = 0; c < cells.Length; c++)
                    {
                        if (Array.IndexOf(sumColumns, table.Columns[c].ColumnName) >= 0)
                            subtotal[c] = sums[c];
                    }
                    Row(xml, subtotal);
                    sums = new decimal[cells.Length];
                }
            }
            xml.Append("</Table></Worksheet></Workbook>\n");
            Directory.CreateDirectory(saveFolder);
            string path = Path.Combine(saveFolder, template + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".xls");
            File.WriteAllText(path, xml.ToString(), new UTF8Encoding(false));
            return path;
        }

        static void Row(StringBuilder xml, object[] cells)
        {
            xml.Append("<Row>");
            foreach (object cell in cells)
            {
                bool number = cell is decimal || cell is int || cell is long || cell is double;
                xml.Append(cell == null || cell is DBNull ? "<Cell/>" : "<Cell><Data ss:Type=\"" + (number ? "Number" : "String") + "\">"
                    + SecurityElement.Escape(cell is decimal ? ((decimal)cell).ToString("0.####", CultureInfo.InvariantCulture) : Convert.ToString(cell, CultureInfo.InvariantCulture)) + "</Data></Cell>");
            }
            xml.Append("</Row>\n");
        }

        /// <summary>Writes the workbook and sends it to the browser as a download.</summary>
        public static void Export(DataTable table, string templateFolder, string template, string saveFolder, string groupColumn, params string[] sumColumns)
        {
            string path = Write(table, templateFolder, template, saveFolder, groupColumn, sumColumns);
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.ContentType = "application/vnd.ms-excel";
            response.AddHeader("Content-Disposition", "attachment; filename=" + Path.GetFileName(path));
            response.WriteFile(path);
            response.End();
        }
    }
}
