// Stand-in for the spreadsheet writer library the reports were built on, which NuGet does not
// serve. Only the members ReportWriter calls are here; Save writes a SpreadsheetML 2003 file
// (styles, sheets, rows, string cells) that spreadsheet programs open.
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace CarlosAg.ExcelXmlWriter
{
    /// <summary>
    /// Save writes the Styles list first and then each worksheet's rows and cells in the order they
    /// were added, and a cell's StyleID is written out as given without being checked against
    /// Styles. In this stub every cell is written with the String data type, and a null cell
    /// becomes an empty one. A style writes only bold, plus a font size when the size is above
    /// zero.
    /// </summary>
    public class Workbook
    {
        private const string Ss = "urn:schemas-microsoft-com:office:spreadsheet";

        public WorksheetCollection Worksheets { get; } = new WorksheetCollection();
        public WorksheetStyleCollection Styles { get; } = new WorksheetStyleCollection();

        public void Save(string path)
        {
            var settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            using (XmlWriter w = XmlWriter.Create(path, settings))
            {
                w.WriteStartDocument();
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("Workbook", Ss);
                w.WriteAttributeString("xmlns", "ss", null, Ss);
                w.WriteStartElement("Styles", Ss);
                foreach (WorksheetStyle style in Styles)
                {
                    w.WriteStartElement("Style", Ss);
                    w.WriteAttributeString("ID", Ss, style.ID);
                    w.WriteStartElement("Font", Ss);
                    if (style.Font.Bold)
                        w.WriteAttributeString("Bold", Ss, "1");
                    if (style.Font.Size > 0)
                        w.WriteAttributeString("Size", Ss, style.Font.Size.ToString());
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                foreach (Worksheet sheet in Worksheets)
                {
                    w.WriteStartElement("Worksheet", Ss);
                    w.WriteAttributeString("Name", Ss, sheet.Name);
                    w.WriteStartElement("Table", Ss);
                    foreach (WorksheetRow row in sheet.Table.Rows)
                    {
                        w.WriteStartElement("Row", Ss);
                        foreach (WorksheetCell cell in row.Cells)
                        {
                            w.WriteStartElement("Cell", Ss);
                            if (cell.StyleID != null)
                                w.WriteAttributeString("StyleID", Ss, cell.StyleID);
                            w.WriteStartElement("Data", Ss);
                            w.WriteAttributeString("Type", Ss, "String");
                            w.WriteString(cell.Data ?? "");
                            w.WriteEndElement();
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }
    }

    public class WorksheetCollection : List<Worksheet>
    {
        public new Worksheet Add(string name)
        {
            var sheet = new Worksheet { Name = name };
            base.Add(sheet);
            return sheet;
        }
    }

    public class Worksheet
    {
        public string Name { get; set; }
        public WorksheetTable Table { get; } = new WorksheetTable();
    }

    public class WorksheetTable
    {
        public WorksheetRowCollection Rows { get; } = new WorksheetRowCollection();
    }

    public class WorksheetRowCollection : List<WorksheetRow>
    {
        public new WorksheetRow Add()
        {
            var row = new WorksheetRow();
            base.Add(row);
            return row;
        }
    }

    public class WorksheetRow
    {
        public WorksheetCellCollection Cells { get; } = new WorksheetCellCollection();
    }

    public class WorksheetCellCollection : List<WorksheetCell>
    {
        public WorksheetCell Add(string data)
        {
            var cell = new WorksheetCell(data, null);
            Add(cell);
            return cell;
        }
    }

    public class WorksheetCell
    {
        public WorksheetCell(string data, string styleID)
        {
            Data = data;
            StyleID = styleID;
        }

        public string Data { get; set; }
        public string StyleID { get; set; }
    }

    public class WorksheetStyleCollection : List<WorksheetStyle>
    {
        public new WorksheetStyle Add(string id)
        {
            var style = new WorksheetStyle { ID = id };
            base.Add(style);
            return style;
        }
    }

    public class WorksheetStyle
    {
        public string ID { get; set; }
        public WorksheetFont Font { get; } = new WorksheetFont();
    }

    public class WorksheetFont
    {
        public bool Bold { get; set; }
        public int Size { get; set; }
    }
}
