/*
 * Builds the text key that pairs spreadsheet rows with incoming events from the entity, event,
 * message, receiver and severity values. Both overloads feed _GetId, so each side yields the same
 * format.
 */
using System.Xml;

namespace SelvaVex.Director.Client.Track.ErrorList
{
    internal class IdBuilder
    {
        /// <summary>
        /// Reads the ss:Data text of the row's first five cells. A row with fewer cells, or a cell
        /// without Data, throws.
        /// </summary>
        public static string GetId(XmlNamespaceManager nsMgr, XmlNode xmlRow)
        {
            return _GetId(
                    xmlRow.ChildNodes[0].SelectSingleNode("ss:Data", nsMgr).InnerText,
                    xmlRow.ChildNodes[1].SelectSingleNode("ss:Data", nsMgr).InnerText,
                    xmlRow.ChildNodes[2].SelectSingleNode("ss:Data", nsMgr).InnerText,
                    xmlRow.ChildNodes[3].SelectSingleNode("ss:Data", nsMgr).InnerText,
                    xmlRow.ChildNodes[4].SelectSingleNode("ss:Data", nsMgr).InnerText);
        }

        public static string GetId(EncounteredError encounteredError)
        {
            return _GetId(
                    encounteredError.EntityName, encounteredError.EventName,
                    encounteredError.Message, encounteredError.Receiver, encounteredError.Severity);
        }

        /// <summary>
        /// For example, Pump, Stop, Jam, Ops and High give "[Pump]-[Stop]-[Jam]-[Ops]-[High]".
        /// </summary>
        static string _GetId(string entityName, string eventName, string message, string receiver, string severity)
        {
            return "[" + entityName + "]-[" + eventName + "]-[" + message + "]-[" + receiver + "]-[" + severity + "]";
        }
    }
}
