// Stand-in for the maker's data types of run parameters and extension parameters: parse, standardize and check a value's text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using SelvaVex.Director.Common;

namespace SelvaVex.Director
{
    public enum MigDataTypeCode
    {
        Text,
        Password,
        Number,
        Boolean,
        DateTime
    }

    /// <summary>Ordered from best to worst.</summary>
    public enum MigAssignmentResultCode
    {
        WillAssign = 0,
        Warning = 1,
        Error = 2
    }

    /// <summary>
    /// A value's type: its code, whether it may be empty, its length (text) and scale (number);
    /// serialized as &lt;dataType name=".." nulls=".." length=".." scale=".."/&gt;.
    /// </summary>
    public class MigDataType
    {
        private const string _dateFormat = "yyyy-MM-dd";

        private MigDataType(MigDataTypeCode code, bool nulls, int length, int scale)
        {
            DataTypeCode = code;
            Nulls = nulls;
            Length = length;
            Scale = scale;
        }

        public MigDataTypeCode DataTypeCode { get; private set; }
        public bool Nulls { get; private set; }
        public int Length { get; private set; }
        public int Scale { get; private set; }

        public string PreferredFormat
        {
            get { return DataTypeCode == MigDataTypeCode.DateTime ? _dateFormat : null; }
        }

        public string Hint
        {
            get
            {
                switch (DataTypeCode)
                {
                    case MigDataTypeCode.DateTime: return "A date as " + _dateFormat;
                    case MigDataTypeCode.Number: return "A number" + (0 < Scale ? " with up to " + Scale + " decimals" : string.Empty);
                    case MigDataTypeCode.Boolean: return "True or False";
                    default: return 0 < Length ? "Up to " + Length + " characters" : "Any text";
                }
            }
        }

        public static MigDataType NewDataType(MigDataTypeCode code, bool nulls, int length, int scale)
        {
            return new MigDataType(code, nulls, length, scale);
        }

        public static MigDataType Deserialize(XElement xml)
        {
            return new MigDataType((MigDataTypeCode)Enum.Parse(typeof(MigDataTypeCode), (string)xml.Attribute("name")),
                (bool?)xml.Attribute("nulls") ?? true, (int?)xml.Attribute("length") ?? 0, (int?)xml.Attribute("scale") ?? 0);
        }

        /// <summary>The value as the type reads it: bool, decimal, DateTime or the text.</summary>
        public object Parse(string text, bool throwOnError)
        {
            try
            {
                switch (DataTypeCode)
                {
                    case MigDataTypeCode.Boolean: return bool.Parse(text.Trim());
                    case MigDataTypeCode.Number: return decimal.Parse(text.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture);
                    case MigDataTypeCode.DateTime: return DateTime.ParseExact(text.Trim(), _dateFormat, CultureInfo.InvariantCulture);
                    default: return text;
                }
            }
            catch (FormatException)
            {
                if (throwOnError)
                    throw;
                return null;
            }
        }

        /// <summary>The value written the one way the type writes it; text it can't read is given back as it is.</summary>
        public string Standardize(string text, bool throwOnError)
        {
            var value = Parse(text, throwOnError);
            if (value is DateTime)
                return ((DateTime)value).ToString(_dateFormat, CultureInfo.InvariantCulture);
            if (value is decimal)
                return ((decimal)value).ToString(CultureInfo.InvariantCulture);
            return value == null ? text : value.ToString();
        }

        public MigAssignmentResults CanAssignFrom(string text, bool throwOnError)
        {
            var results = new MigAssignmentResults();
            if (string.IsNullOrEmpty(text))
            {
                if (!Nulls)
                    results.Add(MigAssignmentResultCode.Error, "A value is required.");
            }
            else if (Parse(text, false) == null)
                results.Add(MigAssignmentResultCode.Error, "Not a valid " + DataTypeCode + ". " + Hint + ".");
            else if (0 < Length && Length < text.Length && DataTypeCode != MigDataTypeCode.Number)
                results.Add(MigAssignmentResultCode.Error, "Longer than " + Length + " characters.");
            else if (DataTypeCode == MigDataTypeCode.Number && 0 < Scale && Scale < (decimal.GetBits((decimal)Parse(text, false))[3] >> 16 & 0xFF))
                results.Add(MigAssignmentResultCode.Warning, "More than " + Scale + " decimals; the value will be rounded.");
            if (throwOnError && results.HighestResultCode == MigAssignmentResultCode.Error)
                throw new FormatException(results.ResultList.Last().Reason);
            return results;
        }

        public override string ToString()
        {
            return DataTypeCode + (0 < Length ? "(" + Length + (0 < Scale ? "," + Scale : string.Empty) + ")" : string.Empty) + (Nulls ? string.Empty : " not null");
        }
    }
}

namespace SelvaVex.Director.Common
{
    public class MigAssignmentResult
    {
        public MigAssignmentResultCode ResultCode { get; set; }
        public string Reason { get; set; }
    }

    /// <summary>What a check of a value found; WillAssign when it found nothing.</summary>
    public class MigAssignmentResults
    {
        private readonly List<MigAssignmentResult> _results = new List<MigAssignmentResult>();

        public IEnumerable<MigAssignmentResult> ResultList
        {
            get { return _results; }
        }

        public MigAssignmentResultCode HighestResultCode
        {
            get { return _results.Select(r => r.ResultCode).DefaultIfEmpty(MigAssignmentResultCode.WillAssign).Max(); }
        }

        internal void Add(MigAssignmentResultCode code, string reason)
        {
            _results.Add(new MigAssignmentResult { ResultCode = code, Reason = reason });
        }
    }
}
