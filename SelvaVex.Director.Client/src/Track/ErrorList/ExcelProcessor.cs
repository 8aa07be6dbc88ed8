/*
 * Merges a dataset of events into an Excel XML spreadsheet (SpreadsheetML) that tracks errors on
 * one worksheet per project type. A processor is built either from an embedded template or from an
 * existing file whose custom DirectorToken property must be "ErrorList". Both paths load the
 * document and then set up the namespace manager that every later XPath query needs. Merge keys
 * incoming events and existing worksheet rows by the same text Id from IdBuilder. It updates
 * counts and statuses of matching rows, adds rows for new events, marks vanished ones as Done,
 * rebuilds the table in Id order and stamps the merge version and time.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using System.Reflection;
using SelvaVex.Director.Client.Core;
using SelvaVex.Director.Client.Model.TrackProxy;

namespace SelvaVex.Director.Client.Track.ErrorList
{
    /// <summary>
    /// Immutable snapshot of one event row. Its Id uses the five text fields but not Count, so an
    /// event whose count has changed still matches its existing spreadsheet row.
    /// </summary>
    internal class EncounteredError
    {
        public readonly string EntityName;
        public readonly string EventName;
        public readonly string Message;
        public readonly string Receiver;
        public readonly string Severity;
        public readonly int Count;

        public EncounteredError(string entityName, string eventName, string message, string receiver, string severity, int count)
        {
            EntityName = entityName;
            EventName = eventName;
            Message = message;
            Receiver = receiver;
            Severity = severity;
            Count = count;
        }

        public string Id
        {
            get { return IdBuilder.GetId(this); }
        }
    }

    public class ExcelProcessor
    {
        /// <summary>
        /// Workbook being edited. Merge returns this same instance, so callers save the merged
        /// result from it.
        /// </summary>
        XmlDocument _excelDoc;
        /// <summary>
        /// Maps the ss, o, x, dt and html prefixes used in the XPath queries. It stays null until
        /// _SetNamespaceManager runs.
        /// </summary>
        XmlNamespaceManager _nsMgr;

        /// <summary>
        /// Private, so instances come only from CreateNew or OpenExisting, which also set _nsMgr
        /// before Merge can use it. A null XmlResolver keeps loading from fetching external DTDs or
        /// entities.
        /// </summary>
        ExcelProcessor()
        {
            _excelDoc = new XmlDocument();
            _excelDoc.XmlResolver = null;
        }

        /// <summary>
        /// Starts from the embedded Workbook.xml template, with Subject set to projectName.
        /// </summary>
        public static ExcelProcessor CreateNew(string projectName)
        {
            ExcelProcessor result = new ExcelProcessor();
            result._CreateNew(projectName);

            return result;
        }

        /// <summary>
        /// Loads the file and throws ApplicationException unless its DirectorToken custom property
        /// is exactly "ErrorList".
        /// </summary>
        public static ExcelProcessor OpenExisting(string existingFile)
        {
            ExcelProcessor result = new ExcelProcessor();
            result._OpenExisting(existingFile);

            return result;
        }

        /// <summary>
        /// Indexes the dataset's events by Id, lifts the worksheet's data rows out of the table,
        /// updates the matches, then re-appends every row sorted by Id. The worksheet named
        /// projectType must exist and contain an ss:Table. Duplicate Ids in either source, and
        /// unknown statuses, throw ApplicationException.
        /// </summary>
        public XmlDocument Merge(string projectType, EventListDataSet ds)
        {
            Dictionary<string, EncounteredError> encounteredErrors = new Dictionary<string, EncounteredError>();

            foreach (EventListDataSet.EventRow eventRow in ds.Event)
            {
                EncounteredError encounteredError = new EncounteredError(
                    eventRow.EntityName, eventRow.EventName, eventRow.Message, eventRow.ReceiverLabel, eventRow.SeverityLabel, eventRow.Count);
                // Two events with the same five text fields produce the same Id. Add then throws,
                // and the exception is rethrown with that Id.
                try { encounteredErrors.Add(encounteredError.Id, encounteredError); }
                catch (Exception exc) { throw new ApplicationException(string.Format("Error adding Id [{0}] to encounteredErrors: {1}", encounteredError.Id, exc.Message)); }
            }

            // Each project type has its own worksheet, found by its ss:Name attribute.
            XmlElement projectNode = _excelDoc.SelectSingleNode(String.Format("ss:Workbook/ss:Worksheet[@ss:Name='{0}']", projectType), _nsMgr) as XmlElement;

            // Sorted by Id, so the rows re-appended at the end come out in Id order.
            SortedDictionary<string, ExcelXmlError> errors = new SortedDictionary<string, ExcelXmlError>();
            XmlElement table = projectNode.SelectSingleNode("ss:Table", _nsMgr) as XmlElement;
            XmlNodeList rows = table.SelectNodes("ss:Row", _nsMgr);
            List<ExcelXmlError> duplicates = new List<ExcelXmlError>();

            // Starts at 1 to skip the header row. The first occurrence of each Id is detached from
            // the table and kept in errors. A repeated Id is only recorded, so all duplicates can
            // be reported together.
            for (int r = 1; r < rows.Count; r++)
            {
                ExcelXmlError error = new ExcelXmlError(_nsMgr, rows[r]);
                if (errors.ContainsKey(error.Id))
                {
                    duplicates.Add(error);
                }
                else
                {
                    try { errors.Add(error.Id, error); }
                    catch (Exception exc) { throw new ApplicationException(string.Format("Merge1 - Error adding Id [{0}] to errors: {1}", error.Id, exc.Message)); }
                    table.RemoveChild(rows[r]);
                }
            }

            if (0 < duplicates.Count)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("Existing Spreadsheet contains duplicates:");
                foreach (ExcelXmlError duplicate in duplicates)
                    sb.AppendLine(duplicate.Id);

                throw new ApplicationException(sb.ToString());
            }

            // The status map sits beside the executing assembly in
            // Track/ErrorList/TranslateStatus.xml. Each child element gives a from and a to
            // attribute, both trimmed, and a repeated from value makes Add throw.
            string commonPath = Path.Combine(
                Path.Combine(
                    Path.GetDirectoryName(this.GetType().Assembly.Location),
                    "Track", "ErrorList"),
                "TranslateStatus.xml");
            XmlDocument commonDoc = new XmlDocument();
            commonDoc.XmlResolver = null;
            commonDoc.Load(commonPath);

            Dictionary<string, string> statusTranslator = new Dictionary<string, string>();
            foreach (object o in commonDoc.DocumentElement.ChildNodes)
            {
                XmlElement elm = o as XmlElement;
                if (elm != null)
                {
                    string from = elm.GetAttribute("from");
                    string to = elm.GetAttribute("to");

                    statusTranslator.Add(from.Trim(), to.Trim());
                }
            }

            // For a matched row, the status is mapped, the old count moves to Last and the event's
            // count replaces Count. For example, a row with Count 4 and an event with Count 7 ends
            // with Last 4 and Count 7, so the delta cell shows 3.
            foreach (EncounteredError encounteredError in encounteredErrors.Values)
            {
                if (errors.ContainsKey(encounteredError.Id))
                {
                    ExcelXmlError error = errors[encounteredError.Id];

                    // Every matched row's status must appear as a from value, otherwise the merge
                    // stops. An empty to value keeps the current status.
                    if (statusTranslator.ContainsKey(error.Status))
                    {
                        string translation = statusTranslator[error.Status];
                        if (0 < translation.Length)
                        {
                            error.Status = translation;
                        }
                    }
                    else
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.AppendLine(string.Format("Unknown status found in spreadsheet: {0}", error.Status));
                        sb.AppendLine();
                        sb.AppendLine(@"Accepted statuses can be modified in the file ErrorList/TranslateStatus.xml in the application installation folder");
                        throw new ApplicationException(sb.ToString());
                    }

                    error.Last = error.Count;
                    error.Count = encounteredError.Count.ToString();
                }
                else
                {
                    // An event without a matching row gets a fresh row built from the event, with
                    // Last 0 and status New.
                    try { errors.Add(encounteredError.Id, new ExcelXmlError(_nsMgr, _excelDoc, encounteredError)); }
                    catch (Exception exc) { throw new ApplicationException(string.Format("Merge2 - Error adding Id [{0}] to errors: {1}", encounteredError.Id, exc.Message)); }
                }
            }

            // A row whose Id is absent from the dataset counts as resolved: Count drops to 0 and
            // its status becomes Done. Every row, old or new, is appended in sorted order.
            foreach (ExcelXmlError error in errors.Values)
            {
                if (!encounteredErrors.ContainsKey(error.Id))
                {
                    error.Last = error.Count;
                    error.Count = "0";
                    error.Status = "Done";
                }
                table.AppendChild(error.Node);
            }
            // One header row, plus the data rows, plus one. For example, 10 entries in errors give
            // 12.
            int expandedRowCount = errors.Count + 2;
            table.SetAttribute("ss:ExpandedRowCount", expandedRowCount.ToString());

            // Runs after the table is rebuilt and writes to per-project custom properties.
            _Stamp(projectType);

            return _excelDoc;
        }

        /// <summary>
        /// Embedded resources are named by this namespace prefix plus the file name.
        /// </summary>
        string _GetResource(string localName)
        {
            return ResourceExtractor.LoadResource("SelvaVex.Director.Client.Track.ErrorList.Templates." + localName);
        }

        void _CreateNew(string projectName)
        {
            _excelDoc.LoadXml(_GetResource("Workbook.xml"));
            _SetNamespaceManager();
            _SetProperty(false, "Subject", projectName);
            // Records the executing assembly version. As with every _SetProperty call, nothing is
            // written if the template lacks that property.
            _SetProperty(true, "Created_x0020_By_x0020_Version", Assembly.GetExecutingAssembly().GetName().Version.ToString());
        }

        void _OpenExisting(string existingFile)
        {
            _excelDoc.Load(existingFile);
            _SetNamespaceManager();

            string directorToken = _GetProperty(true, "DirectorToken");
            // A missing property yields null, which also fails this comparison.
            if (0 != String.Compare("ErrorList", directorToken))
                throw new ApplicationException("File is not recognized as a SelvaVex Director Event List Excel XML spreadsheet");
        }

        /// <summary>
        /// Bound to this document's name table, so it must be rebuilt whenever a document is
        /// loaded.
        /// </summary>
        void _SetNamespaceManager()
        {
            _nsMgr = new XmlNamespaceManager(_excelDoc.NameTable);

            _nsMgr.AddNamespace("o", "urn:schemas-microsoft-com:office");
            _nsMgr.AddNamespace("x", "urn:schemas-microsoft-com:office:excel");
            _nsMgr.AddNamespace("dt", "uuid:C2F41010-65B3-11d1-A29F-00AA00C14882");
            _nsMgr.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            _nsMgr.AddNamespace("html", "http://www.w3.org/TR/REC-html40");
        }

        /// <summary>
        /// Property names are XML-encoded: _x005b_ and _x005d_ are brackets and _x0020_ is a space.
        /// So projectType "Web" yields "[Web] Last Merge Version" and "[Web] Last Merge Date".
        /// </summary>
        void _Stamp(string projectType)
        {
            string versionProperty = string.Format("_x005b_{0}_x005d__x0020_Last_x0020_Merge_x0020_Version", projectType);
            string dateProperty = string.Format("_x005b_{0}_x005d__x0020_Last_x0020_Merge_x0020_Date", projectType);

            _SetProperty(true, versionProperty, Assembly.GetExecutingAssembly().GetName().Version.ToString());
            _SetProperty(true, dateProperty, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        /// <summary>
        /// Silently does nothing when the property element is absent.
        /// </summary>
        void _SetProperty(bool custom, string name, string value)
        {
            XmlNode node = __GetPropertyNode(custom, name);
            if (null != node)
                node.InnerText = value;
        }

        string _GetProperty(bool custom, string name)
        {
            XmlNode node = __GetPropertyNode(custom, name);
            if (null != node)
                return node.InnerText;

            return null;
        }

        /// <summary>
        /// Scans the Workbook root's direct children for DocumentProperties or
        /// CustomDocumentProperties, then scans that section's children. Node Name is compared with
        /// a case-sensitive String.Compare, and the first match is returned, or null if none
        /// matches.
        /// </summary>
        XmlNode __GetPropertyNode(bool custom, string name)
        {
            string section = custom ? "CustomDocumentProperties" : "DocumentProperties";
            foreach (XmlNode s in _excelDoc.SelectSingleNode("ss:Workbook", _nsMgr).ChildNodes)
                if (0 == String.Compare(section, s.Name))
                    foreach (XmlNode n in s.ChildNodes)
                        if (0 == String.Compare(name, n.Name))
                            return n;

            return null;
        }

        /// <summary>
        /// Wraps one ss:Row and reads or writes its cells by child position: 0 entity, 1 event, 2
        /// message, 3 receiver, 4 severity, 5 count, 6 delta formula, 7 last count, 8 status. Rows
        /// read from the file must keep that layout.
        /// </summary>
        class ExcelXmlError
        {
            const string ssUri = "urn:schemas-microsoft-com:office:spreadsheet";
            XmlNamespaceManager _nsMgr;
            XmlNode _xmlRow;

            public ExcelXmlError(XmlNamespaceManager nsMgr, XmlNode xmlRow)
            {
                _nsMgr = nsMgr;
                _xmlRow = xmlRow;
            }

            /// <summary>
            /// Builds a new nine-cell row in the spreadsheet namespace. The row is created but not
            /// attached; Merge appends it later.
            /// </summary>
            public ExcelXmlError(XmlNamespaceManager nsMgr, XmlDocument excelDoc, EncounteredError error)
            {
                _nsMgr = nsMgr;

                _xmlRow = excelDoc.CreateElement("Row", ssUri);

                XmlElement cellEntity = _xmlRow.AppendChild(excelDoc.CreateElement("Cell", ssUri)).AppendChild(excelDoc.CreateElement("Data", ssUri)) as XmlElement;
                cellEntity.SetAttribute("Type", ssUri, "String");
                cellEntity.InnerText = error.EntityName;

                XmlElement cellEvent = _xmlRow.AppendChild(excelDoc.CreateElement("Cell", ssUri)).AppendChild(excelDoc.CreateElement("Data", ssUri)) as XmlElement;
                cellEvent.SetAttribute("Type", ssUri, "String");
                cellEvent.InnerText = error.EventName;

                XmlElement cellMessage = _xmlRow.AppendChild(excelDoc.CreateElement("Cell", ssUri)).AppendChild(excelDoc.CreateElement("Data", ssUri)) as XmlElement;
                cellMessage.SetAttribute("Type", ssUri, "String");
                cellMessage.InnerText = error.Message;

                XmlElement cellReceiver = _xmlRow.AppendChild(excelDoc.CreateElement("Cell", ssUri)).AppendChild(excelDoc.CreateElement("Data", ssUri)) as XmlElement;
                cellReceiver.SetAttribute("Type", ssUri, "String");
                cellReceiver.InnerText = error.Receiver;

                XmlElement cellSeverity = _xmlRow.AppendChild(excelDoc.CreateElement("Cell", ssUri)).AppendChild(excelDoc.CreateElement("Data", ssUri)) as XmlElement;
                cellSeverity.SetAttribute("Type", ssUri, "String");
                cellSeverity.InnerText = error.Severity;

                XmlElement cellCount = _xmlRow.AppendChild(excelDoc.CreateElement("Cell", ssUri)).AppendChild(excelDoc.CreateElement("Data", ssUri)) as XmlElement;
                cellCount.SetAttribute("Type", ssUri, "Number");
                cellCount.InnerText = error.Count.ToString();

                // The delta cell has no Data element. Its R1C1 formula subtracts the cell to its
                // right (last count) from the cell to its left (count).
                XmlElement cellDelta = _xmlRow.AppendChild(excelDoc.CreateElement("Cell", ssUri)) as XmlElement;
                cellDelta.SetAttribute("Formula", ssUri, "=+RC[-1]-RC[1]");

                XmlElement cellLastCount = _xmlRow.AppendChild(excelDoc.CreateElement("Cell", ssUri)).AppendChild(excelDoc.CreateElement("Data", ssUri)) as XmlElement;
                cellLastCount.SetAttribute("Type", ssUri, "Number");
                cellLastCount.InnerText = "0";

                XmlElement cellStatusParent = _xmlRow.AppendChild(excelDoc.CreateElement("Cell", ssUri)) as XmlElement;
                // Index 9 pins the status cell to the ninth column.
                cellStatusParent.SetAttribute("Index", ssUri, "9");
                XmlElement cellStatus = cellStatusParent.AppendChild(excelDoc.CreateElement("Data", ssUri)) as XmlElement;
                cellStatus.SetAttribute("Type", ssUri, "String");
                cellStatus.InnerText = "New";
            }

            public string Id { get { return IdBuilder.GetId(_nsMgr, _xmlRow); } }
            public XmlNode Node { get { return _xmlRow; } }
            /// <summary>
            /// Values are cell text, so Merge copies counts between cells as strings without
            /// parsing them.
            /// </summary>
            public string Count
            {
                get { return _xmlRow.ChildNodes[5].SelectSingleNode("ss:Data", _nsMgr).InnerText; }
                set { _xmlRow.ChildNodes[5].SelectSingleNode("ss:Data", _nsMgr).InnerText = value; }
            }
            public string Last
            {
                get { return _xmlRow.ChildNodes[7].SelectSingleNode("ss:Data", _nsMgr).InnerText; }
                set { _xmlRow.ChildNodes[7].SelectSingleNode("ss:Data", _nsMgr).InnerText = value; }
            }
            public string Status
            {
                get { return _xmlRow.ChildNodes[8].SelectSingleNode("ss:Data", _nsMgr).InnerText; }
                set { _xmlRow.ChildNodes[8].SelectSingleNode("ss:Data", _nsMgr).InnerText = value; }
            }
        }
    }
}
