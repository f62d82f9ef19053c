// Stand-in for Google.Apis.Sheets.v4, which the registry does not serve. The sheet is the licence
// server, so every request is refused: Execute() always throws.
using System;
using System.Collections.Generic;
using Google.Apis.Services;
using Google.Apis.Sheets.v4.Data;

namespace Google.Apis.Sheets.v4
{
    public class SheetsService
    {
        public static class Scope
        {
            public const string Spreadsheets = "https://www.googleapis.com/auth/spreadsheets";
        }

        /// <summary>
        /// The initializer is ignored in this stub, whereas the real service takes its credential
        /// and application name from it.
        /// </summary>
        public SheetsService(BaseClientService.Initializer initializer)
        {
        }

        public SpreadsheetsResource Spreadsheets { get; } = new SpreadsheetsResource();
    }

    public class SpreadsheetsResource
    {
        public ValuesResource Values { get; } = new ValuesResource();

        public class ValuesResource
        {
            public GetRequest Get(string spreadsheetId, string range) { return new GetRequest(); }
            public UpdateRequest Update(ValueRange body, string spreadsheetId, string range) { return new UpdateRequest(); }
            public AppendRequest Append(ValueRange body, string spreadsheetId, string range) { return new AppendRequest(); }

            public class GetRequest
            {
                public ValueRange Execute() { throw new InvalidOperationException("The licence server refused the request."); }
            }

            public class UpdateRequest : GetRequest
            {
                public enum ValueInputOptionEnum { RAW }
                public ValueInputOptionEnum? ValueInputOption { get; set; }
            }

            public class AppendRequest : GetRequest
            {
                public enum ValueInputOptionEnum { USERENTERED }
                public ValueInputOptionEnum? ValueInputOption { get; set; }
            }
        }
    }
}

namespace Google.Apis.Sheets.v4.Data
{
    public class ValueRange
    {
        public IList<IList<object>> Values { get; set; }
    }
}
